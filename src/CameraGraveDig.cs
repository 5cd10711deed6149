/*
 * Drives the camera and scene events when the hero digs one of four graves. StartIt picks camera
 * targets from GraveNumber and the hero's position. It then compares GraveNumber with the grave
 * order stored in TemporaryManager. A match calls DigGrave and starts BackToTop; a mismatch calls
 * DarknessSwallows and starts KilledByDeath. Update then eases the camera toward the chosen target
 * each frame until cannotMoveCamera is set, and the Skip button either hands the camera back to
 * CameraInputListenerFree (right grave) or reloads the level (wrong grave).
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// EnableCameraEffects, DisableCameraEffects, EnableCloseHint and DisableCloseHint are called
/// unqualified and not declared here, so they come from the CameraDisableEnable base.
/// </summary>
public class CameraGraveDig : CameraDisableEnable
{
	/// <summary>
	/// The UI_Canvas Animator, looked up at the end of StartIt. KilledByDeath reads it only after
	/// several yields, so it is assigned by the time the fade is triggered.
	/// </summary>
	Animator anim;

	/// <summary>
	/// This 45 degree tilt is the target rotation in Update for a right grave and for a wrong grave
	/// before the camera turns to Igor.
	/// </summary>
	Quaternion desiredRotation = Quaternion.Euler( 45, 0, 0);
	Quaternion desiredRotationDEATH = Quaternion.Euler( 90, 0, 0);
	/// <summary>
	/// Set in every branch of StartIt's grave selection, together with desiredPositionDEATHIgor, so
	/// Update's Igor branch always has a target.
	/// </summary>
	Quaternion desiredRotationDEATHIgor;

	/// <summary>
	/// Set only by DigGrave. It chooses Update's easing branch and decides whether Skip restores
	/// the camera or reloads the level.
	/// </summary>
	bool rightGraveDigged;

	/// <summary>
	/// Values 1 to 3 are matched explicitly. Any other value takes the grave 4 path in StartIt,
	/// DigGrave and BackToTop, while DarknessSwallows and KilledByDeath act only on exactly 4.
	/// </summary>
	public int GraveNumber;

	Vector3 desiredPosition;
	Vector3 desiredPositionDEATH;
	Vector3 desiredPositionDEATHIgor;
	/// <summary>
	/// Set as the last step of StartIt; until then Update does nothing.
	/// </summary>
	bool started;

	/// <summary>
	/// Set when the player skips a right-grave sequence. It stops Update's easing and Skip
	/// handling, and it makes BackToTop leave out the hero and camera restore that the skip already
	/// did.
	/// </summary>
	bool cannotMoveCamera;

	/// <summary>
	/// Set by KilledByDeath 1.5 seconds in, switching Update from desiredPosition to the Igor
	/// target.
	/// </summary>
	bool FocusDEATHIgor;

	/// <summary>
	/// Nothing in this class calls StartIt, so another script must call it once to begin the
	/// sequence.
	/// </summary>
	public void StartIt()
	{
		if( GraveNumber == 1 ) 
		{
			// The grave camera x values are -15, -9, -3 and 3, six units apart; height 8 and z -2
			// are shared by all graves.
			desiredPosition = new Vector3( -15, 8, -2 );
			desiredPositionDEATH = new Vector3( -15, 12, 4 );
			// Hero z above 9 puts the Igor camera at (-17,6,0) facing yaw 15. Otherwise it goes to
			// (-11,6,6) facing yaw 255.
			if( GameObject.Find("Hero").transform.position.z > 9 ) 
			{
				desiredPositionDEATHIgor = new Vector3( -17, 6, 0 );
				desiredRotationDEATHIgor = Quaternion.Euler( 45, 15, 0);
			}
			else 
			{
				desiredPositionDEATHIgor = new Vector3( -11, 6, 6 );
				desiredRotationDEATHIgor = Quaternion.Euler( 45, 255, 0);
			}
		}
		else if( GraveNumber == 2 ) 
		{
			desiredPosition = new Vector3( -9, 8, -2 );
			desiredPositionDEATH = new Vector3( -9, 12, 4 );
			if( GameObject.Find("Hero").transform.position.z > 9 ) 
			{
				// With the hero past z 9, x -14 gives yaw 345 and x -12 gives yaw 15. An x of
				// exactly -13 fails both tests and falls to the same spot as the z 9 or below
				// case.
				if( GameObject.Find("Hero").transform.position.x < -13 ) 
				{
					desiredPositionDEATHIgor = new Vector3( -7, 6, 0 );
					desiredRotationDEATHIgor = Quaternion.Euler( 45, 345, 0);
				}
				else if( GameObject.Find("Hero").transform.position.x > -13 )
				{
					desiredPositionDEATHIgor = new Vector3( -11, 6, 0 );
					desiredRotationDEATHIgor = Quaternion.Euler( 45, 15, 0);
				}
				else
				{
					desiredPositionDEATHIgor = new Vector3( -5, 6, 6 );
					desiredRotationDEATHIgor = Quaternion.Euler( 45, 255, 0);
				}
			}
			else 
			{
				desiredPositionDEATHIgor = new Vector3( -5, 6, 6 );
				desiredRotationDEATHIgor = Quaternion.Euler( 45, 255, 0);
			}
		}
		else if( GraveNumber == 3 ) 
		{
			desiredPosition = new Vector3( -3, 8, -2 );
			desiredPositionDEATH = new Vector3( -3, 12, 4 );
			if( GameObject.Find("Hero").transform.position.z > 9 ) 
			{
				// This uses the same three-way split as grave 2, pivoting on x -7 instead of -13.
				if( GameObject.Find("Hero").transform.position.x < -7 ) 
				{
					desiredPositionDEATHIgor = new Vector3( -1, 6, 0 );
					desiredRotationDEATHIgor = Quaternion.Euler( 45, 345, 0);	
				}
				else if( GameObject.Find("Hero").transform.position.x > -7 )
				{
					desiredPositionDEATHIgor = new Vector3( -5, 6, 0 );
					desiredRotationDEATHIgor = Quaternion.Euler( 45, 15, 0);
				}
				else
				{
					desiredPositionDEATHIgor = new Vector3( 1, 6, 6 );
					desiredRotationDEATHIgor = Quaternion.Euler( 45, 255, 0);
				}
			}
			else 
			{
				desiredPositionDEATHIgor = new Vector3( 1, 6, 6 );
				desiredRotationDEATHIgor = Quaternion.Euler( 45, 255, 0);
			}
		}
		else 
		{
			desiredPosition = new Vector3( 3, 8, -2 );
			desiredPositionDEATH = new Vector3( 3, 12, 4 );
			if( GameObject.Find("Hero").transform.position.z > 9 ) 
			{
				desiredPositionDEATHIgor = new Vector3( 5, 6, 0 );
				desiredRotationDEATHIgor = Quaternion.Euler( 45, 345, 0);
			}
			else 
			{
				desiredPositionDEATHIgor = new Vector3( 7, 6, 6 );
				desiredRotationDEATHIgor = Quaternion.Euler( 45, 255, 0);
			}
		}

		//IF WE ARE AT THE START
		if( TemporaryManager.Instance.FirstGraveDigged == false ) 
		{
			//THIS IS THE RIGHT GRAVE
			if( GraveNumber == TemporaryManager.Instance.FirstGrave )
			{
				//TURN STATUE
				GameObject.Find("sTATUES").GetComponent<Animator>().SetBool( "ShowLeft", true );
				
				//RUN CAMERA MOVE
				DigGrave();						
				
				//AND MARK THE FIRST GRAVE AS DUG
				TemporaryManager.Instance.FirstGraveDigged = true;
				// This flag is cleared after every correct dig, here and for the second and third
				// graves.
				TemporaryManager.Instance.talkedToStatue = false;
			
				//RUN RIGHT GRAVE END SEQUENCE
				StartCoroutine( BackToTop() );
			}
			//THIS IS THE WRONG GRAVE
			else 
			{
				//RUN DEATH CAMERA MOVE				
				DarknessSwallows();

				//RUN WRONG GRAVE END SEQUENCE
				StartCoroutine( KilledByDeath() );
			}
		}
		//IF THE FIRST GRAVE IS ALREADY DUG
		else if( TemporaryManager.Instance.FirstGraveDigged == true )
		{
			//IF WE ARE AT THE SECOND GRAVE
			if( TemporaryManager.Instance.SecondGraveDigged == false ) 
			{
				//IF THE SECOND GRAVE IS THE RIGHT GRAVE
				if( GraveNumber == TemporaryManager.Instance.SecondGrave )
				{
					//TURN STATUE
					GameObject.Find("sTATUES").GetComponent<Animator>().SetBool( "ShowFront", true );
					
					//RUN CAMERA MOVE
					DigGrave();				
					
					//AND MARK THE SECOND GRAVE AS DUG
					TemporaryManager.Instance.SecondGraveDigged = true;
					TemporaryManager.Instance.talkedToStatue = false;
				
					//RUN RIGHT GRAVE END SEQUENCE
					StartCoroutine( BackToTop() );
				}
				//THIS IS THE WRONG GRAVE
				else
				{
					// On a wrong second grave, the ShowLeft pose set by the first correct dig is
					// switched off before the death sequence.
					GameObject.Find("sTATUES").GetComponent<Animator>().SetBool( "ShowLeft", false );
					
					//RUN DEATH CAMERA MOVE				
					DarknessSwallows();
					
					//RUN WRONG GRAVE END SEQUENCE
					StartCoroutine( KilledByDeath() );
				}
			}
			//IF THE SECOND GRAVE IS ALREADY DUG
			else if( TemporaryManager.Instance.SecondGraveDigged == true )
			{
				//IF WE ARE AT THE THIRD GRAVE
				if( TemporaryManager.Instance.ThirdGraveDigged == false ) 
				{
					//IF THE THIRD GRAVE IS THE RIGHT GRAVE (only when the other grave is visited)
					if( GraveNumber == TemporaryManager.Instance.ThirdGrave && GameObject.Find("GraveyardManager").GetComponent<GraveyardStart>().VisitedStevesGrave ) 
					{
						//TURN STATUE
						GameObject.Find("sTATUES").GetComponent<Animator>().SetBool( "ShowRight", true );
						
						//RUN CAMERA MOVE
						DigGrave();					
						
						//AND MARK THE THIRD GRAVE AS DUG
						TemporaryManager.Instance.ThirdGraveDigged = true;
						TemporaryManager.Instance.talkedToStatue = false;					
						
						//RUN RIGHT GRAVE END SEQUENCE
						StartCoroutine( BackToTop() );
					}
					//THIS IS THE WRONG GRAVE
					else
					{
						// This branch is also reached when GraveNumber equals ThirdGrave but the
						// GraveyardStart flag on GraveyardManager is false. It clears the
						// ShowFront pose from the second dig.
						GameObject.Find("sTATUES").GetComponent<Animator>().SetBool( "ShowFront", false );
						
						//RUN DEATH CAMERA MOVE				
						DarknessSwallows();
						
						//RUN WRONG GRAVE END SEQUENCE
						StartCoroutine( KilledByDeath() );		
					}			
				}

			}
		}
		// This runs for every outcome, including when all three graves are already dug and no
		// branch acted. In that case rightGraveDigged stays false, so Update eases toward
		// desiredPosition and Skip reloads the level.
		EnableCameraEffects();
		EnableCloseHint();
		anim = GameObject.Find("UI_Canvas").GetComponent<Animator>();

		started = true;
	}
	
	/// <summary>
	/// Each Slerp moves a fraction of the remaining distance per frame. At 60 fps, 9 * deltaTime is
	/// about 0.15, so the camera covers 15% of the gap each frame and settles smoothly instead of
	/// arriving at a fixed speed.
	/// </summary>
	void Update()
	{
		//WE CAN STILL SKIP THE CAMERA WORK AND GO TO IGOR
		if( started && !cannotMoveCamera ) 
		{
			if( rightGraveDigged )
			{
				transform.localPosition = Vector3.Slerp( transform.localPosition, desiredPosition, 9 * Time.deltaTime );		
				transform.rotation = Quaternion.Slerp( transform.rotation, desiredRotation, Time.deltaTime * 3 );
			}
			//IF THIS IS THE WRONG GRAVE THEN WAIT FOR THE DARKNESS TO SWALLOW
			else if( !rightGraveDigged && !FocusDEATHIgor )  
			{
				transform.localPosition = Vector3.Slerp( transform.localPosition, desiredPosition, 9 * Time.deltaTime );		
				transform.rotation = Quaternion.Slerp( transform.rotation, desiredRotation, Time.deltaTime * 3 );
			}
			else if( !rightGraveDigged && FocusDEATHIgor ) 
			{			
				// In the Igor focus the camera moves at a third of the earlier speed but turns
				// twice as fast, so it faces Igor before it arrives.
				transform.localPosition = Vector3.Slerp( transform.localPosition, desiredPositionDEATHIgor, 3 * Time.deltaTime );
				transform.rotation = Quaternion.Slerp( transform.rotation, desiredRotationDEATHIgor, 6 * Time.deltaTime );
			}

			// This does the same restore that BackToTop performs 2.5 seconds in.
			if( Input.GetButtonDown("Skip") && rightGraveDigged )
			{
				GetComponent<CameraInputListenerFree>().enabled = true;
				DisableCameraEffects();
				DisableCloseHint();
				// A fixed 78.75 degree tilt is applied before FocusCameraToHeroInstantly places
				// the camera over the hero.
				transform.rotation = Quaternion.Euler( 78.75f, 0, 0 );
				GetComponent<CameraInputListenerFree>().FocusCameraToHeroInstantly();
				GameObject.Find("Hero").GetComponent<HeroAnimationController>().DEATH = false;
				GameObject.Find("Hero").GetComponent<HeroAnimationController>().CanIdleNormally();
				// This stops further Update work and tells the still-running BackToTop that the
				// restore has been done.
				cannotMoveCamera = true;
			}
			else if( Input.GetButtonDown("Skip")  && !rightGraveDigged )
			{
				DisableCameraEffects();
				DisableCloseHint();
				// Reloading the current scene ends the death sequence at once, the same end
				// KilledByDeath reaches after about 5.25 seconds.
				Application.LoadLevel( Application.loadedLevel );
			}
		}
	}

	/// <summary>
	/// Recurses depth first. It tags every descendant of pa ChildToBeSaved and puts it on layer 12,
	/// but leaves pa itself unchanged, which is why callers set the root's layer themselves.
	/// </summary>
	void markTheChildren( Transform pa )
	{
		foreach( Transform reference in pa.transform ) 
		{
			reference.tag = "ChildToBeSaved";
			reference.gameObject.layer = 12;	
			markTheChildren( reference );		
		}
	}

	/// <summary>
	/// Splits the scene by layer. The Hero tree and the calling grave's tagged object with its
	/// descendants go to layer 12, and under a numbered grave other objects go to layer 0. Objects
	/// tagged ChildToBeSaved end on layer 12 whichever order FindObjectsOfType returns them in,
	/// because marking sets the layer directly.
	/// </summary>
	void DarknessSwallows()
	{
		GameObject[] allObjects;
		allObjects = GameObject.FindObjectsOfType<GameObject>();
		foreach( GameObject a in allObjects ) 
		{
			//MARK HERO AS CHILD
			if( a.name == "Hero" ) 
			{
				a.gameObject.layer = 12;
				foreach( Transform reference in a.transform )
				{
					reference.tag = "ChildToBeSaved";
					reference.gameObject.layer = 12;
					markTheChildren( reference );
				}
				a.layer = 12;
			}

			//CHECK THE GRAVE NUMBER OF THE CALLING GRAVE
			//MAKE IT CHILD
			if( GraveNumber == 1 ) 
			{			
				// Descendants marked earlier in this same pass carry ChildToBeSaved, so this test
				// keeps them on layer 12 rather than resetting them.
				if( a.tag == "Grave1" || a.tag == "ChildToBeSaved" )
				{				
					if( a.tag == "Grave1" ) 
					{	
						a.gameObject.layer = 12;
						foreach( Transform reference in a.transform )
						{
							reference.tag = "ChildToBeSaved";
							reference.gameObject.layer = 12;
							markTheChildren( reference );
						}
					}			
					a.layer = 12;
				}
				else 
				{
					a.layer = 0;
				}
			}
			else if( GraveNumber == 2 ) 
			{
				if( a.tag == "Grave2" || a.tag == "ChildToBeSaved" )
				{	
					if( a.tag == "Grave2" ) 
					{
						a.gameObject.layer = 12;
						foreach( Transform reference in a.transform )
						{
							reference.tag = "ChildToBeSaved";
							reference.gameObject.layer = 12;
							markTheChildren( reference );
						}
					}		
					a.layer = 12;	
				}
				else 
				{
					a.layer = 0;
				}
			}
			else if( GraveNumber == 3 ) 
			{
				if( a.tag == "Grave3" || a.tag == "ChildToBeSaved" )
				{
					if( a.tag == "Grave3" ) 
					{
						a.gameObject.layer = 12;	
						foreach( Transform reference in a.transform )
						{
							reference.tag = "ChildToBeSaved";
							reference.gameObject.layer = 12;
							markTheChildren( reference );
						}
					}	
					a.layer = 12;	
				}
				else 
				{
					a.layer = 0;
				}				
			}
			else if( GraveNumber == 4 ) 
			{
				if( a.tag == "Grave4" || a.tag == "ChildToBeSaved" )
				{
					if( a.tag == "Grave4" ) 
					{
						a.gameObject.layer = 12;
						foreach( Transform reference in a.transform )
						{
							reference.tag = "ChildToBeSaved";
							reference.gameObject.layer = 12;
							markTheChildren( reference );
						}
					}
					a.layer = 12;	
				}
				else 
				{
					a.layer = 0;
				}
			}
		}
		// BlackBox's CameraBoxOn is triggered only after all layers are set.
		GameObject.Find("BlackBox").GetComponent<Animator>().SetBool( "CameraBoxOn", true );
	}
	
	/// <summary>
	/// Timeline: fail, dig and sound at once. The ghost appears at 0.5 s, the camera turns to Igor
	/// at 1.5 s and his animation pauses at 2.0 s. The screen fades at 4.5 s and the scene reloads
	/// at 5.25 s.
	/// </summary>
	IEnumerator KilledByDeath()
	{
		GameManager.Instance.FAIL();

		DisableGraveIndicators();

		//dig
		if( GraveNumber == 1 ) 
		{
			GameObject.FindGameObjectWithTag( "Grave1" ).GetComponentInChildren<Animator>().SetBool( "Dig", true );
			// The sound points at x -19, -13, -7 and -1 on z 11 are six units apart, like the
			// grave cameras.
			GameObject.Find("SoundManager").GetComponentInChildren<SoundManager>().PlayShovelDigging( new Vector3( -19, 0, 11 ) );
			// Unlike DigGrave, the wrong grave loses its Treasure object, so the opened grave
			// shows nothing.
			Destroy( GameObject.FindGameObjectWithTag( "Grave1" ).gameObject.transform.FindChild("GraveDiggable").gameObject.transform.FindChild("GraveyardGraveOpen").gameObject.transform.FindChild("Treasure").gameObject );
		}
		else if( GraveNumber == 2 ) 
		{
			GameObject.FindGameObjectWithTag( "Grave2" ).GetComponentInChildren<Animator>().SetBool( "Dig", true );
			GameObject.Find("SoundManager").GetComponentInChildren<SoundManager>().PlayShovelDigging( new Vector3( -13, 0, 11 ) );
			Destroy( GameObject.FindGameObjectWithTag( "Grave2" ).gameObject.transform.FindChild("GraveDiggable").gameObject.transform.FindChild("GraveyardGraveOpen").gameObject.transform.FindChild("Treasure").gameObject );
		}
		else if( GraveNumber == 3 ) 
		{
			GameObject.FindGameObjectWithTag( "Grave3" ).GetComponentInChildren<Animator>().SetBool( "Dig", true );
			GameObject.Find("SoundManager").GetComponentInChildren<SoundManager>().PlayShovelDigging( new Vector3( -7, 0, 11 ) );
			Destroy( GameObject.FindGameObjectWithTag( "Grave3" ).gameObject.transform.FindChild("GraveDiggable").gameObject.transform.FindChild("GraveyardGraveOpen").gameObject.transform.FindChild("Treasure").gameObject );
		}
		else if( GraveNumber == 4 ) 
		{
			GameObject.FindGameObjectWithTag( "Grave4" ).GetComponentInChildren<Animator>().SetBool( "Dig", true );
			GameObject.Find("SoundManager").GetComponentInChildren<SoundManager>().PlayShovelDigging( new Vector3( -1, 0, 11 ) );
			Destroy( GameObject.FindGameObjectWithTag( "Grave4" ).gameObject.transform.FindChild("GraveDiggable").gameObject.transform.FindChild("GraveyardGraveOpen").gameObject.transform.FindChild("Treasure").gameObject );
		}
		GameObject.Destroy( GameObject.Find("CrowTree").gameObject );

		// PitchFader keeps restarting itself, so the music pitch fade runs until this component
		// goes away or the scene reloads.
		StartCoroutine( PitchFader() );
		SoundManager2D.Instance.PlayLevelEndFAKE();

		yield return new WaitForSeconds( 0.5f );
		//spawn ghost
		if( GraveNumber == 1 ) 
		{
			GameObject.FindGameObjectWithTag( "Grave1" ).transform.FindChild("GraveyardKillerGhost01").FindChild("Particles").GetComponent<Animator>().SetBool( "KillerGhostsOn", true );	
		}
		else if( GraveNumber == 2 ) 
		{
			GameObject.FindGameObjectWithTag( "Grave2" ).transform.FindChild("GraveyardKillerGhost01").FindChild("Particles").GetComponent<Animator>().SetBool( "KillerGhostsOn", true );	
		}
		else if( GraveNumber == 3 ) 
		{
			GameObject.FindGameObjectWithTag( "Grave3" ).transform.FindChild("GraveyardKillerGhost01").FindChild("Particles").GetComponent<Animator>().SetBool( "KillerGhostsOn", true );	
		}
		else if( GraveNumber == 4 ) 
		{
			GameObject.FindGameObjectWithTag( "Grave4" ).transform.FindChild("GraveyardKillerGhost01").FindChild("Particles").GetComponent<Animator>().SetBool( "KillerGhostsOn", true );	
		}
		//move camera
		yield return new WaitForSeconds( 1.0f );
		FocusDEATHIgor = true;

		// The hero's running coroutines are stopped before DEATH is set, so earlier hero sequences
		// cannot override the death pose.
		GameObject.Find("Hero").GetComponent<HeroAnimationController>().KillCoroutines();		
		GameObject.Find("Hero").GetComponent<HeroAnimationController>().DEATH = true;

		//igor squeals
		SoundManager2D.Instance.PlayFAILURE();

		GameObject.Find("HeroMesh").GetComponentInChildren<Animation>().Play("IgorScared");
		GameObject.Find("PlayScared").GetComponent<ParticleSystem>().enableEmission = true;
		
		//wait
		yield return new WaitForSeconds( 0.5f );
		// Freezes Igor half a second into the scared animation.
		GameObject.Find("Hero").GetComponent<HeroAnimationController>().PauseAnimation();

		yield return new WaitForSeconds( 2.5f );
		// Uses anim from StartIt to fade the UI to black 0.75 seconds before the reload.
		anim.SetBool( "FadeBlack", true );
		
		yield return new WaitForSeconds( 0.75f );
		Application.LoadLevel( Application.loadedLevel );
	}

	/// <summary>
	/// Timeline: the treasure spotlight and level-end sound start at once. The hero returns to idle
	/// at 1.5 s and the camera is handed back at 2.5 s, with both steps left out if Skip already
	/// did them. The component then removes itself.
	/// </summary>
	IEnumerator BackToTop()
	{
		DisableGraveIndicators();

		//TREASURE
		if( GraveNumber == 1 ) 
		{  
			// This spotlight is reached through GraveDiggable, GraveyardGraveOpen and Treasure.
			// KilledByDeath destroys Treasure on a wrong grave, so only a right grave reaches this
			// path.
			GameObject.FindGameObjectWithTag( "Grave1" ).gameObject.transform.FindChild("GraveDiggable").gameObject.transform.FindChild("GraveyardGraveOpen").gameObject.transform.FindChild("Treasure").gameObject.transform.FindChild("TreasureSpotlight").GetComponent<Animator>().SetBool("TreasureOn", true );
		}
		else if( GraveNumber == 2 ) 
		{  
			GameObject.FindGameObjectWithTag( "Grave2" ).gameObject.transform.FindChild("GraveDiggable").gameObject.transform.FindChild("GraveyardGraveOpen").gameObject.transform.FindChild("Treasure").gameObject.transform.FindChild("TreasureSpotlight").GetComponent<Animator>().SetBool("TreasureOn", true );
		}
		else if( GraveNumber == 3 ) 
		{  
			GameObject.FindGameObjectWithTag( "Grave3" ).gameObject.transform.FindChild("GraveDiggable").gameObject.transform.FindChild("GraveyardGraveOpen").gameObject.transform.FindChild("Treasure").gameObject.transform.FindChild("TreasureSpotlight").GetComponent<Animator>().SetBool("TreasureOn", true );
		}
		else 
		{  
			GameObject.FindGameObjectWithTag( "Grave4" ).gameObject.transform.FindChild("GraveDiggable").gameObject.transform.FindChild("GraveyardGraveOpen").gameObject.transform.FindChild("Treasure").gameObject.transform.FindChild("TreasureSpotlight").GetComponent<Animator>().SetBool("TreasureOn", true );
		}
		SoundManager2D.Instance.PlayLevelEnd();

		yield return new WaitForSeconds( 1.5f );
		// After the 1.5 second wait, this check sees whether Skip already restored the hero.
		if( !cannotMoveCamera ) 
		{
			GameObject.Find("Hero").GetComponent<HeroAnimationController>().DEATH = false;
			GameObject.Find("Hero").GetComponent<HeroAnimationController>().CanIdleNormally();
		}		
		yield return new WaitForSeconds( 1.0f );

		if( !cannotMoveCamera ) 
		{
			GetComponent<CameraInputListenerFree>().enabled = true;
			DisableCameraEffects();
			DisableCloseHint();
			// This repeats the Skip branch in Update, so the end state is the same whether or not
			// the player skips.
			transform.rotation = Quaternion.Euler( 78.75f, 0, 0 );
			GetComponent<CameraInputListenerFree>().FocusCameraToHeroInstantly();
		}

		// Destroying this component stops Update, so later Skip presses no longer reach this
		// class.
		Destroy( GetComponent<CameraGraveDig>() );
	}
	
	/// <summary>
	/// Switches off the halos on all four graves, whatever grave was dug.
	/// </summary>
	void DisableGraveIndicators()
	{
		GameObject.FindGameObjectWithTag( "Grave1" ).gameObject.transform.FindChild("GraveIndicatorHalo").GetComponent<Animator>().SetBool( "IndicatorOn", false );
		GameObject.FindGameObjectWithTag( "Grave2" ).gameObject.transform.FindChild("GraveIndicatorHalo").GetComponent<Animator>().SetBool( "IndicatorOn", false );
		GameObject.FindGameObjectWithTag( "Grave3" ).gameObject.transform.FindChild("GraveIndicatorHalo").GetComponent<Animator>().SetBool( "IndicatorOn", false );
		GameObject.FindGameObjectWithTag( "Grave4" ).gameObject.transform.FindChild("GraveIndicatorHalo").GetComponent<Animator>().SetBool( "IndicatorOn", false );
	}
	
	/// <summary>
	/// Sets rightGraveDigged before anything else, so Update's right-grave branch and Skip handling
	/// apply from the next frame.
	/// </summary>
	void DigGrave()
	{
		rightGraveDigged = true;

		//CALL FOR THE CORRECT GRAVE TO BE DUG
		if( GraveNumber == 1 ) 
		{
			//grave dig
			GameObject.FindGameObjectWithTag( "Grave1" ).GetComponentInChildren<Animator>().SetBool( "Dig", true );
			GameObject.Find("SoundManager").GetComponentInChildren<SoundManager>().PlayShovelDigging( new Vector3( -19, 0, 11 ) );
		}
		else if( GraveNumber == 2 ) 
		{
			//grave dig
			GameObject.FindGameObjectWithTag( "Grave2" ).GetComponentInChildren<Animator>().SetBool( "Dig", true );
			GameObject.Find("SoundManager").GetComponentInChildren<SoundManager>().PlayShovelDigging( new Vector3( -13, 0, 11 ) );
		}
		else if( GraveNumber == 3 ) 
		{
			//grave dig
			GameObject.FindGameObjectWithTag( "Grave3" ).GetComponentInChildren<Animator>().SetBool( "Dig", true );
			GameObject.Find("SoundManager").GetComponentInChildren<SoundManager>().PlayShovelDigging( new Vector3( -7, 0, 11 ) );
		}
		else
		{
			//grave dig
			GameObject.FindGameObjectWithTag( "Grave4" ).GetComponentInChildren<Animator>().SetBool( "Dig", true );	
			GameObject.Find("SoundManager").GetComponentInChildren<SoundManager>().PlayShovelDigging( new Vector3( -1, 0, 11 ) );
		}
	}	
	
	/// <summary>
	/// Calls PitchFade about every 0.025 s of wall-clock time. DateTime.Now ignores Time.timeScale,
	/// and the yield means at least one frame passes between calls. Each round starts a fresh
	/// coroutine instead of looping.
	/// </summary>
	IEnumerator PitchFader( )
	{
		MusicManager.Instance.PitchFade();
		System.DateTime timeToRock = System.DateTime.Now.AddSeconds( 0.025f );
		while( System.DateTime.Now < timeToRock )
		{ 
			yield return null;
		}
		StartCoroutine( PitchFader() );
	}
}
