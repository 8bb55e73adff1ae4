/*
 * Tracks the dog's experience across sessions and holds the game state shared with the level
 * manager. Awake seeds and loads the saved experience, target and dog level from PlayerPrefs.
 * IncreaseLevelUpValue adds points per action, levels the dog up once the target is passed, and
 * saves the results. mGameState starts at Play in ResetStates and is switched to GameOver by
 * GameLevelManager, which also halts the per-frame update here. In free-roam mode a countdown
 * regularly stops play with a challenge panel and an ad until BackToGame resumes it.
 */
using UnityEngine;

public class GamePlayManager : MonoBehaviour 
{
	/// <summary>
	/// Set by the first instance to wake and never cleared here.
	/// </summary>
	public static GamePlayManager Instance;
	/// <summary>
	/// Update advances the free-roam countdown only while this is Play.
	/// </summary>
	public eGAME_STATE mGameState;
	
	public float mf_levelExp;
	public GUIText mtext_levelDisp;
	
	public GameObject mg_LevelUP,mg_player;
	
	public UIparent uiScript_tryAgain;
	public GameObject mg_playerControls, mg_challengeMode;
	
	[SerializeField] GameObject mg_HealthText,mg_HungryText,mg_ThirstyText,mg_EnergyText,mg_LevelUpScoreText;
	
	[HideInInspector] public GameObject mg_EatingButton;
	[HideInInspector] public GameObject mg_DrinkingWater;
	
	public GameObject[] mg_timerDisplay;
	
	/// <summary>
	/// Experience toward the next dog level; mi_LevelTargetValue is the amount it must exceed, and
	/// both are kept in PlayerPrefs between sessions.
	/// </summary>
	public int mi_LevelUpValue;
	int mi_LevelTargetValue;

	
	/// <summary>
	/// mf_timerPopUp counts down to the next challenge popup, mf_countPopup counts popups so far,
	/// and mf_setTimerPopUp is the interval used after the second one.
	/// </summary>
	public float mf_setTimerPopUp;
	public float mf_timerPopUp;
	public float mf_countPopup;
	
	bool mb_freeMode;
	void OnEnable()
	{
		StaticVariables.sv_playerDead = false;
	}
	
	void OnDisable()
	{
		
	}
	
	void Awake()
	{
		if (Instance == null) 
		{
			Instance = this;
		}
		
		// First-run defaults: dog level 1, target 100, no experience.
		if (!PlayerPrefs.HasKey (GameDataSave.pref_sCurrentDogLevel)) 
		{
			PlayerPrefs.SetInt (GameDataSave.pref_sCurrentDogLevel,1);
		}
		
		if (!PlayerPrefs.HasKey (GameDataSave.pref_sCurrentLevelUpTargetValue)) 
		{
			PlayerPrefs.SetInt (GameDataSave.pref_sCurrentLevelUpTargetValue,100);
		}
		
		if (!PlayerPrefs.HasKey (GameDataSave.pref_sCurrentLevelValue)) 
		{
			PlayerPrefs.SetInt (GameDataSave.pref_sCurrentLevelValue,0);
		}
		
		mi_LevelUpValue = PlayerPrefs.GetInt (GameDataSave.pref_sCurrentLevelValue);
		mi_LevelTargetValue = PlayerPrefs.GetInt (GameDataSave.pref_sCurrentLevelUpTargetValue);
		
		// GameObject.Find returns only active objects, so these buttons must be active when Awake
		// runs.
		mg_EatingButton = GameObject.Find ("Btn_Eating");
		mg_DrinkingWater = GameObject.Find ("Btn_Drink");
	}
	
	void Start () 
	{
		
		ResetStates ();
		
		mf_countPopup = 0F;
		mf_timerPopUp = 130F;
		
		CharacterControllerScript.Instance.mi_CharacterLevel = PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel);
		
