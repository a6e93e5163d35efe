/*
 * Runs the garage screen where the player steps through up to six display cars and picks one. The
 * arrow buttons work only after GarageTarget1Controller_Script sets isNotDisableFunction. A press
 * shows the neighbouring car, turns the first target's collider into a trigger and clears
 * setTriggerOFF. When GarageTarget2Controller_Script1 sets setTriggerOFF again, Update makes that
 * collider solid, hides the car just left and stores the choice in PlayerPrefs. Race saves the
 * choice and back does not; both unfreeze the car and load another scene.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class GarageController_Script : MonoBehaviour
{
	private float originalWidth = 1024f;

	private float originalHeight = 768f;

	private Vector3 scale;

	public GUISkin skin;

	/// <summary>
	/// 1-based number of the car on show; its array index is one less, and SelectedPlayerCar stores
	/// the same 1-based value.
	/// </summary>
	private int carsButtonCounter = 1;

	public GameObject[] grageCarsArray;

	public GameObject[] targetArray;

	private bool isNext;

	[NonSerialized]
	public static bool isNotDisableFunction;

	public StartUpSoundController_Script startUpSoundController;

	public GUIStyle nextButtonStyle;

	public GUIStyle previousButtonStyle;

	public GUIStyle backButtonStyle;

	public GUIStyle raceButtonStyle;

	public virtual void Start()
	{
		if (PlayerPrefs.HasKey("SelectedPlayerCar"))
		{
			carsButtonCounter = PlayerPrefs.GetInt("SelectedPlayerCar");
			// SelectedPlayerCar is 1-based, so a saved 3 shows entry 2; 0 or a value past the
			// array length throws here.
			grageCarsArray[carsButtonCounter - 1].SetActive(true);
		}
		else
		{
			carsButtonCounter = 1;
			grageCarsArray[carsButtonCounter - 1].SetActive(true);
		}
		startUpSoundController = (StartUpSoundController_Script)Object.FindObjectOfType(typeof(StartUpSoundController_Script));
		// Cleared so the arrows stay inert until GarageTarget1Controller_Script reports a
		// collision.
		isNotDisableFunction = false;
		// A hit on target 2 from an earlier visit must not hide a car in this one.
		GarageTarget2Controller_Script1.setTriggerOFF = false;
	}

	public virtual void Update()
	{
		// Nothing happens until target 2 reports a hit; after that this block runs every frame
		// until the next arrow press clears the flag.
		if (!GarageTarget2Controller_Script1.setTriggerOFF)
		{
			return;
		}
		targetArray[0].collider.isTrigger = false;
		// After next, the counter is already raised, so the car left behind sits at index counter
		// - 2: moving from car 1 to car 2 makes the counter 2 and hides entry 0.
		if (isNext)
		{
			grageCarsArray[carsButtonCounter - 2].transform.localPosition = new Vector3(-29.47121f, -11.43495f, -79.96838f);
			grageCarsArray[carsButtonCounter - 2].SetActive(false);
			PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
		}
		else
		{
			// After previous, the counter is already lowered, so the car left behind sits at index
			// counter: moving from car 3 to car 2 makes the counter 2 and hides entry 2.
			grageCarsArray[carsButtonCounter].transform.localPosition = new Vector3(-29.47121f, -11.43495f, -79.96838f);
			grageCarsArray[carsButtonCounter].SetActive(false);
			PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
		}
	}

	public virtual void OnGUI()
	{
		// Rects are authored for 1024 by 768 and scaled to the screen; at 2048 by 1536 every rect
		// doubles.
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1f;
		Matrix4x4 matrix = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin = skin;
		GUI.skin.button.fontSize = 30;
		if (GUI.Button(new Rect(572f, 102f, 452f, 96f), string.Empty, raceButtonStyle))
		{
			PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
			((Component)startUpSoundController).SendMessage("playButtonSound");
			// freezeCar is static and keeps its value across scene loads, so it is cleared before
			// leaving.
			GarageCar_Script.freezeCar = false;
			Application.LoadLevel("levelScene");
		}
		if (GUI.Button(new Rect(0f, 102f, 452f, 96f), string.Empty, backButtonStyle))
		{
			((Component)startUpSoundController).SendMessage("playButtonSound");
			GarageCar_Script.freezeCar = false;
			Application.LoadLevel("mainMenuScene");
		}
		// The arrow is not drawn on car 6, and a press does nothing unless isNotDisableFunction
		// has been set since the last move.
		if (carsButtonCounter < 6 && GUI.Button(new Rect(920f, 320f, 74f, 108f), string.Empty, nextButtonStyle))
		{
			((Component)startUpSoundController).SendMessage("playButtonSound");
			if (carsButtonCounter < 6 && isNotDisableFunction)
			{
				switch (carsButtonCounter)
				{
				// Each case shows the next car, frees the car physics, clears setTriggerOFF, makes
				// the target a trigger, and locks the arrows until target 1 reports again.
				case 1:
					GarageCar_Script.freezeCar = false;
					GarageTarget2Controller_Script1.setTriggerOFF = false;
					targetArray[0].collider.isTrigger = true;
					// With the counter at 1 this activates entry 1, the second car, and the
					// counter then becomes 2.
					grageCarsArray[carsButtonCounter].SetActive(true);
					isNext = true;
					isNotDisableFunction = false;
					carsButtonCounter++;
					break;
				case 2:
					GarageCar_Script.freezeCar = false;
					GarageTarget2Controller_Script1.setTriggerOFF = false;
					targetArray[0].collider.isTrigger = true;
					grageCarsArray[carsButtonCounter].SetActive(true);
					isNext = true;
					isNotDisableFunction = false;
					carsButtonCounter++;
					break;
				case 3:
					GarageCar_Script.freezeCar = false;
					GarageTarget2Controller_Script1.setTriggerOFF = false;
					targetArray[0].collider.isTrigger = true;
					grageCarsArray[carsButtonCounter].SetActive(true);
					isNext = true;
					isNotDisableFunction = false;
					carsButtonCounter++;
					break;
				case 4:
					GarageCar_Script.freezeCar = false;
					GarageTarget2Controller_Script1.setTriggerOFF = false;
					targetArray[0].collider.isTrigger = true;
					grageCarsArray[carsButtonCounter].SetActive(true);
					isNext = true;
					isNotDisableFunction = false;
					carsButtonCounter++;
					break;
				case 5:
					GarageCar_Script.freezeCar = false;
					GarageTarget2Controller_Script1.setTriggerOFF = false;
					targetArray[0].collider.isTrigger = true;
					grageCarsArray[carsButtonCounter].SetActive(true);
					isNext = true;
					isNotDisableFunction = false;
					carsButtonCounter++;
					break;
				case 6:
					GarageCar_Script.freezeCar = false;
					GarageTarget2Controller_Script1.setTriggerOFF = false;
					targetArray[0].collider.isTrigger = true;
					grageCarsArray[carsButtonCounter].SetActive(true);
					isNext = true;
					isNotDisableFunction = false;
					carsButtonCounter++;
					break;
				}
			}
		}
		// The previous arrow is hidden on car 1 and obeys the same isNotDisableFunction rule.
		if (carsButtonCounter > 1 && GUI.Button(new Rect(30f, 320f, 74f, 108f), string.Empty, previousButtonStyle))
		{
			((Component)startUpSoundController).SendMessage("playButtonSound");
			if (carsButtonCounter > 1 && isNotDisableFunction)
			{
				switch (carsButtonCounter)
				{
				case 2:
					GarageCar_Script.freezeCar = false;
					GarageTarget2Controller_Script1.setTriggerOFF = false;
					targetArray[0].collider.isTrigger = true;
					// With the counter at 3 this activates entry 1, the second car, and the
					// counter then drops to 2.
					grageCarsArray[carsButtonCounter - 2].SetActive(true);
					isNext = false;
					isNotDisableFunction = false;
					carsButtonCounter--;
					break;
				case 3:
					GarageCar_Script.freezeCar = false;
					GarageTarget2Controller_Script1.setTriggerOFF = false;
					targetArray[0].collider.isTrigger = true;
					grageCarsArray[carsButtonCounter - 2].SetActive(true);
					isNext = false;
					isNotDisableFunction = false;
					carsButtonCounter--;
					break;
				case 4:
					GarageCar_Script.freezeCar = false;
					GarageTarget2Controller_Script1.setTriggerOFF = false;
					targetArray[0].collider.isTrigger = true;
					grageCarsArray[carsButtonCounter - 2].SetActive(true);
					isNext = false;
					isNotDisableFunction = false;
					carsButtonCounter--;
					break;
				case 5:
					GarageCar_Script.freezeCar = false;
					GarageTarget2Controller_Script1.setTriggerOFF = false;
					targetArray[0].collider.isTrigger = true;
					grageCarsArray[carsButtonCounter - 2].SetActive(true);
					isNext = false;
					isNotDisableFunction = false;
					carsButtonCounter--;
					break;
				case 6:
					GarageCar_Script.freezeCar = false;
					GarageTarget2Controller_Script1.setTriggerOFF = false;
					targetArray[0].collider.isTrigger = true;
					grageCarsArray[carsButtonCounter - 2].SetActive(true);
					isNext = false;
					isNotDisableFunction = false;
					carsButtonCounter--;
					break;
				}
			}
		}
		GUI.matrix = matrix;
	}
}
