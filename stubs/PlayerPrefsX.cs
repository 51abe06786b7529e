// Stand-in for PlayerPrefsX (a utility script from outside the game): a bool kept as 1 or 0 in PlayerPrefs.
using UnityEngine;

public class PlayerPrefsX
{
	public static void SetBool(string name, bool value)
	{
		PlayerPrefs.SetInt(name, value ? 1 : 0);
	}
}
