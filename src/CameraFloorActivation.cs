/*
 * Turns a set of flags into a camera command. When LookAtStuff runs, focusOn together with at most
 * one of the five target flags picks which CameraInputListenerFree focus method gets the point
 * (focusX, focusY, focusZ). Any other combination sends the camera back to the hero, but only if a
 * focus is active. The listener's focusActivated flag is the shared state: a focus starts only
 * while it is false and sets it true, and only the return-to-hero branch clears it.
 */
using UnityEngine;

public class CameraFloorActivation : MonoBehaviour 
{
	public bool focusOn;
	public bool focusOnGoodbye;
	public bool focusOnCrow;
	public bool focusOnFlead;
	public bool focusOnSign;
	public bool focusOnGraveyardSign;
	
	//Position of Camera focus
	public float focusX;
	public float focusY;
	public float focusZ;
	

	public void LookAtStuff()
	{
		//Whichever of these that are true is what we will look at.
		if(focusOn && !focusOnGoodbye && !focusOnCrow && !focusOnFlead && !focusOnSign && !focusOnGraveyardSign)
		{
			// A focus that is already active is not replaced, so a second focus request keeps the
			// current target until the return-to-hero branch runs.
			if(!GameObject.Find("Main Camera").GetComponent<CameraInputListenerFree>().focusActivated)
			{
				GameObject.Find("Main Camera").GetComponent<CameraInputListenerFree>().FocusCameraToStatue(focusX, focusY, focusZ);
				GameObject.Find("Main Camera").GetComponent<CameraInputListenerFree>().focusActivated = true;
			}
		}
		else if(focusOn && focusOnGoodbye && !focusOnCrow && !focusOnFlead && !focusOnSign && !focusOnGraveyardSign)
		{
			if(!GameObject.Find("Main Camera").GetComponent<CameraInputListenerFree>().focusActivated)
			{
				GameObject.Find("Main Camera").GetComponent<CameraInputListenerFree>().FocusCameraToGoodbye(focusX, focusY, focusZ);
				GameObject.Find("Main Camera").GetComponent<CameraInputListenerFree>().focusActivated = true;
			}
		}
		else if(focusOn && !focusOnGoodbye && focusOnCrow && !focusOnFlead && !focusOnSign && !focusOnGraveyardSign)
		{
			if(!GameObject.Find("Main Camera").GetComponent<CameraInputListenerFree>().focusActivated)
			{
				GameObject.Find("Main Camera").GetComponent<CameraInputListenerFree>().FocusCameraToCrow(focusX, focusY, focusZ);
				GameObject.Find("Main Camera").GetComponent<CameraInputListenerFree>().focusActivated = true;
			}
		}
		else if(focusOn && !focusOnGoodbye && !focusOnCrow && focusOnFlead && !focusOnSign && !focusOnGraveyardSign)
		{
			if(!GameObject.Find("Main Camera").GetComponent<CameraInputListenerFree>().focusActivated)
			{
				GameObject.Find("Main Camera").GetComponent<CameraInputListenerFree>().FocusCameraToFlead(focusX, focusY, focusZ);
				GameObject.Find("Main Camera").GetComponent<CameraInputListenerFree>().focusActivated = true;
				// Only the Flead branch also plays a sound, placed at the object named "Beanie".
				// Because focusActivated blocks re-entry, it plays once per focus.
				SoundManager.Instance.PlayGoodbye(GameObject.Find("Beanie").transform.position);
			}
			
		}
		else if(focusOn && !focusOnGoodbye && !focusOnCrow && !focusOnFlead && focusOnSign && !focusOnGraveyardSign)
		{
			if(!GameObject.Find("Main Camera").GetComponent<CameraInputListenerFree>().focusActivated)
			{
				GameObject.Find("Main Camera").GetComponent<CameraInputListenerFree>().FocusCameraToSign(focusX, focusY, focusZ);
				GameObject.Find("Main Camera").GetComponent<CameraInputListenerFree>().focusActivated = true;
			}
		}
		else if(focusOn && !focusOnGoodbye && !focusOnCrow && !focusOnFlead && !focusOnSign && focusOnGraveyardSign)
		{
			if(!GameObject.Find("Main Camera").GetComponent<CameraInputListenerFree>().focusActivated)
			{
				GameObject.Find("Main Camera").GetComponent<CameraInputListenerFree>().FocusCameraToGraveyardSign(focusX, focusY, focusZ);
				GameObject.Find("Main Camera").GetComponent<CameraInputListenerFree>().focusActivated = true;
			}
		}
		//Go Back to hero
		else if(GameObject.Find("Main Camera").GetComponent<CameraInputListenerFree>().focusActivated)
		{
			// Reached when focusOn is false or when two or more target flags are set at once. For
			// example, focusOn with both focusOnCrow and focusOnSign true matches no branch above
			// and ends here.
			GameObject.Find("Main Camera").GetComponent<CameraInputListenerFree>().FocusCameraToHeroSmoothly();
			GameObject.Find("Main Camera").GetComponent<CameraInputListenerFree>().focusActivated = false;
		}
	}

}
