/*
 * Runs one timed level. A countdown in Update drives the clock display and fails the level at
 * zero, while gameplay reports actions through InGameManager, whose counters CheckMissionStatus
 * compares with the level's targets to schedule LevelComplete. LevelComplete and levelFail are the
 * two end paths and share GamePlayManager's game state and StaticVariables.sv_levelComplete: a
 * completed level shuts out the fail path, and a fail that sets GameOver shuts out completion.
 * Pause, quit, exit and popup handlers switch Time.timeScale, and since Invoke delays run on
 * scaled time, any pending Invoke waits while time is stopped. Start zeroes the counters and reads
 * the current level from the scene name, so it must run before gameplay reports actions.
 */
using UnityEngine;
using System.Collections;

public class GameLevelManager : MonoBehaviour
{
	/// <summary>
	/// Static handle to the enabled instance; OnEnable sets it only when it is empty, and OnDisable
	/// clears it.
	/// </summary>
	public static GameLevelManager s_gameLevelManager;
	
	//inGameUI cotains all locations and stuff
	public GameObject[] mgo_freeRoamUI;
	
	/// <summary>
	/// Targets for the level: each must be reached by the matching mi_cur counter before
	/// CheckMissionStatus schedules completion, and a target of 0 is met from the start.
	/// </summary>
	public int mi_pissLoc, mi_shitLoc, mi_dogAtk,mi_humanAtk,mi_catAtk;
	/// <summary>
	/// mi_timer is the seconds left, counted down in Update; Start copies its starting value into
	/// mf_timeLimit, which is the base for the star thresholds.
	/// </summary>
	public float mi_timer,mf_timeLimit;
	/// <summary>
	/// Per-level counts, zeroed in Start and raised only by InGameManager.
	/// </summary>
	public int mi_curPiss, mi_curShit, mi_curDogAtk, mi_curHumanAtk,mi_curCatAtk;
	
	GUIText mtext_timer;
	private GUIText Ratetext;
	private GUIText Sharetext;
	public UIparent s_levelWinUI, s_noStarUI, s_oneStarUI, s_twoStarUI, s_threeStarUI, s_levelFailUI,s_pauseUI;
	
	/// <summary>
	/// Hidden while the pause, quit and end-of-level panels show, and shown again on resume or when
	/// the quit is cancelled.
	/// </summary>
	public GameObject mgo_playArea;
	public GameObject mgo_task;
	
	public static string _objective;
	public GUIText mtext_click;
	
	
	private string _levelName;
	
	private GameObject mg_shareParent, mg_exitGame, mg_rateMe;
	
	private AudioSource maudio_win,maudio_fail;
	private GameObject mg_eatGui,mg_quitLevel;

	public GameObject mg_levelWinText, mg_levelFailText;
	
	/// <summary>
	/// Looks up the task panel, clock text and quit dialog by tag on each enable; tag lookups skip
	/// inactive objects, so these must be active now, and Start hides the quit dialog only
	/// afterwards.
	/// </summary>
	void OnEnable()
	{
		mgo_task = GameObject.FindGameObjectWithTag ("Task");
		mtext_timer = GameObject.FindGameObjectWithTag ("Timer").GetComponent<GUIText> ();
		mg_quitLevel = GameObject.FindGameObjectWithTag ("QuitLevel");
		
		if (s_gameLevelManager == null) 
		{
			s_gameLevelManager = this;		
		}
		
	}
	
	void OnDisable()
	{	
		if (s_gameLevelManager != null) 
		{
			s_gameLevelManager = null;
		}
	}
	
	void Awake()
	{
		
		// In challenge mode and in the intro scene, the eating button is looked up by tag and
		// hidden.
		if (StaticVariables.sv_selectedGameMode == "Challenges" || Application.loadedLevelName == "IntroScene")
		{
			mg_eatGui = GameObject.FindGameObjectWithTag("EatGUI");
			mg_eatGui.SetActive(false);
		}
		
		StaticVariables.sv_playerDead = false;
	}
	
