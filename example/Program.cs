// The start: `dotnet run --project example -- [SCENE]`. It reads commands from standard input, one a
// line, and after each prints what changed: the scene, objects switched on or off, objects moved or
// turned, Text values, sounds, pictures, paint, parts enabled or disabled, flares, animations, the
// time scale, the volume, the OnGUI tint and PlayerPrefs values. The engine's own lines come as they
// happen.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Snapshot of one object, compared field by field with the one taken before a command; each
	/// string is null where the object lacks the matching component.
	/// </summary>
	struct State
	{
		/// <summary>
		/// place is the world position and Euler angles, which the moved line prints; local is the
		/// local position and rotation, which decides whether it moved, so an object carried along
		/// only by its moving parent is not reported.
		/// </summary>
		public string name, place, local, text, sound, picture, fill, paint, flare, clip;
		/// <summary>
		/// Count of one-shot sounds so far; any rise between snapshots is reported as a click.
		/// </summary>
		public int clicks;
		public bool on;
		/// <summary>
		/// Enabled flag of each Behaviour on the object, keyed by object name and type name.
		/// </summary>
		public Dictionary<string, bool> parts;
	}

	static int Main(string[] args)
	{
		// PlayerPrefs come from the file named by the PLAYERPREFS variable, or from
		// playerprefs.txt in the working directory.
		PlayerPrefs.Load(Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt");
		var objects = new Dictionary<string, State>();
		var prefs = new Dictionary<string, string>();
		// World lines from before the first frame, so the first report shows what starting the
		// scene changed.
		string[] world = World();
		Host.Start(args.Length > 0 ? args[0] : "MainMenu");
		// A loadedLevel still negative after the start ends the run with status 1.
		if (Application.loadedLevel < 0) return 1;
		// -1 never equals Engine.loads, so the first report treats the scene as just loaded and
		// lists its starting text, playing sounds and paint.
		Report(-1, objects, prefs, world);
		string line;
		while (!Engine.quitRequested && (line = Console.ReadLine()) != null) {
			// Blank lines and lines starting with # are skipped with no echo and no report.
			if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
			int loads = Engine.loads;
			// Snapshots are taken just before the command, so each report shows only what that
			// command changed, including every frame it ran.
			objects = Take();
			prefs = PlayerPrefs.Values();
			world = World();
			Console.WriteLine("> " + line.Trim());
			// Host.Command returns false for an unknown word or too few arguments; the usage line
			// follows, and the report still runs.
			if (!Host.Command(line)) Console.WriteLine("commands: click METHOD [BUTTON], key NAME, touch X Y, mouse BUTTON X Y, drag X1 Y1 X2 Y2, trigger OBJECT OTHER, wait SECONDS");
			Report(loads, objects, prefs, world);
		}
		return 0;
	}

	/// <summary>Rounded as the moves are, but for small values such as the pause's time scale.</summary>
	static string N(float value) { return value.ToString(value != 0 && Math.Abs(value) < 0.01f ? "0.####" : "0.##"); }

	/// <summary>
	/// Keys are the path of names from the root, such as Canvas/menuPanel/scoreText; a repeated
	/// path gets one ' per repeat, so a second root Canvas becomes Canvas', in Engine.Objects
	/// order.
	/// </summary>
	static Dictionary<string, State> Take()
	{
		var states = new Dictionary<string, State>();
		foreach (GameObject go in Engine.Objects()) {
			string key = go.name;
			for (Transform t = go.transform.parent; t != null; t = t.parent) key = t.name + "/" + key;
			while (states.ContainsKey(key)) key += "'";
			Text text = go.GetComponent<Text>();
			AudioSource audio = go.audio;
			Image image = go.GetComponent<Image>();
			LensFlare flare = go.GetComponent<LensFlare>();
			var parts = new Dictionary<string, bool>();
			// Only Behaviour components count as parts; a second part of the same type gets a '
			// suffix.
			foreach (Behaviour part in go.GetComponents<Behaviour>()) {
				string partKey = go.name + "/" + part.GetType().Name;
				while (parts.ContainsKey(partKey)) partKey += "'";
				parts[partKey] = part.enabled;
			}
			// picture is "none" for an Image without a sprite, and paint shows "none" for each
			// empty material slot.
			states[key] = new State { name = go.name, on = go.activeSelf, text = text != null ? text.text : null,
				place = go.transform.position + " " + go.transform.eulerAngles,
				local = go.transform.localPosition + " " + go.transform.localRotation.eulerAngles,
				sound = audio == null ? null : audio.isPlaying ? "playing" : "stopped", clicks = audio != null ? audio.oneShots : 0,
				picture = image == null ? null : image.sprite != null ? image.sprite.name : "none",
				fill = image != null ? N(image.fillAmount) : null,
				paint = go.renderer != null ? string.Join(", ", Array.ConvertAll(go.renderer.materials, m => m != null ? m.name : "none")) : null,
				flare = flare != null ? N(flare.brightness) : null,
				clip = go.animation != null ? go.animation.playing : null, parts = parts };
		}
		return states;
	}

	/// <summary>The time scale, the volume and the tint that OnGUI draws over the whole screen.</summary>
	static string[] World()
	{
		// The last full-screen rectangle drawn wins; one smaller than the screen on either side is
		// ignored.
		string tint = "none";
		foreach (GUI.Drawing d in GUI.drawn)
			if (d.rect.width >= Screen.width && d.rect.height >= Screen.height) tint = N(d.color.r) + ", " + N(d.color.g) + ", " + N(d.color.b) + ", " + N(d.color.a);
		// Three lines in fixed order, which Report compares by index.
		return new[] { "time scale: " + N(Time.timeScale), "volume: " + N(AudioListener.volume), "tint: " + tint };
	}

	/// <summary>
	/// loads is Engine.loads from before the command, or -1 for the first report.
	/// </summary>
	static void Report(int loads, Dictionary<string, State> before, Dictionary<string, string> prefsBefore, string[] worldBefore)
	{
		var on = new List<string>();
		var off = new List<string>();
		var enabled = new List<string>();
		var disabled = new List<string>();
		// After a load every object counts as new: the scene is named and each object's starting
		// text, playing sound and paint are listed instead of differences.
		bool loaded = loads != Engine.loads;
		if (loaded) Console.WriteLine("scene: " + Application.loadedLevelName);
		foreach (KeyValuePair<string, State> kv in Take()) {
			State now = kv.Value;
			// An object that appeared without a load is skipped, as it has no earlier state.
			if (loaded || !before.TryGetValue(kv.Key, out State was)) {
				if (!loaded) continue;
				if (!string.IsNullOrEmpty(now.text)) Console.WriteLine("text " + now.name + ": " + now.text);
				if (now.sound == "playing") Console.WriteLine("sound " + now.name + ": playing");
				if (!string.IsNullOrEmpty(now.paint)) Console.WriteLine("paint " + now.name + ": " + now.paint);
				continue;
			}
			// Switches are gathered and printed together as on and off lines after the per-object
			// lines.
			if (now.on != was.on) (now.on ? on : off).Add(now.name);
			if (now.local != was.local) Console.WriteLine("moved " + now.name + ": " + now.place);
			if (now.text != was.text) Console.WriteLine("text " + now.name + ": " + now.text);
			if (now.sound != was.sound) Console.WriteLine("sound " + now.name + ": " + now.sound);
			if (now.clicks > was.clicks) Console.WriteLine("sound " + now.name + ": click");
			if (now.picture != was.picture) Console.WriteLine("picture " + now.name + ": " + now.picture);
			if (now.fill != was.fill) Console.WriteLine("fill " + now.name + ": " + now.fill);
			if (now.paint != was.paint) Console.WriteLine("paint " + now.name + ": " + now.paint);
			if (now.flare != was.flare) Console.WriteLine("flare " + now.name + ": " + now.flare);
			if (now.clip != was.clip) Console.WriteLine("animation " + now.name + ": " + now.clip);
			// A part added since the last snapshot is not listed; only a known part whose enabled
			// flag flipped is.
			foreach (KeyValuePair<string, bool> part in now.parts)
				if (was.parts.TryGetValue(part.Key, out bool wasOn) && wasOn != part.Value) (part.Value ? enabled : disabled).Add(part.Key);
		}
		if (on.Count > 0) Console.WriteLine("on: " + string.Join(", ", on));
		if (off.Count > 0) Console.WriteLine("off: " + string.Join(", ", off));
		if (enabled.Count > 0) Console.WriteLine("enabled: " + string.Join(", ", enabled));
		if (disabled.Count > 0) Console.WriteLine("disabled: " + string.Join(", ", disabled));
		string[] world = World();
		// Only changed world lines print; the time scale going from 1 to 0.5 prints just "time
		// scale: 0.5".
		for (int i = 0; i < world.Length; i++) if (world[i] != worldBefore[i]) Console.WriteLine(world[i]);
		// New keys and changed values are printed; a key deleted since the last snapshot is not.
		foreach (KeyValuePair<string, string> kv in PlayerPrefs.Values())
			if (!prefsBefore.TryGetValue(kv.Key, out string was) || was != kv.Value) Console.WriteLine("pref " + kv.Key + "=" + kv.Value);
	}
}
