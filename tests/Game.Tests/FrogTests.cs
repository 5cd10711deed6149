/*
 * Walks the hero up to a frog several times and checks that it hops through its set destinations,
 * emitting particles and calling while it moves. It should drop the key at the fourth spot and
 * then stay put at its end. BuildFrogLevel places the frog at z 5 and hides the key at y −10. The
 * four destination points are static vectors, shared by the build and the assertions. Landed is
 * the condition RunUntil polls.
 */
using UnityEngine;
using Xunit;

/// <summary>The frog hops away from the hero three times, then drops the golden key and leaves.</summary>
public class FrogTests
{
    /// <summary>
    /// Hop targets in order; the assertions compare the frog's position against these same values.
    /// </summary>
    static readonly Vector3 Second = new Vector3(0, 0, 10);
    static readonly Vector3 Third = new Vector3(5, 0, 10);
    static readonly Vector3 Fourth = new Vector3(10, 0, 10);
    static readonly Vector3 End = new Vector3(15, 0, 15);

    /// <summary>The frog's part of the level: the hero, the frog with its hops and the key it carries.</summary>
    static void BuildFrogLevel(string scene)
    {
        TestScene.Managers();
        SoundManager.Instance.FrogVoice = new AudioClip();
        SoundManager.Instance.FrogVoice2 = new AudioClip();
        TestScene.Obj("Hero");
        GameObject frog = TestScene.Obj("FrogPrefab", typeof(ParticleEmitter), typeof(FrogController));
        frog.transform.position = new Vector3(0, 0, 5);
        FrogController hops = frog.GetComponent<FrogController>();
        hops.SecondDestination = Second;
        hops.ThirdDestination = Third;
        hops.FourthDestination = Fourth;
        hops.EndDestination = End;
        hops.Idle = hops.JumpStart = hops.JumpEnd = hops.Turn = new AnimationClip();
        TestScene.Obj("FrogMesh", typeof(Animation)).transform.SetParent(frog.transform, false);
        GameObject key = TestScene.Obj("Item_Key");
        // Parked ten units under the floor until the frog drops it.
        key.transform.position = new Vector3(0, -10, 0);
        TestScene.Obj("KeyMesh", typeof(Animator)).transform.SetParent(key.transform, false);
    }

    static bool Landed(Vector3 spot)
    {
        Vector3 frog = GameObject.Find("FrogPrefab").transform.position;
        // Only x and z are compared exactly, so the frog's height at rest does not matter; the
        // frog must also have stopped moving.
        return frog.x == spot.x && frog.z == spot.z && !GameObject.Find("FrogPrefab").GetComponent<FrogController>().IsMoving;
    }

    [Fact]
    public void TheFrogHopsFromTheHeroAndDropsTheKeyAfterTheThirdHop()
    {
        TestScene.Reset("Master Level 4", BuildFrogLevel);
        Transform hero = GameObject.Find("Hero").transform;
        FrogController frog = GameObject.Find("FrogPrefab").GetComponent<FrogController>();
        Host.Run(1f);
        Assert.False(frog.IsMoving);

        // One unit short of the frog at z 5, which is expected to start the first hop within a
        // single frame.
        hero.position = new Vector3(0, 0, 4);
        Host.Frame();
        Assert.True(frog.IsMoving);
        Assert.Equal(490f, frog.GetComponent<ParticleEmitter>().maxEmission);
        Assert.Same(SoundManager.Instance.FrogVoice, SoundManager.Instance.Source.LastOneShot);
        Assert.True(TestScene.RunUntil(() => Landed(Second), 3f));
        Assert.Equal(0f, frog.GetComponent<ParticleEmitter>().maxEmission);

        hero.position = new Vector3(0, 0, 9);
        Assert.True(TestScene.RunUntil(() => Landed(Third), 3f));
        // After the second hop the key is still parked below the floor.
        Assert.Equal(new Vector3(0, -10, 0), GameObject.Find("Item_Key").transform.position);

        hero.position = new Vector3(5, 0, 9);
        Assert.True(TestScene.RunUntil(() => frog.IsMoving, 1f));
        Assert.True(TestScene.RunUntil(() => GameObject.Find("KeyMesh").GetComponent<Animator>().GetBool("ItemDrop"), 4f));
        // Dropped at the fourth spot (10, 0, 10), half a unit above it.
        Assert.Equal(new Vector3(10, 0.5f, 10), GameObject.Find("Item_Key").transform.position);
        Assert.Same(SoundManager.Instance.FrogVoice2, SoundManager.Instance.Source.LastOneShot);
        Assert.True(TestScene.RunUntil(() => Landed(End), 3f));
        // Two extra seconds show that the frog stays on its end spot instead of hopping on.
        Host.Run(2f);
        Assert.True(Landed(End));

        // At its end the frog no longer hops away from the hero.
        hero.position = new Vector3(15, 0, 14);
        Host.Frame();
        Assert.False(frog.IsMoving);
        Assert.Null(Host.LastException);
    }
}
