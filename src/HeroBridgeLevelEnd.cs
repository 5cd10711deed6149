/*
 * Walks the hero away in one of four world directions chosen by StartIt, with the walk animation
 * and a repeating footstep sound.
 */
using UnityEngine;
using System.Collections;

public class HeroBridgeLevelEnd : MonoBehaviour {

    private Transform destination;

    private Quaternion lookRotation;
    private Vector3 direction;
    private bool canMove;

    public void StartIt(int movingDirection)
    {
        // Codes 1 to 4 select forward, back, right and left; any other value leaves the hero
        // still. Each accepted call starts another footstep loop.
        if (movingDirection == 1)
        {
            direction = Vector3.forward;
            canMove = true;
            StartCoroutine(footstepSoundController());
            GetComponent<HeroAnimationController>().PlayHeroWalkAnimation();
        }

        if (movingDirection == 2)
        {
            direction = Vector3.back;
            canMove = true;
            StartCoroutine(footstepSoundController());
			GetComponent<HeroAnimationController>().PlayHeroWalkAnimation();
        }

        if (movingDirection == 3)
        {
            direction = Vector3.right;
            canMove = true;
            StartCoroutine(footstepSoundController());
            GetComponent<HeroAnimationController>().PlayHeroWalkAnimation();
        }

        if (movingDirection == 4)
        {
            direction = Vector3.left;
            canMove = true;
            StartCoroutine(footstepSoundController());
            GetComponent<HeroAnimationController>().PlayHeroWalkAnimation();
        }
    }

    private void Update()
    {
        if (canMove == true)
        {
            // Moves at 10 units per second in world space while turning to face the direction;
            // nothing in this class clears canMove.
            transform.Translate(direction * Time.deltaTime * 10f, Space.World);
            lookRotation = Quaternion.LookRotation(direction);
            transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * 15f);
        }
    }

    private IEnumerator footstepSoundController()
    {
        // Plays a step, waits 0.165 seconds and starts a new copy of itself, giving about six
        // steps a second.
        GetComponent<HeroFog>().PlayFootstep();
        yield return new WaitForSeconds(.165f);
        StartCoroutine(footstepSoundController());
    }
}
