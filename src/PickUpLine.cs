/*
 * Drives a robot arm that takes cans passing through its trigger and sends them on. On entry,
 * PickUpArtist locks out further triggers, starts one arm animation, halts the can, then clears
 * the animation and re-arms the trigger. PickIt and PutItDown parent the can to the hand and later
 * release it with new movement flags. Both rely on CanCan, which only a trigger entry sets.
 */
using UnityEngine;
using System.Collections;

public class PickUpLine : MonoBehaviour
{
    public float timeToNextPickGiveOrTake = 1f;

    public bool continueDown;
    public bool continueUp;
    public bool continueLeft;
    public bool continueRight;
    public bool upDown;
    public bool downUp;
    public bool turnRight;
    public bool turnLeft;

    public bool redirectDesiredValues;
    public float redirectedX;
    public float redirectedY;
    public float redirectedZ;

    /// <summary>
    /// The last can taken; null until the first can enters the trigger.
    /// </summary>
    Transform CanCan;

    void OnTriggerEnter(Collider can)
    {
        // Instantiate appends (Clone) to copies, so only spawned copies of the Can object qualify.
        if (can.name == "Can(Clone)")
        {
            StartCoroutine(PickUpArtist(can));
        }
    }

    IEnumerator PickUpArtist(Collider can)
    {
        CanCan = can.transform;
        // With the trigger disabled, a second can cannot start another cycle until the collider is
        // enabled again.
        transform.GetComponent<BoxCollider>().enabled = false;

        // Only the first set flag in this order picks the animation.
        if (downUp)
        {
            transform.GetComponent<Animator>().SetBool("RobotArmDownToUp", true);
        }
        else if (upDown)
        {
            transform.GetComponent<Animator>().SetBool("RobotArmUpToDown", true);
        }
        else if (turnLeft)
        {
            transform.GetComponent<Animator>().SetBool("RobotArmLiftLeft", true);
        }
        else if (turnRight)
        {
            transform.GetComponent<Animator>().SetBool("RobotArmLiftRight", true);
        }

        // The can keeps moving for 0.2 s before its flags are cleared.
        yield return new WaitForSeconds(0.2f);

        can.GetComponent<CannedSelfDestruction>().standUp = false;
        can.GetComponent<CannedSelfDestruction>().down = false;
        can.GetComponent<CannedSelfDestruction>().up = false;
        can.GetComponent<CannedSelfDestruction>().right = false;
        can.GetComponent<CannedSelfDestruction>().left = false;
        yield return new WaitForSeconds(1);

        // All four are reset, whichever one was set, so the next cycle starts from false.
        transform.GetComponent<Animator>().SetBool("RobotArmDownToUp", false);
        transform.GetComponent<Animator>().SetBool("RobotArmUpToDown", false);
        transform.GetComponent<Animator>().SetBool("RobotArmLiftLeft", false);
        transform.GetComponent<Animator>().SetBool("RobotArmLiftRight", false);

        yield return new WaitForSeconds(timeToNextPickGiveOrTake);
        transform.GetComponent<BoxCollider>().enabled = true;
    }

    public void PickIt()
    {
        // Each named child must exist under this arm, otherwise the chain fails.
        CanCan.transform.parent = transform.FindChild("LaboratoryRobotArmPart01").transform.FindChild("LaboratoryRobotArmPart02").transform.FindChild("LaboratoryRobotArmPart03").transform.FindChild("LaboratoryRobotArmHand01").transform;
    }

    public void PutItDown()
    {
        // An object named CanGrave must exist in the scene.
        CanCan.transform.parent = GameObject.Find("CanGrave").transform;
        if (continueDown)
        {
            CanCan.GetComponent<CannedSelfDestruction>().down = true;
        }
        if (continueUp)
        {
            CanCan.GetComponent<CannedSelfDestruction>().up = true;
        }
        if (continueRight)
        {
            CanCan.GetComponent<CannedSelfDestruction>().right = true;
        }
        if (continueLeft)
        {
            CanCan.GetComponent<CannedSelfDestruction>().left = true;
        }
        // Without redirection, the old targets stay on the can but correctCourse is turned off, so
        // they are ignored.
        if (redirectDesiredValues)
        {

            CanCan.GetComponent<CannedSelfDestruction>().correctCourse = redirectDesiredValues;
            CanCan.GetComponent<CannedSelfDestruction>().desiredXAxel = redirectedX;
            CanCan.GetComponent<CannedSelfDestruction>().desiredYAxel = redirectedY;
            CanCan.GetComponent<CannedSelfDestruction>().desiredZAxel = redirectedZ;
        }
        else
        {
            CanCan.GetComponent<CannedSelfDestruction>().correctCourse = redirectDesiredValues;
        }
        CanCan.GetComponent<CannedSelfDestruction>().standUp = true;
    }
}
