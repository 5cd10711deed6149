/*
 * Seats the hero in the scanning chair, runs the machine's scan and lets the player climb out with
 * the Down button. Update eases position and rotation toward fixed targets chosen by four flags,
 * which the Jump and ExitJump coroutines set in order. Once finishEverything is set, neither
 * position nor rotation is moved again. Jump starts the scan and opens input. A hero wearing hat
 * 07 then gets RevealSecretPlace, which breaks the wall only while TemporaryManager's
 * PaaviMachined is still false.
 */
using UnityEngine;
using System.Collections;

public class JumpToPopeChair : MonoBehaviour {

	bool finishJump = false;
	bool enableInput = false;

	bool exit = false;
	bool finishExit = false;
	bool finishEverything = false;

	// Use this for initialization
	void Start () {
		SoundManager.Instance.PlayBedEnter(transform.position);
		GetComponent<HeroAnimationController>().JustBreathe();
		StartCoroutine(Jump());
	}
	
	// Update is called once per frame
	void Update () {
		if(!finishJump && !exit && !finishEverything) {
			// Slerp with a per-frame fraction of deltaTime*6 closes part of the remaining gap each
			// frame, so each target is approached but not exactly reached.
			transform.position = Vector3.Slerp(transform.position,new Vector3(12.5f,0.85f,-20.5f),Time.deltaTime*6);
		} else if(finishJump && !exit && !finishEverything) {
			transform.position = Vector3.Slerp(transform.position,new Vector3(13f,0.85f,-20f),Time.deltaTime*6);
		} else if(finishJump && exit && !finishExit && !finishEverything) {
			transform.position = Vector3.Slerp(transform.position,new Vector3(12f,0.85f,-21f),Time.deltaTime*12);
		} else if(finishJump && exit && finishExit && !finishEverything) {
			transform.position = Vector3.Slerp(transform.position,new Vector3(13f,0.2f,-22f),Time.deltaTime*6);
		}

		if(!exit && !finishExit && !finishEverything) {
			transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.Euler(0f,240f,0f),Time.deltaTime*6);
		} else if(exit && !finishExit && !finishEverything) {
			transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.Euler(0f,210f,30f),Time.deltaTime*12);
		} else if(exit && finishExit && !finishEverything) {
			transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.Euler(0f,180f,0f),Time.deltaTime*6);
		}

		// The check requires !exit, so a second press while leaving is ignored.
		if(Input.GetButtonDown("Down") && enableInput && !exit) {
			SoundManager.Instance.PlayBedExit(transform.position);
			exit = true;
			StartCoroutine(ExitJump());
		}
	}

	IEnumerator Jump() {
		yield return new WaitForSeconds(.5f);
		finishJump = true;
		yield return new WaitForSeconds(.5f);
		GameObject.Find("masterdevice_ani").GetComponent<Animator>().SetBool("ScanningTime",true);
		GameObject.Find("masterdevice_ani").GetComponent<MasterDeviceSound>().PlayScanning();
		GameObject.Find("MDParticle").GetComponent<ParticleSystem>().enableEmission = true;
		GameObject.Find("MachineSmoke").GetComponent<ParticleSystem>().enableEmission = true;
		// Input opens with the scan; the secret place is checked a second later, even if the hero
		// has already started to leave.
		enableInput = true;
		yield return new WaitForSeconds(1f);
		if(GameManager.Instance.WearingHat07) {
			RevealSecretPlace();
		}
	}

	IEnumerator ExitJump() {
		// Exit timeline: at 0.1 s the hero heads for the stepped-down target and the particles
		// stop; at 0.6 s camera input is released; at 0.85 s the machine goes idle; at 1.6 s this
		// component is removed.
		yield return new WaitForSeconds(.1f);
		finishExit = true;
		GameObject.Find("MDParticle").GetComponent<ParticleSystem>().enableEmission = false;
		GameObject.Find("MachineSmoke").GetComponent<ParticleSystem>().enableEmission = false;
		yield return new WaitForSeconds(.5f);
		finishEverything = true;
		Camera.main.GetComponent<CameraInputListenerRoom>().enabled = true;
		yield return new WaitForSeconds(.25f);
		GameObject.Find("masterdevice_ani").GetComponent<Animator>().SetBool("ScanningTime",false);
		GameObject.Find("masterdevice_ani").GetComponent<MasterDeviceSound>().PlayIdle();
		yield return new WaitForSeconds(.75f);
		Destroy(GetComponent<JumpToPopeChair>());

	}

	public void RevealSecretPlace() {
		if(!GameManager.Instance.FAKE_POPE) {
			GameManager.Instance.COMP_FAKE_POPE();
		}

		// The colliders are moved to the origin on every call, outside the PaaviMachined guard.
		GameObject.Find("ExplosedWallColliders").gameObject.transform.position = new Vector3(0,0,0);
		if(!TemporaryManager.Instance.PaaviMachined) {
			SoundManager.Instance.PlayBreakWall(new Vector3 (15,0,-16));
			GameObject.Find ("BreakWall").GetComponent<ParticleSystem>().enableEmission = true;
			StartCoroutine(StopBreakWall());
			Destroy(GameObject.Find ("DestroyableStuff").gameObject);
			TemporaryManager.Instance.PaaviMachined = true;
		}
	}

	/// <summary>
	/// Turns the wall-break particles back off 0.75 s after RevealSecretPlace started them.
	/// </summary>
	IEnumerator StopBreakWall() {
		yield return new WaitForSeconds(.75f);
		GameObject.Find ("BreakWall").GetComponent<ParticleSystem>().enableEmission = false;
	}
}
