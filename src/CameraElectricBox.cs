/*
 * Runs the close-up camera mode for a four-switch electric box. Start hides the hero, helmet, hero
 * light and objects tagged "Finish", caches the switches, effects and halo, and disables the
 * normal camera input. Each frame Update eases the camera and the hero toward fixed poses and
 * reads input: Left and Right move the selection halo, and Up or Down flips the selected switch's
 * flag in ElectricSwitches, which is the single shared source of switch state. End undoes what
 * Start changed and then removes this component, so End relies on the arrays that Start filled.
 */
using UnityEngine;
using System.Collections;

public class CameraElectricBox : CameraDisableEnable {
	private Transform electricBoxTrans;
	private GameObject hero;
	private bool isStarted;

	/// <summary>
	/// World Y of the parent, captured once in Start so the camera height stays fixed relative to
	/// that layer.
	/// </summary>
	private float layerYPos;

	private GameObject Switch;
	private GameObject Switch2;
	private GameObject Switch3;
	private GameObject Switch4;

	private GameObject SelectedSwitch;
	private GameObject SelectedHalo;
	private float selectedHaloXPosition;
	private float selectedHaloYPosition;
	private float selectedHaloZPosition;
	/// <summary>
	/// Halo heights for a switch that is on (YUP) or off (YDOWN); the Z values are the four switch
	/// columns, about 0.195 apart.
	/// </summary>
	private float YUP = 13.8975f;
	private float YDOWN = 13.5f;
	private float Z1 = -11.2875f;
	private float Z2 = -11.0925f;
	private float Z3 = -10.898f;
	private float Z4 = -10.7025f;

	private Animator animSwitch1;
	private Animator animSwitch2;
	private Animator animSwitch3;
	private Animator animSwitch4;
	private Animator animSelectedHalo;
	/// <summary>
	/// The running halo-pulse coroutine, kept so that a new pull can stop the old one.
	/// </summary>
	private Coroutine co;

	private SpriteRenderer[] iconSprites;
	private GameObject[] LambLayerStuff;

	/// <summary>
	/// Per-switch cooldown flags, cleared for one second by EnableSwitch1 to EnableSwitch4 after
	/// each pull.
	/// </summary>
	private bool canPullSwitch1;
	private bool canPullSwitch2;
	private bool canPullSwitch3;
	private bool canPullSwitch4;

	private ParticleSystem[] particleSystems5;
	private ParticleSystem[] particleSystems6;
	private ParticleSystem[] particleSystems7;
	private ParticleSystem[] particleSystems8;

	private MeshRenderer[] meshRenderers5;
	private MeshRenderer[] meshRenderers6;
	private MeshRenderer[] meshRenderers7;
	private MeshRenderer[] meshRenderers8;

	private Transform helmet;
	/// <summary>
	/// Set by Left or Right and cleared by a pull, so the delayed YUPCOR or YDOWNCOR only moves the
	/// halo if the selection has not changed in the meantime.
	/// </summary>
	private bool moved = false;



