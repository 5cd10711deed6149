/*
 * Plays StartAnimation once, then loops between two idle clips for as long as the object lives.
 * Idle is crossfaded in and held for a random 0.5 to 4.5 seconds, then Idle2 plays for its full
 * clip length, and the cycle repeats. Start must run before StartAnimationCoroutine because it
 * caches the Animation component and sets the first clip.
 */
using UnityEngine;

public class MagnetAnimationController : MonoBehaviour
{
    Animation magnetAnimation;
    public AnimationClip StartAnimation;
    public AnimationClip Idle;
    public AnimationClip Idle2;

    void Start()
    {
        magnetAnimation = GetComponent<Animation>();
        magnetAnimation.clip = StartAnimation;
    }
    public void StartAnimationCoroutine()
    {
        StartCoroutine(PlayFirstAnimation());
    }

    System.Collections.IEnumerator PlayFirstAnimation()
    {
        magnetAnimation.Play();
        // Waits for the full length of StartAnimation before the idle loop takes over.
        yield return new WaitForSeconds(magnetAnimation.clip.length);
        StartCoroutine(PlayAnimation());
    }

    System.Collections.IEnumerator PlayAnimation()
    {
        magnetAnimation.clip = Idle;
        magnetAnimation.CrossFade(magnetAnimation.clip.name, 0.5f);
        // The float overload of Random.Range includes both ends, so each Idle hold lasts between
        // 0.5 and 4.5 seconds.
        yield return new WaitForSeconds( (Random.Range(0.5f,4.5f)));
        StartCoroutine(PlaySecondIdleAnimation());
    }

    System.Collections.IEnumerator PlaySecondIdleAnimation()
    {
        magnetAnimation.clip = Idle2;
        magnetAnimation.CrossFade(magnetAnimation.clip.name, 0.5f);
        yield return new WaitForSeconds(magnetAnimation.clip.length);
        StartCoroutine(PlayAnimation());
    }
}
