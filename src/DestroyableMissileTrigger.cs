/*
 * Holds one Inspector-assigned missile object reference and no behaviour.
 */
using UnityEngine;

public class DestroyableMissileTrigger : MonoBehaviour {

    public GameObject DestroyableMissile;
}
