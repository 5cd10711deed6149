/*
 * Clears the UI fade, moves the camera toward (-6, 1, 7) at one unit per second, and quits the
 * application when "Start" is pressed.
 */
using UnityEngine;

public class CameraLevel7MovementForPresentation : MonoBehaviour
{
	Animator anim;

	void Start ()
	{
		anim = GameObject.Find ("UI_Canvas").GetComponent <Animator> ();

		anim.SetBool ("FadeBlack", false);
	}

	void Update ()
	{
		transform.position = Vector3.MoveTowards (transform.position, new Vector3 (-6, 1, 7), Time.deltaTime);
		if (Input.GetButtonDown ("Start")) {
			Application.Quit ();
		}
	}
}
