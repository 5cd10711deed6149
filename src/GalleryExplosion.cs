/*
 * After TriggerExplosion, waits one scaled second, then shakes the main camera and plays the
 * explosion sound at a fixed world position.
 */
using UnityEngine;
using System.Collections;

public class GalleryExplosion : MonoBehaviour {

	public void TriggerExplosion(){
		StartCoroutine(Explodex());
	}

	IEnumerator Explodex(){
		yield return new WaitForSeconds(1f);
		Camera.main.GetComponent<CameraShake>().Shake(0.25f, 1f);
		EXPLOSIONSoundManager.Instance.PlayEXPLOSION(new Vector3(15f, 9f, -16f));
	}
}
