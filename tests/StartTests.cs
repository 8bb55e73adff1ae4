/*
 * Covers the LoadScene start, the main menu's pages and exit dialog, Play Games sign-in,
 * achievements and the leaderboard, the store buttons, and the ad page each screen asks for.
 */
using Prime31;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// A new game goes to the tutorial; otherwise a named scene is loaded in place of the main
	/// menu.
	/// </summary>
	[Theory]
	[InlineData("", "", "IntroScene")]
	[InlineData("false", "", "MainMenu")]
	[InlineData("false", "FreeRoam", "FreeRoam")]
	public void StartGoesThroughLoadSceneToTutorialMenuOrChosenScene(string gameNew, string scene, string expected)
	{
		PlayerPrefs.SetString(MyGamePrefs.Is_GameNew, gameNew);
		Start(scene);
		Assert.Equal(expected, Application.loadedLevelName);
	}

	[Fact]
	public void MenuPagesMoveInAndOutAndPlayLeadsToSelection()
	{
		Start("MainMenu");
		Run("click Btn_Settings");
		Assert.True(Active("SettingsPage"));
		Assert.False(Active("MenuPage"));
		Run("click Btn_Store");
		Assert.True(Active("StorePage"));
		Assert.False(Active("SettingsPage"));
		Run("click Btn_Home");
		Assert.True(Active("MenuPage"));
		Assert.False(Active("StorePage"));
		Run("click Btn_Play", "wait 0.1");
		Assert.Equal("SelectionScene", Application.loadedLevelName);
	}

	[Fact]
	public void BackOpensTheExitDialogWhoseNoResumesAndExitQuits()
	{
		Start("MainMenu");
		Run("back");
		Assert.True(Active("ExitDialog"));
		Assert.Equal(0f, Time.timeScale);
		Run("click Btn_No");
		Assert.False(Active("ExitDialog"));
		Assert.Equal(1f, Time.timeScale);
		Run("back", "click Btn_Exit");
		Assert.True(Host.quitRequested);
	}

	/// <summary>
	/// The label shows the action the next click takes, not the current state.
	/// </summary>
	[Fact]
	public void SignInButtonTogglesAndItsLabelNamesTheNextAction()
	{
		Start("MainMenu");
		Run("click Btn_SignIn");
		Assert.True(PlayGameServices.isSignedIn());
		Assert.Equal("Sign Out", IntroCamera.s_menuControl.mtext_signIn.text);
		Run("click Btn_SignIn");
		Assert.False(PlayGameServices.isSignedIn());
		Assert.Equal("Sign In", IntroCamera.s_menuControl.mtext_signIn.text);
	}

	/// <summary>
	/// The first click only sets ShowAchievementsOnSignIn and shows nothing. The next click shows
	/// the achievements, the leaderboard click shows the leaderboard, and the flag is cleared.
	/// After Btn_SignIn toggles sign-in off, the leaderboard again waits behind
	/// ShowLeaderBoardsOnSignIn.
	/// </summary>
	[Fact]
	public void AchievementsAndLeaderboardSignInFirstThenShow()
	{
		Start("MainMenu");
		Run("click Btn_Achievements");
		Assert.True(GameConfigs2015.ShowAchievementsOnSignIn);
		Assert.DoesNotContain("achievements shown", Printed());
		Run("click Btn_Achievements", "click Btn_LeaderBoard");
		Assert.False(GameConfigs2015.ShowAchievementsOnSignIn);
		string printed = Printed();
		Assert.Contains("Play Games: achievements shown", printed);
		Assert.Contains("Play Games: leaderboard LEADERBOARD_ID_HERE shown", printed);
		Run("click Btn_SignIn", "click Btn_LeaderBoard");
		Assert.True(GameConfigs2015.ShowLeaderBoardsOnSignIn);
		Assert.DoesNotContain("leaderboard", Printed());
	}

	/// <summary>
	/// Each store button prints a request for its product, which stays unpaid.
	/// </summary>
	[Theory]
	[InlineData("Btn_NoAds", "noads")]
	[InlineData("Btn_BuyDogsLevels", "unlockalldogsandlevels")]
	public void StoreButtonsAskForTheirProduct(string button, string product)
	{
		Start("MainMenu");
		Run("click Btn_Store", "click " + button);
		Assert.Contains("." + product + " asked for; not paid", Printed());
	}

	/// <summary>
	/// The main menu asks for the menu ad page; free roam and challenge levels ask for the in-game
	/// page.
	/// </summary>
	[Theory]
	[InlineData("MainMenu", "Ads: menu page, level 1")]
	[InlineData("FreeRoam", "Ads: in-game page, level 1")]
	[InlineData("City_Level1", "Ads: in-game page, level 1")]
	public void ScreensAskForTheirAdPage(string scene, string page)
	{
		Start(scene);
		Assert.Contains(page, Printed());
	}
}