	private void Start () {

		//Start Box Music
		SoundManager2D.Instance.PlayWatchPainting ();
		//And Fade The Music Down
		GameObject.Find ("MusicManager").GetComponent<MusicManager> ().AlmostFolumeFade ();
		
		// Requires a parent transform; the camera height in Update is derived from it.
		layerYPos = transform.parent.position.y;
		
		electricBoxTrans = GameObject.Find ("ModernSectionElectricBox").transform;
		hero = GameObject.Find ("Hero");
		
		GameObject.Find ("HeroMesh").GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;
		
		isStarted = true;

		GetComponent<CameraInputListener>().enabled = false;

		EnableCloseHint ();

		Switch = GameObject.Find ("Switch");
		Switch2 = GameObject.Find ("Switch (1)");
		Switch3 = GameObject.Find ("Switch (2)");
		Switch4 = GameObject.Find ("Switch (3)");

		// The selection always starts on the leftmost switch, so the halo starts at Z1 with the
		// height read from SwitchDisabled just below.
		SelectedSwitch = Switch;

		animSwitch1 = Switch.GetComponent<Animator> ();
		animSwitch2 = Switch2.GetComponent<Animator> ();
		animSwitch3 = Switch3.GetComponent<Animator> ();
		animSwitch4 = Switch4.GetComponent<Animator> ();

		SelectedHalo = GameObject.Find ("SelectedHalo");

		selectedHaloXPosition = SelectedHalo.transform.position.x;
		if(!ElectricSwitches.Instance.SwitchDisabled){
			selectedHaloYPosition = YUP;
		}else{
			selectedHaloYPosition = YDOWN;
		}

		selectedHaloZPosition = Z1;

		animSelectedHalo = GameObject.Find("UseIconn").GetComponent<Animator>();

		// Must run before any pull or End, because the particle and renderer arrays it fills are
		// looped over without null checks.
		GetHalosAndParticles ();

		// ShowIcon and HideLambLayerStuff also fill iconSprites and LambLayerStuff, which End
		// later reads to undo them.
		ShowIcon ();

		HideLambLayerStuff ();

		canPullSwitch1 = true;
		canPullSwitch2 = true;
		canPullSwitch3 = true;
		canPullSwitch4 = true;

		helmet = GameObject.Find ("Helmet").transform;

		// Direct children get their MeshRenderer turned off here, and HatVanisher handles every
		// deeper descendant.
		foreach (Transform child in helmet){
			if(child.GetComponent<MeshRenderer>() != null){
				child.GetComponent<MeshRenderer>().enabled = false;
			}
			HatVanisher(child);
		}

		GameObject.Find ("HeroLight").GetComponent<Light>().enabled = false;

		// Snaps the halo into place so it does not slide in from its scene position on the first
		// frame.
		SelectedHalo.transform.position = new Vector3(selectedHaloXPosition,selectedHaloYPosition,selectedHaloZPosition);
	}


	private void Update () {
		
		// The target is 1.5 units along X from the box at layerYPos + 1.65. Slerp clamps t to 1,
		// so at 30 fps (30 × 0.033 ≈ 1) the camera all but snaps there.
		transform.position = Vector3.Slerp (transform.position, new Vector3 (electricBoxTrans.position.x + 1.5f,
		                                                                     layerYPos + 1.65f, electricBoxTrans.position.z), 30f * Time.deltaTime);
		
		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler(0, 270, 0), Time.deltaTime*9);
		
