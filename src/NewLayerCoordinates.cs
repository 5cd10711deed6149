/*
 * Data-only component describing a layer change: a layer name plus camera lock, locked Y and
 * effect settings.
 */
using UnityEngine;

public class NewLayerCoordinates : MonoBehaviour {

	public string NewLayer;

    public bool isBigLevel;

    public bool CameraIsLocked;

    public bool PlayCoolCameraEffect;
    public float CoolCameraEffectSpeed;

    public bool DifferentSmallCamera;

    public float CameraLockedY;


}
