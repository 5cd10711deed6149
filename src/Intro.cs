using UnityEngine;
using System.Collections;

/// <summary>
/// Intro screen: either button plays the GameStart animation, then loads the next scene or quits
/// after one second.
/// </summary>
public class Intro : MonoBehaviour {
	private Animator anim; // Reference to the animator component.
	private int endHash = Animator.StringToHash("GameStart"); // Hash of the "GameStart" trigger parameter.


	void Start ()
	{
		// Set up reference.
		anim = GetComponent <Animator> ();
		// Cursor stays hidden from here on; this script never shows it again.
		Cursor.visible=false;
	}


	void Update ()
	{
		// Holding no guard, repeated presses within the second start extra coroutines and load or
		// quit more than once.
		if (Input.GetButtonDown ("Start") || Input.GetButtonDown ("Fire1"))
		{
			// Set the trigger parameter of the animator.
			anim.SetTrigger(endHash);
			StartCoroutine (StartGame());
		}
		if (Input.GetButtonDown ("Quit"))
		{
			// Set the trigger parameter of the animator.
			anim.SetTrigger(endHash);
			StartCoroutine (EndGame());
		}
	}


	IEnumerator StartGame()
	{
		yield return new WaitForSeconds(1f);
		// Loads the scene after this one in build order.
		Application.LoadLevel(Application.loadedLevel+1);
	}
	IEnumerator EndGame()
	{
		yield return new WaitForSeconds(1f);
		Application.Quit ();
	}
}
