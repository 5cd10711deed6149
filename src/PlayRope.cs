/*
 * Plays a rope sound at the hero when ColliderForMatts enters, then waits a random 1–3 seconds.
 */
using UnityEngine;
using System.Collections;

public class PlayRope : MonoBehaviour {

	bool canPlayRope;
	Transform hero;

	void Start () {
		hero = GameObject.Find ("Hero").transform;
		StartCoroutine (CoolDown ());
	}

	void OnTriggerEnter (Collider collision) {
		if(collision.gameObject.name == "ColliderForMatts" && canPlayRope) {
			SoundManager.Instance.PlayRope(hero.position);
			StartCoroutine(CoolDown());
		}
	}

	IEnumerator CoolDown () {
		canPlayRope = false;
		// Random.Range with floats can return either bound.
		yield return new WaitForSeconds (Random.Range (1f, 3f));
		canPlayRope = true;
	}
}
