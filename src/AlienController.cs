/*
 * Runs an idle character that is held at ground height, cycles random idle clips on a timer, and
 * plays a greeting when SayHello is called. Start launches the idle coroutine. Each pass ends by
 * starting a fresh copy of itself and storing it in coAnimation, so that field tracks the running
 * cycle. SayHello stops that cycle, plays a random voice clip and turns on four scene particle
 * systems. SayHelloCor turns the particles off halfway through the greeting clip and then restarts
 * the idle cycle, while isSayingHello blocks overlapping greetings.
 */
using UnityEngine;
using System.Collections;

public class AlienController : MonoBehaviour
{
    private Transform heroTransform;
    private Quaternion lookRotation;
    private Vector3 direction;

    public bool IsMoving;
    private bool isAtStartDestination;
    private bool hasMoved;

    public Vector3 StartDestination;
    public Vector3 EndDestination;
    private Vector3 nextDestination;

    private Animation meshAnimation;

    public AnimationClip Idle;
    public AnimationClip Idle2;
    public AnimationClip Idle3;
    public AnimationClip Idle4;

    public AudioClip Speak;
    public AudioClip Speak2;
    public AudioClip Speak3;
    public AudioSource Source;

    private Transform meshTransform;
    private Coroutine coAnimation;

    private int idleClip;
    private int jumpPhase;

    private bool isSayingHello;

    /// <summary>
    /// Base loudness that PlayRandomAudio scales by the global SFX setting; for example, 0.5 × a
    /// master of 0.8 gives 0.4.
    /// </summary>
    private float Volume = 0.5f;



    // Use this for initialization
    void Start()
    {

        IsMoving = false;
        isAtStartDestination = true;
        hasMoved = true;

        heroTransform = GameObject.Find("Hero").transform;
        meshAnimation = GetComponentInChildren<Animation>();
        meshTransform = gameObject.transform.GetChild(0).transform;

        coAnimation = StartCoroutine(PlayRandomIdleAnimation(false));
    }

    // Update is called once per frame
    void Update()
    {
        // Eases y toward 0 at 10 units per second and leaves x and z alone, so any height offset
        // settles back to the ground.
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, 0, transform.position.z), 10f * Time.deltaTime);
    }

    IEnumerator backToIdle()
    {
        yield return new WaitForSeconds(0.5f);
        PlayIdle();
    }

    void StartFog()
    {
        // Sets the emission range of the legacy ParticleEmitter on this object; EndFog sets both
        // limits back to 0.
        GetComponent<ParticleEmitter>().minEmission = 10f;
        GetComponent<ParticleEmitter>().maxEmission = 490;
    }

    void EndFog()
    {
        GetComponent<ParticleEmitter>().minEmission = 0f;
        GetComponent<ParticleEmitter>().maxEmission = 0;
    }

 

    void PlayIdle()
    {
        meshAnimation.clip = Idle;
        meshAnimation.Play();
    }

    public IEnumerator PlayRandomIdleAnimation(bool crossFade)
    {
        meshAnimation.clip = Idle;

        if (crossFade)
        {
            meshAnimation.CrossFade(meshAnimation.clip.name, 0.25f);
        }
        else
        {
            meshAnimation.Play();
        }

        // The float form of Random.Range gives a plain idle pause of anywhere from 1 to 9 seconds
        // before a variation plays.
        yield return new WaitForSeconds(Random.Range(1f,9f));
        PlayRandomIdleClip();

        // Waits for the length of whichever variation PlayRandomIdleClip just picked, then loops
        // by starting a new copy of this coroutine.
        yield return new WaitForSeconds(meshAnimation.clip.length);
        coAnimation = StartCoroutine(PlayRandomIdleAnimation(false));
    }

    void PlayRandomIdleClip()
    {
        // The integer form of Random.Range excludes the upper bound, so this yields only 1 or 2,
        // an even pick between Idle2 and Idle4.
        int randomIdleClip = Random.Range(1, 3);

        if (randomIdleClip == 1)
        {
            meshAnimation.clip = Idle2;
        }
        else
        {
            meshAnimation.clip = Idle4;
        }

        meshAnimation.CrossFade(meshAnimation.clip.name, 0.5f);
    }

    public void SayHello()
    {
        if (!isSayingHello)
        {
            PlayRandomAudio();
            ActivateParticles();
            // Stops the idle cycle so it cannot swap the clip away in the middle of the greeting.
            StopCoroutine(coAnimation);
            meshAnimation.clip = Idle3;
            meshAnimation.CrossFade(meshAnimation.clip.name, 0.5f);
            isSayingHello = true;

            coAnimation = StartCoroutine(SayHelloCor());
        }
    }

    public IEnumerator SayHelloCor()
    {
        // The clip is Idle3 here, so the particles run for the first half of the greeting and the
        // flag clears after its full length.
        yield return new WaitForSeconds(meshAnimation.clip.length * 0.5f);
        DisableParticles();

        yield return new WaitForSeconds(meshAnimation.clip.length * 0.5f);
        isSayingHello = false;
        coAnimation = StartCoroutine(PlayRandomIdleAnimation(false));
    }

    void PlayRandomAudio()
    {
        Source.volume = Volume * GameManager.Instance.MASTERSFXVolume;

        // Yields 1, 2 or 3, one value per speech clip.
        int randomAudio = Random.Range(1, 4);

        if (randomAudio == 1)
        {
            Source.PlayOneShot(Speak);
        }
        else if (randomAudio == 2)
        {
            Source.PlayOneShot(Speak2);
        }
        else
        {
            Source.PlayOneShot(Speak3);
        }
    }

    void ActivateParticles()
    {
        // Looks the four particle objects up by name on every call, so all four named objects are
        // expected to exist in the scene.
        GameObject.Find("Levitate1").GetComponent<ParticleSystem>().enableEmission = true;
        GameObject.Find("Levitate2").GetComponent<ParticleSystem>().enableEmission = true;
        GameObject.Find("Levitate3").GetComponent<ParticleSystem>().enableEmission = true;
        GameObject.Find("Levitate4").GetComponent<ParticleSystem>().enableEmission = true;
    }

    void DisableParticles()
    {
        GameObject.Find("Levitate1").GetComponent<ParticleSystem>().enableEmission = false;
        GameObject.Find("Levitate2").GetComponent<ParticleSystem>().enableEmission = false;
        GameObject.Find("Levitate3").GetComponent<ParticleSystem>().enableEmission = false;
        GameObject.Find("Levitate4").GetComponent<ParticleSystem>().enableEmission = false;
    }


}
