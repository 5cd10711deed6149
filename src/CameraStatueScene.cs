/*
 * Advances a statue cutscene one step per Up press, counted by cineNumber. Each of the first three
 * steps shows a text label, swaps a statue mesh for its second version, lights its spotlight and
 * places gun smoke at the statue. The third step also enables the cinematic, noise-and-scratches
 * and grayscale effects. The fourth press loads the next scene in build order.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraStatueScene : MonoBehaviour {

    int cineNumber;

    void Update () {
        if (Input.GetButtonDown("Up")) {
            if (cineNumber == 0) {
                GameObject.Find("Text2 (1)").GetComponent<Text>().enabled=true;
                GameObject.Find("FirstUniqueStatueMesh").GetComponent<MeshRenderer>().enabled = false;
                GameObject.Find("FirstUniqueStatueMesh2").GetComponent<MeshRenderer>().enabled = true;
                GameObject.Find("FirstSpotlight").GetComponent<Light>().enabled= true;
                // The smoke uses the first mesh's transform, which stays in place after its
                // renderer is hidden; the 270-degree X rotation orients the smoke.
                GunSmokeManager.Instance.TranformPosition(GameObject.Find("FirstUniqueStatueMesh").transform.position, Quaternion.Euler(270, 0, 0));
                cineNumber++;
            } else if (cineNumber == 1) {
                GameObject.Find("Text2 (2)").GetComponent<Text>().enabled = true;
                GameObject.Find("SecondUniqueStatueMesh").GetComponent<MeshRenderer>().enabled = false;
                GameObject.Find("SecondUniqueStatueMesh2").GetComponent<MeshRenderer>().enabled = true;
                GameObject.Find("SecondSpotlight").GetComponent<Light>().enabled = true;
                GunSmokeManager.Instance.TranformPosition(GameObject.Find("SecondUniqueStatueMesh").transform.position, Quaternion.Euler(270, 0, 0));
                cineNumber++;
            } else if (cineNumber == 2) {
                GameObject.Find("Text2 (3)").GetComponent<Text>().enabled = true;
                GetComponent<CameraCinematicEffect>().enabled = true;
                Camera.main.GetComponentInChildren<UnityStandardAssets.ImageEffects.NoiseAndScratches>().enabled = true;
                Camera.main.GetComponentInChildren<UnityStandardAssets.ImageEffects.Grayscale>().enabled = true;
                GameObject.Find("ThirdUniqueStatueMesh").GetComponent<MeshRenderer>().enabled = false;
                GameObject.Find("ThirdUniqueStatueMesh2").GetComponent<MeshRenderer>().enabled = true;
                GameObject.Find("ThirdSpotlight").GetComponent<Light>().enabled = true;
                GunSmokeManager.Instance.TranformPosition(GameObject.Find("ThirdUniqueStatueMesh").transform.position, Quaternion.Euler(270, 0, 0));
                cineNumber++;
            } else if (cineNumber == 3) {
                // loadedLevel + 1 is the next build index; if this is the last scene in the build
                // there is no such level.
                Application.LoadLevel(Application.loadedLevel + 1);
            }
        }
    }
}
