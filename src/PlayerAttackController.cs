/*
 * Routes kills, hits and stomps to the NPCDetectorCougarEdition found in the scene at Start, and
 * plays a punch or stomp sound for each through the GameManager. Start must run before any of
 * these methods is called.
 */
using UnityEngine;

public class PlayerAttackController : MonoBehaviour {

	private NPCDetectorCougarEdition NPCDetectByCougar;


	public ParticleSystem dust_effect_left;
	public ParticleSystem dust_effect_right;


	// Use this for initialization
	void Start ()
	{
		NPCDetectByCougar = FindObjectOfType<NPCDetectorCougarEdition>();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}


	public void KillEnemy()
	{
		NPCDetectByCougar.AttackTarget(Constants.AttackType.KILL);
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.PUNCHSOUND);
	}

	public void HitEnemy()
	{
		NPCDetectByCougar.AttackTarget(Constants.AttackType.HIT);
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.PUNCHSOUND);
	}

	public void Stomp()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.STOMPSOUND);
		// The crack effect is loaded from Resources/Effects/Crack, placed 4 units ahead of the
		// player and destroyed after 10 seconds. The main camera shakes before the stomp attack is
		// applied.
		GameObject stompEffect = (GameObject)Instantiate(Resources.Load("Effects/Crack"), transform.position + transform.forward * 4, Quaternion.identity);
		Destroy(stompEffect, 10);
		Camera.main.GetComponent<ShakeCamera>().Shake();

		NPCDetectByCougar.AttackTarget(Constants.AttackType.STOMP);
	}

	public void playFightIdleEffect()
	{
		dust_effect_left.Play ();
		dust_effect_right.Play ();
	}
}
