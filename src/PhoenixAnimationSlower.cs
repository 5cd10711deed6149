using UnityEngine;

public class PhoenixAnimationSlower : MonoBehaviour {public Animation anim;
	// Use this for initialization
	void Start () {
			// Quarter speed: a 4 second clip plays over 16 seconds.
			anim ["phoenix ani"].speed = 0.25f;
	}

}
