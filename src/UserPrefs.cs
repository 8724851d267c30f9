using UnityEngine;

/// <summary>
/// Saved settings. They are read back from PlayerPrefs when UserPrefs is first used, and Save writes
/// them all.
/// </summary>
public class UserPrefs
{
	/// <summary>
	/// One character's outfit; -1 is none. currShoes holds the hair choice.
	/// </summary>
	public class CatData
	{
		public int currGlasses;
		public int currShoes;
		public int currHat;
	}

	public static CatData[] catData;
	public static int playerID;
	public static int currentLevel;
	public static bool isSound;
	public static bool isMusic;
	public static bool recordEnabled;
	public static bool isRatesUS;
	// A build flag, not a setting, so it is never saved.
	public static bool isAmazonBuild = false;

	static UserPrefs()
	{
		Load();
	}

	static void Load()
	{
		catData = new CatData[Variables.totalCats];
		for (int i = 0; i < catData.Length; i++)
		{
			catData[i] = new CatData();
			catData[i].currGlasses = PlayerPrefs.GetInt("currGlasses" + i, -1);
			catData[i].currShoes = PlayerPrefs.GetInt("currShoes" + i, -1);
			catData[i].currHat = PlayerPrefs.GetInt("currHat" + i, -1);
		}
		playerID = PlayerPrefs.GetInt("playerID", 0);
		currentLevel = PlayerPrefs.GetInt("currentLevel", 0);
		isSound = PlayerPrefs.GetInt("isSound", 1) == 1;
		isMusic = PlayerPrefs.GetInt("isMusic", 1) == 1;
		recordEnabled = PlayerPrefs.GetInt("recordEnabled", 0) == 1;
		isRatesUS = PlayerPrefs.GetInt("isRatesUS", 0) == 1;
	}

	public static void Save()
	{
		for (int i = 0; i < catData.Length; i++)
		{
			PlayerPrefs.SetInt("currGlasses" + i, catData[i].currGlasses);
			PlayerPrefs.SetInt("currShoes" + i, catData[i].currShoes);
			PlayerPrefs.SetInt("currHat" + i, catData[i].currHat);
		}
		PlayerPrefs.SetInt("playerID", playerID);
		PlayerPrefs.SetInt("currentLevel", currentLevel);
		PlayerPrefs.SetInt("isSound", isSound ? 1 : 0);
		PlayerPrefs.SetInt("isMusic", isMusic ? 1 : 0);
		PlayerPrefs.SetInt("recordEnabled", recordEnabled ? 1 : 0);
		PlayerPrefs.SetInt("isRatesUS", isRatesUS ? 1 : 0);
		PlayerPrefs.Save();
	}
}
