/*
 * Connects game screens to ad actions and Google Play Games. The ad methods store the level in
 * LevelCount, then ask gameConfigs.mee to run the actions for a page constant, either at once or
 * after a delay. The Play Games methods sign in, show the achievements or leaderboard UI and
 * submit scores through PlayGameServices. Before starting sign-in, they set flags on
 * GameConfigs2015 that say which screen was requested. Other scripts reach this component through
 * the static mee set in Awake.
 */
using UnityEngine;
using Prime31;

public class AdsManager : MonoBehaviour
{


    /// <summary>
    /// Last level passed to any ad method; the delayed callbacks read it when they fire, so a later
    /// call within the delay replaces the level they report.
    /// </summary>
    int LevelCount;
    public static AdsManager mee;

    void Awake()
    {
        // Set in Awake so other scripts' Start and later calls find it; if several instances wake,
        // the last one is kept.
        mee = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void MenuAd(int CurrentLevel)
    {
        // Off Android this does nothing and leaves LevelCount unchanged.
        if (Application.platform == RuntimePlatform.Android)
        {
            LevelCount = CurrentLevel;


            // Unity's object bool check skips the call when no gameConfigs instance exists or it
            // has been destroyed.
            if (gameConfigs.mee)
                gameConfigs.mee.runActions(gameConfigs.MENU_page, CurrentLevel);
        }
    }
    public void IngameAd(int CurrentLevel)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            LevelCount = CurrentLevel;

            if (gameConfigs.mee)
                gameConfigs.mee.runActions(gameConfigs.INGAME_page, CurrentLevel);
        }
    }
    public void LevelCompAd(int CurrentLevel)
    {
        LevelCount = CurrentLevel;

        // Invoke looks the method up by name, so renaming LC_WITH_DELAY breaks this silently; with
        // LcAdDelay 2 the callback runs after 2.5 seconds. Unlike the other ad methods, this one
        // has no Android check.
        Invoke("LC_WITH_DELAY", gameConfigs.LcAdDelay + 0.5f);
    }

    public void LevelFailAd(int CurrentLevel)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            LevelCount = CurrentLevel;
            // Scheduled by name like the level-complete ad, after LfAdDelay plus half a second.
            Invoke("LF_WITH_DELAY", gameConfigs.LfAdDelay + 0.5f);


        }
    }


    
    

    public void LC_WITH_DELAY()
    {

        print("add came");

        if (gameConfigs.mee)
            gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page, LevelCount);

    }
    public void LF_WITH_DELAY()
    {
        if (gameConfigs.mee)
            gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page, LevelCount);

    }

    
  

	/*****************************Google Play Services Start *****************************/


	public void PushLeaderBoardScore(long score){
		
		// Every score goes to the single leaderboard id in GSConfig, with an empty tag.
		PlayGameServices.submitScore (GSConfig.LeaderBoardID, score, string.Empty);

	}


	public void Authenticate()
	{
		
		// Works as a toggle: a signed-in player is signed out, anyone else is sent to sign-in, and
		// both paths clear the achievements flag.
		if( PlayGameServices.isSignedIn() )
		{
			GameConfigs2015.ShowAchievementsOnSignIn = false;
			PlayGameServices.signOut();
		}
		else
		{
			GameConfigs2015.ShowAchievementsOnSignIn = false;
			PlayGameServices.authenticate();
		}
	}
	
	


	public void ShowAchievements()
	{
		// When the player is not signed in, sign-in starts and the flag records that achievements
		// were requested.
		if( PlayGameServices.isSignedIn() )
		{
			GameConfigs2015.ShowAchievementsOnSignIn = false;

			
			PlayGameServices.showAchievements();
		}
		else
		{
			GameConfigs2015.ShowAchievementsOnSignIn = true;
			PlayGameServices.authenticate();
		}
	}


	public void ShowLeaderBoard()
	{
		// Same pattern as ShowAchievements, with the leaderboard flag.
		if( PlayGameServices.isSignedIn() )
		{
			GameConfigs2015.ShowLeaderBoardsOnSignIn = false;

			PlayGameServices.showLeaderboard (GSConfig.LeaderBoardID);
		}
		else
		{
			GameConfigs2015.ShowLeaderBoardsOnSignIn = true;
			PlayGameServices.authenticate();
		}
	}


	public void loadAdmobNow(){
		
		
		
		// No null check here, so gameConfigs.mee must exist when this is called.
		gameConfigs.mee.loadAdmobForMenu ();
	}


	public void UnlockAchivement(string accNumber)
	{
		PlayGameServices.unlockAchievement(accNumber, true);
	}

	public void rateMeURL()
	{

		// Opens the store page through the market URI scheme.
		Application.OpenURL ("market://details?id=com.ralvitro.petsimulator");
	}
	public void HideGplus()
	{
		// PlusButtonsAPIExample.mee must be set before this is called.
		PlusButtonsAPIExample.mee.HideButtons();
	}
	
	/*****************************Google Play Services End*****************************/


}
