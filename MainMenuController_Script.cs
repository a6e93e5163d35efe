/*
 * Runs the main menu, with play, settings and external-page buttons and an Escape-driven quit
 * prompt. Start restores menu music when the pause menu has flagged a return from gameplay. Update
 * toggles the quit flag, and OnGUI uses it to draw either the menu or the quit prompt. The menu
 * buttons are held back for the first OnGUI call.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class MainMenuController_Script : MonoBehaviour
{
	private float originalWidth = 1024f;

	private float originalHeight = 768f;

	private Vector3 scale;

	public GUISkin skin;

	public StartUpSoundController_Script startUpSoundController;

	[NonSerialized]
	public static bool isFromGamePlay;

	public GUIStyle bgLayerStyle;

	public GUIStyle playButtonSyle;

	public GUIStyle moreGamesButtonSyle;

	public GUIStyle settingsButtonSyle;

	public bool quit;

	public bool delayStat = true;

	public Texture2D quitBG;

	public GUIStyle yes;

	public GUIStyle no;

	public virtual void Start()
	{
		startUpSoundController = (StartUpSoundController_Script)Object.FindObjectOfType(typeof(StartUpSoundController_Script));
		if (isFromGamePlay)
		{
			((Component)startUpSoundController).SendMessage("setMenuBGMusic");
			// isFromGamePlay is static and set by the pause menu before it leaves gameplay;
			// clearing it keeps the music switch to this one visit.
			isFromGamePlay = false;
		}
	}

	public virtual void Update()
	{
		// GetKeyDown is true only on the frame the key goes down, so one press flips the quit prompt
		// once however long it is held.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (!quit)
			{
				quit = true;
			}
			else
			{
				quit = false;
			}
		}
	}

	public virtual void delayAd()
	{
		delayStat = false;
	}

	public virtual void OnGUI()
	{
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1f;
		Matrix4x4 matrix = GUI.matrix;
		GUI.skin = skin;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin.label.fontSize = 30;
		GUI.Box(new Rect(0f, 0f, originalWidth, originalHeight), string.Empty, bgLayerStyle);
		if (!quit)
		{
			// On the first OnGUI call delayAd clears delayStat, so the buttons are drawn from the
			// next call on.
			if (delayStat)
			{
				delayAd();
			}
			else
			{
				if (GUI.Button(new Rect(525f, 146f, 458f, 64f), string.Empty, playButtonSyle))
				{
					((Component)startUpSoundController).SendMessage("playButtonSound");
					Application.LoadLevel("carGarageScene");
				}
				if (GUI.Button(new Rect(525f, 289f, 458f, 66f), string.Empty, moreGamesButtonSyle))
				{
					((Component)startUpSoundController).SendMessage("playButtonSound");
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
				}
				if (GUI.Button(new Rect(525f, 220f, 458f, 72f), string.Empty, settingsButtonSyle))
				{
					((Component)startUpSoundController).SendMessage("playButtonSound");
					Application.LoadLevel("settingsSoundMenu");
				}
			}
		}
		else
		{
			// The quit prompt covers the whole screen; No and a second Escape both close it.
			GUI.DrawTexture(new Rect(0f, 0f, originalWidth, originalHeight), quitBG);
			if (GUI.Button(new Rect(100f, 500f, 100f, 100f), string.Empty, yes))
			{
				Application.Quit();
			}
			if (GUI.Button(new Rect(600f, 500f, 100f, 100f), string.Empty, no))
			{
				quit = false;
			}
		}
		GUI.matrix = matrix;
	}
}
