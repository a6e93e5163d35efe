// Stand-in for the Unity engine, the host that is not rebuilt here: only the types and members that
// the scripts call, doing the plain work, and the few settable members that a host needs to drive
// it (the objects that exist, the tap point, the keys held, the screen size, the scene asked for,
// what the frame drew). What is shown to the player is printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object FindObjectOfType(Type type)
		{
			return FindObjectsOfType(type).FirstOrDefault();
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
		}

		public static void Destroy(Object gameObject)
		{
			((GameObject)gameObject).SetActive(false);
			GameObject.all.Remove((GameObject)gameObject);
		}

		public static void DontDestroyOnLoad(Object gameObject)
		{
			((GameObject)gameObject).keepOnLoad = true;
		}
	}

	public class GameObject : Object
	{
		// The objects that exist now; opening a scene destroys all but the keepOnLoad ones.
		public static readonly List<GameObject> all = new List<GameObject>();

		public readonly List<Component> components = new List<Component>();

		public bool keepOnLoad;

		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeSelf { get; private set; } = true;

		public Collider collider
		{
			get { return GetComponent<Collider>(); }
		}

		public static GameObject Find(string name)
		{
			return all.FirstOrDefault(o => o.activeSelf && o.name == name);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Rigidbody rigidbody
		{
			get { return gameObject.GetComponent<Rigidbody>(); }
		}

		public Collider collider
		{
			get { return gameObject.collider; }
		}

		// Calls the method of that name on each script of the object.
		public void SendMessage(string methodName)
		{
			foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToArray())
			{
				script.GetType().GetMethod(methodName)?.Invoke(script, null);
			}
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
	}

	public enum RigidbodyConstraints
	{
		None = 0,
		FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass;

		public float drag;

		public Vector3 velocity;

		public RigidbodyConstraints constraints;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class WheelCollider : Collider
	{
		public float rpm;

		public float motorTorque;
	}

	public class Collision
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		public float volume = 1f;

		public void Play()
		{
			Console.WriteLine("sound played: " + clip.name);
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class GUIStyle
	{
		public string name;

		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle();

		public GUIStyle label = new GUIStyle();
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0f, 0f, 0f); }
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity
		{
			get { return new Quaternion(); }
		}
	}

	// Translation and scale alone: the scripts only ever rotate by Quaternion.identity.
	public struct Matrix4x4
	{
		public Vector3 translation;

		public Vector3 scale;

		public static Matrix4x4 identity
		{
			get { return TRS(Vector3.zero, Quaternion.identity, new Vector3(1f, 1f, 1f)); }
		}

		public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale)
		{
			return new Matrix4x4 { translation = position, scale = scale };
		}
	}

	public struct Rect
	{
		public float x;

		public float y;

		public float width;

		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + width + ", " + height + ")";
		}
	}

	public static class GUI
	{
		private static readonly GUISkin defaultSkin = new GUISkin();

		private static GUISkin currentSkin = defaultSkin;

		public static Matrix4x4 matrix = Matrix4x4.identity;

		// What the frame drew, a line an item, in screen points.
		public static readonly List<string> drawn = new List<string>();

		public static GUISkin skin
		{
			get { return currentSkin; }
			set { currentSkin = value ?? defaultSkin; }
		}

		public static bool Button(Rect position, string text)
		{
			return Button(position, text, null);
		}

		// True when the frame's tap falls inside the button; the tap is then used, so no other
		// button takes it.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect onScreen = Draw("button", position, text + style?.name);
			if (Input.tap.HasValue && onScreen.Contains(Input.tap.Value))
			{
				Input.tap = null;
				return true;
			}
			return false;
		}

		public static void Box(Rect position, string text, GUIStyle style)
		{
			Draw("box", position, style.name + text);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw("label", position, style.name + ": " + text);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Draw("picture", position, image.name);
		}

		private static Rect Draw(string kind, Rect position, string what)
		{
			Rect onScreen = new Rect(position.x * matrix.scale.x + matrix.translation.x, position.y * matrix.scale.y + matrix.translation.y, position.width * matrix.scale.x, position.height * matrix.scale.y);
			drawn.Add(kind + " " + onScreen + " " + what);
			return onScreen;
		}
	}

	public static class Screen
	{
		public static int width = 1024;

		public static int height = 768;
	}

	public static class Time
	{
		public static float timeScale = 1f;
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		// The frame's tap, in screen points from the top left as GUI rects are, the keys held, and
		// the keys that went down on this frame.
		public static Vector3? tap;

		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

		public static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine("log: " + message);
		}
	}

	// Keeps its values while the program runs.
	public static class PlayerPrefs
	{
		public static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			int value;
			values.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
	}

	public class AsyncOperation
	{
	}

	public static class Application
	{
		// The scene asked for, which the host opens after the frame.
		public static string requestedLevel;

		public static bool quitRequested;

		public static void LoadLevel(string name)
		{
			requestedLevel = name;
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			requestedLevel = name;
			return new AsyncOperation();
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("address opened: " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("quit");
			quitRequested = true;
		}
	}

	// Creates the class that stands in for the Java class of that name and calls its methods by name.
	public class AndroidJavaObject
	{
		private readonly object instance;

		public AndroidJavaObject(string className, params object[] args)
		{
			instance = Activator.CreateInstance(Type.GetType(className), args);
		}

		public void Call(string methodName, params object[] args)
		{
			Call<object>(methodName, args);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return (T)instance.GetType().GetMethod(methodName).Invoke(instance, args);
		}
	}
}
