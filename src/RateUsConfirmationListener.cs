/*
 * Asks the player whether to rate the game. Awake pauses the game when a Manager exists, and Yes
 * opens the LevelRateUs popup. No saves the rated flag and moves to level complete when the
 * previous state was gameplay or camera rotation. Either button destroys this object.
 */
using UnityEngine;

public class RateUsConfirmationListener : MonoBehaviour 
{	
	
	void Awake()
	{
		if (GameObject.FindWithTag ("Manager")) 
		{
			GameObject.FindWithTag ("Manager").GetComponent<PauseResume> ().pauseGame ();
		}
	}

	public void onBtnYes()
	{
		GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		Instantiate(Resources.Load("uGUIMenus/LevelRateUs"));
		Destroy(this.gameObject);
	}
	
	public void onBtnNo()
	{
		UserPrefs.isRatesUS=true;
		UserPrefs.Save();
		GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		// For any other previous state, the game state is left unchanged here.
		if(GameManager.Instance.GetPreviousGameState() == GameManager.GameState.GAMEPLAY)
		{
			GameManager.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND,GameManager.GameState.LEVELCOMPLETE);
		}
		else if(GameManager.Instance.GetPreviousGameState() == GameManager.GameState.CAMERAROTATION)
		{
			GameManager.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND,GameManager.GameState.LEVELCOMPLETE);
		}
		Destroy(this.gameObject);
	}
}
