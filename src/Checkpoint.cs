/*
 * Data-only component storing a hero position, a Y rotation and a layer name.
 */
using UnityEngine;

public class Checkpoint : MonoBehaviour {

	public float HeroYRotation;

	public Vector3 HeroPosition;

    public string Layer;

}
