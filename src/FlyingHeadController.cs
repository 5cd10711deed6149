/*
 * Loops a flying head's idle animation. It plays the base Idle clip, waits a random 1 to 9
 * seconds, crossfades into one of three alternate idles, waits that clip's length, and starts
 * over. The loop re-launches itself and keeps the latest handle in co. The alternate pick never
 * repeats the previous one, which is tracked in idleClip.
 */
using UnityEngine;
using System.Collections;

public class FlyingHeadController : MonoBehaviour
{
	private Animation animationAnimation;

	public AnimationClip Idle;
	public AnimationClip Idle2;
	public AnimationClip Idle3;
	public AnimationClip Idle4;

	/// <summary>
	/// Last alternate played: 0 none, 1 Idle2, 2 Idle3, 3 Idle4.
	/// </summary>
	private int idleClip;

	private Coroutine co;

	void Start()
	{
		animationAnimation = GetComponentInChildren<Animation>();

		idleClip = 0;

		co = StartCoroutine(PlayRandomIdleAnimation(false));
	}

	//if we call this, there is not a CrossFade but the idle gets directly and suddenly played
	public IEnumerator PlayRandomIdleAnimation(bool crossFade)
	{
		animationAnimation.clip = Idle;
			
		if(crossFade)
		{
			animationAnimation.CrossFade(animationAnimation.clip.name, 0.15f);
		}
		else
		{
			animationAnimation.Play();
		}

		yield return new WaitForSeconds(Random.Range(1.0f, 9.0f));
		
		PlayRandomIdleClip();

		// PlayRandomIdleClip left the alternate as the current clip, so this waits for its full
		// length.
		yield return new WaitForSeconds(animationAnimation.clip.length);

		co = StartCoroutine(PlayRandomIdleAnimation(false));
	}

	private void PlayRandomIdleClip()
	{
		// Rolls 1 to 3 for Idle2, Idle3 or Idle4; on a repeat of idleClip, a second roll of 1 or 2
		// picks one of the other two.
		int randomNumber = Random.Range(1, 4);
		
		if(randomNumber == 1)
		{
			if(randomNumber != idleClip)
			{
				animationAnimation.clip = Idle2;
				idleClip = 1;
			}
			else
			{
				int randomNumber2 = Random.Range (1, 3);
		
				if(randomNumber2 != idleClip)
				{
					animationAnimation.clip = Idle3;
					idleClip = 2;
				}
				else
				{
					animationAnimation.clip = Idle4;
					idleClip = 3;
				}
			}			
		}
		else if(randomNumber == 2)
		{
			if(randomNumber != idleClip)
			{
				animationAnimation.clip = Idle3;
				idleClip = 2;
			}
			else
			{
				int randomNumber2 = Random.Range (1, 3);
		
				if(randomNumber2 != idleClip)
				{
					animationAnimation.clip = Idle2;
					idleClip = 1;
				}
				else
				{
					animationAnimation.clip = Idle4;
					idleClip = 3;
				}
			}		
		}
		else
		{
			if(randomNumber != idleClip)
			{
				animationAnimation.clip = Idle4;
				idleClip = 3;
			}
			else
			{
				// randomNumber2 can never equal 3, so a repeated Idle4 always falls to Idle2.
				int randomNumber2 = Random.Range (1, 3);
	
				if(randomNumber2 != idleClip)
				{
					animationAnimation.clip = Idle2;
					idleClip = 1;
				}
				else
				{
					animationAnimation.clip = Idle3;
					idleClip = 2;
				}
			}		
		}


		animationAnimation.CrossFade(animationAnimation.clip.name, 0.5f);
	}
	
}
