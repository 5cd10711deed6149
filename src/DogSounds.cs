/*
 * Plays a random one of three bark clips at random intervals for as long as the object is active.
 * In every scene except the two named ones, it also finds the guard object and swaps its Animation
 * between Idle and Idle2 every 7.5 seconds. Bark and ClipLoop repeat by starting a fresh copy of
 * themselves rather than looping. Sleep and SleepInstantly set the sleep flag, which stops
 * ClipLoop from scheduling itself again, and then switch the guard to the sleep clips. Both rely
 * on skelluAnimation, which Start assigns only outside those two scenes.
 */
using UnityEngine;
using System.Collections;

public class DogSounds : MonoBehaviour
{
    public AudioSource Source;
    public AudioSource FluteSource;
    public AudioClip Dog;
    public AudioClip Dog2;
    public AudioClip Dog3;
    public float MinRand;
    public float MaxRand;
    public float Volume;

    private Animation skelluAnimation;
    public AnimationClip Idle;
    public AnimationClip Idle2;
    public AnimationClip SleepStart;
    public AnimationClip SleepLoop;

    private GameObject skellu;

    private bool sleep;

    private void Start()
    {
        StartCoroutine(Bark());

        if (Application.loadedLevelName != "Angry Greg's Room" && Application.loadedLevelName != "Graveyard")
        {
            skellu = GameObject.Find("OldSectionDungeonGuard");
            skelluAnimation = skellu.GetComponent<Animation>();

            skelluAnimation.clip = Idle;
            skelluAnimation.Play(skelluAnimation.clip.name);

            StartCoroutine(ClipLoop());
        }
    }

    private void PlayRandomAudio()
    {       
        // The volume is reset before every bark, so changes to the master SFX level apply from the
        // next bark onward.
        Source.volume = Volume * GameManager.Instance.MASTERSFXVolume;
        // The integer Range excludes its maximum, so this yields 1, 2 or 3 with equal chance,
        // mapping to Dog, Dog2 and Dog3.
        int random = UnityEngine.Random.Range(1, 4);
        if (random == 1)
        {
            Source.PlayOneShot(Dog);
        }
        else if(random == 2)
        {
            Source.PlayOneShot(Dog2);
        }
        else
        {
            Source.PlayOneShot(Dog3);
        }
    }

    IEnumerator Bark()
    {
        PlayRandomAudio();

        // The float Range includes both ends: with MinRand 2 and MaxRand 5, the next bark comes 2
        // to 5 seconds after this one.
        yield return new WaitForSeconds(UnityEngine.Random.Range(MinRand, MaxRand));

        StartCoroutine(Bark());
    }

    IEnumerator ClipLoop()
    {
        yield return new WaitForSeconds(7.5f);

        // Any clip other than Idle, including a sleep clip, switches back to Idle here.
        if (skelluAnimation.clip == Idle)
        {
            skelluAnimation.clip = Idle2;
        }
        else
        {
            skelluAnimation.clip = Idle;
        }

        // Once sleep is set, the clip field is still swapped but nothing is played, and no new
        // ClipLoop starts, so the cycle ends.
        if (!sleep)
        {
            skelluAnimation.CrossFade(skelluAnimation.clip.name, 0.5f);

            StartCoroutine(ClipLoop());
        }
    }

    public void Sleep()
    {
        sleep = true;

        skelluAnimation.clip = SleepStart;
        skelluAnimation.CrossFade(skelluAnimation.clip.name, 0.5f);

        // After 2.5 seconds, the guard cross-fades from SleepStart into SleepLoop.
        StartCoroutine(WaitForSleepLoop());
    }

    IEnumerator WaitForSleepLoop()
    {
        yield return new WaitForSeconds(2.5f);

        skelluAnimation.clip = SleepLoop;
        skelluAnimation.CrossFade(skelluAnimation.clip.name, 0.5f);
    }

    public void SleepInstantly()
    {
        sleep = true;

        skelluAnimation.clip = SleepLoop;
        skelluAnimation.Play(skelluAnimation.clip.name);

        // Unlike Sleep, this path also turns on the sleep particles through the DogWhisperer on
        // the object with this name.
        GameObject.Find("OldSectionDungeonGuardian").GetComponent<DogWhisperer>().EnableSleepParticles();
    }
}
