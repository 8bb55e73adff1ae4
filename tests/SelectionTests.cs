/*
 * Drives the selection scene: theme and level lists with locks from saved progress, dog selection
 * and its unlock rules, the buy popups that come on every third visit, swiping, purchases and the
 * back buttons. StartSelection sets the game mode first, and the mode decides whether a tapped dog
 * opens a challenge level or free roam. Select reads the scene's LevelSelection through its static
 * field.
 */
using UnityEngine;
using Xunit;

public class SelectionTests : GameTest
{
	static LevelSelection Select
	{
		get { return LevelSelection.ms_selectScript; }
	}

	/// <summary>
	/// Lock i shows for each i from 2 to 10 that is above the saved count. With 4 saved the first
	/// lock is on Level5, with 0 it is on Level2, and with 12 none of Lock2 to Lock10 shows.
	/// </summary>
	[Theory]
	[InlineData("SelectCity", GameDataSave.pref_sCityUnlocked, 4, 5)]
	[InlineData("SelectVillage", GameDataSave.pref_sVillageUnlocked, 0, 2)]
	[InlineData("SelectCity", GameDataSave.pref_sCityUnlocked, 12, 11)]
	public void ThemeOpensItsLevelListWithLocksBySavedProgress(string theme, string pref, int unlocked, int firstLock)
	{
		PlayerPrefs.SetInt(pref, unlocked);
		StartSelection("Challenges");
		Assert.True(Active("ThemePage"));
		Run("click " + theme);
		Assert.True(Active("LevelPage"));
		Assert.False(Active("ThemePage"));
		for (int i = 2; i <= 10; i++)
		{
			Assert.Equal(i >= firstLock, Active("Lock" + i));
		}
		Run("click Btn_BackTHEME");
		Assert.True(Active("ThemePage"));
		Assert.Equal(EnumClass.MenuState.themeSelection, Select.uMenuState);
	}

	[Fact]
	public void OpenLevelGoesToDogSelectionLockedLevelDoesNothing()
	{
		PlayerPrefs.SetInt(GameDataSave.pref_sCityUnlocked, 2);
		StartSelection("Challenges");
		// Level3 is locked with only 2 saved, so the click leaves the level page up.
		Run("click SelectCity", "click Level3", "wait 3");
		Assert.Equal(EnumClass.MenuState.levelSelection, Select.uMenuState);
		Assert.True(Active("LevelPage"));
		Run("click Level2", "wait 3");
		Assert.Equal(EnumClass.MenuState.dogSelection, Select.uMenuState);
		Assert.True(Active("DogPage"));
		Assert.True(Active("Dog1Info"));
		Assert.Equal("Level2", StaticVariables.sv_selectedlvl);
	}

	[Fact]
	public void NextAndPrevDogStayWithinOneToFiveAndWaitForTheWalk()
	{
		StartSelection("FreeRoam");
		// Five seconds let the dog selection finish coming in. Prev at dog 1 stays at 1, and its
		// button is disabled.
		Run("wait 5", "click Btn_PrevDog", "wait 2");
		Assert.Equal(1, Select.mi_dogNumber);
		Assert.False(Select.mgui_dogPrev.enabled);
		// The second Next comes before the walk to dog 2 ends and is ignored.
		Run("click Btn_NextDog", "click Btn_NextDog");
		Assert.Equal(2, Select.mi_dogNumber);
		Run("wait 2");
		Assert.True(Active("Dog2Info"));
		// Dog 2's x position after its walk, checked to three decimals.
		Assert.Equal(148.7285f, Select.mgo_dog2.transform.position.x, 3);
		for (int i = 0; i < 4; i++)
		{
			Run("click Btn_NextDog", "wait 2");
		}
		Assert.Equal(5, Select.mi_dogNumber);
		Assert.True(Active("Dog5Info"));
		Assert.False(Select.mgui_dogNext.enabled);
		Run("click Btn_PrevDog", "wait 2");
		Assert.Equal(4, Select.mi_dogNumber);
		Assert.True(Active("Dog4Info"));
		Assert.False(Active("Dog5Info"));
	}

