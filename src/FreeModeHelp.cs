using UnityEngine;

/// <summary>
/// Free roam's two help pages, shown at start with time stopped.
/// </summary>
public class FreeModeHelp : MonoBehaviour
{
	public static FreeModeHelp staticscript_fmHelp;

	public GameObject mg_help1, mg_help2;

	void Awake()
	{
		staticscript_fmHelp = this;
	}

	void Start()
	{
		mg_help1.SetActive(true);
		mg_help2.SetActive(false);
		Time.timeScale = 0;
	}

	public void Help2Open()
	{
		mg_help1.SetActive(false);
		mg_help2.SetActive(true);
	}

	public void Help2Close()
	{
		mg_help2.SetActive(false);
		Time.timeScale = 1;
	}
}
