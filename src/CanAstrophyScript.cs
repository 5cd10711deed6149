/*
 * When an object named Can(Clone), as Unity names a copy of a prefab called Can, enters this
 * trigger, it calls CanIt on that object's CannedSelfDestruction.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanAstrophyScript : MonoBehaviour {

    void OnTriggerEnter(Collider can)
    {
        if (can.name == "Can(Clone)")
        {
            can.GetComponent<CannedSelfDestruction>().CanIt();
        }
    }
}
