/*
 * Builds a small level in code and drives it through taps and simulated time to check where the
 * main camera puts itself. Build is handed to TestScene.Reset as the scene builder. It lays out
 * Layer1 with the camera, the hero and three floor tiles, using Tile for each square. Near
 * compares vectors within a tolerance, because the camera positions come out of float arithmetic.
 * Each test ends by asserting that Host recorded no exception during the run.
 */
using UnityEngine;
using Xunit;

/// <summary>The camera follows the hero, zoom mode shows the layer from above, and camera tiles change the view.</summary>
public class CameraTests
{
    /// <summary>
    /// The camera (with ChildCamera) on Layer1, whose zoom-out view is at (1, 20, -2), the hero,
    /// and tiles at (0,0), (0,1) and (1,0); the last one moves the camera to the big Layer2 with
    /// its glide effect, areas and pitch.
    /// </summary>
    static void Build(string scene)
    {
        TestScene.Managers();
        GameManager.Instance.level01found = true;
        GameObject layer = TestScene.Obj("Layer1", typeof(ZoomOutObject));
        ZoomOutModePosition zoom = TestScene.Add<ZoomOutModePosition>("ZoomOutLayer1");
        zoom.ZoomX = 1;
        zoom.ZoomY = 20;
        zoom.ZoomZ = -2;
        zoom.ZoomSize = 7;
        // The ZoomOutObject on Layer1 points at the holder of the zoom-out values, which is where
        // the zoom-mode test expects the camera to jump.
        layer.GetComponent<ZoomOutObject>().ZoomOutGO = zoom.gameObject;
        TestScene.Obj("UI_Canvas", typeof(Animator));
        new GameObject("HatchBottom");

        GameObject cam = TestScene.Obj("Main Camera", typeof(Camera), typeof(CameraInputListener));
        cam.tag = "MainCamera";
        // Parenting under Layer1 matters: the follow asserts read localPosition, which is measured
        // from this layer.
        cam.transform.parent = layer.transform;
        TestScene.Obj("ChildCamera", typeof(Camera)).transform.parent = cam.transform;

        GameObject hero = TestScene.Obj("Hero", typeof(ParticleEmitter), typeof(HeroMeshRotator),
            typeof(HeroAnimationController), typeof(HeroFog), typeof(Spinner), typeof(BoxCollider));
        hero.transform.parent = layer.transform;
        hero.GetComponent<BoxCollider>().center = new Vector3(0, 1, 0);
        hero.GetComponent<BoxCollider>().size = new Vector3(0.5f, 2, 0.5f);
        hero.GetComponent<HeroFog>().Source = hero.AddComponent<AudioSource>();
        HeroAnimationController anim = hero.GetComponent<HeroAnimationController>();
        // One shared clip fills every idle and walk slot, so whichever clip the controller picks
        // is non-null.
        anim.Idle = anim.Idle2 = anim.Idle3 = anim.Idle4 = anim.Walk = new AnimationClip();
        TestScene.Obj("HeroMesh", typeof(Animation)).transform.parent = hero.transform;

        Tile(layer, 0, 0);
        Tile(layer, 0, 1);
        // Only the tile at (1,0), one step right of the hero's start, carries the layer-change,
        // area and pitch components.
        GameObject special = Tile(layer, 1, 0);
        NewLayerCoordinates effect = special.AddComponent<NewLayerCoordinates>();
        // The big layer lies 5 ahead, so the hero enters it at its near edge (local z -5).
        new GameObject("Layer2").transform.position = new Vector3(0, 0, 5);
        effect.NewLayer = "Layer2";
        effect.isBigLevel = true;
        effect.PlayCoolCameraEffect = true;
        effect.CoolCameraEffectSpeed = 3;
        NewCameraCustomValues areas = special.AddComponent<NewCameraCustomValues>();
        // Trace for the second test: the hero ends at world (1,0,0), which is local (1,0,-5) in
        // Layer2. x 1 lies in 0.5..1.5 and z -5 lies in -5.5..-4.5, so area 2 applies and the
        // camera goes to (customX2, customY2, customZ2) = (2, 10, -3).
        areas.customXAreaStart2 = 0.5f;
        areas.customXAreaEnd2 = 1.5f;
        areas.customZAreaStart2 = -5.5f;
        areas.customZAreaEnd2 = -4.5f;
        areas.customX2 = 2;
        areas.customZ2 = -3;
        areas.customY2 = 10;
        special.AddComponent<ChangeCameraRotation>().NewRotation = 60;
    }

