/*
 * Makes a rat face the hero while idle. When the hero comes within 1.5 units on both X and Z, the
 * rat runs to the other of two local-space points with tail, footstep, voice and fog effects. If
 * the hero is in its shrunken form instead, the rat enters an eating state, retags itself and
 * hands the camera to CameraFailMovementRat. Update holds the run state: isMoving selects turning
 * or moving, isAtStartDestination flips the target on each trip, and hasMoved blocks a new trigger
 * mid-run and ends the footstep loop. Idle animation plays Idle until a random 1–9 second timer
 * passes, then plays one of three other idle clips without repeating the last one.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class RatController : MonoBehaviour
{        
    private Transform heroTransform;
    private Quaternion lookRotation;
    private Vector3 direction;
    private bool isMoving;
    private bool isAtStartDestination;
    private bool hasMoved;
    public Vector3 StartDestination;
    public Vector3 EndDestination;
    private Vector3 nextDestination;

    public AudioSource Source;

    private bool playNextIdle;
    private Animation meshAnimation;

    public AnimationClip Idle;
    public AnimationClip Idle2;
    public AnimationClip Idle3;
    public AnimationClip Idle4;
    public AnimationClip TailUp;
    public AnimationClip TailDown;

    public bool IsOnMatt;
    private Transform meshTransform;

    private Coroutine coFootstep;
    private Coroutine coAnimation;

    private float ratSpeed = 20f;
    private int idleClip;
    private bool isEating;

    private void Start()
    {        
        isMoving = false;
        isAtStartDestination = true;
        // hasMoved starts true so that the first approach by the hero can trigger a run.
        hasMoved = true;
        heroTransform = GameObject.Find("Hero").transform;
        meshAnimation = GetComponentInChildren<Animation>();
        meshTransform = gameObject.transform.GetChild(0).transform;

        // The handle is kept so a run can stop the idle chain; each link of the chain stores its
        // successor in coAnimation.
        coAnimation = StartCoroutine(PlayRandomIdleAnimation());
    }

    private void Update()
    {       
        // While eating, the rat neither turns nor moves. The shrunken-hero check below still runs
        // every frame, reapplying the tag and the camera changes.
        if(isEating)
        {
        }
        else if (!isMoving)
        {
            // Ratón siempre mira al jugador
            direction = (new Vector3(heroTransform.position.x, transform.position.y, heroTransform.position.z) - transform.position).normalized;
            // The direction is taken at the rat's own height, so it only turns around the vertical
            // axis. Slerp at deltaTime×5 eases the rat toward the hero rather than snapping.
            lookRotation = Quaternion.LookRotation(direction);
            transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * 5f);
        }            
        else
        {
            // Ratón se mueve hacia la dirección correspondiente
            transform.localPosition = Vector3.MoveTowards(this.transform.localPosition, new Vector3(nextDestination.x, transform.localPosition.y, nextDestination.z), ratSpeed * Time.deltaTime);
            // Movement and facing use localPosition, so StartDestination and EndDestination are in
            // parent space, while the proximity checks below use world positions.
            direction = (new Vector3(nextDestination.x, transform.localPosition.y, nextDestination.z) - transform.localPosition).normalized;
            // On arrival the direction becomes zero; this guard keeps LookRotation from being
            // given a zero vector.
            if (direction != Vector3.zero)
            {
                lookRotation = Quaternion.LookRotation(direction);
                transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * 10f);
            }            

            // Comprobar si ha llegado al destino
            if(transform.localPosition.x == nextDestination.x)
            {
                if(transform.localPosition.z == nextDestination.z)
                {
                    PlayTailDownAnimation();
                    // Any idle chain is replaced by backToIdle, which restarts idling 0.5 seconds
                    // after the tail-down clip begins.
                    if(coAnimation != null)
                    {
                        StopCoroutine(coAnimation);
                    }
                    coAnimation = StartCoroutine(backToIdle());
                    isMoving = false;
                    // Setting hasMoved ends the footstep loop at its next check and allows the
                    // next trigger.
                    hasMoved = true;
                    EndFog();
                }
            }
        }

        // The trigger is an open 3×3 square around the hero on X and Z. For example, dx 1.4 with
        // dz −1.0 triggers, but dx 1.5 does not. It fires only when no run is in progress, because
        // hasMoved is false during a run.
        if(transform.position.x - heroTransform.position.x < 1.5f && transform.position.x - heroTransform.position.x > -1.5f &&
           transform.position.z - heroTransform.position.z < 1.5f && transform.position.z - heroTransform.position.z > -1.5f &&
           hasMoved && heroTransform.gameObject.name != "shrinkedHero")
        {
            isMoving = true;
            // The rat alternates targets; since isAtStartDestination starts true, the first run
            // goes to EndDestination.
            if (isAtStartDestination)
            {
                nextDestination = EndDestination;
                isAtStartDestination = false;
            } 
            else
            {
                nextDestination = StartDestination;
                isAtStartDestination = true;
            }
            // Clearing hasMoved keeps the footstep loop going; it ends at its next check after the
            // rat arrives and hasMoved is set back to true.
            this.hasMoved = false;
            if(coAnimation != null)
            {
                StopCoroutine(coAnimation);
            }
            PlayTailUpAnimation();
            if (coFootstep != null)
            {
                StopCoroutine(coFootstep);
            }
            coFootstep = StartCoroutine(ratFootstepSoundController());
            SoundManager.Instance.PlayRatVoice(transform.position);
            StartFog();
        }

        if (transform.position.x - heroTransform.position.x < 1.5f && transform.position.x - heroTransform.position.x > -1.5f &&
            transform.position.z - heroTransform.position.z < 1.5f && transform.position.z - heroTransform.position.z > -1.5f &&
            hasMoved && heroTransform.gameObject.name == "shrinkedHero")
        {
            // This also needs hasMoved, so a rat that is mid-run cannot enter the eating state
            // until it arrives.
            isEating = true;
            this.gameObject.tag = "EnemyScoring";
            Camera.main.GetComponent<CameraInputListener>().enabled = false;
            // The null check keeps the repeated per-frame entry from stacking more than one
            // CameraFailMovementRat.
            if(Camera.main.gameObject.GetComponent<CameraFailMovementRat>() == null)
            {
                Camera.main.gameObject.AddComponent<CameraFailMovementRat>();
            }            
        }
    }

    /// <summary>
    /// Plays about ten footsteps per second, each copy starting the next while hasMoved is false.
    /// </summary>
    IEnumerator ratFootstepSoundController()
    {      
        playRatFootstep();
        yield return new WaitForSeconds(0.1f);
        if (!hasMoved)
        {
            coFootstep = StartCoroutine(ratFootstepSoundController());
        }
    }

    IEnumerator backToIdle()
    {
        yield return new WaitForSeconds(0.5f);
        coAnimation = StartCoroutine(PlayRandomIdleAnimation());
    }

    private void playRatFootstep()
    {
        Source.volume = GameManager.Instance.MASTERSFXVolume;
        // A random pitch between 0.9 and 1.1 keeps repeated steps from sounding identical.
        Source.pitch = Random.Range(0.9f, 1.1f);
        Source.PlayOneShot(Source.clip);
    }

    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.name == "Matt")
        {
            IsOnMatt = true;
            // While on the object named Matt, the mesh child is raised by 0.2; the 0.35 forward
            // offset is the same on both enter and exit.
            meshTransform.localPosition = new Vector3(0f, 0.2f, 0.35f);
        }

    }

    private void OnTriggerExit(Collider collision)
    {
        if (collision.gameObject.name == "Matt")
        {
            IsOnMatt = false;
            meshTransform.localPosition = new Vector3(0f, 0f, 0.35f);
        }
    }

    private void StartFog()
    {
        // Fog is emitted only during a run; EndFog zeroes emission when the rat arrives.
        GetComponent<ParticleEmitter>().minEmission = 10f;
        GetComponent<ParticleEmitter>().maxEmission = 490f;
    }

    private void EndFog()
    {
        GetComponent<ParticleEmitter>().minEmission = 0f;
        GetComponent<ParticleEmitter>().maxEmission = 0f;
    }

    private void PlayTailUpAnimation()
    {
        meshAnimation.clip = TailUp;
        meshAnimation.CrossFade(meshAnimation.clip.name, 0.25f);
    }

    private void PlayTailDownAnimation()
    {
        meshAnimation.clip = TailDown;
        // Play() with no name plays meshAnimation.clip, here TailDown, without a cross-fade.
        meshAnimation.Play();
    }   

    /// <summary>
    /// The do-while waits in whole Idle lengths, so the switch happens at the first cycle end after
    /// RandomTime finishes. For example, with a 2 s Idle and a 5.3 s timer, the checks come at 2, 4
    /// and 6 seconds, and the switch at 6 seconds. The chosen clip then plays out before a new
    /// chain starts.
    /// </summary>
    IEnumerator PlayRandomIdleAnimation()
    {
        meshAnimation.clip = Idle;
        meshAnimation.Play();
        StartCoroutine(RandomTime());
        do
        {
            yield return new WaitForSeconds(meshAnimation.clip.length);
        } while (!playNextIdle);
        PlayRandomIdleClip();
        yield return new WaitForSeconds(meshAnimation.clip.length);
        coAnimation = StartCoroutine(PlayRandomIdleAnimation());
    }

    IEnumerator RandomTime()
    {
        playNextIdle = false;
        float silenceTime = Random.Range(1.0f, 9.0f);
        yield return new WaitForSeconds(silenceTime);
        playNextIdle = true;
    }

    /// <summary>
    /// idleClip records the last pick (1 = Idle2, 2 = Idle3, 3 = Idle4) and starts at 0, so the
    /// first pick is never redirected. A repeat is redirected: for example, if random is 1 and
    /// idleClip is 1, random2 is 1 or 2, giving Idle4 or Idle3.
    /// </summary>
    private void PlayRandomIdleClip()
    {
        int random = UnityEngine.Random.Range(1, 4);
        if(random == 1)
        {
            if(random != idleClip)
            {
                meshAnimation.clip = Idle2;
                idleClip = 1;
            } 
            else
            {
                int random2 = UnityEngine.Random.Range(1, 3);
                if(random2 != idleClip)
                {
                    meshAnimation.clip = Idle3;
                    idleClip = 2;
                }
                else
                {
                    meshAnimation.clip = Idle4;
                    idleClip = 3;
                }
            }
        }
        else if(random == 2)
        {
            if (random != idleClip)
            {
                meshAnimation.clip = Idle3;
                idleClip = 2;
            }
            else
            {
                int random2 = UnityEngine.Random.Range(1, 3);
                if (random2 != idleClip)
                {
                    meshAnimation.clip = Idle2;
                    idleClip = 1;
                }
                else
                {
                    meshAnimation.clip = Idle4;
                    idleClip = 3;
                }
            }
        }
        else
        {
            if (random != idleClip)
            {
                meshAnimation.clip = Idle4;
                idleClip = 3;
            }
            else
            {
                // random2 is 1 or 2 and can never equal 3, so when Idle4 repeats, this branch
                // always gives Idle2.
                int random2 = UnityEngine.Random.Range(1, 3);
                if (random2 != idleClip)
                {
                    meshAnimation.clip = Idle2;
                    idleClip = 1;
                }
                else
                {
                    meshAnimation.clip = Idle3;
                    idleClip = 2;
                }
            }
        }
        meshAnimation.CrossFade(meshAnimation.clip.name, 0.25f);
    }
}
