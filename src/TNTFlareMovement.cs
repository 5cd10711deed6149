/*
 * Moves a flare along waypoint chains laid over a series of cables, then blows up a wall. Update
 * moves toward the current destination. OnTriggerEnter advances when the flare touches that
 * waypoint. At a waypoint marked IsLastOne, goToNextCable destroys the cable and starts the next
 * one. After the final cable it calls DESTROY, ends the camera's CameraWallDestroyerSwitchPress if
 * it follows this wall, and destroys the flare.
 */
using System;
using UnityEngine;

public class TNTFlareMovement : MonoBehaviour
{
    public Transform[] Cables;
    public Transform DestroyableWall;

    Transform destination;

    int numberOfCables;
    int currentCable;
    /// <summary>
    /// Index of the cable after the current one; it starts at 1 because currentCable starts at 0.
    /// </summary>
    int nextCable = 1;

    /// <summary>
    /// Units per second toward the destination.
    /// </summary>
    float speed = 15f;

    public AudioSource Source;
    public AudioClip FlareSound;
    public AudioClip FlareSound2;
    public AudioClip FlareSound3;
    float volume = 1f;




    void Start()
    {
        numberOfCables = Cables.Length;

        destination = Cables[currentCable].gameObject.GetComponent<TNTNextFlareWaypoint>().NextFlareWayPoint;

    }

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, destination.position, speed * Time.deltaTime);
    }

    private void goToNextCable()
    {
        Destroy(Cables[currentCable].gameObject);

        // With 3 cables, cables 0 and 1 hand over to 1 and 2. After cable 2, nextCable is 3, which
        // is not less than 3, so the wall is destroyed.
        if (numberOfCables > nextCable)
        {
            currentCable = nextCable;
            nextCable++;
            destination = Cables[currentCable].GetComponent<TNTNextFlareWaypoint>().NextFlareWayPoint;
        }
        else
        {
            this.DestroyableWall.gameObject.GetComponent<DestroyWall>().DESTROY();

            if (Camera.main.GetComponent<CameraWallDestroyerSwitchPress>().enabled && Camera.main.GetComponent<CameraWallDestroyerSwitchPress>().DestroyableWall.gameObject == this.DestroyableWall.gameObject)
            {
                Camera.main.GetComponent<CameraWallDestroyerSwitchPress>().PrepareToEnd();
            }

            Destroy(this.gameObject);
        }

    }



    void OnTriggerEnter(Collider collision)
    {


        // Matching is by object name, so any collider named like the destination also advances the
        // flare.
        if (enabled && collision.gameObject.name == destination.gameObject.name)
        {
            if (destination.gameObject.GetComponent<TNTNextFlareWaypoint>().IsLastOne)
            {
                goToNextCable();
            }
            else
            {
                destination = destination.gameObject.GetComponent<TNTNextFlareWaypoint>().NextFlareWayPoint;
            }
        }


    }

    public void PlayRandomAudio()
  {
    int randomSource;
    randomSource = UnityEngine.Random.Range(1, 4);

    Source.volume = GameManager.Instance.MASTERSFXVolume;
    if(randomSource == 1)Source.clip = FlareSound;
    else if(randomSource == 2)Source.clip = FlareSound2;
    else Source.clip = FlareSound3;
    Source.Play();
  }
}
