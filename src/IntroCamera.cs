using UnityEngine;
using Prime31;

/// <summary>
/// The main menu: moves its pages in and out and answers the exit dialog.
/// </summary>
public class IntroCamera : MonoBehaviour
{
	/// <summary>
	/// Set only while the menu is loaded; ClickEventManager reads null as "not the menu".
	/// </summary>
	public static IntroCamera s_menuControl;

	public UIparent ms_menuUI, ms_settingsUI, ms_storeUI;
	public GameObject mg_exitGame;
	public GUIText mtext_signIn;

	void OnEnable()
	{
		s_menuControl = this;
	}

	void OnDisable()
	{
		s_menuControl = null;
	}

	void Start()
	{
		MenuPage();
		AdsManager.mee.MenuAd(1);
	}

	void Update()
	{
		// The back key asks before leaving the game.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			mg_exitGame.SetActive(true);
			Time.timeScale = 0;
		}
	}

	public void Settings()
	{
		ms_menuUI.MoveOutGUI();
		ms_storeUI.MoveOutGUI();
		ms_settingsUI.MoveInGUI();
	}

	public void MenuPage()
	{
		ms_settingsUI.MoveOutGUI();
		ms_storeUI.MoveOutGUI();
		ms_menuUI.MoveInGUI();
	}

	public void StorePage()
	{
		ms_menuUI.MoveOutGUI();
		ms_settingsUI.MoveOutGUI();
		ms_storeUI.MoveInGUI();
	}

	public void ExitGame()
	{
		Application.Quit();
	}

	public void ResumeGame()
	{
		mg_exitGame.SetActive(false);
		Time.timeScale = 1;
	}

	public void signInCheck()
	{
		// Runs before AdsManager.Authenticate toggles the sign-in, so the label names what the
		// button does after this click.
		mtext_signIn.text = PlayGameServices.isSignedIn() ? "Sign In" : "Sign Out";
	}
}
