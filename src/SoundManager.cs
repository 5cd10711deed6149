/*
 * Plays one-shot sound effects for game events at a world position, through a single persistent
 * instance reached via Instance. Each public Play method moves this object's transform to the
 * given position, multiplies a per-sound volume field by GameManager.Instance.MASTERSFXVolume, and
 * plays a clip on the shared Source with PlayOneShot. Sounds with variants go through
 * PlayRandomAudio, which picks one of three or six clips with equal chance, while single sounds
 * call PlayOneShot directly. Because there is one object and one AudioSource, every call moves the
 * same emitter, so its position is whatever the latest call set.
 */
using UnityEngine;

/// <summary>
/// Unity adds an AudioSource when this component is added in the editor and blocks removing it, but
/// Source must still be assigned, because this class never assigns it.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Cached singleton, set by the first Awake or lazily by the Instance getter.
    /// </summary>
    private static SoundManager instance;

    //VOLUME MUST BE HERE
    private float bedVolume = 1.0f;
    /// <summary>
    /// Per-sound multipliers applied before the master volume; for example ratVoiceVolume 0.25 with
    /// MASTERSFXVolume 0.8 passes 0.2 to PlayOneShot. Being private and unmarked, these do not show
    /// in the inspector, so they are tuned here in code.
    /// </summary>
    private float ratVoiceVolume = 0.25f;
    /// <summary>
    /// Unlike its neighbours this one is public and has no initializer, so it is 0 unless a value
    /// is set in the inspector or by other code, and at 0 the wing clips play at zero volume.
    /// </summary>
    public float rafunzelsWingVolume;
    private float rafunzelHeadClinkVolume = 1.0f;
    private float chainsVolume = 0.15f;
    private float wallMoverLeverVolume = 0.25f;
    private float wallDestroyerSwitchVolume = 1.0f;
    private float frogVoiceVolume = 1.0f;
    private float trapTriggerVolume = 1.0f;
    private float electricWallVolume = 0.55f;
    private float ropeVolume = 0.75f;
    private float electroSwitchVolume = 1.0f;
    private float dungeonWallMovementVolume = 1.0f;
    private float dungeonWallTriggerVolume = 1.0f;
    private float shovelDungeonVolume = 1.0f;
    private float unShrinkWarningVolume = 0.75f;
    private float tepaVolume = 0.9f;
    private float drawerVolume = 0.65f;
    private float spaceshipHitVolume = 1.0f;
    private float spaceshipClimbVolume = 1.0f;
    private float treasureChestVolume = 0.75f;
    private float ghostBridgeSpawnVolume = 1.0f;
    private float electricBoxDisableEnableVolume = 1.0f;
    private float statueWakeUpVolume = 1.0f;
    private float goodbyeVolume = 0.9f;
    private float gregVolume = 0.5f;
    private float breakWallVolume = 1.0f;
    private float understanderSwitchVolume = 0.55f;
    private float teleportSwitchVolume = 0.4f;
    private float gateOpenVolume = 0.65f;
    private float keymachinePutKeyVolume = 0.85f;
    private float spaceshipJumpVolume = 0.75f;
    private float gregScanVolume = 0.65f;
    private float keycardMachineVolume = 0.65f;
    private float ratEatVolume = 0.85f;
    private float wearHatVolume = 0.6f;
    private float spaceshipFallVolume = 0.6f;

    /// <summary>
    /// Returns the cached instance, or searches the loaded scenes for one when the cache is null.
    /// Unity's null check also treats a destroyed object as null, so a destroyed instance triggers
    /// a fresh search. If none exists the getter returns null, and the search repeats on every
    /// access until one is found.
    /// </summary>
    public static SoundManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<SoundManager>();
            }

            return instance;
        }
    }

    private void Awake()
    {
        // The first instance to wake keeps itself and survives scene loads. A second copy, for
        // example one placed in a scene that is loaded again, destroys its whole GameObject, so
        // only one emitter remains.
        if (instance == null || instance == this)
        {
            instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            // The lazy getter may have stored this very object before its Awake ran; that case
            // takes the branch above, so only a later copy reaches here.
            if (this != instance)
            {
                Destroy(this.gameObject);
            }
        }
    }
    /// <summary>
    /// The one AudioSource that plays every sound; its position is moved by each Play call, and its
    /// own settings shape how each one-shot sounds.
    /// </summary>
    public AudioSource Source;
    //VOICE PACK 1
    public AudioClip BedEnter;
    /// <summary>
    /// Numbered clips are variants of one sound, handed together to PlayRandomAudio so each call
    /// picks one of them at random.
    /// </summary>
    public AudioClip BedEnter2;
    public AudioClip BedEnter3;

    public AudioClip BedExit;
    public AudioClip BedExit2;
    public AudioClip BedExit3;

    public AudioClip RatVoice;
    public AudioClip RatVoice2;
    public AudioClip RatVoice3;

    //VOICE PACK 2
    public AudioClip RafunzelsWing;
    public AudioClip RafunzelsWing2;
    public AudioClip RafunzelsWing3;

    /// <summary>
    /// Only one clip exists, so PlayRafunzelHeadClink passes it for all three slots of the random
    /// picker.
    /// </summary>
    public AudioClip RafunzelHeadClink;

    //VOICE PACK 3
    public AudioClip Chains;
    public AudioClip Chains2;
    public AudioClip Chains3;

    public AudioClip WallMoverLever;
    public AudioClip WallMoverLever2;
    public AudioClip WallMoverLever3;

    public AudioClip WallDestroyerSwitch;
    public AudioClip WallDestroyerSwitch2;
    public AudioClip WallDestroyerSwitch3;

    public AudioClip FrogVoice;
    /// <summary>
    /// The two frog clips are not randomized; each has its own Play method, and both use
    /// frogVoiceVolume.
    /// </summary>
    public AudioClip FrogVoice2;

    public AudioClip TrapTrigger;

    public AudioClip ElectricWall;
    public AudioClip ElectricWall2;
    public AudioClip ElectricWall3;

    /// <summary>
    /// The only group with six variants, so it is the only one played through the six-clip
    /// overload.
    /// </summary>
    public AudioClip Rope;
    public AudioClip Rope2;
    public AudioClip Rope3;
    public AudioClip Rope4;
    public AudioClip Rope5;
    public AudioClip Rope6;

    //VOICE PACK 4
    public AudioClip ElectroSwitch;
    public AudioClip ElectroSwitch2;
    public AudioClip ElectroSwitch3;

    public AudioClip DungeonWallMovement;
    public AudioClip DungeonWallMovement2;
    public AudioClip DungeonWallMovement3;

    public AudioClip DungeonWallTrigger;

    /// <summary>
    /// Played with shovelDungeonVolume, a field whose name does not follow the clip names.
    /// </summary>
    public AudioClip ShovelDigging01;
    public AudioClip ShovelDigging02;
    public AudioClip ShovelDigging03;

    public AudioClip UnShrinkWarning;

    //VOICE PACK 5
    public AudioClip Tepa;

    //VOICE PACK 6
    public AudioClip Drawer;
    public AudioClip Drawer2;
    public AudioClip Drawer3;
    public AudioClip SpaceshipHit;
    public AudioClip SpaceshipHit2;
    public AudioClip SpaceshipHit3;
    public AudioClip SpaceshipClimb;

    //VOICE PACK 7
    public AudioClip OpenTreasureChest;
    /// <summary>
    /// Opening and closing the chest share treasureChestVolume, so changing it changes both.
    /// </summary>
    public AudioClip CloseTreasureChest;

    //VOICE PACK 8
    public AudioClip GhostBridgeSpawn;
    public AudioClip GhostBridgeSpawn2;
    public AudioClip GhostBridgeSpawn3;

    /// <summary>
    /// Enable and disable share electricBoxDisableEnableVolume.
    /// </summary>
    public AudioClip ElectricBoxEnable;
    public AudioClip ElectricBoxDisable;

    //VOICE PACK 9
    public AudioClip StatueWakeUp;
    /// <summary>
    /// Sleep is played with statueWakeUpVolume, the same value as wake-up.
    /// </summary>
    public AudioClip StatueSleep;

    //VOICE PACK 10
    public AudioClip Goodbye;
    /// <summary>
    /// All three of these share gregVolume of 0.5; GregScan has its own gregScanVolume.
    /// </summary>
    public AudioClip AngryGreg;
    public AudioClip ScytheGreg;
    public AudioClip ParanoidGreg;

    //VOICE PACK 11
    public AudioClip BreakWall;
    public AudioClip UnderstanderSwitch;
    /// <summary>
    /// Both switch directions use understanderSwitchVolume.
    /// </summary>
    public AudioClip UnderstanderSwitchBack;

    public AudioClip TeleportSwitch;
    public AudioClip TeleportSwitch2;
    public AudioClip TeleportSwitch3;

    public AudioClip GateOpen;

    public AudioClip KeyMachinePutKey;

    public AudioClip SpaceshipJump;

    public AudioClip GregScan;

    public AudioClip KeycardMachine;

    public AudioClip RatEat;

    public AudioClip WearHat;

    public AudioClip SpaceshipFall;


    /// <summary>
    /// The emitter is moved before playing so the sound starts at location. Random.Range with int
    /// arguments excludes the maximum, so it yields 1, 2 or 3, each with chance one in three; a
    /// roll of 3 takes the final else and plays clip3.
    /// </summary>
    private void PlayRandomAudio(AudioClip clip, AudioClip clip2, AudioClip clip3, float volume, Vector3 location)
    {
        this.transform.position = location;
        int voicePackChoice = Random.Range (1, 4);
        if (voicePackChoice == 1)
        {
            Source.PlayOneShot(clip, volume);
        }
        else if (voicePackChoice == 2)
        {
            Source.PlayOneShot(clip2, volume);
        }
        else
        {
            Source.PlayOneShot(clip3, volume);
        }
    }

    private void PlayRandomAudio(AudioClip clip, AudioClip clip2, AudioClip clip3, AudioClip clip4, AudioClip clip5, AudioClip clip6, float volume, Vector3 location)
    {
        this.transform.position = location;
        // Yields 1 to 6; the final else covers 6 and plays clip6.
        int voicePackChoice = Random.Range(1, 7);
        if (voicePackChoice == 1)
        {
            Source.PlayOneShot(clip, volume);
        }
        else if (voicePackChoice == 2)
        {
            Source.PlayOneShot(clip2, volume);
        }
        else if (voicePackChoice == 3)
        {
            Source.PlayOneShot(clip3, volume);
        }
        else if (voicePackChoice == 4)
        {
            Source.PlayOneShot(clip4, volume);
        }
        else if (voicePackChoice == 5)
        {
            Source.PlayOneShot(clip5, volume);
        }
        else
        {
            Source.PlayOneShot(clip6, volume);
        }
    }

    /// <summary>
    /// Randomized wrappers share this shape: the volume is worked out at call time, for example
    /// bedVolume 1.0 times a master volume of 0.5 gives 0.5, so a changed master volume applies to
    /// the next sound. Every Play method reads GameManager.Instance, so that instance must exist
    /// when any of them is called.
    /// </summary>
    public void PlayBedEnter(Vector3 position)
    {
        PlayRandomAudio(BedEnter, BedEnter2, BedEnter3, bedVolume * GameManager.Instance.MASTERSFXVolume, position);
    }

    public void PlayBedExit(Vector3 position)
    {
        PlayRandomAudio(BedExit, BedExit2, BedExit3, bedVolume * GameManager.Instance.MASTERSFXVolume, position);
    }

    public void PlayRatVoice(Vector3 position)
    {
        PlayRandomAudio(RatVoice, RatVoice2, RatVoice3, ratVoiceVolume * GameManager.Instance.MASTERSFXVolume, position);
    }

    public void PlayRafunzelsWing(Vector3 position)
    {
        PlayRandomAudio(RafunzelsWing, RafunzelsWing2, RafunzelsWing3, rafunzelsWingVolume * GameManager.Instance.MASTERSFXVolume, position);
    }

    public void PlayRafunzelHeadClink(Vector3 position)
    {
        // The same clip fills every slot, so the random pick always plays RafunzelHeadClink.
        PlayRandomAudio(RafunzelHeadClink, RafunzelHeadClink, RafunzelHeadClink, rafunzelHeadClinkVolume * GameManager.Instance.MASTERSFXVolume, position);
    }

    public void PlayChains(Vector3 position)
    {
        PlayRandomAudio(Chains, Chains2, Chains3, chainsVolume * GameManager.Instance.MASTERSFXVolume, position);
    }

    public void PlayWallMoverLever(Vector3 position)
    {
        PlayRandomAudio(WallMoverLever, WallMoverLever2, WallMoverLever3, wallMoverLeverVolume * GameManager.Instance.MASTERSFXVolume, position);
    }

    public void PlayWallDestroyerSwitch(Vector3 position)
    {
        PlayRandomAudio(WallDestroyerSwitch, WallDestroyerSwitch2, WallDestroyerSwitch3, wallDestroyerSwitchVolume * GameManager.Instance.MASTERSFXVolume, position);
    }

    /// <summary>
    /// Single-clip methods skip the random picker and do its two steps themselves: move the
    /// emitter, then play one clip at the scaled volume.
    /// </summary>
    public void PlayFrogVoice(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(FrogVoice, frogVoiceVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayFrogVoice2(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(FrogVoice2, frogVoiceVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayTrapTrigger(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(TrapTrigger, trapTriggerVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayElectricWall(Vector3 position)
    {
        PlayRandomAudio(ElectricWall, ElectricWall2, ElectricWall3, electricWallVolume * GameManager.Instance.MASTERSFXVolume, position);
    }

    /// <summary>
    /// Uses the six-clip overload, so each rope variant has a one-in-six chance; at master volume
    /// 1.0 it plays at 0.75.
    /// </summary>
    public void PlayRope(Vector3 position)
    {
        PlayRandomAudio(Rope, Rope2, Rope3, Rope4, Rope5, Rope6, ropeVolume * GameManager.Instance.MASTERSFXVolume, position);
    }

    public void PlayElectroSwitch(Vector3 position)
    {
        PlayRandomAudio(ElectroSwitch, ElectroSwitch2, ElectroSwitch3, electroSwitchVolume * GameManager.Instance.MASTERSFXVolume, position);
    }

    public void PlayDungeonWallMovement(Vector3 position)
    {
        PlayRandomAudio(DungeonWallMovement, DungeonWallMovement2, DungeonWallMovement3, dungeonWallMovementVolume * GameManager.Instance.MASTERSFXVolume, position);
    }

    public void PlayDungeonWallTrigger(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(DungeonWallTrigger, dungeonWallTriggerVolume * GameManager.Instance.MASTERSFXVolume);
    }

    /// <summary>
    /// For example, with a master volume of 0.6 the chosen shovel clip plays at 1.0 times 0.6,
    /// which is 0.6.
    /// </summary>
    public void PlayShovelDigging(Vector3 position)
    {
        PlayRandomAudio(ShovelDigging01, ShovelDigging02, ShovelDigging03, shovelDungeonVolume * GameManager.Instance.MASTERSFXVolume, position);
    }

    public void PlayUnShrinkWarning(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(UnShrinkWarning, unShrinkWarningVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayTepa(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(Tepa, tepaVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayDrawer(Vector3 position)
    {
        PlayRandomAudio(Drawer, Drawer2, Drawer3, drawerVolume * GameManager.Instance.MASTERSFXVolume, position);
    }

    public void PlaySpaceshipHit(Vector3 position)
    {
        PlayRandomAudio(SpaceshipHit, SpaceshipHit2, SpaceshipHit3, spaceshipHitVolume * GameManager.Instance.MASTERSFXVolume, position);
    }

    public void PlaySpaceshipClimb(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(SpaceshipClimb, spaceshipClimbVolume * GameManager.Instance.MASTERSFXVolume);
    }

    /// <summary>
    /// Open and close scale the same 0.75, so both play at matching loudness.
    /// </summary>
    public void PlayOpenTreasureChest(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(OpenTreasureChest, treasureChestVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayCloseTreasureChest(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(CloseTreasureChest, treasureChestVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayGhostBridgeSpawn(Vector3 position)
    {
        PlayRandomAudio(GhostBridgeSpawn, GhostBridgeSpawn2, GhostBridgeSpawn3, ghostBridgeSpawnVolume * GameManager.Instance.MASTERSFXVolume, position);
    }

    public void PlayElectricBoxEnable(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(ElectricBoxEnable, electricBoxDisableEnableVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayElectricBoxDisable(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(ElectricBoxDisable, electricBoxDisableEnableVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayStatueWakeUp(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(StatueWakeUp, statueWakeUpVolume * GameManager.Instance.MASTERSFXVolume);
    }

    /// <summary>
    /// Uses statueWakeUpVolume, so sleep and wake-up stay at the same loudness.
    /// </summary>
    public void PlayStatueSleep(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(StatueSleep, statueWakeUpVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayGoodbye(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(Goodbye, goodbyeVolume * GameManager.Instance.MASTERSFXVolume);
    }

    /// <summary>
    /// The three Greg voice methods differ only in the clip; each plays at 0.5 times the master
    /// volume.
    /// </summary>
    public void PlayAngryGreg(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(AngryGreg, gregVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayScytheGreg(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(ScytheGreg, gregVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayParanoidGreg(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(ParanoidGreg, gregVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayBreakWall(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(BreakWall, breakWallVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayUnderstanderSwitch(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(UnderstanderSwitch, understanderSwitchVolume * GameManager.Instance.MASTERSFXVolume);
    }

    /// <summary>
    /// Shares understanderSwitchVolume with PlayUnderstanderSwitch, giving 0.55 times the master
    /// volume either way.
    /// </summary>
    public void PlayUnderstanderSwitchBack(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(UnderstanderSwitchBack, understanderSwitchVolume * GameManager.Instance.MASTERSFXVolume);
    }

    /// <summary>
    /// A quieter randomized group: at master volume 1.0 the chosen teleport clip plays at 0.4.
    /// </summary>
    public void PlayTeleportSwitch(Vector3 position)
    {
        PlayRandomAudio(TeleportSwitch, TeleportSwitch2, TeleportSwitch3, teleportSwitchVolume * GameManager.Instance.MASTERSFXVolume, position);
    }

    public void PlayGateOpen(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(GateOpen, gateOpenVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayKeyMachinePutKey(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(KeyMachinePutKey, keymachinePutKeyVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlaySpaceshipJump(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(SpaceshipJump, spaceshipJumpVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayGregScan(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(GregScan, gregScanVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayKeycardMachine(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(KeycardMachine, keycardMachineVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayRatEat(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(RatEat, ratEatVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayWearHat(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(WearHat, wearHatVolume * GameManager.Instance.MASTERSFXVolume);
    }

    /// <summary>
    /// Like every Play method, this leaves the emitter at position after it returns, and the next
    /// call moves it again.
    /// </summary>
    public void PlaySpaceshipFall(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(SpaceshipFall, spaceshipFallVolume * GameManager.Instance.MASTERSFXVolume);
    }
}
