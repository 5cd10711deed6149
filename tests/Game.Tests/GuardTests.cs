/*
 * Plays guard encounters through from sighting to level restart. Each test zeroes the shared
 * counter builds and resets a level with Build, which lays out the hero, camera rig and UI
 * objects. The test then adds guards with Guard<T> or Walker and steps frames until named objects
 * or clones appear. Build raises builds on every call, so the tests take builds == 2 to mean the
 * level was loaded a second time after the fail. Managers is called only when builds is 1, so a
 * reload within the same test rebuilds the scene objects but not the managers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

/// <summary>A guard that sees the hero shoots, the dart hits, and the fail camera restarts the level.</summary>
public class GuardTests
{
    /// <summary>
    /// Zeroed by each test before Reset, so Reset's own build makes it 1 and the restart after a
    /// fail makes it 2.
    /// </summary>
    static int builds;

    /// <summary>The hero on Layer1, 5 ahead of a guard at the origin; the camera rig; the fail-camera UI.</summary>
    static void Build(string scene)
    {
        builds++;
        // Only the first build of a test creates the managers; later builds of the same test skip
        // this call.
        if (builds == 1)
        {
            TestScene.Managers();
        }
        GameObject rig = new GameObject("CameraRig");
        // The camera gets ScreenSpaceAmbientOcclusion and CameraInputListener, but the listener is
        // switched off on the next line.
        GameObject cam = TestScene.Obj("Main Camera", typeof(Camera), typeof(ScreenSpaceAmbientOcclusion), typeof(CameraInputListener));
        cam.tag = "MainCamera";
        cam.GetComponent<CameraInputListener>().enabled = false;
        // The camera sits under CameraRig; the scrolling test expects the hero to end up parented
        // to this same rig.
        cam.transform.parent = rig.transform;
        GameObject child = TestScene.Obj("ChildCamera");
        TestScene.Obj("ChildCam", typeof(Camera)).transform.parent = child.transform;
        TestScene.Obj("UI_Canvas", typeof(Animator));
        TestScene.Obj("BlackBox", typeof(Animator));
        TestScene.Obj("CloseHint", typeof(Image));
        TestScene.Obj("HeroLight");

        // The hero stands 5 along +z from the origin, where Guard<T> leaves every guard it makes.
        GameObject hero = TestScene.Obj("Hero", typeof(BoxCollider), typeof(HeroAnimationController), typeof(HeroMeshRotator), typeof(ParticleEmitter), typeof(AudioSource), typeof(HeroFog), typeof(Spinner));
        hero.transform.parent = new GameObject("Layer1").transform;
        hero.transform.position = new Vector3(0, 0, 5);
        // Centre (0, 1, 0) with height 2 makes the box run from the hero's feet at y 0 up to y 2.
        hero.GetComponent<BoxCollider>().center = new Vector3(0, 1, 0);
        hero.GetComponent<BoxCollider>().size = new Vector3(0.8f, 2, 0.8f);
        hero.GetComponent<HeroFog>().Source = hero.GetComponent<AudioSource>();
        HeroAnimationController hac = hero.GetComponent<HeroAnimationController>();
        // One empty clip serves as Idle, Walk and Bed, because these tests never check which clip
        // plays.
        hac.Idle = hac.Walk = hac.Bed = new AnimationClip();
        GameObject mesh = TestScene.Obj("HeroMesh", typeof(Animation));
        mesh.transform.SetParent(hero.transform, false);
        // DartTarget sits one unit up inside the hero, and its collider starts disabled.
        GameObject target = TestScene.Obj("DartTarget", typeof(BoxCollider));
        target.transform.SetParent(hero.transform, false);
        target.transform.localPosition = new Vector3(0, 1, 0);
        target.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// Builds a guard object named after T with the given tag and a GuardMesh child. T is added
    /// last, so the mesh child already exists when the component is created. The guard stays at the
    /// origin.
    /// </summary>
    static T Guard<T>(string tag) where T : MonoBehaviour
    {
        GameObject guard = new GameObject(typeof(T).Name);
        guard.tag = tag;
        GameObject gmesh = TestScene.Obj("GuardMesh", typeof(Animation), typeof(ParticleSystem));
        gmesh.transform.SetParent(guard.transform, false);
        return guard.AddComponent<T>();
    }

    /// <summary>A patrolling guard walking from <paramref name="start"/> 10 along +z.</summary>
    static EnemyWalking Walker(Vector3 start)
    {
        // Tagged Badass. With start (10, 0, 0) the two waypoints are (10, 0, 0) and (10, 0, 10).
        EnemyWalking walking = Guard<EnemyWalking>("Badass");
        walking.gameObject.AddComponent<ParticleEmitter>();
        walking.Source = walking.gameObject.AddComponent<AudioSource>();
        walking.Walk = walking.TurnsLeft = new AnimationClip();
        walking.transform.position = start;
        walking.WayPointPosition = new Vector3[] { start, start + new Vector3(0, 0, 10) };
        // Both arrays have one entry per waypoint and are left all false.
        walking.TurnRightArray = new bool[2];
        walking.WillTeleport = new bool[2];
        return walking;
    }

    [Fact]
    public void StandingGuardShootsAndTheFailCameraRestartsTheLevel()
    {
        builds = 0;
        TestScene.Reset("Master Level 2", Build);
        EnemyStanding guard = Guard<EnemyStanding>("RookieOfficer");
        guard.Idle = new AnimationClip();
        guard.Shoot = new AnimationClip();
        OfficerSoundManager officer = OfficerSoundManager.Instance;
        officer.Pistol = new AudioClip();
        officer.Splash = new AudioClip();

        // Within a second the guard has seen the hero. It is then retagged EnemyScoring, has fired
        // the pistol clip and spawned gun smoke, and the main camera has a CameraFailMovement.
        Assert.True(TestScene.RunUntil(() => GameObject.Find("HeroSeen") != null, 1f));
        Assert.Equal("EnemyScoring", guard.gameObject.tag);
        Assert.Same(officer.Pistol, officer.Source.LastOneShot);
        Assert.NotNull(GameObject.Find("GunSmoke(Clone)"));
        CameraFailMovement fail = Camera.main.GetComponent<CameraFailMovement>();
        Assert.NotNull(fail);

        // The dart gets up to 20 seconds to land. Once it hits, it hangs under HeroMesh, the
        // splash clip has played and one fail is counted.
        Assert.True(TestScene.RunUntil(() => GameObject.Find("DartHit(Clone)") != null, 20f));
        Transform dart = GameObject.Find("Dart(Clone)").transform;
        Assert.Equal("HeroMesh", dart.parent.name);
        Assert.Same(officer.Splash, officer.Source.LastOneShot);
        Assert.Equal(1, GameManager.Instance.FAILCount);

        // A second Build call within 120 seconds shows the level was reloaded. The reload keeps
        // the same scene and restores the music pitch to 1.
        Assert.True(TestScene.RunUntil(() => builds == 2, 120f));
        Assert.Equal("Master Level 2", SceneManager.GetActiveScene().name);
        Assert.Equal(1f, MusicManager.Instance.GetComponent<AudioSource>().pitch);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void TurningGuardFiresThreeDartsAndStopsTheWalkingGuard()
    {
        builds = 0;
        TestScene.Reset("Master Level 2", Build);
        EnemyTurning turning = Guard<EnemyTurning>("SuperiorOfficer");
        turning.TurnDirection1 = 0;
        turning.Source = turning.gameObject.AddComponent<AudioSource>();
        EnemyWalking walking = Walker(new Vector3(10, 0, 0));

        Assert.True(TestScene.RunUntil(() => GameObject.Find("HeroSeen") != null, 1f));
        Host.Frame();
        // The check uses == rather than Assert.Null, because a destroyed Unity object only equals
        // null through Unity's overloaded operator. One frame after the sighting the walking guard
        // has been destroyed.
        Assert.True(walking == null);
        Assert.NotNull(GameObject.Find("Dart2(Clone)"));
        Assert.NotNull(GameObject.Find("Dart3(Clone)"));

        // Waits for both hit clones. The second dart's hit hangs under Dart2 itself, while the
        // third dart lands in HeroMesh.
        Assert.True(TestScene.RunUntil(() => GameObject.Find("DartHit3(Clone)") != null && GameObject.Find("DartHit2(Clone)") != null, 20f));
        Assert.Equal("Dart2(Clone)", GameObject.Find("DartHit2(Clone)").transform.parent.name);
        Assert.Equal("HeroMesh", GameObject.Find("Dart3(Clone)").transform.parent.name);
        Assert.True(TestScene.RunUntil(() => builds == 2, 120f));
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void ScrollingGuardStopsTheChaseAndItsFailCameraRestarts()
    {
        builds = 0;
        TestScene.Reset("Master Level 4", Build);
        GameObject hero = GameObject.Find("Hero");
        // The scrolling listener is added switched off; the test later expects the fail to remove
        // it.
        Camera.main.gameObject.AddComponent<CameraInputListenerScrolling>().enabled = false;
        EmptySpikeWallObjectMover mover = TestScene.Add<EmptySpikeWallObjectMover>("EmptySpikeWallObject");
        mover.StartIt();
        EnemyStandingForScrollingLevels guard = Guard<EnemyStandingForScrollingLevels>("Untagged");
        guard.Idle = new AnimationClip();
        guard.Shoot = new AnimationClip();

        // Two frames after the sighting the spike wall has stopped: its position one frame later
        // is unchanged.
        Assert.True(TestScene.RunUntil(() => GameObject.Find("HeroSeen") != null, 1f));
        Host.Frame();
        Host.Frame();
        Vector3 stopped = mover.transform.position;
        Host.Frame();
        Assert.Equal(stopped, mover.transform.position);
        Assert.Equal("CameraRig", hero.transform.parent.name);
        Assert.Null(Camera.main.GetComponent<CameraInputListenerScrolling>());
        Assert.Equal(1, GameManager.Instance.FAILCount);

        Animator canvas = GameObject.Find("UI_Canvas").GetComponent<Animator>();
        Assert.True(TestScene.RunUntil(() => canvas.GetBool("FadeBlack"), 120f));
        // Compared to three decimals; at the fade to black the hero mesh is tipped to 90 degrees
        // about x.
        Assert.Equal(90f, GameObject.Find("HeroMesh").transform.eulerAngles.x, 3);
        Assert.True(TestScene.RunUntil(() => builds == 2, 20f));
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void AWalkingGuardTouchingTheArrowMarkSendsTheHeroBackToHisTile()
    {
        builds = 0;
        TestScene.Reset("Master Level 2", Build);
        // A 2 by 1 by 2 box centred at (2, -0.5, 5) spans x 1 to 3 with its top at y 0. This is
        // the tile the hero is sent back to.
        GameObject floor = TestScene.Obj("FloorCollider2x2", typeof(BoxCollider));
        floor.transform.position = new Vector3(2, -0.5f, 5);
        floor.GetComponent<BoxCollider>().size = new Vector3(2, 1, 2);
        // The walker starts at (8, 0, 3.2) and heads along +z, so its 1 by 3 by 1 box passes x 8,
        // z 5, under the arrow mark.
        Walker(new Vector3(8, 0, 3.2f)).gameObject.AddComponent<BoxCollider>().size = new Vector3(1, 3, 1);
        Transform hero = GameObject.Find("Hero").transform;

        // The mark goes to (8, 1, 5) on Floor in Layer1. One frame later the hero is walking
        // towards it with HeroMovement.
        ArrowMarkManager.Instance.TransformPosition(new Vector3(8, 1, 5), "Floor", "Layer1");
        Host.Frame();
        Assert.NotNull(hero.GetComponent<HeroMovement>());
        // Within a second the walker has touched the mark. The hero then has
        // HeroBadassErasesArrowMarkMovement instead of HeroMovement, and the mark is gone.
        Assert.True(TestScene.RunUntil(() => hero.GetComponent<HeroBadassErasesArrowMarkMovement>() != null, 1f));
        Host.Frame();
        Assert.Null(hero.GetComponent<HeroMovement>());
        Assert.Null(GameObject.Find("ArrowMark(Clone)"));
        Assert.True(TestScene.RunUntil(() => hero.GetComponent<HeroBadassErasesArrowMarkMovement>() == null, 1f));
        // When that movement ends, the hero is within 0.25 of the floor tile's centre x of 2,
        // still named Hero.
        Assert.InRange(hero.position.x, 1.75f, 2.25f);
        Assert.Equal("Hero", hero.name);
        Assert.Null(Host.LastException);
    }
}
