/*
 * Shakes the object by moving its local position to a random point within a sphere of radius
 * amount around the saved start each frame, restoring it when duration seconds pass.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

class CameraShake : MonoBehaviour {
	
	private Vector3 originalPos;
	
	public void Shake(float duration, float amount){
		// Saved before the coroutine starts; a shake begun during another shake saves the already
		// displaced position.
		originalPos = transform.localPosition;
		StartCoroutine (cShake (duration, amount));
	}
	
	public IEnumerator cShake(float duration, float amount) {
		float endTime = Time.time + duration;
		
		while (Time.time < endTime) {
			transform.localPosition = originalPos + Random.insideUnitSphere * amount;
			
			duration -= Time.deltaTime;
			
			yield return null;
		}
		
		transform.localPosition = originalPos;
	}	

}
