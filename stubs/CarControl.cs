// Stand-in for the player vehicle's physics: once enabled, and unless the controls are locked, it
// drives the car straight ahead, gaining the saved acceleration each second up to the saved top speed.
// A nitro boost (carBoost) lasts 2 s: twice the acceleration, up to 1.5 times the top speed. A crash
// into another car (a collider with a Rigidbody) costs 25 health; at 0 or less the car is a wreck.
using UnityEngine;

public class CarControl : MonoBehaviour
{
	public static bool carBoost, groundhit;
	public static int switchCounter;
	public float currentHealth = 100;
	public float distanceTravelled;
	float acceleration, maxSpeed, boostTime;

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
		if (carBoost) boostTime += Time.deltaTime;
		if (boostTime >= 2) carBoost = false;
		if (!carBoost) boostTime = 0;
		float gain = carBoost ? 2 * acceleration : acceleration, top = carBoost ? 1.5f * maxSpeed : maxSpeed;
		float speed = Mathf.Clamp(Vector3.Dot(rigidbody.velocity, transform.forward) + gain * Time.deltaTime, 0, top);
		rigidbody.velocity = transform.forward * speed;
		transform.position += rigidbody.velocity * Time.deltaTime;
		distanceTravelled += speed * Time.deltaTime;
	}

	void OnTriggerEnter(Collider other)
	{
		if (!other.rigidbody) return;
		currentHealth -= 25;
		if (currentHealth <= 0) GetComponent<frictionEffect>().wreck = true;
	}
}
