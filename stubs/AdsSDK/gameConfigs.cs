// Stand-in for the ads and remote-config SDK, not its code: no ad is shown and nothing is
// fetched. It prints the ad pages and shares asked for; the remote values are plain settings.
using System.Collections.Generic;
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;

	public const string MENU_page = "menu";
	public const string INGAME_page = "in-game";
	public const string LEVELCOMPLETE_page = "level complete";
	public const string LEVELFAIL_page = "level fail";

	// Remote config: ad delays in seconds, rewards for rating and sharing, popup texts, and the
	// levels after which the rate and share popups come.
	public static float LcAdDelay = 0.25f;
	public static float LfAdDelay = 0.25f;
	public static int Rate_Coins = 100;
	public static int Share_Coins = 100;
	public static string Rate_text = "Enjoying the game? Rate it for 100 coins";
	public static string Share_text = "Share the game for 100 coins";
	public static List<int> RateLevels_ex = new List<int> { 1, 5 };
	public static List<int> ShareLevels_ex = new List<int> { 2, 6 };

	public string shareIconLink = "icon.png";
	public string gameName = "Dog game";
	public string description = "Play a dog in the city and the village";

	void Awake()
	{
		mee = this;
	}

	public void runActions(string page, int level)
	{
		Debug.Log("Ads: " + page + " page, level " + level);
	}

	public void loadAdmobForMenu()
	{
		Debug.Log("Ads: banner loaded for the menu");
	}

	public void ShareNativePopup(string link, string name, string text)
	{
		Debug.Log("Share: " + name + ", " + text + ", " + link);
	}
}

public class GameConfigs2015
{
	// Whether achievements or the leaderboard open once a sign-in finishes.
	public static bool ShowAchievementsOnSignIn;
	public static bool ShowLeaderBoardsOnSignIn;

	public static void moreGames()
	{
		Debug.Log("Ads: more games page");
	}
}

public class Analytics
{
	public static Analytics gua = new Analytics();

	public void sendEventHit(string eventCategory, string eventAction)
	{
		Debug.Log("Analytics: " + eventCategory + " " + eventAction);
	}
}
