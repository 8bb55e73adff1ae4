/*
 * Controls the help and objective screens shown before play, with time stopped throughout. While
 * StaticVariables.sv_gamePlayed is false, the help popup stays up and the flag is set; otherwise
 * Start goes straight to the objective. Objective hides the help and intro pieces and fades the
 * objective in, and Resume hides it, shows the play area and restarts time.
 */
using UnityEngine;

public class Helpop : MonoBehaviour {
	
	#region Variable_Declaration
	
	public static Helpop ms_helpScript;
	
	public GameObject mg_HelpPop,mg_objective,mg_playArea,mg_closeBtn,mg_introPanel,mg_introText;
	
	
	//for get access of this class method from another class
		void OnEnable()
		{
			if (ms_helpScript == null) 
			{
				ms_helpScript = this;
			}
			
		}
		
		void OnDisable()
		{
			
			if (ms_helpScript != null) 
			{
				ms_helpScript = null;
			}
		}
	#endregion
	
	#region MonoBehaviour_Methods
	
	void Start () 
	{		
		mg_playArea = GameObject.FindGameObjectWithTag("PlayArea");
		mg_playArea.SetActive (false);	
		mg_objective.gameObject.SetActive(false);		
		if (StaticVariables.sv_gamePlayed) 
		{
			mg_HelpPop.SetActive (false);		
			Objective ();
			Time.timeScale=0;
		}
		else
		{
			Time.timeScale = 0;
			StaticVariables.sv_gamePlayed = true;
		}
	}	

	
	void Update () 
	{
	
	}
	#endregion
	
	#region User_Methods
	
	public void Objective()
	{
		
		mg_HelpPop.SetActive(false);
		mg_closeBtn.SetActive(false);
		mg_objective.gameObject.SetActive(true);		
		
		if(mg_introPanel != null && mg_introText != null)
		{
			mg_introText.SetActive(false);
			mg_introPanel.SetActive(false);
		}
		// The tween ignores the time scale, so it completes while time is stopped; on completion
		// it calls the empty BeginGame.
		iTween.FadeTo(mg_objective.gameObject, iTween.Hash("a", 1, "time", 0, "delay", 0, "OnComplete", "BeginGame","OnCompleteTarget", gameObject, "IgnoreTimeScale",true));
		 
		
	}
	
	
	public void BeginGame()
	{
	}
	

	
	public void Resume()
	{
		mg_objective.SetActive(false);
		mg_playArea.SetActive (true);
		Time.timeScale = 1;
	}
	
	public void CloseHelp()
	{
		 // Stops running tweens before the objective's fade starts.
		 iTween.Stop();
		Objective();
	}
	#endregion
}
