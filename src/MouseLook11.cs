/*
 * Turns this object from mouse movement: horizontal motion turns it about the up axis and vertical
 * motion about the left axis, as the axes setting selects. The angles build up and are clamped
 * each frame, then applied on top of the rotation captured in Start.
 */
using UnityEngine;
[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook11 : MonoBehaviour {
	
	public enum RotationAxes{
		MouseXAndY = 0,
		MouseX = 1,
		MouseY = 2
		}
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float sensitivityX = 15f;
	public float sensitivityY = 15f;

	public float minimumX = -360f;
	public float maximumX = 360f;

	public float minimumY = -60f;
	public float maximumY = 60f;

	private float rotationX = 0f;
	private float rotationY = 0f;

	private Quaternion originalRotation;
	
	void Update(){
		if(axes == RotationAxes.MouseXAndY){
			// Input is a per-frame delta, so the angles build up in degrees scaled by sensitivity.
			rotationX += Input.GetAxis("Mouse X")* sensitivityX;
			rotationY += Input.GetAxis("Mouse Y")* sensitivityY;
			
			rotationX = ClampAngle (rotationX, minimumX, maximumX);
			rotationY = ClampAngle (rotationY, minimumY, maximumY);

			Quaternion xQuaternion = Quaternion.AxisAngle(Vector3.up, rotationX * Mathf.Deg2Rad);
			Quaternion yQuaternion = Quaternion.AxisAngle(Vector3.left, rotationY * Mathf.Deg2Rad);

			// Pitch is applied inside the yawed frame, so yaw stays about the starting up axis.
			transform.localRotation = originalRotation * xQuaternion * yQuaternion;
		}
		else if(axes == RotationAxes.MouseX){
			rotationX += Input.GetAxis("Mouse X")* sensitivityX;

			rotationX = ClampAngle(rotationX,minimumX, maximumX);

			Quaternion xQuaternion = Quaternion.AxisAngle(Vector3.up, rotationX * Mathf.Deg2Rad);

			transform.localRotation = originalRotation * xQuaternion;
		}
		else{
			rotationY += Input.GetAxis("Mouse Y")* sensitivityY;

			rotationY = ClampAngle(rotationY,minimumY, maximumY);
			
			Quaternion yQuaternion = Quaternion.AxisAngle(Vector3.left, rotationY * Mathf.Deg2Rad);
			
			transform.localRotation = originalRotation * yQuaternion;
		}
	}


	// Use this for initialization
	void Start () {
		if(GetComponent<Rigidbody>()){
			GetComponent<Rigidbody>().freezeRotation = true;
		}

		// Captured once; any outside change to localRotation is overwritten by the next Update.
		originalRotation = transform.localRotation;


	}
	
	/// <summary>
	/// Wraps by 360 once, then clamps. For example, 370 becomes 10; with limits of -60 to 60, 75 is
	/// clamped to 60.
	/// </summary>
	public static float ClampAngle(float angle, float min, float max){
		if(angle < -360f){
			angle += 360f;
		}
		if(angle > 360f){
			angle -= 360f;
		}
		return Mathf.Clamp(angle, min, max);
	}
}
