using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// HUD events: the prey count and the bloody screen shown when the player is hurt.
/// </summary>
public class EventHandler : MonoBehaviour
{
	public Text preyText;
	public Image bloodyScreen;

	public void setPreyCount()
	{
		Variables.points++;
		preyText.text = Variables.points.ToString();
	}

	public void blinkBloodyScreen()
	{
		bloodyScreen.enabled = true;
		Invoke("hideBloodyScreen", 0.3f);
	}

	void hideBloodyScreen()
	{
		bloodyScreen.enabled = false;
	}
}
