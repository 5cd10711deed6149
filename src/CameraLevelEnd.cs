/*
 * Runs the end-of-level camera sequence. Start finds "HatchBottom", shifts the target half a unit
 * based on the hatch's yaw, plays the end sound, removes the normal camera listeners and starts
 * GoToNextLevel. Update first moves the camera to 8 units above its parent's height over the
 * hatch, looking straight down. After 1.5 s it sinks the camera toward 6 units below while the UI
 * fades to black. One second later End clears checkpoint state, destroys the manager objects found
 * by name, marks the finished level by scene name, saves, and loads the scene named by the hatch's
 * NextLevel.
 */
using UnityEngine;
using System.Collections;

public class CameraLevelEnd : CameraDisableEnable
{
	Transform hatchBottom;

	float X;
	float Z;
	int hatchBottomYRotation;

	Animator anim;

	float parentY;

	bool isNormalizing = true;

	int fadeOutStartHash = Animator.StringToHash ("FadeOutStart");
	int fadeOutCompleteHash = Animator.StringToHash ("FadeOutComplete");

	void Start ()
	{
		// The parent's height is read only once, so later movement of the parent does not move the
		// targets.
		parentY = transform.parent.transform.position.y;

		hatchBottom = GameObject.Find ("HatchBottom").transform;
		X = hatchBottom.position.x;
		Z = hatchBottom.position.z;

		// Rounded to a whole degree, so only yaws of 0, 90 or 180 match the first three
		// cases; any other value is treated as 270.
		hatchBottomYRotation = Mathf.RoundToInt(hatchBottom.rotation.eulerAngles.y) % 360;
		// Example: a yaw of 89.6 rounds to 90 and shifts X by -0.5. A yaw of 45 falls through to
		// the last case and shifts X by +0.5.
		if (hatchBottomYRotation == 0) {
			Z -= .5f;
		} else if (hatchBottomYRotation == 90) {
			X -= .5f;
		} else if (hatchBottomYRotation == 180) {
			Z += .5f;
		} else {
			X += .5f;
		}

		SoundManager2D.Instance.PlayLevelEnd ();

		// Both listener types are removed if present, leaving this component's Update to place the
		// camera.
		if (GetComponent<CameraInputListener> () != null) {
			Destroy (GetComponent<CameraInputListener> ());
		} 
		if (GetComponent<CameraInputListenerFree> () != null) {
			Destroy (GetComponent<CameraInputListenerFree> ());
		}

		anim = GameObject.Find ("UI_Canvas").GetComponent <Animator> ();
		StartCoroutine (GoToNextLevel ());
	}

	void Update ()
	{
		if (isNormalizing) {
			transform.position = Vector3.MoveTowards (transform.position, new Vector3 (X, parentY + 8, Z), 25 * Time.deltaTime);

			// Rotation rates are 3, 6 or 9 depending on the yaw. For a yaw such as 45, no branch
			// matches, so the rotation is left unchanged until the second phase.
			if (hatchBottomYRotation == 0) {
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (90, hatchBottomYRotation, 0), 3 * Time.deltaTime);
			} 
			else if (hatchBottomYRotation == 90 || hatchBottomYRotation == 270) {
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (90, hatchBottomYRotation, 0), 6 * Time.deltaTime);
			} 
			else if (hatchBottomYRotation == 180) {
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (90, hatchBottomYRotation, 0), 9 * Time.deltaTime);
			} 
		} else {
			// At 60 fps the Lerp factor is about 0.0017 per frame, so during the one second before
			// loading the camera covers only about a tenth of the way down.
			transform.position = Vector3.Lerp (transform.position, new Vector3 (X, parentY - 6, Z), .1f * Time.deltaTime);
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (90, hatchBottomYRotation, 0), 25 * Time.deltaTime);
		} 
	}

	IEnumerator GoToNextLevel ()
	{
		if (GameObject.Find ("HatchBottom").GetComponent <NextLevel> ().ChangeMusic) {
			MusicManager.Instance.StartFadingVolume ();
		} 

		yield return new WaitForSeconds (1.5f);
		isNormalizing = false;	
		anim.SetBool ("FadeBlack", true);
		yield return new WaitForSeconds (1);
		End ();
	}

	void End ()
	{
		GameManager.Instance.CheckpointIsChecked = false;
		GameManager.Instance.NeedToTypeText = true;
		if (GameObject.Find ("ElectricSwitches") != null) {
			Destroy (ElectricSwitches.Instance.gameObject);
		}
		if (GameObject.Find ("TNTMachineManager") != null) {
			Destroy (TNTMachineManager.Instance.gameObject);
		}
		if (GameObject.Find ("DungeonManager") != null) {
			Destroy (DungeonManager.Instance.gameObject);
		}
		if (GameObject.Find ("TemporaryManager") != null) {
			Destroy (TemporaryManager.Instance.gameObject);
		}

		// The "Dungeon" scene sets Level6Complete. A scene name not listed sets no flag, but the
		// game is still saved.
		if (Application.loadedLevelName == "Master Level 1") {
			GameManager.Instance.Level1Complete = true;
		} else if (Application.loadedLevelName == "Master Level 2") {
			GameManager.Instance.Level2Complete = true;
		} else if (Application.loadedLevelName == "Master Level 3") {
			GameManager.Instance.Level3Complete = true;
		} else if (Application.loadedLevelName == "Master Level 4") {
			GameManager.Instance.Level4Complete = true;
		} else if (Application.loadedLevelName == "Master Level 5") {
			GameManager.Instance.Level5Complete = true;
		} else if (Application.loadedLevelName == "Dungeon") {
			GameManager.Instance.Level6Complete = true;
		} else if (Application.loadedLevelName == "Master Level 7") {
			GameManager.Instance.Level7Complete = true;
		} else if (Application.loadedLevelName == "Master Level 8") {
			GameManager.Instance.Level8Complete = true;
		} else if (Application.loadedLevelName == "Master Level 9") {
			GameManager.Instance.Level9Complete = true;
		} 

		SaveAndLoad.SaveGame ();
		Application.LoadLevel (GameObject.Find ("HatchBottom").GetComponent <NextLevel> ().LevelName);
	}
}
