using UnityEngine;

/// <summary>
/// The player's attacks on the NPCs in range: a hit or a kill takes the nearest, a stomp kills all.
/// </summary>
public class NPCDetectorCougarEdition : NPCDetector
{
	// The last NPC killed, which ThrowPrey throws again.
	GameObject prey;

	public void AttackTarget(Constants.AttackType attackType)
	{
		npcsInRange.RemoveAll(npc => !npc);
		if (attackType == Constants.AttackType.STOMP)
		{
			foreach (GameObject npc in npcsInRange.ToArray())
			{
				kill(npc);
			}
			return;
		}

		GameObject nearest = null;
		foreach (GameObject npc in npcsInRange)
		{
			if (!nearest || Vector3.Distance(npc.transform.position, transform.position) < Vector3.Distance(nearest.transform.position, transform.position))
			{
				nearest = npc;
			}
		}
		if (!nearest)
		{
			return;
		}
		if (attackType == Constants.AttackType.HIT)
		{
			nearest.GetComponent<NPCAnimationController>().playHitAnimation();
		}
		else
		{
			kill(nearest);
			prey = nearest;
		}
	}

	public void ThrowPrey()
	{
		if (prey)
		{
			throwRagdoll(prey);
		}
	}

	// A killed NPC leaves the range: it falls as a ragdoll where it has one, else plays its death.
	void kill(GameObject npc)
	{
		npcsInRange.Remove(npc);
		npc.GetComponent<NPCAnimationController>().disableAI();
		if (!throwRagdoll(npc))
		{
			npc.GetComponent<NPCAnimationController>().playDeathAnimation();
		}
	}

	bool throwRagdoll(GameObject npc)
	{
		if (npc.GetComponent<RagdollSetter>())
		{
			npc.GetComponent<RagdollSetter>().Kill();
			return true;
		}
		if (npc.GetComponent<RagdollTest>())
		{
			npc.GetComponent<RagdollTest>().Kill();
			return true;
		}
		return false;
	}
}
