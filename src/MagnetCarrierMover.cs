/*
 * Carries the magnet carrier toward a fixed local point once TriggerMovement is called;
 * SpikeWall's lane 5 calls it on the magnet pickup. TriggerMovement plays the
 * OldSectionMagnetCarrier animation, turns on particle emission and four named halo renderers, and
 * reparents the carrier under the camera rig. UnTriggerMovement waits 0.25 seconds and then undoes
 * each of these steps.
 */
using UnityEngine;

public class MagnetCarrierMover : MonoBehaviour
{
    bool canMove;
    ParticleSystem[] particleSystems;
    Transform cameraTransform;

    void Start()
    {
        // Cached once. GetComponentsInChildren also returns a ParticleSystem on this object
        // itself, not only those on its children.
        particleSystems = GetComponentsInChildren<ParticleSystem>();
        cameraTransform = Camera.main.transform;
        disableParticles();
    }

    void Update()
    {
        if (canMove)
        {
            // MoveTowards travels in a straight line at 5 units per second, keeps x and stops
            // exactly on the target. For example, from (x, 0, -100) the 45-unit trip takes 9
            // seconds.
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(transform.localPosition.x, 0, -145), Time.deltaTime * 5);
        }
    }

    public void TriggerMovement()
    {
        canMove = true;

        GameObject.Find("OldSectionMagnetCarrier").GetComponent<Animation>().Play();

        enableParticles();

        // Once parented to the camera's parent, the localPosition target in Update is relative to
        // the rig, so the carrier keeps pace with the scrolling camera while it closes in.
        transform.parent = cameraTransform.parent.transform;
    }

    public void UnTriggerMovement()
    {
        StartCoroutine(WaitForUntriggering());
    }

    void disableParticles()
    {
        foreach (ParticleSystem system in particleSystems)
        {
            system.GetComponentInChildren<ParticleSystem>();
            system.enableEmission = false;
        }

        GameObject.Find("MagnetCarrierHalo").GetComponent<MeshRenderer>().enabled = false;
        GameObject.Find("MagnetCarrierHalo (1)").GetComponent<MeshRenderer>().enabled = false;
        GameObject.Find("MagnetCarrierHalo (2)").GetComponent<MeshRenderer>().enabled = false;
        GameObject.Find("MagnetCarrierHalo (3)").GetComponent<MeshRenderer>().enabled = false;
    }

    void enableParticles()
    {
        foreach (ParticleSystem system in particleSystems)
        {
            system.GetComponentInChildren<ParticleSystem>();
            system.enableEmission = true;
        }

        GameObject.Find("MagnetCarrierHalo").GetComponent<MeshRenderer>().enabled = true;
        GameObject.Find("MagnetCarrierHalo (1)").GetComponent<MeshRenderer>().enabled = true;
        GameObject.Find("MagnetCarrierHalo (2)").GetComponent<MeshRenderer>().enabled = true;
        GameObject.Find("MagnetCarrierHalo (3)").GetComponent<MeshRenderer>().enabled = true;
    }

    System.Collections.IEnumerator WaitForUntriggering()
    {
        yield return new WaitForSeconds(0.25f);
        // Unparenting before movement stops leaves the carrier at its current world position.
        transform.parent = null;
        canMove = false;
        GameObject.Find("OldSectionMagnetCarrier").GetComponent<Animation>().Stop();
        disableParticles();
    }
}
