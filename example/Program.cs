// The start: `dotnet run --project example -- [SCENE]`. It reads commands from standard input, one a
// line, and after each prints what changed: the scene, objects switched on or off, objects moved or
// turned, Text values and PlayerPrefs values. The engine's own lines come as they happen.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	struct State
	{
		public string name, place, local, text;
		public bool on;
	}

	static int Main(string[] args)
	{
		PlayerPrefs.Load(Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt");
		var objects = new Dictionary<string, State>();
		var prefs = new Dictionary<string, string>();
		Host.Start(args.Length > 0 ? args[0] : "MainMenu");
		if (Application.loadedLevel < 0) return 1;
		Report(-1, objects, prefs);
		string line;
		while (!Engine.quitRequested && (line = Console.ReadLine()) != null) {
			if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
			int scene = Application.loadedLevel;
			objects = Take();
			prefs = PlayerPrefs.Values();
			Console.WriteLine("> " + line.Trim());
			if (!Host.Command(line)) Console.WriteLine("commands: click METHOD [BUTTON], key NAME, touch X Y, mouse BUTTON X Y, drag X1 Y1 X2 Y2, trigger OBJECT OTHER, wait SECONDS");
			Report(scene, objects, prefs);
		}
		return 0;
	}

	static Dictionary<string, State> Take()
	{
		var states = new Dictionary<string, State>();
		foreach (GameObject go in Engine.Objects()) {
			string key = go.name;
			for (Transform t = go.transform.parent; t != null; t = t.parent) key = t.name + "/" + key;
			while (states.ContainsKey(key)) key += "'";
			Text text = go.GetComponent<Text>();
			states[key] = new State { name = go.name, on = go.activeSelf, text = text != null ? text.text : null,
				place = go.transform.position + " " + go.transform.eulerAngles,
				local = go.transform.localPosition + " " + go.transform.localRotation.eulerAngles };
		}
		return states;
	}

	static void Report(int scene, Dictionary<string, State> before, Dictionary<string, string> prefsBefore)
	{
		var on = new List<string>();
		var off = new List<string>();
		bool loaded = scene != Application.loadedLevel;
		if (loaded) Console.WriteLine("scene: " + Application.loadedLevelName);
		foreach (KeyValuePair<string, State> kv in Take()) {
			State now = kv.Value;
			if (loaded || !before.TryGetValue(kv.Key, out State was)) {
				if (loaded && !string.IsNullOrEmpty(now.text)) Console.WriteLine("text " + now.name + ": " + now.text);
				continue;
			}
			if (now.on != was.on) (now.on ? on : off).Add(now.name);
			if (now.local != was.local) Console.WriteLine("moved " + now.name + ": " + now.place);
			if (now.text != was.text) Console.WriteLine("text " + now.name + ": " + now.text);
		}
		if (on.Count > 0) Console.WriteLine("on: " + string.Join(", ", on));
		if (off.Count > 0) Console.WriteLine("off: " + string.Join(", ", off));
		foreach (KeyValuePair<string, string> kv in PlayerPrefs.Values())
			if (!prefsBefore.TryGetValue(kv.Key, out string was) || was != kv.Value) Console.WriteLine("pref " + kv.Key + "=" + kv.Value);
	}
}
