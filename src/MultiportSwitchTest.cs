/*
 * When the hero uses this switch, toggles one colour flag on the Multiport held in tele. It keeps
 * the same flag in TemporaryManager and the switch's animator bool in step. It also turns the hero
 * through Spinner2 and plays the switch sound. Further uses within half a second are ignored.
 */
using UnityEngine;
using System.Collections;

public class MultiportSwitchTest : MonoBehaviour {

	//Dis script is fer flippin' de multiport switches on an off, according to what hero needs te get in or out of a room.

	public bool blueSwitch;
	public bool redSwitch;
	public bool yellowSwitch;
	public GameObject tele;
	Animator anim;
	bool buffer;

	// Use this for initialization
	void Start () {
		anim = gameObject.GetComponentInChildren<Animator> ();
	}

	public void TurnMultiSwitch ()
	{
		if (!buffer) {

			GameObject.Find ("Hero").GetComponent<Spinner2> ().spinToSpin ();

			SoundManager.Instance.PlayTeleportSwitch (transform.position);

			// StartCoroutine runs Buffalo up to its first yield at once, so buffer is already true
			// before the toggle below and a second call in the same frame is dropped.
			StartCoroutine(Buffalo());


			// Only the first of blueSwitch, redSwitch and yellowSwitch that is true is handled.
			// With none set, the call still spins the hero and plays the sound but changes no
			// flag.
			if (blueSwitch) {

				if (!tele.GetComponent<Multiport> ().blue) {

					tele.GetComponent<Multiport> ().blue = true;
					TemporaryManager.Instance.MultiBlue = true;
					anim.SetBool ("SwitchOn", true);

				} else {
				
					tele.GetComponent<Multiport> ().blue = false;
					TemporaryManager.Instance.MultiBlue = false;
					anim.SetBool ("SwitchOn", false);
				}

			} else if (redSwitch) {
			
				if (!tele.GetComponent<Multiport> ().red) {
					
					tele.GetComponent<Multiport> ().red = true;
					TemporaryManager.Instance.MultiRed = true;
					anim.SetBool ("SwitchOn", true);
					
				} else {
					
					tele.GetComponent<Multiport> ().red = false;
					TemporaryManager.Instance.MultiRed = false;
					anim.SetBool ("SwitchOn", false);
				}

			} else if (yellowSwitch) {
			
				if (!tele.GetComponent<Multiport> ().yellow) {
					
					tele.GetComponent<Multiport> ().yellow = true;
					TemporaryManager.Instance.MultiYellow = true;
					anim.SetBool ("SwitchOn", true);
					
				} else {
					
					tele.GetComponent<Multiport> ().yellow = false;
					TemporaryManager.Instance.MultiYellow = false;
					anim.SetBool ("SwitchOn", false);
				}
				
			}

		}

	}

	IEnumerator Buffalo ()
	{
		buffer = true;
		yield return new WaitForSeconds (0.5f);
		buffer = false;
	}

}
