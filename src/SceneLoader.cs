using UnityEngine;

/// <summary>
/// The "LoadScene" scene: loads StaticVariables.sv_LoadScene, which every button sets before
/// coming here. At the program's start none is set: the tutorial on a first run, else the menu.
/// </summary>
public class SceneLoader : MonoBehaviour
{
	void Start()
	{
		string s_scene = StaticVariables.sv_LoadScene;
		if (string.IsNullOrEmpty(s_scene))
		{
			s_scene = PlayerPrefs.GetString(MyGamePrefs.Is_GameNew) == "false" ? "MainMenu" : "IntroScene";
		}
		Application.LoadLevel(s_scene);
	}
}
