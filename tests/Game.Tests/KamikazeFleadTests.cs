/*
 * Checks the kamikaze flead trap. Dungeon builds the managers, UI objects, hero and camera, and
 * raises loads each time it runs, so loads == 2 means the level was reloaded. It then places two
 * KamikazeFleadTeleportator triggers that both spawn at (10, 0, 3) with direction 4. The first
 * trigger, at (0, 0, 3), starts enabled and takes its ShowKamikaze flag from the static show. The
 * second, at (20, 0, 0), starts disabled. The tests stand the hero at (0, 0, 2.5), on the near
 * face of the first trigger's unit box, which spans z 2.5 to 3.5.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>A trigger sets up a kamikaze flead, it flies at the hero and explodes, and the level fails.</summary>
public class KamikazeFleadTests
{
    static int loads;
    /// <summary>
    /// Read by Dungeon each time it runs, so it must be set before TestScene.Reset.
    /// </summary>
    static bool show;

    static void Dungeon(string scene)
    {
        loads++;
        TestScene.Managers();
        SoundManager.Instance.RafunzelHeadClink = new AudioClip();
        SoundManager2D.Instance.YOUMUSTNOTESCAPE = new AudioClip();
        EXPLOSIONSoundManager.Instance.EXPLOSION = new AudioClip();
        TestScene.Add<Image>("CloseHint");
        TestScene.Add<Animator>("UI_Canvas");
        TestScene.Add<Animator>("BlackBox");
        new GameObject("HatchBottom");
        TestScene.Obj("Hero", typeof(BoxCollider));
        // CameraShake is internal to the game's assembly.
        GameObject cam = TestScene.Obj("Main Camera", typeof(Camera), typeof(GameManager).Assembly.GetType("CameraShake"), typeof(CameraInputListenerFree));
        cam.tag = "MainCamera";
        Trigger("FleadTrigger", new Vector3(0f, 0f, 3f), false).ShowKamikaze = show;
        Trigger("FleadTrigger2", new Vector3(20f, 0f, 0f), true);
    }

    /// <summary>
    /// Makes a trigger object tagged KamikazeFleadTrigger with a default box collider, at the given
    /// point. Its spawn point, direction and starting Disabled state are set from the arguments.
    /// </summary>
    static KamikazeFleadTeleportator Trigger(string name, Vector3 at, bool disabled)
    {
        GameObject go = TestScene.Obj(name, typeof(BoxCollider));
        go.tag = "KamikazeFleadTrigger";
        go.transform.position = at;
        KamikazeFleadTeleportator trigger = go.AddComponent<KamikazeFleadTeleportator>();
        trigger.Location = new Vector3(10f, 0f, 3f);
        trigger.Direction = 4;
        trigger.Disabled = disabled;
        return trigger;
    }

    [Fact]
    public void TheFleadFliesAtTheHeroExplodesAndTheLevelRestarts()
    {
        // Both statics are set before Reset, so Dungeon's first run makes loads 1.
        loads = 0;
        show = false;
        TestScene.Reset("Dungeon", Dungeon);
        GameObject.Find("Hero").transform.position = new Vector3(0f, 0f, 2.5f);
        Host.Frame();
        // Entering the first trigger disables it and enables the second.
        Assert.True(GameObject.Find("FleadTrigger").GetComponent<KamikazeFleadTeleportator>().Disabled);
        Assert.False(GameObject.Find("FleadTrigger2").GetComponent<KamikazeFleadTeleportator>().Disabled);

        Assert.True(TestScene.RunUntil(() => GameObject.Find("KamikazeFlead(Clone)") != null, 1f));
        GameObject flead = GameObject.Find("KamikazeFlead(Clone)");
        // The flead spawns facing a yaw of 270 degrees.
        Assert.Equal(270f, flead.transform.eulerAngles.y, 3);
        Assert.True(flead.GetComponent<Animator>().GetBool("FlyingHead_Speak03"));
        // The flap animation's event.
        flead.GetComponent<KamikazeAudio>().PlayRandomAudio();
        Assert.NotNull(flead.GetComponent<KamikazeAudio>().Source.LastOneShot);
        // Emission of the start particles is 0. One frame later the 2D warning clip has played and
        // the second start effect's emission is also 0.
        Assert.Equal(0f, GameObject.Find("KamikazeFleadStart(Clone)").GetComponent<ParticleSystem>().emissionRate);
        Host.Frame();
        Assert.Same(SoundManager2D.Instance.YOUMUSTNOTESCAPE, SoundManager2D.Instance.Source.LastOneShot);
        Assert.Equal(0f, GameObject.Find("KamikazeFleadStart2(Clone)").GetComponent<ParticleSystem>().emissionRate);

        // The explosion comes within 2 seconds. A frame later one fail is counted, and every part
        // of the explosion is on layer 12.
        Assert.True(TestScene.RunUntil(() => GameObject.Find("EXPLOSIONFLEAD(Clone)") != null, 2f));
        Host.Frame();
        Assert.Equal(1, GameManager.Instance.FAILCount);
        // The explosion and its four parts stay lit while the rest goes dark.
        Assert.All(GameObject.Find("EXPLOSIONFLEAD(Clone)").GetComponentsInChildren<Transform>(), part => Assert.Equal(12, part.gameObject.layer));
        Assert.Null(GameObject.Find("Hero"));
        Assert.Null(GameObject.Find("KamikazeFlead(Clone)"));
        // The hero and flead are gone, ExplosedIgor appears where the hero stood, and camera input
        // is switched off.
        Assert.Equal(new Vector3(0f, 0f, 2.5f), GameObject.Find("ExplosedIgor(Clone)").transform.position);
        Assert.False(Camera.main.GetComponent<CameraInputListenerFree>().enabled);
        Assert.Same(EXPLOSIONSoundManager.Instance.EXPLOSION, EXPLOSIONSoundManager.Instance.Source.LastOneShot);

        // A second Dungeon run within 3 seconds shows the restart, and no start effect is left
        // after it.
        Assert.True(TestScene.RunUntil(() => loads == 2, 3f));
        Assert.Null(GameObject.Find("KamikazeFleadStart(Clone)"));
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void TheRevealShowsAFleadThatOnlyClinksOnTheHardHat()
    {
        show = true;
        TestScene.Reset("Dungeon", Dungeon);
        // Set after Reset, before the first frame.
        GameManager.Instance.WearingHat04 = true;
        GameObject hero = GameObject.Find("Hero");
        hero.transform.position = new Vector3(0f, 0f, 2.5f);
        Host.Frame();
        // With ShowKamikaze set, the trigger switches off the free listener, adds ShowKamikaze to
        // the camera and removes FleadTrigger.
        Assert.False(Camera.main.GetComponent<CameraInputListenerFree>().enabled);
        Assert.NotNull(Camera.main.GetComponent<ShowKamikaze>());
        Assert.Null(GameObject.Find("FleadTrigger"));

        // The hero moves to (-15, 0, 15.5). The flead still explodes within 3 seconds, but the
        // hero survives and only the head clink plays.
        hero.transform.position = new Vector3(-15f, 0f, 15.5f);
        Assert.True(TestScene.RunUntil(() => GameObject.Find("EXPLOSIONFLEAD(Clone)") != null, 3f));
        Host.Frame();
        Assert.NotNull(GameObject.Find("Hero"));
        Assert.Null(GameObject.Find("KamikazeFlead(Clone)"));
        Assert.Same(SoundManager.Instance.RafunzelHeadClink, SoundManager.Instance.Source.LastOneShot);

        // Once ShowKamikaze has removed itself within 5 seconds, the listener is back on with Y at
        // 16 and no fail has been counted.
        Assert.True(TestScene.RunUntil(() => Camera.main.GetComponent<ShowKamikaze>() == null, 5f));
        Assert.True(Camera.main.GetComponent<CameraInputListenerFree>().enabled);
        Assert.Equal(16f, Camera.main.GetComponent<CameraInputListenerFree>().Y);
        Assert.Equal(0, GameManager.Instance.FAILCount);
        Assert.Null(Host.LastException);
    }
}
