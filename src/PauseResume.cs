using UnityEngine;

/// <summary>
/// Stops play while a popup is up by turning off the player's controller. The clock keeps running,
/// since the popups call Invoke after pausing.
/// </summary>
public class PauseResume : MonoBehaviour
{
	public void pauseGame()
	{
		PlayerController player = FindObjectOfType<PlayerController>();
		if (player)
		{
			player.enabled = false;
		}
	}
}
