using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Put this on each star button. The last digit of its name is the rating.
/// </summary>
public class RateUsContoller : MonoBehaviour 
{
	private GameObject filledStarsPanel = null;
	private GameObject emptyStarsPanel = null;

	void Start () 
	{
		// GameObject.Find returns only active objects, so both panels must be active when Start
		// runs.
		filledStarsPanel    = GameObject.Find("FilledStars");
		emptyStarsPanel     = GameObject.Find("EmptyStars");
	}
	
	public void BtnOnClick()
	{
		// A name ending in '3' shows Image1 to Image3 in FilledStars and hides the same ones in
		// EmptyStars. A non-digit ending gives -1 and changes nothing.
		string s=this.name;

		// get the number and assign to the count variable
	
		int count = (int)Char.GetNumericValue(s[s.Length - 1]);
		// loop equal to star count and make them Yellow
		for(int i=1;i<=count;i++)
		{
			string index = "Image" + i;
			filledStarsPanel.transform.FindChild(index).gameObject.SetActive(true);
		}
		// deactivate grey stars equal to star counts remaining
		for(int i=1;i<=count;i++)
		{
			string index = "Image" + i;
			emptyStarsPanel.transform.FindChild(index).gameObject.SetActive(false);
		}
		
		// then invoke the ratus
		Invoke("RateUs", 0.5f);
		// This is set at click time, before the delayed RateUs runs.
		Variables.neverRateUs=true;
	}

	void RateUs()
	{
		GAManager.Instance.LogDesignEvent("RateUS:Rate");
		if (UserPrefs.isAmazonBuild) 
		{
			Application.OpenURL("amzn://apps/android?p=com.brilaro.ultimate.gorilla.rampage");
		} 
		else 
		{	
			Application.OpenURL("market://details?id=com.brilaro.ultimate.gorilla.rampage");
		}

		UserPrefs.isRatesUS=true;
		Destroy (GameObject.FindWithTag("RateUs"));
		GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.LEVELCOMPLETE);
	}

	void sendRateUsCall () 
	{
		Debug.Log("sendRateUsCall");
		Application.OpenURL("market://details?id=com.brilaro.ultimate.gorilla.rampage");
	}
}
