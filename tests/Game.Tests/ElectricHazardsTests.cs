/*
 * Sets up each electric hazard beside a bare hero and checks the shared fail outcome: a
 * ShockedIgor clone placed for the shock, the hero's input taken away, and FAILCount raised. Each
 * builder calls Level, which creates the objects the fail path finds by name and returns the main
 * camera so the builder can add that scene's listener. The static loads counter rises on every
 * Level call. Because the builder runs again when the level restarts, the ball test waits on this
 * counter to see the restart.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Electric balls, floors, the live stairway and Paranoid Greg's barrier shock the hero and fail the level.</summary>
public class ElectricHazardsTests
{
    /// <summary>
    /// Zeroed by the ball test before its Reset, so the first build counts as 1.
    /// </summary>
    static int loads;

    /// <summary>What every electric fail looks up, the hero, and the main camera (returned).</summary>
    static GameObject Level(Vector3 heroAt)
    {
        loads++;
        TestScene.Managers();
        TestScene.Add<Image>("CloseHint");
        TestScene.Add<Animator>("UI_Canvas");
        TestScene.Add<Animator>("BlackBox");
        new GameObject("HatchBottom");
        // The hero is only a unit box at heroAt, with no animation parts.
        TestScene.Obj("Hero", typeof(BoxCollider)).transform.position = heroAt;
        GameObject cam = TestScene.Obj("Main Camera", typeof(Camera));
        cam.tag = "MainCamera";
        return cam;
    }

    static void Ball(string name, Vector3 from, Vector3 to)
    {
        // A tagged ball whose two waypoints run from its start point to the end point, with its
        // own AudioSource.
        GameObject go = TestScene.Obj(name, typeof(BoxCollider), typeof(AudioSource));
        go.tag = "ElectricBall";
        go.transform.position = from;
        ElectricBall ball = go.AddComponent<ElectricBall>();
        ball.WayPointPosition = new[] { from, to };
        ball.Source = go.GetComponent<AudioSource>();
    }

    static void BallLevel(string scene)
    {
        // The hero stands at x = 4 on the first ball's path from 0 to 10. The second ball runs
        // along z = 20, clear of him.
        Level(new Vector3(4f, 0f, 0f)).AddComponent<CameraInputListener>();
        Ball("ElectricBall", Vector3.zero, new Vector3(10f, 0f, 0f));
        Ball("ElectricBall2", new Vector3(0f, 0f, 20f), new Vector3(10f, 0f, 20f));
    }

    [Fact]
    public void TheBallShocksTheHeroAndTheLevelRestarts()
    {
        loads = 0;
        TestScene.Reset("Master Level 3", BallLevel);
        GameObject ball = GameObject.Find("ElectricBall");

        // RunUntil reports whether the hero was destroyed within two seconds, which happens when
        // the ball reaches him.
        Assert.True(TestScene.RunUntil(() => GameObject.Find("Hero") == null, 2f));
        Host.Frame();
        // One frame later the shocked model exists. Its x must equal the ball's x plus 2, to three
        // decimal places.
        Transform shocked = GameObject.Find("ShockedIgor(Clone)").transform;
        Assert.Equal(ball.transform.position.x + 2f, shocked.position.x, 3);
        Assert.Equal(1, GameManager.Instance.FAILCount);
        Assert.False(Camera.main.GetComponent<CameraInputListener>().enabled);
        Assert.NotNull(Camera.main.GetComponent<CameraFailMovementElectricWall>());
        // The other ball's script is removed, and the shocked model's first child is put on layer
        // 12.
        Assert.Null(GameObject.Find("ElectricBall2").GetComponent<ElectricBall>());
        Assert.Equal(12, shocked.GetChild(0).gameObject.layer);
        Assert.True(GameObject.Find("BlackBox").GetComponent<Animator>().GetBool("CameraBoxOn"));
        Assert.True(MusicManager.Instance.Source.pitch < 1f);
        // The music is pitched down, and loads reaching 2 means the level restarted and ran the
        // builder again.
        Assert.True(TestScene.RunUntil(() => loads == 2, 3f));
        Assert.Null(Host.LastException);
    }

    static void FloorLevel(string scene)
    {
        // The hero stands at x = 10. The Enter trigger at x = 5 and the Exit trigger at x = 20
        // mark the electric area, and the hazard is ElectroFloor.
        Level(new Vector3(10f, 1f, 0f)).AddComponent<CameraInputListener>();
        GameObject matts = TestScene.Obj("ColliderForMatts", typeof(BoxCollider));
        matts.layer = 9;
        // Passing false keeps the child's local position at zero, so it sits on the hero.
        matts.transform.SetParent(GameObject.Find("Hero").transform, false);
        TestScene.Obj("Enter", typeof(BoxCollider), typeof(EnterElectricArea)).transform.position = new Vector3(5f, 1f, 0f);
        TestScene.Obj("Exit", typeof(BoxCollider), typeof(ExitElectricArea)).transform.position = new Vector3(20f, 1f, 0f);
        GameObject floor = new GameObject("ElectroFloor");
        floor.tag = "Shovel";
        DangerousElectricThing thing = floor.AddComponent<DangerousElectricThing>();
        thing.PlaySound = true;
        // All four particle slots share one Sparks system.
        thing.Particle1 = thing.Particle2 = thing.Particle3 = thing.Particle4 = TestScene.Add<ParticleSystem>("Sparks");
        SoundManager2D.Instance.DangerousElectricThing = new AudioClip();
    }

    [Fact]
    public void TheFloorHumsOnlyInItsAreaAndShocksTheHeroAboveIt()
    {
        TestScene.Reset("Master Level 3", FloorLevel);
        AudioSource sfx = SoundManager2D.Instance.Source;
        Transform hero = GameObject.Find("Hero").transform;
        // With the hero outside the area, 2.1 s pass and no one-shot is played.
        Host.Run(2.1f);
        Assert.Null(sfx.LastOneShot);

        // Standing on Enter sets IsAtElectricArea, and the hum plays within 2.1 s; standing on
        // Exit clears the flag.
        hero.position = new Vector3(5f, 1f, 0f);
        Host.Frame();
        Assert.True(TemporaryManager.Instance.IsAtElectricArea);
        Assert.True(TestScene.RunUntil(() => sfx.LastOneShot == SoundManager2D.Instance.DangerousElectricThing, 2.1f));
        hero.position = new Vector3(20f, 1f, 0f);
        Host.Frame();
        Assert.False(TemporaryManager.Instance.IsAtElectricArea);

        // At x = 0 the fail comes within 2.1 s, and ShockedIgor is placed exactly where the hero
        // stands.
        hero.position = new Vector3(0f, 1f, 0f);
        Assert.True(TestScene.RunUntil(() => GameManager.Instance.FAILCount == 1, 2.1f));
        Assert.Equal(new Vector3(0f, 1f, 0f), GameObject.Find("ShockedIgor(Clone)").transform.position);
        Assert.Null(Host.LastException);
    }

    static void StairwayLevel(string scene)
    {
        Level(Vector3.zero).AddComponent<CameraInputListener>();
        // The switches are in their default state, and the hero gets the renderer and light that
        // the shock turns off.
        TestScene.Add<ElectricSwitches>("ElectricSwitches");
        GameObject hero = GameObject.Find("Hero");
        hero.AddComponent<SkinnedMeshRenderer>();
        hero.AddComponent<Light>();
        TestScene.Obj("ElectricStairway", typeof(BoxCollider), typeof(ElectricStairway)).transform.position = new Vector3(3f, 0f, 0f);
    }

    static void ParanoidRoom(string scene)
    {
        CameraInputListenerRoom room = Level(Vector3.zero).AddComponent<CameraInputListenerRoom>();
        // Pos, RotX and RotY each get one entry; RotX and RotY share the same array.
        room.Pos = new Vector3[1];
        room.RotX = room.RotY = new float[1];
        new GameObject("DialogCanvas");
        new GameObject("NumberLockCanvas");
        TestScene.Obj("ElectroBarrier", typeof(BoxCollider), typeof(ParaGregElectroKiller)).transform.position = new Vector3(3f, 0f, 0f);
    }

    [Fact]
    public void TheStairwayAndTheBarrierPlaceTheShockedModelAndFail()
    {
        TestScene.Reset("Master Level 3", StairwayLevel);
        GameObject hero = GameObject.Find("Hero");
        // At x = 2.5 the hero's unit box overlaps the stairway's box at x = 3. The two frames let
        // the contact register and the shock run.
        hero.transform.position = new Vector3(2.5f, 0f, 0f);
        Host.Frame();
        Host.Frame();
        Transform shocked = GameObject.Find("ShockedIgor(Clone)").transform;
        // The stairway places the model at the fixed point (-53, 15.5, 10) facing 270 degrees, not
        // where the hero stands, and removes CameraInputListener outright.
        Assert.Equal(new Vector3(-53f, 15.5f, 10f), shocked.position);
        Assert.Equal(270f, shocked.eulerAngles.y, 3);
        Assert.False(hero.GetComponent<SkinnedMeshRenderer>().enabled);
        Assert.False(hero.GetComponent<Light>().enabled);
        Assert.Null(Camera.main.GetComponent<CameraInputListener>());
        Assert.Equal(1, GameManager.Instance.FAILCount);

        TestScene.Reset("Paranoid Greg's Room", ParanoidRoom);
        hero = GameObject.Find("Hero");
        // The hero faces 90 degrees, and the barrier's model takes that heading, landing at x = 5.
        // After this fresh Reset, FAILCount is expected to be 1 again.
        hero.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        hero.transform.position = new Vector3(2.5f, 0f, 0f);
        Host.Frame();
        Host.Frame();
        shocked = GameObject.Find("ShockedIgor(Clone)").transform;
        Assert.Equal(new Vector3(5f, 0f, 0f), shocked.position);
        Assert.Equal(90f, shocked.eulerAngles.y, 3);
        // The barrier also destroys NumberLockCanvas and disables the room listener rather than
        // removing it.
        Assert.Null(GameObject.Find("NumberLockCanvas"));
        Assert.False(Camera.main.GetComponent<CameraInputListenerRoom>().enabled);
        Assert.Equal(1, GameManager.Instance.FAILCount);
        Assert.Null(Host.LastException);
    }
}
