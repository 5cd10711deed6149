/*
 * Data-only component holding one Transform reference, DestroyableWall, with no logic.
 */
using UnityEngine;

public class DestroyAbleWallTransform : MonoBehaviour
{
    public Transform DestroyableWall;

}
