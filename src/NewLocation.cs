/*
 * Data-only component holding target transforms, plus a flag and object for scifi stairs.
 */
using UnityEngine;

public class NewLocation : MonoBehaviour {

	public Transform NewTransform;
    public Transform ArrowMarkNewTransform;


    public Transform NewTransform2;

    public bool IsScifiStairs;
    public GameObject ScifiStairs;
}
