/*
 * Runs the Master Level 4 spike-wall chase. Build counts its calls in builds: only the first call
 * creates the managers, and a second call means the level was loaded again, which the barrier test
 * uses to detect the restart. StartChase switches the camera from free input to scrolling and
 * gives the hero scrolling movement. After that the wall rig picks up both the hero and the wall
 * piece. One test runs to a TrapEnder and checks that control returns to normal under Layer12; the
 * other puts a stationary wall in the path and checks the fail and the reload.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The spike-wall chase: the wall advances, the hero runs ahead, a wall hit fails, the trap ender ends it.</summary>
public class SpikeWallTests
{
    /// <summary>
    /// The field is static and shared by both tests, so each test sets it to zero before its reset.
    /// </summary>
    static int builds;

    /// <summary>The level's camera and hero on Layer1, the wall rig with its centre piece, and Layer12 beyond the chase.</summary>
    static void Build(string scene)
    {
        builds++;
        // Only the first build creates managers, so the rebuild after a fail uses the existing
        // ones.
        if (builds == 1)
        {
            TestScene.Managers();
        }
        GameObject layer1 = new GameObject("Layer1");
        // Layer12 becomes the parent of both the hero and the camera once the chase ends.
        new GameObject("Layer12").transform.position = new Vector3(0, 0, 40);
        GameObject cam = TestScene.Obj("Main Camera", typeof(Camera), typeof(CameraInputListener), typeof(CameraInputListenerScrolling), typeof(CameraTrapEnding));
        cam.tag = "MainCamera";
        cam.transform.parent = layer1.transform;
        // The scrolling listener and the trap ending start off; StartChase turns on the first and
        // reaching the ender turns on the second.
        cam.GetComponent<CameraInputListenerScrolling>().enabled = false;
        cam.GetComponent<CameraTrapEnding>().enabled = false;
        TestScene.Obj("HatchBottom");
        TestScene.Obj("UI_Canvas", typeof(Animator));
        TestScene.Obj("BlackBox", typeof(Animator));
        TestScene.Obj("CloseHint", typeof(Image));
        TestScene.Obj("ArrowMarkMesh");

        GameObject hero = TestScene.Obj("Hero", typeof(BoxCollider), typeof(HeroAnimationController), typeof(HeroMeshRotator), typeof(ParticleEmitter), typeof(AudioSource), typeof(HeroFog));
        hero.transform.parent = layer1.transform;
        // The collider is 2 high from the ground and 0.8 wide, so both the barrier and the ender,
        // centred at y 1, overlap it.
        hero.GetComponent<BoxCollider>().center = new Vector3(0, 1, 0);
        hero.GetComponent<BoxCollider>().size = new Vector3(0.8f, 2, 0.8f);
        hero.GetComponent<HeroFog>().Source = hero.GetComponent<AudioSource>();
        HeroAnimationController hac = hero.GetComponent<HeroAnimationController>();
        hac.Idle = hac.Walk = hac.Bed = new AnimationClip();
        TestScene.Obj("HeroMesh", typeof(Animation)).transform.SetParent(hero.transform, false);

        TestScene.Add<EmptySpikeWallObjectMover>("EmptySpikeWallObject");
        GameObject piece = TestScene.Obj("SpikeWallMovableCenter", typeof(BoxCollider), typeof(AudioSource));
        // The piece starts as the beginning piece at z -2, behind the hero. The chase is expected
        // to retag it SpikeWallActivePiece, and Untagged after a hit.
        piece.tag = "SpikeWallBeginningPiece";
        piece.transform.position = new Vector3(0, 0.5f, -2);
        piece.GetComponent<AudioSource>().clip = new AudioClip();
        SpikeWall wall = piece.AddComponent<SpikeWall>();
        wall.WallNumber = 3;
        wall.IsBeginningPiece = true;
        // Body has six Bone children. A hero that hits the wall ends up three levels below the
        // piece, which in this layout is under one of the bones.
        GameObject body = TestScene.Obj("Body", typeof(Animator));
        body.transform.SetParent(piece.transform, false);
        for (int i = 0; i < 6; i++)
        {
            TestScene.Obj("Bone" + i).transform.SetParent(body.transform, false);
        }
    }

    /// <summary>What CameraInputListener.StartTrap(1) and the arrow mark's TrapTrigger arrival do.</summary>
    static void StartChase()
    {
        CameraInputListenerScrolling scrolling = Camera.main.GetComponent<CameraInputListenerScrolling>();
        scrolling.enabled = true;
        // The scrolling listener is enabled before StartIt(1), and the free listener is switched
        // off afterwards.
        scrolling.StartIt(1);
        Camera.main.GetComponent<CameraInputListener>().enabled = false;
        GameObject.Find("Hero").AddComponent<HeroMovementScrolling>();
    }

    [Fact]
    public void TheHeroOutrunsTheWallToTheTrapEnder()
    {
        builds = 0;
        TestScene.Reset("Master Level 4", Build);
        GameObject ender = TestScene.Obj("TrapEnder", typeof(BoxCollider), typeof(TrapEnder));
        // The ender sits at z 30 and is 10 wide, so the hero crosses it in any lane.
        ender.transform.position = new Vector3(0, 1, 30);
        ender.GetComponent<BoxCollider>().size = new Vector3(10, 2, 1);
        Transform hero = GameObject.Find("Hero").transform;
        Transform rig = GameObject.Find("EmptySpikeWallObject").transform;
        Transform piece = GameObject.Find("SpikeWallMovableCenter").transform;
        StartChase();

        // After one second the rig holds both the hero and the piece and has passed z 5, with the
        // hero more than 3 ahead of the wall.
        Host.Run(1f);
        Assert.Same(rig, hero.parent);
        Assert.Same(rig, piece.parent);
        Assert.Equal("SpikeWallActivePiece", piece.tag);
        Assert.True(rig.position.z > 5f);
        Assert.True(hero.position.z > piece.position.z + 3f);
        // A Right tap moves the hero 3 to the side within the rig.
        TestScene.Tap("Right");
        Host.Run(0.5f);
        Assert.Equal(3f, hero.localPosition.x, 1);

        AudioSource music = MusicManager.Instance.GetComponent<AudioSource>();
        // Reaching the ender enables CameraTrapEnding and disables scrolling. When the ending
        // switches itself off, music, pitch and time are normal again and the hero and camera sit
        // under Layer12.
        Assert.True(TestScene.RunUntil(() => Camera.main.GetComponent<CameraTrapEnding>().enabled, 5f));
        Assert.False(Camera.main.GetComponent<CameraInputListenerScrolling>().enabled);
        Assert.True(TestScene.RunUntil(() => !Camera.main.GetComponent<CameraTrapEnding>().enabled, 60f));
        Assert.Equal("SoftSpikeWallTheme", music.clip.name);
        Assert.Equal(1f, music.pitch);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Camera.main.GetComponent<CameraInputListener>().enabled);
        Assert.Equal("Layer12", hero.parent.name);
        Assert.Equal("Layer12", Camera.main.transform.parent.name);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void HittingABarrierPinsTheHeroToTheWallAndRestarts()
    {
        builds = 0;
        TestScene.Reset("Master Level 4", Build);
        // A stationary wall piece at z 25 in the hero's lane, carrying the tag the hit is detected
        // by.
        GameObject barrier = TestScene.Obj("SpikeWallStationary", typeof(BoxCollider));
        barrier.tag = "StationarySpikeWallOnePiece";
        barrier.transform.position = new Vector3(0, 1, 25);
        GameObject hero = GameObject.Find("Hero");
        Transform piece = GameObject.Find("SpikeWallMovableCenter").transform;
        StartChase();

        // The hit renames the hero, parents him under the moving piece, removes the scrolling
        // listener and adds CameraFailMovementWallHit.
        Assert.True(TestScene.RunUntil(() => hero.name == "HeroFEILSD", 5f));
        Assert.Same(piece, hero.transform.parent.parent.parent);
        Assert.Null(Camera.main.GetComponent<CameraInputListenerScrolling>());
        Assert.NotNull(Camera.main.GetComponent<CameraFailMovementWallHit>());
        // The piece is untagged and its sound plays, the fail is counted, and within five seconds
        // Build runs a second time, meaning the level was reloaded.
        Assert.True(TestScene.RunUntil(() => piece.tag == "Untagged", 2f));
        Assert.True(piece.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(1, GameManager.Instance.FAILCount);
        Assert.True(TestScene.RunUntil(() => builds == 2, 5f));
        Assert.Null(Host.LastException);
    }
}
