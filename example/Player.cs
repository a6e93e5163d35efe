// The player, the host's part that Unity plays: it opens the scenes of Scenes.cs, runs the frames
// and passes taps, keys and collisions in, one command a line on standard input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public class Player
{
	private readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();

	private readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

	private readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> routines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();

	public static void Main()
	{
		Player player = new Player();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			player.Do(line);
		}
	}

	public Player()
	{
		GameObject.all.Clear();
		Load("startupScene");
	}

	// Runs one command, prints what happened and gives it back.
	public string Do(string line)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			Run(line.Split(' '));
		}
		catch (Exception e)
		{
			Console.WriteLine("error: " + e.Message);
		}
		finally
		{
			Console.SetOut(console);
		}
		console.Write(output);
		return output.ToString();
	}

	private void Run(string[] words)
	{
		string rest = string.Join(" ", words.Skip(1));
		switch (words[0])
		{
		case "frames":
			for (int i = int.Parse(rest); i > 0; i--)
			{
				Frame();
			}
			break;
		case "click":
			Input.tap = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0f);
			Frame();
			break;
		case "key":
			// The key goes down on the first frame and stays held for the frames given, one if none.
			KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
			Input.down.Add(key);
			for (int i = words.Length > 2 ? int.Parse(words[2]) : 1; i > 0; i--)
			{
				Input.held.Add(key);
				Frame();
			}
			break;
		case "hit":
			GameObject struck = GameObject.Find(rest);
			if (struck.collider.isTrigger)
			{
				Console.WriteLine(rest + " is a trigger: nothing strikes it");
				break;
			}
			foreach (MonoBehaviour script in struck.components.OfType<MonoBehaviour>())
			{
				Send(script, "OnCollisionEnter", new Collision());
			}
			Frame();
			break;
		case "wheels":
			foreach (GarageCar_Script car in Object.FindObjectsOfType(typeof(GarageCar_Script)))
			{
				car.FrontLeftWheel.rpm = float.Parse(words[1]);
				car.FrontRightWheel.rpm = float.Parse(words[2]);
			}
			break;
		case "car":
			foreach (GarageCar_Script car in Object.FindObjectsOfType(typeof(GarageCar_Script)))
			{
				bool frozen = car.rigidbody.constraints == RigidbodyConstraints.FreezeAll;
				Console.WriteLine(car.gameObject.name + " gear " + car.CurrentGear + " torque " + car.FrontLeftWheel.motorTorque + " " + car.FrontRightWheel.motorTorque + (frozen ? " frozen" : " free"));
			}
			break;
		case "show":
			GUI.drawn.ForEach(Console.WriteLine);
			break;
		case "screen":
			Screen.width = int.Parse(words[1]);
			Screen.height = int.Parse(words[2]);
			break;
		case "prefs":
			foreach (KeyValuePair<string, int> pref in PlayerPrefs.values)
			{
				Console.WriteLine(pref.Key + " " + pref.Value);
			}
			break;
		case "pref":
			PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
			break;
		case "load":
			Load(rest);
			break;
		default:
			Console.WriteLine("commands: frames N, click X Y, key Escape [N], hit NAME, wheels L R, car, show, screen W H, prefs, pref KEY VALUE, load SCENE");
			break;
		}
	}

	// One frame as Unity runs it: Awake on objects first active, Start before the first Update (a
	// Start that returns IEnumerator runs on as a coroutine), Update, OnGUI, then the scene asked for.
	private void Frame()
	{
		GUI.drawn.Clear();
		routines.RemoveAll(r => !r.Key.gameObject.activeSelf || !(Try(() => r.Value.MoveNext()) is true));
		MonoBehaviour[] scripts = Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>().ToArray();
		foreach (MonoBehaviour script in scripts.Where(awoken.Add))
		{
			Send(script, "Awake");
		}
		foreach (MonoBehaviour script in scripts.Where(started.Add))
		{
			if (Send(script, "Start") is IEnumerator routine && Try(() => routine.MoveNext()) is true)
			{
				routines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(script, routine));
			}
		}
		foreach (MonoBehaviour script in scripts)
		{
			Send(script, "Update");
		}
		foreach (MonoBehaviour script in scripts)
		{
			Send(script, "OnGUI");
		}
		Input.tap = null;
		Input.held.Clear();
		Input.down.Clear();
		if (Application.requestedLevel != null)
		{
			Load(Application.requestedLevel);
		}
	}

	// Opens a scene: all objects but the DontDestroyOnLoad ones go, and the scene's own are made.
	private void Load(string scene)
	{
		Application.requestedLevel = null;
		Action build;
		if (!Scenes.table.TryGetValue(scene, out build))
		{
			Console.WriteLine("error: no scene " + scene);
			return;
		}
		foreach (GameObject gameObject in GameObject.all.Where(o => !o.keepOnLoad).ToArray())
		{
			Object.Destroy(gameObject);
		}
		build();
		Console.WriteLine("scene loaded: " + scene);
	}

	// Calls a script's method by name while its object is active.
	private static object Send(MonoBehaviour script, string method, params object[] args)
	{
		MethodInfo found = script.GetType().GetMethod(method);
		if (!script.gameObject.activeSelf || found == null)
		{
			return null;
		}
		return Try(() => found.Invoke(script, args));
	}

	// An exception that a script throws is printed, as Unity logs it, and the frame goes on.
	private static object Try(Func<object> call)
	{
		try
		{
			return call();
		}
		catch (Exception e)
		{
			Console.WriteLine("error: " + e.GetBaseException().GetType().Name + ": " + e.GetBaseException().Message);
			return null;
		}
	}
}