	void Start () 
	{
		// The intro scene only hides the win and fail captions. Other scenes look up the rate and
		// share popups by name while they are still active, keep the references and hide them, so
		// that RateMeNow and SharePopUp can show them later.
		if (Application.loadedLevelName == "IntroScene")
		{
			print ("intro");
			mg_levelWinText.SetActive (false);
			mg_levelFailText.SetActive (false);
		}
		else
		{
			mg_rateMe = GameObject.Find ("Rate").gameObject;
			mg_rateMe.SetActive (false);
			mg_shareParent = GameObject.Find ("Share").gameObject;
			mg_shareParent.SetActive (false);
		}
		
		
		
		// Found in OnEnable; it stays hidden until QuitLevelPopUp.
		mg_quitLevel.SetActive (false);
		
		
		//save high score for the game
		if (!PlayerPrefs.HasKey (GameDataSave.pref_highScore)) 
		{
			PlayerPrefs.SetInt(GameDataSave.pref_highScore,1);
		}
		
		
		//AudioSound at the time of Win and lose
		maudio_win = GameObject.FindGameObjectWithTag ("WinSound").GetComponent<AudioSource> ();
		maudio_fail = GameObject.FindGameObjectWithTag ("FailSound").GetComponent<AudioSource> ();
		
		//variable for level play pop up
		StaticVariables.sv_gamePlayed = true;
		
		//time
		mf_timeLimit = mi_timer;

		//static variables
		StaticVariables.sv_levelComplete = false;
		StaticVariables.sv_playerAlpha = false;
		
		//freeRoamui object deactivate
		for (int i = 0; i < mgo_freeRoamUI.Length; i++) 
		{
			mgo_freeRoamUI [i].gameObject.SetActive (false);
		}
		
		//initial values for all objectives
		mi_curPiss = 0;
		mi_curShit = 0;
		mi_curDogAtk = 0;
		mi_curHumanAtk = 0;
		mi_curCatAtk=0;
		
		//----------------------------------------
		//Level stuff
		
		 _levelName = Application.loadedLevelName;
		 
		 
		//----------------------------------------
		//Taking current level;
		
		
		
		if (StaticVariables.sv_selectedTheme == "City"){
			Debug.Log("City_Theme");
			// City scene names carry the level number from index 10 on, and Village names from
			// index 13. int.Parse throws if that remainder is not a plain integer, and with any
			// other theme sv_currentLevel keeps its earlier value.
			StaticVariables.sv_currentLevel = int.Parse(_levelName.Substring(10));	
		
		}else if(StaticVariables.sv_selectedTheme == "Village"){
		
		Debug.Log ("Village_Theme");
			StaticVariables.sv_currentLevel = int.Parse(_levelName.Substring(13));
		}
		
		
		
		//----------------------------------------
		if (StaticVariables.sv_selectedGameMode == "Challenges") {
			// Both modes find the exit dialog by tag and hide it; Update shows it on the back key
			// outside challenges, and ResumeGame hides it.
			mg_exitGame = GameObject.FindGameObjectWithTag ("Exit").gameObject;
			mg_exitGame.SetActive (false);
		}else {
		
			mg_exitGame = GameObject.FindGameObjectWithTag ("Exit").gameObject;
			mg_exitGame.SetActive (false);
		
		}
		// The next level is one past the parsed one, so 4 gives 5. LevelComplete unlocks up to it
		// and subtracts one again to get the level just won.
		StaticVariables.sv_nextLevel = StaticVariables.sv_currentLevel + 1;
		
		
		Debug.Log ("Current Level: " + StaticVariables.sv_currentLevel);
		
		
		//START_GAME_ANALYTICS_TRACKING
		
		if (StaticVariables.sv_selectedTheme == "Village" && PlayerPrefs.GetInt("SC1LV"+StaticVariables.sv_currentLevel,0) == 0) 
		{			
			// A per-level PlayerPrefs flag, prefixed by theme, makes a level's first play send one
			// analytics hit; later plays find the flag at 1 and skip it.
			Analytics.gua.sendEventHit("InGameUnique","SC1LV" + StaticVariables.sv_currentLevel);
			PlayerPrefs.SetInt("SC1LV"+StaticVariables.sv_currentLevel,1);
			
			Debug.Log("done tracking for SC1 level No="+StaticVariables.sv_currentLevel);
		}
		
		if (StaticVariables.sv_selectedTheme == "City" && PlayerPrefs.GetInt("SC2LV"+StaticVariables.sv_currentLevel,0) == 0) 
		{			
			Analytics.gua.sendEventHit("InGameUnique","SC2LV" + StaticVariables.sv_currentLevel);
			PlayerPrefs.SetInt("SC2LV"+StaticVariables.sv_currentLevel,1);
			
			Debug.Log("done tracking for SC2 level No="+ StaticVariables.sv_currentLevel);
		}
		
		//END_GAME_ANALYTICS_TRACKING
		
		
		
		print("CurrentLevel         "+StaticVariables.sv_currentLevel);
		// The in-game page actions run only when the gameConfigs instance exists.
		if (gameConfigs.mee) 
			gameConfigs.mee.runActions (gameConfigs.INGAME_page, 1);
		
		AdsManager.mee.HideGplus();
	}
	
