/*
 * Moves an object around a loop of four points, easing its position toward destination and its
 * rotation toward rotDestination each frame. OtherWay steps index i forward, or backward when
 * reverse is set, wrapping between 0 and 3. After secondsToTurn, YieldTurning aims the facing at
 * the next point in that direction. When the hero is within safeDistance and the angle between the
 * hero-to-object and compass-to-object vectors is under 60 degrees, Reverse flips the direction
 * and restarts OtherWay.
 */
using UnityEngine;
using System.Collections;

public class GalleryAlienController : MonoBehaviour 
{
	public Vector3[] points = new Vector3 [4];
	public float safeDistance = 2f;
	public float secondsToTurn;

	public float changeDirectionCooldown;
	public float reverseDirectionCooldown;

	public float turningSpeed;
	public float walkingSpeed;

	int i;

	private Vector3 destination = new Vector3();
	private Vector3 rotDestination = new Vector3();


	private bool firstRound = true;

	private Transform hero;
	private Transform compass;

	private Vector3 alienToHero = new Vector3();
	private Vector3 alienToCompas = new Vector3();

	private float distanceToHero;
	private float rotationAngle;

	private bool reverse;
	private bool reversing;

	private Coroutine ang;
	private Coroutine des;

	private Vector3 rotCP;
	private Quaternion lookingDir;
	private bool weAreOnOurWay;

	// Use this for initialization
	void Start () 
	{
		// i starts at 0, so the first destination is points[1].
		des = StartCoroutine(OtherWay());
		hero = GameObject.Find("Hero").transform;
		compass = transform.FindChild("AlienCompass");
	}
	
	// Update is called once per frame
	void Update () 
	{
		alienToHero = transform.position - hero.transform.position;
		alienToCompas = transform.position - transform.FindChild("AlienCompass").transform.position;
		
		rotationAngle = Vector3.Angle(alienToHero, alienToCompas);
		distanceToHero = Vector3.Distance(transform.position, hero.position);

		// reversing stays true for reverseDirectionCooldown seconds, so a hero who stays close
		// causes at most one flip per cooldown.
		if(safeDistance > distanceToHero && 60 > rotationAngle && !reversing)
		{
			StartCoroutine(Reverse());
		}
		
		// Each frame this closes a fixed fraction of the remaining gap, so the object slows near
		// the point. At 60 fps with walkingSpeed 3 that fraction is 5%.
		transform.position = Vector3.Lerp(transform.position, destination, Time.deltaTime * walkingSpeed);

		rotCP = (rotDestination - transform.position).normalized;
		lookingDir = Quaternion.LookRotation(rotCP);

		transform.rotation = Quaternion.Lerp(transform.rotation, lookingDir, Time.deltaTime * turningSpeed);

		// weAreOnOurWay blocks new OtherWay runs for changeDirectionCooldown seconds, so arriving
		// does not advance i on every frame.
		if(Vector3.Distance(transform.position, destination) < .5f && !weAreOnOurWay)
		{
			StartCoroutine(OtherWay());
		}
	}





	IEnumerator Reverse()
	{
		reversing = true;

		if(reverse)
		{
			reverse = false;
			StopCoroutine(des);
			des = StartCoroutine(OtherWay());
		}
		else
		{
			reverse = true;
			StopCoroutine(des);
			des = StartCoroutine(OtherWay());
		}

		yield return new WaitForSeconds(reverseDirectionCooldown);
		reversing = false;
	}


	IEnumerator OtherWay()
	{
		weAreOnOurWay = true;
		StartCoroutine(YieldTurning());

		if(!reverse)
		{
			if(i == 3)
				i = 0;
			else
				i++;
		}
		else
		{
			if(i == 0)
				i = 3;
			else
				i--;
		}

		destination = points[i];
		rotDestination = points[i];
		yield return new WaitForSeconds(changeDirectionCooldown);
		weAreOnOurWay = false;
	}


	IEnumerator YieldTurning()
	{
		yield return new WaitForSeconds(secondsToTurn);
		if(!reverse)
		{
			if(i < 3)
			{
				rotDestination = points[i + 1];
			}
			else
			{
				rotDestination = points[0];
			}
		}
		else
		{
			if(i > 0)
			{
				rotDestination = points[i - 1];
			}
			else
			{
				rotDestination = points[3];
			}
		}
	}
}
