using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene as the example does, runs its commands and reads what they left.</summary>
public abstract class Play
{
	readonly StringWriter output = new StringWriter();

	protected Play() { Console.SetOut(output); }

	/// <summary>A fresh start of the scene, after the PlayerPrefs given as key=value.</summary>
	protected static void Start(string scene, params string[] prefs)
	{
		Engine.Reset();
		foreach (string pref in prefs) PlayerPrefs.SetString(pref.Split('=')[0], pref.Split('=')[1]);
		Host.Start(scene);
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands) Assert.True(Host.Command(command), command);
	}

	protected string Printed { get { return output.ToString(); } }
	protected static string Pref(string key) { return PlayerPrefs.GetString(key); }
	protected static GameObject Obj(string name) { return Engine.Objects().Find(o => o.name == name); }
	protected static bool On(string name) { return Obj(name).activeSelf; }
	protected static T Script<T>() where T : Component { return Engine.Objects().Find(o => o.GetComponent<T>() != null).GetComponent<T>(); }
	protected static string Scene { get { return Application.loadedLevelName; } }
	protected static void Near(float expected, float actual, float within = 0.01f) { Assert.InRange(actual, expected - within, expected + within); }
}
