/*
 * Same layer and camera fields as NewLayerCoordinates, plus a floor collider object and four
 * positions. CurrentPos is an index that starts at 0.
 */
using UnityEngine;

public class NewLayerCoordinatesLine : MonoBehaviour
{
    public string NewLayer;

    public bool isBigLevel;

    public bool CameraIsLocked;

    public bool PlayCoolCameraEffect;
    public float CoolCameraEffectSpeed;

    public bool DifferentSmallCamera;
    public float CameraLockedY;

    public GameObject NewFloorCollider;

    public Vector3 Pos1;
    public Vector3 Pos2;
    public Vector3 Pos3;
    public Vector3 Pos4;

    public int CurrentPos = 0;
}
