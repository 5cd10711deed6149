/*
 * Walks the hero toward the object named ArrowMark(Clone) at 10 units per second and turns it to
 * face the motion. The hover height depends on the HeroMeshRotator surface flags and on the loaded
 * level. Start looks up the target once, starts the walk animation, the fog and a repeating
 * footstep loop, and makes an idle frog turn unless it is lined up with both the target and the
 * hero. isGoingUp and differenceIsBigEnough are only ever set to true here.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HeroMovement : MonoBehaviour {
	
	Transform destination;

	Quaternion lookRotation;

	Vector3 direction;
	
	public bool isGoingUp;
	
	public bool differenceIsBigEnough;

	float parentY;
	private bool isAtDungeon;
	private bool isAtSewers;

	void Start () {

		// The level name is checked once; these two flags gate the metal and wood hover heights in
		// Update.
		if(Application.loadedLevelName == "Dungeon"){
			isAtDungeon = true;
		}
		if(Application.loadedLevelName == "Sewers"){
			isAtSewers = true;
		}
		// The height of the main camera's parent, read once, is the base for every hover height
		// below.
		parentY = Camera.main.transform.parent.transform.position.y;

		// The target transform is captured once, so a later object with the same name is not
		// picked up.
		destination = GameObject.Find("ArrowMark(Clone)").transform;
		GetComponent<HeroAnimationController>().PlayHeroWalkAnimation();
		StartCoroutine(footstepSoundController());
		if(GameObject.Find("FrogPrefab") != null){
			GameObject temp = GameObject.Find("FrogPrefab");
			Transform temp2 = GameObject.Find("ArrowMark(Clone)").transform;


			// Being within 0.25 on z counts as the frog sharing the target's row; it then turns
			// only if the hero is off that row and the frog is not already moving.
			if(temp.transform.position.z-temp2.position.z>-0.25 && temp.transform.position.z-temp2.position.z<0.25){
					if(temp.transform.position.z-transform.position.z>-0.25 && temp.transform.position.z-transform.position.z<0.25){

					}else if (!temp.GetComponent<FrogController>().IsMoving){
						temp.GetComponent<FrogController>().PlayTurn();
					}
			}else if(temp.transform.position.x-temp2.position.x>-0.25 && temp.transform.localPosition.x-temp2.localPosition.x<0.25){
					if(temp.transform.position.x-transform.position.x>-0.25 && temp.transform.position.x-transform.position.x<0.25){
						
					}else if (!temp.GetComponent<FrogController>().IsMoving){
						temp.GetComponent<FrogController>().PlayTurn();
					}
			}else{
				if (!temp.GetComponent<FrogController>().IsMoving){
					temp.GetComponent<FrogController>().PlayTurn();
				}
			}
		
	
			
		}
		GetComponent<HeroFog>().StartFog();
		
	}
	
	void Update () {

		// Both flags latch: once true, they stay true for the life of this component.
		if(destination.position.z > transform.position.z){
			isGoingUp = true;
		}
		if(transform.position.z-destination.position.z > 0.5f || transform.position.z-destination.position.z < -0.5f){
			differenceIsBigEnough = true;
		}


		// The hero hovers at parentY + 0.2 on matt, + 0.4 on metal in the Dungeon, + 0.3 on wood
		// in the Sewers, and at parentY otherwise. y is snapped first so that MoveTowards covers
		// only x and z.
		if(GetComponent<HeroMeshRotator>().IsOnMatt){//matt floating speed

			transform.position = new Vector3(transform.position.x, parentY + 0.2f, transform.position.z);
			transform.position = Vector3.MoveTowards(transform.position, new Vector3(destination.position.x, parentY + 0.2f, destination.position.z), 10 * Time.deltaTime);//We set it here so that the inertia feels nice, look at new Vector3 and note: it's not the destination's y-position
			direction = (new Vector3(destination.position.x, parentY + 0.2f, destination.position.z) - transform.position).normalized;//same thing

		}else if(GetComponent<HeroMeshRotator>().IsOnMetal && isAtDungeon){//metal floating speed

			transform.position = new Vector3(transform.position.x, parentY + 0.4f, transform.position.z);
			transform.position = Vector3.MoveTowards(transform.position, new Vector3(destination.position.x, parentY + 0.4f, destination.position.z), 10 * Time.deltaTime);
			direction = (new Vector3(destination.position.x, parentY + 0.4f, destination.position.z) - transform.position).normalized;

		}else if(GetComponent<HeroMeshRotator>().IsOnWood && isAtSewers){

            transform.position = new Vector3(transform.position.x, parentY + 0.3f, transform.position.z);
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(destination.position.x, parentY + 0.3f, destination.position.z), 10 * Time.deltaTime);
            direction = (new Vector3(destination.position.x, parentY + 0.3f, destination.position.z) - transform.position).normalized;

        }else{//default speed

			transform.position = new Vector3(transform.position.x, parentY, transform.position.z);
			// The default case moves in local coordinates toward the target's local x and z, with
			// a local y of 0.
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(destination.localPosition.x, 0, destination.localPosition.z), 10 * Time.deltaTime);
			direction = (new Vector3(destination.position.x, parentY, destination.position.z) - transform.position).normalized;

		}
		
		// direction becomes zero once the hero reaches the target; LookRotation is then skipped
		// and the last heading is kept. A factor of 15 * deltaTime turns about a quarter of the
		// remaining angle per frame at 60 fps.
		if( direction != Vector3.zero ){
			lookRotation = Quaternion.LookRotation(direction);
			transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * 15.0f);
		}
	}

	/// <summary>
	/// Plays a step, waits 0.165 s, then starts a new copy of itself, giving about six steps per
	/// second for as long as this component runs.
	/// </summary>
	IEnumerator footstepSoundController(){
		GetComponent<HeroFog>().PlayFootstep();
		yield return new WaitForSeconds(0.165f);
		StartCoroutine(footstepSoundController());
	}
	
	
}
