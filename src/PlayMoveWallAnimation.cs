using UnityEngine;
using System.Collections;

public class PlayMoveWallAnimation : MonoBehaviour {

  /* This script is used in one Button, responsable to move a wall, that is in MoveableWall*/

	public Transform MovableWall;

    Animation animation;
    public AnimationClip Action;

    public bool Enabled = true;

	// Use this for initialization
	void Start () {

       animation = GetComponentInChildren<Animation>();
       animation.clip = Action;
	
	}
	
	/// <summary>
	/// While the lever is hidden, Enabled is false for 1.5 seconds so that callers can skip
	/// presses.
	/// </summary>
	public void PlayAction () {

	  animation.Play();

      SoundManager.Instance.PlayWallMoverLever(this.transform.position);

      StartCoroutine(Disable());

	}

  IEnumerator Disable()
  {
    Enabled = false;
    GetComponentInChildren<MeshRenderer>().enabled = false;

    yield return new WaitForSeconds(1.5f);

    Enabled = true;
    GetComponentInChildren<MeshRenderer>().enabled = true;

  }
}
