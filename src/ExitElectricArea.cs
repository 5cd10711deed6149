/*
 * Clears the shared electric-area flag when ColliderForMatts enters this trigger.
 */
using UnityEngine;

public class ExitElectricArea : MonoBehaviour
{
	private void OnTriggerEnter(Collider collision)
	{
		if(collision.gameObject.name == "ColliderForMatts")
		{
			TemporaryManager.Instance.IsAtElectricArea = false;
		}
	}
}
