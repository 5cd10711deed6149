/*
 * Moves the hero off the bed. Start restores normal idling, moves the hero light and plays the
 * bed-exit sound. SetValues picks one of two target poses, and Update eases toward that pose until
 * the component removes itself half a second later.
 */
using UnityEngine;
using System.Collections;

public class HeroAntiBedJump : MonoBehaviour {

    private GameObject heroMesh;
    private Vector3 heroPosition;
    private Quaternion heroRotation;

    private bool valuesAreSet;

	// Use this for initialization
	void Start () {
        GameObject.Find("HeroLight").transform.localPosition = new Vector3(0f, 2f, 0.25f);
        this.GetComponent<HeroAnimationController>().CanIdleNormally();

        StartCoroutine(WaitAndDestroySelf());
        heroMesh = GameObject.Find("HeroMesh");

        SoundManager.Instance.PlayBedExit(new Vector3(-1f, 1.4f, -1.75f));
    }
	
	// Update is called once per frame
	void Update () {
        if(valuesAreSet == true)
        {
            // Nothing moves until SetValues has run. At 10 units per second the hero covers at
            // most about 5 units before the component is destroyed.
            transform.position = Vector3.MoveTowards(transform.position, heroPosition, 10f * Time.deltaTime);
            transform.rotation = Quaternion.Slerp(transform.rotation, heroRotation, Time.deltaTime * 6f);
        }
	}

    private IEnumerator WaitAndDestroySelf()
    {
        yield return new WaitForSeconds(.5f);

        Camera.main.GetComponent<CameraInputListenerIgorsRoom>().isOnBed = false;
        // Clears the camera listener's isOnBed flag, then removes only this component and leaves
        // the hero object in place.
        Destroy(GetComponent<HeroAntiBedJump>());
    }

    public void SetValues(bool inputIsUp)
    {
        if (inputIsUp == true)
        {
            heroPosition = new Vector3(1f, 0f, 0f);
            heroRotation = Quaternion.Euler(0f, 0f, 0f);
        }
        else
        {
            heroPosition = new Vector3(3f, 0f, -2f);
            heroRotation = Quaternion.Euler(0f, 90f, 0f);
        }

        valuesAreSet = true;
    }
}
