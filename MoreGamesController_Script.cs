/*
 * Draws one Back button that loads the main menu scene, laid out for a 1024 by 768 screen and
 * scaled to the real one.
 */
using System;
using UnityEngine;

[Serializable]
public class MoreGamesController_Script : MonoBehaviour
{
	private float originalWidth = 1024f;

	private float originalHeight = 768f;

	private Vector3 scale;

	public GUISkin skin;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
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
		// The button sits 120 units above the bottom of the 1024 by 768 reference layout.
		if (GUI.Button(new Rect(100f, originalHeight - 120f, 100f, 100f), "Back"))
		{
			Application.LoadLevel("mainMenuScene");
		}
		// Restoring the saved matrix keeps this scaling from carrying over to GUI drawn later in
		// the frame.
		GUI.matrix = matrix;
	}
}
