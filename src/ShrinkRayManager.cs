/*
 * Moves a projectile along its local left axis at 5 units per second, facing a yaw chosen by
 * ShootDirection, until its trigger meets layer 8 or the object named Hero. A hero hit renames the
 * hero, attaches and starts an UnShrinkTrigger and calls RatAttackManager.MonsterTime. Any hit
 * plays the end animation, stops the motion and destroys the projectile one second later.
 */
using UnityEngine;
using System.Collections;

public class ShrinkRayManager : MonoBehaviour {
	private Animator anim;

	private bool isMoving;
	public AudioClip HitAudio;
	public AudioSource Source;
	public int ShootDirection;
	private float hitAudioVolume = 0.5f;
	// Use this for initialization
	void Start () {
		isMoving = true;
		anim = GetComponentInChildren<Animator>();

	}

	// Update is called once per frame
	void Update () {
		// Direction 1 faces yaw 90, 2 yaw 180, 3 yaw 270 and 4 yaw 0; any other value leaves the
		// ray standing still.
		if (isMoving == true && ShootDirection == 1) {
			transform.rotation = Quaternion.Euler (0f, 90f, 0f);
			transform.Translate(Vector3.left * Time.deltaTime * 5);

		}
		else if (isMoving == true && ShootDirection == 2) {
			transform.rotation = Quaternion.Euler (0f, 180f, 0f);
			transform.Translate(Vector3.left * Time.deltaTime * 5);

		}
		else if (isMoving == true && ShootDirection == 3) {
			transform.rotation = Quaternion.Euler (0f, 270f, 0f);
			transform.Translate(Vector3.left * Time.deltaTime * 5);

		}
		else if (isMoving == true && ShootDirection == 4) {
			transform.rotation = Quaternion.Euler (0f, 0f, 0f);
			transform.Translate(Vector3.left * Time.deltaTime * 5);
			
		}
	}

	void OnTriggerEnter(Collider collision)
	{

		// isMoving blocks a second hit while the end animation plays. After a hit the hero is
		// renamed and carries an UnShrinkTrigger, so either check skips it later.
		if(collision.gameObject.layer == 8 && isMoving)
		{
			Hit();

		} else if(collision.gameObject.name == "Hero" && isMoving && collision.gameObject.GetComponent<UnShrinkTrigger>() == null) {
			GameObject.Find("ML8M").GetComponent<RatAttackManager>().MonsterTime();
			collision.gameObject.name = "shrinkedHero";
			collision.gameObject.AddComponent<UnShrinkTrigger>();
			collision.gameObject.GetComponent<UnShrinkTrigger>().StartIt();
			Hit();

				}

	}

	IEnumerator WaitAndDestroy()
	{
		yield return new WaitForSeconds(1);
		Destroy (this.gameObject);

	}

	private void Hit()
	{
		// The hit sound is skipped while the camera carries any of the three fail-movement
		// components.
		if (Camera.main.GetComponent<CameraFailMovement>() == null && Camera.main.GetComponent<CameraFailMovementElectricWall>() == null && Camera.main.GetComponent<CameraFailMovementRat>() == null) {
						Source.PlayOneShot (HitAudio, hitAudioVolume * GameManager.Instance.MASTERSFXVolume);	
						}
		anim.SetBool ("ShrinkRayStart", false);
		anim.SetBool ("ShrinkRayEnd", true);
		isMoving = false;
		StartCoroutine (WaitAndDestroy ());
	}
}
