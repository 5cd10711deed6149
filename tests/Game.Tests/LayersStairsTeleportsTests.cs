/*
 * Checks four ways of moving the hero off his start tile at the origin (sci-fi stairs, a teleport,
 * a line jump and a look-at object) in one scene that Build sets up, with each one reached by
 * tapping in a different direction. Taps make ArrowMark or ArrowMarkStairs clones and add movement
 * components such as HeroStairwayMovement or HeroMovementLineJump to the hero; the tests wait with
 * RunUntil for these to go away, then read where the hero ended up and which layer owns him and
 * the camera. Near compares positions within a tolerance where movement only gets close to a
 * target.
 */
using UnityEngine;
using Xunit;

/// <summary>Stairs to another layer, teleports, line jumps and look-at objects, from the hero's tile at (0,0,0).</summary>
public class LayersStairsTeleportsTests
{
    /// <summary>
    /// Right: sci-fi stairs up to Layer2 (y 1), landing on its tile at x 3 beside another at x 4.
    /// Left: a teleport whose exit is at (-3,0,3). Down: a line collider to Layer2Secret.
    /// Up: a statue with a LookAtMe view.
    /// </summary>
    static void Build(string scene)
    {
        TestScene.Managers();
        GameManager.Instance.level01found = true;
        MachineSoundManager.Instance.Scifistairway = new AudioClip();
        GameObject layer = new GameObject("Layer1");
        GameObject layer2 = new GameObject("Layer2");
        // Raising Layer2 to y 1 matches its tiles, which are set at world y 1.
        layer2.transform.position = new Vector3(0, 1, 0);
        new GameObject("Layer2Secret").transform.position = new Vector3(10, 0, 10);
        TestScene.Obj("UI_Canvas", typeof(Animator));
        new GameObject("HatchBottom");

        GameObject cam = TestScene.Obj("Main Camera", typeof(Camera), typeof(CameraInputListener));
        cam.tag = "MainCamera";
        cam.transform.parent = layer.transform;

        GameObject hero = TestScene.Obj("Hero", typeof(AudioSource), typeof(ParticleEmitter), typeof(HeroMeshRotator),
            typeof(HeroAnimationController), typeof(HeroFog), typeof(Spinner), typeof(BoxCollider));
        hero.transform.parent = layer.transform;
        // Gives the hero a collider 2 tall and 0.5 wide, standing on his feet: the center at y 1
        // puts its bottom at y 0.
        hero.GetComponent<BoxCollider>().center = new Vector3(0, 1, 0);
        hero.GetComponent<BoxCollider>().size = new Vector3(0.5f, 2, 0.5f);
        hero.GetComponent<HeroFog>().Source = hero.GetComponent<AudioSource>();
        HeroAnimationController anim = hero.GetComponent<HeroAnimationController>();
        // One clip object fills every idle and walk slot, so each animation the controller picks
        // has a clip.
        anim.Idle = anim.Idle2 = anim.Idle3 = anim.Idle4 = anim.Walk = new AnimationClip();
        TestScene.Obj("HeroMesh", typeof(Animation)).transform.parent = hero.transform;

        Clickable("FloorCollider2x2", layer, 0, 0, 0);
        Clickable("FloorCollider2x2", layer2, 3, 1, 0);
        Clickable("FloorCollider2x2", layer2, 4, 1, 0);

        // The stairs tile sits to the right at x 1; the hero passes (1,0.5,0) and (2,1,0) and the
        // stairs arrow mark is at (3,1,0), the Layer2 tile where the stairs test expects him to
        // land.
        GameObject stairs = Clickable("GoUp", layer, 1, 0, 0);
        NewLocation location = stairs.AddComponent<NewLocation>();
        location.NewTransform = Point(1, 0.5f, 0);
        location.NewTransform2 = Point(2, 1, 0);
        location.ArrowMarkNewTransform = Point(3, 1, 0);
        location.IsScifiStairs = true;
        location.ScifiStairs = TestScene.Obj("LaboratoryStairs", typeof(Animator));
        stairs.AddComponent<NewLayerCoordinates>().NewLayer = "Layer2";

        // The teleport tile is to the left at x -1, and its exit point at (-3,0,3) is where the
        // teleport test expects the hero.
        Teleport teleport = Clickable("TeleportIn", layer, -1, 0, 0).AddComponent<Teleport>();
        teleport.Exit = Point(-3, 0, 3).gameObject;
        teleport.Source = teleport.gameObject.AddComponent<AudioSource>();
        teleport.TeleportSound = teleport.TeleportSound2 = teleport.TeleportSound3 = new AudioClip();

        NewLayerCoordinatesLine line = Clickable("LineCollider", layer, 0, 0, -1).AddComponent<NewLayerCoordinatesLine>();
        // The line test waits for CurrentPos to become 2 and then expects the line object's
        // localPosition to equal Pos2, (9,0,9).
        line.CurrentPos = 1;
        line.Pos2 = new Vector3(9, 0, 9);

        // The statue is ahead at z 1; the look-at test expects the camera at viewingPosition with
        // pitch 20 and the hero turned to yaw 90.
        LookAtMe statue = Clickable("Statue", layer, 0, 0, 1).AddComponent<LookAtMe>();
        statue.viewingPosition = new Vector3(0, 3, -1);
        statue.viewingRotation = new Vector3(20, 0, 0);
        statue.heroRotation = new Vector3(0, 90, 0);
    }

