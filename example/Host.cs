// The host's part that Unity plays for the scripts: it starts a scene and turns each typed command
// into input for the frames it runs.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Host
{
	/// <summary>Registers the scenes, loads the first and runs its first frame.</summary>
	public static void Start(string scene)
	{
		Scenes.Register();
		Engine.Load(scene);
		Engine.Step();
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>One command, as the README lists them; false when it is not understood. A scene that it
	/// loaded (or reloaded) gets its first frame, so that its scripts have started.</summary>
	public static bool Command(string line)
	{
		int loads = Engine.loads;
		bool understood = Run(line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
		if (loads != Engine.loads) Engine.Step();
		return understood;
	}

	static bool Run(string[] w)
	{
		switch (w.Length == 0 ? "" : w[0]) {
		case "click":
			if (w.Length < 2) return false;
			Click(w[1], w.Length > 2 ? w[2] : null);
			return true;
		case "key":
			if (w.Length < 2 || !Enum.TryParse(w[1], out KeyCode key)) return false;
			Input.PressKey(key);
			Engine.Step();
			return true;
		case "touch":
			if (w.Length < 3) return false;
			Finger(new Vector2(F(w[1]), F(w[2])), TouchPhase.Began);
			Finger(new Vector2(F(w[1]), F(w[2])), TouchPhase.Ended);
			return true;
		case "mouse":
			if (w.Length < 4) return false;
			int button = int.Parse(w[1]);
			Input.SetMouse(button, true, new Vector3(F(w[2]), F(w[3]), 0));
			Engine.Step();
			Input.SetMouse(button, false, Input.mousePosition);
			Engine.Step();
			return true;
		case "drag":
			if (w.Length < 5) return false;
			Finger(new Vector2(F(w[1]), F(w[2])), TouchPhase.Began);
			Finger(new Vector2(F(w[3]), F(w[4])), TouchPhase.Moved);
			Finger(new Vector2(F(w[3]), F(w[4])), TouchPhase.Ended);
			return true;
		case "trigger":
			if (w.Length < 3) return false;
			GameObject target = GameObject.Find(w[1]), other = GameObject.Find(w[2]);
			if (target == null || other == null || other.GetComponent<Collider>() == null) {
				Console.WriteLine("no active " + (target == null ? w[1] : w[2] + " with a collider"));
				return true;
			}
			Engine.Trigger(target, other.GetComponent<Collider>());
			Engine.Step();
			return true;
		case "wait":
			if (w.Length < 2) return false;
			Engine.Run(F(w[1]));
			return true;
		}
		return false;
	}

	static void Finger(Vector2 position, TouchPhase phase)
	{
		Input.touches = new[] { new Touch { position = position, phase = phase, fingerId = 0 } };
		Engine.Step();
	}

	/// <summary>As a UI button: selects the named object, then calls the public method on the scene's script that has it.</summary>
	static void Click(string method, string button)
	{
		if (button != null) {
			GameObject selected = GameObject.Find(button);
			if (selected == null) {
				Console.WriteLine("no active button " + button);
				return;
			}
			EventSystem.current.currentSelectedGameObject = selected;
		}
		foreach (GameObject go in Engine.Objects()) {
			if (!go.activeInHierarchy) continue;
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>()) {
				MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
				if (!script.enabled || m == null || m.DeclaringType.Assembly == typeof(MonoBehaviour).Assembly) continue;
				try {
					m.Invoke(script, null);
				} catch (TargetInvocationException e) {
					Debug.LogException(e.InnerException);
				}
				Engine.Step();
				return;
			}
		}
		Console.WriteLine("no script here has " + method);
	}
}
