/// <summary>
/// Plays the game's sounds through SoundManager and keeps the game state and the one before it.
/// </summary>
public class GameManager : SingeltonBase<GameManager>
{
	public enum SoundState { BUTTONCLICKSOUND, LEVELCOMPLETIONSOUND, WATERSPLASHSOUND, PUNCHSOUND, STOMPSOUND, PLAYERATTACKSOUND, PLAYEREATSOUND }

	public enum GameState { GAMEPLAY, CAMERAROTATION, LEVELCOMPLETE, MAINMENU, LEVELSELECTIONMENU }

	// The scripts run in a level, so play is where the game starts.
	GameState currentState = GameState.GAMEPLAY;
	GameState previousState = GameState.GAMEPLAY;

	public void ChangeState(SoundState sound)
	{
		SoundManager.Instance.playSound(sound);
	}

	public void ChangeState(GameState state)
	{
		previousState = currentState;
		currentState = state;
		if (state == GameState.LEVELCOMPLETE)
		{
			Variables.isLevelComplete = true;
		}
	}

	public void ChangeState(SoundState sound, GameState state)
	{
		ChangeState(sound);
		ChangeState(state);
	}

	public GameState GetPreviousGameState()
	{
		return previousState;
	}
}
