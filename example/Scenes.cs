// The host's part: each scene built in code in build order, as the scene files would hold it,
// with the objects, names and tags that the scripts look up and their public fields wired.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds each scene's objects in code and registers the builders by scene name with Host.
/// Registration order is build order, so the first scene registered is scene 0.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// Must stay first: Host.LoadFirstScene loads scene 0, and this scene's SceneLoader then
		// picks the real scene.
		Host.AddScene("LoadScene", LoadScene);
		// The tutorial is a level with 120 seconds and one piss as its only target.
		Host.AddScene("IntroScene", () => Level(true, 120, 1, 0, 0, 0, 0));
		Host.AddScene("MainMenu", MainMenu);
		Host.AddScene("SelectionScene", SelectionScene);
		Host.AddScene("FreeRoam", FreeRoam);
		// Two themes of ten levels each give twenty scenes, named like "City_Level3" and
		// "Village_Level10". Every one of them has the same 120 seconds and one of each target.
		foreach (string theme in new[] { "City", "Village" })
		{
			for (int i = 1; i <= 10; i++)
			{
				Host.AddScene(theme + "_Level" + i, () => Level(false, 120, 1, 1, 1, 1, 1));
			}
		}
	}

	/// <summary>
	/// The object starts under the given parent, or at the root when parent is null. Callers add
	/// components after SetActive. So on an object made inactive, their Awake and Start wait until
	/// it is activated.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.parent = parent != null ? parent.transform : null;
		go.SetActive(active);
		return go;
	}

	/// <summary>A button or icon: a GUI texture with a blank placeholder image.</summary>
	static GameObject Button(string name, GameObject parent, string tag = "Untagged")
	{
		GameObject go = Make(name, parent, tag);
		// A blank placeholder image of 128 by 64.
		go.AddComponent<GUITexture>().texture = new Texture(128, 64);
		return go;
	}

	/// <summary>A page whose buttons slide in.</summary>
	static UIparent Page(string name, bool active, params string[] buttons)
	{
		// The page's active flag is set before its buttons are added. The buttons of an inactive
		// page therefore record their home position in MoveUIBase.Awake only when MoveInGUI first
		// activates the page.
		GameObject page = Make(name, null, "Untagged", active);
		foreach (string button in buttons)
		{
			Button(button, page).AddComponent<MoveUIBase>();
		}
		// UIparent sits on the page itself, so MoveInGUI walks the buttons made above as its
		// direct children.
		return page.AddComponent<UIparent>();
	}

	static GUIText Text(string name, GameObject parent, string tag = "Untagged")
	{
		return Make(name, parent, tag).AddComponent<GUIText>();
	}

	/// <summary>What every scene has; returns the camera.</summary>
	static GameObject Common()
	{
		// These three are made in every scene, so each scene's scripts find their instances anew
		// after a scene load.
		Make("AdsManager").AddComponent<AdsManager>();
		Make("gameConfigs").AddComponent<gameConfigs>();
		Make("GSConfig").AddComponent<GSConfig>();
		// Tagged MainCamera so Unity treats it as the main camera.
		GameObject camera = Make("Main Camera", null, "MainCamera");
		camera.AddComponent<Camera>();
		return camera;
	}

	static void LoadScene()
	{
		Common();
		GameObject loading = Make("Loading");
		loading.AddComponent<GUITexture>().texture = new Texture(256, 128);
		GuiTextureAnimation animation = loading.AddComponent<GuiTextureAnimation>();
		// The animation changes the image on this same object, cycling three blank frames in a
		// loop.
		animation._target = loading;
		animation._loading = new[] { new Texture(256, 128), new Texture(256, 128), new Texture(256, 128) };
		animation.loopAnim = true;
		loading.AddComponent<GuiTextureResolution>();
		// SceneLoader's Start loads the next scene.
		Make("SceneLoader").AddComponent<SceneLoader>();
	}

	static void MainMenu()
	{
		IntroCamera menu = Common().AddComponent<IntroCamera>();
		// The menu page is active at creation. The other three pages start inactive.
		menu.ms_menuUI = Page("MenuPage", true, "Btn_Play", "Btn_Settings", "Btn_Store", "Btn_Achievements",
		                      "Btn_LeaderBoard", "Btn_SignIn", "Btn_MoreGames", "Btn_Share");
		ButtonAnims anims = menu.ms_menuUI.gameObject.AddComponent<ButtonAnims>();
		// Each child's MoveUIBase is collected here, before the sign-in label is added below. If
		// the label were made first, the array would hold a null for it.
		List<MoveUIBase> buttons = new List<MoveUIBase>();
		foreach (Transform button in menu.ms_menuUI.transform)
		{
			buttons.Add(button.GetComponent<MoveUIBase>());
		}
		anims._buttons = buttons.ToArray();
		menu.mtext_signIn = Text("SignInLabel", menu.ms_menuUI.gameObject);
		menu.mtext_signIn.text = "Sign In";
		menu.ms_settingsUI = Page("SettingsPage", false, "Btn_Home", "Btn_PromoCode");
		menu.ms_storeUI = Page("StorePage", false, "Btn_Home", "Btn_NoAds", "Btn_BuyDogs", "Btn_BuyLevels", "Btn_BuyDogsLevels");
		menu.mg_exitGame = Page("ExitDialog", false, "Btn_Exit", "Btn_No").gameObject;
	}

	static void SelectionScene()
	{
		GameObject camera = Common();
		camera.transform.position = new Vector3(150, 3, 40);
		// The path's name is the key used to look it up.
		iTweenPath path = Make("CamToPark").AddComponent<iTweenPath>();
		path.pathName = "CamToPark";
		// Ends 10 units in front of the place where the dog in front stops, so that dog fills
		// the screen's centre once the camera has turned to face along z.
		path.nodes = new List<Vector3> { new Vector3(150, 3, 40), new Vector3(149.5f, 1.5f, 55), new Vector3(148.7285f, -0.1074042f, 69.81f) };

		LevelSelection select = camera.AddComponent<LevelSelection>();
		select.ms_ThemeUI = Page("ThemePage", false, "SelectCity", "SelectVillage", "Btn_BackMAIN");
		select.ms_LevelSelectionUI = Page("LevelPage", false, "Level1", "Level2", "Level3", "Level4", "Level5",
		                                  "Level6", "Level7", "Level8", "Level9", "Level10", "Btn_BackTHEME");
		GameObject levels = select.ms_LevelSelectionUI.gameObject;
		// Eleven slots let the index equal the level number. Slots 0 and 1 stay null, since level
		// 1 has no lock.
		GUITexture[] locks = new GUITexture[11];
		for (int i = 2; i <= 10; i++)
		{
			locks[i] = Button("Lock" + i, levels).GetComponent<GUITexture>();
		}
		select.mgui_lock2 = locks[2];
		select.mgui_lock3 = locks[3];
		select.mgui_lock4 = locks[4];
		select.mgui_lock5 = locks[5];
		select.mgui_lock6 = locks[6];
		select.mgui_lock7 = locks[7];
		select.mgui_lock8 = locks[8];
		select.mgui_lock9 = locks[9];
		select.mgui_lock10 = locks[10];
		// A buy button on the level page that HideBuyBtn hides once levels are unlocked.
		select.btnLevel = Button("Btn_BuyLevels", levels).AddComponent<HideBuyBtn>();

		select.ms_DogSelectionUI = Page("DogPage", false, "Btn_PrevDog", "Btn_NextDog", "Btn_BackLEVEL");
		GameObject dogPage = select.ms_DogSelectionUI.gameObject;
		// Page made these buttons by name, so they are found again among the page's children.
		select.mgui_dogPrev = GameObjectIn(dogPage, "Btn_PrevDog").GetComponent<GUITexture>();
		select.mgui_dogNext = GameObjectIn(dogPage, "Btn_NextDog").GetComponent<GUITexture>();
		select.btnDog = Button("Btn_BuyDogs", dogPage).AddComponent<HideBuyBtn>();
		// The dog info pages have no buttons, so MoveInGUI only shows them.
		select.ms_dog1UI = Page("Dog1Info", false);
		select.ms_dog2UI = Page("Dog2Info", false);
		select.ms_dog3UI = Page("Dog3Info", false);
		select.ms_dog4UI = Page("Dog4Info", false);
		select.ms_dog5UI = Page("Dog5Info", false);

		select.mg_cameraScroll = Make("ScrollCamera");
		select.mg_cameraScroll.AddComponent<SwipeScript>();
		select.mg_levelScroll = Make("LevelScroll");
		select.mg_unlockLevel = Make("UnlockLevelsSign");
		select.mgui_scrollHint = Button("ScrollHint", null).GetComponent<GUITexture>();
		select.maudio_dogSelection = Make("DogSelectionMusic").AddComponent<AudioSource>();
		// Both unlock popups are active at creation, unlike the selection pages.
		select.mg_lvlUnlockPop = Page("LevelUnlockPopup", true, "Btn_BuyLevels", "Btn_NoLevels").gameObject;
		select.mg_dogUnlockPop = Page("DogUnlockPopup", true, "Btn_BuyDogs", "Btn_NoDogs").gameObject;

		select.anim_Idle = new AnimationClip { name = "Idle" };
		select.anim_Walk = new AnimationClip { name = "Walk" };
		// Six slots let the index equal the dog number; slot 0 stays null. All five dogs stand at
		// the same place, each tagged with its own name.
		GameObject[] dogs = new GameObject[6];
		for (int i = 1; i <= 5; i++)
		{
			dogs[i] = Make("Dog" + i, null, "Dog" + i);
			dogs[i].transform.position = new Vector3(176.3635f, 0.2160027f, 79.81f);
			dogs[i].AddComponent<Animation>();
			dogs[i].AddComponent<SphereCollider>().radius = 1f;
		}
		select.mgo_dog1 = dogs[1];
		select.mgo_dog2 = dogs[2];
		select.mgo_dog3 = dogs[3];
		select.mgo_dog4 = dogs[4];
		select.mgo_dog5 = dogs[5];
		select.mg_dog2Board = Make("Dog2LockedBoard");
		select.mg_dog3Board = Make("Dog3LockedBoard");
		select.mg_dog4Board = Make("Dog4LockedBoard");
		select.mg_dog5Board = Make("Dog5LockedBoard");
	}

	/// <summary>
	/// Only direct children are searched. It returns the first with the name, or null when none has
	/// it.
	/// </summary>
	static GameObject GameObjectIn(GameObject parent, string name)
	{
		foreach (Transform child in parent.transform)
		{
			if (child.gameObject.name == name)
			{
				return child.gameObject;
			}
		}
		return null;
	}

	/// <summary>The player's dog with its five models, and a dog, a cat and a human within reach.</summary>
	static void Player()
	{
		// The player is created at the origin. The street dog, cat and human stand 2 units from
		// it, within the default reach of 3 used by CharacterControllerScript.ChaseOff.
		GameObject player = Make("Player", null, "Player");
		player.AddComponent<CharacterMovement>();
		player.AddComponent<Animation>();
		AnimationFast fast = player.AddComponent<AnimationFast>();
		fast.anim_walk = new AnimationClip { name = "Walk" };
		// Starts off; the Run button toggles it.
		fast.enabled = false;
		CharacterControllerScript dog = player.AddComponent<CharacterControllerScript>();
		dog.mg_dogModels = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// The models are named Dog1 to Dog5, so the one named by
			// StaticVariables.sv_selectedDog is the one shown.
			dog.mg_dogModels[i] = Make("Dog" + (i + 1), player);
		}
		// Tagged "Dog", not "Dog1" to "Dog5", so an attack finds it by that tag.
		Make("StreetDog", null, "Dog").transform.position = new Vector3(2, 0, 0);
		Make("Cat", null, "Cat").transform.position = new Vector3(-2, 0, 0);
		Make("Human", null, "Human").transform.position = new Vector3(0, 0, 2);
	}

	/// <summary>The dog's action buttons; returns their parent.</summary>
	static GameObject Controls(string name, string tag, string pause)
	{
		// There are nine buttons with no tag, the last being the given pause button. The eating
		// button is tagged EatGUI.
		GameObject controls = Make(name, null, tag);
		foreach (string button in new[] { "Btn_Attack", "Btn_Drink", "Btn_Jump", "Btn_Pissing", "Btn_Shitting",
		                                   "Btn_Barking", "Btn_EnableRun", "Btn_Smelling", pause })
		{
			Button(button, controls);
		}
		Button("Btn_Eating", controls, "EatGUI");
		return controls;
	}

	/// <summary>
	/// A timed level with its time limit and targets. The tutorial has its own win and fail
	/// texts, and no rate or share popup.
	/// </summary>
	static void Level(bool tutorial, float time, int piss, int shit, int dogs, int humans, int cats)
	{
		Common();
		Make("AchievementHandler").AddComponent<AchievementHandler>();
		Player();
		GameObject manager = Make("LevelManager");
		// Helpop starts first: GameLevelManager's Start marks a level as played, after which
		// help is skipped.
		Helpop help = manager.AddComponent<Helpop>();
		GameLevelManager level = manager.AddComponent<GameLevelManager>();

		// The targets are stored as given. The tutorial passes 120 seconds, one piss and zeros for
		// the rest.
		level.mi_timer = time;
		level.mi_pissLoc = piss;
		level.mi_shitLoc = shit;
		level.mi_dogAtk = dogs;
		level.mi_humanAtk = humans;
		level.mi_catAtk = cats;
		// The controls are tagged PlayArea here. In free roam their parent is untagged.
		level.mgo_playArea = Controls("PlayArea", "PlayArea", "Btn_Pause");
		// Only the tutorial runs in free roam mode, where the dog's level shows instead of the
		// time.
		GamePlayManager play = Play(manager, level.mgo_playArea, Text("Timer", null, "Timer").gameObject);
		level.mgo_freeRoamUI = new[] { play.mtext_levelDisp.gameObject };
		// All result and pause pages start inactive.
		level.s_levelWinUI = Page("LevelWinPage", false, "Btn_NextLevel", "Btn_RetryLevel", "Btn_HomeGame");
		level.s_noStarUI = Page("NoStar", false);
		level.s_oneStarUI = Page("OneStar", false);
		level.s_twoStarUI = Page("TwoStars", false);
		level.s_threeStarUI = Page("ThreeStars", false);
		level.s_levelFailUI = Page("LevelFailPage", false, "Btn_RetryLevel", "Btn_HomeGame");
		level.s_pauseUI = Page("PausePage", false, "Btn_Close", "Btn_HomeGame");
		// Only the tutorial gets win and fail texts; other levels get the rate and share popups
		// instead.
		if (tutorial)
		{
			level.mg_levelWinText = Text("WinText", null).gameObject;
			level.mg_levelFailText = Text("FailText", null).gameObject;
		}
		else
		{
			GameObject rate = Make("Rate");
			Text("Rate_text", rate);
			Button("Btn_Rate", rate);
			Button("Btn_Later", rate);
			Button("Btn_Rateclose", rate);
			GameObject share = Make("Share");
			Text("Share_text", share);
			Button("Btn_FbShare", share);
			Button("Btn_Shareclose", share);
		}

		GameObject task = Make("ObjectivePanel", null, "Task");
		task.AddComponent<Objective>();
		// For a regular level this reads "Piss 1, poop 1, beat 1 dog(s) and 1 cat(s), frighten 1
		// human(s)". Cats come before humans, unlike the parameter order.
		Text("ObjectiveText", task).text = "Piss " + piss + ", poop " + shit + ", beat " + dogs + " dog(s) and "
			+ cats + " cat(s), frighten " + humans + " human(s)";
		Button("Btn_CloseTask", task);
		help.mg_objective = task;
		help.mg_HelpPop = Make("HelpPopup");
		help.mg_closeBtn = Button("Btn_CloseHelp", help.mg_HelpPop);

		// Here the quit popup and exit dialog are active at creation and tagged for lookup. In
		// free roam the quit popup starts inactive.
		GameObject quit = Page("QuitLevelPopup", true, "Btn_QuitYes", "Btn_QuitNo").gameObject;
		quit.tag = "QuitLevel";
		Page("ExitDialog", true, "Btn_Exit", "Btn_No").gameObject.tag = "Exit";
		// Each sound is found by its own tag.
		Make("WinSound", null, "WinSound").AddComponent<AudioSource>();
		Make("FailSound", null, "FailSound").AddComponent<AudioSource>();
	}

	/// <summary>
	/// The GamePlayManager of a level or free roam: the dog's level and level-up, its controls,
	/// the timed challenge popup and the timer display.
	/// </summary>
	static GamePlayManager Play(GameObject manager, GameObject controls, GameObject timer)
	{
		GamePlayManager play = manager.AddComponent<GamePlayManager>();
		play.mtext_levelDisp = Text("DogLevel", null);
		// The level-up effect starts inactive, so components added to it later would not wake
		// until it is shown.
		play.mg_LevelUP = Make("LevelUpEffect", null, "Untagged", false);
		play.mg_playerControls = controls;
		play.mg_challengeMode = Page("ChallengePopup", false, "Btn_ChallengeYes", "Btn_ChallengesNo").gameObject;
		// The timer display pairs the given timer text with an icon.
		play.mg_timerDisplay = new[] { timer, Button("TimerIcon", null) };
		play.mf_setTimerPopUp = 300;
		return play;
	}

	static void FreeRoam()
	{
		Common();
		Make("AchievementHandler").AddComponent<AchievementHandler>();
		Player();
		GameObject manager = Make("FreeRoamManager");
		GameObject controls = Controls("PlayerControls", "Untagged", "Btn_PauseFreeRoam");
		// Free roam's timer text is untagged, unlike the level's "Timer".
		GamePlayManager play = Play(manager, controls, Text("Timer", null).gameObject);
		play.uiScript_tryAgain = Page("TryAgainPage", false, "Btn_RetryFreeMode", "Btn_HomeGame");
		// FreeRoamManager and FreeModeHelp share the manager object with GamePlayManager.
		FreeRoamManager roam = manager.AddComponent<FreeRoamManager>();
		FreeModeHelp help = manager.AddComponent<FreeModeHelp>();

		roam.s_pauseUI = Page("PausePage", false, "Btn_CloseFreeRoam", "Btn_RetryFreeMode", "Btn_HomeGame");
		roam.mgo_playArea = controls;
		roam.mg_quitLevel = Page("QuitLevelPopup", false, "Btn_QuitYes", "Btn_QuitNo").gameObject;
		// The first help page starts active and the second inactive; FreeModeHelp.Start sets them
		// the same way again.
		help.mg_help1 = Page("FreeHelp1", true, "Btn_close1").gameObject;
		help.mg_help2 = Page("FreeHelp2", false, "Btn_close2").gameObject;
	}
}
