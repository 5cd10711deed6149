/*
 * Drives the dungeon scenes through TestScene.Reset, which takes a scene name and a builder that
 * creates the objects the game code finds by name. After the reset, the tests tap inputs, advance
 * time with Host.Run or Host.Frame, and assert on objects, components and GameManager flags.
 * BuildDogLevel and BuildDungeon share Level, which always creates the managers, the hero under
 * Layer1 and a tagged main camera carrying the chosen input listener. BuildDogLevel refills the
 * static dog and stairs fields on every reset, so the dog tests can reach them afterward.
 * BuildDungeon branches on the scene name because the fake-exit test loads a second scene through
 * the same builder.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The guard dog and the flute, secret walls, closing doors and the fake exit.</summary>
public class DungeonTests
{
    /// <summary>
    /// Static because the builder is a static method handed to TestScene.Reset and cannot return
    /// objects to the test; both fields are overwritten on each reset.
    /// </summary>
    static DogWhisperer dog;
    static GameObject stairs;

    /// <summary>The managers, with the SoundManager's Inspector-set source.</summary>
    static void Managers()
    {
        // Only forwards, so the secret-wall test can pass a lambda that builds the managers and
        // nothing else.
        TestScene.Managers();
    }

    /// <summary>The level's part: hero, camera with its listener (main or free), hint and canvas.</summary>
    static GameObject Level(System.Type listener)
    {
        // The listener type becomes a camera component: the dog level passes CameraInputListener
        // and the dungeon passes CameraInputListenerFree. The hero is left at the origin, which is
        // the start point every tile and trigger position in this file is measured from.
        Managers();
        GameObject layer = new GameObject("Layer1");
        GameObject hero = TestScene.Obj("Hero", typeof(HeroAnimationController), typeof(HeroMeshRotator));
        HeroAnimationController hac = hero.GetComponent<HeroAnimationController>();
        // A single empty clip fills every idle, bed and walk slot, so none is left unassigned.
        hac.Idle = hac.Idle2 = hac.Idle3 = hac.Idle4 = hac.Bed = hac.Walk = new AnimationClip();
        hero.transform.SetParent(layer.transform);
        // HeroMesh is parented to the hero; the bark test later finds it by name and checks its
        // Animation for IgorScared.
        TestScene.Obj("HeroMesh", typeof(Animation), typeof(Animator)).transform.SetParent(hero.transform);
        // HatchBottom, UI_Canvas and CloseHint are created unparented and only need to be present
        // by name.
        new GameObject("HatchBottom");
        TestScene.Obj("UI_Canvas", typeof(Animator));
        TestScene.Obj("CloseHint", typeof(Image));
        GameObject cam = TestScene.Obj("Main Camera", typeof(Camera), listener);
        // The tag is what makes Camera.main return this camera; every assertion on Camera.main
        // depends on it.
        cam.tag = "MainCamera";
        cam.transform.SetParent(layer.transform);
        return hero;
    }

    /// <summary>
    /// Builds Master Level 6 around the guard dog: the guardian one unit ahead of the hero, its
    /// DogSounds clips, the stairs object (which the first test expects inactive after load), the
    /// flute source and the particle objects named below.
    /// </summary>
    static void BuildDogLevel(string scene)
    {
        Level(typeof(CameraInputListener));
        GameObject guardian = TestScene.Obj("OldSectionDungeonGuardian", typeof(BoxCollider), typeof(AudioSource), typeof(DogSounds), typeof(DogWhisperer));
        // The same layer as the floor tiles made by Tile.
        guardian.layer = 14;
        guardian.transform.position = new Vector3(0, 0, 1);
        DogSounds sounds = guardian.GetComponent<DogSounds>();
        sounds.Source = guardian.GetComponent<AudioSource>();
        sounds.Dog = sounds.Dog2 = sounds.Dog3 = new AudioClip();
        sounds.Idle = sounds.Idle2 = sounds.SleepStart = sounds.SleepLoop = new AnimationClip();
        // SleepLoop is assigned twice; this second assignment gives it the name DogSleepLoop,
        // which the flute test checks with Animation.IsPlaying.
        sounds.SleepLoop = new AnimationClip { name = "DogSleepLoop" };
        // Both bounds are 5f, so any value drawn between them can only be 5.
        sounds.MinRand = sounds.MaxRand = 5f;
        TestScene.Obj("OldSectionDungeonGuard", typeof(Animation));
        stairs = new GameObject("DogStairs");
        TestScene.Obj("FluteAudioSource", typeof(AudioSource)).GetComponent<AudioSource>().clip = new AudioClip();
        TestScene.Obj("InventoryItem", typeof(Animator));
        TestScene.Obj("PlayScared", typeof(ParticleSystem));
        // Creates ten objects, EyeHaloParticle1 to 5 and EyeSmokeParticle1 to 5.
        foreach (string p in new[] { "EyeHaloParticle", "EyeSmokeParticle" })
        {
            for (int i = 1; i <= 5; i++)
            {
                new GameObject(p + i);
            }
        }
        TestScene.Obj("SleepParticleOrange", typeof(ParticleSystem));
        TestScene.Obj("SleepParticleGreen", typeof(ParticleSystem));
        // Taken last, after every object exists; the tests read the guardian's BoxCollider through
        // it.
        dog = guardian.GetComponent<DogWhisperer>();
    }

    [Fact]
    public void TheFluteSendsTheGuardDogToSleepAndShowsTheStairs()
    {
        TestScene.Reset("Master Level 6", BuildDogLevel);
        // Set after Reset, so the flute is already held when the hero first taps Up toward the
        // dog.
        GameManager.Instance.Item_FlutePickedUp = true;
        Assert.False(stairs.activeSelf);

        // With the flute, approaching the dog puts CameraShowDog2 on the camera, disables the
        // input listener and marks the whisper in TemporaryManager.
        TestScene.Tap("Up");
        Assert.NotNull(Camera.main.GetComponent<CameraShowDog2>());
        Assert.False(Camera.main.GetComponent<CameraInputListener>().enabled);
        Assert.True(TemporaryManager.Instance.dogWhispered);

        // After eight seconds the flute scene must be over: stairs shown, flute played, the guard
        // in DogSleepLoop, the collider off, the flute used up, the achievement set and camera
        // control returned.
        Host.Run(8f);
        Assert.True(stairs.activeSelf);
        Assert.True(GameObject.Find("FluteAudioSource").GetComponent<AudioSource>().isPlaying);
        Assert.True(GameObject.Find("OldSectionDungeonGuard").GetComponent<Animation>().IsPlaying("DogSleepLoop"));
        Assert.False(dog.GetComponent<BoxCollider>().enabled);
        Assert.False(GameManager.Instance.Item_FlutePickedUp);
        Assert.True(GameManager.Instance.DOG_WHISPERER);
        Assert.Null(Camera.main.GetComponent<CameraShowDog2>());
        Assert.True(Camera.main.GetComponent<CameraInputListener>().enabled);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void WithoutTheFluteTheDogBarksAgainAndSkipEndsEitherScene()
    {
        TestScene.Reset("Master Level 6", BuildDogLevel);
        TestScene.Tap("Up");
        // Without the flute, the bark scene CameraShowDog runs instead of CameraShowDog2.
        Assert.NotNull(Camera.main.GetComponent<CameraShowDog>());
        Host.Run(1f);
        // One second in, the hero mesh plays IgorScared. By three seconds the scene has ended and
        // the dog's collider still blocks the way.
        Assert.True(GameObject.Find("HeroMesh").GetComponent<Animation>().IsPlaying("IgorScared"));
        Host.Run(2f);
        Assert.Null(Camera.main.GetComponent<CameraShowDog>());
        Assert.True(Camera.main.GetComponent<CameraInputListener>().enabled);
        Assert.True(dog.GetComponent<BoxCollider>().enabled);

        // The dog barks again on the next approach, and Skip ends it early.
        TestScene.Tap("Up");
        Assert.NotNull(Camera.main.GetComponent<CameraShowDog>());
        // Skip removes CameraShowDog at once and re-enables the listener without any time passing.
        TestScene.Tap("Skip");
        Assert.Null(Camera.main.GetComponent<CameraShowDog>());
        Assert.True(Camera.main.GetComponent<CameraInputListener>().enabled);

        // Skipping the flute scene reaches its end state at once.
        GameManager.Instance.Item_FlutePickedUp = true;
        TestScene.Tap("Up");
        // No time is run between Up and Skip. The flute scene's end state (collider off, stairs
        // shown, DOG_WHISPERER set, CameraShowDog2 gone) is applied by the skip alone.
        TestScene.Tap("Skip");
        Assert.False(dog.GetComponent<BoxCollider>().enabled);
        Assert.True(stairs.activeSelf);
        Assert.True(GameManager.Instance.DOG_WHISPERER);
        Assert.Null(Camera.main.GetComponent<CameraShowDog2>());
        Assert.Null(Host.LastException);
    }
    static void BuildDungeon(string scene)
    {
        // For any scene other than Dungeon, this builds the next level's objects that the fake
        // exit is expected to change: the door check, the barrels, a disabled floor collider, and
        // a second DungeonManager. The fake-exit test expects only one DungeonManager to remain.
        if (scene != "Dungeon")
        {
            TestScene.Obj("DoorToBeChecked");
            TestScene.Obj("FAKEBarrels");
            GameObject floors = new GameObject("DisabledFloorColliders");
            TestScene.Obj("FloorCollider2x2", typeof(BoxCollider)).transform.SetParent(floors.transform);
            // Starts disabled so the fake-exit test can see it enabled after the load.
            floors.GetComponentInChildren<BoxCollider>().enabled = false;
            TestScene.Add<DungeonManager>("DungeonManager");
            TestScene.Add<DungeonDoorChecker>("DungeonDoorChecker");
            return;
        }
        Level(typeof(CameraInputListenerFree));
        TestScene.Obj("DungeonDoors", typeof(Animator));
        new GameObject("DoorTriggerer");
        TestScene.Add<DungeonManager>("DungeonManager");
        // The fake hatch's NextLevel names Master Level 7, the scene the fake-exit test waits for.
        GameObject hatch = TestScene.Obj("HatchBottomFAKE", typeof(NextLevel));
        hatch.GetComponent<NextLevel>().LevelName = "Master Level 7";
        // Added disabled so nothing ends the level until the fake-exit test enables it.
        Camera.main.gameObject.AddComponent<CameraLevelEndFAKE>().enabled = false;
    }

    static GameObject Tile<T>(float z) where T : Component
    {
        // Places a 1 by 1 tile, 0.2 high, at the given z with T attached. The hero starts at the
        // origin, so a tile at z = 1 is one Up tap away.
        GameObject tile = TestScene.Obj("FloorCollider2x2", typeof(BoxCollider), typeof(T));
        tile.layer = 14;
        tile.transform.position = new Vector3(0, 0, z);
        tile.GetComponent<BoxCollider>().size = new Vector3(1, 0.2f, 1);
        return tile;
    }

    [Fact]
    public void DoorTilesCloseTheDungeonDoorsSlowlyOrSlamThemWithFleads()
    {
        TestScene.Reset("Dungeon", BuildDungeon);
        Tile<CloseDungeonSlow>(1);
        // Assigned after Reset so the slow close has a clip. The test then compares it with the
        // source's last one-shot.
        SoundManager2D.Instance.DungeonDoorClose = new AudioClip();
        TestScene.Tap("Up");
        Animator doors = GameObject.Find("DungeonDoors").GetComponent<Animator>();
        // The slow tile sets DungeonDoorClose at speed 1, plays the close sound, destroys
        // DoorTriggerer and spawns four DungeonTriggerParticle clones.
        Assert.True(doors.GetBool("DungeonDoorClose"));
        Assert.Equal(1f, doors.GetFloat("DungeonDoorCloseSpeed"));
        Assert.Equal(SoundManager2D.Instance.DungeonDoorClose, SoundManager2D.Instance.Source.LastOneShot);
        Assert.Null(GameObject.Find("DoorTriggerer"));
        // Instantiated copies carry the "(Clone)" suffix Unity appends, which is how they are
        // counted.
        Assert.Equal(4, System.Array.FindAll(Object.FindObjectsOfType<GameObject>(), g => g.name == "DungeonTriggerParticle(Clone)").Length);

        // A fresh reset for the fast tile. It also closes the doors, but spawns four
        // KamikazeFleadStart2 clones that are all gone 2.1 seconds later.
        TestScene.Reset("Dungeon", BuildDungeon);
        Tile<CloseDungeonFast>(1);
        TestScene.Tap("Up");
        Assert.True(GameObject.Find("DungeonDoors").GetComponent<Animator>().GetBool("DungeonDoorClose"));
        Assert.Null(GameObject.Find("DoorTriggerer"));
        // Kept as a function so the count is taken again after time has passed.
        System.Func<int> fleads = () => System.Array.FindAll(Object.FindObjectsOfType<GameObject>(), g => g.name == "KamikazeFleadStart2(Clone)").Length;
        Assert.Equal(4, fleads());
        Host.Run(2.1f);
        Assert.Equal(0, fleads());
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void SteppingOnTheTriggerSlidesTheSecretWallThroughBothPositionsOnce()
    {
        // This builder creates only the managers; the wall, trigger, floors and hero are added
        // after Reset.
        TestScene.Reset("Dungeon", s => Managers());
        GameObject wall = TestScene.Obj("SecretWall", typeof(DungeonWallMovement));
        TestScene.Obj("WallMesh", typeof(Animator)).transform.SetParent(wall.transform);
        DungeonWallMovement move = wall.GetComponent<DungeonWallMovement>();
        // Pos1 is straight below the start point (0, 0, 5), and Pos2 is 3 units along x from Pos1,
        // so the wall first drops and then slides.
        move.Pos1 = new Vector3(0, -2, 5);
        move.Pos2 = new Vector3(3, -2, 5);
        wall.transform.position = new Vector3(0, 0, 5);
        DungeonWallMovementTrigger trigger = TestScene.Add<DungeonWallMovementTrigger>("WallTrigger");
        trigger.gameObject.AddComponent<BoxCollider>();
        trigger.SecretWall = wall;
        // With FixCameraStuff set, the trigger is expected to clear UseMinZ on FloorCollider1,
        // which starts true.
        trigger.FixCameraStuff = true;
        trigger.FloorCollider1 = TestScene.Obj("Floor1", typeof(FreeCameraMaxPositions));
        trigger.FloorCollider2 = TestScene.Obj("Floor2", typeof(FreeCameraMaxPositions));
        trigger.FloorCollider1.GetComponent<FreeCameraMaxPositions>().UseMinZ = true;
        // With default unit boxes the trigger spans z 1.5 to 2.5. The hero at the origin is clear
        // of it; at z = 1.5 he overlaps it.
        trigger.transform.position = new Vector3(0, 0, 2);
        GameObject hero = TestScene.Obj("Hero", typeof(BoxCollider));
        // One frame runs with the hero clear of the trigger before he is moved onto it.
        Host.Frame();

        hero.transform.position = new Vector3(0, 0, 1.5f);
        Host.Frame();
        // Contact sets SecretWallMove and destroys the trigger object, which is why the movement
        // happens only once.
        Assert.True(wall.GetComponentInChildren<Animator>().GetBool("SecretWallMove"));
        Assert.Null(GameObject.Find("WallTrigger"));
        Assert.False(trigger.FloorCollider1.GetComponent<FreeCameraMaxPositions>().UseMinZ);
        // By 1.8 s the wall is exactly at Pos1. After a further 2.5 s it is at Pos2, the animator
        // flag is cleared, and the DungeonWallMovement component has removed itself.
        Host.Run(1.8f);
        Assert.Equal(new Vector3(0, -2, 5), wall.transform.position);
        Host.Run(2.5f);
        Assert.Equal(new Vector3(3, -2, 5), wall.transform.position);
        Assert.False(wall.GetComponentInChildren<Animator>().GetBool("SecretWallMove"));
        Assert.Null(wall.GetComponent<DungeonWallMovement>());
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void TheFakeExitIsRememberedInTheNextLevel()
    {
        TestScene.Reset("Dungeon", BuildDungeon);
        // Enabling the fake level-end script must lead to Master Level 7 within five seconds.
        Camera.main.GetComponent<CameraLevelEndFAKE>().enabled = true;
        TestScene.RunUntil(() => SceneManager.GetActiveScene().name == "Master Level 7", 5f);
        // One more frame so the new scene's objects have run their first update.
        Host.Frame();

        Assert.Equal("Master Level 7", SceneManager.GetActiveScene().name);
        // The builder added a second DungeonManager in Master Level 7. Only one remains, and its
        // DungeonIsFailed flag, set by the fake exit, carries over and removes the barrels and
        // enables the floor collider.
        Assert.Single(Object.FindObjectsOfType<DungeonManager>());
        Assert.True(DungeonManager.Instance.DungeonIsFailed);
        Assert.Null(GameObject.Find("FAKEBarrels"));
        Assert.True(GameObject.Find("DisabledFloorColliders").GetComponentInChildren<BoxCollider>().enabled);
        Assert.Null(Host.LastException);
    }
}
