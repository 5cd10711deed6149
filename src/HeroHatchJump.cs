/*
 * Plays a hatch jump in two phases. For one second the object eases toward a point five units
 * above its parent's height beside the object named HatchBottom, flipping upside down to match the
 * hatch's yaw. After that it drops straight down at 25 units per second toward twenty units below
 * the parent. Start computes every target once, and the Phase1 coroutine flips the only state
 * flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HeroHatchJump : MonoBehaviour {

	GameObject heroMesh;
	Vector3 hatchPosition;
	int hatchRotationY;
	float X;
	float Z;
	float parentY;
	bool phase1IsRunning = true;

	float difference = 0.2f;
	
	void Start () {
		parentY = transform.parent.transform.position.y;
		heroMesh = GameObject.Find("HeroMesh");

		hatchPosition = GameObject.Find("HatchBottom").transform.position;
		hatchRotationY = Mathf.RoundToInt(GameObject.Find("HatchBottom").transform.eulerAngles.y) % 360;

		X = hatchPosition.x;
		Z = hatchPosition.z;

		// Offsets 0.2 units along the hatch's facing axis. Any yaw other than 0, 90 or 180 falls
		// to the last branch, so both 270 and 45 move X by +0.2.
		if(hatchRotationY == 0){
			Z = Z - difference;
		}else if(hatchRotationY == 90){
			X = X - difference;
		}else if(hatchRotationY == 180){
			Z = Z + difference;
		}else{
			X = X + difference;
		}
		
		StartCoroutine(Phase1());
	}

	void Update(){

		if(phase1IsRunning){
			transform.position = Vector3.Slerp(transform.position, new Vector3(X, parentY+5, Z), 5f * Time.deltaTime);
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(new Vector3(180, hatchRotationY, 0)), 6f * Time.deltaTime);

		}else{

			// Keeps the current x and z, so in this phase only the height changes.
			transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, parentY - 20, transform.position.z), 25f * Time.deltaTime);

		}

	}


	IEnumerator Phase1(){
		yield return new WaitForSeconds(1);
		phase1IsRunning = false;
	}


	

}
