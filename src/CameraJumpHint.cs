/*
 * Shows the jump hint images while levelling the hero's rotation. When "Skip" is pressed it hides
 * the images, enables CameraInputListener and removes itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraJumpHint : CameraDisableEnable
{
	GameObject hero;
	Quaternion lookRotation;

	void Start ()
	{
		EnableJumpButtons ();
		MusicManager.Instance.PlayMusic ("Empty");
		hero = GameObject.Find ("Hero");
	}

	void Update ()
	{
		// Keeps the hero's x and z euler angles and eases its yaw toward 0 at rate 10.
		lookRotation = Quaternion.Euler (hero.transform.rotation.eulerAngles.x, 0, hero.transform.rotation.eulerAngles.z);
		hero.transform.rotation = Quaternion.Slerp (hero.transform.rotation, lookRotation, Time.deltaTime * 10);

		if (Input.GetButtonDown ("Skip")) {
			DisableJumpButtons ();
			GetComponent<CameraInputListener> ().enabled = true;
			// Removing this component stops this Update, so the hint can only be dismissed once.
			Destroy (GetComponent<CameraJumpHint> ());
		}
	}

	void EnableJumpButtons ()
	{
		EnableCloseHint ();
		GameObject.Find ("JumpHintBackground").GetComponent<Image> ().enabled = true;
		GameObject.Find ("JumpHintBackground2").GetComponent<Image> ().enabled = true;
		GameObject.Find ("JumpHint").GetComponent<Image> ().enabled = true;
	}

	void DisableJumpButtons ()
	{
		DisableCloseHint ();
		GameObject.Find ("JumpHintBackground").GetComponent<Image> ().enabled = false;
		GameObject.Find ("JumpHintBackground2").GetComponent<Image> ().enabled = false;
		GameObject.Find ("JumpHint").GetComponent<Image> ().enabled = false;
	}
}
