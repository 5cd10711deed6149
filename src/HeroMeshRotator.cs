/*
 * Each frame chooses one target pose for the object named HeroMesh from the walking, free, stairs,
 * reset and trap flags, then eases toward it. Rotation uses Slerp at rate 10, or 50 during a reset
 * without a trap. Position uses MoveTowards at 5 or 10 units per second. The surface flags are
 * read by HeroFog and HeroMovement to pick footstep sounds and hover heights.
 */
using UnityEngine;

/// <summary>
/// Tilts and lifts the hero mesh to match walking, stairs or reset state. It only sets the pose;
/// apart from clearing IsOnMatt in Start, this class never changes the floor flags.
/// </summary>
public class HeroMeshRotator : MonoBehaviour {

	GameObject heroMesh;
	
	public bool IsWalking;
	
	/// <summary>
	/// When false, none of the normal poses apply, so the mesh holds whatever pose it last reached.
	/// </summary>
	public bool IsFree = true;

	public bool IsOnMatt;
	public bool IsOnWood;
	public bool IsOnMetal;
	public bool IsOnDirt;
	
	public bool IsOnStairs;
	
	public bool isResetingAnimation = false;
	
	public bool bearTrapped = false;

	void Start () {
		IsFree = true;
		IsOnMatt = false;
		heroMesh = GameObject.Find("HeroMesh");
	}
	

	void Update () {
		
		if(!isResetingAnimation){
			// Walking tilts the mesh to -22.5 degrees pitch and lifts it 0.5, stairs tilt it the
			// other way to +22.5, and standing returns it to zero. At 60 fps, a rate of 10 covers
			// about a sixth of the remaining angle per frame.
			if(IsWalking && IsFree && !IsOnStairs){
				heroMesh.transform.localRotation = Quaternion.Slerp(heroMesh.transform.localRotation, Quaternion.Euler(new Vector3(-22.5f,0,0)), Time.deltaTime*10);
				heroMesh.transform.localPosition = Vector3.MoveTowards(heroMesh.transform.localPosition, new Vector3(0,0.5f,0), 5*Time.deltaTime);
			}else if(!IsWalking && IsFree && !IsOnStairs){
				heroMesh.transform.localRotation = Quaternion.Slerp(heroMesh.transform.localRotation, Quaternion.Euler(new Vector3(0,0,0)), Time.deltaTime*10);
				heroMesh.transform.localPosition = Vector3.MoveTowards(heroMesh.transform.localPosition, new Vector3(0,0,0), 10*Time.deltaTime);
			}else if(IsOnStairs && IsFree){
				heroMesh.transform.localRotation = Quaternion.Slerp(heroMesh.transform.localRotation, Quaternion.Euler(new Vector3(22.5f,0,0)), Time.deltaTime*10);
				heroMesh.transform.localPosition = Vector3.MoveTowards(heroMesh.transform.localPosition, new Vector3(0,0.5f,0), 5*Time.deltaTime);
			}
		}else{
			// A reset overrides IsFree and IsOnStairs. Without a trap the walking lean is reached
			// five times faster, about 83% of the remaining angle per frame at 60 fps. With
			// bearTrapped set, the mesh eases back to neutral instead.
			if(!bearTrapped){
				heroMesh.transform.localRotation = Quaternion.Slerp(heroMesh.transform.localRotation, Quaternion.Euler(new Vector3(-22.5f,0,0)), Time.deltaTime*50);
				heroMesh.transform.localPosition = Vector3.MoveTowards(heroMesh.transform.localPosition, new Vector3(0,0.5f,0), 5*Time.deltaTime);				
			}else{
				heroMesh.transform.localRotation = Quaternion.Slerp(heroMesh.transform.localRotation, Quaternion.Euler(new Vector3(0,0,0)), Time.deltaTime*10);
				heroMesh.transform.localPosition = Vector3.MoveTowards(heroMesh.transform.localPosition, new Vector3(0,0,0), 10*Time.deltaTime);
			}
		}
	}
}
