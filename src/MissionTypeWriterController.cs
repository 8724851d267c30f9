/*
 * Logs the level start as an analytics progression event, then types a score-target message into
 * levelPrintText one character at a time. It destroys its own GameObject two seconds after the
 * last character, or at once when clicked.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class MissionTypeWriterController :MonoBehaviour
{	
	[SerializeField]
	Text levelPrintText=null;
	
	private string[] LEVEL_DESCRIPTION = 
	{
		"Destroy 3 Tress !", //Level 01
			
		"Munch 2 people.",  // Level 02
		
		"Swallow 3 humans.", // Level 03
		
		"Destroy 5 Trees !", //Level 04
		
		"Chew 5 walking creatures.",  // Level 05
			
		"Avoid Civilians. Kill 3 Soldiers!",  // Level 06

		"Destroy 7 Trees !", //Level 07
		
		"Kill 7 tasty humans.",  // Level 08
		
		"Munch 8 people.",  // Level 09
		
		"Swallow 8 humans.", // Level 10
		
		"Bite 9 crunchy humans.",  // Level 11
		
		"Chew 9 walking creatures.",  // Level 12
		
		"Get 10 humans for dinner.",  // Level 13
		
		"Feed on 11 people.",  // Level 14
		
		"Devour 11 humans.", // Level 15

		"Kill 9 humans.", // Level 16

		"Munch 12 crunchy humans.", // Level 17

		"Bite 13 tasty humans.", // Level 18
			}; 
	
	void Start()
	{
		// Progression reports a 1-based level number, so a currentLevel of 0 is logged as "1".
		GAManager.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start, "GorillaAttack", "GorillaAttack", (UserPrefs.currentLevel+1).ToString(), 0);
		// The target score comes from Constants.LevelTargetPoints, indexed by the 0-based
		// currentLevel.
		string stringlevelText ="Score "+Constants.LevelTargetPoints[UserPrefs.currentLevel]+" points by destroying \n\neverything in your way!";
		StartCoroutine(TypeWriter(stringlevelText));
	}
	
	IEnumerator TypeWriter (string stringlevelText)
	{
		int index;
		string str=string.Empty;
		// Each pass appends one character, shows the whole prefix and waits 0.05 seconds, so a
		// 60-character message takes about three seconds to type.
		for (index = 0; index<stringlevelText.Length; index++) 
		{
			str+=stringlevelText[index];
			levelPrintText.text=str;
			yield return new WaitForSeconds(0.05f);
		}
		yield return new WaitForSeconds (2f);
		Destroy (this.gameObject);
	}
	/// <summary>
	/// Destroying the GameObject also stops the TypeWriter coroutine that is running on it.
	/// </summary>
	public void onBtnClick()
	{
		Destroy (this.gameObject);
	}
}
