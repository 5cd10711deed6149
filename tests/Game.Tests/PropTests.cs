/*
 * Sets up a laboratory can line: a template can far off to the side, a spawner that clones it, a
 * robot arm with a nested chain of parts ending in a hand, and a crusher to its right. The test
 * lets frames run until a clone appears. It then drives the arm's PickIt and PutItDown by hand and
 * waits for the crusher to destroy the can.
 */
using UnityEngine;
using Xunit;

/// <summary>Props run as placed: the laboratory can line spawns cans, a robot arm passes them on, the crusher ends them.</summary>
public class PropTests
{
    static GameObject Box(string name, Vector3 position)
    {
        GameObject go = TestScene.Obj(name, typeof(BoxCollider));
        go.transform.position = position;
        return go;
    }

    static void BuildCanLine(string scene)
    {
        TestScene.Managers();
        new GameObject("CanGrave");
        // Placed at x 100 so the template touches nothing; clones are found by their (Clone) name.
        GameObject template = Box("Can", new Vector3(100f, 0f, 0f));
        template.GetComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
        template.AddComponent<CannedSelfDestruction>();

        CanSpawner spawner = TestScene.Add<CanSpawner>("CanSpawner");
        spawner.Can = template.transform;
        spawner.spawnTime = 1f;
        spawner.canDown = true;
        spawner.canSpeed = 2f;
        // The test expects this lifetime to reach each spawned can as timeToCan, 0.5.
        spawner.canLifeTime = 0.5f;

        GameObject arm = Box("LaboratoryRobotArm", new Vector3(0f, 0f, -3f));
        arm.AddComponent<Animator>();
        PickUpLine pick = arm.AddComponent<PickUpLine>();
        pick.turnRight = true;
        pick.continueRight = true;
        Transform part = arm.transform;
        // Each part is parented under the previous one, so Hand01 ends four levels below the arm;
        // a picked-up can is expected to be parented to it.
        foreach (string name in new[] { "LaboratoryRobotArmPart01", "LaboratoryRobotArmPart02", "LaboratoryRobotArmPart03", "LaboratoryRobotArmHand01" })
        {
            Transform child = new GameObject(name).transform;
            child.SetParent(part, false);
            part = child;
        }
        Box("CanCrusher", new Vector3(3f, 0f, -3f)).AddComponent<CanAstrophyScript>();
    }

    [Fact]
    public void ACanRidesTheLineIsPickedUpTurnedRightAndCrushed()
    {
        TestScene.Reset("Master Level 9", BuildCanLine);
        // A spawn time of one second leaves half a second of margin for the first clone.
        Assert.True(TestScene.RunUntil(() => GameObject.Find("Can(Clone)") != null, 1.5f));
        GameObject can = GameObject.Find("Can(Clone)");
        CannedSelfDestruction moving = can.GetComponent<CannedSelfDestruction>();
        Assert.True(moving.down);
        Assert.Equal(0.5f, moving.timeToCan);

        // The can reaches the arm, which stops it and lifts it to the right.
        GameObject arm = GameObject.Find("LaboratoryRobotArm");
        Assert.True(TestScene.RunUntil(() => arm.GetComponent<Animator>().GetBool("RobotArmLiftRight"), 3f));
        Assert.False(arm.GetComponent<BoxCollider>().enabled);
        Host.Run(0.3f);
        Assert.False(moving.down);
        float stoppedZ = can.transform.position.z;
        arm.GetComponent<PickUpLine>().PickIt();
        Assert.Equal("LaboratoryRobotArmHand01", can.transform.parent.name);
        Host.Run(0.5f);
        // While held, the can must not move along z.
        Assert.Equal(stoppedZ, can.transform.position.z);

        // The arm puts it down heading right, and the crusher ends it.
        arm.GetComponent<PickUpLine>().PutItDown();
        Assert.Equal("CanGrave", can.transform.parent.name);
        Assert.True(moving.right && moving.standUp);
        // Unity's overloaded equality makes a destroyed can compare equal to null, which ends the
        // wait.
        Assert.True(TestScene.RunUntil(() => can == null, 3f));
        Assert.Null(Host.LastException);
    }
}
