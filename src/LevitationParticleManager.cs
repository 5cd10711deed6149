using UnityEngine;

/// <summary>
/// Levitation particles around the hero on a sci-fi stairway, created from the
/// "LevitationParticle" resource on first access. DESTROYSELF removes them, and the next access
/// creates a fresh one.
/// </summary>
public class LevitationParticleManager : MonoBehaviour {

	private static LevitationParticleManager instance = null;

	public static LevitationParticleManager Instance { get { 
			if (instance == null) {
				GameObject go = (GameObject) Instantiate (Resources.Load("LevitationParticle"));
				instance = go.GetComponent<LevitationParticleManager> ();
			}

			return instance;
		}
	}

	/// <summary>
	/// Puts the particles on the hero and parents them to him, so they ride the stairway along.
	/// </summary>
	public void TransformPosition(){
		Transform hero = GameObject.Find ("Hero").transform;
		transform.position = hero.position;
		transform.parent = hero;
	}

	public void DESTROYSELF(){
		Destroy (gameObject);
	}
}
