/*
 * Receives the run and skid effect calls from Player and PlayerController; all four method bodies
 * are empty.
 */
using UnityEngine;

public class PlayerRunningEffectController : MonoBehaviour {

	public void playRunEffect()
	{
	}

	public void stopRunEffect()
	{
	}
	
	public void playSkidEffect()
	{
	}
	
	public void stopSkidEffect()
	{
	}
}
