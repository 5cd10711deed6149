/*
 * Spawns a copy of the Can prefab at this object's position every spawnTime seconds. Each new
 * can's CannedSelfDestruction gets this spawner's lifetime, speed, course, axis and direction
 * settings, so the inspector values of each spawner decide how its cans behave.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CanSpawner : MonoBehaviour {

    public Transform Can;

    public float spawnTime;

    /// <summary>
    /// Update starts CanIt only while this is true. CanIt clears it on entry and sets it again
    /// after spawning, so at most one spawn cycle is pending at a time.
    /// </summary>
    bool spawnCan = true;

    public bool canRight, canLeft, canUp, canDown;

    public float canLifeTime;

    public float canSpeed;

    public bool correctCan;

    public float canX;
    public float canY;
    public float canZ;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (spawnCan)
        {
            StartCoroutine(CanIt());
        }
	}

    IEnumerator CanIt()
    {
        spawnCan = false;

        // The wait comes before the spawn, so the first can appears spawnTime seconds after the
        // spawner starts.
        yield return new WaitForSeconds(spawnTime);

        var thisExactCan = Instantiate(Can, transform.position, Quaternion.identity);
        thisExactCan.GetComponent<CannedSelfDestruction>().timeToCan = canLifeTime;
        thisExactCan.GetComponent<CannedSelfDestruction>().speed = canSpeed;
        thisExactCan.GetComponent<CannedSelfDestruction>().correctCourse = correctCan;
        thisExactCan.GetComponent<CannedSelfDestruction>().desiredXAxel = canX;
        thisExactCan.GetComponent<CannedSelfDestruction>().desiredYAxel = canY;
        thisExactCan.GetComponent<CannedSelfDestruction>().desiredZAxel = canZ;
        // Direction flags are only ever set to true here, so a false flag leaves the can's value
        // as the prefab holds it.
        if (canDown)
        {
            thisExactCan.GetComponent<CannedSelfDestruction>().down = true;
        }
        if (canUp)
        {
            thisExactCan.GetComponent<CannedSelfDestruction>().up = true;
        }
        if (canRight)
        {
            thisExactCan.GetComponent<CannedSelfDestruction>().right = true;
        }
        if (canLeft)
        {
            thisExactCan.GetComponent<CannedSelfDestruction>().left = true;
        }

        spawnCan = true;

    }
}
