/*
 * A pickup that, when touched by the hero, moves itself under the main camera and eases into a
 * showcase pose while a CameraInputListenerPaper takes over input. NoteNumber picks the variant:
 * below 100 is a paper note, and 100 or more is an item whose inner Item object also slides to its
 * FinalItemPosition. SummonNote does the full handover and saves the game. TriggerNote is a
 * lighter entry point, and DestroySelf removes the object one second later.
 */
using UnityEngine;
using System.Collections;

public class RandomNote : MonoBehaviour {
	public Vector3 showcaseRotation;
	public Vector3 showcasePosition;
	/// <summary>
	/// isAtCamera drives the easing in Update and stops a second summon.
	/// </summary>
	bool isAtCamera=false;
	bool isDestroying=false;
	GameObject hero;
	public int NoteNumber;
	GameObject[] NoteObjects;
	GameObject Item;
	Vector3 ItemPos;

	void Start () {

		hero = GameObject.Find("Hero");


		// Item variants expect a child path ItemObject/Item that carries a FinalItemPosition
		// component.
		if(NoteNumber>99){
			Item = this.gameObject.transform.FindChild("ItemObject").gameObject.transform.FindChild("Item").gameObject;
			ItemPos = Item.GetComponent<FinalItemPosition>().FinalPos;
		}

	}
	
	void Update () {
		if (isAtCamera){
			// Local coordinates are used because the object is parented to the camera. The
			// position factor of 9 against 3 for rotation makes the position settle first.
			transform.localPosition=Vector3.Slerp(transform.localPosition, showcasePosition, 9*Time.deltaTime);
			transform.localRotation=Quaternion.Slerp(transform.localRotation, Quaternion.Euler(showcaseRotation), 3*Time.deltaTime);
			
			if(NoteNumber>99){
				Item.transform.localPosition=Vector3.Slerp(Item.transform.localPosition, ItemPos, 9*Time.deltaTime);
			}
		}

	}
	void OnTriggerEnter(Collider collision){
		// Both the normal and the shrinked hero can pick this up.
		if(collision.gameObject.name=="Hero" || collision.gameObject.name=="shrinkedHero"){
			if(!isAtCamera){SummonNote();}
			

		}
		
	}

