// Stand-in for the GameAnalytics SDK: it keeps the events it is given and logs them; nothing is
// sent anywhere.
using System.Collections.Generic;

namespace GameAnalyticsSDK
{
	public enum GAProgressionStatus { Start }

	public static class GameAnalytics
	{
		public static List<string> events = new List<string>();

		public static void NewDesignEvent(string eventName)
		{
			keep(eventName);
		}

		public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03, int score)
		{
			keep(progressionStatus + ":" + progression01 + ":" + progression02 + ":" + progression03 + ":" + score);
		}

		static void keep(string e)
		{
			events.Add(e);
			UnityEngine.Debug.Log("GameAnalytics " + e);
		}
	}
}
