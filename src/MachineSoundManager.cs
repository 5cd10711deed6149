using UnityEngine;

/// <summary>
/// Positional sounds of the laboratory machines: the moving walls, the sci-fi stairway and the
/// shrink ray. MoveWall parents this object under the moving wall so the machine sound follows
/// it. A child can't be kept across scene loads, so unlike SoundManager each scene has its own
/// manager, which goes with the scene.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class MachineSoundManager : MonoBehaviour
{
    private static MachineSoundManager instance;

    //VOLUME MUST BE HERE
    private float machineSoundVolume = 0.75f;
    private float machineHitVolume = 1.0f;
    private float machineEndSoundVolume = 1.0f;
    private float scifistairwayVolume = 0.6f;
    private float shrinkVolume = 1.0f;
    private float unShrinkVolume = 1.0f;

    /// <summary>
    /// Lazy accessor, as in SoundManager. After a scene load the old manager is destroyed, so the
    /// getter finds the new scene's one.
    /// </summary>
    public static MachineSoundManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<MachineSoundManager>();
            }

            return instance;
        }
    }

    /// <summary>
    /// Claims the slot for this scene. A second copy in the same scene removes itself.
    /// </summary>
    private void Awake()
    {
        if (Source == null) Source = GetComponent<AudioSource>();
        if (LoopSource == null) LoopSource = gameObject.AddComponent<AudioSource>();
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            if (this != instance)
            {
                Destroy(this.gameObject);
            }
        }
    }

    /// <summary>
    /// Must reference the AudioSource on this object, because the Play methods move this transform
    /// to position the sound.
    /// </summary>
    public AudioSource Source;
    /// <summary>
    /// A second AudioSource on this object, with Loop ticked in the Inspector, for the machine and
    /// stairway sounds that run until stopped. Its own volume keeps the one-shots on Source at
    /// theirs.
    /// </summary>
    public AudioSource LoopSource;

    public AudioClip MachineSound;
    public AudioClip MachineHit;
    public AudioClip MachineEndSound;
    public AudioClip Scifistairway;
    public AudioClip Shrink;
    public AudioClip UnShrink;

    /// <summary>
    /// Loops until StopMachineSound, while the wall moves.
    /// </summary>
    public void PlayMachineSound(Vector3 position)
    {
        this.transform.position = position;
        LoopSource.clip = MachineSound;
        LoopSource.volume = machineSoundVolume * GameManager.Instance.MASTERSFXVolume;
        LoopSource.Play();
    }

    /// <summary>
    /// Stops the loop only while it is the machine sound, so a stairway sound goes on.
    /// </summary>
    public void StopMachineSound()
    {
        if (LoopSource.clip == MachineSound)
        {
            LoopSource.Stop();
        }
    }

    public void PlayMachineHit(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(MachineHit, machineHitVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayMachineEndSound(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(MachineEndSound, machineEndSoundVolume * GameManager.Instance.MASTERSFXVolume);
    }

    /// <summary>
    /// Loops until StopScifiStairwaySound, while the hero rides the stairway.
    /// </summary>
    public void PlayScifistairway(Vector3 position)
    {
        this.transform.position = position;
        LoopSource.clip = Scifistairway;
        LoopSource.volume = scifistairwayVolume * GameManager.Instance.MASTERSFXVolume;
        LoopSource.Play();
    }

    /// <summary>
    /// Stops the loop only while it is the stairway sound, so a moving wall's sound goes on.
    /// </summary>
    public void StopScifiStairwaySound()
    {
        if (LoopSource.clip == Scifistairway)
        {
            LoopSource.Stop();
        }
    }

    public void PlayShrink(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(Shrink, shrinkVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayUnShrink(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(UnShrink, unShrinkVolume * GameManager.Instance.MASTERSFXVolume);
    }
}
