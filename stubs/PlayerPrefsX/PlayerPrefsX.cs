// Replacement for the PlayerPrefsX add-on: int arrays kept in PlayerPrefs, as a comma-separated
// string under the key.
using System;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool SetIntArray(string key, int[] intArray)
	{
		PlayerPrefs.SetString(key, string.Join(",", intArray));
		return true;
	}

	/// <summary>The stored array, or defaultSize copies of defaultValue when the key is missing.</summary>
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		if (!PlayerPrefs.HasKey(key)) return Enumerable.Repeat(defaultValue, defaultSize).ToArray();
		string stored = PlayerPrefs.GetString(key);
		return stored.Length == 0 ? new int[0] : stored.Split(',').Select(int.Parse).ToArray();
	}
}