		if (Input.GetButtonDown ("Skip")) {				//If Player Presses The Skip Button
			End ();
		}
		if (Input.GetButtonDown ("Left")) {
			moved = true;
			GoLeft ();
		} else if (Input.GetButtonDown ("Right")) {
			moved = true;
			GoRight ();
		} else if (Input.GetButtonDown ("Up")||Input.GetButtonDown ("Down")) {
			// Turning a switch on clears its Disabled flag, plays the Up animation, shows the
			// effects for one second, starts the one-second cooldown, and moves the halo up after
			// 0.25 s unless the player moves first.
			if(SelectedSwitch.name == "Switch" && ElectricSwitches.Instance.SwitchDisabled && canPullSwitch1){
				ElectricSwitches.Instance.SwitchDisabled = false;
				animSwitch1.SetBool("Down",false);
				animSwitch1.SetBool("Up",true);
				StartCoroutine(Switch1Particles());
				StartCoroutine(EnableSwitch1());
				SoundManager.Instance.PlayElectroSwitch (Switch.transform.position);
				moved = false;
				StartCoroutine(YUPCOR());
				Enable ();
			}else if(SelectedSwitch.name == "Switch" && !ElectricSwitches.Instance.SwitchDisabled && canPullSwitch1){
				ElectricSwitches.Instance.SwitchDisabled = true;
				animSwitch1.SetBool("Up",false);
				animSwitch1.SetBool("Down",true);
				StartCoroutine(Switch1Particles());
				StartCoroutine(EnableSwitch1());
				SoundManager.Instance.PlayElectroSwitch (Switch.transform.position);
				moved = false;
				StartCoroutine(YDOWNCOR());
				Disable ();
			}else if(SelectedSwitch.name == "Switch (1)" && ElectricSwitches.Instance.Switch2Disabled && canPullSwitch2){
				ElectricSwitches.Instance.Switch2Disabled = false;
				animSwitch2.SetBool("Down",false);
				animSwitch2.SetBool("Up",true);
				StartCoroutine(Switch2Particles());
				StartCoroutine(EnableSwitch2());
				SoundManager.Instance.PlayElectroSwitch (Switch2.transform.position);
				moved = false;
				StartCoroutine(YUPCOR());
				Enable ();
			}else if(SelectedSwitch.name == "Switch (1)" && !ElectricSwitches.Instance.Switch2Disabled && canPullSwitch2){
				ElectricSwitches.Instance.Switch2Disabled = true;
				animSwitch2.SetBool("Up",false);
				animSwitch2.SetBool("Down",true);
				StartCoroutine(Switch2Particles());
				StartCoroutine(EnableSwitch2());
				SoundManager.Instance.PlayElectroSwitch (Switch2.transform.position);
				moved = false;
				StartCoroutine(YDOWNCOR());
				Disable ();
			}else if(SelectedSwitch.name == "Switch (2)" && ElectricSwitches.Instance.Switch3Disabled && canPullSwitch3){
				ElectricSwitches.Instance.Switch3Disabled = false;
				animSwitch3.SetBool("Down",false);
				animSwitch3.SetBool("Up",true);
				StartCoroutine(Switch3Particles());
				StartCoroutine(EnableSwitch3());
				SoundManager.Instance.PlayElectroSwitch (Switch3.transform.position);
				moved = false;
				StartCoroutine(YUPCOR());
				Enable ();
			}else if(SelectedSwitch.name == "Switch (2)" && !ElectricSwitches.Instance.Switch3Disabled && canPullSwitch3){
				ElectricSwitches.Instance.Switch3Disabled = true;
				animSwitch3.SetBool("Up",false);
				animSwitch3.SetBool("Down",true);
				StartCoroutine(Switch3Particles());
				StartCoroutine(EnableSwitch3());
				SoundManager.Instance.PlayElectroSwitch (Switch3.transform.position);
				moved = false;
				StartCoroutine(YDOWNCOR());
				Disable ();
			}else if(SelectedSwitch.name == "Switch (3)" && ElectricSwitches.Instance.Switch4Disabled && canPullSwitch4){
				ElectricSwitches.Instance.Switch4Disabled = false;
				animSwitch4.SetBool("Down",false);
				animSwitch4.SetBool("Up",true);
				StartCoroutine(Switch4Particles());
				StartCoroutine(EnableSwitch4());
				SoundManager.Instance.PlayElectroSwitch (Switch4.transform.position);
				moved = false;
				StartCoroutine(YUPCOR());
				Enable ();
			}else if(SelectedSwitch.name == "Switch (3)" && !ElectricSwitches.Instance.Switch4Disabled && canPullSwitch4){
				ElectricSwitches.Instance.Switch4Disabled = true;
				animSwitch4.SetBool("Up",false);
				animSwitch4.SetBool("Down",true);
				StartCoroutine(Switch4Particles());
				StartCoroutine(EnableSwitch4());
				SoundManager.Instance.PlayElectroSwitch (Switch4.transform.position);
				moved = false;
				StartCoroutine(YDOWNCOR());
				Disable ();
			}
		}

		// The halo eases toward the target that GoLeft, GoRight or the delayed Y coroutines set.
		SelectedHalo.transform.position = Vector3.Slerp (SelectedHalo.transform.position, new Vector3(selectedHaloXPosition,selectedHaloYPosition,selectedHaloZPosition),
		                                                 Time.deltaTime*9);


