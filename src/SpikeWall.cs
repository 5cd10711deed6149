/*
 * Controls one lane of a moving spike wall; WallNumber 1 to 5 maps to x = -3, -1.5, 0, 1.5, 3. A
 * piece starts when EmptySpikeWallObject reaches it, or 0.25 s after
 * TimeToRockAndRollForBeginningPiece. It is then tagged SpikeWallActivePiece and rides the camera
 * rig. It stops and loses its BoxCollider when it hits a stationary obstacle whose tag matches its
 * lane. Update first picks one base motion from the parenting flags, then applies at most one of
 * the pit, ending or normalize adjustments. Other scripts find active pieces by tag and call the
 * public methods.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpikeWall : MonoBehaviour
{
    /// <summary>
    /// True while the piece rides the rig; Update's first branch, which eases the piece toward its
    /// lane slot, needs it.
    /// </summary>
    bool hasTriggered;
    /// <summary>
    /// While true, contact with EmptySpikeWallObject is ignored. TimeToStop and NullifyParenting
    /// set it so that a stopped or detached piece is not started again.
    /// </summary>
    public bool IsBeginningPiece;
    /// <summary>
    /// True selects the rig-relative branch in Update; NullifyParenting clears it so the piece
    /// moves forward in world space.
    /// </summary>
    bool isParented = true;
    public int WallNumber;
    public bool PlayWallHit;
    /// <summary>
    /// Lane x, set in Start; a WallNumber outside 1 to 5 leaves it at 0.
    /// </summary>
    float xPos;
    bool isAdjustingForPit;
    /// <summary>
    /// True while the piece hangs from a ParentBone. Both ordinary motions in Update are blocked
    /// while it is set.
    /// </summary>
    bool isParentedForMagnet;
    bool isAdjustingForEnding;
    bool isAdjustingMagnetPosition;
    bool isAdjustingMagnetRotation;
    bool isNormalizing;
    bool needsToBeMoreCentered;
    float finalDestination;

    void Start()
    {
        // The lanes are 1.5 units apart, symmetric about x = 0.
        if (WallNumber == 1)
        {
            xPos = -3;
        }
        else if (WallNumber == 2)
        {
            xPos = -1.5f;
        }
        else if (WallNumber == 3)
        {
            xPos = 0;
        }
        else if (WallNumber == 4)
        {
            xPos = 1.5f;
        }
        else if (WallNumber == 5)
        {
            xPos = 3;
        }
    }

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.name == "EmptySpikeWallObject" && !IsBeginningPiece)
        {
            TimeToRockAndRoll();
        }
        else
        {
            // Only the middle lane stops on one-piece and electro obstacles; the other lanes pass
            // through them.
            if(WallNumber == 3 && (collision.gameObject.tag == "StationarySpikeWallOnePiece" || collision.gameObject.tag == "StationarySpikeWallElectro"))
            {
                // When the obstacle carries NormalizeSpikeWall, the piece takes over its z target
                // and drifts there after stopping. isAdjustingForEnding is cleared because in
                // Update ending outranks normalizing and would block it.
                if(collision.gameObject.GetComponent<NormalizeSpikeWall>())
                {
                    finalDestination = collision.gameObject.GetComponent<NormalizeSpikeWall>().FinalZDestination;
                    needsToBeMoreCentered = collision.gameObject.GetComponent<NormalizeSpikeWall>().NeedsToBeMoreCentered;
                    isAdjustingForEnding = false;
                    isNormalizing = true;
                }

                TimeToStop();
            }
            else if((WallNumber == 1 || WallNumber == 5 || WallNumber == 2 || WallNumber == 4) && collision.gameObject.tag == "StationarySpikeWallLevelEnd")
            {
                if(collision.gameObject.GetComponent<NormalizeSpikeWall>())
                {
                    finalDestination = collision.gameObject.GetComponent<NormalizeSpikeWall>().FinalZDestination;
                    needsToBeMoreCentered = collision.gameObject.GetComponent<NormalizeSpikeWall>().NeedsToBeMoreCentered;
                    isAdjustingForEnding = false;
                    isAdjustingForPit = false;
                    isNormalizing = true;
                }
                 
                TimeToStop();
            }
            else if((WallNumber == 2 || WallNumber == 4) && (collision.gameObject.tag == "StationarySpikeWallTwoPiece" || collision.gameObject.tag == "StationarySpikeWallTwoPieceNoElectro"))
            {
                TimeToStop();
            }
            else if(WallNumber == 1 && collision.gameObject.tag == "StationarySpikeWallLeftPiece")
            {
                TimeToStop();
            }
            else if (collision.gameObject.name == "MagnetCarrierTriggerSpike" && WallNumber == 1 && !isParentedForMagnet)
            {
                transform.parent = GameObject.Find("ParentBone1").transform;
                GetComponentInChildren<Animator>().SetBool("MegaMachineCrash", false);
                GetComponentInChildren<Animator>().SetBool("MegaMachineOn", false);

                isAdjustingForPit = false;

                isParentedForMagnet = true;

                StartCoroutine(MagnetRotationTriggerCoroutine());
            }
            else if (collision.gameObject.name == "MagnetCarrierTriggerSpike" && WallNumber == 3 && !isParentedForMagnet)
            {
                transform.parent = GameObject.Find("ParentBone2").transform;
                GetComponentInChildren<Animator>().SetBool("MegaMachineCrash", false);
                GetComponentInChildren<Animator>().SetBool("MegaMachineOn", false);

                isAdjustingForPit = false;

                isParentedForMagnet = true;

                StartCoroutine(MagnetRotationTriggerCoroutine());
            }
            else if (collision.gameObject.name == "MagnetCarrierTriggerSpike" && WallNumber == 5 && !isParentedForMagnet)
            {
                transform.parent = GameObject.Find("ParentBone3").transform;
                GetComponentInChildren<Animator>().SetBool("MegaMachineCrash", false);
                GetComponentInChildren<Animator>().SetBool("MegaMachineOn", false);

                // Only lane 5 starts the carrier, so the carrier starts once per pickup even
                // though three lanes enter the same trigger.
                GameObject.Find("OldSectionMagnetCarrier01").GetComponent<MagnetCarrierMover>().TriggerMovement();
                isAdjustingForPit = false;

                isParentedForMagnet = true;

                StartCoroutine(MagnetRotationTriggerCoroutine());
            }
            else if (collision.gameObject.name == "CameraModeTriggerEndSpike" && WallNumber == 1 && isParentedForMagnet)
            {
                transform.parent = null;
                GetComponentInChildren<Animator>().SetBool("MegaMachineCrash", false);
                GetComponentInChildren<Animator>().SetBool("MegaMachineOn", true);

                isAdjustingForEnding = true;

                isParentedForMagnet = false;
            }
            else if (collision.gameObject.name == "CameraModeTriggerEndSpike" && WallNumber == 3 && isParentedForMagnet)
            {
                transform.parent = null;
                GetComponentInChildren<Animator>().SetBool("MegaMachineCrash", false);
                GetComponentInChildren<Animator>().SetBool("MegaMachineOn", true);

                isAdjustingForEnding = true;

                isParentedForMagnet = false;
            }
            else if (collision.gameObject.name == "CameraModeTriggerEndSpike" && WallNumber == 5 && isParentedForMagnet)
            {
                transform.parent = null;
                GetComponentInChildren<Animator>().SetBool("MegaMachineCrash", false);
                GetComponentInChildren<Animator>().SetBool("MegaMachineOn", true);

                isAdjustingForEnding = true;

                isParentedForMagnet = false;

                // Lane 5 also stops the carrier, mirroring the start at pickup.
                GameObject.Find("OldSectionMagnetCarrier01").GetComponent<MagnetCarrierMover>().UnTriggerMovement();
            }
        }
    }

    void Update()
    {
        // Riding: moves toward (xPos, 0.5, 1.5) in the rig's local space at 1.5 units per second.
        // For example, lane 5 starting at local x = 0 needs 2 seconds to cover the 3 units across.
        if (hasTriggered && !IsBeginningPiece && isParented && !isParentedForMagnet)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(xPos, 0.5f, 1.5f), 1.5f * Time.deltaTime);
        }
        else if(!isParented && !isParentedForMagnet)
        {
            transform.Translate(Vector3.forward * Time.deltaTime * 10, Space.World);

        }
        else if(isParentedForMagnet && isAdjustingMagnetPosition)
        {
            transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(-1.05f, 0.15f, 0.15f), 10 * Time.deltaTime);
            transform.localRotation = Quaternion.RotateTowards(transform.localRotation, Quaternion.Euler(330, 0, 270), 100* Time.deltaTime);
        }

        // Pit, ending and normalize are exclusive, tried in that order, and run on top of the base
        // motion above. Pit and ending keep the current z, so forward travel continues while x and
        // y are corrected.
        if(isAdjustingForPit)
        {
            if(WallNumber == 1)
            {
                transform.position = Vector3.Slerp(transform.position, new Vector3(-2.5f, 0.5f, transform.position.z), 10 * Time.deltaTime);

                if(transform.position.x == -2.5f)
                {
                    isAdjustingForPit = false;
                }
            }
            else if(WallNumber == 5)
            {
                transform.position = Vector3.Slerp(transform.position, new Vector3(2.5f, 0.5f, transform.position.z), 10 * Time.deltaTime);

                if(transform.position.x == 2.5f)
                {
                    isAdjustingForPit = false;
                }
            }
        }
        else if(isAdjustingForEnding)
        {
            if(WallNumber == 1)
            {
                transform.position = Vector3.Slerp(transform.position, new Vector3(-2.5f, 0.5f, transform.position.z), 10 * Time.deltaTime);

                if(transform.position.x == -2.5f)
                {
                    isAdjustingForEnding = false;
                }
            }
            else if(WallNumber == 3)
            {
                transform.position = Vector3.Slerp(transform.position, new Vector3(0, 0.5f, transform.position.z), 10 * Time.deltaTime);

                if (transform.position.x == 0)
                {
                    isAdjustingForEnding = false;
                }
            }
            else if(WallNumber == 5)
            {
                transform.position = Vector3.Slerp(transform.position, new Vector3(2.5f, 0.5f, transform.position.z), 10 * Time.deltaTime);

                if(transform.position.x == 2.5f)
                {
                    isAdjustingForEnding = false;
                }
            }

            // Turns the piece back to no rotation at 100 degrees per second, undoing the tilt from
            // the magnet pose.
            transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(0, 0, 0), Time.deltaTime * 100);
        }
        else if(isNormalizing)
        {
            if (WallNumber == 1)
            {
                if (!needsToBeMoreCentered)
                {
                    transform.position = Vector3.Slerp(transform.position, new Vector3(-3f, 0.5f, finalDestination), 3 * Time.deltaTime);
                }
                else
                {
                    transform.position = Vector3.Slerp(transform.position, new Vector3(-2.5f, 0.5f, finalDestination), 3 * Time.deltaTime);
                }
            }
            else if(WallNumber == 2)
            {
                transform.position = Vector3.Slerp(transform.position, new Vector3(-1.5f, 0.5f, finalDestination), 3 * Time.deltaTime);
            }
            else if(WallNumber == 3)
            {
                transform.position = Vector3.Slerp(transform.position, new Vector3(0f, 0.5f, finalDestination), 3 * Time.deltaTime);
            }
            else if(WallNumber == 4)
            {
                transform.position = Vector3.Slerp(transform.position, new Vector3(1.5f, 0.5f, finalDestination), 3 * Time.deltaTime);
            }
            else if(WallNumber == 5)
            {
                if (!needsToBeMoreCentered)
                {
                    transform.position = Vector3.Slerp(transform.position, new Vector3(3f, 0.5f, finalDestination), 3 * Time.deltaTime);
                }
                else
                {
                    transform.position = Vector3.Slerp(transform.position, new Vector3(2.5f, 0.5f, finalDestination), 3 * Time.deltaTime);
                }
            }
        }
    }

    void TimeToRockAndRoll()
    {
        // The tag is how EmptySpikeWallObjectMover, SpikeWallPit and TrapEnder find the pieces in
        // motion.
        tag = "SpikeWallActivePiece";

        // The piece is parented to the camera rig only while CameraInputListenerScrolling is
        // enabled; TrapEnder disables it when the trap ends.
        if (Camera.main.GetComponent<CameraInputListenerScrolling>().enabled)
        {
            transform.parent = Camera.main.transform.parent.transform;
        }

        hasTriggered = true;
        GetComponentInChildren<Animator>().SetBool("MegaMachineCrash", false);
        GetComponentInChildren<Animator>().SetBool("MegaMachineOn", true);
    }

    /// <summary>
    /// Starts a piece that the EmptySpikeWallObject trigger ignores. IsGoingToTrigger clears
    /// IsBeginningPiece and parents the piece to the rig after 0.25 s, so Update's riding branch
    /// applies from then on.
    /// </summary>
    public void TimeToRockAndRollForBeginningPiece()
    {
        tag = "SpikeWallActivePiece";
        GetComponentInChildren<Animator>().SetBool("MegaMachineCrash", false);
        GetComponentInChildren<Animator>().SetBool("MegaMachineOn", true);
        StartCoroutine(IsGoingToTrigger());
    }

    void TimeToStop()
    {
        // Untagging removes the piece from later tag searches, so pit failure, the trap end and
        // pit mode no longer touch it.
        tag = "Untagged";
        IsBeginningPiece = true;
        // With hasTriggered false and isParented true, neither base motion in Update runs, so only
        // an adjustment branch can still move the piece.
        hasTriggered = false;
        GetComponentInChildren<Animator>().SetBool("MegaMachineOn", false);
        GetComponentInChildren<Animator>().SetBool("MegaMachineCrash", true);
        // Destroying the BoxCollider stops further OnTriggerEnter calls through it, so a stopped
        // piece takes no further part in trigger logic.
        Destroy(GetComponent<BoxCollider>());
        isParented = true;
        transform.parent = null;

        if(PlayWallHit)
        {
            // The hit sound plays only on pieces flagged PlayWallHit, at the master SFX volume.
            GetComponent<AudioSource>().volume = GameManager.Instance.MASTERSFXVolume;
            GetComponent<AudioSource>().Play();
        }
    }

    System.Collections.IEnumerator IsGoingToTrigger()
    {
        yield return new WaitForSeconds(0.25f);

        IsBeginningPiece = false;
        transform.parent = Camera.main.transform.parent.transform;
        hasTriggered = true;
    }


    /// <summary>
    /// Called by EmptySpikeWallObjectMover on entering pit mode and by TrapEnder. Clearing
    /// isParented switches Update to world-forward travel at 10 units per second unless the piece
    /// is on a magnet.
    /// </summary>
    public void NullifyParenting()
    {
        transform.parent = null;
        IsBeginningPiece = true;
        isParented = false;
    }

    /// <summary>
    /// Called by SpikeWallPit when the hero falls. Clearing hasTriggered halts a piece that still
    /// has isParented set. A piece already detached by NullifyParenting has isParented false and
    /// keeps moving forward.
    /// </summary>
    public void NullifyParentingForFailing()
    {
        transform.parent = null;
        hasTriggered = false;
        GetComponentInChildren<Animator>().SetBool("MegaMachineOn", false);
        GetComponentInChildren<Animator>().SetBool("MegaMachineCrash", false);
    }

    public void AdjustForPit()
    {
        isAdjustingForPit = true;
    }

    /// <summary>
    /// Opens the 0.25 s window in which Update snaps the piece to its magnet pose. Only lane 1
    /// plays the hit sound, so each pickup plays it once.
    /// </summary>
    System.Collections.IEnumerator MagnetRotationTriggerCoroutine()
    {
        isAdjustingMagnetPosition = true;

        if(WallNumber == 1)
        {
            SoundManager2D.Instance.PlayMagnetHit();
        }

        yield return new WaitForSeconds(0.25f);

        isAdjustingMagnetPosition = false;
    }

    public void UnTrigger()
    {
        // Attaches to ParentBone3 whatever the lane, without touching any motion flag.
        transform.parent = GameObject.Find("ParentBone3").transform;
    }
}
