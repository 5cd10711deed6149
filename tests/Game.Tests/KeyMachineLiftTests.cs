/*
 * Drives the key machine and the cargo lift of "Master Level 4" through a scene that
 * BuildOldSection builds in code: TestScene.Reset takes the scene name and the builder, taps stand
 * in for player input, and Host.Frame and Host.Run move time forward. Reload loads the scene again
 * by name, so each test can check what the GameManager, ElevatorManager and TNTMachineManager
 * singletons keep and what the level reads back from them on start. Each test ends by asserting
 * Host.LastException is null, so an error thrown inside any frame fails the test even when every
 * other assert passes.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The key machine opens the key gate, the cargo lift rides down and up, and both are kept on reload.</summary>
public class KeyMachineLiftTests
{
    /// <summary>
    /// Sets localPosition after SetParent, so the offset is measured from the parent; for example,
    /// a child of Layer1 at (2,0,0) sits two units along x from the layer.
    /// </summary>
    static GameObject Child(string name, Transform parent, Vector3 local, params Type[] components)
    {
        GameObject go = TestScene.Obj(name, components);
        go.transform.SetParent(parent);
        go.transform.localPosition = local;
        return go;
    }

    /// <summary>The old section's part: the hero between the key machine (ahead) and the lift (right), the gate and the frog far off.</summary>
    static void BuildOldSection(string scene)
    {
        // Managers must come first, because the next line writes to SoundManager.Instance.
        TestScene.Managers();
        SoundManager.Instance.GateOpen = SoundManager.Instance.KeyMachinePutKey = new AudioClip();
        TestScene.Add<TNTMachineManager>("TNTMachineManager");
        TestScene.Add<ElevatorManager>("ElevatorManager");
        // Layer22 and Layer51 are empty objects; the lift test later checks their names as the
        // hero's parent after the ride down and after the skipped ride up.
        Transform layer = new GameObject("Layer1").transform;
        new GameObject("Layer22");
        new GameObject("Layer51");
        Child("Hero", layer, Vector3.zero);
        TestScene.Obj("HatchBottom");
        TestScene.Obj("UI_Canvas", typeof(Animator));
        TestScene.Obj("CloseHint", typeof(Image));
        Child("Main Camera", layer, Vector3.zero, typeof(Camera), typeof(CameraInputListener)).tag = "MainCamera";

        // Sits ahead of the hero at z 2, which is the target of the first test's "Up" tap; layer
        // 14 is the layer every tapped collider in these tests uses.
        Child("KeyMachine", layer, new Vector3(0, 0.5f, 2), typeof(BoxCollider)).layer = 14;
        // These objects need only an Animator, because the tests read nothing from them but
        // animator bools.
        foreach (string name in new[] { "OldSectionLockMechanism (1)", "OldSectionGate02", "InventoryItem" })
        {
            TestScene.Obj(name, typeof(Animator));
        }
        TestScene.Add<KeyDoor>("LockedDoor");
        GameObject gateFloor = TestScene.Obj("DisabledFloorColliders");
        // Starts disabled; the first test expects it enabled once the gate has opened, and still
        // enabled after a reload.
        Child("FloorCollider2x2", gateFloor.transform, new Vector3(-20, 0, 20), typeof(BoxCollider)).GetComponent<BoxCollider>().enabled = false;
        GameObject frog = TestScene.Obj("FrogPrefab", typeof(FrogController));
        // The frog starts at (20,0,20); the first test expects it at EndDestination (30,0,30)
        // after a reload with the key already picked up.
        frog.transform.position = new Vector3(20, 0, 20);
        frog.GetComponent<FrogController>().EndDestination = new Vector3(30, 0, 30);
        Child("FrogMesh", frog.transform, Vector3.zero, typeof(Animation));

        GameObject lift = TestScene.Obj("OldSectionCargoLiftBox", typeof(Animator), typeof(AudioSource), typeof(LiftSound));
        // LiftSound plays through the lift's own AudioSource, which the second test checks with
        // isPlaying during the ride and again once the lift is down.
        lift.GetComponent<LiftSound>().Source = lift.GetComponent<AudioSource>();
        lift.GetComponent<LiftSound>().Idle = new AudioClip();
        // Sits to the hero's right at x 2, so "Right" taps it; the Checkpoint's Layer value
        // "Layer22" is what GameManager.Layer holds once the lift is down.
        GameObject up = Child("LiftColliderUp", layer, new Vector3(2, 0, 0), typeof(BoxCollider), typeof(Checkpoint));
        up.layer = 14;
        up.GetComponent<Checkpoint>().Layer = "Layer22";
        GameObject down = TestScene.Obj("LiftColliderDown", typeof(BoxCollider));
        down.layer = 14;
        down.transform.position = new Vector3(-9, 0, 2);
        // Starts disabled; the lift test expects it enabled as soon as the hero boards the lift.
        down.GetComponent<BoxCollider>().enabled = false;
        // The lift test expects the first stairway to be gone after a reload with Puzzle3Solved
        // set.
        TestScene.Obj("OldSectionStairwayLongToBeBroken");
        TestScene.Obj("OldSectionBrokenStairwayLong2");
    }

    /// <summary>
    /// Loads the scene by name and then runs two frames, so the caller reads the scene only after
    /// the load has been processed.
    /// </summary>
    static void Reload()
    {
        SceneManager.LoadScene("Master Level 4");
        Host.Frame();
        Host.Frame();
    }

    [Fact]
    public void TheKeyInTheMachineOpensTheGateWhichStaysOpenOnReload()
    {
        TestScene.Reset("Master Level 4", BuildOldSection);
        // The key flag is set before Reload, so the level starts with the key already held; the
        // frog position and the inventory "Key" bool check that start-up state.
        GameManager.Instance.Item_KeyPickedUp = true;
        Reload();
        Assert.Equal(new Vector3(30, 0, 30), GameObject.Find("FrogPrefab").transform.localPosition);
        Assert.True(GameObject.Find("InventoryItem").GetComponent<Animator>().GetBool("Key"));

        // Taps the key machine ahead of the hero: the camera gets CameraKeyMachine, the key leaves
        // the inventory and the lock animates at once, but the gate does not open yet.
        TestScene.Tap("Up");
        Host.Frame();
        Assert.NotNull(Camera.main.GetComponent<CameraKeyMachine>());
        Assert.True(GameManager.Instance.KeyDoorOpened);
        Assert.True(GameObject.Find("OldSectionLockMechanism (1)").GetComponent<Animator>().GetBool("PlaceKey"));
        Assert.False(GameObject.Find("InventoryItem").GetComponent<Animator>().GetBool("Key"));
        Animator gate = GameObject.Find("OldSectionGate02").GetComponent<Animator>();
        Assert.False(gate.GetBool("OldSectionGateOpen"));

        // Just over 5 seconds after the tap the gate is open, its sound has played and the floor
        // behind it is walkable.
        Host.Run(5.1f);
        Assert.True(gate.GetBool("OldSectionGateOpen"));
        Assert.Same(SoundManager.Instance.GateOpen, SoundManager.Instance.Source.LastOneShot);
        Assert.True(GameObject.Find("FloorCollider2x2").GetComponent<BoxCollider>().enabled);
        // About 7 seconds after the tap the key machine view is over: CameraKeyMachine is removed
        // and the input listener is on again.
        Host.Run(2f);
        Assert.Null(Camera.main.GetComponent<CameraKeyMachine>());
        Assert.True(Camera.main.GetComponent<CameraInputListener>().enabled);

        // After a reload the opened gate is shown with the skip bool, not the opening animation,
        // and the key stays used.
        Reload();
        gate = GameObject.Find("OldSectionGate02").GetComponent<Animator>();
        Assert.True(gate.GetBool("OldSectionGateOpenSkip"));
        Assert.False(gate.GetBool("OldSectionGateOpen"));
        Assert.True(GameObject.Find("FloorCollider2x2").GetComponent<BoxCollider>().enabled);
        Assert.False(GameObject.Find("InventoryItem").GetComponent<Animator>().GetBool("Key"));
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void TheLiftRidesDownASkipBringsItUpAndTheLevelStartsWhereItStopped()
    {
        TestScene.Reset("Master Level 4", BuildOldSection);
        Transform hero = GameObject.Find("Hero").transform;
        Animator lift = GameObject.Find("OldSectionCargoLiftBox").GetComponent<Animator>();

        // Taps the up collider at x 2; within 1 second the hero must be parented to the lift box
        // and the ride down has begun.
        TestScene.Tap("Right");
        Assert.True(TestScene.RunUntil(() => hero.parent.name == "OldSectionCargoLiftBox", 1f));
        Assert.True(lift.GetBool("CargoLiftDown"));
        Assert.True(GameObject.Find("OldSectionCargoLiftBox").GetComponent<AudioSource>().isPlaying);
        Assert.True(GameObject.Find("LiftColliderDown").GetComponent<BoxCollider>().enabled);
        // The ride down must end within 4 seconds; the hero then belongs to Layer22 at local
        // (-7,0,2) and the lift sound has stopped.
        Assert.True(TestScene.RunUntil(() => ElevatorManager.Instance.ElevatorIsDown, 4f));
        Assert.Equal("Layer22", hero.parent.name);
        Assert.Equal(new Vector3(-7, 0, 2), hero.localPosition);
        Assert.Equal("Layer22", GameManager.Instance.Layer);
        Assert.False(GameObject.Find("OldSectionCargoLiftBox").GetComponent<AudioSource>().isPlaying);

        Host.Run(0.5f);
        // Half a second after arriving, "Left" starts the ride up; after 1 more second the lift
        // shows CargoLiftUp.
        TestScene.Tap("Left");
        Host.Run(1f);
        Assert.True(lift.GetBool("CargoLiftUp"));
        // Skip finishes the ride at once: the asserts that follow run without another frame and
        // find the hero already under Layer51 at (9,0,0).
        TestScene.Tap("Skip");
        Assert.False(ElevatorManager.Instance.ElevatorIsDown);
        Assert.True(lift.GetBool("CargoLiftUpSkip"));
        Assert.Equal("Layer51", hero.parent.name);
        Assert.Equal(new Vector3(9, 0, 0), hero.localPosition);
        // Four more seconds must not put the lift down again after the skip.
        Host.Run(4f);
        Assert.False(ElevatorManager.Instance.ElevatorIsDown);

        // Set before Reload, so the level starts with the third puzzle solved: hero under Layer51
        // at (4,0,-2), camera at (0,16,-4), and the stairway to be broken removed.
        TNTMachineManager.Instance.Puzzle3Solved = true;
        Reload();
        Assert.Equal("Layer51", GameObject.Find("Hero").transform.parent.name);
        Assert.Equal(new Vector3(4, 0, -2), GameObject.Find("Hero").transform.localPosition);
        Assert.Equal(new Vector3(0, 16, -4), Camera.main.transform.localPosition);
        Assert.Null(GameObject.Find("OldSectionStairwayLongToBeBroken"));
        Assert.Null(Host.LastException);
    }
}
