/*
 * Snaps the hero into a triggered bear trap in two stages. It is parented to the trap and eased
 * into one pose. After 0.25 seconds it is reparented to an inner child transform, and after
 * another 0.25 seconds it is eased into a second pose.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeroFailBearTrapMovement : MonoBehaviour
{
    private Transform bearTrap;
    private float XRot;
    private bool isParentingBone;
    private bool isParenting = true;

    void Start()
    {
        bearTrap = GameObject.Find("TriggeredBearTrap").transform;
        transform.parent = bearTrap;

        SoundManager.Instance.PlayTrapTrigger(transform.position);

        StartCoroutine(Timer());
    }

    void Update()
    {
        if(isParenting)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(0f, 0.5f, 0.15f), Time.deltaTime * 10f);
            transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(-78.5f, 0f, 0f), Time.deltaTime * 10f);
        }
        else if(isParentingBone)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(-0.325f, 0f, 0.5f), Time.deltaTime * 10f);
            transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(0f, 292.5f, 270f), Time.deltaTime * 50f);
        }
    }

    private IEnumerator Timer()
    {
        yield return new WaitForSeconds(0.25f);

        isParenting = false;

        // Expects the trap's first child to have at least two children. Until isParentingBone is
        // set, neither pose update runs, so the hero holds still.
        transform.parent = GameObject.Find("TriggeredBearTrap").transform.GetChild(0).transform.GetChild(1).transform;

        yield return new WaitForSeconds(0.25f);

        isParentingBone = true;
    }
}
