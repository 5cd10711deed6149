/*
 * Moves a projectile forward once StartIt has set its facing and started its animation, then
 * reacts to trigger contacts by name. The letsRock flag stays false until StartIt runs, so Update
 * leaves the object still before that call. Most contacts spawn an explosion prefab, play a sound,
 * shake the main camera and destroy the object. A "Hero" contact without the WearingHat04 flag
 * also turns off camera input and adds a fail component to the camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class KamikazeFleadController : MonoBehaviour {
	private int direction;
	private bool letsRock = false;
	private float speed = 10f;

	public void StartIt(int paramDirection)
	{
		direction = paramDirection;

		// Direction values 1 to 4 map to yaw 0, 90, 180 and 270 degrees; any other value keeps the
		// current rotation.
		if (direction == 1)
		{
            this.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
		}

		if (direction == 2)
		{
            this.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		}

		if (direction == 3)
		{
            this.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
		}

		if (direction == 4)
		{
            this.transform.rotation = Quaternion.Euler(0f, 270f, 0f);
		}

		GetComponentInChildren<Animator>().SetBool ("FlyingHead_Speak03", true);

		letsRock = true;
	}
	
	private void Update () {
		if (letsRock == true){
			// Translate works in local space, so the yaw from StartIt sets the heading; at speed
			// 10 it covers 10 units per second whatever the frame rate.
			transform.Translate(Vector3.forward * Time.deltaTime * speed);
		}  
 	}


	void OnTriggerEnter(Collider collision){

		// A hit on another spawned copy of this prefab explodes too, since Unity names such copies
		// with a "(Clone)" suffix.
		if (collision.gameObject.name == "END" || collision.gameObject.name == "KamikazeFlead(Clone)"){
			if (Application.loadedLevelName == "Master Level 9"){
				GameObject.Find ("MovingCollider").GetComponent<UpMover>().enabled = true;
				GameObject.Find ("Burnings").GetComponent<EnableBurnings>().LetItBurn();
				Time.timeScale = 1f;
			};

			GameObject newFrameObject = Instantiate(Resources.Load("EXPLOSIONFLEAD", typeof(GameObject)), this.transform.position, this.transform.rotation) as GameObject;

			if (Application.loadedLevelName != "Master Level 9"){
				MusicManager.Instance.PitchNormal ();
			};

			EXPLOSIONSoundManager.Instance.PlayEXPLOSION (transform.position);
			Camera.main.GetComponent<CameraShake> ().Shake (0.25f, 1f);
			Destroy (gameObject);
		}

		// END2 removes the object with no effects.
		if (collision.gameObject.name == "END2"){
			Destroy (gameObject);
		}

		if (collision.gameObject.name == "Hero" && GameManager.Instance.WearingHat04){
			GameObject newFrameObject = Instantiate(Resources.Load("EXPLOSIONFLEAD", typeof(GameObject)), this.transform.position, this.transform.rotation) as GameObject;
			
			if (Application.loadedLevelName != "Master Level 9"){
				MusicManager.Instance.PitchNormal ();
			};

			EXPLOSIONSoundManager.Instance.PlayEXPLOSION (transform.position);
			SoundManager.Instance.PlayRafunzelHeadClink (transform.position);
			Camera.main.GetComponent<CameraShake> ().Shake (0.25f, 1f);
			Destroy (gameObject);
		}

		// Here the music pitch resets on every level, unlike the hat branch above.
		if (collision.gameObject.name == "Hero" && !GameManager.Instance.WearingHat04){
			GameObject newFrameObject = Instantiate(Resources.Load("EXPLOSIONFLEAD", typeof(GameObject)), this.transform.position, this.transform.rotation) as GameObject;
			MusicManager.Instance.PitchNormal ();
			EXPLOSIONSoundManager.Instance.PlayEXPLOSION (transform.position);
			Camera.main.GetComponent<CameraShake> ().Shake (0.25f, 1f);
			Camera.main.GetComponent<CameraInputListenerFree>().enabled = false;
			Camera.main.gameObject.AddComponent<CameraFailKamikazeFlead>();
			Destroy (gameObject);
		}
	}
}
