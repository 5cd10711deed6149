/*
 * Holds the game's whole persistent state in one object that survives scene loads: progress,
 * discovered rooms, collected art, notes and hats, picked-up items, achievement flags, a
 * checkpoint snapshot of hero and camera, and settings. Other scripts reach it through Instance
 * and read or write the public fields directly, so the class itself has almost no logic. Instance
 * finds the object lazily, while Awake makes the first one permanent and removes any later copy,
 * so a later scene that also contains a GameManager never resets progress. The COMP_ methods, FAIL
 * and EnableContinueButton only ever move a flag to true or raise the count.
 */
using UnityEngine;

/// <summary>
/// Persistent store for progress, checkpoint and settings. SaveThis and SaveSettings copy these
/// fields one by one, so their names and types are fixed by the save format.
/// </summary>
public class GameManager : MonoBehaviour
{
    private static GameManager instance;

    public static GameManager Instance
    {
        get
        {
            // FindObjectOfType returns only an active object from the loaded scenes, or null when
            // there is none, so Instance can be null before any GameManager exists, and every Play
            // method in SoundManager2D needs one to be present. The result is cached, and because
            // Unity's == treats a destroyed object as null, a destroyed instance makes the next
            // call search again.
            if (instance == null)
            {
                instance = FindObjectOfType<GameManager>();
            }

            return instance;
        }
    }

