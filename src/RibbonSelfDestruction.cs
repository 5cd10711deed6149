using UnityEngine;

public class RibbonSelfDestruction : MonoBehaviour {

	//YOU CAN BE DESTROYED YAY!!!

	//MONO
	public void selfDestruction ()
	{
		// Destroys the whole object, not just this component.
		Destroy(gameObject);
	}
}
