using UnityEngine;

/// <summary>
/// The level's objective panel.
/// </summary>
public class Objective : MonoBehaviour
{
	public static Objective ms_taskScript;

	void Awake()
	{
		ms_taskScript = this;
	}

	public void CloseTask()
	{
		gameObject.SetActive(false);
		// Shows the play area and sets time back to 1.
		Helpop.ms_helpScript.Resume();
	}
}
