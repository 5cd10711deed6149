/*
 * Loops a sleeping animal with no end. PlaySleeping plays the sleep animation and snore a random
 * number of times, three seconds each, with the sleep particles on. PlayWaking then plays the wake
 * animation once with five staggered sounds and hands back to PlaySleeping, each coroutine
 * starting the next.
 */
using UnityEngine;
using System.Collections;

public class M3_Gorilla : MonoBehaviour {

	public Animator anim;
	public AudioSource audioS;
	public AudioClip sleeping;
	public AudioClip wakingUp1;
	public AudioClip wakingUp2;
	public AudioClip wakingUp3;
	public AudioClip wakingUp4;
	public AudioClip wakingUp5;

	private float anim01Lenght = 3;
	private float anim02Lenght = 7.666f;

	private float wakingDelay02 = 1;
	private float wakingDelay03 = 2.5f;
	private float wakingDelay04 = 3;
	private float wakingDelay05 = 6.5f;

	public int minSleeps = 2;
	public int maxSleeps = 8;

	void Start(){
		anim = gameObject.GetComponent<Animator>();
		audioS = gameObject.GetComponent<AudioSource>();
		// The integer form of Random.Range excludes the maximum, so with the defaults of 2 and 8
		// the gorilla sleeps 2 to 7 times, which is 6 to 21 seconds.
		StartCoroutine(PlaySleeping(Random.Range(minSleeps, maxSleeps)));
	}

	IEnumerator PlaySleeping(int n){
		GameObject.Find("SleepParticle").GetComponent<ParticleSystem>().enableEmission = true;
		while (n > 0) {
			// Restarts the state from time 0, so each loop replays the sleep animation in full.
			anim.Play("Sleeping", 0, 0);
			audioS.clip = sleeping;
			audioS.Play();
			n--;
			yield return new WaitForSeconds(anim01Lenght);
		}
		Debug.Log("Sleeping animations played.");
		StartCoroutine(PlayWaking(1, anim02Lenght));
	}

	IEnumerator PlayWaking(int n, float time){
		GameObject.Find("SleepParticle").GetComponent<ParticleSystem>().enableEmission = false;
		while (n > 0) {
			anim.Play("Waking", 0, 0);
			audioS.clip = wakingUp1;
			audioS.Play();
			n--;
			// Every delayed clip takes over the single AudioSource and cuts off the one before it;
			// the sounds start at 0, 1, 2.5, 3 and 6.5 s within the 7.666 s wake.
			StartCoroutine(PlayAfterTime(wakingUp2, wakingDelay02));
			StartCoroutine(PlayAfterTime(wakingUp3, wakingDelay03));
			StartCoroutine(PlayAfterTime(wakingUp4, wakingDelay04));
			StartCoroutine(PlayAfterTime(wakingUp5, wakingDelay05));
			yield return new WaitForSeconds(time);
		}
		StartCoroutine(PlaySleeping(Random.Range(minSleeps, maxSleeps)));
	}

	public IEnumerator PlayAfterTime(AudioClip clip, float delayInSecs){
		yield return new WaitForSeconds(delayInSecs);
		audioS.clip = clip;
		audioS.Play();
	}

}
