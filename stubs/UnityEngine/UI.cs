// Stand-in for the Unity engine's UI and event system: they keep what the scripts set.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		public static EventSystem current = new EventSystem();
		/// <summary>Set by the host: the button it last clicked.</summary>
		public GameObject currentSelectedGameObject;
	}
}
