// Stand-in for the Unity engine's objects: GameObject, its components and their life cycle.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		/// <summary>False when null or destroyed, as `if (!target)` needs.</summary>
		public static implicit operator bool(Object o) { return o is not null && !o.destroyed; }

		/// <summary>The scripts destroy only game objects.</summary>
		public static void Destroy(Object obj) { Engine.Destroy((GameObject)obj); }
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).transform.root.gameObject.kept = true; }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, kept;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			// Only activation does anything beyond setting the flag. Deactivating sends no
			// OnDisable here, whereas Unity calls OnDisable on each enabled script of the object
			// and its children.
			if (value && activeInHierarchy && !Engine.building) Engine.Wake(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Behaviour b = c as Behaviour;
			if (b != null && !Engine.building && activeInHierarchy) b.Wake();
			return c;
		}

		/// <summary>Matches subclasses: a MeshRenderer is a Renderer.</summary>
		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) if (c is T t && !c.destroyed) return t;
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.FindAll(c => c is T && !c.destroyed).ConvertAll(c => (T)c).ToArray();
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		/// <summary>Active objects only, as in Unity.</summary>
		public static GameObject Find(string name)
		{
			// Names are compared whole here. Unity also reads a name containing '/' as a path down
			// the hierarchy.
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null here, unlike Unity, which throws.
			return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		internal bool awake, started;

		public bool enabled {
			get { return _enabled; }
			set {
				bool was = _enabled;
				_enabled = value;
				// Turning a script off sends nothing here, whereas Unity calls OnDisable when an
				// enabled script on an active object is disabled.
				if (value && !was && awake && gameObject.activeInHierarchy) Engine.Send(this, "OnEnable");
			}
		}
		internal bool live { get { return !destroyed && _enabled && gameObject.activeInHierarchy; } }

		internal void Wake()
		{
			if (!awake) {
				awake = true;
				Engine.Send(this, "Awake");
			}
			if (_enabled && gameObject.activeInHierarchy) Engine.Send(this, "OnEnable");
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }

		/// <summary>By method name, private methods too; counts scaled time.</summary>
		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Call(this, methodName, Engine.time + time)); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(c => c.target == this && c.method == methodName); }

		/// <summary>Runs the named method's iterator to its first yield now, the rest in later frames.</summary>
		public void StartCoroutine(string methodName)
		{
			IEnumerator routine = (IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null);
			Engine.Coroutine co = new Engine.Coroutine { owner = this, routine = routine };
			if (co.Step()) Engine.coroutines.Add(co);
		}
	}

	public class Transform : Component
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent {
			get { return _parent; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}
		public Transform root { get { return _parent == null ? this : _parent.root; } }

		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
			set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation {
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 InverseTransformPoint(Vector3 point) { return Quaternion.Inverse(rotation) * (point - position); }

		/// <summary>Degrees about the object's own axes.</summary>
		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
		public void Rotate(Vector3 eulers) { Rotate(eulers.x, eulers.y, eulers.z); }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AxisAngle(axis, angle * Mathf.Deg2Rad);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position, Vector3.up); }

		public Transform GetChild(int index) { return children[index]; }
		public Transform FindChild(string name) { return children.Find(c => c.name == name); }
	}
}
