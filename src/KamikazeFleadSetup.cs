/*
 * Spawns a kamikaze flead half a second after start, at the position and direction stored
 * beforehand, then stops this spawner's particles and destroys it. SetLocationAndDirection must be
 * called before the half-second wait ends, because the spawn reads Location and Direction only
 * after it.
 */
using System.Collections;
using UnityEngine;

public class KamikazeFleadSetup : MonoBehaviour
{
    private Vector3 Location;

    private int Direction;

    private void Start()
    {
        StartCoroutine(CreateKamikazeFlead());
    }

    public void SetLocationAndDirection(Vector3 paramLoc, int paramDir)
    {
        transform.position = paramLoc;
        Location = paramLoc;
        Direction = paramDir;
    }

    private IEnumerator CreateKamikazeFlead()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject kFlead = (GameObject)Instantiate(Resources.Load("KamikazeFlead"));
        kFlead.transform.position = Location;
        kFlead.GetComponent<KamikazeFleadController>().StartIt(Direction);
        gameObject.GetComponentInChildren<ParticleSystem>().emissionRate = 0f;
        GameObject kastart = (GameObject)Instantiate(Resources.Load("KamikazeFleadStart2"));
        kastart.transform.position = Location;
        yield return new WaitForSeconds(2f);
        Destroy(gameObject);
    }
}
