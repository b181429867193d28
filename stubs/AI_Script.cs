// Stand-in for an opponent driver (the first group): counts its checkpoints and marks the finish.
using UnityEngine;

public class AI_Script : MonoBehaviour
{
	public static bool triggercrossed;
	public int checkPoint;

	void Start()
	{
		triggercrossed = false;
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "checkpoint") checkPoint++;
		if (other.tag == "finish") triggercrossed = true;
	}
}
