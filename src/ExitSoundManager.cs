/*
 * Plays the one-shot sounds of exits at world positions through a single AudioSource, keeping one
 * manager across scene loads. Each Play method moves this object to the given position, then calls
 * PlayOneShot with its clip at its own fixed volume times GameManager's MASTERSFXVolume. Source
 * must be set before any Play call, either in the Inspector or by Awake.
 */
using UnityEngine;

/// <summary>
/// Positional sounds of the ways out: doors, hatches, ladders, levers, the key machine and the
/// laser barriers. Like SoundManager, each Play method moves this object to the position first.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class ExitSoundManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake, or by the Instance getter if it runs first.
    /// </summary>
    private static ExitSoundManager instance;

    //VOLUME MUST BE HERE
    private float disableLazerBarrierVolume = 1.0f;
    /// <summary>
    /// Per-clip factors multiplied by the master SFX volume: with a master of 0.5, the key machine
    /// plays at 0.85 × 0.5 = 0.425.
    /// </summary>
    private float hatchOpenVolume = 1.0f;
    private float keyMachineVolume = 0.85f;
    private float ladderHitVolume = 1.0f;
    private float ladderRiseVolume = 0.75f;
    private float leverMovementVolume = 0.75f;
    private float openDoorVolume = 1.0f;

    public static ExitSoundManager Instance
    {
        get
        {
            // Searches the scene only while the field is null; if no manager exists it stays null
            // and is searched for again on the next access.
            if (instance == null)
            {
                instance = FindObjectOfType<ExitSoundManager>();
            }

            return instance;
        }
    }

    /// <summary>
    /// Keeps a single manager across scene loads, as SoundManager does. A later copy removes
    /// itself.
    /// </summary>
    private void Awake()
    {
        // RequireComponent guarantees the object has an AudioSource, so this fills Source whenever
        // the Inspector left it empty.
        if (Source == null) Source = GetComponent<AudioSource>();
        // instance == this covers the getter having found this object before its own Awake ran.
        if (instance == null || instance == this)
        {
            instance = this;
            // Applied to a component, this keeps its whole root GameObject alive through later
            // scene loads.
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != instance)
            {
                // Removes the whole duplicate object, so the first manager and its Source stay the
                // only ones.
                Destroy(this.gameObject);
            }
        }
    }

    public AudioSource Source;
    public AudioClip DisableLazerBarrier;
    public AudioClip HatchOpen;
    public AudioClip KeyMachine;
    public AudioClip LadderHit;
    public AudioClip LadderRise;
    public AudioClip LeverMovement;
    public AudioClip OpenDoor;

    public void PlayDisableLazerBarrier(Vector3 position)
    {
        // The position is moved before playing, so a positional source is heard from the exit.
        this.transform.position = position;
        Source.PlayOneShot(DisableLazerBarrier, disableLazerBarrierVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayHatchOpen(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(HatchOpen, hatchOpenVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayKeyMachine(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(KeyMachine, keyMachineVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayLadderHit(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(LadderHit, ladderHitVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayLadderRise(Vector3 position)
    {
        this.transform.position = position;
        // Ladder rise plays at 0.75 of the master volume, a quieter share than the ladder hit's
        // 1.0.
        Source.PlayOneShot(LadderRise, ladderRiseVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayLeverMovement(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(LeverMovement, leverMovementVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayOpenDoor(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(OpenDoor, openDoorVolume * GameManager.Instance.MASTERSFXVolume);
    }
}
