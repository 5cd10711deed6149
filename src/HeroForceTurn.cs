/*
 * Each frame eases the hero toward a fixed point at x 13.15, y 0 and one of two z lanes, while
 * turning it to face 270 degrees on y.
 */
using UnityEngine;

public class HeroForceTurn : MonoBehaviour {


	bool isUp;


	float z;
	float x = 13.15f;

	void Start () {

		// The lane is chosen once from the starting z: a start at -19 goes to -18, and a start at
		// -21 goes to -22.
		if(transform.position.z > -20){
			z = -18f;
		}else{
			z = -22f;
		}
	}

	void Update () {

		transform.position = Vector3.Slerp (transform.position, new Vector3(x, 0, z), Time.deltaTime*3f);
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(new Vector3(0,270,0)), Time.deltaTime*6f);




	}
}
