// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI): the members that the scripts
// call, and a player loop that the example drives. Nothing renders; each change that a player
// would see is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using StbImageWriteSharp;

namespace UnityEngine {

	public class GameObject {
		public string name;
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		private List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
		}

		public void SetActive (bool value) {
			if (activeSelf != value)
				Console.WriteLine (name + (value ? " shown" : " hidden"));
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour)
				PlayerLoop.Add (component as MonoBehaviour);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components)
				if (component is T)
					return (T)component;
			return null;
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class MonoBehaviour : Component {
		/// <summary>
		/// Returns nothing here, unlike Unity, which returns a Coroutine; as in Unity, the routine
		/// runs up to its first yield at once.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			PlayerLoop.Step (new PlayerLoop.Routine { steps = routine });
		}

		/// <summary>
		/// Here Destroy takes only a texture and just drops its pixel array; Unity's takes any
		/// Object and destroys it after the current Update loop.
		/// </summary>
		public static void Destroy (Texture2D texture) { texture.data = null; }
	}

	// Runs the scripts of the scene: Awake when added, then each frame Start once, Update, and the
	// coroutines that are due. Loading a level ends all of them.
	public static class PlayerLoop {
		internal class Routine { public IEnumerator steps; public object wait; public float at; }
		private static List<MonoBehaviour> scripts = new List<MonoBehaviour> (), fresh = new List<MonoBehaviour> ();
		private static List<Routine> routines = new List<Routine> ();
		private static float now;
		private static int scene;

		// A player started anew: nothing running and nothing saved.
		public static void Reset () {
			End ();
			PlayerPrefs.ints.Clear ();
			AudioListener.pause = false;
			admob.Admob.instance = null;
		}

		internal static void End () {
			scripts.Clear ();
			fresh.Clear ();
			routines.Clear ();
			scene++;
		}

		internal static void Add (MonoBehaviour script) {
			scripts.Add (script);
			fresh.Add (script);
			Call (script, "Awake");
		}

		public static void Frame (float seconds) {
			int running = scene;
			Routine[] waiting = routines.ToArray ();
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			foreach (MonoBehaviour script in fresh.ToArray ())
				if (running == scene && fresh.Remove (script))
					Call (script, "Start");
			foreach (MonoBehaviour script in scripts.ToArray ())
				if (running == scene && script.gameObject.activeSelf)
					Call (script, "Update");
			foreach (Routine routine in waiting)
				if (running == scene && !(routine.wait is WaitForEndOfFrame) && now >= routine.at)
					Step (routine);
			foreach (Routine routine in routines.ToArray ())
				if (running == scene && routine.wait is WaitForEndOfFrame)
					Step (routine);
		}

		internal static void Step (Routine routine) {
			int running = scene;
			routines.Remove (routine);
			if (routine.steps.MoveNext () && running == scene) {
				routine.wait = routine.steps.Current;
				routine.at = now + (routine.wait is WaitForSeconds ? (routine.wait as WaitForSeconds).seconds : 0);
				routines.Add (routine);
			}
		}

		// Awake, Start and Update are private in the scripts.
		static void Call (MonoBehaviour script, string method) {
			MethodInfo found = script.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found != null)
				found.Invoke (script, null);
		}
	}

	public class WaitForEndOfFrame {
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		public static float timeScale = 1, deltaTime;
	}

	public static class AudioListener {
		public static bool pause;
	}

	public static class PlayerPrefs {
		internal static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			int value;
			ints.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value) { ints[key] = value; }
	}

	public static class Application {
		// a player on a phone, so the Android share path runs
		public static bool isEditor = false;
		public static string loadedLevelName;
		// a placeholder, as in the store links
		public static string identifier = "YOUR_APP_PACKAGE";
		public static string persistentDataPath = Directory.CreateDirectory (Path.Combine (Path.GetTempPath (), "player")).FullName;

		/// <summary>
		/// No scene is read and no object is destroyed here, unlike Unity, which destroys the
		/// objects of the scene that was loaded before; only the running scripts and coroutines are
		/// dropped.
		/// </summary>
		public static void LoadLevel (string name) {
			PlayerLoop.End ();
			loadedLevelName = name;
			Console.WriteLine ("scene " + name + " loaded");
		}

		public static void OpenURL (string url) { Console.WriteLine ("open " + url); }
	}

	public class Animation : Component {
		private string playing;

		public void Play (string animation) {
			if (playing != animation)
				Console.WriteLine (gameObject.name + " plays " + animation);
			playing = animation;
		}

		public void Stop (string animation) {
			if (playing == animation)
				Console.WriteLine (gameObject.name + " stops " + animation);
			playing = null;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return a + b * -1; }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static float Distance (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = Distance (current, target);
			if (distance <= maxDistanceDelta)
				return target;
			return current + (target - current) * (maxDistanceDelta / distance);
		}

		public override string ToString () { return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 forward = new Vector3 (0, 0, 1);

		public void LookAt (Transform target) {
			float distance = Vector3.Distance (target.position, position);
			if (distance > 0)
				forward = (target.position - position) * (1 / distance);
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			position = point + Turn (position - point, axis, angle);
			forward = Turn (forward, axis, angle);
		}

		// Rodrigues' rotation of v about the unit axis k
		static Vector3 Turn (Vector3 v, Vector3 k, float angle) {
			double a = angle * Math.PI / 180, cos = Math.Cos (a), sin = Math.Sin (a);
			Vector3 cross = new Vector3 (k.y * v.z - k.z * v.y, k.z * v.x - k.x * v.z, k.x * v.y - k.y * v.x);
			double dot = k.x * v.x + k.y * v.y + k.z * v.z;
			return v * (float)cos + cross * (float)sin + k * (float)(dot * (1 - cos));
		}
	}

	public static class Screen {
		/// <summary>
		/// A fixed 640 by 480 in this stub; Unity's Screen.width and Screen.height give the size of
		/// the current screen or window.
		/// </summary>
		public static int width = 640, height = 480;
		// RGB rows from the bottom, as ReadPixels reads them; nothing renders into them
		public static byte[] pixels = new byte[width * height * 3];
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public enum TextureFormat { RGB24 }

	public class Texture2D {
		public int width, height;
		// RGB rows from the bottom
		public byte[] data;

		public Texture2D (int width, int height, TextureFormat format = TextureFormat.RGB24, bool mipChain = false) {
			this.width = width;
			this.height = height;
			data = new byte[width * height * 3];
		}

		public void ReadPixels (Rect source, int destX, int destY) {
			for (int y = 0; y < (int)source.height; y++)
				Array.Copy (Screen.pixels, (((int)source.y + y) * Screen.width + (int)source.x) * 3, data, ((destY + y) * width + destX) * 3, (int)source.width * 3);
		}

		/// <summary>
		/// Empty here; Unity's Apply uploads the changed pixels to the graphics card.
		/// </summary>
		public void Apply () {
		}

		public byte[] EncodeToPNG () {
			MemoryStream png = new MemoryStream ();
			StbImageWrite.stbi_flip_vertically_on_write (1);
			new ImageWriter ().WritePng (data, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlue, png);
			return png.ToArray ();
		}
	}

	public class WWW {
		public Texture2D texture = new Texture2D (8, 8);

		// nothing is read: the scripts don't use the texture
		public WWW (string url) {
		}
	}

	// Unity's bridge to Android's Java classes; there is no device, so an object keeps the calls
	// made on it and returns itself, and the activity prints the intent that it is asked to start.
	public class AndroidJavaObject {
		private string name;
		private List<string> calls = new List<string> ();

		public AndroidJavaObject (string className, params object[] args) {
			name = className + (args.Length > 0 ? "(" + string.Join (", ", args) + ")" : "");
		}

		public T Call<T> (string method, params object[] args) {
			calls.Add (method + "(" + string.Join (", ", args) + ")");
			return (T)(object)this;
		}

		public void Call (string method, params object[] args) {
			if (method == "startActivity")
				Console.WriteLine ("intent sent: " + string.Join (" ", (args[0] as AndroidJavaObject).calls));
		}

		public override string ToString () { return name; }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (className) {}

		public T GetStatic<T> (string field) {
			if (typeof (T) == typeof (string))
				return (T)(object)(this + "." + field);
			// Android's value of the one int read, FLAG_GRANT_READ_URI_PERMISSION
			if (typeof (T) == typeof (int))
				return (T)(object)1;
			return (T)(object)new AndroidJavaObject (this + "." + field);
		}

		public T CallStatic<T> (string method, params object[] args) {
			return (T)(object)new AndroidJavaObject (method, args);
		}
	}
}

namespace UnityEngine.UI {

	public class Button : Component {
		private bool on = true;

		/// <summary>
		/// Only a setter in this stub; Unity's interactable can also be read.
		/// </summary>
		public bool interactable {
			set {
				if (on != value)
					Console.WriteLine (gameObject.name + (value ? " enabled" : " disabled"));
				on = value;
			}
		}
	}
}
