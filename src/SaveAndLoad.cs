/*
 * Keeps the game's progress and its settings in two binary files under Unity's persistent data
 * folder, one file per type. Saving builds a fresh SaveThis or SaveSettings and serializes it with
 * BinaryFormatter. Loading deserializes through a binder that admits only those two types, stores
 * the result in the static fields, then copies each value onto the GameManager and MusicManager
 * singletons. Wiping writes progress taken from a CleanSave and reloads it, so the singletons
 * change in the same call. When no settings file exists, a resolution index is picked from the
 * screen and a settings file is written at once.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;


public static class SaveAndLoad
{
    /// <summary>
    /// Last progress object written or read. SaveGame, WipeGame and LoadGame each replace it, so it
    /// matches the file only after one of them has run.
    /// </summary>
    public static SaveThis save;
    /// <summary>
    /// Settings object last written by SaveSettingsToFile or read by LoadSettings.
    /// </summary>
    public static SaveSettings sSave;
    /// <summary>
    /// Holds the reset values and is set only by WipeGame.
    /// </summary>
    public static CleanSave cSave;

    public static void SaveGame()
    {
        // No field is set here, so the file receives whatever a newly constructed SaveThis holds.
        save = new SaveThis();

        Debug.Log("saving...");
        Debug.Log(Application.persistentDataPath);

        BinaryFormatter bf = new BinaryFormatter();

        // File.Create empties an existing file of this name, so each save replaces the last one
        // rather than adding to it. The same path string appears in WipeGame and LoadGame, and it
        // must stay identical in all three.
        FileStream file = File.Create(Application.persistentDataPath + "/StatusInsane.sf");
        bf.Serialize(file, save);
        file.Close();
    }

    public static void WipeGame()
    {
        // Fields of the fresh SaveThis that are not copied below keep what its constructor gave
        // them, and those values are written to the file as well.
        save = new SaveThis();
        cSave = new CleanSave();

        Debug.Log("Wiping save...");

        save.L1C = cSave.L1C;
        save.L2C = cSave.L2C;
        save.L3C = cSave.L3C;
        save.L4C = cSave.L4C;
        save.L5C = cSave.L5C;
        save.L6C = cSave.L6C;
        save.L7C = cSave.L7C;
        save.L8C = cSave.L8C;
        save.L9C = cSave.L9C;
        save.L9C2 = cSave.L9C2;
        save.A01C = cSave.A01C;
        save.A02C = cSave.A02C;
        save.A03C = cSave.A03C;
        save.A04C = cSave.A04C;
        save.A05C = cSave.A05C;
        save.A06C = cSave.A06C;
        save.A07C = cSave.A07C;
        save.A08C = cSave.A08C;
        save.A09C = cSave.A09C;
        save.A10C = cSave.A10C;
        save.A11C = cSave.A11C;
        save.A12C = cSave.A12C;
        save.A13C = cSave.A13C;
        save.A14C = cSave.A14C;
        save.A15C = cSave.A15C;
        save.A17C = cSave.A17C;
        save.AlFr = cSave.AlFr;
        save.RN01C = cSave.RN01C;
        save.RN02C = cSave.RN02C;
        save.RN03C = cSave.RN03C;
        save.RN04C = cSave.RN04C;
        save.RN05C = cSave.RN05C;
        save.RN061C = cSave.RN061C;
        save.RN062C = cSave.RN062C;
        save.RN07C = cSave.RN07C;
        save.RN08C = cSave.RN08C;
        save.RN09C = cSave.RN09C;
        save.RN10C = cSave.RN10C;
        save.RN11C = cSave.RN11C;
        save.RN12C = cSave.RN12C;
        save.RN13C = cSave.RN13C;
        save.RN14C = cSave.RN14C;
        save.RN15C = cSave.RN15C;
        save.RN16C = cSave.RN16C;
        save.H01F = cSave.H01F;
        save.H02F = cSave.H02F;
        save.H03F = cSave.H03F;
        save.H04F = cSave.H04F;
        save.H05F = cSave.H05F;
        save.H06F = cSave.H06F;
        save.H07F = cSave.H07F;
        save.H08F = cSave.H08F;
        save.WH01 = cSave.WH01;
        save.WH02 = cSave.WH02;
        save.WH03 = cSave.WH03;
        save.WH04 = cSave.WH04;
        save.WH05 = cSave.WH05;
        save.WH06 = cSave.WH06;
        save.WH07 = cSave.WH07;
        save.WH08 = cSave.WH08;
        save.GrF = cSave.GrF;
        save.SF = cSave.SF;
        save.DF = cSave.DF;
        save.ARF = cSave.ARF;
        save.SRF = cSave.SRF;
        save.PRF = cSave.PRF;
        save.IRF = cSave.IRF;
        save.L01F = cSave.L01F;
        save.GaF = cSave.GaF;
        save.GaF = cSave.GaF;
        save.Failds = cSave.Failds;
        save.KeyPickedUp = cSave.KeyPickedUp;
        save.KeyDoorOpened = cSave.KeyDoorOpened;
        save.SSPECIAL_PATIENT = cSave.SSPECIAL_PATIENT;
        save.HHISTORY_STUDENT = cSave.HHISTORY_STUDENT;
        save.IIN_THE_YEAR_3000 = cSave.IIN_THE_YEAR_3000;
        save.MMASOCHIST = cSave.MMASOCHIST;
        save.SSTALKER = cSave.SSTALKER;
        save.UUNKNOWN = cSave.UUNKNOWN;
        save.HHIPSTER = cSave.HHIPSTER;
        save.AANTI_HIPSTER = cSave.AANTI_HIPSTER;
        save.FFUNNY_HAT_HOARDER = cSave.FFUNNY_HAT_HOARDER;
        save.HHAT_HOARDER = cSave.HHAT_HOARDER;
        save.CCONTROL_FREAK = cSave.CCONTROL_FREAK;
        save.EESCAPE_PLANNER = cSave.EESCAPE_PLANNER;
        save.GGOOD_LISTENER = cSave.GGOOD_LISTENER;
        save.AART_MUSEUM_VISITOR = cSave.AART_MUSEUM_VISITOR;
        save.DDISCO_TIME = cSave.DDISCO_TIME;
        save.CCOWARD = cSave.CCOWARD;
        save.RRAIDER_OF_TOMBS = cSave.RRAIDER_OF_TOMBS;
        save.DDOG_WHISPERER = cSave.DDOG_WHISPERER;
        save.BBELIEVER = cSave.BBELIEVER;
        save.PPATIENT_PATIENT = cSave.PPATIENT_PATIENT;
        save.BBASIC_FRIDAY = cSave.BBASIC_FRIDAY;
        save.DDREAM_CHASER = cSave.DDREAM_CHASER;
        save.FFAKE_POPE = cSave.FFAKE_POPE;
        save.LLOST = cSave.LLOST;
        save.BBUILDING_INSPECTOR = cSave.BBUILDING_INSPECTOR;
        save.MMUST_BUY = cSave.MMUST_BUY;
        save.UUNDERSTANDER_OF_EVERYTHING = cSave.UUNDERSTANDER_OF_EVERYTHING;

        BinaryFormatter bf = new BinaryFormatter();

        // Uses the same file and format as SaveGame, so the next load sees the wiped progress.
        FileStream file = File.Create(Application.persistentDataPath + "/StatusInsane.sf");
        bf.Serialize(file, save);
        // Closing before LoadGame matters. File.Create opens the file without sharing, so while
        // this stream stayed open the File.Open in LoadGame would fail.
        file.Close();

        // Reading the file back sends the reset values through LoadThis, so GameManager drops the
        // old progress within this same call.
        LoadGame();
    }

    public static void SaveSettingsToFile()
    {
        // Like SaveGame, this writes whatever a new SaveSettings holds and sets no field itself.
        sSave = new SaveSettings();

        Debug.Log("saving settings...");
        Debug.Log(Application.persistentDataPath);

        BinaryFormatter bf = new BinaryFormatter();

        FileStream file = File.Create(Application.persistentDataPath + "/InsaneSettings.sf");
        bf.Serialize(file, sSave);
        file.Close();
    }

    public static void LoadGame()
    {
        // With no save file this does nothing, and GameManager keeps the values it already has.
        if (File.Exists(Application.persistentDataPath + "/StatusInsane.sf"))
        {
            Debug.Log("loading...");
            Debug.Log(Application.persistentDataPath);
            BinaryFormatter bf = new BinaryFormatter();
            // The binder limits what Deserialize may build to SaveThis and SaveSettings. Any other
            // type named in the file throws before an object is made.
            bf.Binder = new SaveBinder();

            FileStream file = File.Open(Application.persistentDataPath + "/StatusInsane.sf", FileMode.Open);

            // The binder admits both types, so this cast throws if the progress file holds a
            // SaveSettings.
            save = (SaveThis)bf.Deserialize(file);

            // The static save field now holds the loaded object, so later reads of it see the
            // file's values.
            LoadThis(save);

            file.Close();
        }
    }

    public static void LoadSettings()
    {
        if (File.Exists(Application.persistentDataPath + "/InsaneSettings.sf"))
        {
            Debug.Log("loading settings...");
            Debug.Log(Application.persistentDataPath);
            BinaryFormatter bf = new BinaryFormatter();
            // Same binder as LoadGame, so the settings file is held to the same two types.
            bf.Binder = new SaveBinder();

            FileStream file = File.Open(Application.persistentDataPath + "/InsaneSettings.sf", FileMode.Open);

            // As in LoadGame, a file holding the other admitted type passes the binder and then
            // fails this cast.
            sSave = (SaveSettings)bf.Deserialize(file);

            LoadTheseSettings(sSave);

            file.Close();
        }
        else
        {
            // On the first run a resolution index is picked from the screen, then a settings file
            // is written, so the next call reads that file instead of landing here.
            SetDefaultResolution();
            SaveSettingsToFile();
        }
    }

    //most compatible display size
    static void SetDefaultResolution()
    {
        // This is an index into Screen.resolutions. Counting goes on after a match, so the last
        // entry with the current width wins. With entries 1280, 1920 and 1920 wide and a current
        // width of 1920, ResolutionValue ends at 2. Only width is compared, and if nothing
        // matches, ResolutionValue is left as it was.
        int count = 0;
        foreach (Resolution res in Screen.resolutions)
        {
            if (res.width == Screen.currentResolution.width)
            {
                GameManager.Instance.ResolutionValue = count;
            }
            count++;
        }
    }

    /// <summary>
    /// Copies each stored setting onto the singletons, so GameManager.Instance and
    /// MusicManager.Instance must exist when LoadSettings runs. A saved resolution index of 12 on a
    /// machine listing 8 resolutions becomes 7. An empty list gives -1, and a negative saved index
    /// passes through unchanged.
    /// </summary>
    static void LoadTheseSettings(SaveSettings sSave)
    {
        // A saved index past the end of this machine's resolution list takes its last entry.
        GameManager.Instance.ResolutionValue = Mathf.Min(sSave.RV, Screen.resolutions.Length - 1);
        GameManager.Instance.TextureQualityValue = sSave.TQ;
        GameManager.Instance.ShadowQualityValue = sSave.SR;

        GameManager.Instance.AnisotropicTexturesValue = sSave.AF;

        GameManager.Instance.VSyncValue = sSave.VS;
        GameManager.Instance.AntiAliasingValue = sSave.AA;
        GameManager.Instance.SSAO = sSave.SSAOs;
        GameManager.Instance.MASTERSFXVolume = sSave.MASTERSFXX;
        // Music volume goes to MusicManager rather than GameManager, so both singletons are needed
        // here.
        MusicManager.Instance.MASTERMusicVolume = sSave.MASTERMusicc;
    }

    /// <summary>
    /// Copies each stored flag and count onto GameManager, field by field. GameManager.Instance
    /// must be available before LoadGame or WipeGame runs. A flag left out of this list stays at
    /// whatever value GameManager already held.
    /// </summary>
    static void LoadThis(SaveThis save)
    {
        GameManager.Instance.Level1Complete = save.L1C;
        GameManager.Instance.Level2Complete = save.L2C;
        GameManager.Instance.Level3Complete = save.L3C;
        GameManager.Instance.Level4Complete = save.L4C;
        GameManager.Instance.Level5Complete = save.L5C;
        GameManager.Instance.Level6Complete = save.L6C;
        GameManager.Instance.Level7Complete = save.L7C;
        GameManager.Instance.Level8Complete = save.L8C;
        GameManager.Instance.Level9Complete = save.L9C;
        GameManager.Instance.Level9Part2Complete = save.L9C2;

        GameManager.Instance.Art01Collected = save.A01C;
        GameManager.Instance.Art02Collected = save.A02C;
        GameManager.Instance.Art03Collected = save.A03C;
        GameManager.Instance.Art04Collected = save.A04C;
        GameManager.Instance.Art06Collected = save.A06C;
        GameManager.Instance.Art07Collected = save.A07C;
        GameManager.Instance.Art08Collected = save.A08C;
        GameManager.Instance.Art09Collected = save.A09C;
        GameManager.Instance.Art10Collected = save.A10C;
        GameManager.Instance.Art11Collected = save.A11C;
        GameManager.Instance.Art12Collected = save.A12C;
        GameManager.Instance.Art13Collected = save.A13C;
        GameManager.Instance.Art14Collected = save.A14C;
        GameManager.Instance.Art15Collected = save.A15C;
        GameManager.Instance.Art17Collected = save.A17C;

        GameManager.Instance.AlienFreed = save.AlFr;

        GameManager.Instance.RN01Collected = save.RN01C;
        GameManager.Instance.RN02Collected = save.RN02C;
        GameManager.Instance.RN03Collected = save.RN03C;
        GameManager.Instance.RN04Collected = save.RN04C;
        GameManager.Instance.RN05Collected = save.RN05C;
        GameManager.Instance.RN061Collected = save.RN061C;
        GameManager.Instance.RN062Collected = save.RN062C;
        GameManager.Instance.RN07Collected = save.RN07C;
        GameManager.Instance.RN08Collected = save.RN08C;
        GameManager.Instance.RN09Collected = save.RN09C;
        GameManager.Instance.RN10Collected = save.RN10C;
        GameManager.Instance.RN11Collected = save.RN11C;
        GameManager.Instance.RN12Collected = save.RN12C;
        GameManager.Instance.RN13Collected = save.RN13C;
        GameManager.Instance.RN14Collected = save.RN14C;
        GameManager.Instance.RN15Collected = save.RN15C;
        GameManager.Instance.RN16Collected = save.RN16C;

        GameManager.Instance.Hat01Found = save.H01F;
        GameManager.Instance.Hat02Found = save.H02F;
        GameManager.Instance.Hat03Found = save.H03F;
        GameManager.Instance.Hat04Found = save.H04F;
        GameManager.Instance.Hat05Found = save.H05F;
        GameManager.Instance.Hat06Found = save.H06F;
        GameManager.Instance.Hat07Found = save.H07F;
        GameManager.Instance.Hat08Found = save.H08F;

        GameManager.Instance.WearingHat01 = save.WH01;
        GameManager.Instance.WearingHat02 = save.WH02;
        GameManager.Instance.WearingHat03 = save.WH03;
        GameManager.Instance.WearingHat04 = save.WH04;
        GameManager.Instance.WearingHat05 = save.WH05;
        GameManager.Instance.WearingHat06 = save.WH06;
        GameManager.Instance.WearingHat07 = save.WH07;
        GameManager.Instance.WearingHat08 = save.WH08;

        GameManager.Instance.GraveyardFound = save.GrF;
        GameManager.Instance.SewersFound = save.SF;
        GameManager.Instance.DungeonFound = save.DF;
        GameManager.Instance.AngryRoomFound = save.ARF;
        GameManager.Instance.ScytheRoomFound = save.SRF;
        GameManager.Instance.ParanoidRoomFound = save.PRF;
        GameManager.Instance.IgorRoomFound = save.IRF;
        GameManager.Instance.level01found = save.L01F;
        GameManager.Instance.GalleryFound = save.GaF;

        // FAILCount and ContinueButtonEnabled come from the file like the flags, so the continue
        // button's state follows the last save.
        GameManager.Instance.FAILCount = save.Failds;
        GameManager.Instance.ContinueButtonEnabled = save.ContinueButton;
        GameManager.Instance.Item_KeyPickedUp = save.KeyPickedUp;
        GameManager.Instance.KeyDoorOpened = save.KeyDoorOpened;


        GameManager.Instance.SPECIAL_PATIENT = save.SSPECIAL_PATIENT;
        GameManager.Instance.HISTORY_STUDENT = save.HHISTORY_STUDENT;
        GameManager.Instance.IN_THE_YEAR_3000 = save.IIN_THE_YEAR_3000;
        GameManager.Instance.MASOCHIST = save.MMASOCHIST;
        GameManager.Instance.STALKER = save.SSTALKER;
        GameManager.Instance.UNKNOWN = save.UUNKNOWN;
        GameManager.Instance.HIPSTER = save.HHIPSTER;
        GameManager.Instance.ANTI_HIPSTER = save.AANTI_HIPSTER;
        GameManager.Instance.FUNNY_HAT_HOARDER = save.FFUNNY_HAT_HOARDER;
        GameManager.Instance.HAT_HOARDER = save.HHAT_HOARDER;
        GameManager.Instance.CONTROL_FREAK = save.CCONTROL_FREAK;
        GameManager.Instance.ESCAPE_PLANNER = save.EESCAPE_PLANNER;
        GameManager.Instance.GOOD_LISTENER = save.GGOOD_LISTENER;
        GameManager.Instance.ART_MUSEUM_VISITOR = save.AART_MUSEUM_VISITOR;
        GameManager.Instance.DISCO_TIME = save.DDISCO_TIME;
        GameManager.Instance.COWARD = save.CCOWARD;
        GameManager.Instance.RAIDER_OF_TOMBS = save.RRAIDER_OF_TOMBS;
        GameManager.Instance.DOG_WHISPERER = save.DDOG_WHISPERER;
        GameManager.Instance.BELIEVER = save.BBELIEVER;
        GameManager.Instance.PATIENT_PATIENT = save.PPATIENT_PATIENT;
        GameManager.Instance.BASIC_FRIDAY = save.BBASIC_FRIDAY;
        GameManager.Instance.DREAM_CHASER = save.DDREAM_CHASER;
        GameManager.Instance.FAKE_POPE = save.FFAKE_POPE;
        GameManager.Instance.LOST = save.LLOST;
        GameManager.Instance.BUILDING_INSPECTOR = save.BBUILDING_INSPECTOR;
        GameManager.Instance.MUST_BUY = save.MMUST_BUY;
        GameManager.Instance.UNDERSTANDER_OF_EVERYTHING = save.UUNDERSTANDER_OF_EVERYTHING;
    }

    // The save files hold only the two classes written above; any other type named in a file is
    // refused before it is made.
    class SaveBinder : System.Runtime.Serialization.SerializationBinder
    {
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            // Only the type's full name is compared and assemblyName is ignored, so a file whose
            // type was recorded under a different assembly name still maps to these classes.
            if (typeName == typeof(SaveThis).FullName)
            {
                return typeof(SaveThis);
            }
            if (typeName == typeof(SaveSettings).FullName)
            {
                return typeof(SaveSettings);
            }
            // Deserialize lets this exception through, and neither LoadGame nor LoadSettings
            // catches it, so it reaches their callers.
            throw new System.Runtime.Serialization.SerializationException("Not a save type: " + typeName);
        }
    }
}
