/*
 * Turns this object toward one of four fixed headings and, when asked, plays the hero's Use
 * animation once before returning to a random idle. spinToSpin starts the turn. Pressing Down,
 * Right, Up or Left while no close hint is showing ends both the turn and the wait for the Use
 * animation.
 */
using UnityEngine;
using System.Collections;

public class Spinner : MonoBehaviour {

	//Spinner gets the hero hunk to spin into whatever direction he's supposed to us whatever mechanism.

  	bool spinning;
		public bool IsUsing;
  	Animation heroAnimation;
   		public AnimationClip Use;
  	int spinDirection;
  	Coroutine co;

	// Use this for initialization
	void Start () {
			heroAnimation = GameObject.Find ("HeroMesh").GetComponent<Animation>();
   		}
	
	// Update is called once per frame
	void Update () {

		if (spinning) {

			if (spinDirection == 1) {

				// A factor of 6 × deltaTime covers about a tenth of the remaining angle per frame
				// at 60 frames per second, and spinning stays true until input clears it.
				// Direction 1 faces yaw 0, 2 faces 180, 3 faces 90 and 4 faces 270; any other
				// number leaves the rotation alone.
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (0, 0, 0), 6 * Time.deltaTime);

			} else if (spinDirection == 2) {

				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (0, 180, 0), 6 * Time.deltaTime);

			} else if (spinDirection ==3) {

				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (0, 90, 0), 6 * Time.deltaTime);

			} else if (spinDirection == 4) {
				
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (0, 270, 0), 6 * Time.deltaTime);
				
			}

		}

		//STOPPPP. IN THE NAME OF THE LAW.
		if (Input.GetButtonDown ("Down") || Input.GetButtonDown ("Right")  || Input.GetButtonDown ("Up")  || Input.GetButtonDown ("Left")) {

				if (spinning && !GameManager.Instance.CloseHintEnabled) {

						spinning = false;
						StopUsing ();

				}
			
		}

	}

	public void spinToSpin (int direction, bool animate)
	{
		if (animate) {

						GetComponent<HeroAnimationController> ().KillCoroutines ();

						// The IsUsing check stops a second call during the animation from
						// restarting it.
						if (IsUsing == false)
								UseSomething ();
			
				}

			
  		spinDirection = direction;

  		spinning = true;

	}



 	void UseSomething ()
 	{
		IsUsing = true;

 		heroAnimation.clip = Use;
 		heroAnimation.CrossFade(heroAnimation.clip.name,.25f);
 		co = StartCoroutine (PlayUse ());
		

 	}

 	public IEnumerator PlayUse ()
 	{
 		// Waits the clip's full length, then StopUsingNice clears IsUsing and starts an idle
 		// animation. StopUsing stops this wait first, so an interrupted use does not switch to
 		// idle later.
 		yield return new WaitForSeconds (heroAnimation.clip.length);

 		StopUsingNice ();

 	}

	public void StopUsing ()
	{
		IsUsing = false;

		if (co != null) {
			StopCoroutine (co);
		}

	}
 
 	void StopUsingNice ()
 	{

	IsUsing = false;

 	GetComponent<HeroAnimationController> ().KillCoroutines ();
 	GetComponent<HeroAnimationController> ().PlayRandomIdleAnimation(true);
 
  }

}
