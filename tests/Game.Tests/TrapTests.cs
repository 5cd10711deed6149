/*
 * Tests the scrolling chase: stepping into a bear trap or a pit fails the level and restarts it.
 * Build recreates the camera, the spike wall mover, the fail UI and the hero on every load and
 * counts its calls. A second build shows that the level reloaded. StartChase enables scrolling and
 * adds the hero's scrolling movement. Each test then waits for the hero to be renamed
 * "HeroFEILSD", checks the fail camera, sound and fail count, and waits for the rebuild.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Stepping into a bear trap or a pit during the chase fails and restarts the level.</summary>
public class TrapTests
{
    /// <summary>
    /// Count of scene builds, reset to 0 by each test before TestScene.Reset; a value of 2 means
    /// the level was reloaded after the fail.
    /// </summary>
    static int builds;

    /// <summary>The chase camera and wall rig, the hero and the fail-camera UI.</summary>
    static void Build(string scene)
    {
        builds++;
        // Managers are added only on the first build; reloads build the level without adding them
        // again.
        if (builds == 1)
        {
            TestScene.Managers();
        }
        GameObject cam = TestScene.Obj("Main Camera", typeof(Camera), typeof(CameraInputListener), typeof(CameraInputListenerScrolling));
        cam.tag = "MainCamera";
        // Both listeners start disabled; StartChase turns scrolling on.
        cam.GetComponent<CameraInputListener>().enabled = false;
        cam.GetComponent<CameraInputListenerScrolling>().enabled = false;
        TestScene.Add<EmptySpikeWallObjectMover>("EmptySpikeWallObject");
        TestScene.Obj("UI_Canvas", typeof(Animator));
        TestScene.Obj("BlackBox", typeof(Animator));
        TestScene.Obj("CloseHint", typeof(Image));
        TestScene.Obj("HeroLight");
        TestScene.Obj("HeroHalo");

        GameObject hero = TestScene.Obj("Hero", typeof(BoxCollider), typeof(HeroAnimationController), typeof(HeroMeshRotator), typeof(ParticleEmitter), typeof(AudioSource), typeof(HeroFog));
        // The hero's box runs from its feet to 2 units up and is 0.8 wide, so it meets traps at
        // ground level and the spike box below the second pit.
        hero.GetComponent<BoxCollider>().center = new Vector3(0, 1, 0);
        hero.GetComponent<BoxCollider>().size = new Vector3(0.8f, 2, 0.8f);
        hero.GetComponent<HeroFog>().Source = hero.GetComponent<AudioSource>();
        HeroAnimationController hac = hero.GetComponent<HeroAnimationController>();
        hac.Idle = hac.Walk = hac.Bed = new AnimationClip();
        TestScene.Obj("HeroMesh", typeof(Animation)).transform.SetParent(hero.transform, false);
    }

    /// <summary>What CameraInputListener.StartTrap(1) and the arrow mark's TrapTrigger arrival do.</summary>
    static GameObject StartChase()
    {
        CameraInputListenerScrolling scrolling = Camera.main.GetComponent<CameraInputListenerScrolling>();
        scrolling.enabled = true;
        scrolling.StartIt(1);
        GameObject hero = GameObject.Find("Hero");
        // Movement is added only after scrolling has started.
        hero.AddComponent<HeroMovementScrolling>();
        return hero;
    }

    [Fact]
    public void BearTrapCatchesTheHeroAndRestarts()
    {
        builds = 0;
        TestScene.Reset("Master Level 4", Build);
        SoundManager.Instance.TrapTrigger = new AudioClip();
        GameObject trap = TestScene.Obj("BearTrap", typeof(BoxCollider));
        trap.tag = "BearTrap";
        // The trap lies 4 units ahead of the hero at the origin, on its path.
        trap.transform.position = new Vector3(0, 0, 4);
        GameObject jaws = TestScene.Obj("Jaws", typeof(Animation));
        jaws.transform.SetParent(trap.transform, false);
        TestScene.Obj("Root").transform.SetParent(jaws.transform, false);
        TestScene.Obj("Bone").transform.SetParent(jaws.transform, false);
        // The trap's button is expected to be destroyed when the trap fires.
        GameObject button = TestScene.Obj("Button", typeof(BearTrapButton));
        button.transform.SetParent(trap.transform, false);
        BearTrap bearTrap = trap.AddComponent<BearTrap>();
        bearTrap.Clip = new AnimationClip();
        GameObject hero = StartChase();

        // One extra frame runs after the rename before the trap's own changes are checked.
        Assert.True(TestScene.RunUntil(() => hero.name == "HeroFEILSD", 2f));
        Host.Frame();
        Assert.Equal("TriggeredBearTrap", trap.name);
        Assert.True(button == null);
        Assert.NotNull(Camera.main.GetComponent<CameraFailMovementBearTrap>());
        Assert.Same(SoundManager.Instance.TrapTrigger, SoundManager.Instance.Source.LastOneShot);
        Assert.Equal(1, GameManager.Instance.FAILCount);
        // After 0.6 seconds the jaws play, the movement component is removed and the hero is
        // parented to the trap's Bone.
        Host.Run(0.6f);
        Assert.True(jaws.GetComponent<Animation>().isPlaying);
        Assert.Null(hero.GetComponent<HeroMovementScrolling>());
        Assert.Equal("Bone", hero.transform.parent.name);
        Assert.True(TestScene.RunUntil(() => builds == 2, 5f));
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void AJumpClearsAPitButARunningHeroFallsOntoTheSpikes()
    {
        builds = 0;
        TestScene.Reset("Master Level 4", Build);
        OfficerSoundManager.Instance.Splash = new AudioClip();
        // Pits at z = 20 and z = 40: the jump is timed for the first one only, so the hero runs
        // into the second.
        foreach (float z in new float[] { 20, 40 })
        {
            GameObject pit = TestScene.Obj("Pit", typeof(BoxCollider), typeof(SpikeWallPit));
            pit.transform.position = new Vector3(0, 0, z);
        }
        // The spike box at (0,-4,41), 2 by 3 by 2, spans y from -5.5 to -2.5 and z from 40 to 42,
        // under the second pit.
        GameObject spikes = TestScene.Obj("SpikeColliderLast", typeof(BoxCollider), typeof(SpikeCollider));
        spikes.tag = "SpikeCollider";
        spikes.transform.position = new Vector3(0, -4, 41);
        spikes.GetComponent<BoxCollider>().size = new Vector3(2, 3, 2);
        GameObject hero = StartChase();

        // Waits until the hero passes z = 17, 3 units before the first pit, then jumps.
        Assert.True(TestScene.RunUntil(() => hero.transform.position.z > 17f, 5f));
        TestScene.Tap("Up");
        Assert.True(hero.GetComponent<HeroMovementScrolling>().isJumping);
        Assert.True(TestScene.RunUntil(() => hero.transform.position.z > 25f, 2f));
        // An unchanged name past z = 25 shows the first pit was cleared.
        Assert.Equal("Hero", hero.name);

        Assert.True(TestScene.RunUntil(() => hero.name == "HeroFEILSD", 5f));
        // Unlike the bear trap, the pit leaves the hero unparented.
        Assert.Null(hero.transform.parent);
        // The splash clip plays up to a second after the fail.
        Assert.True(TestScene.RunUntil(() => OfficerSoundManager.Instance.Source.LastOneShot != null, 1f));
        Assert.NotNull(Camera.main.GetComponent<CameraFailMovementPit>());
        Assert.Equal(1, GameManager.Instance.FAILCount);
        Assert.True(TestScene.RunUntil(() => builds == 2, 5f));
        Assert.Null(Host.LastException);
    }
}
