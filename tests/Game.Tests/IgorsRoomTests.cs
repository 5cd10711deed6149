/*
 * Checks Igor's Room from start to exit. BuildRoom receives the scene name. For Igor's Room it
 * lays out a 3 by 4 grid of floor tiles at x 1 to 3 and z -3 to 0, a bed at x 0, and an escape
 * plan wall past (1, 0, 0). It also adds an exit tile past (3, 0, 0), a clock and IgorsRoomStart.
 * For Sewers it builds only the canvas, hatch, camera and hero used after the door. Any other name
 * gets nothing. Tests tap keys, run the host clock and compare the hero's position, its components
 * and the camera with fixed points.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Igor's Room: start in bed, Continue enabled, off the bed and back, escape plan, clock.</summary>
public class IgorsRoomTests
{
    /// <summary>
    /// Makes a named object with a box collider of the given size, at the given position and on the
    /// given layer.
    /// </summary>
    static GameObject Solid(string name, Vector3 position, Vector3 size, int layer)
    {
        GameObject go = TestScene.Obj(name, typeof(BoxCollider));
        go.transform.position = position;
        go.GetComponent<BoxCollider>().size = size;
        go.layer = layer;
        return go;
    }

    static void BuildRoom(string scene)
    {
        if (scene == "Sewers")
        {
            TestScene.Obj("UI_Canvas", typeof(Animator));
            TestScene.Obj("HatchBottom");
            GameObject sewersCamera = TestScene.Obj("Main Camera", typeof(Camera), typeof(CameraInputListenerFree));
            sewersCamera.tag = "MainCamera";
            sewersCamera.transform.SetParent(new GameObject("Layer1").transform);
            // The hero starts at (5, 0, 5) here. The sewers test expects him at (0, 0, -6.5) one
            // frame after the load.
            TestScene.Obj("Hero").transform.position = new Vector3(5f, 0f, 5f);
        }
        if (scene != "Igor's Room")
        {
            return;
        }
        TestScene.Managers();
        SoundManager sounds = SoundManager.Instance;
        sounds.Source = sounds.GetComponent<AudioSource>();
        // The three bed clips are one object, so the test can match BedEnter by reference.
        sounds.BedEnter = sounds.BedEnter2 = sounds.BedEnter3 = new AudioClip();
        TestScene.Obj("UI_Canvas", typeof(Animator));
        TestScene.Add<AudioSource>("VinylSound").clip = new AudioClip();
        TestScene.Obj("ArrowMarkMesh");
        Transform layer = new GameObject("Layer1").transform;

        GameObject cam = TestScene.Obj("Main Camera", typeof(Camera), typeof(CameraInputListenerIgorsRoom));
        cam.tag = "MainCamera";
        cam.transform.SetParent(layer);
        // Layer1 stays at the origin, so the camera sits at (2, 8, -2) in world space. Skip must
        // bring it back exactly here.
        cam.transform.localPosition = new Vector3(2f, 8f, -2f);

        // The hero is made at (1, 0, 0) on layer 8, but the first test finds him in bed at (0.5,
        // 0.2, -1.75).
        GameObject hero = Solid("Hero", new Vector3(1f, 0f, 0f), new Vector3(0.5f, 2f, 0.5f), 8);
        hero.transform.SetParent(layer);
        hero.AddComponent<ParticleEmitter>();
        hero.AddComponent<AudioSource>();
        hero.AddComponent<HeroMeshRotator>();
        hero.AddComponent<HeroFog>().Source = hero.GetComponent<AudioSource>();
        HeroAnimationController animation = hero.AddComponent<HeroAnimationController>();
        animation.Idle = animation.Idle2 = animation.Idle3 = animation.Idle4 = animation.Walk = animation.Bed = new AnimationClip();
        TestScene.Add<Animation>("HeroMesh").transform.SetParent(hero.transform, false);
        new GameObject("HeroLight").transform.SetParent(hero.transform, false);

        for (int x = 1; x <= 3; x++)
        {
            for (int z = -3; z <= 0; z++)
            {
                // Twelve tiles 0.1 thick, centred at y -0.05 so their tops are at y 0.
                Solid("FloorCollider2x2", new Vector3(x, -0.05f, z), new Vector3(1f, 0.1f, 1f), 14);
            }
        }
        // The bed is on the tiles' layer, centred at x 0, z -1.75, left of tile column 1.
        Solid("PatientBed", new Vector3(0f, 0.2f, -1.75f), new Vector3(1f, 0.5f, 2f), 14);
        // The wall sits just past tile (1, 0, 0) along +z. Its viewing position (1, 2, 0) is where
        // the second test expects the camera to go.
        LookAtMe plan = Solid("EscapePlanWall", new Vector3(1f, 0.5f, 1f), new Vector3(1f, 1f, 0.5f), 14).AddComponent<LookAtMe>();
        plan.viewingPosition = new Vector3(1f, 2f, 0f);
        plan.viewingRotation = new Vector3(10f, 0f, 0f);

        // The exit tile sits one step past (3, 0, 0) along +z. Its NextLevel names Master Level 1.
        GameObject door = Solid("FloorCollider2x2", new Vector3(3f, -0.05f, 1f), new Vector3(1f, 0.1f, 1f), 14);
        door.AddComponent<NextLevel>().LevelName = "Master Level 1";
        door.AddComponent<BridgeMovementDirection>().MovingDirection = 1;

        ClockAnimation clock = TestScene.Obj("Clock", typeof(AudioSource)).AddComponent<ClockAnimation>();
        clock.Source = clock.GetComponent<AudioSource>();
        clock.Clip = clock.Clip2 = clock.Clip3 = clock.Clip4 = clock.Clip5 = clock.Clip6 = new AudioClip();
        // An empty object named heiluri; the first test checks its local rotation.
        new GameObject("heiluri");
        // Added last, after the hero, camera, bed and clock exist.
        TestScene.Add<IgorsRoomStart>("IgorsRoomStart");
    }

    static Vector3 HeroAt()
    {
        // Looks the hero up by name on each call and returns his world position.
        return GameObject.Find("Hero").transform.position;
    }

    [Fact]
    public void FirstVisitStartsInBedThenTheArrowsLeaveWalkAndReturnToBed()
    {
        TestScene.Reset("Igor's Room", BuildRoom);
        CameraInputListenerIgorsRoom listener = Camera.main.GetComponent<CameraInputListenerIgorsRoom>();
        GameObject hero = GameObject.Find("Hero");

        // On a first visit the Continue button is enabled, the hero lies in bed at the bed's
        // position, and the vinyl plays.
        Assert.True(GameManager.Instance.ContinueButtonEnabled);
        Assert.True(listener.isOnBed);
        Assert.Equal(new Vector3(0.5f, 0.2f, -1.75f), HeroAt());
        Assert.True(GameObject.Find("VinylSound").GetComponent<AudioSource>().isPlaying);

        // Right gets off the bed towards (3, 0, -2); control comes back after half a second.
        TestScene.Tap("Right");
        Assert.NotNull(hero.GetComponent<HeroAntiBedJump>());
        Host.Run(0.6f);
        Assert.Null(hero.GetComponent<HeroAntiBedJump>());
        Assert.False(listener.isOnBed);
        // After 0.6 seconds HeroAntiBedJump is gone and the hero stands within 0.01 of tile (3, 0,
        // -2).
        Assert.True(Vector3.Distance(HeroAt(), new Vector3(3f, 0f, -2f)) < 0.01f);

        // Left walks tile by tile: the arrow mark goes on the next floor tile and the hero stops there.
        for (int x = 2; x >= 1; x--)
        {
            TestScene.Tap("Left");
            Assert.True(TestScene.RunUntil(() => hero.GetComponent<HeroMovement>() == null, 2f));
            // x runs 2 then 1. Each tap ends within 0.25 of that tile, the reach at which a mark
            // counts as met.
            Assert.True(Vector3.Distance(HeroAt(), new Vector3(x, 0f, -2f)) < 0.25f, HeroAt().ToString());
        }

        // Next to the bed, Left jumps back in.
        TestScene.Tap("Left");
        Assert.True(listener.isOnBed);
        Assert.NotNull(hero.GetComponent<HeroBedJump>());
        Assert.Same(SoundManager.Instance.BedEnter, SoundManager.Instance.Source.LastOneShot);
        Host.Run(0.6f);
        Assert.Null(hero.GetComponent<HeroBedJump>());
        Assert.True(Vector3.Distance(HeroAt(), new Vector3(0.5f, 0.2f, -1.75f)) < 0.2f, HeroAt().ToString());

        // Meanwhile the clock has ticked and its pendulum swung to the left.
        Assert.NotNull(GameObject.Find("Clock").GetComponent<AudioSource>().LastOneShot);
        // Within 1 degree of Euler(285, 270, 270).
        Assert.True(Quaternion.Angle(GameObject.Find("heiluri").transform.localRotation, Quaternion.Euler(285f, 270f, 270f)) < 1f);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void TheEscapePlanIsViewedUntilSkipAndTheMapShowsOnlyWhatWasReached()
    {
        TestScene.Reset("Igor's Room", BuildRoom);
        GameObject cam = Camera.main.gameObject;
        // The first Up takes the hero off the bed to (1, 0, 0).
        TestScene.Tap("Up");
        Host.Run(0.6f);
        Assert.True(Vector3.Distance(HeroAt(), new Vector3(1f, 0f, 0f)) < 0.01f);

        // Up from (1, 0, 0) meets the escape plan on the wall: the camera goes to look at it.
        TestScene.Tap("Up");
        // The room's listener is switched off while the camera moves. After 2 seconds the camera
        // is within 0.1 of the viewing position.
        Assert.False(cam.GetComponent<CameraInputListenerIgorsRoom>().enabled);
        Host.Run(2f);
        Assert.True(Vector3.Distance(cam.transform.position, new Vector3(1f, 2f, 0f)) < 0.1f);
        TestScene.Tap("Skip");
        // Skip removes LookAtEscapePlan, switches the listener back on and returns the camera to
        // (2, 8, -2).
        Assert.Null(cam.GetComponent<LookAtEscapePlan>());
        Assert.True(cam.GetComponent<CameraInputListenerIgorsRoom>().enabled);
        Assert.Equal(new Vector3(2f, 8f, -2f), cam.transform.position);

        // The map (the EscapePlan scene) keeps only the entries of levels and rooms reached.
        GameManager.Instance.Level1Complete = true;
        GameManager.Instance.GalleryFound = true;
        foreach (string entry in new[] { "1 DonutEaters", "2 BiggerStakes", "3 UltimateBadassery", "2_5 Gallery", "3_5 AngryGreg" })
        {
            new GameObject(entry);
        }
        TestScene.Add<IgorsEscapePlanChecker>("EscapePlan");
        Host.Frame();
        Host.Frame();
        Assert.NotNull(GameObject.Find("2 BiggerStakes"));
        Assert.NotNull(GameObject.Find("2_5 Gallery"));
        Assert.Null(GameObject.Find("1 DonutEaters"));
        Assert.Null(GameObject.Find("3 UltimateBadassery"));
        Assert.Null(GameObject.Find("3_5 AngryGreg"));
    }

    [Fact]
    public void AfterTheSewersTheDoorLeadsBackToTheSewersSpawn()
    {
        TestScene.Reset("Igor's Room", BuildRoom);
        // Set before any move, so the exit leads to Sewers rather than the tile's Master Level 1.
        GameManager.Instance.ComingFromSewers = true;
        TestScene.Tap("Right");
        Host.Run(0.6f);

        // From (3, 0, -2) Up walks to (3, 0, 0); one more tap steps onto the exit tile at (3, 0, 1) whose level is Master Level 1.
        for (int z = -1; z <= 0; z++)
        {
            // z runs -1 then 0, so the loop walks from (3, 0, -2) to (3, 0, 0).
            TestScene.Tap("Up");
            Assert.True(TestScene.RunUntil(() => GameObject.Find("Hero").GetComponent<HeroMovement>() == null, 2f));
        }
        TestScene.Tap("Up");
        // The scene change gets 5 seconds, and the scene reached is Sewers.
        Assert.True(TestScene.RunUntil(() => SceneManager.GetActiveScene().name != "Igor's Room", 5f));
        Assert.Equal("Sewers", SceneManager.GetActiveScene().name);
        Host.Frame();
        // One frame after the load, the hero has been moved from BuildRoom's (5, 0, 5) to (0, 0,
        // -6.5).
        Assert.Equal(new Vector3(0f, 0f, -6.5f), HeroAt());
        Assert.Null(Host.LastException);
    }
}
