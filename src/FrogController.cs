/*
 * Drives a frog that hops away from the hero through a fixed chain of destinations. While resting,
 * Update settles the frog's height and turns it to face the hero. While IsMoving, it carries out
 * the two-phase jump that Jump and JumpPhase1 set up, and it detects the landing. Coming within
 * 1.5 units of the hero on x and z triggers the next hop, gated by hasMoved and jumpedManyTimes.
 * Once the third hop lands, JumpRestart drops the key item at the fourth destination and launches
 * the last hop on its own.
 */
using UnityEngine;
using System.Collections;

public class FrogController : MonoBehaviour
{
    private Transform heroTransform;
    private Quaternion lookRotation;
    private Vector3 direction;

    public bool IsMoving;

    /// <summary>
    /// Hop counter that starts at 1. Each Jump advances it and selects the Second, Third, Fourth
    /// and then End destination; a value of 5 means the route is finished.
    /// </summary>
    private int jumpedManyTimes;

    /// <summary>
    /// True while the frog is at rest and allowed to hop again; Jump clears it and the landing sets
    /// it.
    /// </summary>
    private bool hasMoved;

    private float frogSpeed = 10;

    public Vector3 StartDestination;
    public Vector3 SecondDestination;
    public Vector3 ThirdDestination;
    public Vector3 FourthDestination;
    public Vector3 EndDestination;
    private Vector3 nextDestination;

    private Animation meshAnimation;

    public AnimationClip Idle;
    public AnimationClip JumpStart;
    public AnimationClip JumpEnd;
    public AnimationClip Turn;

    public bool IsOnMatt;



    private Transform meshTransform;
    private Coroutine coFootstep;
    private Coroutine coAnimation;

    private int idleClip;
    private int jumpPhase;



    // Use this for initialization
    void Start()
    {
        // If the key is already picked up, the resting height target comes from EndDestination;
        // otherwise nextDestination starts as the zero vector.
        if (GameManager.Instance.Item_KeyPickedUp)
        {
            nextDestination = EndDestination;
        }

        IsMoving = false;
        jumpedManyTimes = 1;
        hasMoved = true;

        heroTransform = GameObject.Find("Hero").transform;
        meshAnimation = GetComponentInChildren<Animation>();
        meshTransform = gameObject.transform.GetChild(0).transform;

        PlayIdle();

    }

    // Update is called once per frame
    void Update()
    {
        if (!IsMoving)
        {
            // While resting, only y moves, toward nextDestination.y, which lowers the frog from
            // the jump height of 2 after it lands.
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, nextDestination.y, transform.position.z), frogSpeed * Time.deltaTime);

            // Replacing the hero's y with the frog's own keeps the rotation level, so the frog
            // turns without tilting.
            direction = (new Vector3(heroTransform.position.x, transform.position.y, heroTransform.position.z) - transform.position).normalized;
            lookRotation = Quaternion.LookRotation(direction);

            transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * 5f);

        }
        else
        {
            // Phase 1 rises straight up to y = 2, and phase 2 then travels on x and z at that
            // height. JumpPhase1 switches from one phase to the other after 0.25 s.
            if (jumpPhase == 1)
            {
                transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, 2f, transform.position.z), frogSpeed * Time.deltaTime);
            }
            else if (jumpPhase == 2)
            {
                transform.position = Vector3.MoveTowards(transform.position, new Vector3(nextDestination.x, 2f, nextDestination.z), frogSpeed * Time.deltaTime);
            }

            direction = (new Vector3(nextDestination.x, nextDestination.y, nextDestination.z) - transform.position).normalized;
            lookRotation = Quaternion.LookRotation(direction);
            transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * 5f);

            // Exact float equality works here because MoveTowards returns the target itself once
            // it is within one step, so x and z snap onto the destination.
            if (transform.position.x == nextDestination.x)
            {
                if (transform.position.z == nextDestination.z)
                {

                    PlayJumpEndAnimation();

                    if (coAnimation != null)
                    {
                        StopCoroutine(coAnimation);
                    }

                    coAnimation = StartCoroutine(backToIdle());

                    IsMoving = false;
                    hasMoved = true;
                    EndFog();
                    jumpPhase = 0;

                    // The counter reads 4 only after landing on FourthDestination, and that starts
                    // the scripted final hop without waiting for the hero.
                    if (jumpedManyTimes == 4)
                    {
                        StartCoroutine(JumpRestart());
                    }
                }
            }
        }

        // A square box of 1.5 units on x and z around the hero; hasMoved keeps it from jumping
        // again mid-flight, and the count stops it once it has reached its end.
        if (transform.position.x - heroTransform.position.x < 1.5f)
        {
            if (transform.position.x - heroTransform.position.x > -1.5f)
            {
                if (transform.position.z - heroTransform.position.z < 1.5f)
                {
                    if (transform.position.z - heroTransform.position.z > -1.5f)
                    {
                        // Once the counter reaches 5, no more hops happen, even with the hero
                        // close by.
                        if (hasMoved && jumpedManyTimes < 5)
                        {
                            Jump();
                        }
                    }
                }
            }
        }
    }

    IEnumerator backToIdle()
    {
        // The 0.5 s delay gives the landing clip time to show before idle returns.
        yield return new WaitForSeconds(0.5f);
        PlayIdle();
    }

    void StartFog()
    {
        // Emission of 10 to 490 particles per second runs during a hop, and EndFog sets both
        // limits to 0 on landing.
        GetComponent<ParticleEmitter>().minEmission = 10f;
        GetComponent<ParticleEmitter>().maxEmission = 490;
    }

    void EndFog()
    {
        GetComponent<ParticleEmitter>().minEmission = 0f;
        GetComponent<ParticleEmitter>().maxEmission = 0;
    }

    void PlayJumpStartAnimation()
    {
        meshAnimation.clip = JumpStart;
        meshAnimation.CrossFade(meshAnimation.clip.name, 0.25f);
    }

    void PlayJumpEndAnimation()
    {
        meshAnimation.clip = JumpEnd;
        meshAnimation.Play();
    }

    void PlayIdle()
    {
        meshAnimation.clip = Idle;
        meshAnimation.Play();
    }

    public void PlayTurn()
    {
        coAnimation = StartCoroutine(TurnAndReturnToIdle(true));
    }

    IEnumerator TurnAndReturnToIdle(bool crossFade)
    {
        meshAnimation.clip = Turn;

        if (crossFade)
        {
            meshAnimation.CrossFade(meshAnimation.clip.name, 0.1f);
        }
        else
        {
            meshAnimation.Play();
        }

        yield return new WaitForSeconds(meshAnimation.clip.length);

        // The turn clip keeps repeating while an ArrowMark(Clone) object exists, and the frog goes
        // idle once that object is gone. If a jump has begun, the coroutine simply ends and leaves
        // the jump animation in place.
        if (GameObject.Find("ArrowMark(Clone)") == null && !IsMoving)
        {
            PlayIdle();
        }
        else
        {
            if (!IsMoving)
            {
                coAnimation = StartCoroutine(TurnAndReturnToIdle(false));
            }
        }
    }

    IEnumerator JumpPhase1()
    {
        jumpPhase = 1;
        yield return new WaitForSeconds(0.25f);
        jumpPhase = 2;
    }

    IEnumerator JumpRestart()
    {
        yield return new WaitForSeconds(0.5f);
        // Moves the key to the fourth destination's x and z at height 0.5 and flips its animator
        // from picked to dropped before the last hop.
        GameObject.Find("Item_Key").transform.position = new Vector3(FourthDestination.x, 0.5f, FourthDestination.z);
        GameObject.Find("Item_Key").GetComponentInChildren<Animator>().SetBool("ItemPicked", false);
        GameObject.Find("Item_Key").GetComponentInChildren<Animator>().SetBool("ItemDrop", true);
        Jump();
    }

    

    void Jump()
    {
        // Clearing hasMoved first stops the proximity check in Update from calling Jump again
        // before this hop lands.
        hasMoved = false;
        IsMoving = true;

        // Example: a call with the counter at 3 targets FourthDestination and leaves the counter
        // at 4.
        if (jumpedManyTimes == 1)
        {
            nextDestination = SecondDestination;
            jumpedManyTimes += 1;
        }
        else if (jumpedManyTimes == 2)
        {
            nextDestination = ThirdDestination;
            jumpedManyTimes += 1;
        }
        else if (jumpedManyTimes == 3)
        {
            nextDestination = FourthDestination;
            jumpedManyTimes += 1;
        }
        else if (jumpedManyTimes == 4)
        {
            nextDestination = EndDestination;
            jumpedManyTimes += 1;
        }


        // Stops any idle, turn or landing coroutine so it cannot replace the jump clip.
        if (coAnimation != null)
        {
            StopCoroutine(coAnimation);
        }

        if (coFootstep != null)
        {
            StopCoroutine(coFootstep);
        }

        PlayJumpStartAnimation();
        MusicManager.Instance.PitchNormal();

        // The counter reaches 5 only on the hop to EndDestination, and that hop gets the second
        // frog voice.
        if (jumpedManyTimes != 5)
        {
            SoundManager.Instance.PlayFrogVoice(transform.position);
        }
        else
        {
            SoundManager.Instance.PlayFrogVoice2(transform.position);
        }

        StartFog();

        // JumpPhase1 sets jumpPhase to 1 before its first yield, so the rise starts on the very
        // next Update.
        StartCoroutine(JumpPhase1());

    }

}
