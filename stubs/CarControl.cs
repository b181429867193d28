// Stand-in for the player vehicle's physics: once enabled, and unless the controls are locked, it
// drives the car straight ahead, gaining the saved acceleration each second up to the saved top speed.
using UnityEngine;

public class CarControl : MonoBehaviour
{
	public static bool carBoost, groundhit;
	public static int switchCounter;
	public float currentHealth = 100;
	public float distanceTravelled;
	float acceleration, maxSpeed;

	void Start()
	{
		carBoost = groundhit = false;
		switchCounter = 0;
		acceleration = PlayerPrefs.GetInt("carAcceleration");
		maxSpeed = PlayerPrefs.GetInt("maxSpeed");
	}

	void Update()
	{
		if (CarMain.stopContols) return;
		float speed = Mathf.Clamp(Vector3.Dot(rigidbody.velocity, transform.forward) + acceleration * Time.deltaTime, 0, maxSpeed);
		rigidbody.velocity = transform.forward * speed;
		transform.position += rigidbody.velocity * Time.deltaTime;
		distanceTravelled += speed * Time.deltaTime;
	}
}
