using UnityEngine;

public class UpMover : MonoBehaviour {

	
	// Update is called once per frame
	void Update () {
        // Moves upward at a fixed 20 units per second in local space.
        transform.Translate(Vector3.up * 20 * Time.deltaTime);
    }
}