	/// <summary>
	/// Progress opens dogs in tiers, with each count taken alone: 3 city levels open Dog2, 5
	/// village levels open Dog2 and Dog3, 7 city levels open up to Dog4, and 9 village levels open
	/// all four. A rating opens Dog3 and a share opens Dog4 on their own. Two of each opens
	/// nothing, so the counts are not added.
	/// </summary>
	[Theory]
	[InlineData(3, 0, "", "", "Dog2")]
	[InlineData(0, 5, "", "", "Dog2 Dog3")]
	[InlineData(7, 0, "", "", "Dog2 Dog3 Dog4")]
	[InlineData(0, 9, "", "", "Dog2 Dog3 Dog4 Dog5")]
	[InlineData(0, 0, "true", "", "Dog3")]
	[InlineData(0, 0, "", "true", "Dog4")]
	[InlineData(2, 2, "", "", "")]
	[InlineData(3, 0, "true", "true", "Dog2 Dog3 Dog4")]
	public void DogsOpenByProgressTierAndByRatingAndSharing(int city, int village, string rated, string shared, string open)
	{
		PlayerPrefs.SetInt(GameDataSave.pref_sCityUnlocked, city);
		PlayerPrefs.SetInt(GameDataSave.pref_sVillageUnlocked, village);
		PlayerPrefs.SetString(GameEnums.rateme, rated);
		PlayerPrefs.SetString(GameEnums.shareme, shared);
		StartSelection("FreeRoam");
		for (int i = 2; i <= 5; i++)
		{
			Assert.Equal(!open.Contains("Dog" + i), Active("Dog" + i + "LockedBoard"));
		}
	}

	[Fact]
	public void TappingALockedDogDoesNothingAnOpenOneLoadsTheChosenLevel()
	{
		PlayerPrefs.SetInt(GameDataSave.pref_sCityUnlocked, 3);
		StartSelection("Challenges");
		// Two Nexts with their walks reach dog 3, which 3 city levels leave locked, so the tap at
		// the screen centre does nothing.
		Run("click SelectCity", "click Level3", "wait 5", "click Btn_NextDog", "wait 2", "click Btn_NextDog", "wait 2");
		Run("tap 640 400", "wait 0.1");
		Assert.Equal("SelectionScene", Application.loadedLevelName);
		// Back on the open Dog2, the same tap stores that dog and loads the chosen level with Dog2
		// in place of Dog1.
		Run("click Btn_PrevDog", "wait 2", "tap 640 400", "wait 0.1");
		Assert.Equal("Dog2", StaticVariables.sv_selectedDog);
		Assert.Equal("City_Level3", Application.loadedLevelName);
		Assert.True(Active("Dog2"));
		Assert.False(Active("Dog1"));
	}

	[Theory]
	[InlineData("Challenges", "SelectVillage", "Village_Level1")]
	[InlineData("FreeRoam", null, "FreeRoam")]
	public void TappingDogOneLoadsTheThemesLevelOrFreeRoam(string mode, string theme, string scene)
	{
		StartSelection(mode);
		if (theme != null)
		{
			Run("click " + theme, "click Level1");
		}
		// A tap at a corner misses the dog and loads nothing; only the centre tap loads the scene.
		Run("wait 5", "tap 10 10", "wait 0.1");
		Assert.Equal("SelectionScene", Application.loadedLevelName);
		Run("tap 640 400", "wait 0.1");
		Assert.Equal(scene, Application.loadedLevelName);
	}

	/// <summary>
	/// The level unlock popup comes on the third theme visit; it blocks swiping and hides the level
	/// list until No is clicked. The dog unlock popup likewise comes on the third level visit.
	/// </summary>
	[Fact]
	public void BuyPopupsComeOnEveryThirdVisit()
	{
		StartSelection("Challenges");
		for (int visit = 1; visit <= 3; visit++)
		{
			Run("click SelectCity", "wait 1.5");
			Assert.Equal(visit == 3, Active("LevelUnlockPopup"));
			if (visit < 3)
			{
				Run("click Btn_BackTHEME");
			}
		}
		Assert.True(SwipeScript.mb_cantSwipe);
		Assert.False(Active("LevelScroll"));
		Run("click Btn_NoLevels");
		Assert.False(SwipeScript.mb_cantSwipe);
		Assert.True(Active("LevelScroll"));

		for (int visit = 1; visit <= 3; visit++)
		{
			Run("click Level1", "wait 3");
			Assert.Equal(visit == 3, Active("DogUnlockPopup"));
			Run("click Btn_BackLEVEL", "wait 3");
		}
	}

