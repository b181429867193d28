using UnityEngine;

public class Rotatewheels : MonoBehaviour {

	public GameObject WheeLF, WheelFR, WheelRL, WheelRR;

	/// <summary>
	/// Static, so every Rotatewheels shares one speed. Each Start resets it to 5.
	/// </summary>
	public static int speed = 5;
	// Use this for initialization
	void Start () {
		speed = 5;
	}


	// Update is called once per frame
	void Update () {
		// 90 times 5 gives 450 degrees per second about local X, independent of frame rate.
		WheeLF.transform.Rotate(90*Time.deltaTime*speed,0, 0);
		WheelFR.transform.Rotate(90*Time.deltaTime*speed,0,0);
		WheelRL.transform.Rotate(90*Time.deltaTime*speed,0,0);
		WheelRR.transform.Rotate(90*Time.deltaTime*speed,0,0);
	}
}
