/*
 * Plays the tutorial and challenge levels: help and objective screens, goals and win or fail,
 * stars by time left, the rate and share popups, pause, back and the scene buttons, achievements
 * for tenth levels, and the delayed ads. Most tests use StartLevel, which marks the game as played
 * and closes the objective, and MeetGoals, which performs the five actions a win needs. Settings
 * in gameConfigs and PlayerPrefs are set before the level starts, so the level reads them.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// The level manager of the loaded scene, read through its static field.
	/// </summary>
	static GameLevelManager Level
	{
		get { return GameLevelManager.s_gameLevelManager; }
	}

	/// <summary>
	/// A new game with no scene named lands in the tutorial, where the help popup and then the
	/// objective hold time at zero until the objective closes.
	/// </summary>
	[Fact]
	public void FirstLevelShowsHelpThenObjectiveThenPlaysAtFullSpeed()
	{
		Start();
		Assert.True(Active("HelpPopup"));
		Assert.False(Active("PlayArea"));
		Assert.Equal(0f, Time.timeScale);
		Run("click Btn_CloseHelp");
		Assert.False(Active("HelpPopup"));
		Assert.True(Active("ObjectivePanel"));
		Run("click Btn_CloseTask");
		Assert.False(Active("ObjectivePanel"));
		Assert.True(Active("PlayArea"));
		Assert.Equal(1f, Time.timeScale);
	}

	/// <summary>
	/// sv_gamePlayed skips the help popup, but the objective alone still holds time at zero.
	/// </summary>
	[Fact]
	public void LaterLevelsSkipHelpAndShowTheObjective()
	{
		StaticVariables.sv_gamePlayed = true;
		Start("City_Level1");
		Assert.False(Active("HelpPopup"));
		Assert.True(Active("ObjectivePanel"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void TutorialWonMarksTheGameAsPlayedAndShowsItsText()
	{
		Start();
		// In the tutorial one piss is enough to win; winning marks the game as no longer new and
		// unlocks no city level.
		Run("click Btn_CloseHelp", "click Btn_CloseTask", "click Btn_Pissing", "wait 4");
		Assert.True(Active("LevelWinPage"));
		Assert.True(Active("WinText"));
		Assert.Equal("false", PlayerPrefs.GetString(MyGamePrefs.Is_GameNew));
		Assert.Equal(0, PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked));
	}

	[Fact]
	public void MeetingEveryGoalWinsOpensTheNextLevelAndKeepsTheHighScore()
	{
		StartLevel("City_Level1");
		// Without the bark the level is not won, even three seconds later.
		Run("click Btn_Pissing", "click Btn_Shitting", "click Btn_Attack", "click Btn_Attack", "wait 3");
		Assert.False(Active("LevelWinPage"));
		Assert.False(Active("Cat"));
		Run("click Btn_Barking", "click Btn_Pissing", "wait 2.5");
		Assert.True(Active("LevelWinPage"));
		// The extra piss after the win must not report the level complete a second time.
		Assert.Single(Printed().Split('\n'), line => line == "LEVEL_COMPLETE");
		Assert.False(Active("PlayArea"));
		Assert.True(GameObject.FindGameObjectWithTag("WinSound").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(2, PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked));
		// The high score is the whole seconds left times 100: with 100.7 seconds left it is 10000.
		Assert.Equal((int)Level.mi_timer * 100, PlayerPrefs.GetInt(GameDataSave.pref_highScore));
		// Once the level is won, the pause button opens nothing.
		Run("click Btn_Pause");
		Assert.False(Active("PausePage"));
	}

	/// <summary>
	/// The bark, the last goal, comes after 118 - timeLeft seconds of play. For 35, it comes at 83
	/// seconds and only the TwoStars page shows.
	/// </summary>
	[Theory]
	[InlineData(10, "NoStar")]
	[InlineData(25, "OneStar")]
	[InlineData(35, "TwoStars")]
	[InlineData(60, "ThreeStars")]
	public void StarsByTimeLeft(int timeLeft, string page)
	{
		StartLevel("City_Level1");
		Run("click Btn_Pissing", "click Btn_Shitting", "click Btn_Attack", "click Btn_Attack");
		Run("wait " + (118 - timeLeft), "click Btn_Barking", "wait 2.5");
		foreach (string stars in new[] { "NoStar", "OneStar", "TwoStars", "ThreeStars" })
		{
			Assert.Equal(stars == page, Active(stars));
		}
	}

	/// <summary>
	/// City_Level1 asks for a rating, Village_Level2 asks for a share, and City_Level3 asks for
	/// neither; "true" in the done flags suppresses the popup. The theme is the scene name up to
	/// its underscore, so Village_Level2 gives "Village".
	/// </summary>
	[Theory]
	[InlineData("City_Level1", "", "Rate")]
	[InlineData("City_Level1", "true", null)]
	[InlineData("Village_Level2", "", "Share")]
	[InlineData("City_Level3", "", null)]
	public void RateOrSharePopupFollowsConfiguredLevelsUntilDone(string scene, string done, string popup)
	{
		PlayerPrefs.SetString(GameDataSave.pref_NoMoreRate, done);
		PlayerPrefs.SetString(GameEnums.shareme, done);
		StartLevel(scene, scene.Substring(0, scene.IndexOf('_')));
		MeetGoals();
		Run("wait 5");
		Assert.Equal(popup == "Rate", Active("Rate"));
		Assert.Equal(popup == "Share", Active("Share"));
	}

	/// <summary>
	/// Rate opens the store page and sets NoMoreRate, but records the rating only when Rate_Coins
	/// is above zero. Later changes nothing, and the close button only sets mb_rateNo.
	/// </summary>
	[Theory]
	[InlineData("Btn_Rate", 100, "true", "true")]
	[InlineData("Btn_Rate", 0, "", "true")]
	[InlineData("Btn_Later", 100, "", "")]
	[InlineData("Btn_Rateclose", 100, "", "")]
	public void RatePopupAnswers(string button, int coins, string rated, string noMoreRate)
	{
		gameConfigs.Rate_Coins = coins;
		StartLevel("City_Level1");
		MeetGoals();
		// By seven seconds the popup has its text and its close button is fully opaque.
		Run("wait 7");
		Assert.Equal(gameConfigs.Rate_text, GameObject.Find("Rate_text").GetComponent<GUIText>().text);
		Assert.Equal(1f, GameObject.Find("Btn_Rateclose").GetComponent<GUITexture>().color.a);
		// Clears what was printed so far, so the URL check below sees only this click's output.
		Printed();
		Run("click " + button);
		Assert.False(Active("Rate"));
		Assert.Equal(rated, PlayerPrefs.GetString(GameEnums.rateme));
		Assert.Equal(noMoreRate, PlayerPrefs.GetString(GameDataSave.pref_NoMoreRate));
		Assert.Equal(button == "Btn_Rateclose", StaticVariables.mb_rateNo);
		Assert.Equal(button == "Btn_Rate", Printed().Contains("Application.OpenURL market://"));
	}

	/// <summary>
	/// The share is printed with or without a reward, but the shared flag is saved only when
	/// Share_Coins is above zero.
	/// </summary>
	[Theory]
	[InlineData(100, "true")]
	[InlineData(0, "")]
	public void ShareSharesAndKeepsItsFlagOnlyWithAReward(int coins, string shared)
	{
		gameConfigs.Share_Coins = coins;
		StartLevel("City_Level2");
		MeetGoals();
		Run("wait 5", "click Btn_FbShare");
		Assert.Contains("Share: Dog game", Printed());
		Assert.Equal(shared, PlayerPrefs.GetString(GameEnums.shareme));
		Run("click Btn_Shareclose");
		Assert.False(Active("Share"));
	}

	/// <summary>
	/// After time runs out the level is over: later goals neither win nor unlock a village level.
	/// </summary>
	[Fact]
	public void RunningOutOfTimeFailsAndALaterWinDoesNotCount()
	{
		StartLevel("Village_Level1", "Village");
		Run("wait 121");
		Assert.True(Active("LevelFailPage"));
		Assert.Equal(eGAME_STATE.GameOver, GamePlayManager.Instance.mGameState);
		Assert.True(GameObject.FindGameObjectWithTag("FailSound").GetComponent<AudioSource>().isPlaying);
		MeetGoals();
		Run("wait 3");
		Assert.False(Active("LevelWinPage"));
		Assert.Equal(0, PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked));
	}

	[Fact]
	public void PauseStopsTimeAndCloseResumes()
	{
		StartLevel("City_Level1");
		Run("click Btn_Pause");
		Assert.True(Active("PausePage"));
		Assert.False(Active("PlayArea"));
		Run("wait 2");
		Assert.Equal(0f, Time.timeScale);
		// The timer does not move while the pause holds time at zero.
		float timer = Level.mi_timer;
		Run("wait 3");
		Assert.Equal(timer, Level.mi_timer);
		Run("click Btn_Close");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Active("PausePage"));
		// The play area returns about a second after the page closes.
		Run("wait 1.1");
		Assert.True(Active("PlayArea"));
	}

	/// <summary>
	/// Pausing right after the last goal still stops time. With a one-second delay no stop is
	/// checked. Either way, the win page follows and time ends at 1.
	/// </summary>
	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void PausingJustAfterTheLastGoalStillWins(float delay)
	{
		StartLevel("City_Level1");
		MeetGoals();
		Run("wait " + delay, "click Btn_Pause", "wait 2");
		if (delay == 0)
		{
			Assert.Equal(0f, Time.timeScale);
			Run("click Btn_Close");
		}
		Run("wait 1.5");
		Assert.True(Active("LevelWinPage"));
		Assert.False(Active("PlayArea"));
		Assert.False(Active("ObjectivePanel"));
		Assert.Equal(1f, Time.timeScale);
	}

	/// <summary>
	/// In a challenge, back hides the play area behind the quit popup, and Yes fails the level. In
	/// the tutorial, the exit dialog leaves the play area shown, and Exit quits the program. Both
	/// dialogs stop time until No is clicked.
	/// </summary>
	[Theory]
	[InlineData("City_Level1", "QuitLevelPopup", "Btn_QuitNo", "Btn_QuitYes")]
	[InlineData("IntroScene", "ExitDialog", "Btn_No", "Btn_Exit")]
	public void BackAsksToQuitAChallengeOrToExitFromTheTutorial(string scene, string dialog, string no, string yes)
	{
		if (scene == "IntroScene")
		{
			Start();
			Run("click Btn_CloseHelp", "click Btn_CloseTask");
		}
		else
		{
			StartLevel(scene);
		}
		Run("back");
		Assert.True(Active(dialog));
		Assert.Equal(scene == "IntroScene", Active("PlayArea"));
		Assert.Equal(0f, Time.timeScale);
		Run("click " + no);
		Assert.False(Active(dialog));
		Assert.True(Active("PlayArea"));
		Assert.Equal(1f, Time.timeScale);
		Run("back", "click " + yes);
		Assert.Equal(scene == "IntroScene", Host.quitRequested);
		Assert.Equal(scene != "IntroScene", Active("LevelFailPage"));
	}

	/// <summary>
	/// Next and Home pass through LoadScene, while Retry loads the level directly. Each restores
	/// time to 1 at once, even from a paused game, and the target scene is entered exactly once.
	/// </summary>
	[Theory]
	[InlineData("Btn_NextLevel", "LoadScene", "SelectionScene")]
	[InlineData("Btn_RetryLevel", "City_Level1", "City_Level1")]
	[InlineData("Btn_HomeGame", "LoadScene", "MainMenu")]
	public void NextRetryAndHomeLoadTheirSceneWithTimeRunning(string button, string first, string scene)
	{
		StartLevel("City_Level1");
		Run("click Btn_Pause", "wait 2");
		Printed();
		Run("click " + button);
		Assert.Equal(first, Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Run("wait 0.1");
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Single(Printed().Split('\n'), line => line == "== scene " + scene);
	}

	/// <summary>
	/// Winning level ten of a theme unlocks that theme's achievement. The second check makes sure
	/// that neither the other theme's achievement nor a dog-level one is printed alongside it.
	/// </summary>
	[Theory]
	[InlineData("City_Level10", "City", "ACHIEVEMENT_9_ID_HERE")]
	[InlineData("Village_Level10", "Village", "ACHIEVEMENT_10_ID_HERE")]
	[InlineData("City_Level9", "City", null)]
	public void WinningLevelTenOfAThemeUnlocksItsAchievement(string scene, string theme, string achievement)
	{
		StartLevel(scene, theme);
		MeetGoals();
		Run("wait 2.5");
		string printed = Printed();
		Assert.Equal(achievement != null, printed.Contains(achievement ?? "ACHIEVEMENT_9_ID_HERE"));
		Assert.DoesNotContain(achievement == null ? "ACHIEVEMENT_10_ID_HERE" : "ACHIEVEMENT_5_ID_HERE", printed);
	}

	/// <summary>
	/// With a one-second delay, the level-complete ad is not asked for 2.5 s after the goals but is
	/// by 3.5 s. The fail ad waits three seconds after the fail page appears.
	/// </summary>
	[Fact]
	public void LevelCompleteAndFailAdsWaitForTheirDelays()
	{
		gameConfigs.LcAdDelay = 1;
		gameConfigs.LfAdDelay = 3;
		StartLevel("City_Level1");
		MeetGoals();
		Run("wait 2.5");
		Assert.DoesNotContain("Ads: level complete page", Printed());
		Run("wait 1");
		Assert.Contains("Ads: level complete page", Printed());
		Run("click Btn_RetryLevel", "wait 0.1", "click Btn_CloseTask", "wait 120.5");
		Assert.True(Active("LevelFailPage"));
		Run("wait 2");
		Assert.DoesNotContain("Ads: level fail page", Printed());
		Run("wait 2");
		// Three parts mean the fail ad page was printed twice within these two seconds.
		string[] ads = Printed().Split("Ads: level fail page");
		Assert.Equal(3, ads.Length);
	}
}
