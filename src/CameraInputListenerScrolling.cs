/*
 * Moves a camera through a scrolling chase section. StartIt parents the camera to the spike-wall
 * object, starts that object's mover and launches KillingTime, which after short delays triggers
 * the spike-wall starting pieces for the current run and then starts the hero. Update does nothing
 * until StartIt has run; after that it eases the camera's local position and rotation toward a
 * preset pose picked by a set of mode flags. The public ChangeCameraMode methods set those flags
 * from outside, and PittingTime moves from the first pit pose to the second after 1.5 seconds. The
 * poses are tested as an if/else chain, so when several flags are set, the one tested first wins.
 */
using UnityEngine;
using System.Collections;

public class CameraInputListenerScrolling : CameraDisableEnable
{
	//CAMERA MOVEMENT ASPECTS
	float X;
	float Z;
	float Y = 12;

	bool startsRunning;
	public bool isRunning;
	public bool isRunned;

	//TEMPORARY
	float tmpX;
	float tmpY;
	float tmpZ;

	bool isChangingCameraModeToPitMode;
	bool isChangingCameraModeToPitMode2;
	bool isChangingCameraModeToNormalMode;

	Ray ray;
	RaycastHit hit;

	float hitXCorrected;
	float hitZCorrected;
	int colliderYAngle;
	bool canMoveToDestination;
	int layerMask;
	Vector3 arrowMovementPosition;

	GameObject hero;
	Transform heroTransform;
	Transform hatchBottom;

	Coroutine WaitToQuit;

	bool isStarted;

	int runNumber;

	bool xMode;
	bool xMode2;

	/// <summary>
	/// Must be called before Update does anything, because it sets isStarted. It needs scene
	/// objects named "Hero" and "EmptySpikeWallObject". A runNumberParam of 1 picks the first set
	/// of spike-wall pieces, and any other value picks the second set.
	/// </summary>
	public void StartIt (int runNumberParam)
	{
		runNumber = runNumberParam;
		heroTransform = GameObject.Find ("Hero").transform;
		hero = GameObject.Find ("Hero");
		startsRunning = true;
		isRunning = true;
		isStarted = true;

		// After this parenting, the localPosition targets in Update are relative to the spike-wall
		// object, so the camera travels along with it.
		this.transform.parent = GameObject.Find ("EmptySpikeWallObject").transform;
		GameObject.Find ("EmptySpikeWallObject").GetComponent <EmptySpikeWallObjectMover> ().StartIt ();
		StartCoroutine (KillingTime ());
	}

	void Update ()
	{
		if (isStarted) {
			FocusCameraToHero ();

			// startsRunning stays true until KillingTime finishes, so the intro pose (0, 6, -9) is
			// used for about the first 0.75 seconds.
			if (startsRunning) {
				this.transform.localPosition = Vector3.Slerp (this.transform.localPosition, new Vector3 (0, 6, -9), 3 * Time.deltaTime);
				this.transform.rotation = Quaternion.Slerp (this.transform.rotation, Quaternion.Euler (45, 0, 0), 6 * Time.deltaTime);
			} else if (!startsRunning && isRunning) {
				// Default running pose, used only when no mode flag is set. RotateTowards with
				// Time.deltaTime as the step turns at most one degree per second.
				if (!isChangingCameraModeToPitMode && !isChangingCameraModeToPitMode2 && !isChangingCameraModeToNormalMode && !xMode && !xMode2) {
					this.transform.localPosition = Vector3.Slerp (this.transform.localPosition, new Vector3 (0, 8, 0), 3 * Time.deltaTime);
					this.transform.rotation = Quaternion.RotateTowards (this.transform.rotation, Quaternion.Euler (45, 0, 0), Time.deltaTime);
				} else if (isChangingCameraModeToPitMode) {
					this.transform.localPosition = Vector3.Slerp (this.transform.localPosition, new Vector3 (0, 12, -12), 1 * Time.deltaTime);
					this.transform.rotation = Quaternion.Slerp (this.transform.rotation, Quaternion.Euler (30, 0, 0), 1 * Time.deltaTime);
				} else if (isChangingCameraModeToPitMode2) {
					this.transform.localPosition = Vector3.Slerp (this.transform.localPosition, new Vector3 (0, 12, -6), 3 * Time.deltaTime);
					this.transform.rotation = Quaternion.Slerp (this.transform.rotation, Quaternion.Euler (45, 0, 0), 6 * Time.deltaTime);
				} else if (xMode) {
					this.transform.localPosition = Vector3.Slerp (this.transform.localPosition, new Vector3 (0, 8, 0), 0.3f * Time.deltaTime);
					this.transform.rotation = Quaternion.Slerp (this.transform.rotation, Quaternion.Euler (45, 0, 0), 6 * Time.deltaTime);
				} else if (xMode2) {
					this.transform.localPosition = Vector3.Slerp (this.transform.localPosition, new Vector3 (0, 8, 0), 0.3f * Time.deltaTime);
					this.transform.rotation = Quaternion.Slerp (this.transform.rotation, Quaternion.Euler (45, 0, 0), 6 * Time.deltaTime);
				} else if (isChangingCameraModeToNormalMode) {
					this.transform.localPosition = Vector3.Slerp (this.transform.localPosition, new Vector3 (0, 1, 0), 1 * Time.deltaTime);
					this.transform.rotation = Quaternion.Slerp (this.transform.rotation, Quaternion.Euler (30, 0, 0), 3 * Time.deltaTime);
				} 
			}
		}
	}


