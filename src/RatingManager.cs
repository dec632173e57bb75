/*
 * Decides when to show the app-rating prompt, using a launch counter stored in PlayerPrefs under
 * "Rate". Init runs once per launch and counts the stored value down. TryShowing shows the prompt
 * through RatingAndroid at most once per session, and only after the counter has reached zero.
 */
using UnityEngine;


public static class RatingManager
{
	private const string prefsKey = "Rate";

	public static bool hasPlayedAGame;

	private static bool hasLaunchedEnoughTimes;

	public static bool hasRatedThisSession;

	private static string shopType = "IOS";

	private static string samsungProductID = string.Empty;

	private static string manualMarketLink = string.Empty;

	public static void Init()
	{
		RatingManager.InitPlugin();
		// A missing key starts at 1: the first launch stores 0, and the second launch sees 0 and
		// allows the prompt.
		int launchesLeft = PlayerPrefs.GetInt(prefsKey, 1);
		if (launchesLeft <= 0)
		{
			RatingManager.hasLaunchedEnoughTimes = true;
		}
		else
		{
			launchesLeft--;
		}
		PlayerPrefs.SetInt(prefsKey, launchesLeft);
	}

	public static bool TryShowing()
	{
		if (RatingManager.hasLaunchedEnoughTimes && !RatingManager.hasRatedThisSession)
		{
			RatingManager.hasRatedThisSession = true;
			PlayerPrefs.SetInt(prefsKey, 0);
			return RatingManager.Show();
		}
		return false;
	}

	private static void InitPlugin()
	{
	}

	public static bool Show()
	{
		bool result = false;
		if (string.IsNullOrEmpty(RatingManager.manualMarketLink))
		{
			result = RatingAndroid.Show(RatingManager.shopType, RatingManager.samsungProductID);
		}
		else
		{
			result = RatingAndroid.ShowWithManualLink(RatingManager.manualMarketLink);
		}
		return result;
	}
}
