// Stand-in for the player vehicle's track contact script: nitro charges, checkpoints and the finish.
using UnityEngine;

public class frictionEffect : MonoBehaviour
{
	public static int nitroCount;
	public int checkPoint;
	public bool wreck, lapFinished;

	void Start()
	{
		nitroCount = 3;
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "checkpoint") checkPoint++;
		if (other.tag == "finish") {
			lapFinished = true;
			SimpleGUI.instance.levelDialogue();
		}
	}
}
