// Stand-in for PlayerPrefsX, the array prefs library: each array is kept in PlayerPrefs as one string.
using System;
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetIntArray(string key, int[] intArray)
	{
		PlayerPrefs.SetString(key, string.Join("|", intArray));
	}

	// An empty array when nothing was stored.
	public static int[] GetIntArray(string key)
	{
		string stored = PlayerPrefs.GetString(key);
		return stored == "" ? new int[0] : Array.ConvertAll(stored.Split('|'), int.Parse);
	}

	public static void SetStringArray(string key, string[] stringArray)
	{
		PlayerPrefs.SetString(key, string.Join("|", stringArray));
	}
}
