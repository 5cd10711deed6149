/*
 * Moves its object toward one of two fixed poses. Activate eases it toward a near pose, and
 * Shutdown eases it up and away. One second after Shutdown, the statue's sleep sound plays and
 * GraveyardStatueThatHasUniqueName switches to Sleep. Once Shutdown is called it overrides
 * Activate, because Update's first test excludes shutdown.
 */
using UnityEngine;
using System.Collections;

public class DOGDESTROYMOVER : MonoBehaviour
{
	bool activate;
	bool shutdown;
	
	void Update()
	{
		if( activate && !shutdown ) 
		{
			// Position settles quickly with factor 6, while rotation turns slowly with factor 1.
			transform.position = Vector3.Slerp( transform.position, new Vector3( 15.5f, 5, 6.5f ), Time.deltaTime * 6 );
			transform.rotation = Quaternion.Slerp( transform.rotation, Quaternion.Euler( 45, 90, 30 ), Time.deltaTime * 1 );
		}		
		else if( shutdown ) 
		{
			// With factor 0.3 at 60 fps, each frame closes only about 0.5% of the gap, giving a
			// slow drift upward.
			transform.position = Vector3.Slerp( transform.position, new Vector3( 14.5f, 20, 5 ), Time.deltaTime * 0.3f );
			transform.rotation = Quaternion.Slerp( transform.rotation, Quaternion.Euler( 0, 0, 0 ), Time.deltaTime * 0.3f );
		}
	}
	
	/// <summary>
	/// Each flag lets the EPIC sound play only on the first call of its method. Later calls still
	/// set the movement state.
	/// </summary>
	bool cannotPlayAudio;
	bool cannotPlayAudio2;
	
	public void Activate()
	{
		if( !cannotPlayAudio2 )
		{
			SoundManager2D.Instance.PlayEPICSound();
		}
	
		activate = true;
		
		cannotPlayAudio2 = true;
	}
	
	public void Shutdown()
	{
		if( !cannotPlayAudio )
		{
			SoundManager2D.Instance.PlayEPICSound();
		}
	
		shutdown = true;
		
		cannotPlayAudio = true;
		
		// StatueSleep starts again on every Shutdown call, even after the first.
		StartCoroutine( StatueSleep() );
	}

	IEnumerator StatueSleep()
	{ 
		yield return new WaitForSeconds( 1 );
		SoundManager.Instance.PlayStatueSleep( GameObject.Find("GraveyardStatueThatHasUniqueName").transform.position );
		GameObject.Find("GraveyardStatueThatHasUniqueName").GetComponent<Animator>().SetBool( "WakeUp", false );
		GameObject.Find("GraveyardStatueThatHasUniqueName").GetComponent<Animator>().SetBool( "WakeUpFast", false );
		GameObject.Find("GraveyardStatueThatHasUniqueName").GetComponent<Animator>().SetBool( "Sleep", true );		
	}
}
