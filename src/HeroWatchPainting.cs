using UnityEngine;

/// <summary>
/// Moves and turns the hero to face a painting and saves the game.
/// </summary>
public class HeroWatchPainting : MonoBehaviour {

	Transform destination;
	Vector3 fixedDestination;

	int destinationRot;

	float layerYPos = 0;

	// Use this for initialization
	public void StartIt (GameObject PaintingWallParameter) {

		layerYPos = Camera.main.transform.parent.position.y;
		destination = PaintingWallParameter.transform;
		// The angle is rounded to a whole degree and only right angles set a spot; any other value leaves
		// fixedDestination zero.
		destinationRot = Mathf.RoundToInt(destination.rotation.eulerAngles.y) % 360;
		
		// The hero stands one unit in front of the painting, on the side its rotation faces.
		if(destinationRot == 0) {
			fixedDestination = destination.position - Vector3.forward;			
		} else if(destinationRot == 90) {
			fixedDestination = destination.position + Vector3.left;
		} else if(destinationRot == 180) {
			fixedDestination = destination.position + Vector3.forward;
		} else if(destinationRot == 270) {
			fixedDestination = destination.position + Vector3.right;
		}

		// Y comes from the camera parent so the hero stays on the current level.
		fixedDestination = new Vector3(fixedDestination.x,layerYPos,fixedDestination.z);
		SaveAndLoad.SaveGame();
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = Vector3.MoveTowards(transform.position,fixedDestination,10*Time.deltaTime);
		transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.Euler(new Vector3(0,destinationRot,0)),Time.deltaTime*10);
	}

	public void FastFixDestination() {
		transform.position = fixedDestination;
	}
}
