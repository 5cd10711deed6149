/*
 * Makes a hazard that pulses on for 0.5 s and off for 1.5 s, emitting particles and casting a
 * short ray while on. If the ray hits the hero, the failure path stops the pulse on this object
 * and on every object tagged Shovel. It then swaps the hero for a shocked figure and hands the
 * camera to a failure mover.
 */
using UnityEngine;
using System.Collections;

public class DangerousElectricThing : MonoBehaviour
{
    public ParticleSystem Particle1;
    public ParticleSystem Particle2;
    public ParticleSystem Particle3;
    public ParticleSystem Particle4;

    bool isDangerous = false;
    Vector3 fwd;
    RaycastHit hit;
    Vector3 rayStartPosition;
    int layerMask;
    float Igor_Y_Rot;

    GameObject[] LDET;

    Coroutine cor ;

    public bool PlaySound = false;

    void Start()
    {
        // The ray origin and direction are computed once, so they do not follow the object if it
        // moves later.
        rayStartPosition = new Vector3(transform.position.x, (transform.position.y - 0.25f), transform.position.z);
        fwd = transform.TransformDirection(Vector3.up);
        // Bitmask of layers 0, 8 and 14 (1 | 256 | 16384), the only layers the ray can hit.
        layerMask = 1;
        layerMask |= 256;
        layerMask |= 16384;

        LDET = GameObject.FindGameObjectsWithTag("Shovel");
        cor = StartCoroutine(IsDangerousSwitcher());
    }

    void Update()
    {
        if (isDangerous == true)
        {
            if (Physics.Raycast(rayStartPosition, fwd, out hit, 5f, layerMask))
            {
                if (hit.collider.gameObject.name == "Hero")
                {
                   
                    FAIL();
                }
            }
        }
    }

    IEnumerator IsDangerousSwitcher()
    {
        ItIsOn();
        yield return new WaitForSeconds(0.5f);
        ItIsOff();
        yield return new WaitForSeconds(1.5f);
        // Each cycle starts a fresh coroutine and stores it in cor, so stopping cor halts the
        // chain.
        cor = StartCoroutine(IsDangerousSwitcher());
    }

    void ItIsOn()
    {
        // Sound plays only when enabled on this instance, the hero is in the electric area, and
        // the camera still takes input or has the paper listener. The hazard turns on either way.
        if (PlaySound == true && TemporaryManager.Instance.IsAtElectricArea == true)
        {
            if (Camera.main.GetComponent<CameraInputListener>().enabled == true || Camera.main.GetComponent<CameraInputListenerPaper>())
            {
                SoundManager2D.Instance.PlayDangerousElectricThing();
            }
          
        }


                isDangerous = true;
                Particle1.enableEmission = true;
                Particle2.enableEmission = true;
                Particle3.enableEmission = true;
                Particle4.enableEmission = true;
        
       
    }

    void ItIsOff()
    {
        isDangerous = false;
        Particle1.enableEmission = false;
        Particle2.enableEmission = false;
        Particle3.enableEmission = false;
        Particle4.enableEmission = false;
    }

    void FAIL()
    {
        StopCoroutine(cor);
        foreach (GameObject ldet in LDET)
        {
            // Assumes every Shovel-tagged object carries this component; otherwise GetComponent
            // returns null and the call throws.
            ldet.GetComponent<DangerousElectricThing>().KillCoroutine();
        }
        SoundManager.Instance.PlayElectricWall(transform.position);
        Camera.main.GetComponent<CameraInputListener>().enabled = false;
        Igor_Y_Rot = hit.collider.gameObject.transform.rotation.eulerAngles.y;
        ShockedIgorManager.Instance.TranformPosition(new Vector3(hit.collider.gameObject.transform.position.x, hit.collider.gameObject.transform.position.y, hit.collider.gameObject.transform.position.z));
        GameObject.Find("ShockedIgor(Clone)").transform.rotation = Quaternion.Euler(0f, Igor_Y_Rot, 0f); 
        Camera.main.gameObject.AddComponent<CameraFailMovementElectricWall>();
        Destroy(hit.collider.gameObject);
    }

    public void KillCoroutine()
    {
        StopCoroutine(cor);
    }
}
