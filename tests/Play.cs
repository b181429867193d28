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

	protected Play()
	{
		Engine.Reset();
		Console.SetOut(output);
	}

	/// <summary>The scene, after the PlayerPrefs given as key=value.</summary>
	protected void Start(string scene, params string[] prefs)
	{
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
	protected static bool On(string name) { return Obj(name).activeInHierarchy; }
	protected static T Script<T>() where T : Component { return Engine.Objects().Find(o => o.GetComponent<T>() != null).GetComponent<T>(); }
}