	[Fact]
	public void HeldMouseSwipesTheLevelListUnlessThePopupIsUp()
	{
		// A popup count of 2 makes the first visit count as the third, so the level popup is up at
		// once.
		StaticVariables.sv_popCountLvl = 2;
		StartSelection("Challenges");
		Run("click SelectCity", "wait 1.5");
		Transform scroll = GameObject.Find("ScrollCamera").transform;
		Drag();
		Assert.Equal(0f, scroll.position.x);
		Run("click Btn_NoLevels");
		Drag();
		// 200 pixels of drag move the scroll camera 2 units, or 0.01 per pixel.
		Assert.Equal(2f, scroll.position.x, 3);
	}

	/// <summary>The mouse held and moved 200 px to the left, then let go.</summary>
	static void Drag()
	{
		// Each step runs one frame, so the game sees the press, the move and the release in turn.
		Host.SetMouse(800, 400, true);
		Host.Step(Program.FrameTime);
		Host.SetMouse(600, 400, true);
		Host.Step(Program.FrameTime);
		Host.SetMouse(600, 400, false);
		Host.Step(Program.FrameTime);
	}

	[Theory]
	[InlineData("Btn_BuyDogs", "unlockalldogs", "DogUnlockPopup")]
	[InlineData("Btn_BuyLevels", "unlockalllevels", "LevelUnlockPopup")]
	public void PurchaseAsksForItsProductStaysUnpaidAndClosesThePopup(string button, string product, string popup)
	{
		// The popup is opened directly, without the visits that would bring it up.
		StartSelection("Challenges");
		(popup == "DogUnlockPopup" ? Select.mg_dogUnlockPop : Select.mg_lvlUnlockPop).SetActive(true);
		Run("click " + button);
		Assert.Contains("." + product + " asked for; not paid", Printed());
		Assert.False(Active(popup));
		Assert.False(StaticVariables.sv_unlockedDogs);
		Assert.False(StaticVariables.sv_unlockedLevels);
		Assert.True(Active("Dog2LockedBoard"));
	}

	/// <summary>
	/// Dog level 12 opens every dog without a purchase and keeps both the due dog popup and the buy
	/// button from showing.
	/// </summary>
	[Fact]
	public void DogLevelTwelveOpensEveryDogAndEndsTheDogPopup()
	{
		PlayerPrefs.SetInt(GameDataSave.pref_sCurrentDogLevel, 12);
		StaticVariables.sv_popCountDog = 2;
		StartSelection("FreeRoam");
		Run("wait 4");
		Assert.True(StaticVariables.sv_unlockedDogs);
		Assert.False(Active("DogUnlockPopup"));
		Assert.False(Active("Btn_BuyDogs"));
		for (int i = 2; i <= 5; i++)
		{
			Assert.False(Active("Dog" + i + "LockedBoard"));
		}
	}

	/// <summary>
	/// Back from dog selection returns to the level list in a challenge and to the main menu in
	/// free roam, and clears the selected level either way.
	/// </summary>
	[Theory]
	[InlineData("Challenges", "SelectionScene", "LevelPage")]
	[InlineData("FreeRoam", "MainMenu", "MenuPage")]
	public void BackFromDogSelectionGoesToLevelListOrMenuByMode(string mode, string scene, string page)
	{
		StartSelection(mode);
		if (mode == "Challenges")
		{
			Run("click SelectCity", "click Level1");
		}
		Run("wait 5", "click Btn_BackLEVEL", "wait 3");
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.True(Active(page));
		Assert.False(Active("DogPage"));
		Assert.Equal("", StaticVariables.sv_selectedlvl);
	}
}
