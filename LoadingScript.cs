/*
 * Picks a gameplay scene from the LevelNumer pref (1 to 4) and loads it asynchronously; any other
 * value leaves loadLevel null.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadingScript : MonoBehaviour
{
	private string loadLevel;

	public virtual System.Collections.IEnumerator Start()
	{
		HZInterstitialAd.show(string.Empty);
		int levelNumber = PlayerPrefs.GetInt("LevelNumer");
		if (levelNumber == 1)
		{
			loadLevel = "gamePlayScene 1";
		}
		else if (levelNumber == 2)
		{
			loadLevel = "gamePlayScene 2";
		}
		else if (levelNumber == 3)
		{
			loadLevel = "gamePlayScene 3";
		}
		else if (levelNumber == 4)
		{
			loadLevel = "gamePlayScene 4";
		}
		// Start runs as a coroutine, so this waits until the load finishes.
		yield return Application.LoadLevelAsync(loadLevel);
	}
}
