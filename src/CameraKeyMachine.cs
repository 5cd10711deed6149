/*
 * Plays a short cutscene when a key is put into the key machine. Start triggers the lock animation
 * and sounds, adds a KeyMachine component, marks the key door as opened and starts GoToDoor. The
 * camera eases to the machine pose, and after 3.5 s to the door pose. End runs after another 3.5
 * s, or when "Skip" is pressed, and hands control back to CameraInputListener.
 */
using UnityEngine;
using System.Collections;

public class CameraKeyMachine : CameraDisableEnable
{
	Animator anim;
	Vector3 Loc1;
	Vector3 Loc2;
	bool isAtMachine;
	GameObject LockedDoor;
	GameObject hero;

	void Start ()
	{
		EnableCameraEffects ();
		EnableCloseHint ();
		hero = GameObject.Find ("Hero");
		Loc1 = new Vector3 (-2, 10, -4);
		Loc2 = new Vector3 (-16, 6, -13);
		isAtMachine = true;
		anim = GameObject.Find ("OldSectionLockMechanism (1)").GetComponent <Animator> ();
		anim.SetBool ("PlaceKey", true);
		SoundManager.Instance.PlayKeyMachinePutKey (GameObject.Find ("KeyMachine").transform.position);
		ExitSoundManager.Instance.PlayKeyMachine (GameObject.Find ("KeyMachine").transform.position);
		gameObject.AddComponent <KeyMachine> ();
		// KeyDoorOpened is set at the start, so skipping the cutscene still leaves the door marked
		// as open.
		GameManager.Instance.KeyDoorOpened = true;
		StartCoroutine (GoToDoor ());
	}

	void Update ()
	{
		if (isAtMachine) {
			this.transform.localPosition = Vector3.Slerp (this.transform.localPosition, Loc1, 10 * Time.deltaTime);
			this.transform.rotation = Quaternion.Slerp (this.transform.rotation, Quaternion.Euler (45, 0, 0), Time.deltaTime);
			hero.transform.rotation = Quaternion.Slerp (hero.transform.rotation, Quaternion.Euler (0, 90, 0), 6 * Time.deltaTime);
		} else {
			this.transform.localPosition = Vector3.Slerp (this.transform.localPosition, Loc2, 9 * Time.deltaTime);
			// A yaw of 337.5 is the same as -22.5 degrees.
			this.transform.rotation = Quaternion.Slerp (this.transform.rotation, Quaternion.Euler (45, 337.5f, 0), Time.deltaTime);
		}

		if (Input.GetButtonDown ("Skip")) {
			// End destroys this component, which also stops the pending GoToDoor coroutine.
			End ();
		}
	}

	IEnumerator GoToDoor ()
	{
		yield return new WaitForSeconds (3.5f);
		isAtMachine = false;
		yield return new WaitForSeconds (3.5f);
		End ();
	}

	void End ()
	{
		DisableCloseHint ();
		DisableCameraEffects ();
		GetComponent<CameraInputListener> ().enabled = true;
		GetComponent<CameraInputListener> ().FocusCameraToHeroInstantly ();
		// FocusCameraToHeroInstantly only sets the position, so the rotation is set here
		// afterwards.
		transform.rotation = Quaternion.Euler (78.75f, 0, 0);
		Destroy (GetComponent<CameraKeyMachine> ());
	}
}
