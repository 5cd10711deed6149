/*
 * Builds Master Level 3 with the hero one unit in front of the electric box, then drives the box
 * view with taps. Up opens CameraElectricBox, Down pulls the selected switch, Left and Right move
 * the selection, and Skip closes the view. Switch state lives on the ElectricSwitches singleton.
 * The tests read LightsOn from it directly, while the lamp, the box hum and the stairway follow
 * only after about a second. The second test reloads the scene to show that the singleton and its
 * switch flags survive and are applied again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The electric box's four switches set ElectricSwitches, which works out the lights.</summary>
public class ElectricBoxTests
{
    static GameObject Child(string name, Transform parent, params Type[] components)
    {
        // Creates a named object with the given components and parents it, keeping its world
        // position.
        GameObject go = TestScene.Obj(name, components);
        go.transform.SetParent(parent);
        return go;
    }

    /// <summary>Master Level 3's part: the hero beside the box, the camera and what the box view looks up.</summary>
    static void BuildLevel3(string scene)
    {
        TestScene.Managers();
        SoundManager sounds = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        // Wires the AudioSource into SoundManager.Source and gives all three switch clips one
        // empty clip.
        sounds.Source = sounds.GetComponent<AudioSource>();
        sounds.ElectroSwitch = sounds.ElectroSwitch2 = sounds.ElectroSwitch3 = new AudioClip();
        TestScene.Add<ElectricSwitches>("ElectricSwitches");
        Transform layer = new GameObject("Layer1").transform;
        GameObject hero = Child("Hero", layer, typeof(BoxCollider), typeof(AudioSource), typeof(ParticleEmitter),
            typeof(HeroMeshRotator), typeof(HeroAnimationController), typeof(HeroFog), typeof(Spinner));
        HeroAnimationController clips = hero.GetComponent<HeroAnimationController>();
        clips.Idle = clips.Idle2 = clips.Idle3 = clips.Idle4 = clips.Walk = clips.Bed = new AnimationClip();
        hero.GetComponent<HeroFog>().Source = hero.GetComponent<AudioSource>();
        // Center (0, 1, 0) and size (1, 2, 1) make the hero's box span y = 0 to 2.
        hero.GetComponent<BoxCollider>().center = new Vector3(0, 1, 0);
        hero.GetComponent<BoxCollider>().size = new Vector3(1, 2, 1);
        Child("HeroMesh", hero.transform, typeof(SkinnedMeshRenderer), typeof(Animation));
        Child("Helmet", hero.transform);
        // Visor goes under Helmet, which is found by name just after it is made.
        Child("Visor", GameObject.Find("Helmet").transform, typeof(MeshRenderer));
        Child("HeroLight", hero.transform, typeof(Light));
        TestScene.Obj("CeilingLamp", typeof(Light));
        TestScene.Obj("HatchBottom");
        TestScene.Obj("UI_Canvas", typeof(Animator));
        TestScene.Obj("CloseHint", typeof(Image));
        GameObject box = TestScene.Obj("ModernSectionElectricBox", typeof(BoxCollider), typeof(AudioSource));
        box.layer = 14;
        // The box sits one unit ahead of the hero at the origin, on the same layer as the floor
        // tile.
        box.transform.position = new Vector3(0, 0.5f, 1);
        // Started so the first test can see the blackout stop the box's sound.
        box.GetComponent<AudioSource>().Play();
        foreach (string name in new[] { "Switch", "Switch (1)", "Switch (2)", "Switch (3)" })
        {
            TestScene.Obj(name, typeof(Animator));
        }
        foreach (string name in new[] { "SwitchParticles", "SwitchParticles (1)", "SwitchParticles (2)", "SwitchParticles (3)" })
        {
            TestScene.Obj(name, typeof(ParticleSystem));
        }
        TestScene.Obj("SelectedHalo");
        // The live stairway on the floor tile left of the hero.
        GameObject tile = Child("FloorCollider2x2", layer, typeof(BoxCollider));
        tile.layer = 14;
        tile.transform.position = new Vector3(-1, 0, 0);
        // The stairway shares the tile's position at x = -1. Tap Left outside the box view moves
        // the hero onto it.
        TestScene.Obj("ElectricStairway", typeof(BoxCollider), typeof(ElectricStairway)).transform.position = new Vector3(-1, 0, 0);
        TestScene.Obj("UseIconn", typeof(Animator), typeof(SpriteRenderer));
        GameObject camera = Child("Main Camera", layer, typeof(Camera), typeof(CameraInputListener));
        camera.tag = "MainCamera";
    }

    static void PullSwitch(string direction)
    {
        // Selects the next switch in the given direction, then pulls it down.
        TestScene.Tap(direction);
        TestScene.Tap("Down");
    }

    [Fact]
    public void AllFourSwitchesDownTurnTheLightsOutEvenWhenTheBoxIsClosedAtOnce()
    {
        TestScene.Reset("Master Level 3", BuildLevel3);
        ElectricSwitches switches = ElectricSwitches.Instance;
        Light lamp = GameObject.Find("CeilingLamp").GetComponent<Light>();

        TestScene.Tap("Up");
        CameraElectricBox view = Camera.main.GetComponent<CameraElectricBox>();
        Assert.NotNull(view);
        Assert.False(Camera.main.GetComponent<CameraInputListener>().enabled);

        // Down pulls the first switch, setting SwitchDisabled and the Switch animator's Down flag,
        // and plays a one-shot.
        TestScene.Tap("Down");
        Assert.True(switches.SwitchDisabled);
        Assert.True(GameObject.Find("Switch").GetComponent<Animator>().GetBool("Down"));
        Assert.NotNull(GameObject.Find("SoundManager").GetComponent<AudioSource>().LastOneShot);
        PullSwitch("Right");
        PullSwitch("Right");
        // After the second and third pulls the lights are still on. The fourth pull clears
        // LightsOn at once, but the lamp stays lit until the delay runs.
        Assert.True(switches.LightsOn);
        PullSwitch("Right");
        Assert.True(switches.Switch2Disabled && switches.Switch3Disabled && switches.Switch4Disabled);
        Assert.False(switches.LightsOn);
        Assert.True(lamp.enabled);

        // Closing the box within the second hands control back; the blackout still follows.
        TestScene.Tap("Skip");
        // Compared with == because a destroyed component equals null only through Unity's
        // overloaded operator; Assert.Null would still see the object.
        Assert.True(view == null);
        Assert.True(Camera.main.GetComponent<CameraInputListener>().enabled);
        // After 1.1 seconds the delay is past: the lamp is off, the box's sound has stopped, and
        // HeroLight is the only light on.
        Host.Run(1.1f);
        Assert.False(lamp.enabled);
        Assert.False(GameObject.Find("ModernSectionElectricBox").GetComponent<AudioSource>().isPlaying);
        Assert.True(GameObject.Find("HeroLight").GetComponent<Light>().enabled);

        // With the power cut the stairway no longer shocks.
        TestScene.Tap("Left");
        Host.Run(1f);
        // The hero ends past x = -0.5, on the stairway tile, with no fail camera and FAILCount
        // still 0.
        Assert.True(GameObject.Find("Hero").transform.position.x < -0.5f);
        Assert.Null(Camera.main.GetComponent<CameraFailMovementElectricWall>());
        Assert.Equal(0, GameManager.Instance.FAILCount);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void ASwitchPutBackUpWithinTheSecondKeepsTheLightsAndAReloadAppliesTheBlackout()
    {
        TestScene.Reset("Master Level 3", BuildLevel3);
        ElectricSwitches switches = ElectricSwitches.Instance;
        TestScene.Tap("Up");
        TestScene.Tap("Down");
        PullSwitch("Right");
        PullSwitch("Right");
        // The pause comes before the last pull, so the one-second window starts at the fourth
        // switch.
        Host.Run(1.1f);
        PullSwitch("Right");
        Assert.False(switches.LightsOn);
        // Left selects the third switch and Up pushes it back within that second. LightsOn
        // returns, and the lamp is still on after another 1.1 s.
        TestScene.Tap("Left");
        TestScene.Tap("Up");
        Assert.False(switches.Switch3Disabled);
        Assert.True(switches.LightsOn);
        Host.Run(1.1f);
        Assert.True(GameObject.Find("CeilingLamp").GetComponent<Light>().enabled);

        // The switches outlive a reload of the level; the stairway's Start applies them at once.
        switches.Switch3Disabled = true;
        // The load runs BuildLevel3 again. The two frames let the new stairway's Start apply the
        // switches with switch 3 down.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Master Level 3");
        Host.Frame();
        Host.Frame();
        // The same instance survives the reload, and the new lamp is already off without waiting
        // for the delay.
        Assert.True(ElectricSwitches.Instance == switches);
        Assert.False(switches.LightsOn);
        Assert.False(GameObject.Find("CeilingLamp").GetComponent<Light>().enabled);
        Assert.Null(Host.LastException);
    }
}
