using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the NPCs (tagged Enemy or Animal) that are inside this trigger.
/// </summary>
public class NPCDetector : MonoBehaviour
{
	protected List<GameObject> npcsInRange = new List<GameObject>();

	void OnTriggerEnter(Collider other)
	{
		if ((other.CompareTag("Enemy") || other.CompareTag("Animal")) && !npcsInRange.Contains(other.gameObject))
		{
			npcsInRange.Add(other.gameObject);
		}
	}

	void OnTriggerExit(Collider other)
	{
		npcsInRange.Remove(other.gameObject);
	}
}
