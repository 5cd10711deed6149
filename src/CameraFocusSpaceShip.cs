/*
 * Drives the camera for the spaceship intro. Update eases the camera to local (0,6,3) at a 45°
 * pitch. After 1s, RNR shows the hint and effects and allows Skip, which launches the level: it
 * enables movings, starts the music, adds SpaceShipMovement and a spaceship input listener, then
 * removes this component. Back toggles a pause that sets timeScale to 0 and opens the Esc menu. A
 * second press, unless the Esc canvas has escDisabled set, resumes the game, hides the confirm
 * buttons and clears every menu bool.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

public class CameraFocusSpaceShip : CameraDisableEnable
{
	bool canRNR;
	public bool pause;
	bool gotItDisabled;
	
	private EventSystem eventSys;

	void Start ()
	{
		// RNR's wait uses scaled time, so it makes no progress while paused.
		StartCoroutine (RNR ());

		eventSys = EventSystem.current;
	}
	
	void Update ()
	{
		// With timeScale 0, deltaTime is 0, so the camera stays still while paused.
		transform.localPosition = Vector3.Slerp (transform.localPosition, new Vector3 (0f, 6f, 3f), Time.deltaTime);
		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (45, 0, 0), Time.deltaTime);
		
		// gotItDisabled blocks Skip while the pause menu is open and for 0.1s after
		// CallEnableGotIt; canRNR blocks it until the hint shows.
		if (Input.GetButtonDown ("Skip") && !gotItDisabled && canRNR)
		{
			ROCKNROLL();
		}

		if (Input.GetButtonDown ("Back"))
		{
			GameObject g = GameObject.Find ("UI_Panels");

			if (!pause)
			{
				pause = true;
				gotItDisabled = true;

				Time.timeScale = 0;

				g.GetComponent<Animator>().SetBool ("UI_EscMenu", true);

				// Selects the menu's default button so keyboard or pad navigation starts there.
				eventSys.SetSelectedGameObject (GameObject.Find ("UI_Panels").GetComponent<EscCanvas>().EscReturnDefault);

				g.GetComponent<EscCanvas>().TriggerTrigger (GameObject.Find ("UI_Panels").GetComponent<EscCanvas>().EscReturnDefault);

				Camera.main.GetComponent<RandomInputListener>().PauseSpaceship();
			}
			
			else
			if (!g.GetComponent<EscCanvas>().escDisabled)
			{
				pause = false;
				gotItDisabled = false;

				Time.timeScale = 1;

				// Read before the bools are cleared below, so the pre-map song only returns when
				// the escape-plan panel was open.
				if (GameObject.Find ("UI_Panels").GetComponent<Animator>().GetBool("UI_EscapePlan"))
				{
					MusicManager.Instance.PlayMusic (EscCanvas.SongBeforeMap);
				}
				
				// Find sees only active objects, so the buttons are hidden only when the menu is
				// still active.
				if (GameObject.Find ("UI_EscMenu") != null)
				{
					Transform bTrans = GameObject.Find ("UI_EscMenu").transform.FindChild ("Buttons");

					bTrans.FindChild ("Button_Menu_Yes").gameObject.SetActive (false);
					bTrans.FindChild ("Button_Menu_No").gameObject.SetActive (false);
					bTrans.FindChild ("Button_Quit_Yes").gameObject.SetActive (false);
					bTrans.FindChild ("Button_Quit_No").gameObject.SetActive (false);
				}

				g.GetComponent<Animator>().SetBool ("UI_EscMenu", false);
				g.GetComponent<Animator>().SetBool ("UI_OptionsMenu", false);
				g.GetComponent<Animator>().SetBool ("UI_ControlsMenu", false);
				g.GetComponent<Animator>().SetBool ("UI_EscapePlan", false);

				Camera.main.GetComponent<RandomInputListener>().PlaySpaceship();
			}
		}
	}

	public void CallEnableGotIt ()
	{
		// Skip is re-enabled 0.1s of scaled time later, so the wait cannot end while timeScale is
		// 0.
		StartCoroutine (EnableGotItCor ());
	}
	
	IEnumerator EnableGotItCor ()
	{
		yield return new WaitForSeconds (0.1f);
		
		gotItDisabled = false;
	}
	
	IEnumerator RNR ()
	{
		yield return new WaitForSeconds (1);
		
		EnableCloseHint();
		EnableCameraEffects();
		
		canRNR = true;
	}
	
	void ROCKNROLL()
	{
		DisableCloseHint();
		DisableCameraEffects();

		GameObject.Find ("Movings").GetComponent<ActivateMovings>().EnableMovings();

		MusicManager.Instance.PlayMusic ("EPICSpaceship");
		
		GameObject.Find ("LaboratorySpaceship").GetComponent<AudioSource>().Stop();
		
		// Each Find here looks the ship up by name, so it must be active when Skip is pressed.
		GameObject.Find ("LaboratorySpaceship").gameObject.AddComponent<SpaceShipMovement>();
		GameObject.Find ("LaboratorySpaceship").GetComponentInChildren<Animator>().SetBool ("Spaceship_On", true);
		
		// The listener is added and started before this component removes itself; Destroy applies
		// at frame end, so nothing here runs again.
		gameObject.AddComponent<CameraInputListenerSpaceship>();
		GetComponent<CameraInputListenerSpaceship>().StartThisShit();
		Destroy (GetComponent<CameraFocusSpaceShip>());
	}

	/// <summary>
	/// Allows Skip before RNR's 1s wait ends, even though the hint and effects are not yet shown.
	/// </summary>
	public void CanRNRInstantly()
	{
		canRNR = true;
	}
}
