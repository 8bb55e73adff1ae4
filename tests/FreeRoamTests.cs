/*
 * Plays the free-roam scene through GameTest's commands and checks its rules: help pages that hold
 * time at zero, experience and dog levels kept in PlayerPrefs, the reach of attack and bark, the
 * timed challenge popup, the pause and quit flows, deed counters with their achievements, and the
 * dog's movement. Most tests call StartFreeRoam, so both help pages are already closed when they
 * begin. Any PlayerPrefs a test needs are set before the scene starts, so the scene reads them as
 * it loads.
 */
using UnityEngine;
using Xunit;

public class FreeRoamTests : GameTest
{
	/// <summary>
	/// Time stays at zero through both help pages and returns to 1 only when the second one closes.
	/// </summary>
	[Fact]
	public void HelpPagesStopTimeUntilTheSecondCloses()
	{
		Start("FreeRoam");
		Assert.True(Active("FreeHelp1"));
		Assert.False(Active("FreeHelp2"));
		Assert.Equal(0f, Time.timeScale);
		Run("click Btn_close1");
		Assert.False(Active("FreeHelp1"));
		Assert.True(Active("FreeHelp2"));
		Assert.Equal(0f, Time.timeScale);
		Run("click Btn_close2");
		Assert.False(Active("FreeHelp2"));
		Assert.Equal(1f, Time.timeScale);
	}

