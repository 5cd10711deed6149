using UnityEngine;

/// <summary>
/// Empty behaviour; only its presence on an object matters.
/// </summary>
public class MonkeyYes : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
