/*
 * Five seconds after start, opens the laboratory gate, plays its sound and enables every box
 * collider under the disabled-floor object. It then removes this component a second later.
 */
using UnityEngine;
using System.Collections;

public class ElectricDoorLaboratory : MonoBehaviour {

    Animator anim;
    BoxCollider[] disabledFloorColliders;

    void Start()
    {
        StartCoroutine(OpenDoor());
    }

    IEnumerator OpenDoor()
    {
        yield return new WaitForSeconds(5f);
        GameObject.Find("LaboratoryGateEmpty").GetComponent<Animator>().SetBool("LaboratoryGateOpen", true);
        ExitSoundManager.Instance.PlayDisableLazerBarrier(GameObject.Find("LaboratoryGateEmpty").transform.position);

        // Searched here rather than in Start, so the object only needs to exist when the gate
        // opens.
        disabledFloorColliders = GameObject.Find("DisabledFloorColliders").GetComponentsInChildren<BoxCollider>();

        foreach (BoxCollider bCollider in disabledFloorColliders)
        {
            bCollider.enabled = true;
        }

        yield return new WaitForSeconds(1f);
        Destroy(GetComponent<ElectricDoorLaboratory>());
    }

}
