using UnityEngine;

public class DoorLightFalser : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Sets the door light animator to its offline state as soon as the scene starts.
        GetComponent<Animator>().SetBool("Offline", true);
	}

}
