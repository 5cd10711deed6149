using UnityEngine;

/// <summary>
/// Counts for the Gallery statistics, read by CameraInputListenerRoom from the "StartCheck"
/// object. They are counted again every frame, so a note read in the same scene shows at once.
/// </summary>
public class GalleryManager : MonoBehaviour
{
    public int artCollected;
    public int rnCollected;

    void Update()
    {
        artCollected = 0;
        rnCollected = 0;

        // Fifteen pieces of art; there is no Art05 or Art16.
        if (GameManager.Instance.Art01Collected) artCollected++;
        if (GameManager.Instance.Art02Collected) artCollected++;
        if (GameManager.Instance.Art03Collected) artCollected++;
        if (GameManager.Instance.Art04Collected) artCollected++;
        if (GameManager.Instance.Art06Collected) artCollected++;
        if (GameManager.Instance.Art07Collected) artCollected++;
        if (GameManager.Instance.Art08Collected) artCollected++;
        if (GameManager.Instance.Art09Collected) artCollected++;
        if (GameManager.Instance.Art10Collected) artCollected++;
        if (GameManager.Instance.Art11Collected) artCollected++;
        if (GameManager.Instance.Art12Collected) artCollected++;
        if (GameManager.Instance.Art13Collected) artCollected++;
        if (GameManager.Instance.Art14Collected) artCollected++;
        if (GameManager.Instance.Art15Collected) artCollected++;
        if (GameManager.Instance.Art17Collected) artCollected++;

        // Fifteen notes, the same set as the STALKER achievement: note 6 counts once both its
        // halves are read, and the hidden note 16 is not counted.
        if (GameManager.Instance.RN01Collected) rnCollected++;
        if (GameManager.Instance.RN02Collected) rnCollected++;
        if (GameManager.Instance.RN03Collected) rnCollected++;
        if (GameManager.Instance.RN04Collected) rnCollected++;
        if (GameManager.Instance.RN05Collected) rnCollected++;
        if (GameManager.Instance.RN061Collected && GameManager.Instance.RN062Collected) rnCollected++;
        if (GameManager.Instance.RN07Collected) rnCollected++;
        if (GameManager.Instance.RN08Collected) rnCollected++;
        if (GameManager.Instance.RN09Collected) rnCollected++;
        if (GameManager.Instance.RN10Collected) rnCollected++;
        if (GameManager.Instance.RN11Collected) rnCollected++;
        if (GameManager.Instance.RN12Collected) rnCollected++;
        if (GameManager.Instance.RN13Collected) rnCollected++;
        if (GameManager.Instance.RN14Collected) rnCollected++;
        if (GameManager.Instance.RN15Collected) rnCollected++;
    }
}
