/*
 * A simpler turn: spinToSpin eases this object toward yaw 0 each frame until Down, Right or Left
 * is pressed. Up does not stop it, and no animation is played.
 */
using UnityEngine;

public class Spinner2 : MonoBehaviour {

	//(Granted, another spinner)
	
	bool spinning;
	Coroutine co;



	// Update is called once per frame
	void Update () {
		
		if (spinning) {

			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (0, 0, 0), 6 * Time.deltaTime);
		
			
		}
		
		//STOPPPPPPP

		if (Input.GetButtonDown ("Down") || Input.GetButtonDown ("Right") || Input.GetButtonDown ("Left")) {

			if (spinning) {

			spinning = false;
				
			}
		}
		
	}

	public void spinToSpin ()
	{

		spinning = true;
		
		
	}
}
