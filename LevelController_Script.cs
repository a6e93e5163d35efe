/*
 * Shows the level select grid of four buttons. Start makes sure the keys Level2Unlocked to
 * Level4Unlocked exist, defaulting to 0. OnGUI reads them on each call: a 1 lets the level open
 * and a 0 draws a lock over it. Choosing a level stores its number in LevelNumer and loads
 * loadingScene. Pressing a locked level instead raises a popup with its unlock condition, which
 * its cross button closes.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelController_Script : MonoBehaviour
{
	private float originalWidth = 1024f;

	private float originalHeight = 768f;

	private Vector3 scale;

	public GUISkin skin;

	public Texture lockLevelTexture;

	public Texture popUpBGTexture;

	private int level1_Race;

	private int level2_Race;

	private int level3_Race;

	private int level4_Race;

	private bool displayPopUp1;

	private bool displayPopUp2;

	private bool displayPopUp3;

	public GUIStyle bgLayerStyle;

	public GUIStyle labelStyle;

	public GUIStyle levelButtonsStyle;

	public GUIStyle crossButtonStyle;

	public GUIStyle backButtonStyle;

	public virtual void Start()
	{
		if (PlayerPrefs.HasKey("Level2Unlocked"))
		{
			Debug.Log("hasKey");
		}
		else
		{
			PlayerPrefs.SetInt("Level2Unlocked", 0);
		}
		if (PlayerPrefs.HasKey("Level3Unlocked"))
		{
			Debug.Log("hasKey");
		}
		else
		{
			PlayerPrefs.SetInt("Level3Unlocked", 0);
		}
		if (PlayerPrefs.HasKey("Level4Unlocked"))
		{
			Debug.Log("hasKey");
		}
		else
		{
			PlayerPrefs.SetInt("Level4Unlocked", 0);
		}
		displayPopUp1 = false;
		displayPopUp2 = false;
		displayPopUp3 = false;
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		// Rects are laid out for 1024 by 768 and scaled to the screen; at 1280 by 960 both axes
		// scale by 1.25.
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1f;
		Matrix4x4 matrix = GUI.matrix;
		GUI.skin = skin;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin.label.fontSize = 30;
		GUI.Box(new Rect(0f, 0f, originalWidth, originalHeight), string.Empty, bgLayerStyle);
		// While any popup is up, the grid and back buttons are not drawn, so they can't be pressed
		// behind it.
		if (!displayPopUp1 && !displayPopUp2 && !displayPopUp3)
		{
			if (GUI.Button(new Rect(160f, 133f, 320f, 220f), string.Empty, levelButtonsStyle))
			{
				// Level 1 has no unlock check. LoadingScript reads the key LevelNumer, so both
				// names must match.
				PlayerPrefs.SetInt("LevelNumer", 1);
				Application.LoadLevel("loadingScene");
			}
			if (GUI.Button(new Rect(540f, 133f, 320f, 220f), string.Empty, levelButtonsStyle))
			{
				// Only the value 1 opens the level; 0 shows the popup, and any other value also
				// shows the popup while no lock is drawn.
				if (PlayerPrefs.GetInt("Level2Unlocked") == 1)
				{
					PlayerPrefs.SetInt("LevelNumer", 2);
					Application.LoadLevel("loadingScene");
				}
				else
				{
					displayPopUp1 = true;
				}
			}
			if (GUI.Button(new Rect(160f, 388f, 320f, 220f), string.Empty, levelButtonsStyle))
			{
				if (PlayerPrefs.GetInt("Level3Unlocked") == 1)
				{
					PlayerPrefs.SetInt("LevelNumer", 3);
					Application.LoadLevel("loadingScene");
				}
				else
				{
					displayPopUp2 = true;
				}
			}
			if (GUI.Button(new Rect(540f, 388f, 320f, 220f), string.Empty, levelButtonsStyle))
			{
				if (PlayerPrefs.GetInt("Level4Unlocked") == 1)
				{
					PlayerPrefs.SetInt("LevelNumer", 4);
					Application.LoadLevel("loadingScene");
				}
				else
				{
					displayPopUp3 = true;
				}
			}
			if (GUI.Button(new Rect(50f, 76f, 426f, 60f), string.Empty, backButtonStyle))
			{
				Application.LoadLevel("carGarageScene");
			}
		}
		// Locks are drawn after the buttons so they sit on top, and they stay visible even while a
		// popup is up.
		if (PlayerPrefs.GetInt("Level2Unlocked") == 0)
		{
			GUI.DrawTexture(new Rect(540f, 133f, 320f, 220f), lockLevelTexture);
		}
		if (PlayerPrefs.GetInt("Level3Unlocked") == 0)
		{
			GUI.DrawTexture(new Rect(162f, 390f, 320f, 220f), lockLevelTexture);
		}
		if (PlayerPrefs.GetInt("Level4Unlocked") == 0)
		{
			GUI.DrawTexture(new Rect(540f, 390f, 320f, 220f), lockLevelTexture);
		}
		// Popups are drawn last so they cover the grid and the locks; each cross clears only its
		// own flag.
		if (displayPopUp1)
		{
			GUI.DrawTexture(new Rect(0f, 180f, originalWidth, 384f), popUpBGTexture);
			GUI.Label(new Rect(350f, 340f, 300f, 500f), "To Unlock:\nCross Finish Line atleast 3rd in Level 1", labelStyle);
			if (GUI.Button(new Rect(795f, 265f, 68f, 68f), string.Empty, crossButtonStyle))
			{
				displayPopUp1 = false;
			}
		}
		if (displayPopUp2)
		{
			GUI.DrawTexture(new Rect(0f, 180f, originalWidth, 384f), popUpBGTexture);
			GUI.Label(new Rect(350f, 340f, 300f, 500f), "To Unlock:\nCross Finish Line atleast 2nd in Level 2", labelStyle);
			if (GUI.Button(new Rect(795f, 265f, 68f, 68f), string.Empty, crossButtonStyle))
			{
				displayPopUp2 = false;
			}
		}
		if (displayPopUp3)
		{
			GUI.DrawTexture(new Rect(0f, 180f, originalWidth, 384f), popUpBGTexture);
			GUI.Label(new Rect(350f, 340f, 300f, 500f), "To Unlock:\nCross Finish Line 1st in Level 3", labelStyle);
			if (GUI.Button(new Rect(795f, 265f, 68f, 68f), string.Empty, crossButtonStyle))
			{
				displayPopUp3 = false;
			}
		}
		// Puts back the matrix saved before scaling.
		GUI.matrix = matrix;
	}
}
