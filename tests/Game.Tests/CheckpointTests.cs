/*
 * Checks that three things end up in GameManager: the checkpoint tile's hero spot, its layer and
 * the camera listener's huge-map values. It then checks that reloading the active scene puts the
 * hero and camera back from them. BuildLevel serves both the first load and the reload, and the
 * test calls FindNextPosition directly rather than tapping.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>A checkpoint tile stores the spot in GameManager; a restart puts hero and camera back.</summary>
public class CheckpointTests
{
    static void BuildLevel(string scene)
    {
        // On the reload, the existing GameManager still holds the stored checkpoint, and this
        // guard keeps the build from adding managers beside it.
        if (Object.FindObjectOfType<GameManager>() == null)
        {
            TestScene.Managers();
        }
        Transform layer1 = new GameObject("Layer1").transform;
        GameObject layer2 = new GameObject("Layer2");
        layer2.transform.position = new Vector3(10, 2, 0);
        TestScene.Add<Animator>("UI_Canvas");
        new GameObject("HatchBottom");
        new GameObject("Hero").transform.SetParent(layer1, false);

        GameObject tile = TestScene.Obj("FloorCollider2x2", typeof(BoxCollider), typeof(Checkpoint));
        tile.layer = 14;
        tile.transform.SetParent(layer1, false);
        tile.transform.localPosition = new Vector3(1, 0, 0);
        Checkpoint spot = tile.GetComponent<Checkpoint>();
        spot.HeroPosition = new Vector3(2, 0, 3);
        spot.HeroYRotation = 90;
        spot.Layer = "Layer2";

        GameObject cam = TestScene.Obj("Main Camera", typeof(Camera), typeof(CameraInputListener));
        cam.tag = "MainCamera";
        cam.transform.SetParent(layer1, false);
        TestScene.Add<PlayLevelStart>("PlayLevelStart").LevelMusic = "Level1Music";
    }

    [Fact]
    public void CheckpointTileIsStoredAndARestartPutsHeroAndCameraThere()
    {
        TestScene.Reset("Master Level 1", BuildLevel);
        CameraInputListener listener = Camera.main.GetComponent<CameraInputListener>();
        listener.isHugeMap = true;
        listener.customX = 4;
        listener.customZ = -2;
        listener.customXAreaStart = 0;
        listener.customXAreaEnd = 5;
        listener.customZAreaStart = 0;
        listener.customZAreaEnd = 5;

        // After this single call, the checkpoint and the listener's values below must already be
        // stored.
        listener.FindNextPosition(3);

        GameManager gm = GameManager.Instance;
        Assert.True(gm.CheckpointIsChecked);
        Assert.Equal("Layer2", gm.Layer);
        Assert.Equal(new Vector3(2, 0, 3), gm.HeroPosition);
        Assert.Equal(90f, gm.HeroYRotation);
        Assert.True(gm.IsHugeMap);
        Assert.Equal(4f, gm.customX);

        // The fail cameras restart by reloading the active scene.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        Host.Frame();
        // Two frames let the reloaded scene build and its start-up code place the hero and camera.
        Host.Frame();

        Transform hero = GameObject.Find("Hero").transform;
        Assert.Equal("Layer2", hero.parent.name);
        // The stored local spot (2,0,3) plus Layer2's position (10,2,0) gives world (12,2,3).
        Assert.Equal(new Vector3(12, 2, 3), hero.position);
        Assert.Equal(90f, hero.eulerAngles.y, 3);
        Transform cam = Camera.main.transform;
        Assert.Equal("Layer2", cam.parent.name);
        // Area 1 of the restored custom camera values holds the hero at local (2,0,3).
        Assert.Equal(new Vector3(4, 12, -2), cam.localPosition);
        Assert.Null(Host.LastException);
    }
}