    /// <summary>
    /// Position is set after parenting, so x, y and z are world coordinates; the flat 1 x 0.1 x 1
    /// collider on layer 14 is what taps hit.
    /// </summary>
    static GameObject Clickable(string name, GameObject layer, float x, float y, float z)
    {
        GameObject tile = TestScene.Obj(name, typeof(BoxCollider));
        tile.layer = 14;
        tile.transform.parent = layer.transform;
        tile.transform.position = new Vector3(x, y, z);
        tile.GetComponent<BoxCollider>().size = new Vector3(1, 0.1f, 1);
        return tile;
    }

    static Transform Point(float x, float y, float z)
    {
        Transform point = new GameObject("Waypoint").transform;
        point.position = new Vector3(x, y, z);
        return point;
    }

    /// <summary>
    /// Passes when the two points are less than within apart, 0.01 by default, and the failure
    /// message shows both vectors.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual, float within = 0.01f)
    {
        Assert.True((expected - actual).magnitude < within, "expected " + expected + ", was " + actual);
    }

    [Fact]
    public void SciFiStairsCarryTheHeroUpToTheNextLayerWhereHeWalksOn()
    {
        TestScene.Reset("Master Level 1", Build);
        Transform hero = GameObject.Find("Hero").transform;
        Animator stairs = GameObject.Find("LaboratoryStairs").GetComponent<Animator>();
        AudioSource hum = MachineSoundManager.Instance.LoopSource;

        // The tap starts the stairs at once: the hero gets HeroStairwayMovement, the stairs
        // animator and the machine hum turn on, and a levitation particle and a stairs arrow mark
        // appear.
        TestScene.Tap("Right");
        Assert.NotNull(hero.GetComponent<HeroStairwayMovement>());
        Assert.True(stairs.GetBool("LaboratoryStairsOn"));
        Assert.True(hum.isPlaying);
        Assert.Equal(hero, GameObject.Find("LevitationParticle(Clone)").transform.parent);
        Assert.NotNull(GameObject.Find("ArrowMarkStairs(Clone)"));

        // The climb must end within 3 seconds; one more frame passes before the hero is checked
        // within 0.25 of (3,1,0) with both him and the camera under Layer2 and the stairs effects
        // cleaned up.
        Assert.True(TestScene.RunUntil(() => hero.GetComponent<HeroStairwayMovement>() == null, 3f));
        Host.Frame();
        Near(new Vector3(3, 1, 0), hero.position, 0.25f);
        Assert.Equal("Layer2", hero.parent.name);
        Assert.Equal("Layer2", Camera.main.transform.parent.name);
        Assert.False(stairs.GetBool("LaboratoryStairsOn"));
        Assert.False(hum.isPlaying);
        Assert.Null(GameObject.Find("LevitationParticle(Clone)"));
        Assert.Null(GameObject.Find("ArrowMarkStairs(Clone)"));
        Assert.False(hero.GetComponent<HeroMeshRotator>().IsOnStairs);

        // A normal walk on the new layer to the tile at x 4 ends with x between 3.75 and 4, and y
        // still 1 to three decimal places.
        TestScene.Tap("Right");
        Assert.True(TestScene.RunUntil(() => GameObject.Find("ArrowMark(Clone)") == null, 2f));
        Assert.InRange(hero.position.x, 3.75f, 4f);
        Assert.Equal(1f, hero.position.y, 3);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void ATeleportPutsTheHeroAtItsExit()
    {
        TestScene.Reset("Master Level 1", Build);
        Transform hero = GameObject.Find("Hero").transform;

        // The arrow mark from the tap is tagged with status "Teleport"; after it goes away and one
        // more frame passes, the hero is at the exit with no HeroMovement left.
        TestScene.Tap("Left");
        Assert.Equal("Teleport", GameObject.Find("ArrowMark(Clone)").GetComponent<ArrowMarkManager>().status);
        Assert.True(TestScene.RunUntil(() => GameObject.Find("ArrowMark(Clone)") == null, 2f));
        Host.Frame();

        Near(new Vector3(-3, 0, 3), hero.position);
        Assert.Null(hero.GetComponent<HeroMovement>());
        AudioSource sound = GameObject.Find("TeleportIn").GetComponent<AudioSource>();
        Assert.NotNull(sound.LastOneShot);
        // The teleport sound plays at 0.4 times the master SFX volume; for example, a master
        // volume of 0.5 gives 0.2.
        Assert.Equal(0.4f * GameManager.Instance.MASTERSFXVolume, sound.LastOneShotVolume, 3);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void ALineJumpGlidesTheHeroOntoTheSecretLayer()
    {
        TestScene.Reset("Master Level 1", Build);
        Transform hero = GameObject.Find("Hero").transform;
        NewLayerCoordinatesLine line = GameObject.Find("LineCollider").GetComponent<NewLayerCoordinatesLine>();

        // When the line reaches CurrentPos 2, the hero and camera already belong to Layer2Secret
        // and the music has switched to the "GraveyardWind" clip.
        TestScene.Tap("Down");
        Assert.True(TestScene.RunUntil(() => line.CurrentPos == 2, 2f));
        Assert.Equal("Layer2Secret", hero.parent.name);
        Assert.Equal("Layer2Secret", Camera.main.transform.parent.name);
        Assert.Equal(new Vector3(9, 0, 9), line.transform.localPosition);
        Assert.Equal("GraveyardWind", MusicManager.Instance.Source.clip.name);

        // The glide must end within 3 seconds, leaving the hero at local (2,0,4) under
        // Layer2Secret with no HeroMovement.
        Assert.True(TestScene.RunUntil(() => hero.GetComponent<HeroMovementLineJump>() == null, 3f));
        Assert.Equal(new Vector3(2, 0, 4), hero.localPosition);
        Assert.Null(hero.GetComponent<HeroMovement>());
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void ALookAtObjectIsViewedUntilSkipThenControlReturnsToTheListener()
    {
        TestScene.Reset("Master Level 1", Build);
        Transform cam = Camera.main.transform;
        Transform hero = GameObject.Find("Hero").transform;
        CameraInputListener listener = cam.GetComponent<CameraInputListener>();
        Vector3 start = cam.position;

        // Tapping the statue takes input away; after 3 seconds the camera has reached the viewing
        // pose and the hero has turned without moving from the origin.
        TestScene.Tap("Up");
        Assert.False(listener.enabled);
        Host.Run(3f);
        Near(new Vector3(0, 3, -1), cam.position);
        Assert.Equal(20f, cam.eulerAngles.x, 1);
        Assert.Equal(90f, hero.eulerAngles.y, 1);
        Assert.Equal(new Vector3(0, 0, 0), hero.position);

        // Skip ends the view at once: the listener is back, LookAtThings is removed and the camera
        // returns to where it started.
        TestScene.Tap("Skip");
        Assert.True(listener.enabled);
        Assert.Null(cam.GetComponent<LookAtThings>());
        Near(start, cam.position);

        // A tap that now makes an arrow mark shows that input works again after the skip.
        TestScene.Tap("Left");
        Assert.NotNull(GameObject.Find("ArrowMark(Clone)"));
        Assert.Null(Host.LastException);
    }
}
