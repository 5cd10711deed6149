using UnityEngine;
using System.Collections;

public class GhostBridge : MonoBehaviour {

	public bool isShown;
	public Component[] anims;

	//When Matt's spirit enters the trigger box to the bridge, do this:

	void OnTriggerEnter (Collider collision) {
		if (collision.gameObject.name == "ColliderForMatts") {
			StartCoroutine (AbraKadabra ());
			// Turning the trigger off right away stops a second entry from starting another
			// appearance sequence.
			GetComponent<BoxCollider> ().enabled = false;

		}
	}

	//The bridge takes form
	IEnumerator AbraKadabra () {
		anims = GetComponentsInChildren<Animator> ();
		foreach (Animator anim in anims) {

			//Makes its appearance by changing the states of the animators one by one
			
			anim.SetBool("Show", true);
			SoundManager.Instance.PlayGhostBridgeSpawn(anim.gameObject.transform.position);
			
			// Each animator waits a quarter second before the next, so ten pieces take about two
			// and a half seconds to show.
			yield return new WaitForSeconds(0.25f);
		}
	}
}