	public void SummonNote(){

		// Objects tagged Respawn are the note visuals; only the ones under this object are moved
		// to layer 19 below.
		NoteObjects = GameObject.FindGameObjectsWithTag("Respawn");
		
		// For note 203, the graveyard statue's DialogCanvas and its Back and DialogText children
		// are put on layer 0.
		if(NoteNumber==203){
			GameObject tmp = GameObject.Find("GraveyardStatueThatHasUniqueName").transform.FindChild("DialogCanvas").gameObject;
			tmp.layer=0;
			tmp.transform.FindChild("Back").gameObject.layer=0;
			tmp.transform.FindChild("DialogText").gameObject.layer=0;
		}
		
		// 100 and above move their item to the showcase layer. 103 is skipped because it
		// leaves its item on its own layer.
		if(NoteNumber>99) {

			if(NoteNumber!=103){
			GameObject tmp = this.gameObject.transform.FindChild("ItemObject").transform.FindChild("Item").gameObject;
			tmp.layer=19;
			// Iterating a Transform only visits direct children, so grandchildren keep their
			// layer.
			foreach(Transform cild in tmp.transform){
				cild.gameObject.layer=19;
			}
			}

		}
		else{
			foreach(GameObject NoteObject in NoteObjects){
				// IsChildOf is also true for this object itself, so a tagged root is included.
				if(NoteObject.transform.IsChildOf(this.gameObject.transform)){
					NoteObject.layer = 19;
				}
			}
		}

			// Parenting comes first so that the easing in Update works in camera space.
			this.transform.parent = Camera.main.transform;
			

			// The three listener types are checked in order. If neither of the first two exists, a
			// CameraInputListenerRoom is assumed to be present.
			if(Camera.main.GetComponent<CameraInputListener>()!=null){
				Camera.main.GetComponent<CameraInputListener>().upPressedMovement=false;
				Camera.main.GetComponent<CameraInputListener>().downPressedMovement=false;
				Camera.main.GetComponent<CameraInputListener>().rightPressedMovement=false;
				Camera.main.GetComponent<CameraInputListener>().leftPressedMovement=false;
				Camera.main.GetComponent<CameraInputListener>().enabled=false;
			}
			else if (Camera.main.GetComponent<CameraInputListenerFree>()!=null){
				Camera.main.GetComponent<CameraInputListenerFree>().upPressedMovement=false;
				Camera.main.GetComponent<CameraInputListenerFree>().downPressedMovement=false;
				Camera.main.GetComponent<CameraInputListenerFree>().rightPressedMovement=false;
				Camera.main.GetComponent<CameraInputListenerFree>().leftPressedMovement=false;
				Camera.main.GetComponent<CameraInputListenerFree>().enabled=false;
			}
			else{
				Camera.main.GetComponent<CameraInputListenerRoom>().upPressedMovement=false;
				Camera.main.GetComponent<CameraInputListenerRoom>().downPressedMovement=false;
				Camera.main.GetComponent<CameraInputListenerRoom>().rightPressedMovement=false;
				Camera.main.GetComponent<CameraInputListenerRoom>().leftPressedMovement=false;
				Camera.main.GetComponent<CameraInputListenerRoom>().enabled=false;
			}
			// A new Paper listener is added and given this object as its target.
			Camera.main.gameObject.AddComponent<CameraInputListenerPaper>();
			Camera.main.gameObject.GetComponent<CameraInputListenerPaper>().SendGameobjectInformation(this.gameObject);
		// The sound depends on the range, for example 50 plays paper, 150 plays the hat sound and
		// 203 plays the item pickup sound.
		if(NoteNumber<100){
			SoundManager2D.Instance.PlayPaper();
		}
		else if(NoteNumber<200)
		{
			SoundManager2D.Instance.PlayHat();
		}
		else SoundManager2D.Instance.PlayItemPickUp();


			isAtCamera=true;
			// Progress is saved as soon as the pickup is shown.
			SaveAndLoad.SaveGame();
	}
		
	IEnumerator DestroySelfCoroutine(){
		yield return new WaitForSeconds(1);

		Destroy (this.gameObject);
	}
	/// <summary>
	/// With isNote false, the object keeps easing until it is destroyed.
	/// </summary>
	public void DestroySelf(bool isNote){
		if(isNote){
		isAtCamera=false;
		isDestroying=true;
		}

		StartCoroutine (DestroySelfCoroutine());


	}

	/// <summary>
	/// Unlike SummonNote, this snaps straight to a fixed local position, applies the note layer
	/// whatever the NoteNumber, and relies on CameraInputListener and an existing
	/// CameraInputListenerPaper already being on the camera. It also leaves the listener enabled
	/// and does not save.
	/// </summary>
	public void TriggerNote(){
		transform.parent = Camera.main.transform;
		transform.localPosition=new Vector3(0,0.05f,2);
		NoteObjects = GameObject.FindGameObjectsWithTag("Respawn");
		foreach(GameObject NoteObject in NoteObjects){
			if(NoteObject.transform.IsChildOf(this.gameObject.transform)){
				NoteObject.layer = 19;
			}
		}
		
		
		Camera.main.GetComponent<CameraInputListener>().upPressedMovement=false;
		Camera.main.GetComponent<CameraInputListener>().downPressedMovement=false;
		Camera.main.GetComponent<CameraInputListener>().rightPressedMovement=false;
		Camera.main.GetComponent<CameraInputListener>().leftPressedMovement=false;
		Camera.main.gameObject.GetComponent<CameraInputListenerPaper>().SendGameobjectInformation(this.gameObject);
		SoundManager2D.Instance.PlayPaper();

		
		isAtCamera=true;
	}
}
