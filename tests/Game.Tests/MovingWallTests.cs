/*
 * Builds a wall level and the Gallery from scratch and follows the hero's Up press on a lever
 * button. Hero creates the managers, sound clips, hero, hero mesh and UI, and returns Layer1,
 * which BuildWallLevel and BuildGallery use as the parent for the camera, wall and button. In the
 * wall tests the hero gains HeroPushButton and the camera swaps its input listener for
 * CameraWallMoverButtonPress. Then the lever animates, the machine loop plays while the wall
 * slides from Closed to Open, and control returns. The Gallery test follows the same press to the
 * arm animation, the room listener's return and the achievement.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Pressing a wall button pulls its lever and slides its wall, with the machine sounds.</summary>
public class MovingWallTests
{
    /// <summary>
    /// Positions in the layer's local space. The tests compare localPosition to them exactly, so
    /// the slide must end exactly on these values.
    /// </summary>
    static readonly Vector3 Closed = new Vector3(4, 0, 4);
    static readonly Vector3 Open = new Vector3(8, 0, 4);

    static GameObject Child(string name, Transform parent, Vector3 local, params Type[] components)
    {
        GameObject go = TestScene.Obj(name, components);
        // localPosition is set after parenting, so the placement is relative to the parent
        // whatever SetParent kept.
        go.transform.SetParent(parent);
        go.transform.localPosition = local;
        return go;
    }

    /// <summary>The hero with what the press animates, under the layer named Layer1.</summary>
    static Transform Hero(Vector3 local)
    {
        TestScene.Managers();
        SoundManager sounds = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        sounds.Source = sounds.GetComponent<AudioSource>();
        // Every lever and switch clip gets a real object, and the sound assertions compare them by
        // reference.
        sounds.WallMoverLever = sounds.WallMoverLever2 = sounds.WallMoverLever3 = new AudioClip();
        sounds.UnderstanderSwitch = sounds.UnderstanderSwitchBack = new AudioClip();
        Transform layer = new GameObject("Layer1").transform;
        GameObject hero = Child("Hero", layer, local, typeof(Spinner), typeof(HeroAnimationController), typeof(HeroMeshRotator));
        HeroAnimationController moves = hero.GetComponent<HeroAnimationController>();
        // One shared clip fills every idle, bed and use slot that the press can switch the hero
        // to.
        moves.Idle = moves.Idle2 = moves.Idle3 = moves.Idle4 = moves.Bed = hero.GetComponent<Spinner>().Use = new AnimationClip();
        Child("HeroMesh", hero.transform, Vector3.zero, typeof(Animation));
        TestScene.Obj("UI_Canvas", typeof(Animator));
        TestScene.Obj("CloseHint", typeof(Image));
        return layer;
    }

    /// <summary>A master level's part: the hero facing a wall button, its wall and the camera.</summary>
    static void BuildWallLevel(string scene)
    {
        Transform layer = Hero(Vector3.zero);
        MachineSoundManager machine = GameObject.Find("MachineSoundManager").GetComponent<MachineSoundManager>();
        machine.MachineSound = new AudioClip();
        machine.MachineHit = new AudioClip();
        machine.MachineEndSound = new AudioClip();
        TestScene.Obj("HatchBottom");
        Child("Main Camera", layer, Vector3.zero, typeof(Camera), typeof(CameraInputListener), typeof(CameraWallMoverButtonPress)).tag = "MainCamera";
        // Disabled at the start: the first test asserts that the press enables it and that a
        // finished move disables it again.
        GameObject.Find("Main Camera").GetComponent<CameraWallMoverButtonPress>().enabled = false;

        GameObject wall = Child("MovingStoneWall", layer, Closed, typeof(Animation), typeof(MoveWall));
        Child("Sparks", wall.transform, Vector3.zero, typeof(ParticleSystem));
        MoveWall mover = wall.GetComponent<MoveWall>();
        mover.StartDestination = Closed;
        mover.EndDestination = Open;
        mover.Move = new AnimationClip();

        // Placed 2 units along z from the hero at the origin, so the Up press reaches it.
        GameObject button = Child("WallMoverButton", layer, new Vector3(0, 0.5f, 2), typeof(BoxCollider), typeof(Animation), typeof(MeshRenderer), typeof(PlayMoveWallAnimation));
        button.layer = 14;
        button.GetComponent<PlayMoveWallAnimation>().MovableWall = wall.transform;
        button.GetComponent<PlayMoveWallAnimation>().Action = new AnimationClip();
    }

    [Fact]
    public void TheButtonPullsTheLeverAndTheWallSlidesOpenWithTheMachineSounds()
    {
        TestScene.Reset("Master Level 6", BuildWallLevel);
        Transform wall = GameObject.Find("MovingStoneWall").transform;
        PlayMoveWallAnimation lever = GameObject.Find("WallMoverButton").GetComponent<PlayMoveWallAnimation>();
        MachineSoundManager machine = MachineSoundManager.Instance;

        TestScene.Tap("Up");
        Assert.NotNull(GameObject.Find("Hero").GetComponent<HeroPushButton>());
        Assert.True(Camera.main.GetComponent<CameraWallMoverButtonPress>().enabled);
        Assert.False(Camera.main.GetComponent<CameraInputListener>().enabled);

        // Enabled turning false marks the press as accepted. The lever animation and a
        // SoundManager one-shot are then expected together.
        Assert.True(TestScene.RunUntil(() => !lever.Enabled, 1f));
        Assert.True(lever.GetComponent<Animation>().isPlaying);
        Assert.NotNull(SoundManager.Instance.Source.LastOneShot);

        // The machine loop starts later. By then the MachineSoundManager has been reparented to
        // the wall and the sparks are emitting.
        Assert.True(TestScene.RunUntil(() => machine.LoopSource.isPlaying, 1.2f));
        Assert.Same(machine.MachineSound, machine.LoopSource.clip);
        Assert.Same(wall, machine.transform.parent);
        Assert.True(GameObject.Find("Sparks").GetComponent<ParticleSystem>().enableEmission);

        // After the wall lands on Open, one more frame must pass before the loop has stopped and
        // the hit one-shot has played.
        Assert.True(TestScene.RunUntil(() => wall.localPosition == Open, 1.5f));
        Host.Frame();
        Assert.False(machine.LoopSource.isPlaying);
        Assert.Same(machine.MachineHit, machine.Source.LastOneShot);
        // Control returns by the reverse swap: the plain listener is enabled again and the
        // button-press listener is disabled.
        Assert.True(TestScene.RunUntil(() => Camera.main.GetComponent<CameraInputListener>().enabled, 1f));
        Assert.False(Camera.main.GetComponent<CameraWallMoverButtonPress>().enabled);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void SkippingStillMovesTheWallAndTheNextPressBringsItBack()
    {
        TestScene.Reset("Master Level 6", BuildWallLevel);
        Transform wall = GameObject.Find("MovingStoneWall").transform;
        TestScene.Tap("Up");
        // Skip right after the press gives control back at once, while the wall still finishes its
        // move.
        TestScene.Tap("Skip");
        Assert.True(Camera.main.GetComponent<CameraInputListener>().enabled);
        Assert.True(TestScene.RunUntil(() => wall.localPosition == Open, 3f));

        // A second passes before the next press. That press plays Move at speed -1 back to Closed,
        // and afterwards IsMovingForward is true again.
        Host.Run(1f);
        TestScene.Tap("Up");
        Assert.True(TestScene.RunUntil(() => wall.localPosition == Closed, 4f));
        Assert.Equal(-1f, wall.GetComponent<Animation>()["Move"].speed);
        Assert.True(wall.GetComponent<MoveWall>().IsMovingForward);
        Assert.Null(Host.LastException);
    }

    /// <summary>The Gallery's part: the room camera and the lever that shakes the room.</summary>
    static void BuildGallery(string scene)
    {
        Transform layer = Hero(new Vector3(60, 0, 0));
        TestScene.Obj("DialogCanvas");
        TestScene.Obj("Torches");
        TestScene.Obj("TorchLights", typeof(Animator));
        TestScene.Obj("NewSparkles");
        TestScene.Obj("arm", typeof(Animator));
        // CameraShake is looked up by name in the assembly that holds SoundManager, not referenced
        // as a type.
        CameraInputListenerRoom room = Child("Main Camera", layer, new Vector3(60, 12, -5), typeof(Camera),
            typeof(CameraInputListenerRoom), typeof(SoundManager).Assembly.GetType("CameraShake")).GetComponent<CameraInputListenerRoom>();
        room.tag = "MainCamera";
        // A single position with its matching rotations is the room listener's only stop.
        room.Pos = new[] { new Vector3(60, 12, -5) };
        room.RotX = new[] { 78.75f };
        room.RotY = new[] { 0f };
        GameObject button = Child("WallMoverButtonBEIBE", layer, new Vector3(60, 0.5f, 2), typeof(BoxCollider), typeof(AudioSource),
            typeof(Animation), typeof(MeshRenderer), typeof(PlayMoveWallAnimationBEIBE));
        button.layer = 15;
        button.GetComponent<PlayMoveWallAnimationBEIBE>().Action = new AnimationClip();
        // The button's own clip plays late in the sequence, and the test waits for it to start.
        button.GetComponent<AudioSource>().clip = new AudioClip();
    }

    [Fact]
    public void TheGalleryLeverShakesTheRoomAndGrantsTheAchievement()
    {
        TestScene.Reset("Gallery", BuildGallery);
        GameObject button = GameObject.Find("WallMoverButtonBEIBE");

        TestScene.Tap("Up");
        Assert.NotNull(GameObject.Find("Hero").GetComponent<HeroPushButtonBEIBE>());
        Assert.False(Camera.main.GetComponent<CameraInputListenerRoom>().enabled);

        // Expected order: the arm's Pulled is set, the lever is disabled, UnderstanderSwitch
        // plays, and the room listener returns within 1.5 s. Then the button's audio plays, and
        // within 6 s the achievement is set, the arm is released, the lever is enabled again and
        // the music becomes StatuesHumming.
        Assert.True(TestScene.RunUntil(() => GameObject.Find("arm").GetComponent<Animator>().GetBool("Pulled"), 1f));
        Assert.False(button.GetComponent<PlayMoveWallAnimationBEIBE>().Enabled);
        Assert.Same(SoundManager.Instance.UnderstanderSwitch, SoundManager.Instance.Source.LastOneShot);
        Assert.True(TestScene.RunUntil(() => Camera.main.GetComponent<CameraInputListenerRoom>().enabled, 1.5f));

        Assert.True(TestScene.RunUntil(() => button.GetComponent<AudioSource>().isPlaying, 1f));
        Assert.True(TestScene.RunUntil(() => GameManager.Instance.UNDERSTANDER_OF_EVERYTHING, 6f));
        Assert.False(GameObject.Find("arm").GetComponent<Animator>().GetBool("Pulled"));
        Assert.True(button.GetComponent<PlayMoveWallAnimationBEIBE>().Enabled);
        Assert.Equal("StatuesHumming", MusicManager.Instance.Source.clip.name);
        Assert.Null(Host.LastException);
    }
}
