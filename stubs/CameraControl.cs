// Stand-in for the race's camera rig: switches between its camera objects.
using UnityEngine;

public class CameraControl : MonoBehaviour
{
	public GameObject[] cameras;
	int current;

	/// <summary>Switches the current camera off and the next one on, wrapping.</summary>
	public void Next()
	{
		cameras[current].SetActive(false);
		current = (current + 1) % cameras.Length;
		cameras[current].SetActive(true);
	}
}
