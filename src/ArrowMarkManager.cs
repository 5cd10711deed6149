/*
 * Places one arrow mark at a spot the player targets and decides what happens when the hero
 * reaches it. TransformPosition parents and moves the mark, then CheckIfCanMove casts a ray from
 * the mark to the hero. That check either accepts the spot, restores the last accepted one, or
 * destroys a mark that was never accepted. After placement the status string picks the outcome:
 * Update ends floor moves when the hero stands close to the mark, and OnTriggerEnter starts hatch,
 * wall, teleport and similar actions on contact. Both routes end in DestroySelf, which clears the
 * move and removes the mark, or keeps a floor move going while one direction is held.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArrowMarkManager : MonoBehaviour {

    /// <summary>
    /// Lazily created singleton. The first access, or the first after the mark is destroyed (Unity
    /// compares destroyed objects equal to null), loads the "ArrowMark" prefab from Resources,
    /// instantiates it and caches its component; callers then share that mark until it is
    /// destroyed.
    /// </summary>
    public static ArrowMarkManager Instance
    {
        get { 
            if(instance == null) {
                GameObject tmp = (GameObject)Instantiate(Resources.Load("ArrowMark"));
                instance = tmp.GetComponent<ArrowMarkManager>();
            }
            return instance;
        }
    }
    /// <summary>
    /// Set by CheckIfCanMove to the object named "Hero", or to "shrinkedHero" when no "Hero"
    /// exists. Update, OnTriggerEnter and DestroySelf all read it, so TransformPosition must run
    /// before them.
    /// </summary>
    GameObject hero;
    GameObject paper;
    Transform mesh;
    /// <summary>
    /// Update checks it for the floor statuses, OnTriggerEnter for the action statuses, and
    /// DestroySelf for how the move ends.
    /// </summary>
    public string status;
    /// <summary>
    /// Together with firstPosition, the last placement that passed the line-of-sight check,
    /// restored when a later placement fails.
    /// </summary>
    string firstStatus;
    RaycastHit hit;
    Vector3 rayStartPosition, rayEndPosition, rayDirection;
    Vector3 firstPosition;
    Transform hatchBottomOrLever;
    /// <summary>
    /// False until the first accepted placement. It decides whether a failed placement destroys the
    /// mark or reverts it, and whether CheckIfCanMove adds HeroMovement.
    /// </summary>
    bool isNotFirstTime;
    /// <summary>
    /// Passed to HeroPushButton or HeroJumpSwitch. Only the four-argument TransformPosition sets
    /// it, and only on an accepted placement.
    /// </summary>
    Transform WallTransform;
    int layerMask;

    private static ArrowMarkManager instance = null;

    /// <summary>
    /// Runs every frame. The mark counts as reached when both the x and z offsets from the hero lie
    /// strictly between -0.25 and 0.25; height is ignored. Example: a mark at x 3.0, z 1.0 and a
    /// hero at x 2.8, z 1.1 give offsets 0.2 and -0.1, so it is reached; with the hero at x 2.75
    /// the x offset is exactly 0.25 and fails.
    /// </summary>
    private void Update()
    {
        if (transform.position.x - hero.transform.position.x > -0.25f)
        {
           if(transform.position.x - hero.transform.position.x < 0.25f)
            {
                if(transform.position.z - hero.transform.position.z > -0.25f)
                {
                    if(transform.position.z - hero.transform.position.z < 0.25f)
                    {
                        // Only the three floor statuses react here. While the hero stays in range
                        // this calls DestroySelf every frame, so a Floor mark with one direction
                        // held requests a next position each frame.
                        if (status == "Floor" || status == "FloorNOT" || status == "FloorTrapEnding")
                        {
                            DestroySelf();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only contact from the hero (under either name) or from objects tagged "Badass" or
    /// "BadassSight" has an effect; other colliders are ignored.
    /// </summary>
    private void OnTriggerEnter(Collider collision)
    {
        // Statuses without a branch here, such as the floor ones, do nothing on contact and are
        // handled by Update.
        if (collision.gameObject.name == "Hero" || collision.gameObject.name == "shrinkedHero")
        {
            if (status == "HatchBottom")
            {
                // After the hatch action, DestroySelf sees a non-Floor status, so it stops the
                // walk animation, ends the fog, removes HeroMovement and destroys the mark.
                Camera.main.gameObject.GetComponent<CameraLevelEnd>().enabled = true;
                hero.AddComponent<HeroHatchJump>();
                DestroySelf();
            }
            else if(status == "HatchBottomFAKE")
            {
                Camera.main.gameObject.GetComponent<CameraLevelEndFAKE>().enabled = true;
                hero.AddComponent<HeroHatchJumpFAKE>();
                DestroySelf();
            }
            else if(status == "WallMoverButton")
            {
                Camera.main.GetComponent<CameraInputListener>().PreviousArrowMarkPosition= new Vector3(666f, 666f, 666f);
                hero.AddComponent<HeroPushButton>();
                // StartIt receives WallTransform, which only the four-argument TransformPosition
                // fills in, so marks with this status should be placed through that overload.
                hero.GetComponent<HeroPushButton>().StartIt(WallTransform);
                DestroySelf();
            }
            else if (status == "WallDestroyerSwitch")
            {
                hero.AddComponent<HeroJumpSwitch>();
                hero.GetComponent<HeroJumpSwitch>().StartIt(WallTransform);
                DestroySelf();
            }
            else if (status == "TrapTrigger") {
                // TrapTrigger is the one status for which DestroySelf leaves the walk animation
                // and fog running.
                hero.AddComponent<HeroMovementScrolling>();
                DestroySelf();
            }
            else if (status == "LevelEnd") {
                hero.AddComponent<HeroMovementScrolling>();
                DestroySelf();
            }
            else if (status == "Teleport")
            {
                Camera.main.GetComponent<CameraInputListener>().DoTeleporting();
                DestroySelf();
            }
            else if (status == "TeleportRot")
            {
                Camera.main.GetComponent<CameraInputListener>().ChangeRotation();
                Camera.main.GetComponent<CameraInputListener>().DoTeleporting();
                DestroySelf();
            }
            else if (status == "Line")
            {
                Camera.main.GetComponent<CameraInputListener>().JumpToLine();
                DestroySelf();
            }
            else if (status == "SpaceShip")
            {
                hero.AddComponent<HeroMovementClimbSpaceShip>();
                DestroySelf();
            }
            else if (status == "GoUp")
            {
                // GoUp destroys only the mark and bypasses DestroySelf, so HeroMovement, the
                // animation and the fog stay as they are.
                Destroy(gameObject);
            }
        }else if(collision.gameObject.tag == "Badass")
        {
            // The hero's movement component is swapped for HeroBadassErasesArrowMarkMovement; the
            // null check stops a second copy being added on repeated contacts.
            if(hero.GetComponent<HeroMovement>() != null)
            {
                Destroy(hero.GetComponent<HeroMovement>());
            }
            if(hero.GetComponent<HeroBadassErasesArrowMarkMovement>() == null)
            {
            hero.AddComponent<HeroBadassErasesArrowMarkMovement>();
            }
            GetComponentInChildren<SpriteRenderer>().enabled = false;
            // The four direction flags are cleared before DestroySelf, so a Floor mark takes its
            // no-direction path and is destroyed instead of calling FindNextPosition. The
            // "BadassSight" branch below runs the same steps.
            Camera.main.GetComponent<CameraInputListener>().upPressedMovement = false;
            Camera.main.GetComponent<CameraInputListener>().downPressedMovement = false;
            Camera.main.GetComponent<CameraInputListener>().rightPressedMovement = false;
            Camera.main.GetComponent<CameraInputListener>().leftPressedMovement = false;
            Camera.main.GetComponent<CameraInputListener>().PreviousArrowMarkPosition= new Vector3(666f, 666f, 666f);
            DestroySelf();
        }
        else if(collision.gameObject.tag == "BadassSight")
        {
            if (hero.GetComponent<HeroMovement>() != null)
            {
                Destroy(hero.GetComponent<HeroMovement>());
            }
            if (hero.GetComponent<HeroBadassErasesArrowMarkMovement>() == null)
            {
                hero.AddComponent<HeroBadassErasesArrowMarkMovement>();
            }
            GetComponentInChildren<SpriteRenderer>().enabled = false;
            Camera.main.GetComponent<CameraInputListener>().upPressedMovement = false;
            Camera.main.GetComponent<CameraInputListener>().downPressedMovement = false;
            Camera.main.GetComponent<CameraInputListener>().rightPressedMovement = false;
            Camera.main.GetComponent<CameraInputListener>().leftPressedMovement = false;
            Camera.main.GetComponent<CameraInputListener>().PreviousArrowMarkPosition = new Vector3(666f, 666f, 666f);
            DestroySelf();
        }
    }

    /// <summary>
    /// Parenting comes first because CheckIfCanMove takes the ray height from the new parent.
    /// Example: a mark accepted at A as Floor, then asked to move to B behind a wall, returns to A
    /// with status Floor but keeps its new parent.
    /// </summary>
    public void TransformPosition(Vector3 position, string paramStatus, string layer)
    {
        transform.parent = GameObject.Find(layer).transform;
        transform.position = position;
        status = paramStatus;
        if (CheckIfCanMove())
        {
            isNotFirstTime = true;
            firstPosition = position;
            firstStatus = paramStatus;
        }
        else
        {
            if (isNotFirstTime == false) {
                Destroy(gameObject);
            }
            else
            {
                transform.position = firstPosition;
                status = firstStatus;
            }
        }
    }

    /// <summary>
    /// Same as the three-argument overload, but an accepted spot also stores the wall or button
    /// transform that the WallMoverButton and WallDestroyerSwitch actions use.
    /// </summary>
    public void TransformPosition(Vector3 position, string paramStatus, string layer, Transform paramTransform)
    {
        transform.parent = GameObject.Find(layer).transform;
        transform.position = position;
        status = paramStatus;
        if (CheckIfCanMove())
        {
            isNotFirstTime = true;
            firstPosition = position;
            firstStatus = paramStatus;
            WallTransform = paramTransform;
        }
        else
        {
            if (isNotFirstTime == false)
            {
                Destroy(gameObject);
            }
            else
            {
                transform.position = firstPosition;
                status = firstStatus;
            }
        }
    }

    /// <summary>
    /// Ends or continues the current move. When the hero is named "HeroSeen" or the status is not
    /// Floor, it stops the walk animation and ends the fog (both skipped for TrapTrigger), removes
    /// HeroMovement and destroys the mark. Otherwise it consults the main camera's input listener
    /// about held directions.
    /// </summary>
    public void DestroySelf()
    {
        if (hero.gameObject.name == "HeroSeen" || status!= "Floor")
        {
            if(status != "TrapTrigger") {
                hero.GetComponent<HeroAnimationController>().StopHeroWalkAnimation();
                hero.GetComponent<HeroFog>().EndFog();
            }
            Destroy(hero.GetComponent<HeroMovement>());
            Destroy(gameObject);
        }
        else if (status == "Floor" || status == "MultiPort") {
            if(Camera.main.GetComponent<CameraInputListener>() != null)
            {
                // With no direction held the move ends, but the walk animation keeps running while
                // the hero's Spinner reports IsUsing. With exactly one direction held,
                // FindNextPosition gets 1 for up, 2 for down, 3 for right or 4 for left, and the
                // mark stays. With two or more held, no branch matches and nothing happens.
                if (!Camera.main.GetComponent<CameraInputListener>().upPressedMovement && !Camera.main.GetComponent<CameraInputListener>().downPressedMovement && !Camera.main.GetComponent<CameraInputListener>().rightPressedMovement && !Camera.main.GetComponent<CameraInputListener>().leftPressedMovement) {
                    if (!hero.GetComponent<Spinner>().IsUsing) {
                        hero.GetComponent<HeroAnimationController>().StopHeroWalkAnimation();
                    }
                    hero.GetComponent<HeroFog>().EndFog();
                    Destroy(hero.GetComponent<HeroMovement>());
                    Destroy(gameObject);
                }
                else if (Camera.main.GetComponent<CameraInputListener>().upPressedMovement && !Camera.main.GetComponent<CameraInputListener>().downPressedMovement && !Camera.main.GetComponent<CameraInputListener>().rightPressedMovement && !Camera.main.GetComponent<CameraInputListener>().leftPressedMovement)
                {
                    Camera.main.GetComponent<CameraInputListener>().FindNextPosition(1);
                }
                else if (!Camera.main.GetComponent<CameraInputListener>().upPressedMovement && Camera.main.GetComponent<CameraInputListener>().downPressedMovement && !Camera.main.GetComponent<CameraInputListener>().rightPressedMovement && !Camera.main.GetComponent<CameraInputListener>().leftPressedMovement)
                {
                    Camera.main.GetComponent<CameraInputListener>().FindNextPosition(2);
                }
                else if (!Camera.main.GetComponent<CameraInputListener>().upPressedMovement && !Camera.main.GetComponent<CameraInputListener>().downPressedMovement && Camera.main.GetComponent<CameraInputListener>().rightPressedMovement && !Camera.main.GetComponent<CameraInputListener>().leftPressedMovement)
                {
                    Camera.main.GetComponent<CameraInputListener>().FindNextPosition(3);
                }
                else if (!Camera.main.GetComponent<CameraInputListener>().upPressedMovement && !Camera.main.GetComponent<CameraInputListener>().downPressedMovement && !Camera.main.GetComponent<CameraInputListener>().rightPressedMovement && Camera.main.GetComponent<CameraInputListener>().leftPressedMovement)
                {
                    Camera.main.GetComponent<CameraInputListener>().FindNextPosition(4);
                }
            }
            else if(status == "Floor" && Camera.main.GetComponent<CameraInputListenerIgorsRoom>() != null)
            {
                if (!Camera.main.GetComponent<CameraInputListenerIgorsRoom>().upPressedMovement && !Camera.main.GetComponent<CameraInputListenerIgorsRoom>().downPressedMovement && !Camera.main.GetComponent<CameraInputListenerIgorsRoom>().rightPressedMovement && !Camera.main.GetComponent<CameraInputListenerIgorsRoom>().leftPressedMovement)
                {
                    hero.GetComponent<HeroAnimationController>().StopHeroWalkAnimation();
                    hero.GetComponent<HeroFog>().EndFog();
                    Destroy(hero.GetComponent<HeroMovement>());
                    Destroy(gameObject);
                }
                else if (Camera.main.GetComponent<CameraInputListenerIgorsRoom>().upPressedMovement && !Camera.main.GetComponent<CameraInputListenerIgorsRoom>().downPressedMovement && !Camera.main.GetComponent<CameraInputListenerIgorsRoom>().rightPressedMovement && !Camera.main.GetComponent<CameraInputListenerIgorsRoom>().leftPressedMovement)
                {
                    Camera.main.GetComponent<CameraInputListenerIgorsRoom>().FindNextPosition(1);
                }
                else if (!Camera.main.GetComponent<CameraInputListenerIgorsRoom>().upPressedMovement && Camera.main.GetComponent<CameraInputListenerIgorsRoom>().downPressedMovement && !Camera.main.GetComponent<CameraInputListenerIgorsRoom>().rightPressedMovement && !Camera.main.GetComponent<CameraInputListenerIgorsRoom>().leftPressedMovement)
                {
                    Camera.main.GetComponent<CameraInputListenerIgorsRoom>().FindNextPosition(2);
                }
                else if (!Camera.main.GetComponent<CameraInputListenerIgorsRoom>().upPressedMovement && !Camera.main.GetComponent<CameraInputListenerIgorsRoom>().downPressedMovement && Camera.main.GetComponent<CameraInputListenerIgorsRoom>().rightPressedMovement && !Camera.main.GetComponent<CameraInputListenerIgorsRoom>().leftPressedMovement)
                {
                    Camera.main.GetComponent<CameraInputListenerIgorsRoom>().FindNextPosition(3);
                }
                else if (!Camera.main.GetComponent<CameraInputListenerIgorsRoom>().upPressedMovement && !Camera.main.GetComponent<CameraInputListenerIgorsRoom>().downPressedMovement && !Camera.main.GetComponent<CameraInputListenerIgorsRoom>().rightPressedMovement && Camera.main.GetComponent<CameraInputListenerIgorsRoom>().leftPressedMovement)
                {
                    Camera.main.GetComponent<CameraInputListenerIgorsRoom>().FindNextPosition(4);
                }
            }
            else if(status == "Floor" && Camera.main.GetComponent<CameraInputListenerRoom>() != null)
            {
                if (!Camera.main.GetComponent<CameraInputListenerRoom>().upPressedMovement && !Camera.main.GetComponent<CameraInputListenerRoom>().downPressedMovement && !Camera.main.GetComponent<CameraInputListenerRoom>().rightPressedMovement && !Camera.main.GetComponent<CameraInputListenerRoom>().leftPressedMovement)
                {
                    hero.GetComponent<HeroAnimationController>().StopHeroWalkAnimation();
                    hero.GetComponent<HeroFog>().EndFog();
                    Destroy(hero.GetComponent<HeroMovement>());
                    Destroy(gameObject);
                }
                else if (Camera.main.GetComponent<CameraInputListenerRoom>().upPressedMovement && !Camera.main.GetComponent<CameraInputListenerRoom>().downPressedMovement && !Camera.main.GetComponent<CameraInputListenerRoom>().rightPressedMovement && !Camera.main.GetComponent<CameraInputListenerRoom>().leftPressedMovement)
                {
                    Camera.main.GetComponent<CameraInputListenerRoom>().FindNextPosition(1);
                }
                else if (!Camera.main.GetComponent<CameraInputListenerRoom>().upPressedMovement && Camera.main.GetComponent<CameraInputListenerRoom>().downPressedMovement && !Camera.main.GetComponent<CameraInputListenerRoom>().rightPressedMovement && !Camera.main.GetComponent<CameraInputListenerRoom>().leftPressedMovement)
                {
                    Camera.main.GetComponent<CameraInputListenerRoom>().FindNextPosition(2);
                }
                else if (!Camera.main.GetComponent<CameraInputListenerRoom>().upPressedMovement && !Camera.main.GetComponent<CameraInputListenerRoom>().downPressedMovement && Camera.main.GetComponent<CameraInputListenerRoom>().rightPressedMovement && !Camera.main.GetComponent<CameraInputListenerRoom>().leftPressedMovement)
                {
                    Camera.main.GetComponent<CameraInputListenerRoom>().FindNextPosition(3);
                }
                else if (!Camera.main.GetComponent<CameraInputListenerRoom>().upPressedMovement && !Camera.main.GetComponent<CameraInputListenerRoom>().downPressedMovement && !Camera.main.GetComponent<CameraInputListenerRoom>().rightPressedMovement && Camera.main.GetComponent<CameraInputListenerRoom>().leftPressedMovement)
                {
                    Camera.main.GetComponent<CameraInputListenerRoom>().FindNextPosition(4);
                }
            }
            else if(status == "Floor" && Camera.main.GetComponent<CameraInputListenerFree>() != null)
            {
                if (!Camera.main.GetComponent<CameraInputListenerFree>().upPressedMovement && !Camera.main.GetComponent<CameraInputListenerFree>().downPressedMovement && !Camera.main.GetComponent<CameraInputListenerFree>().rightPressedMovement && !Camera.main.GetComponent<CameraInputListenerFree>().leftPressedMovement)
                {
                    hero.GetComponent<HeroAnimationController>().StopHeroWalkAnimation();
                    hero.GetComponent<HeroFog>().EndFog();
                    Destroy(hero.GetComponent<HeroMovement>());
                    Destroy(gameObject);
                }
                else if (Camera.main.GetComponent<CameraInputListenerFree>().upPressedMovement && !Camera.main.GetComponent<CameraInputListenerFree>().downPressedMovement && !Camera.main.GetComponent<CameraInputListenerFree>().rightPressedMovement && !Camera.main.GetComponent<CameraInputListenerFree>().leftPressedMovement)
                {
                    Camera.main.GetComponent<CameraInputListenerFree>().FindNextPosition(1);
                }
                else if (!Camera.main.GetComponent<CameraInputListenerFree>().upPressedMovement && Camera.main.GetComponent<CameraInputListenerFree>().downPressedMovement && !Camera.main.GetComponent<CameraInputListenerFree>().rightPressedMovement && !Camera.main.GetComponent<CameraInputListenerFree>().leftPressedMovement)
                {
                    Camera.main.GetComponent<CameraInputListenerFree>().FindNextPosition(2);
                }
                else if (!Camera.main.GetComponent<CameraInputListenerFree>().upPressedMovement && !Camera.main.GetComponent<CameraInputListenerFree>().downPressedMovement && Camera.main.GetComponent<CameraInputListenerFree>().rightPressedMovement && !Camera.main.GetComponent<CameraInputListenerFree>().leftPressedMovement)
                {
                    Camera.main.GetComponent<CameraInputListenerFree>().FindNextPosition(3);
                }
                else if (!Camera.main.GetComponent<CameraInputListenerFree>().upPressedMovement && !Camera.main.GetComponent<CameraInputListenerFree>().downPressedMovement && !Camera.main.GetComponent<CameraInputListenerFree>().rightPressedMovement && Camera.main.GetComponent<CameraInputListenerFree>().leftPressedMovement)
                {
                    Camera.main.GetComponent<CameraInputListenerFree>().FindNextPosition(4);
                }
            }
        }
    }

    /// <summary>
    /// Line-of-sight test behind every placement. It also resolves hero and, on the first accepted
    /// placement, attaches HeroMovement.
    /// </summary>
    bool CheckIfCanMove()
    {
        if (GameObject.Find("Hero") != null) {
            hero = GameObject.Find("Hero");
        }
        else if(GameObject.Find("shrinkedHero") != null)
        {
            hero = GameObject.Find("shrinkedHero");
        }

        // Bits 0, 8 and 14 give 1 + 256 + 16384 = 16641. Colliders on other layers are invisible
        // to the ray, so they neither block it nor count as the hero.
        layerMask = 1 << 0;
        layerMask = layerMask | 1 << 8;
        layerMask = layerMask | 1 << 14;

        // Both ends sit at the parent's height plus 0.75, so the ray is horizontal. Example: a
        // mark at (2, 0, 5) under a parent at height 1, with the hero at (2, 1.2, 1), gives start
        // (2, 1.75, 5), end (2, 1.75, 1) and direction (0, 0, -1).
        rayStartPosition = new Vector3(transform.position.x, transform.parent.position.y + 0.75f, transform.position.z);
        rayEndPosition = new Vector3(hero.transform.position.x, transform.parent.position.y + 0.75f, hero.transform.position.z);

        rayDirection = (rayEndPosition - rayStartPosition).normalized;

        // Only the first hit within 100 units counts. The spot is rejected when a masked object
        // lies in between, or when nothing is hit, such as a hero more than 100 units away.
        if (Physics.Raycast(rayStartPosition, rayDirection, out hit, 100.0f, layerMask))
        {
            if(hit.transform.name == "Hero" || hit.transform.name == "shrinkedHero")
            {
                // TransformPosition sets isNotFirstTime only after this returns true, so
                // HeroMovement is added on the first accepted placement of a mark.
                if (!isNotFirstTime)
                {
                    hero.AddComponent<HeroMovement>();
                }
                mesh = GameObject.Find("ArrowMarkMesh").transform;
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }
}
