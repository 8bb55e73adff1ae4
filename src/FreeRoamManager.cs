using UnityEngine;

/// <summary>
/// Free roam's pause page and quit popup.
/// </summary>
public class FreeRoamManager : MonoBehaviour
{
	public static FreeRoamManager s_freeRoamMgr;

	public UIparent s_pauseUI;
	public GameObject mgo_playArea, mg_quitLevel;

	void OnEnable()
	{
		if (s_freeRoamMgr == null)
		{
			s_freeRoamMgr = this;
		}
	}

	void OnDisable()
	{
		s_freeRoamMgr = null;
	}

	void Start()
	{
		AdsManager.mee.IngameAd(1);
	}

	void Update()
	{
		// The back key opens the quit popup, as QuitLevelPopUp does in a level.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			mgo_playArea.SetActive(false);
			mg_quitLevel.SetActive(true);
			Time.timeScale = 0;
		}
	}

	public void Pause()
	{
		mgo_playArea.SetActive(false);
		// As in a level, time stops once the pause page has moved in.
		Invoke("TimeScaleStop", 1.5f);
		s_pauseUI.MoveInGUI();
	}

	public void Resume()
	{
		CancelInvoke();
		Time.timeScale = 1;
		s_pauseUI.MoveOutGUI();
		mgo_playArea.SetActive(true);
	}

	public void TimeScaleStop()
	{
		Time.timeScale = 0;
	}

	public void QuitLevelYes()
	{
		Time.timeScale = 1;
		StaticVariables.sv_LoadScene = "MainMenu";
		Application.LoadLevel("LoadScene");
	}

	public void QuitLevelNo()
	{
		mgo_playArea.SetActive(true);
		mg_quitLevel.SetActive(false);
		Time.timeScale = 1;
	}
}
