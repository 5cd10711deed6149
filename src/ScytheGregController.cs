/*
 * Cycles a figure through idle clips, plays a half-speed greeting when SayHello is called, and
 * every frame eases its world Y toward 0. The idle chain plays Idle, waits 2–3 seconds,
 * cross-fades to Idle2 or Idle3, waits for that clip to finish, then starts a fresh copy of
 * itself, storing each handle in coAnimation. SayHello stops that chain and plays Idle4 with a
 * sound. SayHelloCor then restores the clip speed and restarts the chain. isSayingHello blocks a
 * second greeting until then.
 */
using System.Collections;
using UnityEngine;

public class ScytheGregController : MonoBehaviour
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

	private void Start () {
        IsMoving = false;
        isAtStartDestination = true;
        hasMoved = true;
        heroTransform = GameObject.Find("Hero").transform;
        meshAnimation = GetComponentInChildren<Animation>();
        meshTransform = gameObject.transform.GetChild(0).transform;

        coAnimation = StartCoroutine(PlayRandomIdleAnimation(false));
    }

	private void Update()
    {
        // Only Y changes, by at most 10 units per second without overshooting: starting at y 2 at
        // 60 fps, the figure reaches 0 after about 0.2 seconds.
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, 0f, transform.position.z), 10f * Time.deltaTime);
    }

    IEnumerator backToIdle()
    {
        yield return new WaitForSeconds(0.5f);
        PlayIdle();
    }

    private void StartFog()
    {
        GetComponent<ParticleEmitter>().minEmission = 10f;
        GetComponent<ParticleEmitter>().maxEmission = 490f;
    }

    private void EndFog()
    {
        GetComponent<ParticleEmitter>().minEmission = 0f;
        GetComponent<ParticleEmitter>().maxEmission = 0f;
    }

    private void PlayIdle()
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
        // The float Range includes both ends, so Idle holds for 2 to 3 seconds before the
        // variation.
        yield return new WaitForSeconds(Random.Range(2f, 3f));
        PlayRandomIdleClip();
        yield return new WaitForSeconds(meshAnimation.clip.length);        
        coAnimation = StartCoroutine(PlayRandomIdleAnimation(false));
    }

    private void PlayRandomIdleClip()
    {

        // Int range excludes 3, so this gives only 1 or 2, so Idle2 or Idle3; Idle4 is kept for the
        // greeting.
        int random = UnityEngine.Random.Range(1, 3);
        if (random == 1)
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
        if(!isSayingHello)
        {
            // coAnimation holds the latest link of the idle chain, so stopping it ends the cycle
            // before the greeting takes over.
            StopCoroutine(coAnimation);
            SoundManager.Instance.PlayScytheGreg(transform.position);
            meshAnimation.clip = Idle4;
            // At speed 0.5, Idle4 takes twice its clip length to play.
            meshAnimation[meshAnimation.clip.name].speed = 0.5f;
            meshAnimation.CrossFade(meshAnimation.clip.name, 0.5f);
            isSayingHello = true;
            coAnimation = StartCoroutine(SayHelloCor());
        }        
    }

    public IEnumerator SayHelloCor()
    {
        // clip.length is the unscaled duration, so doubling it covers the half-speed greeting; a
        // 1.5 s clip waits 3 s.
        yield return new WaitForSeconds(meshAnimation.clip.length * 2f);
        isSayingHello = false;
        // The speed is stored on the animation state and would persist otherwise, so it is reset
        // to 1 here.
        meshAnimation[meshAnimation.clip.name].speed = 1;
        coAnimation = StartCoroutine(PlayRandomIdleAnimation(false));
    }
}
