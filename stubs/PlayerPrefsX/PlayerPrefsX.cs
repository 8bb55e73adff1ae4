// Stand-in for the PlayerPrefsX array-preferences script, not its code: an int array kept in
// PlayerPrefs as one string of comma-separated numbers.
using System;
using UnityEngine;

public class PlayerPrefsX
{
	/// <summary>An empty array when the key is missing.</summary>
	public static int[] GetIntArray(string key)
	{
		string stored = PlayerPrefs.GetString(key);
		return stored.Length == 0 ? new int[0] : Array.ConvertAll(stored.Split(','), int.Parse);
	}

	public static bool SetIntArray(string key, int[] intArray)
	{
		PlayerPrefs.SetString(key, string.Join(",", intArray));
		return true;
	}
}
