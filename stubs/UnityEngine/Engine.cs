// Stand-in for the Unity engine's player loop, with the host side that drives it: scenes registered
// by name in build order, the frame step, Invoke and coroutines in scaled time, trigger messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Call> invokes = new List<Call>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<AsyncOperation> loading = new List<AsyncOperation>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int pendingLoad = -1;
		internal static bool building;
		/// <summary>Scaled time, which Invoke and WaitForSeconds count.</summary>
		internal static double time;
		public static int frame;
		/// <summary>How many scenes have loaded, reloads too.</summary>
		public static int loads;
		public static bool quitRequested;

		public const float FrameTime = 1 / 60f;

		internal class Call
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public Call(MonoBehaviour target, string method, double due) { this.target = target; this.method = method; this.due = due; }
		}

		internal class Coroutine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			object wait;
			double until;
			int stepped;
			public bool Ready { get { return frame > stepped && (wait is AsyncOperation op ? op.isDone : time >= until); } }
			/// <summary>False once the routine has ended.</summary>
			public bool Step()
			{
				stepped = frame;
				try {
					if (!routine.MoveNext()) return false;
				} catch (Exception e) {
					Debug.LogException(e);
					return false;
				}
				wait = routine.Current;
				until = time + (wait is WaitForSeconds w ? w.seconds : 0);
				return true;
			}
		}

		/// <summary>Adds a scene to the build list; its index is its place in the order of registration.</summary>
		public static void Register(string name, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		/// <summary>Clears objects, scenes, time, input and PlayerPrefs, for a fresh start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects) go.destroyed = true;
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			loading.Clear();
			scenes.Clear();
			pendingLoad = -1;
			time = 0;
			frame = 0;
			quitRequested = false;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			Application.platform = RuntimePlatform.Android;
			PlayerPrefs.DeleteAll();
			PlayerPrefs.path = null;
			for (int button = 0; button < 3; button++) Input.SetMouse(button, false, Vector3.zero);
			Input.EndFrame();
			EventSystems.EventSystem.current.currentSelectedGameObject = null;
		}

		public static List<GameObject> Objects() { return new List<GameObject>(objects); }

		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }
		internal static string SceneName(int index) { return index >= 0 && index < scenes.Count ? scenes[index].Key : ""; }

		internal static bool RequestLoad(int index, string asked)
		{
			if (index < 0 || index >= scenes.Count) {
				Debug.LogError("Level '" + asked + "' couldn't be loaded because it has not been added to the build settings.");
				return false;
			}
			pendingLoad = index;
			return true;
		}

		internal static AsyncOperation LoadAsync(string name)
		{
			AsyncOperation op = new AsyncOperation { scene = SceneIndex(name), asked = frame };
			if (op.scene < 0) RequestLoad(-1, name);
			else loading.Add(op);
			return op;
		}

		/// <summary>Loads at once: destroys all but the objects kept by DontDestroyOnLoad, builds the scene, then wakes it.</summary>
		public static void Load(int index)
		{
			pendingLoad = -1;
			loads++;
			foreach (GameObject go in objects.ToArray()) if (!go.transform.root.gameObject.kept) Destroy(go);
			invokes.RemoveAll(c => c.target.destroyed);
			coroutines.RemoveAll(c => c.owner.destroyed);
			loading.Clear();
			Application.loadedLevel = index;
			int first = objects.Count;
			building = true;
			try {
				scenes[index].Value();
			} finally {
				building = false;
			}
			foreach (GameObject go in objects.GetRange(first, objects.Count - first))
				if (go.activeInHierarchy) foreach (Component c in go.components.ToArray()) (c as Behaviour)?.Wake();
		}
		public static void Load(string name)
		{
			if (RequestLoad(SceneIndex(name), name)) Load(pendingLoad);
		}

		/// <summary>One frame: Start, due Invoke calls and coroutines, Update, LateUpdate, OnGUI, then a load that was asked for.</summary>
		public static void Step()
		{
			frame++;
			time += Time.deltaTime;
			foreach (AsyncOperation op in loading) if (frame > op.asked) op.progress = 0.9f;
			foreach (Behaviour b in Live()) Begin(b);
			invokes.Sort((a, b) => a.due.CompareTo(b.due));
			foreach (Call c in invokes.ToArray()) {
				if (c.due > time || !invokes.Remove(c) || c.target.destroyed) continue;
				if (Method(c.target.GetType(), c.method) == null) Debug.LogError("Trying to Invoke method: " + c.target.GetType().Name + "." + c.method + " couldn't be called.");
				else Send(c.target, c.method);
			}
			foreach (Coroutine co in coroutines.ToArray()) {
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) coroutines.Remove(co);
				else if (co.Ready && !co.Step()) coroutines.Remove(co);
			}
			foreach (string message in new[] { "Update", "LateUpdate", "OnGUI" }) {
				if (message == "OnGUI") GUI.BeginFrame();
				foreach (Behaviour b in Live()) {
					if (!b.live) continue;
					Begin(b);
					Send(b, message);
				}
			}
			Input.EndFrame();
			foreach (AsyncOperation op in loading.ToArray()) {
				if (frame > op.asked + 1) {
					op.progress = 1;
					pendingLoad = op.scene;
				}
			}
			if (pendingLoad >= 0) Load(pendingLoad);
		}

		/// <summary>Runs frames for that many seconds of frame time.</summary>
		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Step();
		}

		/// <summary>OnTriggerEnter on each script of the target, with the other object's collider.</summary>
		public static void Trigger(GameObject target, Collider other)
		{
			foreach (Component c in target.components.ToArray())
				if (c is Behaviour b && !b.destroyed) Send(b, "OnTriggerEnter", other);
		}

		static List<Behaviour> Live()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components)
					if (c is Behaviour b && b.live) list.Add(b);
			return list;
		}

		static void Begin(Behaviour b)
		{
			if (b.started || !b.live) return;
			b.started = true;
			Send(b, "Start");
		}

		internal static void Destroy(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove(go);
		}

		/// <summary>Awake (once) and OnEnable for the scripts of an object that became active, and of its active children.</summary>
		internal static void Wake(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) (c as Behaviour)?.Wake();
			foreach (Transform child in go.transform.children.ToArray()) if (child.gameObject.activeSelf) Wake(child.gameObject);
		}

		/// <summary>A method of the script by name, private ones and those of its base classes too.</summary>
		internal static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + "." + name;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			return methods[key] = found;
		}

		/// <summary>Calls the message if the script has it; an exception is logged and the frame goes on, as in Unity.</summary>
		internal static void Send(Behaviour b, string message, params object[] args)
		{
			MethodInfo m = Method(b.GetType(), message);
			if (m == null) return;
			try {
				m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException);
			}
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Progress reaches 0.9 on the frame after it is asked for; the scene switches on the frame after that.</summary>
	public class AsyncOperation : YieldInstruction
	{
		internal int scene, asked;
		public float progress;
		public bool isDone { get { return progress >= 1; } }
	}
}
