/*
 * Handles every button on the rate-us popup: each button carries this component, and BtnOnClick
 * branches on its own GameObject name. Start pauses the game through the Manager's PauseResume and
 * turns off the main camera's Radar, and only the "btn_Never" instance asks SubMenuManager to
 * enable the background. Never, Later and Cancel log an analytics event, destroy the popup tagged
 * "RateUs" and move the game to level complete. Review and the star buttons schedule RateUs half a
 * second later and save the rated flag.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class LevelRateUsListener : MonoBehaviour 
{
	/// <summary>
	/// Looked up by tag in Start and used only by the star-button branch.
	/// </summary>
	GameObject starsPanel = null;

	void Start () 
	{	
		starsPanel = GameObject.FindWithTag("StarsPanel");
		if (this.gameObject.name.Equals("btn_Never")) 
		{
			SubMenuManager.Instance.EnableBackground();
		}
		GameObject.FindWithTag ("Manager").GetComponent<PauseResume> ().pauseGame ();
		Camera.main.GetComponent<Radar>().enabled=false;
	}
	
	public void BtnOnClick()
	{
		GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		if (this.name.Equals("btn_Never"))
		{
			GAManager.Instance.LogDesignEvent("RateUS:Never");
			Destroy (GameObject.FindWithTag("RateUs"));
			Variables.neverRateUs=true;
			UserPrefs.isRatesUS=true;
			GameManager.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND,GameManager.GameState.LEVELCOMPLETE);
		}
		else if (this.name.Equals("btn_Later"))
		{
			GAManager.Instance.LogDesignEvent("RateUS:Later");
			Destroy (GameObject.FindWithTag("RateUs"));
			GameManager.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND,GameManager.GameState.LEVELCOMPLETE);
		}
		else if (this.name.Equals("btn_Cancel"))
		{
			GAManager.Instance.LogDesignEvent("RateUS:Cancel");
			Destroy (GameObject.FindWithTag("RateUs"));
			GameManager.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND,GameManager.GameState.LEVELCOMPLETE);
		}
		else if (this.name.Equals("btn_Review"))
		{
			// RateUs runs through Invoke after 0.5 seconds, so the store page opens and the popup
			// is destroyed after this method has returned.
			Invoke("RateUs", 0.5f);

			UserPrefs.isRatesUS=true;

			UserPrefs.Save();
		}
		else
		{
			// Star buttons are told apart by the last character of their name. A name ending in
			// "4" gives a count of 4, which switches on the Image1 through Image4 toggles. A
			// non-digit last character gives -1, so the loop body does not run.
			string s=this.name;
			
			// get the number and assign to the count variable

			int count = (int)Char.GetNumericValue(s[s.Length - 1]);
			// loop equal to star count and make them Yellow
			for(int i=1;i<=count;i++)
			{
				string index = "Image" + i;
				starsPanel.transform.FindChild(index).gameObject.GetComponent<Toggle>().isOn=true;
			}
			// then invoke the ratus
			

			Invoke("RateUs", 0.5f);
			UserPrefs.isRatesUS=true;
			UserPrefs.Save();
		}
	}
	
	void RateUs()
	{
		GAManager.Instance.LogDesignEvent("RateUS:Rate");
		// Opens the store page that matches the build type, then marks the game as rated, moves to
		// level complete and destroys the popup.
		if (UserPrefs.isAmazonBuild) 
		{
			Application.OpenURL("amzn://apps/android?p=com.brilaro.ultimate.gorilla.rampage");
		} 
		else 
		{	
			Application.OpenURL("market://details?id=com.brilaro.ultimate.gorilla.rampage");
		}
		UserPrefs.isRatesUS=true;
		GameManager.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND,GameManager.GameState.LEVELCOMPLETE);
		Destroy (GameObject.FindWithTag("RateUs"));
	}
	
	void sendRateUsCall () 
	{
		Debug.Log("sendRateUsCall");
		Application.OpenURL("market://details?id=com.brilaro.ultimate.gorilla.rampage");
	}
	
}