		hero.transform.rotation = Quaternion.Slerp (hero.transform.rotation, Quaternion.Euler(0, 270, 0), 9 * Time.deltaTime);


	}

	public void ElectricEnd(){
		// Run by ElectricSwitches, so closing the box within the second doesn't cancel the blackout.
		ElectricSwitches.Instance.StartCoroutine (WaitElectricution ());
	}

	/// <summary>
	/// After one second, calls LightsOut only if ElectricSwitches still reports the lights off.
	/// </summary>
	IEnumerator WaitElectricution(){
		yield return new WaitForSeconds (1);
		if (!ElectricSwitches.Instance.LightsOn) {
			ElectricSwitches.Instance.LightsOut();
		}
	}
	
	/// <summary>
	/// Undoes Start: it restores the sound, the hero mesh, the camera input, the icon, the "Finish"
	/// objects, the hero light and the helmet.
	/// </summary>
	private void End () {
		
		SoundManager2D.Instance.PlayUnWatchPainting ();
		GameObject.Find ("MusicManager").GetComponent<MusicManager> ().VolumeNormal ();
		
		GameObject.Find ("HeroMesh").GetComponentInChildren<SkinnedMeshRenderer> ().enabled = true;
		
		// Resets the camera tilt before FocusCameraToHeroInstantly moves it back to the hero.
		transform.rotation = Quaternion.Euler (45, 0, 0);
		

		GetComponent<CameraInputListener> ().enabled = true;
		GetComponent<CameraInputListener>().FocusCameraToHeroInstantly();
		
		DisableCloseHint ();
		
		DontShowIcon ();
		
		ShowLambLayerStuff ();

		// Destroying this component stops its coroutines, so any Switch1Particles to
		// Switch4Particles still inside its one-second wait would never switch its effects off.
		// This call does it instead.
		DestroySwitchParticles ();

		GameObject.Find ("HeroLight").GetComponent<Light>().enabled = true;

		foreach (Transform child in helmet) {
			if(child.GetComponent<MeshRenderer>() != null){
				child.GetComponent<MeshRenderer>().enabled = true;
			}
			HatShop(child);
		}

		// Removes only this component; the camera object and CameraInputListener remain.
		Destroy (GetComponent<CameraElectricBox>());
	}

	/// <summary>
	/// Moves the selection one switch toward Switch, with no wrap. On Switch nothing changes. Each
	/// case sets the halo's Z column and its height from that switch's current flag.
	/// </summary>
	private void GoLeft() {
		//SWITCH
		//Switch (1)
		if(SelectedSwitch == Switch2){
			SelectedSwitch = Switch;
			if(!ElectricSwitches.Instance.SwitchDisabled){
				selectedHaloYPosition = YUP;
			}else{
				selectedHaloYPosition = YDOWN;
			}
			selectedHaloZPosition = Z1;
			//Switch (2)
		}else if(SelectedSwitch == Switch3){
			SelectedSwitch = Switch2;
			if(!ElectricSwitches.Instance.Switch2Disabled){
				selectedHaloYPosition = YUP;
			}else{
				selectedHaloYPosition = YDOWN;
			}
			selectedHaloZPosition = Z2;
			//Switch (3)
		}else if(SelectedSwitch == Switch4){
			SelectedSwitch = Switch3;
			if(!ElectricSwitches.Instance.Switch3Disabled){
				selectedHaloYPosition = YUP;
			}else{
				selectedHaloYPosition = YDOWN;
			}
			selectedHaloZPosition = Z3;
		}
	}
	
	/// <summary>
	/// Mirror of GoLeft toward Switch4; on Switch4 the selection stays put.
	/// </summary>
	private void GoRight() {
		//SWITCH
		if(SelectedSwitch == Switch){
			SelectedSwitch = Switch2;
			//Switch (1)
			if(!ElectricSwitches.Instance.Switch2Disabled){
				selectedHaloYPosition = YUP;
			}else{
				selectedHaloYPosition = YDOWN;
			}
			selectedHaloZPosition = Z2;
		}else if(SelectedSwitch == Switch2){
			SelectedSwitch = Switch3;
			//Switch (2)
			if(!ElectricSwitches.Instance.Switch3Disabled){
				selectedHaloYPosition = YUP;
			}else{
				selectedHaloYPosition = YDOWN;
			}
			selectedHaloZPosition = Z3;
		}else if(SelectedSwitch == Switch3){
			SelectedSwitch = Switch4;
			//Switch (3)
			if(!ElectricSwitches.Instance.Switch4Disabled){
				selectedHaloYPosition = YUP;
			}else{
				selectedHaloYPosition = YDOWN;
			}
			selectedHaloZPosition = Z4;
		}
	}

	/// <summary>
	/// Restarts the halo "Select" pulse. The earlier coroutine is stopped first so its 0.5 s timer
	/// cannot clear the flag in the middle of the new pulse. It then asks ElectricSwitches to
	/// re-check the power state.
	/// </summary>
	private void Disable() {
		if (co != null) {
			StopCoroutine (co);
		}
		co = StartCoroutine(UseIconCoroutine ());
		ElectricSwitches.Instance.CheckIfOffline (true);
	}
	
	private void Enable() {
		if (co != null) {
			StopCoroutine (co);
		}
		co = StartCoroutine(UseIconCoroutine ());
		ElectricSwitches.Instance.CheckIfOffline (true);
	}

	/// <summary>
	/// Holds the "Select" bool true for half a second, giving a short highlight on the use icon.
	/// </summary>
	private IEnumerator UseIconCoroutine(){
		animSelectedHalo.SetBool ("Select", true);
		yield return new WaitForSeconds (0.5f);
		animSelectedHalo.SetBool ("Select", false);
	}

	private void ShowIcon(){
		iconSprites = GameObject.Find ("UseIconn").GetComponentsInChildren<SpriteRenderer> ();
		foreach (SpriteRenderer item in iconSprites) {
			item.enabled = true;
		}
	}

	private void DontShowIcon(){
		animSelectedHalo.SetBool ("Select", false);
		foreach (SpriteRenderer item in iconSprites) {
			item.enabled = false;
		}
	}

	/// <summary>
	/// Every object tagged "Finish" must have a MeshRenderer, or GetComponent returns null and the
	/// loop throws.
	/// </summary>
	private void HideLambLayerStuff(){
		LambLayerStuff = GameObject.FindGameObjectsWithTag ("Finish");
		foreach (GameObject item in LambLayerStuff) {
			item.GetComponent<MeshRenderer>().enabled = false;
		}
	}

	private void ShowLambLayerStuff(){
		foreach (GameObject item in LambLayerStuff) {
			item.GetComponent<MeshRenderer>().enabled = true;
		}
	}

	/// <summary>
	/// Turns on emission and the meshes under "SwitchParticles" for one second. A second pull
	/// restarts this only after the one-second cooldown.
	/// </summary>
	private IEnumerator Switch1Particles(){
		foreach (ParticleSystem item in particleSystems5) {
			item.enableEmission = true;
		}
		
		foreach (MeshRenderer item in meshRenderers5) {
			item.enabled = true;
		}
		yield return new WaitForSeconds (1);
		foreach (ParticleSystem item in particleSystems5) {
			item.enableEmission = false;
		}
		
		foreach (MeshRenderer item in meshRenderers5) {
			item.enabled = false;
		}
	}

	private IEnumerator Switch2Particles(){
		foreach (ParticleSystem item in particleSystems6) {
			item.enableEmission = true;
		}
		foreach (MeshRenderer item in meshRenderers6) {
			item.enabled = true;
		}
		yield return new WaitForSeconds (1);
		foreach (ParticleSystem item in particleSystems6) {
			item.enableEmission = false;
		}
		foreach (MeshRenderer item in meshRenderers6) {
			item.enabled = false;
		}
	}

	private IEnumerator Switch3Particles(){
		foreach (ParticleSystem item in particleSystems7) {
			item.enableEmission = true;
		}
		
		foreach (MeshRenderer item in meshRenderers7) {
			item.enabled = true;
		}
		yield return new WaitForSeconds (1);
		foreach (ParticleSystem item in particleSystems7) {
			item.enableEmission = false;
		}
		
		foreach (MeshRenderer item in meshRenderers7) {
			item.enabled = false;
		}
	}

	private IEnumerator Switch4Particles(){
		foreach (ParticleSystem item in particleSystems8) {
			item.enableEmission = true;
		}
		
		foreach (MeshRenderer item in meshRenderers8) {
			item.enabled = true;
		}
		yield return new WaitForSeconds (1);
		foreach (ParticleSystem item in particleSystems8) {
			item.enableEmission = false;
		}
		
		foreach (MeshRenderer item in meshRenderers8) {
			item.enabled = false;
		}
	}

	private void DestroySwitchParticles(){
		foreach (ParticleSystem item in particleSystems5) {
			item.enableEmission = false;
		}
		
		foreach (MeshRenderer item in meshRenderers5) {
			item.enabled = false;
		}
		foreach (ParticleSystem item in particleSystems6) {
			item.enableEmission = false;
		}
		foreach (MeshRenderer item in meshRenderers6) {
			item.enabled = false;
		}
		foreach (ParticleSystem item in particleSystems7) {
			item.enableEmission = false;
		}
		
		foreach (MeshRenderer item in meshRenderers7) {
			item.enabled = false;
		}
		foreach (ParticleSystem item in particleSystems8) {
			item.enableEmission = false;
		}
		
		foreach (MeshRenderer item in meshRenderers8) {
			item.enabled = false;
		}
	}
	
	/// <summary>
	/// Blocks re-pulling the first switch for one second; the Update branches check canPullSwitch1.
	/// </summary>
	private IEnumerator EnableSwitch1(){
		canPullSwitch1 = false;
		yield return new WaitForSeconds(1);
		canPullSwitch1 = true;
	}

	private IEnumerator EnableSwitch2(){
		canPullSwitch2 = false;
		yield return new WaitForSeconds(1);
		canPullSwitch2 = true;
	}

	private IEnumerator EnableSwitch3(){
		canPullSwitch3 = false;
		yield return new WaitForSeconds(1);
		canPullSwitch3 = true;
	}
	private IEnumerator EnableSwitch4(){
		canPullSwitch4 = false;
		yield return new WaitForSeconds(1);
		canPullSwitch4 = true;
	}

	private void GetHalosAndParticles(){
		particleSystems5 = GameObject.Find ("SwitchParticles").GetComponentsInChildren<ParticleSystem> ();
		particleSystems6 = GameObject.Find ("SwitchParticles (1)").GetComponentsInChildren<ParticleSystem> ();
		particleSystems7 = GameObject.Find ("SwitchParticles (2)").GetComponentsInChildren<ParticleSystem> ();
		particleSystems8 = GameObject.Find ("SwitchParticles (3)").GetComponentsInChildren<ParticleSystem> ();

		meshRenderers5 = GameObject.Find ("SwitchParticles").GetComponentsInChildren<MeshRenderer> ();
		meshRenderers6 = GameObject.Find ("SwitchParticles (1)").GetComponentsInChildren<MeshRenderer> ();
		meshRenderers7 = GameObject.Find ("SwitchParticles (2)").GetComponentsInChildren<MeshRenderer> ();
		meshRenderers8 = GameObject.Find ("SwitchParticles (3)").GetComponentsInChildren<MeshRenderer> ();
	}

	/// <summary>
	/// Recursively hides every descendant. A child with a MeshRenderer has only that renderer
	/// disabled, and its ParticleSystem, if any, is left as is. Otherwise the particle emission is
	/// turned off.
	/// </summary>
	private void HatVanisher(Transform hat){
		foreach (Transform child in hat) {
			if(child.GetComponent<MeshRenderer>() != null){
				child.GetComponent<MeshRenderer>().enabled = false;
			}else if(child.GetComponent<ParticleSystem>() != null){
				ParticleSystem.EmissionModule emis = child.GetComponent<ParticleSystem>().emission;
				emis.enabled = false;
			}
			HatVanisher(child);
		}
	}

	/// <summary>
	/// Exact inverse of HatVanisher with the same mesh-first rule, used by End to restore the
	/// helmet.
	/// </summary>
	private void HatShop(Transform hat){
		foreach (Transform child in hat) {
			if(child.GetComponent<MeshRenderer>() != null){
				child.GetComponent<MeshRenderer>().enabled = true;
			}else if(child.GetComponent<ParticleSystem>() != null){
				ParticleSystem.EmissionModule emis = child.GetComponent<ParticleSystem>().emission;
				emis.enabled = true;
			}
			HatShop(child);
		}
	}

	/// <summary>
	/// After 0.25 s, sets the halo height to YUP only if no Left or Right came in during the wait.
	/// </summary>
	private IEnumerator YUPCOR(){
		yield return new WaitForSeconds(0.25f);
		if (!moved) {
			selectedHaloYPosition = YUP;
		}
	}

	private IEnumerator YDOWNCOR(){
		yield return new WaitForSeconds(0.25f);
		if (!moved) {
			selectedHaloYPosition = YDOWN;
		}
	}
}
