/*
 * Removes its whole game object from the scene when DestroySelf is called.
 */
using UnityEngine;

public class BearTrapButton : MonoBehaviour {

	public void DestroySelf()
	{
		Destroy(this.gameObject);
	}
}
