// Stand-in for the Unity engine's runtime services: Time, Screen, Application, PlayerPrefs, Input,
// Debug and the immediate-mode GUI. What the host sets is marked so.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>A fixed frame of 1/60 s, scaled.</summary>
		public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
	}

	public static class Screen
	{
		/// <summary>Set by the host; 1280 x 720 unless it says otherwise.</summary>
		public static int width = 1280, height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum RuntimePlatform { WindowsEditor, Android }

	public static class Application
	{
		/// <summary>Set by the host; Android unless it says otherwise.</summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get { return Engine.SceneName(loadedLevel); } }

		/// <summary>Happens at the end of the frame; an unknown scene is logged and nothing loads.</summary>
		public static void LoadLevel(string name) { Engine.RequestLoad(Engine.SceneIndex(name), name); }
		public static void LoadLevel(int index) { Engine.RequestLoad(index, index.ToString()); }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.LoadAsync(name); }

		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Engine.quitRequested = true;
		}
	}

	/// <summary>Values kept in memory; Save() writes them, one key=value a line, to the file the host names.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		/// <summary>Set by the host with Load.</summary>
		public static string path;

		public static void SetString(string key, string value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out string v) ? v : ""; }
		public static void SetInt(string key, int value) { values[key] = value.ToString(); }
		public static int GetInt(string key) { return int.TryParse(GetString(key), out int v) ? v : 0; }
		public static void DeleteAll() { values.Clear(); }

		public static void Save()
		{
			if (path == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in values) lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(path, lines);
		}

		/// <summary>Host side: reads the file if there is one, and saves to it from then on.</summary>
		public static void Load(string file)
		{
			path = file;
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file)) {
				int eq = line.IndexOf('=');
				if (eq > 0) values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
			}
		}
		public static Dictionary<string, string> Values() { return new Dictionary<string, string>(values); }
	}

	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	/// <summary>The host sets what this frame holds; down events, axes and touches last one frame.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly bool[] held = new bool[3], down = new bool[3];
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButton(int button) { return held[button]; }
		public static bool GetMouseButtonDown(int button) { return down[button]; }
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }

		/// <summary>Host side: a key pressed this frame.</summary>
		public static void PressKey(KeyCode key) { keysDown.Add(key); }

		/// <summary>Host side: the button held or not at that point; the move since the last point is this frame's "Mouse X" and "Mouse Y".</summary>
		public static void SetMouse(int button, bool pressed, Vector3 position)
		{
			down[button] = pressed && !held[button];
			held[button] = pressed;
			axes["Mouse X"] = position.x - mousePosition.x;
			axes["Mouse Y"] = position.y - mousePosition.y;
			mousePosition = position;
		}

		internal static void EndFrame()
		{
			keysDown.Clear();
			Array.Clear(down);
			axes.Clear();
			touches = new Touch[0];
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception e) { Console.WriteLine(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim()); }
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	/// <summary>Rects count y from the top. What is drawn is kept until the next frame's OnGUI.</summary>
	public static class GUI
	{
		public struct Drawing
		{
			public Rect rect;
			public Texture texture;
			public Color color;
		}
		public static Color color = Color.white;
		public static readonly List<Drawing> drawn = new List<Drawing>();

		internal static void BeginFrame()
		{
			color = Color.white;
			drawn.Clear();
		}

		public static void DrawTexture(Rect position, Texture image) { drawn.Add(new Drawing { rect = position, texture = image, color = color }); }

		/// <summary>True on the frame of a mouse click inside the rect.</summary>
		public static bool Button(Rect position, string text)
		{
			return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class HideInInspector : Attribute { }
}
