/*
 * Lab builds the Master Level 8 objects that the shrink ray and rat scripts find by name: the hero
 * with its mesh, the camera, the rat with a controller path from z 5 to z 10, and the shrinking
 * machine. The first test checks that the rat retreats from a full-size hero. It then fires the
 * ray, checks the shrunk state, and walks the hero into the rat to cause a fail. The second test
 * times the shrink and the return to normal sizes, pitches and triggers.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The shrink ray shrinks the hero, who grows back, and a rat that reaches the shrunk hero eats him.</summary>
public class ShrinkRayAndRatTests
{
    /// <summary>
    /// The scene argument is ignored, so every reset in this class builds the same lab.
    /// </summary>
    static void Lab(string scene)
    {
        TestScene.Managers();
        TestScene.Add<Image>("CloseHint");
        TestScene.Add<Animator>("UI_Canvas");
        TestScene.Add<Animator>("BlackBox");
        new GameObject("HatchBottom");
        GameObject hero = TestScene.Obj("Hero", typeof(BoxCollider), typeof(AudioSource));
        TestScene.Add<Animator>("HeroMesh").transform.SetParent(hero.transform);
        GameObject cam = TestScene.Obj("Main Camera", typeof(Camera), typeof(CameraInputListener));
        cam.tag = "MainCamera";
        TestScene.Add<RatAttackManager>("ML8M");

        // The rat starts at z 5 and its controller's end destination is z 10. A hero placed at z 4
        // is expected to drive it all the way there.
        GameObject rat = TestScene.Obj("Rat", typeof(Animator), typeof(AudioSource), typeof(ParticleEmitter));
        rat.tag = "Rat";
        rat.transform.position = new Vector3(0f, 0f, 5f);
        TestScene.Add<Animation>("RatMesh").transform.SetParent(rat.transform, false);
        RatController controller = rat.AddComponent<RatController>();
        controller.StartDestination = rat.transform.position;
        controller.EndDestination = new Vector3(0f, 0f, 10f);
        controller.Source = rat.GetComponent<AudioSource>();
        // Every clip slot gets an empty AnimationClip so the controller never holds a null clip.
        controller.Idle = controller.Idle2 = controller.Idle3 = controller.Idle4 = new AnimationClip();
        controller.TailUp = controller.TailDown = new AnimationClip();

        GameObject machine = TestScene.Obj("ShrinkingMachine", typeof(Animator), typeof(AudioSource));
        machine.transform.position = new Vector3(5f, 0f, 0f);
        ShrinkingMachine shooter = machine.AddComponent<ShrinkingMachine>();
        shooter.Source = machine.GetComponent<AudioSource>();
        shooter.ShootDirection = 4;
    }

    /// <summary>The fire animation's event fires the ray.</summary>
    static ShrinkRayManager Shoot()
    {
        // Shoot is expected to spawn ShrinkRay(Clone) at once, and the Find right after it returns
        // that ray's manager for the asserts.
        GameObject.Find("ShrinkingMachine").GetComponent<ShrinkingMachine>().Shoot();
        return GameObject.Find("ShrinkRay(Clone)").GetComponent<ShrinkRayManager>();
    }

    [Fact]
    public void TheRatFleesTheHeroButEatsHimShrunk()
    {
        TestScene.Reset("Master Level 8", Lab);
        // The machine's fire flag is already set after the reset, before any Shoot call.
        Assert.True(GameObject.Find("ShrinkingMachine").GetComponent<Animator>().GetBool("ShrinkMachineFire"));
        GameObject hero = GameObject.Find("Hero");
        Transform rat = GameObject.Find("Rat").transform;
        hero.transform.position = new Vector3(0f, 0f, 4f);
        // With the hero one unit in front of the rat's start, the test waits for the rat to reach
        // exactly z 10, its end destination.
        Assert.True(TestScene.RunUntil(() => rat.position.z == 10f, 2f));
        hero.transform.position = Vector3.zero;

        ShrinkRayManager ray = Shoot();
        // Shrinking renames the hero to shrinkedHero and adds UnShrinkTrigger. Music pitch 1.5,
        // hero pitch 2 and the rat's RadioactiveRat_Transform trigger mark the shrunk state, which
        // the second test sees undone.
        Assert.True(TestScene.RunUntil(() => hero.name == "shrinkedHero", 2f));
        Assert.NotNull(hero.GetComponent<UnShrinkTrigger>());
        Assert.True(GameObject.Find("HeroMesh").GetComponent<Animator>().GetBool("HeroShrink"));
        Assert.Contains("RadioactiveRat_Transform", rat.GetComponent<Animator>().Triggers);
        Assert.Equal(1.5f, MusicManager.Instance.Source.pitch);
        Assert.Equal(2f, hero.GetComponent<AudioSource>().pitch);
        Assert.True(ray.GetComponent<Animator>().GetBool("ShrinkRayEnd"));
        Assert.Same(ray.HitAudio, ray.Source.LastOneShot);

        // At z 9 the shrunk hero is one unit from the rat at z 10. One frame retags the rat
        // EnemyScoring and hands the camera to CameraFailMovementRat, and a second frame counts
        // the fail.
        hero.transform.position = new Vector3(0f, 0f, 9f);
        Host.Frame();
        Assert.Equal("EnemyScoring", rat.tag);
        Assert.False(Camera.main.GetComponent<CameraInputListener>().enabled);
        Assert.NotNull(Camera.main.GetComponent<CameraFailMovementRat>());
        Host.Frame();
        Assert.Equal(1, GameManager.Instance.FAILCount);
        // A second later the ray object is gone, and Shoot no longer spawns a new one.
        Host.Run(1f);
        Assert.Null(GameObject.Find("ShrinkRay(Clone)"));
        GameObject.Find("ShrinkingMachine").GetComponent<ShrinkingMachine>().Shoot();
        Assert.Null(GameObject.Find("ShrinkRay(Clone)"));
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void TheHeroGrowsBackAfterFourSeconds()
    {
        TestScene.Reset("Master Level 8", Lab);
        GameObject hero = GameObject.Find("Hero");
        Shoot();
        Assert.True(TestScene.RunUntil(() => hero.name == "shrinkedHero", 2f));
        // At 3.9 seconds after the shrink the hero is still small. Another 0.15 seconds takes it
        // past four, and he is back to Hero with both pitches at 1.
        Host.Run(3.9f);
        Assert.Equal("shrinkedHero", hero.name);
        Host.Run(0.15f);
        Assert.Equal("Hero", hero.name);
        Assert.True(GameObject.Find("HeroMesh").GetComponent<Animator>().GetBool("HeroShrinkEnd"));
        Assert.Equal(1f, MusicManager.Instance.Source.pitch);
        Assert.Equal(1f, hero.GetComponent<AudioSource>().pitch);
        Assert.Contains("RadioactiveRat_Normal", GameObject.Find("Rat").GetComponent<Animator>().Triggers);
        // After 0.2 more seconds the trigger component is removed and HeroShrinkEnd is cleared, so
        // the end flag is only a short pulse.
        Host.Run(0.2f);
        Assert.Null(hero.GetComponent<UnShrinkTrigger>());
        Assert.False(GameObject.Find("HeroMesh").GetComponent<Animator>().GetBool("HeroShrinkEnd"));
        Assert.Null(Host.LastException);
    }
}
