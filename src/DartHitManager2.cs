/*
 * Lazily spawns the DartHit2 prefab on the first Instance read, and lets the second dart type
 * place that effect at its hit point.
 */
using UnityEngine;

public class DartHitManager2 : MonoBehaviour {

	private static DartHitManager2 instance = null;

	public static DartHitManager2 Instance { get { 
			if (instance == null) {
				GameObject go = (GameObject) Instantiate (Resources.Load("DartHit2"));
				instance = go.GetComponent<DartHitManager2> ();
			}

			return instance;

		}
	}

	public void TranformPosition(Vector3 position){
		transform.position = position;
	}
}
