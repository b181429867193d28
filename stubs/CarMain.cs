// Stand-in for the player vehicle's main script: the controls lock and the reset button.
using UnityEngine;

public class CarMain : MonoBehaviour
{
	public static bool stopContols;

	void Start()
	{
		stopContols = false;
	}

	/// <summary>Stands the playerControl car upright where it is, keeping its heading, and stops it; that ends a wreck.</summary>
	public void Reset()
	{
		GameObject car = GameObject.FindGameObjectWithTag("playerControl");
		car.transform.rotation = Quaternion.Euler(0, car.transform.eulerAngles.y, 0);
		car.rigidbody.velocity = Vector3.zero;
		car.GetComponent<frictionEffect>().wreck = false;
	}
}
