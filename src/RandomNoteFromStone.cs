/*
 * Moves a note in front of the camera when it is picked up, and later lifts it away and destroys
 * it. NonTriggerEnter hides the skull's dialog and turns off the free and level camera listeners.
 * It then parents the note to the main camera and adds a CameraInputListenerPaper, which it hands
 * this object. Update then eases the note toward a fixed local offset and tilt each frame.
 * DestroySelf turns the free listener back on and starts a coroutine that makes Update lift the
 * note, then destroys it after one second.
 */
using UnityEngine;
using System.Collections;

public class RandomNoteFromStone : MonoBehaviour {
	private float endX;
	private float endY;
	private float endZ;
	private Vector3 paperBeingShowedToCamera;
	private bool isAtCamera;
	private bool isDestroying;
	private GameObject hero;

	public bool canYouPictIt;

	// Use this for initialization
	void Start () {
		hero = GameObject.Find ("Hero");
	}
	
	// Update is called once per frame
	void Update () {
		if (isAtCamera) {
			// A Slerp factor of 10 × deltaTime closes a share of the remaining gap each frame,
			// about 0.17 of it at 60 fps, so the note slows as it nears the offset.
			transform.localPosition = Vector3.Slerp (transform.localPosition, paperBeingShowedToCamera, 10 * Time.deltaTime);
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (50f, 20f, 172.5f), 5 * Time.deltaTime);
		}
		if (isDestroying) {
			// The target is two units above the viewing offset in camera space, so the note slides
			// up out of view before it is destroyed.
			transform.localPosition = Vector3.Slerp (transform.localPosition, paperBeingShowedToCamera + (Vector3.up * 2), 15 * Time.deltaTime);
		}
	}

	public int NoteNumber;
	GameObject[] NoteObjects;

	public void NonTriggerEnter () {
		// This guard makes repeat calls do nothing while the note is already shown.
		if (isAtCamera == false) {
			GameObject.Find ("GraveyardGhostlySkull").transform.FindChild ("DialogCanvas").GetComponent<Animator>().SetBool ("Off", true);
			GameObject.Find ("GraveyardGhostlySkull").transform.FindChild ("DialogCanvas").GetComponent<Animator>().SetBool ("On", false);

			GameObject.Find ("Main Camera").GetComponent<CameraInputListenerFree> ().enabled = false;

			NoteObjects = GameObject.FindGameObjectsWithTag("Respawn");

			foreach (GameObject _Note in NoteObjects) {
				// Only tagged objects under this note are moved to layer 12; others with the same
				// tag elsewhere in the scene are left alone.
				if (_Note.transform.IsChildOf (this.gameObject.transform) == true) {
					_Note.layer = 12;
				}
			}

			
			// After this parenting, localPosition is relative to the camera, so the note stays in
			// view while the camera moves.
			transform.parent = Camera.main.transform;
			endX = -0.2f;
			endY = 0.02f;
			endZ = 0.5f;
			paperBeingShowedToCamera = new Vector3 (endX, endY, endZ);


			//Disable omnipresent camera
			Camera.main.GetComponent<CameraInputListenerFree>().upPressedMovement = false;
			Camera.main.GetComponent<CameraInputListenerFree>().downPressedMovement = false;
			Camera.main.GetComponent<CameraInputListenerFree>().rightPressedMovement = false;
			Camera.main.GetComponent<CameraInputListenerFree>().leftPressedMovement = false;

			// The level uses either CameraInputListener or CameraInputListenerScrolling, and
			// whichever one is found is turned off.
			if (Camera.main.GetComponent<CameraInputListener> () != null) {
				Camera.main.GetComponent<CameraInputListener> ().enabled = false;
			}
			else {
				Camera.main.GetComponent<CameraInputListenerScrolling> ().enabled = false;
			}

			Camera.main.gameObject.AddComponent<CameraInputListenerPaper> ();
			Camera.main.gameObject.GetComponent<CameraInputListenerPaper>().SendGameobjectInformation (this.gameObject);

			SoundManager2D.Instance.PlayPaper ();
			isAtCamera = true;
		}

	}

	IEnumerator DestroySelfCoroutine () {
		// Clearing isAtCamera stops the approach Slerp, so the two targets in Update do not pull
		// against each other.
		isAtCamera = false;
		isDestroying = true;

		yield return new WaitForSeconds (1.0f);
		Destroy (this.gameObject);
	}
	public void DestroySelf () {
		GameObject.Find ("Main Camera").GetComponent<CameraInputListenerFree> ().enabled = true;
		StartCoroutine (DestroySelfCoroutine ());
	}

}
