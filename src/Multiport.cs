/*
 * Every frame, picks which exit object the teleporter leads to from its blue, red and yellow
 * flags. It also pushes the matching layer name and camera Y lock into the NewLayerCoordinates
 * component on the same object and fires an animator trigger for the colour. The flags are public
 * and are flipped from outside, so a change shows up on the next Update. PlayTeleportSound picks
 * one of three clips at random.
 */
using UnityEngine;

/// <summary>
/// Maps the eight combinations of the three colour flags to seven exits, the way light colours mix:
/// blue and red give purple, red and yellow orange, blue and yellow green.
/// </summary>
public class Multiport : MonoBehaviour
{

		//AUDIO

		public AudioClip TeleportSound;
		public AudioClip TeleportSound2;
		public AudioClip TeleportSound3;

		public AudioSource Source;
		private float teleportSoundVolume = 0.4f;
		private float teleportSoundEnemyVolume = 0.4f;

		//OTHER
		public GameObject Exit;
		public GameObject RedExit;
		public GameObject BlueExit;
		public GameObject YellowExit;
		public GameObject PurpleExit;
		public GameObject GreenExit;
		public GameObject OrangeExit;
		public GameObject WhiteExit;
		public bool blue;
		public bool red;
		public bool yellow;


		/// <summary>
		/// The branches cover all eight flag combinations, so Exit is reassigned every frame. No
		/// flag set and all three set both give WhiteExit, Layer1, a Y lock of 12 and the
		/// MultiportBlack trigger. Red and green share Layer24 with the lower camera lock of 9.
		/// </summary>
		void Update ()
		{
				if (!blue && !red && !yellow) {

						Exit = WhiteExit;
						// GetComponent is looked up again on each line rather than cached, so
						// NewLayerCoordinates and Animator must sit on this same object for these
						// calls to reach them.
						gameObject.GetComponent<NewLayerCoordinates> ().NewLayer = "Layer1";
						gameObject.GetComponent<NewLayerCoordinates> ().CameraLockedY = 12.00f;
						// SetTrigger runs every frame while the flags stay the same, so the
						// trigger is set again on each frame rather than only when a flag changes.
						GetComponent<Animator> ().SetTrigger ("MultiportBlack");

				} else if (blue && !red && !yellow) {

						Exit = BlueExit;
						gameObject.GetComponent<NewLayerCoordinates> ().NewLayer = "Layer34";
						gameObject.GetComponent<NewLayerCoordinates> ().CameraLockedY = 12.00f;
						GetComponent<Animator> ().SetTrigger ("MultiportBlue");

				} else if (!blue && red && !yellow) {
			
						Exit = RedExit;
						gameObject.GetComponent<NewLayerCoordinates> ().NewLayer = "Layer24";
						gameObject.GetComponent<NewLayerCoordinates> ().CameraLockedY = 9.00f;
						GetComponent<Animator> ().SetTrigger ("MultiportRed");

				}else if (!blue && !red && yellow) {
			
						Exit = YellowExit;
						gameObject.GetComponent<NewLayerCoordinates> ().NewLayer = "Layer1";
						gameObject.GetComponent<NewLayerCoordinates> ().CameraLockedY = 12.00f;
						GetComponent<Animator> ().SetTrigger ("MultiportYellow");

				}else if (blue && red && !yellow) {
			
						Exit = PurpleExit;
						gameObject.GetComponent<NewLayerCoordinates> ().NewLayer = "Layer1";
						gameObject.GetComponent<NewLayerCoordinates> ().CameraLockedY = 12.00f;
						GetComponent<Animator> ().SetTrigger ("MultiportPurple");

				}else if (!blue && red && yellow) {
			
						Exit = OrangeExit;
						gameObject.GetComponent<NewLayerCoordinates> ().NewLayer = "Layer36";
						gameObject.GetComponent<NewLayerCoordinates> ().CameraLockedY = 12.00f;
						GetComponent<Animator> ().SetTrigger ("MultiportOrange");

				}else if (blue && !red && yellow) {
			
						Exit = GreenExit;
						gameObject.GetComponent<NewLayerCoordinates> ().NewLayer = "Layer24";
						gameObject.GetComponent<NewLayerCoordinates> ().CameraLockedY = 9.00f;
						GetComponent<Animator> ().SetTrigger ("MultiportGreen");

				}else if (blue && red && yellow) {
			
						Exit = WhiteExit;
						gameObject.GetComponent<NewLayerCoordinates> ().NewLayer = "Layer1";
						gameObject.GetComponent<NewLayerCoordinates> ().CameraLockedY = 12.00f;
						GetComponent<Animator> ().SetTrigger ("MultiportBlack");
			
				} 
				

		}

    //MONO AUDIO
    public void PlayTeleportSound()
    {

		// Random.Range with int bounds never returns 4, so r is 1, 2 or 3. The volume is 0.4 times
		// MASTERSFXVolume, for example 0.4 at a master of 1 and 0.2 at 0.5.
		int r = Random.Range (1, 4);

		if (r == 1) {
			Source.PlayOneShot (TeleportSound, teleportSoundVolume * GameManager.Instance.MASTERSFXVolume);
		} else if (r == 2) {
			Source.PlayOneShot (TeleportSound2, teleportSoundVolume * GameManager.Instance.MASTERSFXVolume);
		} else {
			Source.PlayOneShot (TeleportSound3, teleportSoundVolume * GameManager.Instance.MASTERSFXVolume);
		}

    }
}
