/// <summary>
/// Run state that the scripts share while the game runs; nothing here is saved.
/// </summary>
public class Variables
{
	public const int totalCats = 3;
	public static int points;
	public static int currentMissionCount;

	public static bool isGlassesOn;
	public static bool isShoesOn;
	public static bool isHatOn;

	public static bool neverRateUs;
	public static bool isBtnRestoreSource;
	public static bool hasPlayerMoved;

	public static bool isAttack;
	public static bool isLevelComplete;
	public static bool isLevelFail;
}
