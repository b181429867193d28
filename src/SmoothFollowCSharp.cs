using UnityEngine;


/// <summary>
/// Follows the playerControl-tagged object from a fixed distance behind, damping only its yaw and
/// height.
/// </summary>
[AddComponentMenu("Camera-Control/Smooth Follow CSharp")]
public class SmoothFollowCSharp : MonoBehaviour
{

    Transform target;
    public float distance = 10.0f;
    public float height = 5.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
    public bool ispause;

    void Start()
    {

        // The target is looked up once. Without a tagged object this throws, and a later spawned
        // one is never picked up.
        target = GameObject.FindGameObjectWithTag("playerControl").transform;

    }

    /// <summary>
    /// LateUpdate, so the camera moves after the target has moved this frame.
    /// </summary>
    void LateUpdate()
    {
        if (!target || ispause)
            return;

        // Calculate the current rotation angles
        var wantedRotationAngle = target.eulerAngles.y;
        var wantedHeight = target.position.y + height;
        var currentRotationAngle = transform.eulerAngles.y;
        var currentHeight = transform.position.y;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = target.position;
        // Only yaw is damped; the x-z position snaps to the target each frame at exactly distance
        // behind.
        transform.position -= currentRotation * Vector3.forward * distance;

        // Set the height of the camera
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

        // Always look at the target
        transform.LookAt(target);
    }
}