	void Update () 
	{
		// The back key: a challenge asks to quit the level; the tutorial asks to exit the game.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (StaticVariables.sv_selectedGameMode == "Challenges")
			{
				QuitLevelPopUp();
			}
			else
			{
				// Outside challenges, time stays stopped under the exit dialog until ResumeGame
				// restores it.
				mg_exitGame.SetActive(true);
				Time.timeScale = 0;
			}
		}
		
		// The clock stops once the level is complete. After a fail it keeps running, but the
		// Play-state check below keeps the timeout from causing a second fail.
		if (!StaticVariables.sv_levelComplete) 
		{
			// deltaTime is scaled, so the clock also stands still while Time.timeScale is 0.
			mi_timer -= Time.deltaTime;
			
			if (mi_timer <= 0) 
			{
				if (GamePlayManager.Instance.mGameState == eGAME_STATE.Play) 
				{
					GamePlayManager.Instance.mGameState = eGAME_STATE.GameOver;
					levelFail ();
				}
			}
			else 
			{
				// For example, 75.4 s left gives minutes 1 and seconds 15, shown as "1:15"; the
				// display is not updated at or below zero.
				float minutes = Mathf.Floor(mi_timer / 60);
				float seconds = Mathf.Floor(mi_timer % 60);
				mtext_timer.text = string.Format("{0:0}:{1:00}", minutes, seconds);
			}
			
		}
	}

	/// <summary>
	/// Maps an action name to its counter and achievement report. CatDefeated reports no
	/// achievement, and an unknown name changes nothing but still triggers the mission check.
	/// </summary>
	public void InGameManager(string s_actionDone)
	{
		switch (s_actionDone) 
		{
		case "Pissed" :
			mi_curPiss ++;
			AchievementHandler.achievementControl.PissCount();
			break;
		
		case "Shat":
			print ("Shat");
			mi_curShit ++;	
			AchievementHandler.achievementControl.PoopCount();		
			break;
		
		case "DogDefeated":
			mi_curDogAtk ++;
			AchievementHandler.achievementControl.DogAttackCount();
			break;
		
		case "CatDefeated":
			mi_curCatAtk ++;
			break;
		
		case "HumanFrightened":		
			mi_curHumanAtk ++;
			AchievementHandler.achievementControl.HumanAttackCount();
			break;
		}
		
		CheckMissionStatus ();
	}
	
	public void CheckMissionStatus()
	{
		if (mi_pissLoc <= mi_curPiss && mi_shitLoc <= mi_curShit && mi_dogAtk <= mi_curDogAtk
		    && mi_humanAtk <= mi_curHumanAtk && mi_catAtk <= mi_curCatAtk) 
		{
			// Delayed so the last action can play out; each qualifying action after the goals are
			// met queues another call, which LevelComplete ignores once the level is complete.
			Invoke("LevelComplete",2f);			
		}
		
		// Sets the alpha flag once dog wins reach their target; with a target of 0 this happens on
		// the first reported action of any kind.
		if (mi_curDogAtk >= mi_dogAtk) 
		{
			StaticVariables.sv_playerAlpha = true;
		}
		
	}
	
	
	
	
	
	/// <summary>
	/// Can be reached several times through queued Invokes; the pause panel is sent out on every
	/// call, even when the rest is skipped.
	/// </summary>
	public void LevelComplete()
	{
		s_pauseUI.MoveOutGUI();
		
		// A fail that already set GameOver wins over a pending completion, and a level completes
		// once.
		if (GamePlayManager.Instance.mGameState != eGAME_STATE.GameOver && !StaticVariables.sv_levelComplete)
		{
			// Pausing is ignored once the level is complete, so a pause still on its way, or the
			// play area's return from one, is dropped.
			CancelInvoke("TimeScaleStop");
			StopAllCoroutines();
			maudio_win.Play();
			mgo_playArea.SetActive(false);
			s_levelWinUI.MoveInGUI();
		
			if (mg_levelWinText != null) 
			{
				Invoke("IntroWinText",1.5f);
			}
			
			
			// Setting the flag stops the clock in Update and shuts out levelFail before the rest
			// of this method runs.
			StaticVariables.sv_levelComplete = true;
			if (Application.loadedLevelName != "IntroScene") 
			{
				//for theme city and village 
				if (StaticVariables.sv_selectedTheme == "City" && PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) <= StaticVariables.sv_nextLevel) 
				{
					// Unlock progress only grows: the stored value is replaced by the next level
					// only when it is not already above it.
					PlayerPrefs.SetInt(GameDataSave.pref_sCityUnlocked,StaticVariables.sv_nextLevel);
				}
				else if (StaticVariables.sv_selectedTheme == "Village" && PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) <= StaticVariables.sv_nextLevel) 
				{
					PlayerPrefs.SetInt(GameDataSave.pref_sVillageUnlocked,StaticVariables.sv_nextLevel);
				}
				
				
				// Stars by time left. With a 120 s limit: up to 20 s no star, up to 30 s one star,
				// up to 40 s two stars, above 40 s three.
				if(mi_timer <= mf_timeLimit/6)
				{
					s_noStarUI.MoveInGUI();
					print("No Star");
				}					
				else if ( mi_timer > mf_timeLimit/6 && mi_timer <= mf_timeLimit/4)
				{
					s_oneStarUI.MoveInGUI();
					print("one star");
				}					
				else if(mi_timer > mf_timeLimit/4 && mi_timer <= mf_timeLimit/3) 
				{
					s_twoStarUI.MoveInGUI();
					print("two Star");
				}
				else if(mi_timer > mf_timeLimit/3)
				{
					s_threeStarUI.MoveInGUI();
					print("three star");
				}
				
				print ("LEVEL_COMPLETE");

				// sv_nextLevel minus one is the level just won. Each rate or share list entry
				// equal to it queues that popup 2 s later unless its stored flag is already
				// "true", so a duplicated entry queues the popup twice.
				int levelWon = StaticVariables.sv_nextLevel - 1;
				print("Show Rating Popup::::::::::::::::" + levelWon);
				for(int j = 0; j< gameConfigs.RateLevels_ex.Count; j++)
				{
					print(gameConfigs.RateLevels_ex[j]);
					if (gameConfigs.RateLevels_ex [j] == levelWon) 
					{
						print("Show Rating Popup 1");
						if (PlayerPrefs.GetString(GameDataSave.pref_NoMoreRate) != "true") 
						{
							print("Show Rating Popup 2");
							Invoke("RateMeNow",2f);
						}
					}
				}
				
				for(int j = 0; j< gameConfigs.ShareLevels_ex.Count; j++)
				{
					print(gameConfigs.ShareLevels_ex[j]);
					if (gameConfigs.ShareLevels_ex [j] == levelWon) 
					{
						if(PlayerPrefs.GetString(GameEnums.shareme) != "true")
						{
							print ("Show Share Popup 1");
							Invoke ("SharePopUp", 2F);
						}	
					}
				}
				
				StaticVariables.sv_levelComplete = true;
				// Both completion checks are called whatever the theme.
				AchievementHandler.achievementControl.CompletedCity();
				AchievementHandler.achievementControl.CompletedVillage();
				
				// The cast applies to mi_timer before the multiplication, so 37.8 s left scores
				// 3700; the stored high score is only ever raised.
				int score = (int)mi_timer * 100;
				if (PlayerPrefs.GetInt (GameDataSave.pref_highScore) < score) {
					PlayerPrefs.SetInt (GameDataSave.pref_highScore, score);
				}
			}
			if (Application.loadedLevelName == "IntroScene") 
			{
				
				// Finishing the intro, whether won here or failed in levelFail, stores the game as
				// no longer new.
				PlayerPrefs.SetString (MyGamePrefs.Is_GameNew, "false");
			}
			// The level-complete page actions run after the configured delay, which runs on scaled
			// time like every Invoke here.
			Invoke("LC_WITH_DELAY", gameConfigs.LcAdDelay);
			
			
			
		}
	}
	
	public void DeathOfPlayer()
	{
		// If the level completes within these 1.5 s, levelFail does nothing beyond sending the
		// pause panel out.
		Invoke("levelFail",1.5f);
	}
	
	/// <summary>
	/// Reached from the timeout in Update, from DeathOfPlayer and from QuitYes; a completed level
	/// ignores it apart from sending the pause panel out.
	/// </summary>
	public void levelFail()
	{
		s_pauseUI.MoveOutGUI();
		if (!StaticVariables.sv_levelComplete)
		{
			if (GamePlayManager.Instance.mGameState == eGAME_STATE.Play)
			{
				// GameOver makes any LevelComplete still queued by CheckMissionStatus return
				// without showing the win.
				GamePlayManager.Instance.mGameState = eGAME_STATE.GameOver;
			}
			
			maudio_fail.Play();
			mgo_playArea.SetActive(false);
			s_levelFailUI.MoveInGUI();
			if (mg_levelFailText != null) 
			{
				Invoke("IntroFailText",1.5f);
			}
			print ("LEVEL_FAIL From __");
			// The fail ad is requested at once, while the fail page actions wait LfAdDelay
			// seconds.
			Invoke("LF_WITH_DELAY", gameConfigs.LfAdDelay);
			if (Application.loadedLevelName == "IntroScene") 
			{
				
				PlayerPrefs.SetString (MyGamePrefs.Is_GameNew, "false");
			}
			
			AdsManager.mee.LevelFailAd(StaticVariables.sv_currentLevel);
		}
	}
	
	void LF_WITH_DELAY()
	{
		gameConfigs.mee.runActions (gameConfigs.LEVELFAIL_page, 1);
	}
	
	public void Pause ()
	{
		print ("Pause");
		// The play area hides at once, but time only stops 1.5 s later in TimeScaleStop, which
		// also shows the task panel; Resume and LevelComplete cancel it if it is still pending.
		mgo_playArea.SetActive (false);
		
		Invoke("TimeScaleStop",1.5f);
		s_pauseUI.MoveInGUI ();
	}
	
	public void Resume ()
	{
		print ("ResumeCalled");
		mgo_task.SetActive(false);
		// Cancels a pending TimeScaleStop; a pending popup, win or fail goes on with time.
		CancelInvoke("TimeScaleStop");
		TimeScaleStart ();
		s_pauseUI.MoveOutGUI ();
		// Time is restarted above, so the coroutine's scaled WaitForSeconds can elapse and the
		// play area returns after 1 s; StopAllCoroutines in LevelComplete cancels it.
		StartCoroutine (PlayAreaShow (1F));
	}
	
	public void TimeScaleStop ()
	{
		print ("taskShow");
		// Drops a second pause still on its way; other pending Invokes wait with time stopped.
		CancelInvoke ("TimeScaleStop");
		mgo_task.SetActive(true);
		Time.timeScale = 0F;
	}
	
	public void TimeScaleStart ()
	{
		Time.timeScale = 1F;
	}
	
	public void SharePopUp()
	{
		// The panel is shown before Share_text is looked up by name, because GameObject.Find
		// returns only active objects; the close button fades in 2 s later.
		mg_shareParent.SetActive (true);
		Sharetext = GameObject.Find ("Share_text").GetComponent<GUIText> ();
		Sharetext.text = gameConfigs.Share_text;
		print (gameConfigs.Share_text);
		print (gameConfigs.Share_Coins); 
        Invoke("shareclose",2F);
	}
	void shareclose()
	{
		// Fades the close button to full opacity over 0.5 s.
		iTween.FadeTo(GameObject.Find("Btn_Shareclose").gameObject, iTween.Hash("alpha", 1, "time", .5));
	}
	
	public void ShareNow()
	{
		// Sharing and closing both just hide the panel.
		mg_shareParent.SetActive (false);
	}
	
	public void ShareClose()
	{
		mg_shareParent.SetActive (false);	
	}
	
	public void ExitGame()
	{
		// Application.Quit has no effect in the editor, so only the log line appears there.
		Application.Quit();
		Debug.Log ("Game Exit");
	}
	
	public void ResumeGame()
	{
		// Undoes the time stop set by the back key in Update and hides the exit dialog.
		Time.timeScale = 1;
		mg_exitGame.SetActive (false);
	}
	//Rate Me Popup
	public void RateMeNow()
	{
		print ("rate popup" + StaticVariables.sv_currentLevel); 
		print (gameConfigs.Rate_text);
		// Follows the same order as SharePopUp: the panel is activated before Rate_text is looked
		// up, and the close button fades in 2 s later.
		mg_rateMe.SetActive (true);
		Ratetext = GameObject.Find("Rate_text").GetComponent<GUIText>();
		Ratetext.text = gameConfigs.Rate_text;
		Invoke ("rateclose", 2F);
	}

	void rateclose()
	{
		iTween.FadeTo(GameObject.Find("Btn_Rateclose").gameObject, iTween.Hash("alpha", 1, "time", .5));
	}
	
	
	//rate me functions starts from here
	public void RateYes()
	{
		print ("Rate Now Please");
		
		AdsManager.mee.rateMeURL();
		
		PlayerPrefs.SetString (GameDataSave.pref_NoMoreRate, "true");
		
		// NoMoreRate hides later rate popups; the rate flag, which opens a reward dog, is only
		// stored when the config gives a coin reward.
		if (gameConfigs.Rate_Coins > 0) 
		{
			PlayerPrefs.SetString (GameEnums.rateme, "true");			
			
		}
		
		mg_rateMe.SetActive(false);
	}
	
	
	public void RateNo()
	{
		// Stores nothing in PlayerPrefs. The check in LevelComplete reads only the stored rate
		// flag, so the popup can return at another listed level.
		StaticVariables.mb_rateNo = true;
		mg_rateMe.SetActive(false);
	}
	
	public void RateLater()
	{
		// Only closes the panel, leaving every flag unchanged.
		mg_rateMe.SetActive(false);
	}
	
	IEnumerator PlayAreaShow(float _delay)
	{
		yield return new WaitForSeconds (_delay);
		mgo_playArea.SetActive (true);
	}
	
	public void LevelCompleteAdPop()
	{
		// Requests the level-complete ad for the current level, except in the intro scene.
		print ("yes");
		
		if (Application.loadedLevelName == "IntroScene") 
		{
			//no ads here
		} 	
		else
		{
			AdsManager.mee.LevelCompAd(StaticVariables.sv_currentLevel);
		}
	
		
		
	}
	
	void LC_WITH_DELAY()
	{
		gameConfigs.mee.runActions (gameConfigs.LEVELCOMPLETE_page, 1);
	}
	
	public void QuitLevelPopUp()
	{
		// Opens the quit dialog with the play area hidden and time stopped; QuitYes and QuitNo
		// both restart time.
		mgo_playArea.SetActive (false);
		mg_quitLevel.SetActive (true);
		Time.timeScale =0;
	}
	
	public void QuitYes()
	{
		mg_quitLevel.SetActive (false);
		// Time is restarted before levelFail so that its delayed caption and page actions, which
		// are timed on scaled time, can fire.
		Time.timeScale = 1;
		levelFail ();
	}
	
	public void QuitNo()
	{
		mgo_playArea.SetActive (true);
		mg_quitLevel.SetActive (false);
		Time.timeScale = 1;
	}
	public void IntroFailText()
	{
		// Called 1.5 s after levelFail, and only when a fail caption is set.
		mg_levelFailText.SetActive (true);
	}
	public void IntroWinText()
	{
		// Called 1.5 s after LevelComplete, and only when a win caption is set.
		mg_levelWinText.SetActive (true);
	}
}
