/*
 * Each frame eases the camera toward a fixed world pose, and it never stops or disables itself.
 */
using UnityEngine;

public class CameraZoomEscapePlan : MonoBehaviour {
	void Update() {
		transform.position = Vector3.Slerp (transform.position, new Vector3 (2, 6, 0), Time.deltaTime * 3);
		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (60, 270, 0), Time.deltaTime * 3);
	}
}
