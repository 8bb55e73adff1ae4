// Stand-in for Unity's engine (UnityEngine), not Unity's code: time, log, application, saved
// preferences (in memory), input and screen, as this game's scripts call them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>deltaTime is scaled by timeScale; the host sets both each frame.</summary>
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		internal static double s_time;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum RuntimePlatform
	{
		Android
	}

	/// <summary>A scene load takes effect at the end of the frame, as in Unity.</summary>
	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.Android; }
		}

		public static void LoadLevel(string name)
		{
			int index = Host.SceneIndex(name);
			if (index < 0)
			{
				Debug.Log("Level '" + name + "' couldn't be loaded because it is not in the build order");
				return;
			}
			LoadLevel(index);
		}

		public static void LoadLevel(int index)
		{
			Host.s_pendingLoad = index;
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Host.quitRequested = true;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL " + url);
		}
	}

	public static class PlayerPrefs
	{
		internal static SortedDictionary<string, object> s_prefs = new SortedDictionary<string, object>();

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			object value;
			return s_prefs.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			s_prefs[key] = value;
		}

		public static string GetString(string key)
		{
			object value;
			return s_prefs.TryGetValue(key, out value) && value is string ? (string)value : "";
		}

		public static void SetString(string key, string value)
		{
			s_prefs[key] = value;
		}

		public static bool HasKey(string key)
		{
			return s_prefs.ContainsKey(key);
		}
	}

	public enum KeyCode
	{
		Escape
	}

	/// <summary>What the host last set: mouse, button state, keys pressed and axes.</summary>
	public static class Input
	{
		internal static Vector3 s_mousePosition;
		internal static bool s_held, s_released;
		internal static Dictionary<string, float> s_axes = new Dictionary<string, float>();
		internal static List<KeyCode> s_keysDown = new List<KeyCode>();

		public static Vector3 mousePosition
		{
			get { return s_mousePosition; }
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && s_held;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && s_released;
		}

		/// <summary>True in the one frame after the key was pressed (Android's back key is Escape).</summary>
		public static bool GetKeyDown(KeyCode key)
		{
			return s_keysDown.Contains(key);
		}

		public static float GetAxis(string axisName)
		{
			float value;
			return s_axes.TryGetValue(axisName, out value) ? value : 0f;
		}
	}

	public static class Screen
	{
		public static int width
		{
			get { return 1280; }
		}

		public static int height
		{
			get { return 800; }
		}
	}
}
