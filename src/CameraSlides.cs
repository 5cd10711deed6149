/*
 * Shows a full-screen slideshow: OnGUI draws a box with the current texture over the whole screen
 * every GUI pass. Up switches from Calrivel to STATUS, and a second Up loads "Master Level 4".
 * Skip and ZoomMode switch the music to the "SoftSpikeWall" and "Empty" tracks.
 */
using UnityEngine;

public class CameraSlides : MonoBehaviour {

    public Texture2D Calrivel;
    public Texture2D STATUS;

    // Use this for initialization
    void Start() {
        BackgroundStyle.normal.background = Calrivel;
    }

    /// <summary>
    /// Shared by Start and Update, so changing its background changes what OnGUI draws next.
    /// </summary>
    private GUIStyle BackgroundStyle = new GUIStyle();

    void OnGUI() {
        GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, BackgroundStyle);
    }

    int cineNumber;

    // Update is called once per frame
    void Update() {
        if (Input.GetButtonDown("Up")) {
            if (cineNumber == 0) {
                BackgroundStyle.normal.background = STATUS;
                cineNumber++;
            } else if (cineNumber == 1) {
                Application.LoadLevel("Master Level 4");
            }
        } else if (Input.GetButtonDown("Skip")) {
            MusicManager.Instance.PlayMusic("SoftSpikeWall");
        } else if (Input.GetButtonDown("ZoomMode")) {
            MusicManager.Instance.PlayMusic("Empty");
        }
    }
}
