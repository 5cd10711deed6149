/*
 * Triggers a TNT flare. MoveDown plays a switch sound and sets the flag that sinks the switch in
 * Update. After 0.5 s it enables the flare's TNTFlareMovement, plays its audio and turns on its
 * particles. After another 0.5 s it removes this component, which also stops the sinking.
 */
using UnityEngine;
using System.Collections;

public class SwitchMoveDown : MonoBehaviour {

    bool moveDown = false;

    public Transform TNTFlare;

	public void MoveDown () {

        moveDown = true;
        SoundManager.Instance.PlayWallDestroyerSwitch(transform.position);

        StartCoroutine(DestroySelf ());

	}



     IEnumerator DestroySelf()
    {
        yield return new WaitForSeconds(0.5f);

        TNTFlare.GetComponent<TNTFlareMovement>().enabled = true;
        TNTFlare.GetComponent<TNTFlareMovement>().PlayRandomAudio();
        EnableFlareParticles();

        yield return new WaitForSeconds(0.5f);


        Destroy(GetComponent<SwitchMoveDown>());

    }

    void EnableFlareParticles()
  {
    TNTFlare.GetComponentInChildren<ParticleSystem>().enableEmission = true;
  }

    // Update is called once per frame
    void Update()
    {
      // Slerps toward local Y of -1 by a deltaTime-scaled fraction each frame, keeping X and Z.
      if(moveDown)
      transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(transform.localPosition.x, -1f, transform.localPosition.z), Time.deltaTime * 9f);
    }


}
