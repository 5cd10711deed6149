using UnityEngine;
using System.Collections;

/// <summary>
/// Gun-smoke puff, created from the "GunSmoke" resource on first access (the fail cameras look for
/// "GunSmoke(Clone)"). Each call moves it and lets its particle systems emit briefly.
/// </summary>
public class GunSmokeManager : MonoBehaviour {

	private static GunSmokeManager instance = null;
	private Coroutine co;

	public static GunSmokeManager Instance { get { 
			if (instance == null) {
				GameObject go = (GameObject) Instantiate (Resources.Load("GunSmoke"));
				instance = go.GetComponent<GunSmokeManager> ();
			}

			return instance;
		}
	}

	public void TranformPosition(Vector3 position, Quaternion rotation){
		transform.position = position;
		transform.rotation = rotation;
		// A puff that is still emitting is cut short and started again at the new place.
		if (co != null) {
			StopCoroutine (co);
		}
		co = StartCoroutine (Puff ());
	}

	private IEnumerator Puff(){
		foreach (ParticleSystem item in GetComponentsInChildren<ParticleSystem> ()) {
			item.enableEmission = true;
		}
		yield return new WaitForSeconds (0.25f);
		foreach (ParticleSystem item in GetComponentsInChildren<ParticleSystem> ()) {
			item.enableEmission = false;
		}
	}
}
