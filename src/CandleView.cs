/*
 * Swaps the hero view for a fixed candle view. Start hides the hero mesh, light, child camera and
 * helmet, and Update eases the camera toward a fixed point until Skip is pressed. StillAlive then
 * restores everything, hands the camera to CameraInputListenerFree and removes this component.
 */
using UnityEngine;
using System.Collections;

public class CandleView : CameraDisableEnable
{
	/// <summary>
	/// Set by StillAlive so Update stops pulling the camera toward the candle view.
	/// </summary>
	bool stop;
	/// <summary>
	/// This is a world-space target, since Update sets transform.position and not localPosition.
	/// </summary>
	Vector3 candleView = new Vector3( -21, 5, 33 );
	
	/// <summary>
	/// Cached in Start so StillAlive shows the same helmet it hid.
	/// </summary>
	Transform helmet;
	
	void Start()
	{
		SoundManager2D.Instance.PlayWatchPainting();
		EnableCloseHint();
		GameObject.Find("HeroMesh").GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;
		GameObject.Find("Hero").transform.rotation = Quaternion.Euler( 0, 0, 0 );
		GameObject.Find("HeroLight").GetComponent<Light>().enabled = false;
		GameObject.Find("ChildCamera").GetComponent<Camera>().enabled = false;
		
		helmet = GameObject.Find("Helmet").transform;
		// The top-level helmet children are hidden here and their descendants in HatVanisher. Only
		// the descendants get their particles turned off.
		foreach( Transform reference in helmet ) 
		{
			if( reference.GetComponent<MeshRenderer>() != null ) 
			{
				reference.GetComponent<MeshRenderer>().enabled = false;
			}
			HatVanisher( reference );   
		}   
	}
	
	void Update()
	{
		if( Input.GetButtonDown("Skip") )
		{
			StartCoroutine( "StillAlive" );
		}
		if( !stop )
		{
			// At 60 fps the factor 5 * deltaTime is about 0.08, so the camera closes about 8% of
			// the remaining gap per frame.
			transform.rotation = Quaternion.Slerp( transform.rotation, Quaternion.Euler( 45, 0, 0 ), 5 * Time.deltaTime );
			transform.position = Vector3.Slerp( transform.position, candleView, 5 * Time.deltaTime );
		}
	}
	
	IEnumerator StillAlive()
	{
		SoundManager2D.Instance.PlayUnWatchPainting();
		GameObject.Find("HeroMesh").GetComponentInChildren<SkinnedMeshRenderer>().enabled = true;
		stop = true;
		GameObject.Find("Main Camera").GetComponent<CameraInputListenerFree>().enabled = true;
		GameObject.Find("Main Camera").GetComponent<CameraInputListenerFree>().FocusCameraToHeroSmoothly();
		DisableCloseHint();
		GameObject.Find("ChildCamera").GetComponent<Camera>().enabled = true;
		GameObject.Find("HeroLight").GetComponent<Light>().enabled = true;
		
		// This mirrors Start, re-enabling the top-level renderers and then the deeper ones through
		// HatShop.
		foreach( Transform reference in helmet ) 
		{
			if( reference.GetComponent<MeshRenderer>() != null ) 
			{
				reference.GetComponent<MeshRenderer>().enabled = true;
			}
			HatShop( reference );
		}
		
		// Removing the component ends Update and stops the Skip button from starting StillAlive
		// again.
		Destroy( gameObject.GetComponent<CandleView>() );
		return null;
	}
	
	/// <summary>
	/// Recurses through every descendant. A node with a MeshRenderer has only its renderer hidden,
	/// and its particle emission is left as it is.
	/// </summary>
	void HatVanisher( Transform hat )
	{
		foreach( Transform reference in hat )
		{
			if( reference.GetComponent<MeshRenderer>() != null )
			{
				reference.GetComponent<MeshRenderer>().enabled = false;
			}
			else if( reference.GetComponent<ParticleSystem>() != null ) 
			{
				ParticleSystem.EmissionModule em = reference.GetComponent<ParticleSystem>().emission;
				em.enabled = false;
			}
			HatVanisher( reference );
		}
	}
	/// <summary>
	/// This is the exact inverse of HatVanisher, using the same renderer-first rule.
	/// </summary>
	void HatShop( Transform hat )
	{
		foreach( Transform reference in hat )
		{
			if( reference.GetComponent<MeshRenderer>() != null )
			{
				reference.GetComponent<MeshRenderer>().enabled = true;
			}
			else if( reference.GetComponent<ParticleSystem>() != null ) 
			{
				ParticleSystem.EmissionModule em = reference.GetComponent<ParticleSystem>().emission;
				em.enabled = true;
			}
			HatShop( reference );
		}
	}
}
