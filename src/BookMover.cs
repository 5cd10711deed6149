/*
 * Eases this object toward a fixed world point for three seconds after SetTriggered, then stops
 * moving and enables the Animator on the object named GrandeBook.
 */
using UnityEngine;
using System.Collections;

public class BookMover : MonoBehaviour {
	bool triggered;
	void Update(){
		if(triggered){
			
			transform.position=Vector3.Slerp(transform.position, new Vector3(16f,7f,-4), 3*Time.deltaTime);
		}
	}
	public void SetTriggered(){
		StartCoroutine(TriggeredCoroutine());
	}
	IEnumerator TriggeredCoroutine(){
		triggered=true;
		yield return new WaitForSeconds(3);
		triggered=false;
		GameObject.Find("GrandeBook").GetComponent<Animator>().enabled=true;

	}
}
