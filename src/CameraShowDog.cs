/*
 * Each frame eases the camera toward one fixed local pose. A Skip press ends the scene early
 * through the DogWhisperer on the guardian object.
 */
using UnityEngine;

public class CameraShowDog : MonoBehaviour {

	void Update() {
		transform.localPosition = Vector3.Slerp (transform.localPosition, new Vector3 (-3, 8f, 0), Time.deltaTime * 3f);
		transform.localRotation = Quaternion.Slerp (transform.localRotation, Quaternion.Euler (60f, 30f, 0), Time.deltaTime * 3f);
		if (Input.GetButtonDown("Skip")) {
			GameObject.Find("OldSectionDungeonGuardian").GetComponent<DogWhisperer>().EndBeforeEnd ();
		}
	}
}
