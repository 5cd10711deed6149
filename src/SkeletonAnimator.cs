/*
 * Finds the object named skeletontophat and plays Idle on it. Every 2.5 seconds it then
 * cross-fades over half a second to whichever of Idle and Idle2 is not current.
 */
using UnityEngine;
using System.Collections;

public class SkeletonAnimator : MonoBehaviour {

	private Animation skelluAnimation;
	public AnimationClip Idle;
	public AnimationClip Idle2;
	private GameObject skellu;

	// Use this for initialization
	void Start () {
		skellu = GameObject.Find ("skeletontophat");
		skelluAnimation = skellu.GetComponent<Animation> ();
		skelluAnimation.clip = Idle;
		skelluAnimation.Play (skelluAnimation.clip.name);
		StartCoroutine (ClipLoop ());

	}

	IEnumerator ClipLoop()
	{
		yield return new WaitForSeconds(2.5f);
		// Any clip other than Idle, including Idle2, switches back to Idle.
		if (skelluAnimation.clip == Idle) {
						skelluAnimation.clip = Idle2;

				} else {
						skelluAnimation.clip = Idle;
				}
		skelluAnimation.CrossFade (skelluAnimation.clip.name, 0.5f);
		StartCoroutine (ClipLoop ());

	}
}
