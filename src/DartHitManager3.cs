/*
 * Lazily spawns the DartHit3 prefab on the first Instance read, and lets the third dart type place
 * that effect at its hit point.
 */
using UnityEngine;

public class DartHitManager3 : MonoBehaviour {

	private static DartHitManager3 instance = null;

	public static DartHitManager3 Instance { get { 
			if (instance == null) {
				GameObject go = (GameObject) Instantiate (Resources.Load("DartHit3"));
				instance = go.GetComponent<DartHitManager3> ();
			}

			return instance;

		}
	}

	public void TranformPosition(Vector3 position){
		transform.position = position;
	}
}
