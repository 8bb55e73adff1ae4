/*
 * Holds static leaderboard and achievement ID strings, achievement thresholds, a Google Play
 * sign-in flag and an array of collected-object counts that any script can reach through the
 * class. On Start it loads the saved counts with PlayerPrefsX under the key "objCollectedCount",
 * or writes the zero-filled default when nothing is stored.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;

public class GSConfig : MonoBehaviour {
	/// <summary>
	/// Each Awake overwrites this with the instance that woke most recently.
	/// </summary>
	static GSConfig obj;

	// Use this for initialization
	void Awake () {
		obj = this;

	}


	//All Leaderboards & Achievements
	public static string LeaderBoardID = "LEADERBOARD_ID_HERE";
	public static string ACH_1         = "ACHIEVEMENT_1_ID_HERE";
	public static string ACH_2         = "ACHIEVEMENT_2_ID_HERE";
	public static string ACH_3         = "ACHIEVEMENT_3_ID_HERE";
	public static string ACH_4         = "ACHIEVEMENT_4_ID_HERE";
	public static string ACH_5         = "ACHIEVEMENT_5_ID_HERE";
	public static string ACH_6         = "ACHIEVEMENT_6_ID_HERE";
	public static string ACH_7         = "ACHIEVEMENT_7_ID_HERE";
	public static string ACH_8         = "ACHIEVEMENT_8_ID_HERE";
	public static string ACH_9         = "ACHIEVEMENT_9_ID_HERE";
	public static string ACH_10        = "ACHIEVEMENT_10_ID_HERE";

	public static bool isSignG = false;



	/// <summary>
	/// Starts as 18 zeros; Start replaces it with the stored array, whose length may differ.
	/// </summary>
	public static int[] objCollectList = new int[18];
	/// <summary>
	/// Ten level thresholds, rising from 5 to 150.
	/// </summary>
	public static int[] UnlockAchievementLevel = { 
		5,
		10,
		20,
		40,
		50,
		75,
		90, 
		101,
		125,
		150
	};
	public static int[] UnlockAchievementPowerups = {
		50,
		75,
		50,
		5,
		75
	};
	public static int[] UnlockAchievementUseBoosters = {
		1,
		3,
		4,
		1,
		4
	};



	// Use this for initialization
	void Start () {

		Debug.Log ("------- GSCOnfig start::" + objCollectList.Length);

		print("------- GSCOnfig start 11::" + objCollectList.Length);

		// An empty stored array counts as no data, so on a first run 18 zeros get saved.
		if (PlayerPrefsX.GetIntArray("objCollectedCount").Length > 0) {
			Debug.Log ("--GSConfig already have data");
			objCollectList = PlayerPrefsX.GetIntArray("objCollectedCount");
		} else {
			Debug.Log ("--GSConfig don't have data");
			PlayerPrefsX.SetIntArray("objCollectedCount", objCollectList);
		}

		print("------- GSCOnfig start 22::" + objCollectList.Length);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDisable(){
		
	}

	void authenticationSucceededEvent (string param) 
	{
		// The flag is static, so it stays set for later readers.
		isSignG = true;
	}
	
	void HandleAuthenticationFailedEvent (string param) 
	{
		Debug.Log("Sign in failed GPG");
		isSignG = false;
		
	}

	public static void checkResqueAndBlockersAchievements(){
	}
}
