/*
 * Slides this object toward one of two fixed world points each frame, easing out: CallEnabledede
 * targets x 2.75 after a delay, and DisEnabledede targets x 11.75 at once, at a third of the
 * speed.
 */
using UnityEngine;
using System.Collections;

public class NoLaserMover : MonoBehaviour {
	private bool enableded, disenableded;

	// Update is called once per frame
	void Update () {
		if (enableded == true) {
			transform.position = Vector3.Slerp (transform.position, new Vector3 (2.75f, 10.25f, -3f), Time.deltaTime*3);
				}else if(disenableded == true) {
			transform.position = Vector3.Slerp (transform.position, new Vector3 (11.75f, 10.25f, -3f), Time.deltaTime);
				}
	}

	public void CallEnabledede()
	{
		StartCoroutine(Enabledede ());
	}

	public void DisEnabledede()
	{
		enableded = false;
		disenableded = true;
		SoundManager2D.Instance.PlayEPICSound();
	}

	IEnumerator Enabledede()
	{
		// enableded is tested before disenableded in Update, so if this wait ends after
		// DisEnabledede the object heads back to x 2.75.
		yield return new WaitForSeconds(2);
		enableded = true;
		SoundManager2D.Instance.PlayEPICSound();
	}

}