	/// <summary>
	/// One piss raises the dog to level 2 with a target of 200. The 25 in mf_levelExp is the value
	/// as a percentage of the target: 50 / 200 * 100. Attack, attack and bark then remove all three
	/// creatures and reach level 4, with the target doubling from 200 to 400 to 800.
	/// </summary>
	[Fact]
	public void ActionsEarnExperienceAndEachLevelDoublesTheTarget()
	{
		StartFreeRoam();
		Run("click Btn_Pissing");
		Assert.Equal(2, PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel));
		Assert.Equal(200, PlayerPrefs.GetInt(GameDataSave.pref_sCurrentLevelUpTargetValue));
		Assert.Equal(50, GamePlayManager.Instance.mi_LevelUpValue);
		Assert.Equal(50, PlayerPrefs.GetInt(GameDataSave.pref_sCurrentLevelValue));
		Assert.Equal(25f, GamePlayManager.Instance.mf_levelExp);
		Assert.Equal("2", GamePlayManager.Instance.mtext_levelDisp.text);
		Assert.True(Active("LevelUpEffect(Clone)"));
		Run("click Btn_Attack", "click Btn_Attack", "click Btn_Barking");
		Assert.False(Active("StreetDog"));
		Assert.False(Active("Cat"));
		Assert.False(Active("Human"));
		Assert.Equal(4, CharacterControllerScript.Instance.mi_CharacterLevel);
		Assert.Equal(800, PlayerPrefs.GetInt(GameDataSave.pref_sCurrentLevelUpTargetValue));
		Assert.Equal(350, GamePlayManager.Instance.mi_LevelUpValue);
	}

	/// <summary>
	/// A gain equal to the target does not level up: a drink gives 300 against a target of 300. A
	/// gain past the target levels up only once, even when it also passes the doubled target:
	/// eating gives 400 against 100, yet the dog stops at level 2 with a target of 200.
	/// </summary>
	[Theory]
	[InlineData(300, "Btn_Drink", 1, 300, 300)]
	[InlineData(100, "Btn_Eating", 2, 400, 200)]
	public void LevelUpNeedsMoreThanTheTargetAndComesOncePerGain(int target, string button, int level, int value, int nextTarget)
	{
		PlayerPrefs.SetInt(GameDataSave.pref_sCurrentLevelUpTargetValue, target);
		StartFreeRoam();
		Run("click " + button);
		Assert.Equal(level, PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel));
		Assert.Equal(value, GamePlayManager.Instance.mi_LevelUpValue);
		Assert.Equal(nextTarget, PlayerPrefs.GetInt(GameDataSave.pref_sCurrentLevelUpTargetValue));
	}

	[Fact]
	public void AttackAndBarkOnlyReachNearbyCreatures()
	{
		// A target of 1000 keeps any level-up from happening, so mi_LevelUpValue shows only what
		// the actions earned.
		PlayerPrefs.SetInt(GameDataSave.pref_sCurrentLevelUpTargetValue, 1000);
		StartFreeRoam();
		// Walking left for three seconds takes the dog out of the human's reach, so the bark earns
		// nothing; the attack then still reaches the cat but not the street dog.
		Run("axis -1", "wait 3", "axis 0", "click Btn_Barking");
		Assert.True(Active("Human"));
		Assert.Equal(0, GamePlayManager.Instance.mi_LevelUpValue);
		Run("click Btn_Attack");
		Assert.False(Active("Cat"));
		Assert.True(Active("StreetDog"));
		Assert.Equal(250, GamePlayManager.Instance.mi_LevelUpValue);
	}

	/// <summary>
	/// The popup appears between 129 and 130.5 seconds and hides the controls, but time stops and
	/// the ad page is asked for only about two seconds later. After No, the next popup comes
	/// between 327 and 331 seconds on; Yes switches to challenge mode and opens the selection scene
	/// on its theme page.
	/// </summary>
	[Fact]
	public void ChallengePopupComesAfter130SecondsThenAfter330()
	{
		StartFreeRoam();
		Run("wait 129");
		Assert.False(Active("ChallengePopup"));
		Run("wait 1.5");
		Assert.True(Active("ChallengePopup"));
		Assert.False(Active("PlayerControls"));
		Run("wait 2");
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("Ads: level complete page", Printed());
		Run("click Btn_ChallengesNo");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Active("ChallengePopup"));
		Assert.True(Active("PlayerControls"));
		Run("wait 327");
		Assert.False(Active("ChallengePopup"));
		Run("wait 4");
		Assert.True(Active("ChallengePopup"));
		// The scene load lands on a later frame, hence the short wait.
		Run("click Btn_ChallengeYes", "wait 0.1");
		Assert.Equal("Challenges", StaticVariables.sv_selectedGameMode);
		Assert.Equal("SelectionScene", Application.loadedLevelName);
		Assert.True(Active("ThemePage"));
	}

	/// <summary>
	/// A No clicked before the delayed stop must cancel it, or time would drop to zero with the
	/// popup already gone.
	/// </summary>
	[Fact]
	public void SayingNoBeforeTheChallengePopupStopsTimeKeepsPlaying()
	{
		StartFreeRoam();
		Run("wait 130.5", "click Btn_ChallengesNo", "wait 2");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Active("PlayerControls"));
	}

	[Fact]
	public void PauseResumeQuitAndRetry()
	{
		StartFreeRoam();
		Run("click Btn_PauseFreeRoam");
		Assert.True(Active("PausePage"));
		Assert.False(Active("PlayerControls"));
		// As with the challenge popup, the pause page stops time only after a short delay.
		Run("wait 2");
		Assert.Equal(0f, Time.timeScale);
		Run("click Btn_CloseFreeRoam");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Active("PausePage"));
		Assert.True(Active("PlayerControls"));
		// Back opens the quit popup and stops time at once, with no delay.
		Run("back");
		Assert.True(Active("QuitLevelPopup"));
		Assert.False(Active("PlayerControls"));
		Assert.Equal(0f, Time.timeScale);
		Run("click Btn_QuitNo");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Active("QuitLevelPopup"));
		Assert.True(Active("PlayerControls"));
		Run("click Btn_RetryFreeMode", "wait 0.1");
		Assert.Equal("FreeRoam", Application.loadedLevelName);
		// The retried scene shows its help pages again, so both are closed before back can open
		// the quit popup.
		Run("click Btn_close1", "click Btn_close2", "back", "click Btn_QuitYes", "wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void DeedCountsAreSavedAndUnlockTheirAchievementOnceAtTheTarget()
	{
		// Counters for pissing, shitting, attacking and barking, in that order; each is one short
		// of 10 except the first, which is two short.
		PlayerPrefsX.SetIntArray("objCollectedCount", new[] { 8, 9, 9, 9 });
		StartFreeRoam();
		Run("click Btn_Pissing");
		// Reaching 9 unlocks nothing; each counter unlocks its achievement when it reaches 10.
		Assert.DoesNotContain("ACHIEVEMENT_1_ID_HERE", Printed());
		Run("click Btn_Pissing", "click Btn_Shitting", "click Btn_Attack", "click Btn_Barking");
		string printed = Printed();
		for (int i = 1; i <= 4; i++)
		{
			Assert.Contains("achievement ACHIEVEMENT_" + i + "_ID_HERE unlocked", printed);
		}
		Assert.Equal(new[] { 10, 10, 10, 10 }, PlayerPrefsX.GetIntArray("objCollectedCount"));
		// A counter already at 10 unlocks nothing further.
		Run("click Btn_Pissing");
		Assert.DoesNotContain("ACHIEVEMENT_1_ID_HERE", Printed());
	}

	/// <summary>
	/// Levelling from 4, 9, 11 and 14 to 5, 10, 12 and 15 unlocks achievements 6, 7, 5 and 8;
	/// levelling from 2 to 3 unlocks none.
	/// </summary>
	[Theory]
	[InlineData(4, "ACHIEVEMENT_6_ID_HERE")]
	[InlineData(9, "ACHIEVEMENT_7_ID_HERE")]
	[InlineData(11, "ACHIEVEMENT_5_ID_HERE")]
	[InlineData(14, "ACHIEVEMENT_8_ID_HERE")]
	[InlineData(2, null)]
	public void LevelUpsUnlockDogLevelAchievements(int level, string achievement)
	{
		PlayerPrefs.SetInt(GameDataSave.pref_sCurrentDogLevel, level);
		StartFreeRoam();
		Run("click Btn_Eating");
		Assert.Equal(level + 1, PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel));
		// When no achievement is expected, no printed line may mention an achievement at all.
		Assert.Equal(achievement != null, Printed().Contains(achievement ?? "achievement"));
	}

	[Fact]
	public void AxisMovesTheDogJumpLiftsItAndRunSpeedsTheWalk()
	{
		StartFreeRoam();
		Transform player = GameObject.FindGameObjectWithTag("Player").transform;
		Run("show");
		Assert.Contains("player at 0.00 0.00 0.00", Printed());
		// One second at full axis moves the dog about one unit along x; the extra 0.1 s lets it
		// settle after the axis returns to 0.
		Run("axis 1", "wait 1", "axis 0", "wait 0.1");
		Assert.InRange(player.position.x, 0.9f, 1.1f);
		Run("click Btn_Jump", "wait 0.2");
		Assert.True(player.position.y > 0.5f);
		Run("wait 1");
		Assert.Equal(0f, player.position.y);
		Animation animation = player.GetComponent<Animation>();
		// The run button toggles: the first click plays Run and speeds Walk to 1.5, and the second
		// puts Walk back to 1.
		Run("click Btn_EnableRun");
		Assert.True(animation.IsPlaying("Run"));
		Assert.Equal(1.5f, animation["Walk"].speed);
		Run("click Btn_EnableRun");
		Assert.Equal(1f, animation["Walk"].speed);
	}
}
