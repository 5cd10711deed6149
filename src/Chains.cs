/*
 * Plays the chain sound at this object's position whenever an object named "Hero" enters its
 * trigger.
 */
using UnityEngine;

public class Chains : MonoBehaviour {

	void OnTriggerEnter(Collider collision){
		if (collision.gameObject.name == "Hero") {

			SoundManager.Instance.PlayChains(this.transform.position);

		}

	}
}
