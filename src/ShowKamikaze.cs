/*
 * A camera intro for a kamikaze enemy that starts itself in Start. The camera eases to a low side
 * view, and after one second Spawn creates the enemy from a resource prefab. One second later the
 * camera moves to a higher view, and 2.5 seconds after that End runs unless Skip already called
 * it. End returns control to CameraInputListenerFree, and RealEnder removes the component 1.5
 * seconds later.
 */
using UnityEngine;
using System.Collections;

public class ShowKamikaze : CameraDisableEnable {

	Vector3 Pos1, Pos2;
	Quaternion Rot1, Rot2;
	int phase;
	bool isInActive;

	void Start () {
		EnableCameraEffects ();
		EnableCloseHint ();
		Pos1 = new Vector3 (-5f, 2f, 15.5f);
		Rot1 = Quaternion.Euler (15f, 270f, 0f);
		Pos2 = new Vector3 (-1f, 6f, 20.5f);
		Rot2 = Quaternion.Euler (45f, 180, 0f);
		phase = 1;
		StartCoroutine (Phaser ());
	}

	void Update() {
		// Once End sets isInActive, the camera stops moving and Skip is ignored.
		if (!isInActive) {
			if (phase == 1) {
				transform.position = Vector3.Slerp (transform.position, Pos1, Time.deltaTime * 1f);
				transform.rotation = Quaternion.Slerp (transform.rotation, Rot1, Time.deltaTime * 1f);
			}
			else if (phase == 2) {
				transform.position = Vector3.Slerp (transform.position, Pos2, Time.deltaTime * 3f);
				transform.rotation = Quaternion.Slerp (transform.rotation, Rot2, Time.deltaTime * 3f);
			}
			if (Input.GetButtonDown ("Skip")) {
				End ();
			}
		}
	}

	void Spawn () {
		GameObject go = (GameObject) Instantiate (Resources.Load ("KamikazeFleadStart"));
		go.GetComponent<KamikazeFleadSetup> ().SetLocationAndDirection (new Vector3 (-22, 0, 15.5f), 2);
	}

	IEnumerator Phaser() {
		yield return new WaitForSeconds (1f);
		Spawn ();
		yield return new WaitForSeconds (1f);
		phase = 2;
		yield return new WaitForSeconds (2.5f);
		// This check keeps End from running a second time when Skip already ended the intro.
		if (!isInActive) {
			End ();
		}
	}

	void End () {
		DisableCameraEffects ();
		DisableCloseHint ();
		Camera.main.GetComponent<CameraInputListenerFree> ().enabled = true;
		Camera.main.transform.rotation = Quaternion.Euler (78.75f, 0f, 0f);
		Camera.main.GetComponent<CameraInputListenerFree> ().FocusCameraToHeroInstantly ();
		Camera.main.GetComponent<CameraInputListenerFree> ().Y = 16f;
		isInActive = true;
		StartCoroutine (RealEnder ());
	}

	IEnumerator RealEnder() {
		yield return new WaitForSeconds (1.5f);
		Destroy (Camera.main.GetComponent<ShowKamikaze> ());
	}
}
