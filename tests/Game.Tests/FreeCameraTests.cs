/*
 * Drives the hero one tile at a time over generated floor tiles and checks what each tile's
 * components do to the camera and to the game state, in a sewers level and in a master level. Tile
 * lays a flat collider whose top sits at y 0. Level makes the shared managers, the UI, and a
 * Layer1 parent holding the camera with the chosen listener type. Hero adds the hero and its
 * animation parts under that layer. Step taps Up and waits until the hero's HeroMovement component
 * is gone, which marks the end of one tile's walk.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Free-camera levels: tile-by-tile movement, the camera following, and the tile events.</summary>
public class FreeCameraTests
{
    static GameObject Tile(float z)
    {
        GameObject tile = TestScene.Obj("FloorCollider2x2", typeof(BoxCollider));
        // The collider is centred 0.05 below the floor and is 0.1 high, so its top face is exactly
        // at y 0 and each tile covers one unit of z.
        tile.transform.position = new Vector3(0f, -0.05f, z);
        tile.GetComponent<BoxCollider>().size = new Vector3(1f, 0.1f, 1f);
        tile.layer = 14;
        return tile;
    }

    /// <summary>The level's part that every listener looks up, with its camera listener on Layer1.</summary>
    static Transform Level(System.Type listener)
    {
        TestScene.Managers();
        TestScene.Obj("UI_Canvas", typeof(Animator));
        TestScene.Obj("HatchBottom");
        TestScene.Obj("ArrowMarkMesh");
        Transform layer = new GameObject("Layer1").transform;
        GameObject cam = TestScene.Obj("Main Camera", typeof(Camera), listener);
        cam.tag = "MainCamera";
        cam.transform.SetParent(layer);
        return layer;
    }

    static void Hero(Transform layer)
    {
        GameObject hero = TestScene.Obj("Hero", typeof(BoxCollider), typeof(ParticleEmitter), typeof(AudioSource), typeof(HeroMeshRotator), typeof(HeroFog), typeof(Spinner));
        hero.GetComponent<BoxCollider>().size = new Vector3(0.5f, 2f, 0.5f);
        hero.layer = 8;
        hero.transform.SetParent(layer);
        hero.GetComponent<HeroFog>().Source = hero.GetComponent<AudioSource>();
        HeroAnimationController animation = hero.AddComponent<HeroAnimationController>();
        // One empty clip fills every animation slot the controller is given.
        animation.Idle = animation.Idle2 = animation.Idle3 = animation.Idle4 = animation.Walk = animation.Bed = new AnimationClip();
        TestScene.Add<Animation>("HeroMesh").transform.SetParent(hero.transform, false);
    }

    static void BuildSewers(string scene)
    {
        // Builds only for the sewers scene; any other scene loaded during the test, such as the
        // exit's destination, is left empty.
        if (scene != "Sewers")
        {
            return;
        }
        Transform layer = Level(typeof(CameraInputListenerFree));
        TestScene.Obj("DialogCanvas", typeof(Animator));

        Hero(layer);

        Tile(0f);
        // The second tile holds the bounds, which keep the camera's local z at 4 or more and set
        // its height to 10; the first Step checks this.
        FreeCameraMaxPositions bounds = Tile(1f).AddComponent<FreeCameraMaxPositions>();
        bounds.UseMinZ = true;
        bounds.MinZ = 4f;
        bounds.SetY = true;
        bounds.NewY = 10f;
        Tile(2f).AddComponent<DoWeDriveExtra>();
        GameObject goodbye = Tile(3f);
        goodbye.AddComponent<GoodbyeEnter>();
        CameraFloorActivation focus = goodbye.AddComponent<CameraFloorActivation>();
        // The goodbye tile focuses the camera at x 7. The tile after it carries a bare
        // CameraFloorActivation, which the test expects to undo the focus.
        focus.focusOn = focus.focusOnGoodbye = true;
        focus.focusX = 7f;
        GameObject back = Tile(4f);
        back.AddComponent<GoodbyeExit>();
        back.AddComponent<CameraFloorActivation>();
        Tile(5f).AddComponent<WakeUpSkellu>();

        // The exit tile loads the next level and sets both the checkpoint and the new layer to
        // Layer1.
        GameObject exit = Tile(6f);
        exit.AddComponent<NextLevel>().LevelName = "Igor's Room";
        exit.AddComponent<BridgeMovementDirection>().MovingDirection = 1;
        exit.AddComponent<Checkpoint>().Layer = "Layer1";
        exit.AddComponent<NewLayerCoordinates>().NewLayer = "Layer1";
    }

    static void Step()
    {
        TestScene.Tap("Up");
        // Gives the walk two seconds; a tile that never releases HeroMovement fails the assertion
        // here.
        Assert.True(TestScene.RunUntil(() => GameObject.Find("Hero").GetComponent<HeroMovement>() == null, 2f));
    }

    [Fact]
    public void UpWalksTheSewersTileByTileFiringEachTileEventAndTheExitLeadsToIgorsRoom()
    {
        TestScene.Reset("Sewers", BuildSewers);
        Transform hero = GameObject.Find("Hero").transform;
        Transform cam = Camera.main.transform;

        // A bounds tile: the camera stays at z >= 4 and comes down to height 10.
        Step();
        // The hero starts at the origin, so one Step should leave him within 0.25 of z 1.
        Assert.True(Vector3.Distance(hero.position, new Vector3(0f, 0f, 1f)) < 0.25f);
        // Extra time for the camera to ease into its bounds before the 0.1 tolerance check.
        Host.Run(2f);
        Assert.True(System.Math.Abs(cam.localPosition.z - 4f) < 0.1f && System.Math.Abs(cam.localPosition.y - 10f) < 0.1f, cam.localPosition.ToString());

        // Passing through the sewers means Master Level 5 won't replay its opening drive.
        Step();
        Assert.True(TemporaryManager.Instance.DoNotDriveML05);

        // The goodbye tile turns the camera to the goodbye spot; the next tile brings it back.
        Step();
        Host.Run(2f);
        CameraInputListenerFree listener = cam.GetComponent<CameraInputListenerFree>();
        Assert.True(listener.focusActivated);
        Assert.True(System.Math.Abs(cam.localPosition.x - 7f) < 0.1f);
        Assert.True(Quaternion.Angle(cam.rotation, Quaternion.Euler(45f, 0f, 0f)) < 1f);
        Step();
        Host.Run(2f);
        Assert.False(listener.focusActivated);
        // Once the focus is dropped, the camera is expected back at x 0 and height 12, not at the
        // height 10 the bounds tile set earlier.
        Assert.True(System.Math.Abs(cam.localPosition.x) < 0.1f && System.Math.Abs(cam.localPosition.y - 12f) < 0.1f);

        // The skeleton talks.
        Step();
        Assert.True(GameObject.Find("DialogCanvas").GetComponent<Animator>().GetBool("On"));
        Assert.True(GameManager.Instance.LOST);
        Assert.Null(Host.LastException);

        // The exit to Igor's Room: the hero walks out, and coming back from there will use the sewers spawn.
        TestScene.Tap("Up");
        Assert.NotNull(hero.GetComponent<HeroBridgeLevelEnd>());
        Assert.True(GameManager.Instance.ComingFromSewers);
        Assert.True(GameManager.Instance.COWARD);
        Assert.True(TestScene.RunUntil(() => SceneManager.GetActiveScene().name == "Igor's Room", 3f));
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void InAMasterLevelTheEraseTileSnapsTheCameraBackToItsTilt()
    {
        TestScene.Reset("Master Level 1", scene =>
        {
            Transform layer = Level(typeof(CameraInputListener));
            Hero(layer);
            Tile(0f);
            Tile(1f).AddComponent<EraseCoolCameraMovement>();
        });
        // Starts the camera at a 30 degree tilt, so the jump to 78.75 degrees is distinct.
        Camera.main.transform.localPosition = new Vector3(0f, 12f, -3f);
        Camera.main.transform.rotation = Quaternion.Euler(30f, 0f, 0f);

        TestScene.Tap("Up");
        // Checked straight after the tap, without waiting for the walk, and with a 0.01 degree
        // tolerance, so the tilt must already be exact.
        Assert.True(Quaternion.Angle(Camera.main.transform.rotation, Quaternion.Euler(78.75f, 0f, 0f)) < 0.01f);
        Assert.True(TestScene.RunUntil(() => GameObject.Find("Hero").GetComponent<HeroMovement>() == null, 2f));
        Assert.True(Vector3.Distance(GameObject.Find("Hero").transform.position, new Vector3(0f, 0f, 1f)) < 0.25f);
        Assert.Null(Host.LastException);
    }
}
