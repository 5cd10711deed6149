/*
 * Puts the hero onto the bed. Start switches to the Bed clip, moves the hero light and plays the
 * bed-enter sound. Update then eases toward a fixed pose for half a second before the component
 * removes itself.
 */
using UnityEngine;
using System.Collections;

public class HeroBedJump : MonoBehaviour {

	// Use this for initialization
	void Start () {
        GameObject.Find("HeroLight").transform.localPosition = new Vector3(-.25f, 2f, -.75f);
        this.GetComponent<HeroAnimationController>().JustBreathe();

        StartCoroutine(WaitAndDestroySelf());

        SoundManager.Instance.PlayBedEnter(new Vector3(-1f, 1.4f, -1.75f));
    }
	
	// Update is called once per frame
	void Update () {
        transform.position = Vector3.Slerp (transform.position, new Vector3(.5f, .2f, -1.75f), 6f * Time.deltaTime);
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0f, 90f, 0f), Time.deltaTime * 6f);
    }

    private IEnumerator WaitAndDestroySelf()
    {
        yield return new WaitForSeconds(.5f);

        Destroy(GetComponent<HeroBedJump>());
    }
}
