/*
 * Plays a scripted cutscene: the hero climbs into a spaceship, the camera swings to a second
 * character, and the player must press Down three times to continue. Start parents the hero to the
 * ship and launches JumpPhaser. JumpPhaser advances the hero and camera by changing the target
 * poses that Update eases toward each frame. It also starts TextWriter, which slows time and then
 * freezes it at zero. The third Success restores time, so JumpPhaser's pending wait can finish and
 * load the next scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class HeroMovementClimbSpaceShip : MonoBehaviour {
	
	/// <summary>
	/// Found by name in Start; only its position is used, as the origin of the switch sound.
	/// </summary>
	private GameObject SpaceShip;

	/// <summary>
	/// Hero local poses relative to the parent set in Start, stepped through in order by
	/// JumpPhaser.
	/// </summary>
	private Vector3 Pos1;
	private Vector3 Pos2;
	private Vector3 Pos3;
	
	/// <summary>
	/// Camera local targets for the three camera phases that Update picks from the two show flags
	/// and the final flag.
	/// </summary>
	private Vector3 CamPos;
	private Vector3 CamPos2;
	private Vector3 CamPos3;

	/// <summary>
	/// Targets the hero eases toward; JumpPhaser swaps these rather than moving the hero directly.
	/// </summary>
	private Vector3 currentPos;
	
	private Quaternion Rot1;
	private Quaternion Rot2;
	private Quaternion Rot3;

	private Quaternion CamRot;
	private Quaternion CamRot2;
	private Quaternion CamRot3;

	private Quaternion currentRot;

	/// <summary>
	/// The first flag alone selects the first camera target and the second alone the second; with
	/// both false and the final flag unset, Update leaves the camera alone.
	/// </summary>
	private bool ShowKamikaze = false;
	private bool ShowKamikaze2 = false;

	/// <summary>
	/// Handed to the spawned KamikazeFleadStart object through SetLocationAndDirection.
	/// </summary>
	private Vector3 Location;
	private int Direction;

	/// <summary>
	/// Gates all four direction buttons; TextWriter sets it once the icons appear and the third
	/// success clears it.
	/// </summary>
	private bool enabledInputs = false;
	/// <summary>
	/// Which hint icon the next Down press clears, 1 to 3; Fail resets it to 1.
	/// </summary>
	private int iconNumber;

	/// <summary>
	/// Set by the third success; it overrides both show flags in Update's camera choice.
	/// </summary>
	private bool WeAreFucked = false;
	
	private void Start() {

        SoundManager2D.Instance.PlayDramaticSound();
        iconNumber = 1;
        GameManager.Instance.Level9Complete = true;
        // Level progress is saved before any of the cutscene plays.
        SaveAndLoad.SaveGame();

        // Fleadsi

        Location = new Vector3(-24f, -5f, -18f);
        Direction = 4;

        // Nastavitev parenta in deaktiviranje inputov

        Camera.main.GetComponent<CameraInputListener>().enabled = false;
		SpaceShip = GameObject.Find("LaboratorySpaceship");

        // The Pos and Rot values below are local, so they are offsets from this Spaceship object.
        this.transform.parent = GameObject.Find("Spaceship").transform;

        this.GetComponent<HeroAnimationController>().SitDown();

        // Nastavitev vsega mogoče tukej (če hočem možno da se da spremenit)

        Pos1 = new Vector3(1f, 2.5f, 0.5f);
		Pos2 = new Vector3(-1f, 1.5f, 0.5f);
		Pos3 = new Vector3(0f, 0.5f, 0.5f);

		CamPos = new Vector3(-42f, 3f, -23f);
		CamPos2 = new Vector3(-54.5f, -6f, -23f);
		CamPos3 = new Vector3(-55f, -4f, -27f);

		currentPos = Pos1;

		Rot1 = Quaternion.Euler(0f, 0f, 30f);
		Rot2 = Quaternion.Euler(0f, 0f, -30f);
		Rot3 = Quaternion.Euler(0f, 0f, 0f);

		CamRot = Quaternion.Euler(45f, 60f, 0f);
		CamRot2 = Quaternion.Euler(0f, 30f, 0f);
		CamRot3 = Quaternion.Euler(15f, 30f, 0f);

		currentRot = Rot1;

		StartCoroutine(JumpPhaser());

	}
	
	/// <summary>
	/// GetButtonDown is still reported while Time.timeScale is 0, so the input checks keep working
	/// after TextWriter freezes time. Only Down counts as a success, and the else-if chain handles
	/// one button per frame.
	/// </summary>
	private void Update() {

        // Nastavitev rotacije + poilzitev

        transform.localRotation = Quaternion.Slerp(transform.localRotation, currentRot, Time.deltaTime * 3f);
        // Easing scales with deltaTime, so nothing moves while time is frozen. At 60 frames per
        // second the rotation closes about 5 percent and the position about 10 percent of the
        // remaining gap each frame.
        transform.localPosition = Vector3.Slerp(transform.localPosition, currentPos, Time.deltaTime * 6f);

		// Pojav Kamikaza

		if (ShowKamikaze && !ShowKamikaze2 && !WeAreFucked) {		
			Camera.main.transform.localRotation = Quaternion.Slerp(Camera.main.transform.localRotation, CamRot, Time.deltaTime * 3f);
			Camera.main.transform.localPosition = Vector3.Slerp(Camera.main.transform.localPosition, CamPos, Time.deltaTime * 3f);
		}
		else if (!ShowKamikaze && ShowKamikaze2 && !WeAreFucked) {
			Camera.main.transform.localRotation = Quaternion.Slerp(Camera.main.transform.localRotation, CamRot2, Time.deltaTime * 3f);
			Camera.main.transform.localPosition = Vector3.Slerp(Camera.main.transform.localPosition, CamPos2, Time.deltaTime * 3f);
		}
		else if (WeAreFucked) {
			Camera.main.transform.localRotation = Quaternion.Slerp(Camera.main.transform.localRotation, CamRot3, Time.deltaTime * 3f);
			Camera.main.transform.localPosition = Vector3.Slerp(Camera.main.transform.localPosition, CamPos3, Time.deltaTime * 3f);
		}

		// Ikonici

		if (Input.GetButtonDown("Up") && enabledInputs) { Fail(); }
		else if (Input.GetButtonDown("Down") && enabledInputs) { Success(); }
		else if (Input.GetButtonDown("Left") && enabledInputs) { Fail(); }
		else if (Input.GetButtonDown("Right") && enabledInputs) { Fail(); }

	}
	
	/// <summary>
	/// Drives the cutscene in timed steps. Its waits use scaled time, so TextWriter's slowdown
	/// stretches them. The freeze holds the six-second wait until the third success sets timeScale
	/// back to 1.
	/// </summary>
	private IEnumerator JumpPhaser() {

		GameManager.Instance.CheckpointIsChecked = false;
		GameManager.Instance.Level9Complete = true;

		GameObject.Find("MusicManager").GetComponent<MusicManager>().StartFadingVolume();
        SoundManager.Instance.PlaySpaceshipClimb(transform.position);

        // Two 0.25 second steps tilt the hero through Rot2 and level him at Rot3 while he moves
        // through Pos2 to Pos3.
        yield return new WaitForSeconds(0.25f);

		currentPos = Pos2;
		currentRot = Rot2;

        yield return new WaitForSeconds(0.25f);

		currentPos = Pos3;
		currentRot = Rot3;

        yield return new WaitForSeconds(0.5f);
		
		GameObject.Find("SpaceShip_ControlUnit").GetComponent<MeshRenderer>().enabled = true;

		GameObject.Find("SpaceShipHalo").GetComponent<ParticleSystem>().enableEmission = true;
		GameObject.Find("SpaceShipHalo2").GetComponent<ParticleSystem>().enableEmission = true;
		GameObject.Find("SpaceShipHalo3").GetComponent<ParticleSystem>().enableEmission = true;

        SoundManager.Instance.PlayElectroSwitch(SpaceShip.transform.position);

        yield return new WaitForSeconds(1f);

		ShowKamikaze = true;
		ShowKamikaze2 = false;

        yield return new WaitForSeconds(1f);

		MusicManager.Instance.PlayMusic("Empty");

		GameObject.Find("DialogCanvas").GetComponent<Animator>().SetBool("Off", false);
		GameObject.Find("DialogCanvas").GetComponent<Animator>().SetBool("On", true);

		GameObject go = (GameObject)Instantiate(Resources.Load("KamikazeFleadStart"));
		go.GetComponent<KamikazeFleadSetup>().SetLocationAndDirection(Location, Direction);

		// Parenting the canvas to the main camera keeps it in view while the camera moves.
		GameObject.Find("FleadsCanvas").transform.parent = GameObject.Find("Main Camera").transform;
		GameObject.Find("FleadsCanvas").transform.localPosition = new Vector3(-0.75f, 0.15f, 1.5f);
		GameObject.Find("FleadsCanvas").transform.localRotation = Quaternion.Euler(0f, 0f, 0f);

		// TextWriter runs alongside; this coroutine does not wait for it.
		StartCoroutine(TextWriter());

		yield return new WaitForSeconds(1f);

		ShowKamikaze = false;
		ShowKamikaze2 = true;

		// When TextWriter freezes time, about 2 of these 6 scaled seconds have passed: 1.05 at
		// full speed, 0.225 at half and about 0.72 at quarter. Roughly 4 remain after the third
		// success.
		yield return new WaitForSeconds(6f);

		GameObject.Find("UI_Canvas").GetComponent<Animator>().SetBool("FadeBlack", true);

		yield return new WaitForSeconds(1f);

		GameManager.Instance.NeedToTypeText = true;
		
		Application.LoadLevel("Master Level 9 part 2");

	}
		
	/// <summary>
	/// Builds the dialog line by line while slowing time. Each wait is in scaled time: the 0.225
	/// wait at half speed lasts 0.45 real seconds, and the 0.21875 and 0.5 waits at quarter speed
	/// last 0.875 and 2 real seconds.
	/// </summary>
	private IEnumerator TextWriter () {
		
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("ChildCamera").GetComponent<UnityStandardAssets.ImageEffects.Bloom>().enabled = true;
		GameObject.Find("DialogText").GetComponent<Text>().text = "IGOR,";
		yield return new WaitForSeconds(1.05f);
		GameObject.Find("DialogText").GetComponent<Text>().text = "IGOR,\nYOU";
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("DialogText").GetComponent<Text>().text = "IGOR,\nYOU\nMUST";
		Time.timeScale = 0.5f;
		yield return new WaitForSeconds(0.225f);
		GameObject.Find("DialogText").GetComponent<Text>().text = "IGOR,\nYOU\nMUST\nNOT";
		Time.timeScale = 0.25f;
		yield return new WaitForSeconds(0.21875f);
		GameObject.Find("DialogText").GetComponent<Text>().text = "IGOR,\nYOU\nMUST\nNOT\nESCAPE!!";
		yield return new WaitForSeconds(0.5f);

		// Icons and input are enabled before the freeze; any wait placed after timeScale 0 would
		// not end until a success restored time.
		GameObject.Find("Hints").GetComponent<Animator>().SetBool("FirstIcon", true);
		GameObject.Find("Hints").GetComponent<Animator>().SetBool("SecondIcon", true);
		GameObject.Find("Hints").GetComponent<Animator>().SetBool("ThirdIcon", true);
		enabledInputs = true;

		Time.timeScale = 0f;
		
	}

	/// <summary>
	/// Any wrong button shows all three icons again and restarts the count, so three Down presses
	/// are needed in a row.
	/// </summary>
	private void Fail() {
		SoundManager2D.Instance.PlayFAILURE();
		GameObject.Find("Hints").GetComponent<Animator>().SetBool("FirstIcon", true);
		GameObject.Find("Hints").GetComponent<Animator>().SetBool("SecondIcon", true);
		GameObject.Find("Hints").GetComponent<Animator>().SetBool("ThirdIcon", true);
		iconNumber = 1;
	}

	/// <summary>
	/// Each Down press hides the next icon, and the third also ends the sequence. Example: Down,
	/// Down, Up, Down leaves iconNumber at 2 with only the first icon hidden.
	/// </summary>
	private void Success() {

		SoundManager2D.Instance.PlayIgorHappyLoud();

		if (iconNumber == 1) {

			GameObject.Find("Hints").GetComponent<Animator>().SetBool("FirstIcon", false);
			iconNumber = 2;

		}
		else if (iconNumber == 2) {

			GameObject.Find("Hints").GetComponent<Animator>().SetBool("SecondIcon", false);
			iconNumber = 3;

		}
		else if (iconNumber == 3) {

			GameObject.Find("Hints").GetComponent<Animator>().SetBool("ThirdIcon", false);

			// With input cleared here, Success is not called again, so iconNumber stays at 3.
			enabledInputs = false;

			GameObject.Find("DialogCanvas").GetComponent<Animator>().SetBool("Off", true);
			GameObject.Find("DialogCanvas").GetComponent<Animator>().SetBool("On", false);

			WeAreFucked = true;

			// Objects tagged Cable5 move to layer 0, the Default layer.
			foreach (GameObject a in GameObject.FindGameObjectsWithTag("Cable5")) {

				a.layer = 0;

			}

			// Unfreezing time lets JumpPhaser's pending wait run on and lets Update ease the
			// camera toward the third pose.
			Time.timeScale = 1f;

		}

	}
	
}
