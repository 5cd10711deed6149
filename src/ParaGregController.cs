/*
 * Alternates two idle clips every 1.8 seconds and interrupts them with a greeting clip and sound
 * when SayHello is called. The idle coroutine flips the clip, plays it, then starts a new copy of
 * itself and stores it in coAnimation. SayHello stops that stored coroutine, and SayHelloCor
 * restarts the cycle after the greeting.
 */
using UnityEngine;
using System.Collections;

public class ParaGregController : MonoBehaviour {

    private Animation meshAnimation;

    public AnimationClip Idle;
    public AnimationClip Idle2;
    public AnimationClip Idle3;

    private Coroutine coAnimation;

    private int idleClip;

    private bool isSayingHello;


    // Use this for initialization
    void Start () {

        meshAnimation = GetComponentInChildren<Animation>();
        // Presetting Idle2 makes the first pass switch to Idle and play it.
        meshAnimation.clip = Idle2;
        coAnimation = StartCoroutine(PlayRandomIdleAnimation(false));
	}

    public IEnumerator PlayRandomIdleAnimation(bool crossfade)
    {
        // Any clip other than Idle, including Idle3 after a greeting, leads to Idle on this pass.
        if (meshAnimation.clip == Idle)
        {
            meshAnimation.clip = Idle2;
        }
        else
        {
            meshAnimation.clip = Idle;
        }

        if (crossfade)
        {
            meshAnimation.CrossFade(meshAnimation.clip.name, 0.15f);
        }
        else
        {
            meshAnimation.Play();
        }

        yield return new WaitForSeconds(1.8f);
        coAnimation = StartCoroutine(PlayRandomIdleAnimation(true));
    }

    public void SayHello()
    {
        if (!isSayingHello)
        {
            StopCoroutine(coAnimation);
            SoundManager.Instance.PlayParanoidGreg(transform.position);
            meshAnimation.clip = Idle3;
            meshAnimation.CrossFade(meshAnimation.clip.name, 0.5f);
            isSayingHello = true;

            coAnimation = StartCoroutine(SayHelloCor());
        }
    }

    public IEnumerator SayHelloCor()
    {
        // Holds the greeting for twice Idle3's length; because the clip is still Idle3 afterward,
        // the next pass picks Idle.
        yield return new WaitForSeconds(meshAnimation.clip.length * 2);
        isSayingHello = false;
        coAnimation = StartCoroutine(PlayRandomIdleAnimation(false));
    }

}
