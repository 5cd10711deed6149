/*
 * This is a two-stage camera pan. For three seconds the camera eases toward one local pose, then
 * toward a second one, and Skip ends the scene through DogWhisperer's flute ending.
 */
using UnityEngine;
using System.Collections;

public class CameraShowDog2 : MonoBehaviour {

	int phase = 1;

	void Start() {
		StartCoroutine (Phaser());
	}

	void Update() {
		// A Slerp factor of Time.deltaTime closes that fraction of the remaining gap each frame,
		// so the pose approaches its target without a fixed arrival time.
		if (phase == 1) {
			transform.localPosition = Vector3.Slerp (transform.localPosition, new Vector3 (2, 10f, -2), Time.deltaTime);
			transform.localRotation = Quaternion.Slerp (transform.localRotation, Quaternion.Euler (60f, -45f, 0), Time.deltaTime);
		}
		else {
			transform.localPosition = Vector3.Slerp (transform.localPosition, new Vector3 (2f, 6, 8), Time.deltaTime);
			transform.localRotation = Quaternion.Slerp (transform.localRotation, Quaternion.Euler (45f, -135f, 0), Time.deltaTime);
		}
		if (Input.GetButtonDown("Skip")) {
			GameObject.Find("OldSectionDungeonGuardian").GetComponent<DogWhisperer>().EndBeforeEndFlute ();
		}
	}

	IEnumerator Phaser() {
		yield return new WaitForSeconds (3f);
		phase = 2;
	}
}
