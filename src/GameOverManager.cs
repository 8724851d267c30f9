/*
 * Marks the level failed by setting the shared Variables.isLevelFail flag.
 */
using UnityEngine;

public class GameOverManager : MonoBehaviour
{
	public void LevelFail()
	{
		Variables.isLevelFail = true;
	}
}
