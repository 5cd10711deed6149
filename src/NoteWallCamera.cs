/*
 * Runs a camera view over a wall of sixteen note positions. StartNotes sets up the view: it plays
 * MenuMusic, mutes a device sound, hides the hero mesh, light, child camera, office table, the
 * renderers under Helmet and the worn hat's particles, and builds a doesNoteExist list whose last
 * entry follows RN16Collected. Update eases the camera toward whereWeGoing and handles Right,
 * Left, Up, Down and Skip; Skip calls EndNotes, which undoes StartNotes and disables this
 * component. StartNotes must run before Update, because Update indexes doesNoteExist.
 */
using UnityEngine;
using System.Collections.Generic;

public class NoteWallCamera : CameraDisableEnable
{
	public Vector3[] noteLocation = new Vector3 [16];

	public bool needToKnowInfo;

	public Vector3 zoomAmount;

	private Transform helmet;
	
	private List <bool> doesNoteExist;
	int i;

	private GameObject officeTable;
	private GameObject officeTableStatue;

	private GameObject TVParticles;
	private GameObject HardHatHalo;
	private GameObject HardHatParticles;
	private GameObject PopeParticles;
	private GameObject PopeParticles2;
	private GameObject PopeParticles3;
	private GameObject PopeLight;
 
	private bool zoomed;

	private Vector3 whereWeGoing = new Vector3();

	int savedI;

	public void StartNotes()
	{
		MusicManager.Instance.PlayMusic("MenuMusic");
		GameObject.Find("masterdevice_ani").GetComponent<MasterDeviceSound>().Mute();

		zoomed = false;
		GameObject.Find("ExtraBlackMesh").GetComponent<MeshRenderer>().enabled = true;

		// The list indices match noteLocation: entries 0 to 14 are always true, and index 15
		// depends on RN16Collected.
		doesNoteExist = new List<bool>();

		doesNoteExist.Add(true);
		doesNoteExist.Add(true);
		doesNoteExist.Add(true);
		doesNoteExist.Add(true);

		doesNoteExist.Add(true);
		doesNoteExist.Add(true);
		doesNoteExist.Add(true);
		doesNoteExist.Add(true);

		doesNoteExist.Add(true);
		doesNoteExist.Add(true);
		doesNoteExist.Add(true);
		doesNoteExist.Add(true);

		doesNoteExist.Add(true);
		doesNoteExist.Add(true);
		doesNoteExist.Add(true);

		if(GameManager.Instance.RN16Collected)
			doesNoteExist.Add(true);
		else
			doesNoteExist.Add(false);

		SoundManager2D.Instance.PlayWatchPainting();
		EnableCloseHint();
		EnableZoomEffects();
		GameObject.Find("HeroMesh").GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;
		// Turns the hero to facing 1 with no use animation; the arguments go straight to Spinner.
		GameObject.Find("Hero").GetComponent<Spinner>().spinToSpin(1, false);

		GameObject.Find("HeroLight").GetComponent<Light>().enabled = false;
		officeTable = GameObject.Find("GalleryOfficeTableToDisapear");
		officeTable.SetActive(false);

		GameObject.Find("ChildCamera").GetComponent<Camera>().enabled = false;

		// i is not reset here, so reopening the wall starts at the note last viewed.
		whereWeGoing = noteLocation[i];

		helmet = GameObject.Find("Helmet").transform;
		foreach(Transform hat in helmet)
		{
			if(hat.GetComponent<MeshRenderer>() != null)
			{
				hat.GetComponent<MeshRenderer>().enabled = false;	
			}
			
			HatVanisher(hat);
		}
		VanishHatParticles();
	}
	
	void Update () 
	{
		// At 60 fps the factors 9 and 6 close about 15% of the remaining rotation and 10% of the
		// remaining distance each frame.
		transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.Euler(0, 0, 0), 9  * Time.deltaTime);
		transform.position = Vector3.Slerp(transform.position, whereWeGoing, 6 * Time.deltaTime);
	
		// savedI lets a Right or Left press that finds no existing note return to the note it
		// started from.
		savedI = i;