    private void Awake()
    {
        // The instance == this case covers an Instance call that found and cached this object
        // before its own Awake ran; without it that object would not be made permanent.
        if (instance == null || instance == this)
        {
            instance = this;
            // Passing the component keeps its whole GameObject, with its other components and
            // children, across scene loads.
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != instance)
            {
                // The later copy's whole GameObject is destroyed, so its Inspector values are
                // dropped and the surviving instance's state stays as it was.
                Destroy(this.gameObject);
            }
        }
    }

    //LEVEL PROGRESS
    public bool Level1Complete;
    public bool Level2Complete;
    public bool Level3Complete;
    public bool Level4Complete;
    public bool Level5Complete;
    public bool Level6Complete;
    public bool Level7Complete;
    public bool Level8Complete;
    public bool Level9Complete;
    public bool Level9Part2Complete;
    public bool level01found;

    //ROOMS FOUND
    public bool GraveyardFound;
    public bool SewersFound;
    public bool DungeonFound;
    public bool AngryRoomFound;
    public bool ScytheRoomFound;
    public bool ParanoidRoomFound;
    public bool IgorRoomFound;
    public bool GalleryFound;

    //ART (there is no Art05 or Art16)
    public bool Art01Collected;
    public bool Art02Collected;
    public bool Art03Collected;
    public bool Art04Collected;
    public bool Art06Collected;
    public bool Art07Collected;
    public bool Art08Collected;
    public bool Art09Collected;
    public bool Art10Collected;
    public bool Art11Collected;
    public bool Art12Collected;
    public bool Art13Collected;
    public bool Art14Collected;
    public bool Art15Collected;
    public bool Art17Collected;

    //RANDOM NOTES (RN061 and RN062 are two separate notes)
    public bool RN01Collected;
    public bool RN02Collected;
    public bool RN03Collected;
    public bool RN04Collected;
    public bool RN05Collected;
    public bool RN061Collected;
    public bool RN062Collected;
    public bool RN07Collected;
    public bool RN08Collected;
    public bool RN09Collected;
    public bool RN10Collected;
    public bool RN11Collected;
    public bool RN12Collected;
    public bool RN13Collected;
    public bool RN14Collected;
    public bool RN15Collected;
    public bool RN16Collected;

    //HATS
    public bool Hat01Found;
    public bool Hat02Found;
    public bool Hat03Found;
    public bool Hat04Found;
    public bool Hat05Found;
    public bool Hat06Found;
    public bool Hat07Found;
    public bool Hat08Found;
    /// <summary>
    /// The Wearing flags are independent of the Found flags: nothing in this class requires a hat
    /// to be found before it is worn, or stops more than one WearingHat flag from being true.
    /// </summary>
    public bool WearingHat01;
    public bool WearingHat02;
    public bool WearingHat03;
    public bool WearingHat04;
    public bool WearingHat05;
    public bool WearingHat06;
    public bool WearingHat07;
    public bool WearingHat08;

    //ITEMS AND WORLD
    public bool Item_KeyPickedUp;
    public bool Item_ShovelPickedUp;
    public bool Item_FlutePickedUp;
    public bool KeyDoorOpened;
    public bool HatchOpened;
    public bool AlienFreed;

    //ACHIEVEMENTS (set by the COMP_ methods below; ART_MUSEUM_VISITOR has no setter in src)
    public bool SPECIAL_PATIENT;
    public bool HISTORY_STUDENT;
    public bool IN_THE_YEAR_3000;
    public bool MASOCHIST;
    public bool STALKER;
    public bool UNKNOWN;
    public bool HIPSTER;
    public bool ANTI_HIPSTER;
    public bool FUNNY_HAT_HOARDER;
    public bool HAT_HOARDER;
    public bool CONTROL_FREAK;
    public bool ESCAPE_PLANNER;
    public bool GOOD_LISTENER;
    public bool ART_MUSEUM_VISITOR;
    public bool DISCO_TIME;
    public bool COWARD;
    public bool RAIDER_OF_TOMBS;
    public bool DOG_WHISPERER;
    public bool BELIEVER;
    public bool PATIENT_PATIENT;
    public bool BASIC_FRIDAY;
    public bool DREAM_CHASER;
    public bool FAKE_POPE;
    public bool LOST;
    public bool BUILDING_INSPECTOR;
    public bool MUST_BUY;
    public bool UNDERSTANDER_OF_EVERYTHING;

    //CHECKPOINT (written by SetCheckpoint, the listeners' LoadNextLevel and CameraGoToDoor, read back by PlayLevelStart)
    public bool CheckpointIsChecked;
    public Vector3 HeroPosition;
    public float HeroYRotation;
    public string Layer;
    public bool CameraIsLocked;
    public float CameraLockedY;
    public bool IsHugeMap;
    public bool DifferentSmallCamera;

    //CHECKPOINT CAMERA AREAS (copies of CameraInputListener's custom fields)
    public float customX;
    public float customZ;
    public float customXAreaStart;
    public float customXAreaEnd;
    public float customZAreaStart;
    public float customZAreaEnd;
    public float customX2;
    public float customZ2;
    public float customY2;
    public float customXAreaStart2;
    public float customXAreaEnd2;
    public float customZAreaStart2;
    public float customZAreaEnd2;
    public float customX3;
    public float customZ3;
    public float customY3;
    public float customXAreaStart3;
    public float customXAreaEnd3;
    public float customZAreaStart3;
    public float customZAreaEnd3;
    public float customX4;
    public float customZ4;
    public float customY4;
    public float customXAreaStart4;
    public float customXAreaEnd4;
    public float customZAreaStart4;
    public float customZAreaEnd4;
    public float customX5;
    public float customZ5;
    public float customXAreaStart5;
    public float customXAreaEnd5;
    public float customZAreaStart5;
    public float customZAreaEnd5;

    //UI AND SESSION
    public bool NeedToTypeText;
    public bool CloseHintEnabled;
    public bool ContinueButtonEnabled;
    public bool ComingFromSewers;

    //FAILURES (shown in the gallery; MASOCHIST needs it to stay 0)
    public int FAILCount;

    //SETTINGS: dropdown indices, all 0 (first option); with no settings file these start values are what gets saved
    public int ResolutionValue;
    public int AnisotropicTexturesValue;
    public int AntiAliasingValue;
    public int VSyncValue;
    public int ShadowQualityValue;
    public int TextureQualityValue;
    public bool SSAO;
    //Multiplies every sound volume, so it starts at full volume; 0 would mute a game with no settings file.
    public float MASTERSFXVolume = 1f;

    /// <summary>
    /// Adds one per call, with no upper bound and no reset anywhere in this class, so the count
    /// grows over the whole playthrough. For example, three fails in different levels leave
    /// FAILCount at 3.
    /// </summary>
    public void FAIL()
    {
        FAILCount++;
    }

    /// <summary>
    /// Only sets the flag; nothing in this class clears it, so once set, ContinueButtonEnabled
    /// stays true for the session.
    /// </summary>
    public void EnableContinueButton()
    {
        ContinueButtonEnabled = true;
    }

    /// <summary>
    /// Like every COMP_ method, this only sets its flag to true. Calling it again, or in any order
    /// with the others, gives the same result, and no call ever takes an achievement back.
    /// </summary>
    public void COMP_SPECIAL_PATIENT()
    {
        SPECIAL_PATIENT = true;
    }

    public void COMP_HISTORY_STUDENT()
    {
        HISTORY_STUDENT = true;
    }

    public void COMP_IN_THE_YEAR_3000()
    {
        IN_THE_YEAR_3000 = true;
    }

    /// <summary>
    /// Sets MASOCHIST unconditionally. The FAILCount check named in the field comment is not made
    /// here, so the caller must see FAILCount == 0 before calling it.
    /// </summary>
    public void COMP_MASOCHIST()
    {
        MASOCHIST = true;
    }

    public void COMP_STALKER()
    {
        STALKER = true;
    }

    public void COMP_UNKNOWN()
    {
        UNKNOWN = true;
    }

    public void COMP_HIPSTER()
    {
        HIPSTER = true;
    }

    public void COMP_ANTI_HIPSTER()
    {
        ANTI_HIPSTER = true;
    }

    public void COMP_FUNNY_HAT_HOARDER()
    {
        FUNNY_HAT_HOARDER = true;
    }

    public void COMP_HAT_HOARDER()
    {
        HAT_HOARDER = true;
    }

    public void COMP_CONTROL_FREAK()
    {
        CONTROL_FREAK = true;
    }

    public void COMP_ESCAPE_PLANNER()
    {
        ESCAPE_PLANNER = true;
    }

    public void COMP_GOOD_LISTENER()
    {
        GOOD_LISTENER = true;
    }

    public void COMP_DISCO_TIME()
    {
        DISCO_TIME = true;
    }

    public void COMP_COWARD()
    {
        COWARD = true;
    }

    public void COMP_RAIDER_OF_TOMBS()
    {
        RAIDER_OF_TOMBS = true;
    }

    public void COMP_DOG_WHISPERER()
    {
        DOG_WHISPERER = true;
    }

    public void COMP_BELIEVER()
    {
        BELIEVER = true;
    }

    public void COMP_PATIENT_PATIENT()
    {
        PATIENT_PATIENT = true;
    }

    public void COMP_BASIC_FRIDAY()
    {
        BASIC_FRIDAY = true;
    }

    public void COMP_DREAM_CHASER()
    {
        DREAM_CHASER = true;
    }

    public void COMP_FAKE_POPE()
    {
        FAKE_POPE = true;
    }

    public void COMP_LOST()
    {
        LOST = true;
    }

    public void COMP_BUILDING_INSPECTOR()
    {
        BUILDING_INSPECTOR = true;
    }

    public void COMP_MUST_BUY()
    {
        MUST_BUY = true;
    }

    public void COMP_UNDERSTANDER_OF_EVERYTHING()
    {
        UNDERSTANDER_OF_EVERYTHING = true;
    }
}