	IEnumerator BackToStartMenu ()
	{
		yield return new WaitForSeconds (2);
		Application.LoadLevel (0);
	}

	void FocusCameraToHero ()
	{
		// Y is 12 while the first pit mode is active and 8 otherwise. Z is written only while not
		// running, and uses the "TrapEnder" object once isRunned is set.
		if (isRunning) {
			if (!isChangingCameraModeToPitMode) {
				Y = 8;
			} else {
				Y = 12;
			}
		} else if (!isRunned) {
			Z = -23;
		} else {
			Z = GameObject.Find ("TrapEnder").transform.position.z + 4;
		}
	}

	/// <summary>
	/// Snaps the camera in world space to x 0, height 12, and four units past the "TrapEnder"
	/// object on z.
	/// </summary>
	public void FocusCameraToHeroInstantly ()
	{
		X = 0;
		Y = 12;
		Z = GameObject.Find ("TrapEnder").transform.position.z + 4;
		this.transform.position = new Vector3 (X, Y, Z);
	}

	public void ChangeCameraModeToPitMode ()
	{
		StartCoroutine (PittingTime ());
	}

	/// <summary>
	/// Each of these methods clears only the flag before it: pit mode 2, then xMode, then xMode2.
	/// Calling them in that order steps through the poses. Calling them out of order leaves earlier
	/// flags set, and those flags keep priority in Update.
	/// </summary>
	public void ChangeCameraModeToXMode ()
	{
		isChangingCameraModeToPitMode2 = false;
		xMode = true;
	}

	public void ChangeCameraModeToXMode2 ()
	{
		xMode = false;
		xMode2 = true;
	}

	public void ChangeCameraModeToNormalMode ()
	{
		xMode2 = false;
		isChangingCameraModeToNormalMode = true;
	}

	/// <summary>
	/// Timing: after 0.25 s the starting pieces are triggered. After another 0.5 s the hero starts
	/// and the rotation is snapped to 45 degrees, which ends the intro pose.
	/// </summary>
	IEnumerator KillingTime ()
	{
		yield return new WaitForSeconds (.25f);
		GameObject[] go;

		if (runNumber == 1) {
			go = GameObject.FindGameObjectsWithTag ("SpikeWallBeginningPiece");
		} else {
			go = GameObject.FindGameObjectsWithTag ("SpikeWallBeginningPiece2");
		}

		foreach (GameObject fucdk in go) {
			fucdk.GetComponent <SpikeWall> ().TimeToRockAndRollForBeginningPiece ();
		}

		yield return new WaitForSeconds (.5f);
		hero.GetComponent <HeroMovementScrolling> ().YEAHH ();
		transform.rotation = Quaternion.Euler (45, 0, 0);
		startsRunning = false;
	}

	/// <summary>
	/// Keeps the first pit pose for 1.5 s, then switches to the second pit pose.
	/// </summary>
	IEnumerator PittingTime ()
	{
		isChangingCameraModeToPitMode = true;
		yield return new WaitForSeconds (1.5f);
		isChangingCameraModeToPitMode = false;
		isChangingCameraModeToPitMode2 = true;
	}
}
