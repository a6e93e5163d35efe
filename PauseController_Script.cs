/*
 * Shows a pause button during play and, once paused, a pause screen with resume, replay and
 * main-menu buttons. Pausing through the button zeroes SoundController_Script's EVolume and
 * LVolume and disables player controls, while Escape sets only paused. While paused, each OnGUI
 * call sets timeScale to 0, and the chosen action restores it to 1 before going on.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class PauseController_Script : MonoBehaviour
{
	private float originalWidth = 1024f;

	private float originalHeight = 768f;

	private Vector3 scale;

	public GUISkin skin;

	[NonSerialized]
	public static bool paused;

	public bool resumed;

	public bool restarted;

	public bool called_mainMenu;

	public StartUpSoundController_Script startUpSoundController;

	public GUIStyle pauseButtonStyle;

	public GUIStyle bgLayerStyle;

	public GUIStyle resumeButtonSyle;

	public GUIStyle replayGamesButtonSyle;

	public GUIStyle mainMenuButtonSyle;

	public Texture pauseTexture;

	private bool adBool = true;

	public virtual void Start()
	{
		startUpSoundController = (StartUpSoundController_Script)Object.FindObjectOfType(typeof(StartUpSoundController_Script));
		// paused is static and outlives a scene load, so each new instance starts unpaused.
		paused = false;
	}

	public virtual void Update()
	{
		// GetKey is true on every frame the key is held, so holding it only keeps paused set and
		// never toggles it back.
		if (Input.GetKey(KeyCode.Escape))
		{
			paused = true;
		}
	}

	public virtual void OnGUI()
	{
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1f;
		Matrix4x4 matrix = GUI.matrix;
		GUI.skin = skin;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin.button.fontSize = 20;
		if (paused)
		{
			// adBool limits the interstitial call to once per pause; resume sets it again for the
			// next pause.
			if (adBool)
			{
				HZInterstitialAd.show(string.Empty);
				adBool = false;
			}
			Time.timeScale = 0f;
			GUI.Box(new Rect(0f, 0f, originalWidth, originalHeight), string.Empty, bgLayerStyle);
			GUI.DrawTexture(new Rect(650f, 90f, 272f, 30f), pauseTexture);
			// The buttons only set flags, and the blocks below act on them in the same OnGUI call.
			if (GUI.Button(new Rect(500f, 130f, 458f, 82f), string.Empty, resumeButtonSyle))
			{
				resumed = true;
			}
			if (GUI.Button(new Rect(500f, 195f, 458f, 82f), string.Empty, replayGamesButtonSyle))
			{
				restarted = true;
			}
			if (GUI.Button(new Rect(500f, 270f, 458f, 82f), string.Empty, mainMenuButtonSyle))
			{
				called_mainMenu = true;
			}
			if (resumed)
			{
				adBool = true;
				((Component)startUpSoundController).SendMessage("playButtonSound");
				Time.timeScale = 1f;
				PlayerCar_Script.disableControls = false;
				resumed = false;
				paused = false;
				// EVolume takes the button sound's volume again, and LVolume stays at 0.
				SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
				SoundController_Script.LVolume = 0f;
			}
			if (restarted)
			{
				((Component)startUpSoundController).SendMessage("playButtonSound");
				Time.timeScale = 1f;
				PlayerCar_Script.disableControls = false;
				// loadingScene reads LevelNumer again, so replay reloads the same level.
				Application.LoadLevel("loadingScene");
				restarted = false;
				SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
				SoundController_Script.LVolume = 0f;
			}
			if (called_mainMenu)
			{
				MainMenuController_Script.isFromGamePlay = true;
				((Component)startUpSoundController).SendMessage("playButtonSound");
				Time.timeScale = 1f;
				PlayerCar_Script.disableControls = false;
				Application.LoadLevel("startupScene");
				called_mainMenu = false;
				paused = false;
				SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
				SoundController_Script.LVolume = 0f;
			}
		}
		else if (!PlayerCar_Script.disableControls && GUI.Button(new Rect(905f, 170f, 120f, 70f), string.Empty, pauseButtonStyle))
		{
			// Reached only when not paused, with controls enabled and the pause button pressed;
			// both volumes stay at zero until a pause-screen action restores EVolume.
			SoundController_Script.EVolume = 0f;
			SoundController_Script.LVolume = 0f;
			((Component)startUpSoundController).SendMessage("playButtonSound");
			paused = true;
			PlayerCar_Script.disableControls = true;
		}
		GUI.matrix = matrix;
	}
}
