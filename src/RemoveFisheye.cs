using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class RemoveFisheye : MonoBehaviour {

	public bool Enableded;
	private Fisheye Fishai;
	// Use this for initialization
	void Start () {
		Fishai = GetComponent<Fisheye> ();
	}
	
	// Update is called once per frame
	void Update () {
		// At 0.1 per second, a strength of 0.3 reaches zero after about 3 seconds, then the effect
		// is removed.
		if (Enableded == true) {
						Fishai.strengthX -= 0.1f * Time.deltaTime;
						Fishai.strengthY -= 0.1f * Time.deltaTime;
						// Only strengthX is checked; strengthY is left wherever it is when the
						// effect is destroyed.
						if (Fishai.strengthX < 0) {
								Destroy (Fishai);
								Enableded = false;
						}
				}
	}
}
