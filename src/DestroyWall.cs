/*
 * Blows up a wall. DESTROY shows the explosion mark and spawns the EXPLOSION prefab from
 * Resources. It then starts a coroutine that plays the sound, shakes the camera and strips every
 * MeshRenderer under the wall. The coroutine also sets a flag that makes Update lift the object
 * until it is destroyed two seconds later. TNTFlareMovement calls DESTROY after its last cable.
 */
using UnityEngine;
using System.Collections;

public class DestroyWall : MonoBehaviour {

    MeshRenderer[] meshes;
    public Transform ExplosionMark;

    public DestroyWall() {
	}

	 public void DESTROY () {

        // Unparenting first keeps the mark in the scene after this object is destroyed.
        this.ExplosionMark.parent = null;

        this.ExplosionMark.gameObject.GetComponentInChildren<MeshRenderer>().enabled = true;

        GameObject explosion = Instantiate(Resources.Load("EXPLOSION", typeof(GameObject)), transform.position, transform.rotation) as GameObject;


        StartCoroutine(WaitAndDestroy ());
	}


    bool mustTranslate;

    IEnumerator WaitAndDestroy()
    {
       

        MusicManager.Instance.PitchNormal();

        EXPLOSIONSoundManager.Instance.PlayEXPLOSION(this.transform.position);

        Camera.main.GetComponent<CameraShake>().Shake(0.25f, 1f);

        meshes = GetComponentsInChildren<MeshRenderer>();

        foreach( MeshRenderer mesh in meshes)
	      {

          Destroy(mesh);

	      }

        mustTranslate = true;

        yield return new WaitForSeconds(2);

        Destroy(this.gameObject);

    }

    // Update is called once per frame
    void Update()
    {
        // Moves one unit along the local up axis per frame rather than per second.
        if(mustTranslate)
        transform.Translate(Vector3.up);
    }
}
