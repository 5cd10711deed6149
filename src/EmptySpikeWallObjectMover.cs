/*
 * Drives an invisible object forward while StartIt has set canMove, and uses the trigger volumes
 * it passes through to switch camera modes and start set pieces. Each trigger is recognised by the
 * name of the GameObject it enters. Flags kept on the hero's HeroMovementScrolling component let
 * the pit-mode, magnet-animation and magnet-carrier branches run once per flag change. Entering
 * pit mode detaches every piece tagged SpikeWallActivePiece through SpikeWall.NullifyParenting.
 * The hook-open trigger starts QueuSparks, which turns on spark emission at three named hooks for
 * one second.
 */
using UnityEngine;

public class EmptySpikeWallObjectMover : MonoBehaviour
{
    /// <summary>
    /// Set by StartIt and cleared by StopIt (TrapEnder calls StopIt at the end of the trap); Update
    /// moves the object only while it is true.
    /// </summary>
    bool canMove;
    GameObject[] Magnethalos;

    GameObject[] go;

    /// <summary>
    /// Cached once in Start, so a GameObject named "Hero" must exist then; every branch of
    /// OnTriggerEnter that reads or writes hero flags goes through this reference.
    /// </summary>
    GameObject hero;

    void Start()
    {
        hero = GameObject.Find("Hero");
    }

    public void StartIt()
    {
        canMove = true;
    }

    public void StopIt()
    {
        canMove = false;
    }

    void Update()
    {
        if (canMove)
        {
            // Moves 10 units per second along local forward, scaled by deltaTime so speed does not
            // depend on frame rate; at 60 fps each frame advances about 0.167 units.
            transform.Translate(Vector3.forward * Time.deltaTime * 10);
        }
    }

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.name == "CameraModeTrigger")
        {
            // The pitCameraMode check makes the switch happen once. Further entries do nothing
            // until the CameraModeTriggerEnd branch clears the flag.
            if (!hero.GetComponent<HeroMovementScrolling>().pitCameraMode)
            {
                hero.GetComponent<HeroMovementScrolling>().pitCameraMode = true;
                go = GameObject.FindGameObjectsWithTag("SpikeWallActivePiece");
                foreach (GameObject spike in go)
                {
                    // Only the outer walls 1 and 5 are told to AdjustForPit, which slides them to
                    // x = -2.5 and 2.5. Every active piece, these included, is then unparented, so
                    // it stops following the camera rig and moves forward in world space.
                    if (spike.GetComponent<SpikeWall>().WallNumber == 1 || spike.GetComponent<SpikeWall>().WallNumber == 5)
                    {
                        spike.GetComponent<SpikeWall>().AdjustForPit();
                    }
                    spike.GetComponent<SpikeWall>().NullifyParenting();
                }
                Camera.main.GetComponent<CameraInputListenerScrolling>().ChangeCameraModeToPitMode();
            }
        }
        else if (collision.gameObject.name == "CameraModeTriggerEnd")
        {
            if (hero.GetComponent<HeroMovementScrolling>().pitCameraMode)
            {
                // Clearing pitCameraMode re-arms the pit branch above. IsOnWood is reset because
                // the MagnetCarrierTrigger branch sets it.
                hero.GetComponent<HeroMovementScrolling>().pitCameraMode = false;
                hero.GetComponent<HeroMeshRotator>().IsOnWood = false;
            }
        }
        else if (collision.gameObject.name == "CameraModeTriggerEnd2")
        {
            Camera.main.GetComponent<CameraInputListenerScrolling>().ChangeCameraModeToNormalMode();
        }
        else if (collision.gameObject.name == "MagnetCarrierTrigger2")
        {
            // With this guard the three magnets start their animation only on the first pass. Each
            // StartAnimationCoroutine call begins an idle loop that has no exit of its own.
            if (!hero.GetComponent<HeroMovementScrolling>().magnetAnimationCoroutineTriggered)
            {
                GameObject.Find("Magnet01").GetComponent<MagnetAnimationController>().StartAnimationCoroutine();
                GameObject.Find("Magnet02").GetComponent<MagnetAnimationController>().StartAnimationCoroutine();
                GameObject.Find("Magnet03").GetComponent<MagnetAnimationController>().StartAnimationCoroutine();
                
                hero.GetComponent<HeroMovementScrolling>().magnetAnimationCoroutineTriggered = true;
            }
        }
        else if (collision.gameObject.name == "MagnetCarrierTriggerHookOpen")
        {
            GameObject.Find("OldSectionMagnetHook").GetComponent<Animation>().Play();
            GameObject.Find("OldSectionMagnetHook (1)").GetComponent<Animation>().Play();
            GameObject.Find("OldSectionMagnetHook (2)").GetComponent<Animation>().Play();
            SoundManager2D.Instance.PlayMagnetHookOpen();
            // Turns on the MeshRenderer of every object tagged Player; each such object needs a
            // MeshRenderer for this loop to run through.
            Magnethalos = GameObject.FindGameObjectsWithTag("Player");
            foreach (GameObject magnethalo in Magnethalos)
            {
                magnethalo.GetComponent<MeshRenderer>().enabled = true;
            }
            StartCoroutine(QueuSparks());
            // Destroying the trigger object after use stops this branch from firing again.
            Destroy(collision.gameObject);
        }
        else if (collision.gameObject.name == "MagnetCarrierTrigger")
        {
            // The magnetCarrierTriggered guard plays the trigger sound and sets IsOnWood only on
            // the first entry.
            if (!hero.GetComponent<HeroMovementScrolling>().magnetCarrierTriggered)
            {
                hero.GetComponent<HeroMeshRotator>().IsOnWood = true;
                SoundManager2D.Instance.PlayMagnetTrigger();
                
                hero.GetComponent<HeroMovementScrolling>().magnetCarrierTriggered = true;
            }
        }
        else if (collision.gameObject.name == "CameraModeTriggerX")
        {
            Camera.main.GetComponent<CameraInputListenerScrolling>().ChangeCameraModeToXMode();
        }
        else if (collision.gameObject.name == "CameraModeTriggerX2")
        {
            Camera.main.GetComponent<CameraInputListenerScrolling>().ChangeCameraModeToXMode2();
        }
    }

    /// <summary>
    /// Finds the "Spark" child of each of the three hooks by name, turns emission on, waits one
    /// second and turns it off. EmissionModule is a struct that acts on the live particle system,
    /// so setting enabled on these locals changes the systems themselves.
    /// </summary>
    System.Collections.IEnumerator QueuSparks()
    {
        ParticleSystem.EmissionModule sperk1 = GameObject.Find("OldSectionMagnetHook").transform.FindChild("Spark").GetComponentInChildren<ParticleSystem>().emission;
        ParticleSystem.EmissionModule sperk2 = GameObject.Find("OldSectionMagnetHook (1)").transform.FindChild("Spark").GetComponentInChildren<ParticleSystem>().emission;
        ParticleSystem.EmissionModule sperk3 = GameObject.Find("OldSectionMagnetHook (2)").transform.FindChild("Spark").GetComponentInChildren<ParticleSystem>().emission;
        sperk1.enabled = true;
        sperk2.enabled = true;
        sperk3.enabled = true;
        yield return new WaitForSeconds(1f);
        sperk1.enabled = false;
        sperk2.enabled = false;
        sperk3.enabled = false;
    }
}
