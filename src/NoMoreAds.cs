/*
 * Cancel button for the no-more-ads popup: it plays the click sound, returns to the level
 * selection menu state and destroys the popup tagged "NoMoreAds".
 */
using UnityEngine;

public class NoMoreAds : MonoBehaviour 
{	

	void Start () 
	{
	
	}

	void Update () 
	{
	
	}

	public void OnBtnCancel()
	{
		GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.LEVELSELECTIONMENU);
		Destroy(GameObject.FindGameObjectWithTag("NoMoreAds"));
	}

}
