/*
 * Swings this object's roll toward -90 degrees while keeping its starting pitch and yaw, then
 * removes the component after one second so it stays where it got to.
 */
using UnityEngine;
using System.Collections;

public class HatchMovement : MonoBehaviour
{
	private float xAngle;
	private float yAngle;

	private GameObject hatchSpotlight;
	private GameObject ladder;

	private ParticleSystem hatchParticleSystem;

	// Use this for initialization
	void Start()
	{
		xAngle = transform.eulerAngles.x;
		yAngle = transform.eulerAngles.y;

		StartCoroutine(WaitForRotation());
	}

	// Update is called once per frame
	void Update()
	{
		// Easing at 6 per second closes nearly all of the gap within that second.
		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (xAngle, yAngle, -90.0f), Time.deltaTime*6);
	}

	IEnumerator WaitForRotation()
	{
		yield return new WaitForSeconds(1.0f);
		Destroy(GetComponent<HatchMovement>());
	}
}
