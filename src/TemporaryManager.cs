using UnityEngine;

/// <summary>
/// Per-run state that is never saved. CameraLevelEnd, MenuSceneLoader and
/// CameraInputListenerSpaceship destroy this object by hand to reset it.
/// </summary>
public class TemporaryManager : MonoBehaviour
{
    private static TemporaryManager instance;

    public static TemporaryManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<TemporaryManager>();
            }

            return instance;
        }
    }

    private void Awake()
    {
        if (instance == null || instance == this)
        {
            instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != instance)
            {
                Destroy(this.gameObject);
            }
        }
    }

    //GRAVEYARD (grave numbers 1 to 4, drawn by GraveyardStart)
    public int FirstGrave;
    public int SecondGrave;
    public int ThirdGrave;
    public bool FirstGraveDigged;
    public bool SecondGraveDigged;
    public bool ThirdGraveDigged;
    public bool GraveyardComplete;
    public bool GateClosed;
    public bool talkedToStatue;
    public bool talkedToStatueFirstTime;
    public bool shovelBoxOpened;

    //MASTER LEVEL 9
    public bool MultiBlue;
    public bool MultiRed;
    public bool MultiYellow;
    public bool KeycardPickedUp;
    public bool KeycardDoorOpened;
    public bool ControlUnitPickedUp;

    //INTRO CAMERA DRIVE (the level's fade is cleared only when its flag is set)
    public bool DoNotDriveML01;
    public bool DoNotDriveML02;
    public bool DoNotDriveML03;
    public bool DoNotDriveML04;
    public bool DoNotDriveML05;
    public bool DoNotDriveML06;
    public bool DoNotDriveML07;
    public bool DoNotDriveML08;
    public bool DoNotDriveML09;
    public bool DoNotDriveML05Extra;
    public bool DoDriveML05Extra;

    //MISC
    //Never assigned in src, and the input listeners block movement while it is false.
    public bool canMove = true;
    public bool dogWhispered;
    public bool DressingRoom;
    public bool PaaviMachined;
    public bool SpaceShipped;
    public bool IsAtElectricArea;
}
