/*
 * Plays one of three teleport clips at random, on Source for the player or on SourceEnemy for an
 * enemy. Each clip plays at a 0.4 base volume times GameManager's master SFX volume.
 */
using UnityEngine;

public class Teleport : MonoBehaviour {

    public GameObject Exit;

    public AudioClip TeleportSound;
    public AudioClip TeleportSound2;
    public AudioClip TeleportSound3;

    public AudioSource Source;

    public AudioSource SourceEnemy;
    float teleportSoundVolume = 0.4f;
    float teleportSoundEnemyVolume = 0.4f;



	public void PlayTeleportSound(){

    // The integer overload of Random.Range excludes its upper bound, so this gives 1, 2 or 3 with
    // equal chance.
    int randomSource = Random.Range(1, 4);

    if (randomSource == 1)
    {
        // PlayOneShot lets sounds overlap; a master volume of 0.5 plays at 0.4 × 0.5 = 0.2.
        Source.PlayOneShot(TeleportSound, teleportSoundVolume * GameManager.Instance.MASTERSFXVolume);
    }
    else if (randomSource == 2)
    {
        Source.PlayOneShot(TeleportSound2, teleportSoundVolume * GameManager.Instance.MASTERSFXVolume);
    }
    else
    {
        Source.PlayOneShot(TeleportSound3, teleportSoundVolume * GameManager.Instance.MASTERSFXVolume);
    }
  }

  public void PlayEnemyTeleportSound()
  {

    int randomSource = Random.Range(1, 4);

    if (randomSource == 1)
    {
        SourceEnemy.PlayOneShot(TeleportSound, teleportSoundEnemyVolume * GameManager.Instance.MASTERSFXVolume);
    }
    else if (randomSource == 2)
    {
        SourceEnemy.PlayOneShot(TeleportSound2, teleportSoundEnemyVolume * GameManager.Instance.MASTERSFXVolume);
    }
    else
    {
        SourceEnemy.PlayOneShot(TeleportSound3, teleportSoundEnemyVolume * GameManager.Instance.MASTERSFXVolume);
    }
  }
}