    static GameObject Tile(GameObject layer, float x, float z)
    {
        GameObject tile = TestScene.Obj("FloorCollider2x2", typeof(BoxCollider));
        tile.layer = 14;
        tile.transform.parent = layer.transform;
        tile.transform.position = new Vector3(x, 0, z);
        // Each tile is a 1 by 1 square, 0.1 thick, centred on (x, 0, z).
        tile.GetComponent<BoxCollider>().size = new Vector3(1, 0.1f, 1);
        return tile;
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        // Passes when the two vectors are less than 0.01 apart, so (0,12,-5) against (0,12,-5.005)
        // passes; the failure message prints both.
        Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + ", was " + actual);
    }

    [Fact]
    public void TheCameraFollowsUpAndZoomModeShowsTheLayerFromAboveAndBack()
    {
        TestScene.Reset("Master Level 1", Build);
        Transform cam = Camera.main.transform;
        // Start view: height 12, 5 behind the hero, pitched 78.75 degrees.
        Near(new Vector3(0, 12, -5), cam.localPosition);
        Assert.Equal(78.75f, cam.eulerAngles.x, 2);

        TestScene.Tap("Up");
        Host.Run(1f);
        // The step gets one second of simulated time; a z above 0.5 shows the hero left the (0,0)
        // tile toward (0,1).
        Assert.True(GameObject.Find("Hero").transform.position.z > 0.5f);
        // The camera keeps its height of 12 while its z moves from -5 to -1 as the hero goes up.
        Near(new Vector3(0, 12, -1), cam.localPosition);

        TestScene.Tap("ZoomMode");
        // Zoom mode is checked right after the tap, with no simulated time: the camera sits at the
        // world position of ZoomOutLayer1, looks straight down, is orthographic with size 7 like
        // its child camera, and the music is filtered and halved.
        Near(new Vector3(1, 20, -2), cam.position);
        Assert.Equal(90f, cam.eulerAngles.x, 2);
        Assert.True(Camera.main.orthographic);
        Assert.Equal(7f, Camera.main.orthographicSize);
        Assert.True(GameObject.Find("ChildCamera").GetComponent<Camera>().orthographic);
        Assert.True(MusicManager.Instance.GetComponent<AudioHighPassFilter>().enabled);
        Assert.Equal(0.5f, MusicManager.Instance.Source.volume, 3);
        // A move in zoom mode must not spawn an ArrowMark clone.
        TestScene.Tap("Down");
        Assert.Null(GameObject.Find("ArrowMark(Clone)"));

        TestScene.Tap("ZoomMode");
        // Leaving zoom mode is given 1.5 seconds, after which the follow view, perspective, and
        // full-volume unfiltered music are back.
        Host.Run(1.5f);
        Near(new Vector3(0, 12, -1), cam.localPosition);
        Assert.Equal(78.75f, cam.eulerAngles.x, 2);
        Assert.False(Camera.main.orthographic);
        Assert.False(MusicManager.Instance.GetComponent<AudioHighPassFilter>().enabled);
        Assert.Equal(1f, MusicManager.Instance.Source.volume, 3);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void ACameraTileGlidesTheCameraToItsAreaAndPitch()
    {
        TestScene.Reset("Master Level 1", Build);
        Transform cam = Camera.main.transform;

        TestScene.Tap("Right");
        // Four seconds cover the step onto the special tile and the glide into Layer2.
        Host.Run(4f);

        CameraInputListener listener = cam.GetComponent<CameraInputListener>();
        Assert.True(listener.isHugeMap);
        Assert.Equal("Layer2", cam.parent.name);
        Near(new Vector3(2, 10, -3), cam.localPosition);
        // The pitch of 60 comes from ChangeCameraRotation.NewRotation; the tolerance here is one
        // decimal place.
        Assert.Equal(60f, cam.eulerAngles.x, 1);
        Assert.Null(Host.LastException);
    }
}
