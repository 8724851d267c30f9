/*
 * Spawns the "uGUIMenus/MissionTypeWriter" prefab from Resources one second after Start.
 */
using UnityEngine;
using UnityEngine.UI;
public class MissionObjective : MonoBehaviour 
{	
	void Start () 
	{
		Invoke("instantiateMissionObjective",1f);
	}

	void instantiateMissionObjective()
	{
		Instantiate (Resources.Load ("uGUIMenus/MissionTypeWriter"));
	}
}
