// Stand-in for the Unity engine's built-in components and assets: they keep what is set on them,
// so that what the scripts did can be seen; nothing is rendered or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object { }
	public class Material : Object { }
	public class Texture : Object { }
	public class Sprite : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>How many one-shot sounds were asked for.</summary>
		public int oneShots;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { oneShots++; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public enum PlayMode { StopAll }

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		/// <summary>The clip that Play last started.</summary>
		public string playing;

		public AnimationState this[string name] {
			get {
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}
		public bool Play(string animation, PlayMode mode)
		{
			playing = animation;
			return true;
		}
	}

	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool freezeRotation;
		public RigidbodyConstraints constraints;
	}

	public class Collider : Component { }

	public class Renderer : Component
	{
		Material[] _materials = new Material[0];
		public Material[] materials {
			get { return (Material[])_materials.Clone(); }
			set { _materials = (Material[])value.Clone(); }
		}
	}

	public class MeshRenderer : Renderer { }

	public class LensFlare : Behaviour
	{
		public float brightness = 1;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The enabled Camera on an active object tagged "MainCamera".</summary>
		public static Camera main {
			get {
				foreach (GameObject go in Engine.objects) {
					Camera cam = go.GetComponent<Camera>();
					if (go.tag == "MainCamera" && go.activeInHierarchy && cam != null && cam.enabled) return cam;
				}
				return null;
			}
		}

		/// <summary>x, y in pixels from the bottom left; z, the distance before the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float tan = (float)System.Math.Tan(fieldOfView / 2 * Mathf.Deg2Rad) * position.z;
			float aspect = (float)Screen.width / Screen.height;
			Vector3 local = new Vector3((position.x / Screen.width * 2 - 1) * tan * aspect, (position.y / Screen.height * 2 - 1) * tan, position.z);
			return transform.position + transform.rotation * local;
		}
	}
}
