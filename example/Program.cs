// The start: plays the Unity host's part. It builds the scenes (Scenes.cs), loads the first one,
// then reads one command a line and feeds the game clicks, taps, axis input and frames.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public const float FrameTime = 1f / 30;

	public static void Main()
	{
		Start();
		string line;
		while (!Host.quitRequested && (line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	/// <summary>
	/// Scenes registered and scene 0 loaded; two frames take it to the scene it loads and start
	/// that one.
	/// </summary>
	public static void Start()
	{
		Scenes.Register();
		Host.LoadFirstScene();
		Frames(2);
	}

	/// <summary>One command: click NAME, tap X Y, back, axis V, wait SECONDS, show or prefs.</summary>
	public static void Run(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		switch (words[0] + " " + words.Length)
		{
		case "click 2":
			try
			{
				ClickEventManager.CheckGUIClick(words[1]);
			}
			catch (Exception e)
			{
				// Unity logs an exception from a touch handler and plays on.
				Host.errors.Add(e);
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
			}
			Frames(1);
			break;
		case "tap 3":
			Host.SetMouse(Number(words[1]), Number(words[2]), true);
			Host.SetMouse(Number(words[1]), Number(words[2]), false);
			Frames(1);
			break;
		case "back 1":
			Host.PressKey(KeyCode.Escape);
			Frames(1);
			break;
		case "axis 2":
			Host.SetAxis("Horizontal", Number(words[1]));
			break;
		case "wait 2":
			Frames((int)Math.Round(Number(words[1]) / FrameTime));
			break;
		case "show 1":
			Console.WriteLine("scene " + Application.loadedLevelName + ", time scale " + Time.timeScale);
			Console.WriteLine("active: " + string.Join(", ", Host.ActiveObjectNames()));
			GameObject player = GameObject.FindGameObjectWithTag("Player");
			if (player)
			{
				Vector3 at = player.transform.position;
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "player at {0:0.00} {1:0.00} {2:0.00}", at.x, at.y, at.z));
			}
			break;
		case "prefs 1":
			foreach (var pref in Host.Prefs())
			{
				Console.WriteLine(pref.Key + " = " + pref.Value);
			}
			break;
		default:
			Console.WriteLine("unknown command: " + line + " (click NAME, tap X Y, back, axis V, wait SECONDS, show, prefs)");
			break;
		}
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>Runs frames, telling each scene that loads.</summary>
	static void Frames(int count)
	{
		for (int i = 0; i < count && !Host.quitRequested; i++)
		{
			int loaded = Host.scenesLoaded;
			Host.Step(FrameTime);
			if (Host.scenesLoaded != loaded)
			{
				Console.WriteLine("== scene " + Application.loadedLevelName);
			}
		}
	}
}
