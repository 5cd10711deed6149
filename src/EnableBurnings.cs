/*
 * Ignites a row of fire objects in timed steps while raising the camera bloom; other code starts
 * it through LetItBurn.
 */
using UnityEngine;
using System.Collections;


public class EnableBurnings : MonoBehaviour
{
    public GameObject Burning1;
    public GameObject Burning2;
    public GameObject Burning3;
    public GameObject Burning4;
    public GameObject Burning5;
    public GameObject Burning6;
    public GameObject Burning7;

    UnityStandardAssets.ImageEffects.Bloom blumei;

    public void LetItBurn()
    {
        blumei = GameObject.Find("ChildCamera").GetComponent<UnityStandardAssets.ImageEffects.Bloom>();
        StartCoroutine(Burn());
    }

    IEnumerator Burn()
    {
        // Timeline from the call: fires appear at 0, 0.5, 0.75, 1.25, 1.5 and 2 s, and bloom steps
        // through 1, 1.5, 2 and 3 from the third fire on.
        Burning1.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        Burning2.SetActive(true);
        yield return new WaitForSeconds(0.25f);
        blumei.bloomIntensity = 1f;
        Burning3.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        blumei.bloomIntensity = 1.5f;
        Burning4.SetActive(true);
        yield return new WaitForSeconds(0.25f);
        blumei.bloomIntensity = 2f;
        Burning5.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        blumei.bloomIntensity = 3f;
        Burning7.SetActive(true);
    }
}
