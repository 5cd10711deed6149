/*
 * Runs the same lift, flip and fall as the real hatch jump, but aimed at the object named
 * HatchBottomFAKE. Start samples the hatch's position and yaw and the parent's height once and
 * starts a one-second timer. Update eases toward a point five units above the parent until the
 * timer clears phase1IsRunning, then drops the object toward twenty units below the parent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HeroHatchJumpFAKE : MonoBehaviour {

	GameObject heroMesh;
	Vector3 hatchPosition;
	int hatchRotationY;
	float X;
	float Z;
	float parentY;
	bool phase1IsRunning = true;

	float difference = 0.2f;
	
	void Start () {
		// Needs a parent transform; its height is read only here, so moving the parent later does
		// not shift either target.
		parentY = transform.parent.transform.position.y;
		heroMesh = GameObject.Find("HeroMesh");

		hatchPosition = GameObject.Find("HatchBottomFAKE").transform.position;
		hatchRotationY = Mathf.RoundToInt(GameObject.Find("HatchBottomFAKE").transform.eulerAngles.y) % 360;

		X = hatchPosition.x;
		Z = hatchPosition.z;

		// The angle is rounded to a whole degree, and any value other than 0, 90 or 180 is
		// treated as 270.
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
			// A Slerp factor of 5 * deltaTime covers about 8% of the remaining distance per frame
			// at 60 fps, so after one second the object is close to the target but not exactly on
			// it.
			transform.position = Vector3.Slerp(transform.position, new Vector3(X, parentY+5, Z), 5f * Time.deltaTime);
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(new Vector3(180, hatchRotationY, 0)), 6f * Time.deltaTime);

		}else{

			transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, parentY - 20, transform.position.z), 25f * Time.deltaTime);

		}
	
	}

	IEnumerator Phase1(){
		yield return new WaitForSeconds(1);
		phase1IsRunning = false;
	}


	

}
