// The scene table: the objects and scripts that each scene holds, their fields filled as the
// inspector would; art is a blank placeholder named after its field.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Each scene builder runs after the host has destroyed every object not kept with
/// DontDestroyOnLoad.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Keys are the exact names that scripts pass to Application.LoadLevel. Player.Load prints an
	/// error for a missing key. The four race scenes hold only the pause controller, and
	/// settingsSoundMenu holds nothing.
	/// </summary>
	public static readonly Dictionary<string, Action> table = new Dictionary<string, Action>
	{
		{ "startupScene", Startup },
		{ "mainMenuScene", () => { Add<MainMenuController_Script>(new GameObject("mainMenu")); Add<AdmobInterstitial>(new GameObject("admob")); } },
		{ "carGarageScene", Garage },
		{ "levelScene", () => Add<LevelController_Script>(new GameObject("levelMenu")) },
		{ "loadingScene", () => Add<LoadingScript>(new GameObject("loading")) },
		{ "moreGamesScene", () => Add<MoreGamesController_Script>(new GameObject("moreGames")) },
		{ "gamePlayScene 1", () => Add<PauseController_Script>(new GameObject("pause")) },
		{ "gamePlayScene 2", () => Add<PauseController_Script>(new GameObject("pause")) },
		{ "gamePlayScene 3", () => Add<PauseController_Script>(new GameObject("pause")) },
		{ "gamePlayScene 4", () => Add<PauseController_Script>(new GameObject("pause")) },
		{ "settingsSoundMenu", () => { } }
	};

	private static void Startup()
	{
		GameObject gameObject = new GameObject("soundController");
		StartUpSoundController_Script controller = Add<StartUpSoundController_Script>(gameObject);
		// Both sources must be set here, before the next frame runs Awake: Awake plays menuBGMusic
		// and keeps buttonAudio as the shared button sound.
		controller.buttonAudio = Sound(gameObject, "buttonClick", 0.8f);
		controller.menuBGMusic = Sound(gameObject, "menuMusic", 1f);
	}

	/// <summary>
	/// Each sound is another AudioSource on the same object. Its clip is a blank bearing the given
	/// name, which Play prints.
	/// </summary>
	private static AudioSource Sound(GameObject gameObject, string clip, float volume)
	{
		AudioSource source = gameObject.AddComponent<AudioSource>();
		source.clip = new AudioClip { name = clip };
		source.volume = volume;
		return source;
	}

	private static void Garage()
	{
		// The cars all start at one spot and inactive, so FindObjectsOfType finds none of them
		// until one is switched on. Car i+1 sits at index i; for example, car3 is at index 2.
		GarageController_Script garage = Add<GarageController_Script>(new GameObject("garage"));
		garage.grageCarsArray = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			GameObject car = new GameObject("car" + (i + 1));
			car.transform.localPosition = new Vector3(-29.47121f, -11.43495f, -79.96838f);
			car.AddComponent<Rigidbody>();
			GarageCar_Script script = Add<GarageCar_Script>(car);
			// These two wheel colliders share one object, so each is kept in its own field; the
			// host's wheels command sets their rpm through these fields.
			script.FrontLeftWheel = car.AddComponent<WheelCollider>();
			script.FrontRightWheel = car.AddComponent<WheelCollider>();
			script.GearRatio = new float[] { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f };
			car.SetActive(false);
			garage.grageCarsArray[i] = car;
		}
		// A plain Collider has isTrigger false, so the host's hit command reaches this target's
		// OnCollisionEnter.
		GameObject target1 = new GameObject("target1");
		target1.AddComponent<Collider>();
		Add<GarageTarget1Controller_Script>(target1);
		GameObject target2 = new GameObject("target2");
		target2.AddComponent<Collider>();
		Add<GarageTarget2Controller_Script1>(target2);
		garage.targetArray = new GameObject[] { target1, target2 };
	}

	// Adds the script with a blank placeholder in each of its art fields (GUISkin, GUIStyle, Texture).
	private static T Add<T>(GameObject gameObject) where T : Component, new()
	{
		// Only art fields are filled; every other field keeps its default, so the builders set
		// sounds, cars and arrays themselves.
		T script = gameObject.AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// GUIStyle is not an Object, so it is built directly; its name is what GUI.Button, Box
			// and Label print.
			if (field.FieldType == typeof(GUIStyle))
			{
				field.SetValue(script, new GUIStyle { name = field.Name });
			}
			else if (field.FieldType == typeof(GUISkin) || typeof(Texture).IsAssignableFrom(field.FieldType))
			{
				// The instance is made from the field's own type, so a Texture2D field gets a
				// Texture2D. Its name is what GUI.DrawTexture prints, for example quitBG.
				Object art = (Object)Activator.CreateInstance(field.FieldType);
				art.name = field.Name;
				field.SetValue(script, art);
			}
		}
		return script;
	}
}
