/*
 * Lazily spawns the DartHit prefab from Resources on the first Instance read, and lets a dart move
 * that one effect object to its hit point.
 */
using UnityEngine;

public class DartHitManager : MonoBehaviour {

	private static DartHitManager instance = null;

	public static DartHitManager Instance { get { 
			if (instance == null) {
				GameObject go = (GameObject) Instantiate (Resources.Load("DartHit"));
				instance = go.GetComponent<DartHitManager> ();
			}

			return instance;

		}
	}

	public void TranformPosition(Vector3 position){
		transform.position = position;
	}
}
