/*
 * Stops the spike wall and attaches the hero to the camera's parent so it moves with it. After
 * 0.02 seconds it quickly eases the hero down to height 0 and its mesh to local height 0.5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeroFailMovementScrolling : MonoBehaviour
{
    private Transform heroMesh;

    private bool isTriggered;

    private void Start()
    {
        GameObject.Find("EmptySpikeWallObject").GetComponent<EmptySpikeWallObjectMover>().StopIt();
        // Camera.main needs a camera tagged MainCamera that has a parent, otherwise this line
        // throws.
        transform.parent = Camera.main.transform.parent;
        heroMesh = GameObject.Find("HeroMesh").transform;
        StartCoroutine(Triggerer());
    }

    private void Update()
    {
        if (isTriggered)
        {
            transform.position = Vector3.Slerp(transform.position, new Vector3(transform.position.x, 0f, transform.position.z), Time.deltaTime * 30f);
            heroMesh.localPosition = Vector3.Slerp(heroMesh.localPosition, new Vector3(heroMesh.localPosition.x, 0.5f, heroMesh.localPosition.z), Time.deltaTime * 30f);
        }
    }

    private IEnumerator Triggerer()
    {
        yield return new WaitForSeconds(0.02f);

        isTriggered = true;
    }
}
