/*
 * Swaps an intact stairway for a pre-broken copy when the hero enters the trigger and lets the
 * copy's pieces fall. Start caches both objects and the rigidbodies that the trigger handler later
 * releases.
 */
using UnityEngine;

public class CollapseStairway : CameraDisableEnable
{
    GameObject brokenStairway;
    GameObject toBebrokenStairway;
    Rigidbody[] rigidbodys;

    private void Start()
    {
        brokenStairway = GameObject.Find("OldSectionBrokenStairwayLong");
        toBebrokenStairway = GameObject.Find("OldSectionStairwayLongToBeBroken");
        // Collected once here, so the pieces must already be children of the broken stairway at
        // start.
        rigidbodys = brokenStairway.GetComponentsInChildren<Rigidbody>();
    }

    // We change stairway
    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.name == "Hero")
        {
            // Play Sound

            SoundManager2D.Instance.PlayStairwayCollapse();
            Destroy(toBebrokenStairway);
            brokenStairway.transform.localPosition = new Vector3(-17f, 12f, 8.5f);
            ActivateGravity();

        }
    }
    // Stairway Broken
    void ActivateGravity()
    {
        foreach (Rigidbody child in rigidbodys)
        {
            child.useGravity = true;
            child.isKinematic = false;
        }
    }
}
