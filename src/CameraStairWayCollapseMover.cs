/*
 * Each frame eases the camera toward local (0, 3, -4) at pitch 60, closing 3 * deltaTime of the
 * gap.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraStairWayCollapseMover : MonoBehaviour {
	private void Update () {
		transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(0f,3f,-4), Time.deltaTime * 3);
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(60f,0,0), Time.deltaTime * 3);
	}
}
