using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time, each from a fresh game in the menu.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class Game {
	readonly StringWriter output = new StringWriter ();
	protected readonly string started;

	protected Game () {
		Console.SetOut (output);
		Program.Start ();
		started = output.ToString ();
	}

	// Runs the commands as typed into the example and returns what they printed.
	protected string Play (params string[] commands) {
		output.GetStringBuilder ().Clear ();
		foreach (string command in commands) Program.Command (command);
		return output.ToString ();
	}

	protected static GameObject Find (string name) { return (GameObject)Program.placeholders[name]; }
	protected static bool Active (string name) { return Find (name).activeSelf; }
	// Sets a panel as a scene would have it before the scripts show it.
	protected static void Hide (params string[] names) { foreach (string name in names) Find (name).SetActive (false); }
	// Hides these placeholders in every scene loaded from now on, before its scripts start.
	protected static void HideOnLoad (params string[] names) {
		System.Action<int> build = Engine.buildScene;
		Engine.buildScene = index => {
			build (index);
			foreach (string name in names) if (Program.placeholders.ContainsKey (name)) Hide (name);
		};
	}
	protected static player Runner () { return Engine.Objects.First (o => o.name == "runner").GetComponent<player> (); }
}
