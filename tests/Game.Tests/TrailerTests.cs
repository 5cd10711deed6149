/*
 * Builds "LaunchTrailer" with three bare heroes and a standing enemy, and "Presentation" with a
 * faded canvas and a moving camera. The test inserts both after MainMenu in the scene list and
 * taps Up to shoot one hero per tap. The fourth tap moves on to Presentation, where the test
 * checks the camera's drift and that Start quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The launch trailer shoots its heroes one Up at a time and moves on; the presentation camera drifts and Start quits.</summary>
public class TrailerTests
{
    static void Build(string scene)
    {
        if (scene == "LaunchTrailer")
        {
            TestScene.Managers();
            for (int i = 0; i < 3; i++)
            {
                // Heroes stand at x = 0, 2 and 4 on z = 3 and carry no components, so only their
                // names mark them.
                new GameObject("Hero").transform.position = new Vector3(i * 2f, 0f, 3f);
            }
            EnemyStanding enemy = TestScene.Add<EnemyStanding>("EnemyStanding");
            enemy.Idle = enemy.Idle2 = enemy.Idle3 = new AnimationClip { name = "Idle3" };
            TestScene.Add<Animation>("EnemyMesh").transform.SetParent(enemy.transform, false);
            TestScene.Add<CameraInputListenerLaunchTrailer>("Main Camera");
        }
        else if (scene == "Presentation")
        {
            TestScene.Obj("UI_Canvas", typeof(Animator)).GetComponent<Animator>().SetBool("FadeBlack", true);
            TestScene.Add<CameraLevel7MovementForPresentation>("Main Camera").transform.position = new Vector3(-6f, 1f, 17f);
        }
    }

    [Fact]
    public void EachUpShootsAHeroThenTheNextSceneIsThePresentationWhichDriftsAndQuitsOnStart()
    {
        TestScene.Reset("MainMenu", Build);
        // Inserted at indices 2 and 3 so that Presentation follows LaunchTrailer in build order.
        Host.Scenes.Insert(2, "LaunchTrailer");
        Host.Scenes.Insert(3, "Presentation");
        SceneManager.LoadScene("LaunchTrailer");
        Host.Frame();
        Host.Frame();

        TestScene.Tap("Up");
        Assert.Equal(new Vector3(1f, 0.75f, 0f), GameObject.Find("EnemyStanding").transform.position);
        Assert.True(GameObject.Find("EnemyMesh").GetComponent<Animation>().IsPlaying("Idle3"));
        // The first Up targets the hero at x = 0, and the gun smoke moves there; after the third,
        // the smoke sits on the last hero at x = 4.
        Assert.Equal(new Vector3(0f, 0f, 3f), GunSmokeManager.Instance.transform.position);
        Assert.Equal(2, CountHeroes());
        TestScene.Tap("Up");
        TestScene.Tap("Up");
        Assert.Equal(0, CountHeroes());
        Assert.Equal(new Vector3(4f, 0f, 3f), GunSmokeManager.Instance.transform.position);

        TestScene.Tap("Up");
        Assert.Equal("Presentation", SceneManager.GetActiveScene().name);
        Assert.False(GameObject.Find("UI_Canvas").GetComponent<Animator>().GetBool("FadeBlack"));
        Host.Run(2f);
        // Starting at (-6,1,17), the camera is expected to move about 2 units along -z over 2
        // seconds.
        Assert.True(Vector3.Distance(GameObject.Find("Main Camera").transform.position, new Vector3(-6f, 1f, 15f)) < 0.1f);
        Assert.False(Host.Quit);
        TestScene.Tap("Start");
        Assert.True(Host.Quit);
        Assert.Null(Host.LastException);
    }

    /// <summary>
    /// Counts by name across all Transforms, so shot heroes drop out once they are destroyed.
    /// </summary>
    static int CountHeroes()
    {
        int count = 0;
        foreach (Transform t in Object.FindObjectsOfType<Transform>())
        {
            if (t.name == "Hero")
            {
                count++;
            }
        }
        return count;
    }
}
