/*
 * Plays non-positional one-shot sounds through one AudioSource held by a singleton that survives
 * scene loads. Each Play method pairs its Inspector-assigned clip with a private base volume and
 * multiplies that by GameManager.Instance.MASTERSFXVolume at the moment of the call, so a changed
 * setting applies to the next sound with no refresh step. Instance finds the manager lazily, and
 * Awake fills Source from the required AudioSource before keeping only the first manager.
 * PlayOneShot layers clips, so sounds started close together overlap on the one Source instead of
 * cutting each other off.
 */
using UnityEngine;

/// <summary>
/// The 2D counterpart of SoundManager: its Play methods take no position and play on Source where
/// it is, for UI, story and music stingers. Each clip is assigned in the Inspector.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SoundManager2D : MonoBehaviour
{
    /// <summary>
    /// Shared by Instance and Awake. It holds whichever manager was found by Instance or ran Awake
    /// first, and every later copy is destroyed against it.
    /// </summary>
    private static SoundManager2D instance;

    //VOLUME MUST BE HERE
    private float accessGrantedVolume = 1.0f;
    private float artMuseumDoorVolume = 1.0f;
    /// <summary>
    /// Base volumes are private and set in code, so the Inspector cannot tune them. The heard level
    /// is Source.volume times base times MASTERSFXVolume: a button click at base 0.5, with master
    /// 0.8 and Source at 1, plays at 0.4.
    /// </summary>
    private float buttonClickVolume = 0.5f;
    private float buttonClickExitVolume = 0.5f;
    private float dangerousElectricThingVolume = 0.7f;
    private float dramaticSoundVolume = 1.0f;
    private float dumpsterFallVolume = 0.85f;
    private float dungeonDoorCloseVolume = 1.0f;
    private float epicSoundVolume = 1.0f;
    private float failureVolume = 1.0f;
    private float fallings2Volume = 1.0f;
    private float flead1Volume = 1.0f;
    private float flead2Volume = 1.0f;
    private float flead3Volume = 1.0f;
    private float flead4Volume = 1.0f;
    private float flead5Volume = 1.0f;
    private float flead6Volume = 1.0f;
    private float flead7Volume = 1.0f;
    private float flead8Volume = 1.0f;
    private float flead9Volume = 1.0f;
    private float flead10Volume = 1.0f;
    private float flead11Volume = 1.0f;
    private float flead12Volume = 1.0f;
    private float flead13Volume = 1.0f;
    private float flead14Volume = 1.0f;
    private float flead15Volume = 1.0f;
    private float fleadSpawnVolume = 1.0f;
    private float freedomGateOpenVolume = 1.0f;
    private float graveyardCompleteVolume = 1.0f;
    private float graveyardGateVolume = 1.0f;
    private float graveyardGateCloseVolume = 1.0f;
    private float hatVolume = 0.75f;
    private float headSmackVolume = 1.0f;
    private float igorAngryVolume = 0.9f;
    private float igorChickenVolume = 0.9f;
    private float igorHappyVolume = 0.9f;
    /// <summary>
    /// IgorHappyLoud keeps a base of 1.0 while the other Igor sounds sit at 0.9, so at any master
    /// volume it plays about 11 percent louder than they do.
    /// </summary>
    private float igorHappyLoudVolume = 1.0f;
    private float igorSadVolume = 0.9f;
    private float insaSkelluVolume = 1.0f;
    private float itemPickUpVolume = 0.85f;
    private float levelEndVolume = 1.0f;
    private float levelEndFAKEVolume = 1.0f;
    private float levelStartVolume = 1.0f;
    private float magnetHitVolume = 1.0f;
    private float magnetHookOpenVolume = 1.0f;
    private float magnetTriggerVolume = 1.0f;
    private float mazeEnterVolume = 0.8f;
    private float paperVolume = 0.75f;
    private float paranoidButtonVolume = 0.6f;
    private float sinkoWarningsVolume = 0.85f;
    private float stairwayCollapseVolume = 1.0f;
    private float steveRIPVolume = 1.0f;
    private float treasureHuntVolume = 1.0f;
    private float treeOfLifeVolume = 0.8f;
    private float unWatchPaintingVolume = 0.75f;
    private float watchPaintingVolume = 0.75f;
    private float youmustnotescapeVolume = 1.0f;

    public static SoundManager2D Instance
    {
        get
        {
            // Returns null when no active SoundManager2D is in the loaded scenes. Once found, the
            // reference is cached, and Unity's == makes a destroyed manager count as null, so the
            // next call searches again.
            if (instance == null)
            {
                instance = FindObjectOfType<SoundManager2D>();
            }

            return instance;
        }
    }

    /// <summary>
    /// Keeps a single manager across scene loads, as SoundManager does, so a sound played just
    /// before a load is heard to its end.
    /// </summary>
    private void Awake()
    {
        // RequireComponent guarantees an AudioSource on this GameObject, so a Source left empty in
        // the Inspector is filled here, while one already assigned, even on another object, is
        // kept.
        if (Source == null) Source = GetComponent<AudioSource>();
        // As in GameManager.Awake, the instance == this case covers a manager that Instance cached
        // before its Awake ran, so it is still made permanent.
        if (instance == null || instance == this)
        {
            instance = this;
            // DontDestroyOnLoad on the component keeps its whole GameObject, and with it Source,
            // alive across loads.
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != instance)
            {
                // Only the later copy's GameObject goes, so its Inspector clips and Source are
                // dropped and the first manager's clips keep being used.
                Destroy(this.gameObject);
            }
        }
    }

    /// <summary>
    /// All Play methods share this one source, so its own volume and mute state scale or silence
    /// every sound here. It is public so the Inspector can point it at an AudioSource elsewhere,
    /// which Awake then leaves alone.
    /// </summary>
    public AudioSource Source;
    /// <summary>
    /// Clips are serialized by field name, so renaming a field loses its Inspector assignment. Each
    /// clip is read only by the Play method that carries its name.
    /// </summary>
    public AudioClip AccessGranted;
    public AudioClip ArtMuseumDoor;
    public AudioClip ButtonClick;
    public AudioClip ButtonClickExit;
    public AudioClip DangerousElectricThing;
    public AudioClip DramaticSound;
    public AudioClip DumpsterFall;
    public AudioClip DungeonDoorClose;
    public AudioClip EPICSound;
    public AudioClip FAILURE;
    public AudioClip Fallings2;
    public AudioClip Flead1;
    public AudioClip Flead2;
    public AudioClip Flead3;
    public AudioClip Flead4;
    public AudioClip Flead5;
    public AudioClip Flead6;
    public AudioClip Flead7;
    public AudioClip Flead8;
    public AudioClip Flead9;
    public AudioClip Flead10;
    public AudioClip Flead11;
    public AudioClip Flead12;
    public AudioClip Flead13;
    public AudioClip Flead14;
    public AudioClip Flead15;
    public AudioClip FleadSpawn;
    public AudioClip FreedomGateOpen;
    public AudioClip GraveyardComplete;
    public AudioClip GraveyardGate;
    public AudioClip GraveyardGateClose;
    public AudioClip Hat;
    public AudioClip HeadSmack;
    public AudioClip IgorAngry;
    public AudioClip IgorChicken;
    public AudioClip IgorHappy;
    public AudioClip IgorHappyLoud;
    public AudioClip IgorSad;
    public AudioClip InsaSkellu;
    public AudioClip ItemPickUp;
    public AudioClip LevelEnd;
    public AudioClip LevelEndFAKE;
    public AudioClip LevelStart;
    public AudioClip MagnetHit;
    public AudioClip MagnetHookOpen;
    public AudioClip MagnetTrigger;
    public AudioClip MazeEnter;
    public AudioClip Paper;
    public AudioClip ParanoidButton;
    public AudioClip SinkoWarnings;
    public AudioClip StairwayCollapse;
    public AudioClip SteveRIP;
    public AudioClip TreasureHunt;
    public AudioClip TreeOfLife;
    public AudioClip UnWatchPainting;
    public AudioClip WatchPainting;
    public AudioClip YOUMUSTNOTESCAPE;

    public void PlayAccessGranted()
    {
        // Every Play method has this shape. GameManager.Instance is read on each call, so a
        // GameManager must exist whenever a sound is played, and PlayOneShot starts the clip
        // without stopping anything already sounding on Source.
        Source.PlayOneShot(AccessGranted, accessGrantedVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayArtMuseumDoor()
    {
        Source.PlayOneShot(ArtMuseumDoor, artMuseumDoorVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayButtonClick()
    {
        // With MASTERSFXVolume 1 the click plays at 0.5 of Source's volume; with master 0.6 it
        // plays at 0.3.
        Source.PlayOneShot(ButtonClick, buttonClickVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayButtonClickExit()
    {
        Source.PlayOneShot(ButtonClickExit, buttonClickExitVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayDangerousElectricThing()
    {
        Source.PlayOneShot(DangerousElectricThing, dangerousElectricThingVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayDramaticSound()
    {
        Source.PlayOneShot(DramaticSound, dramaticSoundVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayDumpsterFall()
    {
        Source.PlayOneShot(DumpsterFall, dumpsterFallVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayDungeonDoorClose()
    {
        Source.PlayOneShot(DungeonDoorClose, dungeonDoorCloseVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayEPICSound()
    {
        Source.PlayOneShot(EPICSound, epicSoundVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayFAILURE()
    {
        Source.PlayOneShot(FAILURE, failureVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayFallings2()
    {
        Source.PlayOneShot(Fallings2, fallings2Volume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayFlead1()
    {
        // Flead1 to Flead15 each get their own method, clip and volume rather than an index, so a
        // caller chooses the clip by the method it calls. All fifteen use base 1.0.
        Source.PlayOneShot(Flead1, flead1Volume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayFlead2()
    {
        Source.PlayOneShot(Flead2, flead2Volume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayFlead3()
    {
        Source.PlayOneShot(Flead3, flead3Volume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayFlead4()
    {
        Source.PlayOneShot(Flead4, flead4Volume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayFlead5()
    {
        Source.PlayOneShot(Flead5, flead5Volume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayFlead6()
    {
        Source.PlayOneShot(Flead6, flead6Volume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayFlead7()
    {
        Source.PlayOneShot(Flead7, flead7Volume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayFlead8()
    {
        Source.PlayOneShot(Flead8, flead8Volume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayFlead9()
    {
        Source.PlayOneShot(Flead9, flead9Volume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayFlead10()
    {
        Source.PlayOneShot(Flead10, flead10Volume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayFlead11()
    {
        Source.PlayOneShot(Flead11, flead11Volume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayFlead12()
    {
        Source.PlayOneShot(Flead12, flead12Volume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayFlead13()
    {
        Source.PlayOneShot(Flead13, flead13Volume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayFlead14()
    {
        Source.PlayOneShot(Flead14, flead14Volume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayFlead15()
    {
        Source.PlayOneShot(Flead15, flead15Volume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayFleadSpawn()
    {
        Source.PlayOneShot(FleadSpawn, fleadSpawnVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayFreedomGateOpen()
    {
        Source.PlayOneShot(FreedomGateOpen, freedomGateOpenVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayGraveyardComplete()
    {
        Source.PlayOneShot(GraveyardComplete, graveyardCompleteVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayGraveyardGate()
    {
        Source.PlayOneShot(GraveyardGate, graveyardGateVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayGraveyardGateClose()
    {
        Source.PlayOneShot(GraveyardGateClose, graveyardGateCloseVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayHat()
    {
        Source.PlayOneShot(Hat, hatVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayHeadSmack()
    {
        Source.PlayOneShot(HeadSmack, headSmackVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayIgorAngry()
    {
        Source.PlayOneShot(IgorAngry, igorAngryVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayIgorChicken()
    {
        Source.PlayOneShot(IgorChicken, igorChickenVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayIgorHappy()
    {
        Source.PlayOneShot(IgorHappy, igorHappyVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayIgorHappyLoud()
    {
        Source.PlayOneShot(IgorHappyLoud, igorHappyLoudVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayIgorSad()
    {
        Source.PlayOneShot(IgorSad, igorSadVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayInsaSkellu()
    {
        Source.PlayOneShot(InsaSkellu, insaSkelluVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayItemPickUp()
    {
        Source.PlayOneShot(ItemPickUp, itemPickUpVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayLevelEnd()
    {
        Source.PlayOneShot(LevelEnd, levelEndVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayLevelEndFAKE()
    {
        // Kept apart from PlayLevelEnd with its own clip and volume, so the two can be tuned
        // separately even though both use base 1.0.
        Source.PlayOneShot(LevelEndFAKE, levelEndFAKEVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayLevelStart()
    {
        Source.PlayOneShot(LevelStart, levelStartVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayMagnetHit()
    {
        Source.PlayOneShot(MagnetHit, magnetHitVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayMagnetHookOpen()
    {
        Source.PlayOneShot(MagnetHookOpen, magnetHookOpenVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayMagnetTrigger()
    {
        Source.PlayOneShot(MagnetTrigger, magnetTriggerVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayMazeEnter()
    {
        Source.PlayOneShot(MazeEnter, mazeEnterVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayPaper()
    {
        Source.PlayOneShot(Paper, paperVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayParanoidButton()
    {
        Source.PlayOneShot(ParanoidButton, paranoidButtonVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlaySinkoWarnings()
    {
        Source.PlayOneShot(SinkoWarnings, sinkoWarningsVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayStairwayCollapse()
    {
        Source.PlayOneShot(StairwayCollapse, stairwayCollapseVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlaySteveRIP()
    {
        Source.PlayOneShot(SteveRIP, steveRIPVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayTreasureHunt()
    {
        Source.PlayOneShot(TreasureHunt, treasureHuntVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayTreeOfLife()
    {
        Source.PlayOneShot(TreeOfLife, treeOfLifeVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayUnWatchPainting()
    {
        Source.PlayOneShot(UnWatchPainting, unWatchPaintingVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayWatchPainting()
    {
        Source.PlayOneShot(WatchPainting, watchPaintingVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayYOUMUSTNOTESCAPE()
    {
        // No method here stops or fades a clip once it has started, so each one plays to its end.
        Source.PlayOneShot(YOUMUSTNOTESCAPE, youmustnotescapeVolume * GameManager.Instance.MASTERSFXVolume);
    }
}
