/*
 * While the left button is held, places this object under the cursor, 12 units in front of the
 * main camera.
 */
using UnityEngine;

public class mouseFollowScript : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButton (0)) {
			Vector3 fromInputToScene = Input.mousePosition;
			fromInputToScene.z = 12;
			Vector3 posInScene = Camera.main.ScreenToWorldPoint (fromInputToScene);
			transform.position = posInScene;
		}

	}
}
