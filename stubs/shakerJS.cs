// Stand-in for the camera shake script: holds the pause flag that SimpleGUI sets.
using UnityEngine;

public class shakerJS : MonoBehaviour
{
	public static bool ispause;
}
