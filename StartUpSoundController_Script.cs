using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class StartUpSoundController_Script : MonoBehaviour
{
	[NonSerialized]
	public static AudioSource buttonSound;

	public AudioSource buttonAudio;

	public AudioSource menuBGMusic;

	/// <summary>
	/// The first controller lives on across scenes and starts the menu music; the one that the
	/// startup scene makes again on the way back from a race goes, and the main menu restarts the
	/// music. Either way the startup scene leads on to the main menu.
	/// </summary>
	public virtual void Awake()
	{
		if (Object.FindObjectsOfType(typeof(StartUpSoundController_Script)).Length > 1)
		{
			Object.Destroy(((Component)this).gameObject);
		}
		else
		{
			Object.DontDestroyOnLoad(((Component)this).gameObject);
			buttonSound = buttonAudio;
			setMenuBGMusic();
		}
		Application.LoadLevel("mainMenuScene");
	}

	public virtual void playButtonSound()
	{
		buttonSound.Play();
	}

	public virtual void setMenuBGMusic()
	{
		menuBGMusic.Play();
	}
}
