using UnityEngine.UI;
using UnityEngine;

// Description: Shows the tutorial attack prompt the first time an enemy or animal enters the trigger on the first level, and enables the radar shortly after start.
public class TutorialDetector : MonoBehaviour
{
	//Display when we see an enemy
	Image AttackButtonImage;
	Text t;
	int i;
	
	void Awake()
	{
		i = 0;
		FindObjectOfType<Radar>().enabled = false;
		// The radar stays off for three seconds after Awake, then EnableRadar turns it back on.
		Invoke("EnableRadar", 3);
		if (UserPrefs.currentLevel == 0)
		{
			// These lookups only run on level 0, so the prompt fields stay null elsewhere.
			AttackButtonImage = GameObject.Find("AttackNowImage").GetComponent<Image>();
			t = GameObject.Find("AttackNowText").GetComponent<Text>();
		}
	}
	
	private void EnableRadar()
	{
		FindObjectOfType<Radar>().enabled = true;
	}
	//Detect an enemy when it's been inside the attack radius
	void OnTriggerEnter(Collider collide)
	{
		// i acts as a once-only flag: after the first Enemy or Animal entry it is 1, so the prompt
		// never shows again this level.
		if (UserPrefs.currentLevel == 0 && i == 0)
		{
			if (collide.gameObject.CompareTag("Enemy") || collide.gameObject.CompareTag("Animal"))
			{
				i++;
				AttackButtonImage.enabled = true;
				t.enabled = true;
				Invoke("DisableNow", 1);
			}
		}
	}
	
	private void DisableNow()
	{
		AttackButtonImage.enabled = false;
		t.enabled = false;
	}
}
