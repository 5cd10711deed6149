using UnityEngine;

public class SpaceShipFall : MonoBehaviour {

	// Use this for initialization
	void Start () {
		SoundManager.Instance.PlaySpaceshipFall (transform.position);
	}
	
	// Update is called once per frame
	void Update () {
		// Moves down 50 units per second in local space, with no stop.
		transform.Translate(Vector3.down * 50f * Time.deltaTime);
	}
}
