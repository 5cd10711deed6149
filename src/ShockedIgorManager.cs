using UnityEngine;

/// <summary>
/// The electrocuted-hero model, created from the "ShockedIgor" resource on first access, so the
/// callers find it as "ShockedIgor(Clone)" and turn it themselves.
/// </summary>
public class ShockedIgorManager : MonoBehaviour {

	private static ShockedIgorManager instance = null;

	public static ShockedIgorManager Instance { get { 
			if (instance == null) {
				GameObject go = (GameObject) Instantiate (Resources.Load("ShockedIgor"));
				instance = go.GetComponent<ShockedIgorManager> ();
			}

			return instance;
		}
	}

	public void TranformPosition(Vector3 position){
		transform.position = position;
	}
}
