using UnityEngine;

public class HatchParticleSystem : MonoBehaviour
{
	public bool EmitsWhenLevelStarts;
	ParticleSystem system;

	// Use this for initialization
	void Start()
	{
		// Get the system and disable it
		system = (ParticleSystem)gameObject.GetComponent("ParticleSystem");
	
		if(!EmitsWhenLevelStarts)
		{
			// Emission is turned off in Start; StartEmitting later turns it back on.
			system.enableEmission = false;
		}
		else
		{
			// A level whose hatch emits from the start counts as already opened.
			GameManager.Instance.HatchOpened = true;
		}
	}

	public void StartEmitting()
	{
		system.enableEmission = true;
	}
}
