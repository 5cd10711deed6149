/*
 * Runs the same hatch camera sequence, aimed at "HatchBottomFAKE". Start marks the dungeon as
 * failed and plays the fake-end sound. End only resets the checkpoint and typing flags and loads
 * NextLevel's scene: it destroys no managers, sets no completion flag and does not save.
 */
using UnityEngine;
using System.Collections;

public class CameraLevelEndFAKE : CameraDisableEnable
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
		// Needs DungeonManager.Instance to exist when this component starts.
		DungeonManager.Instance.DungeonIsFailed = true;
		parentY = transform.parent.transform.position.y;

		hatchBottom = GameObject.Find ("HatchBottomFAKE").transform;
		X = hatchBottom.position.x;
		Z = hatchBottom.position.z;

		// Same yaw rounding as the hatch sequence. A yaw that is not 0, 90 or 180 shifts X by
		// +0.5, and during the first phase the rotation changes only for 0, 90, 180 or 270.
		hatchBottomYRotation = Mathf.RoundToInt(hatchBottom.rotation.eulerAngles.y) % 360;
		if (hatchBottomYRotation == 0) {
			Z -= .5f;
		} else if (hatchBottomYRotation == 90) {
			X -= .5f;
		} else if (hatchBottomYRotation == 180) {
			Z += .5f;
		} else {
			X += .5f;
		}

		SoundManager2D.Instance.PlayLevelEndFAKE ();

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
			transform.position = Vector3.Lerp (transform.position, new Vector3 (X, parentY - 6, Z), .1f * Time.deltaTime);
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (90, hatchBottomYRotation, 0), 25 * Time.deltaTime);
		} 
	}

	/// <summary>
	/// Same timing of a 1.5 s approach followed by a 1 s fade, but the music is never faded here.
	/// </summary>
	IEnumerator GoToNextLevel ()
	{
		yield return new WaitForSeconds (1.5f);
		isNormalizing = false;	
		anim.SetBool ("FadeBlack", true);
		yield return new WaitForSeconds (1);
		End ();
	}

	/// <summary>
	/// The loaded scene comes from the NextLevel component on "HatchBottomFAKE", which must be
	/// present.
	/// </summary>
	void End ()
	{
		GameManager.Instance.CheckpointIsChecked = false;
		GameManager.Instance.NeedToTypeText = true;
		Application.LoadLevel (GameObject.Find ("HatchBottomFAKE").GetComponent <NextLevel> ().LevelName);
	}
}
