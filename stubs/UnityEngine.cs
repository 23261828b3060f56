// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members the
// game's scripts call, plus Engine, the part a host uses to load scenes and run frames.
// Nothing is drawn or played: sounds, animations, URLs and quitting are printed.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		internal static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		// Degrees about z, then x, then y, as the engine turns them.
		public static Quaternion Euler (Vector3 euler) {
			return Axis (new Vector3 (0, 1, 0), euler.y) * Axis (new Vector3 (1, 0, 0), euler.x) * Axis (new Vector3 (0, 0, 1), euler.z);
		}
		static Quaternion Axis (Vector3 axis, float degrees) {
			double half = degrees * System.Math.PI / 360;
			Vector3 v = axis * (float)System.Math.Sin (half);
			return new Quaternion (v.x, v.y, v.z, (float)System.Math.Cos (half));
		}
		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Vector3.Cross (u, v) * 2;
			return v + t * q.w + Vector3.Cross (u, t);
		}
	}

	public class Object {
		public string name;

		// Copies the object itself (name, tag, active), not its components.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.tag = source.tag;
			copy.SetActive (source.activeSelf);
			copy.transform.position = position;
			copy.transform.localRotation = rotation;
			return copy;
		}

		// Removed after t seconds of game time, at the end of that frame.
		public static void Destroy (Object obj, float t = 0f) {
			Engine.timers.Add (new Engine.Timer { removes = (GameObject)obj, due = Engine.time + t });
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform = new Transform ();
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform.gameObject = this;
			Engine.objects.Add (this);
		}
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public void SetActive (bool value) { active = value; }

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			MonoBehaviour script = component as MonoBehaviour;
			if (script != null) script.Send ("Awake");
			return component;
		}
		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}
		public void SendMessage (string methodName, object value) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ()) script.Send (methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	// No parents here, so position and localPosition are the same.
	public class Transform : Component {
		public Vector3 position;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public void Translate (Vector3 translation) { position = position + localRotation * translation; }
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public static void print (object message) { System.Console.WriteLine (message); }
		public void Invoke (string methodName, float time) { InvokeRepeating (methodName, time, 0); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.timers.Add (new Engine.Timer { owner = this, method = methodName, due = Engine.time + time, rate = repeatRate });
		}
		public void CancelInvoke (string methodName) {
			Engine.timers.RemoveAll (t => t.owner == this && t.method == methodName);
		}

		// Calls a method of this script by name, private ones too, if it has one.
		internal void Send (string methodName, params object[] args) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class Collider : Component { }

	public class Collision {
		public GameObject gameObject;
	}

	public class AudioClip : Object { }

	public class AnimationClip : Object { }

	public class AudioSource : Component {
		public void PlayOneShot (AudioClip clip) { System.Console.WriteLine ("sound " + clip.name); }
	}

	public class Animation : Component {
		public void Play (string animation) { System.Console.WriteLine ("animation " + animation); }
	}

	public static class AudioListener {
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}

	public static class Time {
		// Kept across scene loads.
		public static float timeScale { get; set; } = 1f;
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { Escape = 27 }

	public static class Input {
		internal static KeyCode? down;
		public static bool GetKeyDown (KeyCode key) { return down == key; }
	}

	// Kept in memory for the run. A key holds one value: setting an int replaces a string saved
	// under that key and the reverse, and reading it as the other type gives the default.
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0) {
			object value;
			return values.TryGetValue (key, out value) && value is int ? (int)value : defaultValue;
		}
		public static void SetInt (string key, int value) { values[key] = value; }
		public static string GetString (string key) {
			object value;
			return values.TryGetValue (key, out value) && value is string ? (string)value : "";
		}
		public static void SetString (string key, string value) { values[key] = value; }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }

		// The scene is replaced at the end of the frame.
		public static void LoadLevel (string name) {
			int index = System.Array.IndexOf (Engine.scenes, name);
			if (index < 0) System.Console.WriteLine ("scene " + name + " is not in the build");
			else LoadLevel (index);
		}
		public static void LoadLevel (int index) {
			if (index < 0 || index >= Engine.scenes.Length) System.Console.WriteLine ("scene " + index + " is not in the build");
			else Engine.pendingLoad = index;
		}
		public static void OpenURL (string url) { System.Console.WriteLine ("open url " + url); }
		public static void Quit () {
			System.Console.WriteLine ("quit");
			Engine.quit = true;
		}
	}

	// Reaches a plugin class of this assembly by its Java name and calls its methods by name.
	public class AndroidJavaObject {
		readonly object plugin;

		public AndroidJavaObject (string className, params object[] args) {
			plugin = System.Activator.CreateInstance (typeof (AndroidJavaObject).Assembly.GetType (className, true), args);
		}
		public void Call (string methodName, params object[] args) { Call<object> (methodName, args); }
		public ReturnType Call<ReturnType> (string methodName, params object[] args) {
			return (ReturnType)plugin.GetType ().GetMethod (methodName).Invoke (plugin, args);
		}
	}

	// Not an engine API: what a host needs to load scenes and run frames.
	public static class Engine {
		public static readonly string[] scenes = { "mainmenu", "level1", "level11" };
		// Builds the scene of the given build index; the host sets it.
		public static System.Action<int> buildScene;
		public static bool quit;

		internal class Timer {
			internal MonoBehaviour owner;
			internal string method;
			internal GameObject removes;
			internal float due, rate;
		}
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Timer> timers = new List<Timer> ();
		internal static float time;
		internal static int pendingLoad = -1;

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		// A new game: nothing loaded, nothing saved, time and sound as at a first start.
		public static void Reset () {
			objects.Clear ();
			timers.Clear ();
			time = 0;
			pendingLoad = -1;
			quit = false;
			PlayerPrefs.values.Clear ();
			Time.timeScale = 1f;
			AudioListener.volume = 1f;
			AudioListener.pause = false;
		}

		public static void Load (int index) {
			pendingLoad = -1;
			objects.Clear ();
			timers.Clear ();
			Application.loadedLevel = index;
			buildScene (index);
		}

		// Runs one frame: Start for new scripts, Update for scripts on active objects, then due
		// invokes and removals, then a pending scene load. Returns whether a scene was loaded.
		public static bool Frame (float seconds, KeyCode? key = null) {
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			Input.down = key;
			foreach (MonoBehaviour script in Scripts ()) {
				if (!script.started) {
					script.started = true;
					script.Send ("Start");
				}
			}
			foreach (MonoBehaviour script in Scripts ()) script.Send ("Update");
			Input.down = null;
			for (Timer timer; (timer = timers.Where (t => t.due <= time).OrderBy (t => t.due).FirstOrDefault ()) != null; ) {
				if (timer.rate > 0) timer.due += timer.rate;
				else timers.Remove (timer);
				if (timer.removes != null) Remove (timer.removes);
				else timer.owner.Send (timer.method);
			}
			if (pendingLoad < 0) return false;
			Load (pendingLoad);
			return true;
		}

		static List<MonoBehaviour> Scripts () {
			return objects.Where (o => o.activeSelf).SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
		}

		static void Remove (GameObject gameObject) {
			objects.Remove (gameObject);
			timers.RemoveAll (t => t.owner != null && t.owner.gameObject == gameObject);
		}

		// The saved values sorted by key: key=1 for ints, key="open" for strings.
		public static IEnumerable<string> SavedPrefs () {
			return PlayerPrefs.values.OrderBy (p => p.Key, System.StringComparer.Ordinal)
				.Select (p => p.Value is string ? p.Key + "=\"" + p.Value + "\"" : p.Key + "=" + p.Value);
		}
	}
}
