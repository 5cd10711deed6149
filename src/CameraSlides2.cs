/*
 * Shows the AWESOME texture full screen; the first Up press plays the shotgun sound at the camera,
 * switches music to "Empty" and swaps to Calrivel. Later presses do nothing, since cineNumber
 * stays 1.
 */
using UnityEngine;

public class CameraSlides2 : MonoBehaviour {

    public Texture2D Calrivel;
    public Texture2D AWESOME;

    // Use this for initialization
    void Start() {
        BackgroundStyle.normal.background = AWESOME;
    }

    private GUIStyle BackgroundStyle = new GUIStyle();

    void OnGUI() {
        GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, BackgroundStyle);
    }

    int cineNumber;

    // Update is called once per frame
    void Update() {
        if (Input.GetButtonDown("Up")&& cineNumber == 0) {
		OfficerSoundManager.Instance.PlayShotgun(transform.position);
		MusicManager.Instance.PlayMusic("Empty");
		BackgroundStyle.normal.background = Calrivel;
		cineNumber++;
        }
    }
}
