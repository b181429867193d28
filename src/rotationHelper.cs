/*
 * Spins this object about its own axes, each turned on by its flag, at its speed in degrees per
 * second; X uses Vector3.left, so a positive speedX turns backwards.
 */
using UnityEngine;

public class rotationHelper : MonoBehaviour {

	public bool rotateX,rotateY,rotateZ;
	public float speedX, speedY,speedZ;	
	void Update () {
		if (rotateX) {
			transform.Rotate (Vector3.left * speedX * Time.deltaTime);		
		}

		if (rotateY) {
			transform.Rotate (Vector3.up * speedY * Time.deltaTime);		
		}
		
		if (rotateZ) {
			transform.Rotate (Vector3.forward * speedZ * Time.deltaTime);		
		}
	}
}
