using UnityEngine;

public class CameraCinematicEffect : MonoBehaviour
{
	public Texture2D BackgroundTexture;							// Cinematic background texture variable

	GUIStyle BackgroundStyle = new GUIStyle();						// Unity interface style class

	void Start()
	{
		// Assigned once at start, so changing BackgroundTexture later does not update the drawn
		// background.
		BackgroundStyle.normal.background = BackgroundTexture;		// Loading background texture
	}

	void OnGUI()
	{
		// The rect is rebuilt on every GUI event, so it keeps covering the screen after a resize.
		GUI.Box(new Rect(0,0,Screen.width,Screen.height),string.Empty,BackgroundStyle);	// Place background texture
	}
}
