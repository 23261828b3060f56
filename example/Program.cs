// The engine's part for this game, on the stand-in engine in stubs/: builds the three scenes in
// code, wires the scripts' fields to blank placeholders, runs frames, and turns commands typed on
// standard input into button clicks, key presses and triggers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The engine's clock moves by this much real time per step, and Engine.Frame scales it by
/// Time.timeScale; "wait 1" runs Round(1 / (1/60)) = 60 steps.
/// </summary>
public static class Program {
	const float frame = 1f / 60;

	// The loaded scene's placeholders by name, one per field name.
	public static readonly Dictionary<string, UnityEngine.Object> placeholders = new Dictionary<string, UnityEngine.Object> ();
	/// <summary>
	/// The loaded scene's scripts in wiring order. Click asks them in this order, so when two
	/// scripts share a button name, the one wired first answers.
	/// </summary>
	static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
	/// <summary>
	/// Each is null in any scene built without it; Touch and Show check for that before using them.
	/// </summary>
	static GameObject runner;
	static GameObject camera;

	public static void Main () {
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) Command (line);
	}

	// A new game: the menu loaded and its first frame run.
	public static void Start () {
		Engine.Reset ();
		// buildScene must be set before Load, because Load calls it. Reset has already cleared
		// objects, prefs, time scale and sound.
		Engine.buildScene = Build;
		Engine.Load (0);
		// Runs the menu's first frame so its scripts' Start methods, and anything they queue, have
		// run before any command.
		Step (null);
	}

	/// <summary>
	/// Engine.Load calls this after clearing objects and timers. The placeholder table and fields
	/// are cleared too, so a name never reaches an object of the previous scene. Index 0 builds the
	/// menu; every other index builds the same level layout.
	/// </summary>
	static void Build (int index) {
		placeholders.Clear ();
		scripts.Clear ();
		runner = camera = null;
		if (index == 0) {
			GameObject menu = new GameObject ("menu");
			menu.AddComponent<AudioSource> ();
			// AddComponent has already sent Awake by the time Wire fills the fields, so only Start
			// and later calls see the placeholders.
			Wire (menu.AddComponent<mainmenu> ());
			Wire (new GameObject ("ads").AddComponent<AdmobInterstitial> ());
			camera = new GameObject ("camera");
			Wire (camera.AddComponent<camerarotate> ());
		} else {
			Wire (new GameObject ("pause").AddComponent<pause> ());
			runner = new GameObject ("runner");
			runner.AddComponent<Animation> ();
			Wire (runner.AddComponent<player> ());
		}
	}

	/// <summary>
	/// Gives each public field of type Transform, GameObject, AudioClip or AnimationClip a
	/// placeholder named after the field; fields of other types keep their values. A Transform
	/// field gets the transform of a GameObject placeholder, so same-named fields in different
	/// scripts share one object.
	/// </summary>
	static void Wire (MonoBehaviour script) {
		scripts.Add (script);
		foreach (FieldInfo field in script.GetType ().GetFields ()) {
			if (field.FieldType == typeof (Transform)) {
				field.SetValue (script, ((GameObject)Placeholder (typeof (GameObject), field.Name)).transform);
			} else if (field.FieldType == typeof (GameObject) || field.FieldType == typeof (AudioClip) || field.FieldType == typeof (AnimationClip)) {
				field.SetValue (script, Placeholder (field.FieldType, field.Name));
			}
		}
	}

	/// <summary>
	/// Keyed by name alone: the first request decides the object's type, and later requests get
	/// that same object. A new GameObject adds itself to Engine.objects, so it counts as part of
	/// the scene.
	/// </summary>
	static UnityEngine.Object Placeholder (Type type, string name) {
		UnityEngine.Object placeholder;
		if (!placeholders.TryGetValue (name, out placeholder)) {
			if (type == typeof (AudioClip)) placeholder = new AudioClip { name = name };
			else if (type == typeof (AnimationClip)) placeholder = new AnimationClip { name = name };
			else placeholder = new GameObject (name);
			placeholders[name] = placeholder;
		}
		return placeholder;
	}

	// One frame, and the first frame of any scene it loads.
	static void Step (KeyCode? key) {
		// Frame returns true after loading a scene. The loop then runs that scene's first frame,
		// and repeats if that frame loads yet another, so a command never ends on an unstarted
		// scene. Only the first frame gets the key.
		bool loaded = Engine.Frame (frame, key);
		while (loaded && !Engine.quit) loaded = Engine.Frame (frame);
	}

	public static void Command (string line) {
		Console.WriteLine ("> " + line);
		// Splits into at most two parts: the verb and the rest, which is trimmed below.
		string[] words = line.Trim ().Split (' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string verb = words.Length > 0 ? words[0] : "";
		string argument = words.Length > 1 ? words[1].Trim () : "";
		float seconds;
		if (verb == "click") {
			Click (argument);
		} else if (verb == "key" && argument == "escape") {
			Step (KeyCode.Escape);
		} else if (verb == "wait" && float.TryParse (argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			// Rounds to whole frames: "wait 2.9" gives 174 steps and "wait 0.2" gives 12. Zero, a
			// negative value or under half a frame runs none.
			for (int i = (int)Math.Round (seconds / frame); i > 0 && !Engine.quit; i--) Step (null);
		} else if (verb == "trigger" || verb == "collide") {
			Touch (verb == "trigger", argument);
		} else if (verb == "show") {
			Show ();
		} else {
			Console.WriteLine ("unknown command; try: click NAME, key escape, wait SECONDS, trigger TAG, collide TAG, show");
		}
	}

	// A button press: the public method of that name of the scene's script that has it.
	static void Click (string name) {
		foreach (MonoBehaviour script in scripts) {
			MethodInfo method = script.GetType ().GetMethod (name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
			if (method != null) {
				method.Invoke (script, BindingFlags.DoNotWrapExceptions, null, null, null);
				Step (null);
				return;
			}
		}
		Console.WriteLine ("no script in this scene has a button " + name);
	}

	static void Touch (bool trigger, string tag) {
		if (runner == null) {
			Console.WriteLine ("no runner in this scene");
			return;
		}
		// A throwaway object with the given name and tag goes to every script on the runner.
		// Destroy with no delay queues it for removal in the frame that Step runs next.
		GameObject other = new GameObject (tag) { tag = tag };
		if (trigger) runner.SendMessage ("OnTriggerEnter", other.AddComponent<Collider> ());
		else runner.SendMessage ("OnCollisionEnter", new Collision { gameObject = other });
		UnityEngine.Object.Destroy (other);
		Step (null);
	}

	static void Show () {
		CultureInfo invariant = CultureInfo.InvariantCulture;
		Console.WriteLine ("scene " + Application.loadedLevel + " " + Engine.scenes[Application.loadedLevel]);
		Console.WriteLine (string.Format (invariant, "timeScale {0} volume {1} audio paused {2}", Time.timeScale, AudioListener.volume, AudioListener.pause ? "true" : "false"));
		Console.WriteLine (string.Join (" ", new[] { "prefs" }.Concat (Engine.SavedPrefs ())));
		// Keeps only GameObjects that are placeholders, in ordinal name order, so clones and
		// objects not wired to any field are left out.
		List<GameObject> wired = Engine.Objects.Where (o => placeholders.ContainsValue (o)).OrderBy (o => o.name, StringComparer.Ordinal).ToList ();
		Console.WriteLine (string.Join (" ", new[] { "active" }.Concat (wired.Where (o => o.activeSelf).Select (o => o.name))));
		Console.WriteLine (string.Join (" ", new[] { "inactive" }.Concat (wired.Where (o => !o.activeSelf).Select (o => o.name))));
		if (runner != null) {
			Vector3 p = runner.transform.position;
			Console.WriteLine (string.Format (invariant, "runner {0:0.###} {1:0.###} {2:0.###} speed {3}", p.x, p.y, p.z, runner.GetComponent<player> ().moveSpeed));
		}
		if (camera != null) {
			Vector3 p = camera.transform.position;
			Console.WriteLine (string.Format (invariant, "camera {0:0.###} {1:0.###} {2:0.###}", p.x, p.y, p.z));
		}
	}
}
