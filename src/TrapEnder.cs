/*
 * Ends a spike-wall trap the first time the hero enters. It stops EmptySpikeWallObject, detaches
 * all active pieces so they continue forward in world space, and calls IsEnding on the hero. It
 * then passes the camera from CameraInputListenerScrolling to CameraTrapEnding, with ending
 * variant 1 or 2 chosen by this object's name.
 */
using UnityEngine;

public class TrapEnder : MonoBehaviour
{
    bool isTriggered;

    void OnTriggerEnter(Collider collision)
    {
        if(collision.gameObject.name == "Hero" && !isTriggered)
        {
            GameObject.Find("EmptySpikeWallObject").GetComponent<EmptySpikeWallObjectMover>().StopIt();

            GameObject[] go = GameObject.FindGameObjectsWithTag("SpikeWallActivePiece");
            foreach (GameObject spikepiece in go)
            {
                spikepiece.GetComponent<SpikeWall>().NullifyParenting();
            }

            GameObject.Find("Hero").GetComponent<HeroMovementScrolling>().IsEnding();

            // Disabling the listener also means SpikeWall.TimeToRockAndRoll no longer parents
            // later-started pieces to the rig.
            Camera.main.GetComponent<CameraInputListenerScrolling>().enabled = false;
            Camera.main.GetComponent<CameraTrapEnding>().enabled = true;

            // For any other name, CameraTrapEnding is enabled but StartIt is not called.
            if (gameObject.name == ("TrapEnder"))
            {
                Camera.main.GetComponent<CameraTrapEnding>().StartIt(1);
            }
            else if (gameObject.name == ("TrapEnder2"))
            {
                Camera.main.GetComponent<CameraTrapEnding>().StartIt(2);
            }

            // Makes the trigger one-shot; later entries by the hero are ignored.
            isTriggered = true;
        }
    }
}
