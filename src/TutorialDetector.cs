using UnityEngine.UI;
using UnityEngine;

// Description: Shows the tutorial attack prompt the first time an enemy or animal enters the trigger on the first level, and enables the radar shortly after start.
public class TutorialDetector : MonoBehaviour
{
	//Display when we see an enemy
	Image AttackButtonImage;
	Text AttackButtonText;
	int attackPromptCount;
	
	void Awake()
	{
		attackPromptCount = 0;
		FindObjectOfType<Radar>().enabled = false;
		// The radar stays off for three seconds after Awake, then EnableRadar turns it back on.
		Invoke("EnableRadar", 3);
		if (UserPrefs.currentLevel == 0)
		{
			// These lookups only run on level 0, so the prompt fields stay null elsewhere.
			AttackButtonImage = GameObject.Find("AttackNowImage").GetComponent<Image>();
			AttackButtonText = GameObject.Find("AttackNowText").GetComponent<Text>();
		}
	}
	
	private void EnableRadar()
	{
		FindObjectOfType<Radar>().enabled = true;
	}
	//Detect an enemy when it's been inside the attack radius
	void OnTriggerEnter(Collider collide)
	{
		// After the first Enemy or Animal entry the count is 1, so the prompt never shows again
		// this level.
		if (UserPrefs.currentLevel == 0 && attackPromptCount == 0)
		{
			if (collide.gameObject.CompareTag("Enemy") || collide.gameObject.CompareTag("Animal"))
			{
				attackPromptCount++;
				AttackButtonImage.enabled = true;
				AttackButtonText.enabled = true;
				Invoke("DisableNow", 1);
			}
		}
	}
	
	private void DisableNow()
	{
		AttackButtonImage.enabled = false;
		AttackButtonText.enabled = false;
	}
}
