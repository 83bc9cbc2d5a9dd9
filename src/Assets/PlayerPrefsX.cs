/*
 * Stores booleans in PlayerPrefs as the integers 1 and 0.
 */
using UnityEngine;

public class PlayerPrefsX
{
	public static void SetBool(string name, bool booleanValue)
	{
		PlayerPrefs.SetInt(name, (!booleanValue) ? 0 : 1);
	}

	public static bool GetBool(string name)
	{
		// Only a stored 1 reads as true; any other value, and a missing key (which reads as 0),
		// gives false.
		return PlayerPrefs.GetInt(name) == 1;
	}

	/// <summary>
	/// Returns the default only when the key is absent; a stored value, even 0, wins.
	/// </summary>
	public static bool GetBool(string name, bool defaultValue)
	{
		if (PlayerPrefs.HasKey(name))
		{
			return PlayerPrefsX.GetBool(name);
		}
		return defaultValue;
	}
}
