/*
 * Adds to Gold or Gems in PlayerPrefs; AdjustGold is an iterator, so its body runs only when
 * enumerated.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MainMenu : MonoBehaviour
{
	public virtual IEnumerator AdjustGold(int amount)
	{
		PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + amount);
		yield break;
	}

	public virtual void AdjustGems(int amount)
	{
		PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") + amount);
	}
}
