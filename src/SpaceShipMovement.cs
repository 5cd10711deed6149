/*
 * Moves the player's spaceship between numbered lanes, lets it jump, and ends the run when it hits
 * hazards. Start parents the ship under EmptySpaceShipObject, starts that object's mover, and
 * after a 0.5 s delay hands control to Update. Each frame, Update reads the Right, Left and
 * Up/ZoomMode buttons, changes location within the allowed range, and eases the ship toward that
 * lane's pose. Turn and IsJumping set the roll and jump state that Update eases toward.
 * OnTriggerEnter either switches the camera to a fail mode and removes this component, or collects
 * a missile pickup. EEEENND switches to a three-lane ending mode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SpaceShipMovement : MonoBehaviour {

    /// <summary>
    /// This is false for the first 0.5 s after Start and is set by Starter. While it is false,
    /// Update ignores input and eases the ship into its entry pose instead of a lane.
    /// </summary>
    bool canDie;

    /// <summary>
    /// True for the 0.5 s after each jump starts. While it is set, Update aims the ship higher,
    /// further forward and pitched up 30 degrees.
    /// </summary>
    public bool isJumping;
    /// <summary>
    /// True for the 0.25 s after isJumping clears, so a new jump can begin at most once every 0.75
    /// s.
    /// </summary>
    bool isEndingJumping;

    /// <summary>
    /// The lane's x target is 3 * (location - 1). So 1 gives x 0, 0 gives -3, 5 gives 12 and -3
    /// gives -12. Update has targets only for values from -3 to 5.
    /// </summary>
    public int location = 1;

    /// <summary>
    /// The open areas decide the lane range in Update. All three start true, which gives the full
    /// range of -3 to 5.
    /// </summary>
    bool leftAreaEnabled = true;
    bool middleAreaEnabled = true;
    bool rightAreaEnabled = true;

    /// <summary>
    /// Target roll in degrees: -30 after a right turn and 30 after a left turn. Stabilize resets it
    /// to 0 half a second after the last turn.
    /// </summary>
    float turnRot;

    /// <summary>
    /// Handle of the running Stabilize coroutine, kept so a new turn can cancel it and restart the
    /// countdown.
    /// </summary>
    Coroutine turner;

    /// <summary>
    /// Child transform that carries the ship's rotation and its local offset, separate from this
    /// object's lane position.
    /// </summary>
    Transform rotableSpaceship;

    /// <summary>
    /// Set by EEEENND. It switches Update to the ending mode, which offers lanes 0 to 2 only.
    /// </summary>
    bool ENDS;
    // Use this for initialization
    void Start() {
        // SpaceShipRotable and EmptySpaceShipObject must exist by name in the scene. If either is
        // missing, Find returns null and the member access throws.
        rotableSpaceship = GameObject.Find("SpaceShipRotable").transform;
        // Parenting under the mover makes every localPosition target in Update an offset that
        // travels with the mover.
        transform.parent = GameObject.Find("EmptySpaceShipObject").transform;
        GameObject.Find("EmptySpaceShipObject").GetComponent<EmptySpaceshipObjectMover>().StartIt();
        // The delay gives the entry pose in Update time to play before lane control begins.
        StartCoroutine(Starter());
    }

    IEnumerator Starter()
    {
        yield return new WaitForSeconds(.5f);
        canDie = true;
    }
	
	// Update is called once per frame
	void Update () {
        // Normal play. The final else branch handles the ending mode set by EEEENND.
        if (!ENDS)
        {

            if (canDie)
            {
                // With t = deltaTime * 3, about 0.05 at 60 fps, each frame covers only part of the
                // distance, so the offset left by the entry pose eases back to the origin instead
                // of snapping.
                rotableSpaceship.localPosition = Vector3.Slerp(rotableSpaceship.localPosition, new Vector3(0, 0, 0), Time.deltaTime * 3);
                // Only z is pulled toward 3.5, while x and y come from the lane code below. This
                // also brings the ship back from the jump depth of 5.5 once isJumping clears.
                transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(transform.localPosition.x, transform.localPosition.y, 3.5f), 3 * Time.deltaTime);

                // Each branch matches one combination of open areas and sets the lane range:
                // middle only 0..2, middle and right 0..5, right only 3..5, left and middle -3..2,
                // left only -3..-1, and all three -3..5. Left and right open with middle closed,
                // or nothing open, matches no branch, and input is ignored.
                if (leftAreaEnabled == false && middleAreaEnabled == true && rightAreaEnabled == false)
                {
                    // Right, Left and the jump buttons share one else-if chain, so only one is
                    // acted on per frame, with Right checked first.
                    if (Input.GetButtonDown("Right"))
                    {
                        // The bound is checked before the step. At the edge the press is ignored
                        // and Turn is not called, so the ship does not roll.
                        if (location < 2)
                        {
                            location += 1;
                            Turn(true);
                        }
                    }
                    else if (Input.GetButtonDown("Left"))
                    {
                        if (location > 0)
                        {
                            location -= 1;
                            Turn(false);
                        }
                    }
                    else if (Input.GetButtonDown("Up") || Input.GetButtonDown("ZoomMode"))
                    {
                        // Both flags must be clear, so presses during a jump or its 0.25 s tail
                        // are dropped, not queued.
                        if (!isJumping && !isEndingJumping)
                        {
                            StartCoroutine(IsJumping());
                        }
                    }
                }
                else if (leftAreaEnabled == false && middleAreaEnabled == true && rightAreaEnabled == true)
                {
                    if (Input.GetButtonDown("Right"))
                    {
                        if (location < 5)
                        {
                            location += 1;
                            Turn(true);
                        }
                    }
                    else if (Input.GetButtonDown("Left"))
                    {
                        if (location > 0)
                        {
                            location -= 1;
                            Turn(false);
                        }
                    }
                    else if (Input.GetButtonDown("Up") || Input.GetButtonDown("ZoomMode"))
                    {
                        if (!isJumping && !isEndingJumping)
                        {
                            StartCoroutine(IsJumping());
                        }
                    }
                }
                else if (leftAreaEnabled == false && middleAreaEnabled == false && rightAreaEnabled == true)
                {
                    if (Input.GetButtonDown("Right"))
                    {
                        if (location < 5)
                        {
                            location += 1;
                            Turn(true);
                        }
                    }
                    else if (Input.GetButtonDown("Left"))
                    {
                        // With only the right area open, lane 3 is the left edge, so Left from 3
                        // does nothing.
                        if (location > 3)
                        {
                            location -= 1;
                            Turn(false);
                        }
                    }
                    else if (Input.GetButtonDown("Up") || Input.GetButtonDown("ZoomMode"))
                    {
                        if (!isJumping && !isEndingJumping)
                        {
                            StartCoroutine(IsJumping());
                        }
                    }
                }
                else if (leftAreaEnabled == true && middleAreaEnabled == true && rightAreaEnabled == false)
                {
                    if (Input.GetButtonDown("Right"))
                    {
                        if (location < 2)
                        {
                            location += 1;
                            Turn(true);
                        }
                    }
                    else if (Input.GetButtonDown("Left"))
                    {
                        if (location > -3)
                        {
                            location -= 1;
                            Turn(false);
                        }
                    }
                    else if (Input.GetButtonDown("Up") || Input.GetButtonDown("ZoomMode"))
                    {
                        if (!isJumping && !isEndingJumping)
                        {
                            StartCoroutine(IsJumping());
                        }
                    }
                }
                else if (leftAreaEnabled == true && middleAreaEnabled == false && rightAreaEnabled == false)
                {
                    if (Input.GetButtonDown("Right"))
                    {
                        // With only the left area open, lane -1 is the right edge, so Right from
                        // -1 does nothing.
                        if (location < -1)
                        {
                            location += 1;
                            Turn(true);
                        }
                    }
                    else if (Input.GetButtonDown("Left"))
                    {
                        if (location > -3)
                        {
                            location -= 1;
                            Turn(false);
                        }
                    }
                    else if (Input.GetButtonDown("Up") || Input.GetButtonDown("ZoomMode"))
                    {
                        if (!isJumping && !isEndingJumping)
                        {
                            StartCoroutine(IsJumping());
                        }
                    }
                }
                else if (leftAreaEnabled == true && middleAreaEnabled == true && rightAreaEnabled == true)
                {
                    if (Input.GetButtonDown("Right"))
                    {
                        if (location < 5)
                        {
                            location += 1;
                            Turn(true);
                        }
                    }
                    else if (Input.GetButtonDown("Left"))
                    {
                        if (location > -3)
                        {
                            location -= 1;
                            Turn(false);
                        }
                    }
                    else if (Input.GetButtonDown("Up") || Input.GetButtonDown("ZoomMode"))
                    {
                        if (!isJumping && !isEndingJumping)
                        {
                            StartCoroutine(IsJumping());
                        }
                    }
                }


                // Roll always follows turnRot. While jumping, the target is pitch 30 and position
                // (x, -0.5, 5.5); otherwise it is pitch 0 and y -2.5, with z left to the pull
                // above. For example, location 4 while jumping aims for (9, -0.5, 5.5).
                if (location == 0)
                {
                    if (isJumping)
                    {
                        rotableSpaceship.rotation = Quaternion.Slerp(rotableSpaceship.rotation, Quaternion.Euler(30, 0, turnRot), Time.deltaTime * 3);
                        // The position uses t = deltaTime * 10, faster than the rotation's * 3.
                        // Vector3.Slerp clamps t to 1, so a frame longer than 0.1 s lands exactly
                        // on the target.
                        transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(-3f, -.5f, 5.5f), Time.deltaTime * 10);
                    }
                    else
                    {
                        rotableSpaceship.rotation = Quaternion.Slerp(rotableSpaceship.rotation, Quaternion.Euler(0, 0, turnRot), Time.deltaTime * 3);
                        // Keeping the current z leaves depth to the pull toward 3.5 earlier in
                        // this frame.
                        transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(-3f, -2.5f, transform.localPosition.z), Time.deltaTime * 10);
                    }
                }
                else if (location == 1)
                {
                    if (isJumping)
                    {
                        rotableSpaceship.rotation = Quaternion.Slerp(rotableSpaceship.rotation, Quaternion.Euler(30, 0, turnRot), Time.deltaTime * 3);
                        transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(0, -.5f, 5.5f), Time.deltaTime * 10);
                    }
                    else
                    {
                        rotableSpaceship.rotation = Quaternion.Slerp(rotableSpaceship.rotation, Quaternion.Euler(0, 0, turnRot), Time.deltaTime * 3);
                        transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(0f, -2.5f, transform.localPosition.z), Time.deltaTime * 10);
                    }
                }
                else if (location == 2)
                {
                    if (isJumping)
                    {
                        rotableSpaceship.rotation = Quaternion.Slerp(rotableSpaceship.rotation, Quaternion.Euler(30, 0, turnRot), Time.deltaTime * 3);
                        transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(3f, -.5f, 5.5f), Time.deltaTime * 10);
                    }
                    else
                    {
                        rotableSpaceship.rotation = Quaternion.Slerp(rotableSpaceship.rotation, Quaternion.Euler(0, 0, turnRot), Time.deltaTime * 3);
                        transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(3f, -2.5f, transform.localPosition.z), Time.deltaTime * 10);
                    }
                }
                else if (location == 3)
                {
                    if (isJumping)
                    {
                        rotableSpaceship.rotation = Quaternion.Slerp(rotableSpaceship.rotation, Quaternion.Euler(30, 0, turnRot), Time.deltaTime * 3);
                        transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(6, -.5f, 5.5f), Time.deltaTime * 10);
                    }
                    else
                    {
                        rotableSpaceship.rotation = Quaternion.Slerp(rotableSpaceship.rotation, Quaternion.Euler(0, 0, turnRot), Time.deltaTime * 3);
                        transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(6, -2.5f, transform.localPosition.z), Time.deltaTime * 10);
                    }
                }
                else if (location == 4)
                {
                    if (isJumping)
                    {
                        rotableSpaceship.rotation = Quaternion.Slerp(rotableSpaceship.rotation, Quaternion.Euler(30, 0, turnRot), Time.deltaTime * 3);
                        transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(9, -.5f, 5.5f), Time.deltaTime * 10);
                    }
                    else
                    {
                        rotableSpaceship.rotation = Quaternion.Slerp(rotableSpaceship.rotation, Quaternion.Euler(0, 0, turnRot), Time.deltaTime * 3);
                        transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(9, -2.5f, transform.localPosition.z), Time.deltaTime * 10);
                    }
                }
                else if (location == 5)
                {
                    if (isJumping)
                    {
                        rotableSpaceship.rotation = Quaternion.Slerp(rotableSpaceship.rotation, Quaternion.Euler(30, 0, turnRot), Time.deltaTime * 3);
                        transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(12, -.5f, 5.5f), Time.deltaTime * 10);
                    }
                    else
                    {
                        rotableSpaceship.rotation = Quaternion.Slerp(rotableSpaceship.rotation, Quaternion.Euler(0, 0, turnRot), Time.deltaTime * 3);
                        transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(12, -2.5f, transform.localPosition.z), Time.deltaTime * 10);
                    }
                }
                else if (location == -1)
                {
                    if (isJumping)
                    {
                        rotableSpaceship.rotation = Quaternion.Slerp(rotableSpaceship.rotation, Quaternion.Euler(30, 0, turnRot), Time.deltaTime * 3);
                        transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(-6, -.5f, 5.5f), Time.deltaTime * 10);
                    }
                    else
                    {
                        rotableSpaceship.rotation = Quaternion.Slerp(rotableSpaceship.rotation, Quaternion.Euler(0, 0, turnRot), Time.deltaTime * 3);
                        transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(-6, -2.5f, transform.localPosition.z), Time.deltaTime * 10);
                    }
                }
                else if (location == -2)
                {
                    if (isJumping)
                    {
                        rotableSpaceship.rotation = Quaternion.Slerp(rotableSpaceship.rotation, Quaternion.Euler(30, 0, turnRot), Time.deltaTime * 3);
                        transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(-9, -.5f, 5.5f), Time.deltaTime * 10);
                    }
                    else
                    {
                        rotableSpaceship.rotation = Quaternion.Slerp(rotableSpaceship.rotation, Quaternion.Euler(0, 0, turnRot), Time.deltaTime * 3);
                        transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(-9, -2.5f, transform.localPosition.z), Time.deltaTime * 10);
                    }
                }
                else if (location == -3)
                {
                    // Lane -3 is the leftmost, at x -12. A location outside -3..5 matches no
                    // branch and gets no lane or rotation update.
                    if (isJumping)
                    {
                        rotableSpaceship.rotation = Quaternion.Slerp(rotableSpaceship.rotation, Quaternion.Euler(30, 0, turnRot), Time.deltaTime * 3);
                        transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(-12, -.5f, 5.5f), Time.deltaTime * 10);
                    }
                    else
                    {
                        rotableSpaceship.rotation = Quaternion.Slerp(rotableSpaceship.rotation, Quaternion.Euler(0, 0, turnRot), Time.deltaTime * 3);
                        transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(-12, -2.5f, transform.localPosition.z), Time.deltaTime * 10);
                    }
                }


            }
            else
            {
                // Entry pose while canDie is false: the ship rises to y 5, and the rotable child
                // is offset and pitched down 90 degrees. Once canDie is set, the first branch
                // eases all of these back.
                transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(0, 5, 3.5f), Time.deltaTime * 3);
                rotableSpaceship.localPosition = Vector3.Slerp(rotableSpaceship.localPosition, new Vector3(0, 3, -1), Time.deltaTime * 3);
                rotableSpaceship.rotation = Quaternion.Slerp(rotableSpaceship.rotation, Quaternion.Euler(90, 0, 0), Time.deltaTime * 3);
            }
        }else
        {
            // Ending mode works like the middle-only case, with lanes 0 to 2. Neither the z pull
            // nor the rotable position reset runs here.
            if (Input.GetButtonDown("Right"))
            {
                if (location < 2)
                {
                    location += 1;
                    Turn(true);
                }
            }
            else if (Input.GetButtonDown("Left"))
            {
                if (location > 0)
                {
                    location -= 1;
                    Turn(false);
                }
            }
            else if (Input.GetButtonDown("Up") || Input.GetButtonDown("ZoomMode"))
            {
                if (!isJumping && !isEndingJumping)
                {
                    StartCoroutine(IsJumping());
                }
            }


            // Only lanes 0, 1 and 2 have targets in this mode. EEEENND sets location 1 so the ship
            // starts from the centre.
            if (location == 0)
            {
                if (isJumping)
                {
                    rotableSpaceship.rotation = Quaternion.Slerp(rotableSpaceship.rotation, Quaternion.Euler(30, 0, turnRot), Time.deltaTime * 3);
                    transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(-3f, -.5f, 5.5f), Time.deltaTime * 10);
                }
                else
                {
                    rotableSpaceship.rotation = Quaternion.Slerp(rotableSpaceship.rotation, Quaternion.Euler(0, 0, turnRot), Time.deltaTime * 3);
                    transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(-3f, -2.5f, transform.localPosition.z), Time.deltaTime * 10);
                }
            }
            else if (location == 1)
            {
                if (isJumping)
                {
                    rotableSpaceship.rotation = Quaternion.Slerp(rotableSpaceship.rotation, Quaternion.Euler(30, 0, turnRot), Time.deltaTime * 3);
                    transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(0f, -.5f, 5.5f), Time.deltaTime * 10);
                }
                else
                {
                    rotableSpaceship.rotation = Quaternion.Slerp(rotableSpaceship.rotation, Quaternion.Euler(0, 0, turnRot), Time.deltaTime * 3);
                    transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(0f, -2.5f, transform.localPosition.z), Time.deltaTime * 10);
                }
            }
            else if (location == 2)
            {
                if (isJumping)
                {
                    rotableSpaceship.rotation = Quaternion.Slerp(rotableSpaceship.rotation, Quaternion.Euler(30, 0, turnRot), Time.deltaTime * 3);
                    transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(3f, -.5f, 5.5f), Time.deltaTime * 10);
                }
                else
                {
                    rotableSpaceship.rotation = Quaternion.Slerp(rotableSpaceship.rotation, Quaternion.Euler(0, 0, turnRot), Time.deltaTime * 3);
                    transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(3f, -2.5f, transform.localPosition.z), Time.deltaTime * 10);
                }
            }
        }
	}

    /// <summary>
    /// The sound and animator trigger fire at once, followed by 0.5 s of raised target and then
    /// 0.25 s during which Update refuses a new jump. It needs an object named LaboratorySpaceship
    /// with an Animator among its children.
    /// </summary>
    IEnumerator IsJumping()
    {
        SoundManager.Instance.PlaySpaceshipJump(transform.position);
        isJumping = true;
        GameObject.Find("LaboratorySpaceship").GetComponentInChildren<Animator>().SetTrigger("Spaceship_Jump");
        yield return new WaitForSeconds(.5f);
        isJumping = false;
        isEndingJumping = true;
        yield return new WaitForSeconds(.25f);
        isEndingJumping = false;
    }

    /// <summary>
    /// Levels the roll after 0.5 s. Turn cancels any pending run, so only the timer from the latest
    /// turn resets it.
    /// </summary>
    IEnumerator Stabilize()
    {
        yield return new WaitForSeconds(.5f);
        turnRot = 0;
    }

    /// <summary>
    /// Sets the roll that Update eases toward: negative for a right turn, positive for a left.
    /// </summary>
    void Turn(bool right)
    {
        if (right)
        {
            turnRot = -30;
        } else
        {
            turnRot = 30;
        }
        // For example, Right at t 0 sets roll -30, then Left at t 0.3 sets 30 and restarts the
        // timer. The roll returns to 0 at t 0.8, not 0.5.
        if (turner != null)
        {
            StopCoroutine(turner);
        }
        turner = StartCoroutine(Stabilize());
    }
    

    /// <summary>
    /// Checks run in order: a hazard tag, then layer 8, then the Cable4 tag, then a donut pickup by
    /// name, and the first match wins. A hazard-tagged object on layer 8 therefore takes the first
    /// branch.
    /// </summary>
    void OnTriggerEnter(Collider collision)
    {

        if (collision.gameObject.tag == "StationarySpikeWallOnePiece" || collision.gameObject.tag == "StationarySpikeWallLevelEnd" || collision.gameObject.tag == "StationarySpikeWallTwoPieceNoElectro" || collision.gameObject.tag == "StationarySpikeWallTwoPiece" || collision.gameObject.tag == "StationarySpikeWallElectro" || collision.gameObject.tag == "Cable" || collision.gameObject.tag == "ElectricBall")
        {
            // Only a Cable also plays its mine explosion; the other hazard tags go straight to the
            // fail handling.
            if (collision.gameObject.tag == "Cable")
            {
                collision.gameObject.GetComponentInChildren<Animator>().SetTrigger("ExplodeMine");
            }

            // Unparenting stops the camera from following the ship. Removing its three listeners
            // and adding CameraFailSpaceship hands it to the fail behaviour. The null check stops
            // a second copy being added when several hazards are hit before this component is
            // gone.
            Camera.main.gameObject.transform.parent = null;
            Destroy(Camera.main.GetComponent<CameraInputListenerScrolling>());
            Destroy(Camera.main.GetComponent<RandomInputListener>());
            Destroy(Camera.main.GetComponent<CameraInputListenerSpaceship>());
            if (Camera.main.gameObject.GetComponent<CameraFailSpaceship>() == null)
            {
                Camera.main.gameObject.AddComponent<CameraFailSpaceship>();
            }
            // Removing this component ends lane control. Destroy takes effect at the end of the
            // frame, so the rest of this call still runs.
            Destroy(GetComponent<SpaceShipMovement>());

        }
        else if (collision.gameObject.layer == 8)
        {
            // Layer 8 gets the same fail handling as the hazard tags, without any animation
            // trigger.
            Camera.main.gameObject.transform.parent = null;
            Destroy(Camera.main.GetComponent<CameraInputListenerScrolling>());
            Destroy(Camera.main.GetComponent<RandomInputListener>());
            Destroy(Camera.main.GetComponent<CameraInputListenerSpaceship>());
            if (Camera.main.gameObject.GetComponent<CameraFailSpaceship>() == null)
            {
                Camera.main.gameObject.AddComponent<CameraFailSpaceship>();
            }
            Destroy(GetComponent<SpaceShipMovement>());
        }
        else if (collision.gameObject.tag == "Cable4")
        {
            // Cable4 adds CameraFailSpaceshipFall instead of CameraFailSpaceship; the rest matches
            // the other fail branches.
            Camera.main.gameObject.transform.parent = null;
            Destroy(Camera.main.GetComponent<CameraInputListenerScrolling>());
            Destroy(Camera.main.GetComponent<RandomInputListener>());
            Destroy(Camera.main.GetComponent<CameraInputListenerSpaceship>());
            if (Camera.main.gameObject.GetComponent<CameraFailSpaceshipFall>() == null)
            {
                Camera.main.gameObject.AddComponent<CameraFailSpaceshipFall>();
            }
            Destroy(GetComponent<SpaceShipMovement>());
        }
        else if (collision.gameObject.name == "DonutColliderRight")
        {
            // The pickup is taken only while the Missiler on the object named Spaceship has
            // neither side enabled, so at most one side is armed at a time. Otherwise the pickup
            // is left in place.
            if (GameObject.Find("Spaceship").GetComponent<Missiler>().MissileLeftEnabled == false && GameObject.Find("Spaceship").GetComponent<Missiler>().MissileRightEnabled == false)
            {
                // Reads the position of the trigger's DestroyableMissile before the next line
                // destroys it.
                OfficerSoundManager.Instance.PlayBazooka(collision.GetComponent<DestroyableMissileTrigger>().DestroyableMissile.gameObject.transform.position);
                Destroy(collision.GetComponent<DestroyableMissileTrigger>().DestroyableMissile);
                GameObject.Find("Spaceship").GetComponent<Missiler>().EnableMissileRight();
                // Destroying the collider's object removes the pickup so it cannot trigger again.
                Destroy(collision.gameObject);
            }
        }
        else if (collision.gameObject.name == "DonutColliderLeft")
        {
            // Same as the right pickup, but arms the left missile.
            if (GameObject.Find("Spaceship").GetComponent<Missiler>().MissileLeftEnabled == false && GameObject.Find("Spaceship").GetComponent<Missiler>().MissileRightEnabled == false)
            {
                OfficerSoundManager.Instance.PlayBazooka(collision.GetComponent<DestroyableMissileTrigger>().DestroyableMissile.gameObject.transform.position);
                Destroy(collision.GetComponent<DestroyableMissileTrigger>().DestroyableMissile);
                GameObject.Find("Spaceship").GetComponent<Missiler>().EnableMissileLeft();
                Destroy(collision.gameObject);
            }
        }

    }

    /// <summary>
    /// Switches Update to the ending mode and recentres on lane 1. It leaves isJumping and turnRot
    /// to their running coroutines.
    /// </summary>
    public void EEEENND()
    {
        ENDS = true;
        location = 1;
    }
}
