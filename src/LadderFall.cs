/*
 * ChangeScene loads the scene at build index 0.
 */
using UnityEngine;

public class LadderFall : MonoBehaviour {
	
	public void ChangeScene(){
		Application.LoadLevel(0);
	}
}