		if (StaticVariables.sv_selectedGameMode == "FreeRoam") 
		{
			mg_challengeMode.SetActive(false);
			mb_freeMode = true;
			// Free roam hides the first two timer displays, so the array needs at least two
			// entries in that mode.
			mg_timerDisplay[0].SetActive(false);
			mg_timerDisplay[1].SetActive(false);
		
			mtext_levelDisp.text = PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel).ToString();
		}
		
		mg_player = GameObject.FindGameObjectWithTag ("Player");
		UpdateCharacterPropertiesDisplay ();
	}
	
	void Update () 
	{
		if(mGameState == eGAME_STATE.Play)
			UpdateCharacterPropertiesDisplay();
		
		
	}
	
	void UpdateCharacterPropertiesDisplay()
	{
		//very random atmosphere popup
		
		if (mb_freeMode)
		{
			// The first popup comes after 130 s, the next 330 s later, then one every
			// mf_setTimerPopUp seconds. deltaTime is scaled, so the countdown halts while time is
			// stopped.
			mf_timerPopUp -= Time.deltaTime;
			
			if (mf_timerPopUp <= 0)
			{
				mf_countPopup ++;
				if (mf_countPopup == 1)
				{
					mf_timerPopUp = 330F;
				}
				else if (mf_countPopup >= 2)
				{
					mf_timerPopUp = mf_setTimerPopUp;
				}
				PlayChallengeMode ();
			}
		}
	}
	
	/// <summary>
	/// Ate and Drank add experience without an achievement report, as does CatDefeated; an unknown
	/// name adds nothing but still saves and refreshes the display.
	/// </summary>
	public void IncreaseLevelUpValue(string s_actionDone)
	{
		switch (s_actionDone) 
		{
		case "Pissed" :
			mi_LevelUpValue += 150;
			AchievementHandler.achievementControl.PissCount();
			break;
		
		case "Shat":
			mi_LevelUpValue += 200;
			AchievementHandler.achievementControl.PoopCount();
			break;
		
		case "DogDefeated":
			mi_LevelUpValue += 300;
			AchievementHandler.achievementControl.DogAttackCount();
			Debug.Log ("DogDefeated");
			break;
		
		case "CatDefeated":
			mi_LevelUpValue += 250;
			break;
		
		case "HumanFrightened":
			AchievementHandler.achievementControl.HumanAttackCount();
			mi_LevelUpValue += 350;
			break;
		
		case "Ate" :
			mi_LevelUpValue += 500;
			break;
		
		case "Drank":
			mi_LevelUpValue += 300;
			break;
		
		default:
			break;
		}
		
		// For example, with 0 experience and a target of 100, "Ate" adds 500. Since 500 > 100, the
		// effect spawns, experience drops to 400, the level rises and the target doubles to 200.
		// Only one level-up happens per call, so 400 waits for the next action.
		if (mi_LevelUpValue > mi_LevelTargetValue) 
		{
			GameObject _GO;
			_GO = Instantiate (mg_LevelUP,mg_player.transform.position,Quaternion.identity) as GameObject;
			// Parented so the effect follows the player.
			_GO.transform.parent = mg_player.transform;
			mi_LevelUpValue = mi_LevelUpValue - mi_LevelTargetValue;
			if (mi_LevelTargetValue < 0) 
			{
				mi_LevelUpValue = 0;
			}
			CharacterControllerScript.Instance.mi_CharacterLevel ++;
			CharacterControllerScript.Instance.SetAnimalPropertiesOnStart ();
			mi_LevelTargetValue *= 2;
			
			PlayerPrefs.SetInt(GameDataSave.pref_sCurrentLevelUpTargetValue,mi_LevelTargetValue);
			PlayerPrefs.SetInt(GameDataSave.pref_sCurrentDogLevel,CharacterControllerScript.Instance.mi_CharacterLevel);
			AchievementHandler.achievementControl.UnlockedDogs();
			AchievementHandler.achievementControl.Level5Check();
			AchievementHandler.achievementControl.Level10Check();
			AchievementHandler.achievementControl.Level15Check();
			
			mtext_levelDisp.text = PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel).ToString();
			ChangeProgressBar();
		}
		// Stored after any level-up, so the saved value is the carried-over one.
		PlayerPrefs.SetInt(GameDataSave.pref_sCurrentLevelValue,mi_LevelUpValue);
		ChangeProgressBar ();
		
		
		if (mg_LevelUpScoreText) 
		{
			mg_LevelUpScoreText.GetComponent<GUIText>().text = mi_LevelUpValue.ToString() + "/" + mi_LevelTargetValue.ToString();
		}
	}
	
	public void ChangeProgressBar()
	{
		if (StaticVariables.sv_selectedGameMode == "FreeRoam") 
		{
			Debug.Log("EXP bar entered");
			Debug.Log("Level Now: " + CharacterControllerScript.Instance.mi_CharacterLevel);
			mtext_levelDisp.text = CharacterControllerScript.Instance.mi_CharacterLevel.ToString();
			// A percentage of the current target, so 150 of 200 gives 75; outside free roam
			// neither the bar value nor the level text is touched.
			mf_levelExp = (float)mi_LevelUpValue / (float)mi_LevelTargetValue * 100F;
		} 
	}
	
	public void TryFreeMode()
	{
		mg_playerControls.SetActive(false);
		uiScript_tryAgain.MoveInGUI ();
		// The fail ad is requested 0.5 s later on scaled time.
		Invoke ("AdCall", 0.5F);
	}
	
	public void ShowFreeModeAd () 
	{
		AdsManager.mee.LevelCompAd (1);
	}
	
	public void ResetStates ()
	{
		mGameState = eGAME_STATE.Play;
		StaticVariables.sv_playerDead = false;
	}
	
	public void AdCall () 
	{
		// Random.Range with int arguments excludes the maximum, so the level passed is 1 to 19.
		AdsManager.mee.LevelFailAd (Random.Range(1, 20));
	}
	
	public void PlayChallengeMode()
	{
		// Both delays run on scaled time, so the ad request at 0.5 s goes out before time stops at
		// 1.5 s; BackToGame undoes this.
		Invoke ("TimeScaleZero", 1.5F);
		Invoke ("ShowFreeModeAd", 0.5F);
		mg_playerControls.SetActive (false);
		mg_challengeMode.SetActive (true);
	}
	
	public void BackToGame()
	{
		AdsManager.mee.HideGplus ();
		// A time stop still on its way would freeze the game again.
		CancelInvoke ("TimeScaleZero");
		Time.timeScale = 1;
		mg_playerControls.SetActive (true);
		mg_challengeMode.SetActive (false);
	}
	
	public void TimeScaleZero()
	{
		Time.timeScale = 0;
	}
}
