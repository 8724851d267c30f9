/*
 * Shows the remaining points when the mission overlay starts and unmutes music if sound is on.
 * After a five-second delay it fades the overlay's CanvasGroup toward transparent.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class MissionObjectiveController :MonoBehaviour
{	
	public Text mission_objective_text=null;
	bool startFade=false;
	private CanvasGroup canvasGroup;
	

	void Start()
	{	
		if(UserPrefs.isSound)
		{
			SoundManager.Instance.UnMuteMusic();
		}
		if(Variables.currentMissionCount==1)
		{
			mission_objective_text.text = Variables.points.ToString()+" left";
		}
		else
		{
			mission_objective_text.text = Variables.points.ToString()+" left";
		}
		canvasGroup=GetComponent<CanvasGroup>();
		Invoke("setStartFade",5f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (startFade) 
		{
			StartCoroutine(FadeTo(0.0f, 6.0f));
		}
	}
	void setStartFade()
	{
		startFade=true;
	}
	
	/// <summary>
	/// Each frame lerps the current alpha toward aValue by t, where t grows by deltaTime/aTime and
	/// reaches 1 after about aTime seconds; with aTime set to 6, that is six seconds.
	/// </summary>
	IEnumerator FadeTo(float aValue, float aTime)
	{
		float t = 0.0f;
		
		while (t < 1.0f)
		{
			canvasGroup.alpha = Mathf.Lerp(canvasGroup.alpha, aValue, t);
			yield return null;
			t += Time.deltaTime / aTime;
		}
	}
}