		if(Input.GetButtonDown ("Right"))
		{
			// The loop skips missing notes while needToKnowInfo stays true; it is cleared when a
			// note is found or the end is reached, then set true again below. Example: at i=14
			// with note 15 missing, the first pass moves i to 15 and finds it false. The next pass
			// hits the else branch and restores i to 14.
			do
			{
				if(i < 15)
				{
					i++;
					if (doesNoteExist[i])
					{
						whereWeGoing = noteLocation[i];
						
						zoomed = false;
						needToKnowInfo = false;
						ShowZoomEffects ();
					}
				}
				else
				{
					i = savedI;
					needToKnowInfo = false;
				}
				
			}
			while(needToKnowInfo);
			needToKnowInfo = true;
		}
		else if(Input.GetButtonDown ("Left"))
		{
			do
			{
				if(i > 0)
				{
					i--;
					if (doesNoteExist[i])
					{
						whereWeGoing = noteLocation[i];
						
						zoomed = false;
						needToKnowInfo = false;
						ShowZoomEffects ();
					}
					
				}
				else
				{
					needToKnowInfo = false;
					i = savedI;
				}
				
			}
			while(needToKnowInfo);
			needToKnowInfo = true;
		}
		else if(Input.GetButtonDown ("Up"))
		{	
			if(!zoomed)
			{
				// zoomed keeps the offset from being added twice. A note change sets it to false
				// because whereWeGoing is replaced by the unzoomed location.
				whereWeGoing = whereWeGoing + zoomAmount;
				zoomed = true;
				// Only notes 5 and 11 hide the zoom effects when zoomed in, while zooming out
				// shows them for every note.
				if (i == 5 || i == 11)
				{
					HideZoomEffects();
				}
			}
		}
		else if(Input.GetButtonDown ("Down"))
		{	
			if(zoomed )
			{
				whereWeGoing = whereWeGoing - zoomAmount;
				zoomed = false;
				ShowZoomEffects ();
			}
		}
		else if(Input.GetButtonDown ("Skip"))
		{
			EndNotes();
		}
	}


	private void EndNotes()
	{
		MusicManager.Instance.PlayMusic("Empty");
		GameObject.Find("masterdevice_ani").GetComponent<MasterDeviceSound>().UnMute();
		GameObject.Find("ExtraBlackMesh").GetComponent<MeshRenderer>().enabled = false;

		SoundManager2D.Instance.PlayUnWatchPainting();
		GameObject.Find ("HeroMesh").GetComponentInChildren<SkinnedMeshRenderer>().enabled = true;
		DisableCloseHint();
		DisableZoomEffects();

		GameObject.Find("ChildCamera").GetComponent<Camera>().enabled = true;
		GameObject.Find("HeroLight").GetComponent<Light>().enabled = true;

		officeTable.SetActive(true);
		
		// Resets the rotation to 60 degrees about X before control returns to
		// CameraInputListenerRoom.
		transform.rotation = Quaternion.Euler(60, 0, 0);

		GetComponent<CameraInputListenerRoom>().enabled = true;
		GetComponent<CameraInputListenerRoom>().FocusCameraToHeroInstantly();

		foreach(Transform hat in helmet)
		{
			if(hat.GetComponent<MeshRenderer>() != null)
			{
				hat.GetComponent<MeshRenderer>().enabled = true;	
			}
			HatShop(hat);
		}

		// This reuses the objects cached by VanishHatParticles, so the worn-hat flags must match
		// the ones that were set when StartNotes ran.
		UnVanishHatParticles();
		GetComponent<NoteWallCamera>().enabled = false;
    }




	
	private void HatVanisher(Transform hat)
	{
		foreach(Transform child in hat)
		{
			if(child.GetComponent<MeshRenderer>() != null)
			{
				child.GetComponent<MeshRenderer>().enabled = false;
			}
			HatVanisher(child);
		}
	}
	
	
	private void HatShop(Transform hat)
	{
		foreach(Transform child in hat)
		{
			if(child.GetComponent<MeshRenderer>() != null)
			{
				child.GetComponent<MeshRenderer>().enabled = true;
			}
			HatShop(child);
		}
	}







	/// <summary>
	/// Only the first matching hat flag is handled, in the order 03, 04, 07. GameObject.Find
	/// returns only active objects, so the references are kept here for re-enabling.
	/// </summary>
	private void VanishHatParticles()
	{
		if(GameManager.Instance.WearingHat03)
		{
			TVParticles = GameObject.Find("TVElectricityParticle");
			TVParticles.SetActive(false);
		}
		else if(GameManager.Instance.WearingHat04)
		{
			HardHatHalo = GameObject.Find("HardHatHalo");
			HardHatParticles = GameObject.Find("HardHatParticles");
			HardHatHalo.SetActive(false);
			HardHatParticles.SetActive(false);
		}
		else if(GameManager.Instance.WearingHat07)
		{
			PopeParticles = GameObject.Find("PopePS");
			PopeParticles2 = GameObject.Find("PopePS2");
			PopeParticles3 = GameObject.Find("PopePS3");
			PopeLight = GameObject.Find("PopePL");
			PopeParticles.SetActive(false);
			PopeParticles2.SetActive(false);
			PopeParticles3.SetActive(false);
			PopeLight.SetActive(false);
		}
	}

	private void UnVanishHatParticles()
	{
		if(GameManager.Instance.WearingHat03)
		{
			TVParticles.SetActive(true);
		}
		else if(GameManager.Instance.WearingHat04)
		{
			HardHatHalo.SetActive(true);
			HardHatParticles.SetActive(true);
		}
		else if(GameManager.Instance.WearingHat07)
		{
			PopeParticles.SetActive(true);
			PopeParticles2.SetActive(true);
			PopeParticles3.SetActive(true);
			PopeLight.SetActive(true);
		}
	}
	
}
