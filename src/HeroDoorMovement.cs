/*
 * Walks the hero through a door. It first eases to a local position and sets the door's OpenDoor
 * animator flag if DoorObjectt exists. After a quarter second it plays the door sound and
 * retargets to a point 3.5 units further along local z.
 */
using UnityEngine;
using System.Collections;

public class HeroDoorMovement : MonoBehaviour {

    private Vector3 pos;
    private Quaternion rot;

	// Use this for initialization
	void Start () {
        pos = new Vector3(-0.75f, 0f, 1.25f);
        rot = Quaternion.Euler(0f, 180f, 0f);

        StartCoroutine(DoorGoingDoneRight());
    }
	
	// Update is called once per frame
	void Update () {
        transform.localPosition = Vector3.Slerp(transform.localPosition, pos, Time.deltaTime * 6f);
        transform.localRotation = Quaternion.Slerp(transform.localRotation, rot, Time.deltaTime * 15f);
    }

    private IEnumerator DoorGoingDoneRight()
    {
        if(GameObject.Find("DoorObjectt") != null)
        {
            GameObject.Find("DoorObjectt").GetComponent<Animator>().SetBool("OpenDoor", true);
        }
        yield return new WaitForSeconds(.25f);

        // Uses the parent's position for the sound, so the hero must have a parent here.
        ExitSoundManager.Instance.PlayOpenDoor(gameObject.transform.parent.transform.position);

        pos = new Vector3(0f, 0f, 3.5f);
        rot = Quaternion.Euler(0f, 180f, 0f);
    }
}
