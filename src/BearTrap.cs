/*
 * Points the Animation found on this object or its children at Clip during Start, so PlayAnimation
 * replays that clip on demand.
 */
using UnityEngine;

public class BearTrap : MonoBehaviour {

	private Animation bearTrapAnimation;
	public AnimationClip Clip;
	private GameObject hero;

	// Use this for initialization
	void Start () {
		bearTrapAnimation = GetComponentInChildren<Animation>();
		bearTrapAnimation.clip = Clip;
		hero = GameObject.Find("Hero");


	}

	public void PlayAnimation()
	{
		bearTrapAnimation.Play();

	}
}
