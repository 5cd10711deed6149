/*
 * Builds the puzzle 3 part of "Master Level 4" and drives it with taps and timed frame runs. The
 * layout has the hero, a TNT switch, a flare that follows two cables of waypoints, and a
 * destroyable wall. The first test follows the switch press through the camera close-up, the
 * flare's burn along its cables, the explosion and the wall's removal. It then records the puzzle
 * as solved and reloads to check that the solved layout is rebuilt. The second test skips the
 * close-up and checks that control returns while the wall still falls.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>A TNT switch lights the fuse, the flare burns to the wall and blows it up; solved puzzles are rebuilt.</summary>
public class TNTMachineTests
{
    /// <summary>
    /// Parents before setting localPosition, so the given offset is relative to the parent and not
    /// to the world.
    /// </summary>
    static GameObject Child(string name, Transform parent, Vector3 local, params Type[] components)
    {
        GameObject go = TestScene.Obj(name, components);
        go.transform.SetParent(parent);
        go.transform.localPosition = local;
        return go;
    }

    /// <summary>Puzzle 3's part of the level: the hero facing its switch, the fuse's two cables and the wall.</summary>
    static void BuildPuzzle3(string scene)
    {
        TestScene.Managers();
        SoundManager sounds = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        sounds.Source = sounds.GetComponent<AudioSource>();
        // Every clip field here gets an empty AudioClip so the switch and explosion code always
        // has a clip to play.
        sounds.WallDestroyerSwitch = sounds.WallDestroyerSwitch2 = sounds.WallDestroyerSwitch3 = new AudioClip();
        GameObject.Find("EXPLOSIONSoundManager").GetComponent<EXPLOSIONSoundManager>().EXPLOSION = new AudioClip();
        TestScene.Add<TNTMachineManager>("TNTMachineManager");
        Transform layer = new GameObject("Layer1").transform;
        GameObject hero = Child("Hero", layer, Vector3.zero, typeof(Spinner), typeof(HeroAnimationController), typeof(HeroMeshRotator));
        HeroAnimationController moves = hero.GetComponent<HeroAnimationController>();
        // All the hero's animation fields share one empty clip.
        moves.Idle = moves.Idle2 = moves.Idle3 = moves.Idle4 = moves.Bed = hero.GetComponent<Spinner>().Use = new AnimationClip();
        Child("HeroMesh", hero.transform, Vector3.zero, typeof(Animation));
        TestScene.Obj("HatchBottom");
        TestScene.Obj("UI_Canvas", typeof(Animator));
        TestScene.Obj("CloseHint", typeof(Image));
        // CameraShake is fetched by name from the assembly that holds SoundManager rather than
        // with typeof.
        GameObject camera = Child("Main Camera", layer, Vector3.zero, typeof(Camera), typeof(CameraInputListener),
            typeof(CameraWallDestroyerSwitchPress), typeof(SoundManager).Assembly.GetType("CameraShake"));
        camera.tag = "MainCamera";
        // Starts disabled; the test expects the switch press to enable it and to disable
        // CameraInputListener.
        camera.GetComponent<CameraWallDestroyerSwitchPress>().enabled = false;

        // The wall sits at (4,0,11) in Layer1, just beyond the fuse cable's last waypoint at
        // (4,0,9).
        GameObject wall = Child("DestroyableStoneWall6", layer, new Vector3(4, 0, 11), typeof(MeshRenderer), typeof(DestroyWall));
        GameObject mark = Child("ExplosionMark6", wall.transform, Vector3.zero);
        Child("Scorch", mark.transform, Vector3.zero, typeof(MeshRenderer)).GetComponent<MeshRenderer>().enabled = false;
        wall.GetComponent<DestroyWall>().ExplosionMark = mark.transform;

        // Flare route: the flare starts at (0,0,2), goes from Cable6 to Waypoint1 (0,0,6) and then
        // Waypoint2 (4,0,6), then from FuseCable to Waypoint3 (4,0,9). Waypoint2 is created first
        // so Waypoint1 can link to it.
        GameObject cable = Child("Cable6", layer, Vector3.zero, typeof(TNTNextFlareWaypoint));
        GameObject last = Child("Waypoint2", cable.transform, new Vector3(4, 0, 6), typeof(BoxCollider), typeof(TNTNextFlareWaypoint));
        last.GetComponent<TNTNextFlareWaypoint>().IsLastOne = true;
        GameObject first = Child("Waypoint1", cable.transform, new Vector3(0, 0, 6), typeof(BoxCollider), typeof(TNTNextFlareWaypoint));
        first.GetComponent<TNTNextFlareWaypoint>().NextFlareWayPoint = last.transform;
        cable.GetComponent<TNTNextFlareWaypoint>().NextFlareWayPoint = first.transform;
        GameObject fuseCable = Child("FuseCable", layer, Vector3.zero, typeof(TNTNextFlareWaypoint));
        GameObject third = Child("Waypoint3", fuseCable.transform, new Vector3(4, 0, 9), typeof(BoxCollider), typeof(TNTNextFlareWaypoint));
        third.GetComponent<TNTNextFlareWaypoint>().IsLastOne = true;
        fuseCable.GetComponent<TNTNextFlareWaypoint>().NextFlareWayPoint = third.transform;

        // The flare starts disabled with emission off; the test expects the switch to enable it,
        // start its AudioSource and turn emission on.
        GameObject flare = Child("TNTFlare", layer, new Vector3(0, 0, 2), typeof(BoxCollider), typeof(AudioSource), typeof(TNTFlareMovement));
        Child("FlareParticles", flare.transform, Vector3.zero, typeof(ParticleSystem)).GetComponent<ParticleSystem>().enableEmission = false;
        TNTFlareMovement fuse = flare.GetComponent<TNTFlareMovement>();
        fuse.enabled = false;
        // Cable order matters: Cable6 is followed first, then FuseCable, which ends at the wall.
        fuse.Cables = new[] { cable.transform, fuseCable.transform };
        fuse.DestroyableWall = wall.transform;
        fuse.Source = flare.GetComponent<AudioSource>();
        fuse.FlareSound = fuse.FlareSound2 = fuse.FlareSound3 = new AudioClip();

        // The switch is placed 2 units in front of the hero at the origin and shares layer 14 with
        // the floor tile.
        GameObject button = Child("WallDestroyerSwitch", layer, new Vector3(0, 0.5f, 2), typeof(BoxCollider), typeof(DestroyAbleWallTransform));
        button.layer = 14;
        button.GetComponent<DestroyAbleWallTransform>().DestroyableWall = wall.transform;
        Child("DynamiteLauncher01_Switch", button.transform, Vector3.zero, typeof(SwitchMoveDown)).GetComponent<SwitchMoveDown>().TNTFlare = flare.transform;
        Child("TNTSwitchSpark", button.transform, Vector3.zero, typeof(ParticleSystem), typeof(TNTSwitchParticle));
        // Expected to be gone once the flare is lit.
        Child("Halo (1)", button.transform, Vector3.zero);

        GameObject puzzle = Child("Puzzle3", layer, Vector3.zero);
        // Only this tile at (-2,0,0) carries PuzzleSolver with number 3; the Left tap selects it
        // and sets Puzzle3Solved. The second tile at (-2,0,2) has no solver.
        GameObject tile = Child("FloorCollider2x2", puzzle.transform, new Vector3(-2, 0, 0), typeof(BoxCollider), typeof(PuzzleSolver));
        tile.layer = 14;
        tile.tag = "StoneFloor";
        tile.GetComponent<PuzzleSolver>().PuzzleNumber = 3;
        Child("FloorCollider2x2", puzzle.transform, new Vector3(-2, 0, 2), typeof(BoxCollider)).tag = "StoneFloor";
        foreach (string name in new[] { "MovingStoneWall3", "MovingStoneWall4" })
        {
            // Both moving walls are checked after the reload: wall 3 at local (6,0,0) and wall 4
            // not moving forward.
            TestScene.Obj(name, typeof(Animation), typeof(MoveWall));
        }
        // Switch6 links the container to the switch, which must be gone after a reload with the
        // puzzle solved.
        TestScene.Add<TNTMachineContainer>("TNTMachineContainer").Switch6 = button.transform;
    }

    [Fact]
    public void TheSwitchLightsTheFuseWhichBlowsUpTheWallAndTheSolvedPuzzleIsRebuiltOnReload()
    {
        // BuildPuzzle3 ignores the scene name, so every load of "Master Level 4" rebuilds the same
        // layout.
        TestScene.Reset("Master Level 4", BuildPuzzle3);
        GameObject wall = GameObject.Find("DestroyableStoneWall6");
        CameraWallDestroyerSwitchPress closeUp = Camera.main.GetComponent<CameraWallDestroyerSwitchPress>();

        TestScene.Tap("Up");
        Assert.NotNull(GameObject.Find("Hero").GetComponent<HeroJumpSwitch>());
        Assert.NotNull(GameObject.Find("WallDestroyerSwitchUsed"));
        Assert.True(closeUp.enabled);
        Assert.False(Camera.main.GetComponent<CameraInputListener>().enabled);

        // RunUntil advances frames until the condition holds or the given number of seconds
        // passes, and returns whether it held.
        Assert.True(TestScene.RunUntil(() => GameObject.Find("TNTFlare").GetComponent<TNTFlareMovement>().enabled, 2f));
        Assert.True(GameObject.Find("TNTFlare").GetComponent<AudioSource>().isPlaying);
        Assert.True(GameObject.Find("FlareParticles").GetComponent<ParticleSystem>().enableEmission);
        Assert.Null(GameObject.Find("Halo (1)"));

        Assert.True(TestScene.RunUntil(() => GameObject.Find("TNTFlare") == null, 3f));
        GameObject blast = GameObject.Find("EXPLOSION(Clone)");
        // Time of the flare's end, used to check that the explosion object lives for about 5.5
        // seconds.
        float blastAt = Time.time;
        Assert.Null(GameObject.Find("Cable6"));
        Assert.Null(GameObject.Find("FuseCable"));
        Assert.NotNull(GameObject.Find("EXPLOSIONSoundManager").GetComponent<AudioSource>().LastOneShot);
        Assert.True(GameObject.Find("Scorch").GetComponent<MeshRenderer>().enabled);
        Assert.True(TestScene.RunUntil(() => wall == null, 2.5f));
        Assert.False(closeUp.enabled);
        Assert.True(Camera.main.GetComponent<CameraInputListener>().enabled);
        Assert.False(GameObject.Find("PointLight").GetComponent<Light>().enabled);
        Assert.True(TestScene.RunUntil(() => blast == null, 4f));
        Assert.InRange(Time.time - blastAt, 5.45f, 5.55f);

        // Choosing the floor tile behind the wall records the puzzle as solved.
        TestScene.Tap("Left");
        Assert.True(TNTMachineManager.Instance.Puzzle3Solved);

        // The builder recreates the wall and switch on this load, so their absence after two
        // frames shows that the solved state was applied.
        SceneManager.LoadScene("Master Level 4");
        Host.Frame();
        Host.Frame();
        Assert.Null(GameObject.Find("DestroyableStoneWall6"));
        Assert.Null(GameObject.Find("WallDestroyerSwitch"));
        Assert.True(GameObject.Find("Scorch").GetComponent<MeshRenderer>().enabled);
        Assert.Equal(new Vector3(6, 0, 0), GameObject.Find("MovingStoneWall3").transform.localPosition);
        Assert.False(GameObject.Find("MovingStoneWall4").GetComponent<MoveWall>().IsMovingForward);
        // After 0.6 seconds the first floor tile must have lost its StoneFloor tag.
        Host.Run(0.6f);
        Assert.Equal("Untagged", GameObject.Find("Puzzle3").transform.GetChild(0).tag);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void SkippingTheCloseUpHandsControlBackAndTheFuseStillBlowsTheWall()
    {
        TestScene.Reset("Master Level 4", BuildPuzzle3);
        GameObject wall = GameObject.Find("DestroyableStoneWall6");
        TestScene.Tap("Up");
        // Skip comes right after the press, while the close-up is still running.
        TestScene.Tap("Skip");

        Assert.Null(GameObject.Find("Hero").GetComponent<HeroJumpSwitch>());
        Assert.False(Camera.main.GetComponent<CameraWallDestroyerSwitchPress>().enabled);
        Assert.True(Camera.main.GetComponent<CameraInputListener>().enabled);
        Assert.True(TestScene.RunUntil(() => wall == null, 5f));
        Assert.Null(Host.LastException);
    }
}
