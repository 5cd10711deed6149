/*
 * Runs an idle character that is held at ground height, plays a timed cycle of random idle clips,
 * and reacts with an angry clip and sound when SayHello is called. Each idle pass ends by starting
 * a new copy of itself and storing it in coAnimation. SayHello stops that coroutine before
 * switching to Idle4. SayHelloCor waits out that clip, clears isSayingHello and resumes the cycle
 * with a crossfade.
 */
using UnityEngine;
using System.Collections;

public class GregController : MonoBehaviour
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

    private Transform meshTransform;
    private Coroutine coAnimation;

    private int idleClip;
    private int jumpPhase;

    private bool isSayingHello;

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
        // Eases y toward 0 at 10 units per second and leaves x and z untouched.
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, 0, transform.position.z), 10f * Time.deltaTime);
    }

    IEnumerator backToIdle()
    {
        yield return new WaitForSeconds(0.5f);
        PlayIdle();
    }

    void StartFog()
    {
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
        // Every pass starts from the plain Idle clip; a crossfade is used only when resuming after
        // the greeting.
        meshAnimation.clip = Idle;

        if (crossFade)
        {
            meshAnimation.CrossFade(meshAnimation.clip.name, 0.25f);
        }
        else
        {
            meshAnimation.Play();
        }


        // Plain idle lasts a random 1 to 4 seconds before a variation plays.
        yield return new WaitForSeconds(Random.Range(1f, 4f));
        PlayRandomIdleClip();

        // Waits out the chosen variation's length before starting the next pass and storing its
        // handle.
        yield return new WaitForSeconds(meshAnimation.clip.length);
        coAnimation = StartCoroutine(PlayRandomIdleAnimation(false));
    }

    void PlayRandomIdleClip()
    {
        // The integer form of Random.Range excludes 3, so this picks Idle2 or Idle3 with equal
        // odds.
        int randomIdleClip = Random.Range(1, 3);

        if (randomIdleClip == 1)
        {
            meshAnimation.clip = Idle2;
        }
        else
        {
            meshAnimation.clip = Idle3;
        }

        meshAnimation.CrossFade(meshAnimation.clip.name, 0.5f);
    }

    public void SayHello()
    {
        if (!isSayingHello)
        {
            // SoundManager places the angry sound at this character's position.
            SoundManager.Instance.PlayAngryGreg(transform.position);
            // Stops the running idle pass so it cannot replace Idle4 while the greeting plays.
            StopCoroutine(coAnimation);
            meshAnimation.clip = Idle4;
            meshAnimation.CrossFade(meshAnimation.clip.name, 0.5f);
            isSayingHello = true;

            coAnimation = StartCoroutine(SayHelloCor());
        }
    }

    public IEnumerator SayHelloCor()
    {
        // The clip is Idle4 here, so the wait lasts exactly one play of it.
        yield return new WaitForSeconds(meshAnimation.clip.length);
        isSayingHello = false;
        // Resets the playback speed of Idle4's animation state to 1.
        meshAnimation[meshAnimation.clip.name].speed = 1;
        coAnimation = StartCoroutine(PlayRandomIdleAnimation(true));
    }
}
