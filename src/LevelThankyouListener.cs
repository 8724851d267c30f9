/*
 * Shows the thank-you popup with one of its two text images hidden, chosen by
 * Variables.isBtnRestoreSource, and destroys the popup tagged "LevelThankyou" when OK is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelThankyouListener : MonoBehaviour 
{	
	public Image successful_purchase_text;
	public Image successul_unlocked_text;
	void Start()
	{
		if(Variables.isBtnRestoreSource)
		{
			// not visible
			successful_purchase_text.enabled = false;
		}
		else
		{
			successul_unlocked_text.enabled = false;
		}
	}
	public void OnOkBtnClick()
	{
		Destroy(GameObject.FindWithTag("LevelThankyou"));
	}
}
