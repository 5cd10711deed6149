/*
 * Plays an intro fall scene with caption pages. For two seconds the hero mesh and spotlight rise
 * fast, then the fall sound plays and this object scrolls down in a loop. Two self-restarting
 * coroutines flip the hero mesh every 2 seconds and the spotlight every 0.5 seconds between
 * drifting up and down. Each Up press reveals more captions, and the press after the last caption
 * loads the next scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class IntroLadderrFall : MonoBehaviour {

	GameObject heroMesh;
	GameObject spotLight;
	
	bool firstPhaseIsOn = true;
	bool heroMeshIsGoingDown = true;
	bool spotlightIsGoingDown;

	public Texture2D BackgroundTexture;
	public AudioClip IgorLadderFall;
	public AudioSource Source;

	void Start() {
		heroMesh = GameObject.Find ("HeroMeshh");
		spotLight = GameObject.Find ("Spotlight");
		StartCoroutine (FirstPhase ());
	}

	void Update() {
		// Only FirstPhase clears firstPhaseIsOn, two seconds after Start.
		if (!firstPhaseIsOn) {
			transform.Translate (Vector3.down * 10 * Time.deltaTime);
			// A true flag moves the mesh up at 1 unit per second. Flipped every 2 seconds, it bobs
			// 2 units each way, while the spotlight bobs 1 unit at 2 units per second.
			if (heroMeshIsGoingDown) {
				heroMesh.transform.Translate (Vector3.up * 1 * Time.deltaTime);
			} else {
				heroMesh.transform.Translate (Vector3.down * 1 * Time.deltaTime);
			}
			if (spotlightIsGoingDown) {
				spotLight.transform.Translate (Vector3.up * 2 * Time.deltaTime);
			}
			else {
				spotLight.transform.Translate (Vector3.down * 2 * Time.deltaTime);
			}
		} 
		else {
			heroMesh.transform.Translate (Vector3.up * 10 * Time.deltaTime);
			spotLight.transform.Translate (Vector3.up * 10 * Time.deltaTime);
		}
		// Crossing -150 jumps the object back to y 50. That 200-unit loop repeats every 20 seconds
		// at 10 units per second.
		if (transform.position.y < -150f) {
			transform.position = new Vector3(transform.position.x, 50f, transform.position.z);
		}

		if (Input.GetButtonDown("Up")) {
			// Each press shows the next text object; at cineNumber 6 the press clears 10 to 16 and
			// starts the next page with 17.
			if (cineNumber == 0) {
				GameObject.Find ("Text (11)").GetComponent<Text> ().enabled = true;
				cineNumber += 1;
			}
			else if (cineNumber == 1) {
				GameObject.Find ("Text (12)").GetComponent<Text> ().enabled = true;
				cineNumber += 1;
			}
			else if (cineNumber == 2) {
				GameObject.Find ("Text (13)").GetComponent<Text> ().enabled = true;
				cineNumber += 1;
			}
			else if (cineNumber == 3) {
				GameObject.Find ("Text (14)").GetComponent<Text> ().enabled = true;
				cineNumber += 1;
			}
			else if (cineNumber == 4) {
				GameObject.Find ("Text (15)").GetComponent<Text> ().enabled = true;
				cineNumber += 1;
			}	
			else if (cineNumber == 5) {
				GameObject.Find ("Text (16)").GetComponent<Text> ().enabled = true;
				cineNumber += 1;
			}	
			else if (cineNumber == 6) {
				GameObject.Find ("Text (10)").GetComponent<Text> ().enabled = false;
				GameObject.Find ("Text (11)").GetComponent<Text> ().enabled = false;
				GameObject.Find ("Text (12)").GetComponent<Text> ().enabled = false;
				GameObject.Find ("Text (13)").GetComponent<Text> ().enabled = false;
				GameObject.Find ("Text (14)").GetComponent<Text> ().enabled = false;
				GameObject.Find ("Text (15)").GetComponent<Text> ().enabled = false;
				GameObject.Find ("Text (16)").GetComponent<Text> ().enabled = false;
				GameObject.Find ("Text (17)").GetComponent<Text> ().enabled = true;
				cineNumber += 1;
			}
			else if (cineNumber == 7) {
				GameObject.Find ("Text (18)").GetComponent<Text> ().enabled = true;
				cineNumber += 1;
			}
			else if (cineNumber == 8) {
				// The press at step 8 reveals three lines at once.
				GameObject.Find ("Text (19)").GetComponent<Text> ().enabled = true;
				GameObject.Find ("Text (20)").GetComponent<Text> ().enabled = true;
				GameObject.Find ("Text (21)").GetComponent<Text> ().enabled = true;
				cineNumber += 1;
			}
			else if (cineNumber == 9) {
				GameObject.Find ("Text (22)").GetComponent<Text> ().enabled = true;
				cineNumber += 1;
			}
			else if (cineNumber == 10) {
				GameObject.Find ("Text (23)").GetComponent<Text> ().enabled = true;
				cineNumber += 1;
			}
			else if (cineNumber == 11) {
				// This loads the scene with the next build index. cineNumber stays at 11, so
				// further presses repeat the load.
				Application.LoadLevel(Application.loadedLevel + 1);
			}
		}
	}
	/// <summary>
	/// cineNumber starts at 0 by default and counts Up presses from 0 to 11.
	/// </summary>
	int cineNumber;

	IEnumerator FirstPhase() {
		yield return new WaitForSeconds(2f);
		Source.clip = IgorLadderFall;
		Source.Play ();
		firstPhaseIsOn = false;
		StartCoroutine (SwitchHeroMeshGoingDown ());
		StartCoroutine (SwitchSpotLightGoingDown ());
	}

	/// <summary>
	/// Each run waits 2 seconds, flips the flag and starts a new copy, so the toggle continues as
	/// long as this component runs.
	/// </summary>
	IEnumerator SwitchHeroMeshGoingDown() {
		yield return new WaitForSeconds (2f);
		if (heroMeshIsGoingDown) {
			heroMeshIsGoingDown = false;
		}
		else {
			heroMeshIsGoingDown = true;
		}
		StartCoroutine (SwitchHeroMeshGoingDown ());
	}

	IEnumerator SwitchSpotLightGoingDown() {
		yield return new WaitForSeconds (0.5f);
		if (spotlightIsGoingDown) {
			spotlightIsGoingDown = false;
		}
		else {
			spotlightIsGoingDown = true;
		}
		StartCoroutine (SwitchSpotLightGoingDown ());
	}
}
