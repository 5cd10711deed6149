/*
 * Builds a level slice where the hero stands on a floor tile facing a painting wall named Rookie.
 * The slice also holds the painting's art objects, the hero's renderers, and a main camera
 * carrying both the normal listener and a disabled painting controller. Tapping Up toward the wall
 * is expected to collect the art, switch control to the painting controller, attach
 * HeroWatchPainting and reveal the painting; Skip undoes all of it. A second test presets the
 * other art flags and achievements to check what finishing the set grants, and that hat particles
 * hidden during viewing return.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Walking up to a painting opens the painting view, collects the art, and Skip gives control back.</summary>
public class PaintingTests
{
    /// <summary>
    /// Thin 1 by 0.1 by 1 box on layer 14, used both for the floor tile and the painting wall.
    /// </summary>
    static GameObject Box(string name, Vector3 position)
    {
        GameObject go = TestScene.Obj(name, typeof(BoxCollider));
        go.transform.position = position;
        go.GetComponent<BoxCollider>().size = new Vector3(1f, 0.1f, 1f);
        go.layer = 14;
        return go;
    }

    static void Build(string scene)
    {
        TestScene.Managers();
        SoundManager2D sounds = Object.FindObjectOfType<SoundManager2D>();
        // Both clips are given so the view can play them; the Skip check compares the last
        // one-shot to UnWatchPainting by reference.
        sounds.WatchPainting = new AudioClip();
        sounds.UnWatchPainting = new AudioClip();
        TestScene.Obj("UI_Canvas", typeof(Animator));
        TestScene.Add<Animator>("ArtDiscovery").transform.SetParent(GameObject.Find("UI_Canvas").transform);
        TestScene.Obj("HatchBottom");
        TestScene.Obj("ArrowMarkMesh");
        TestScene.Add<Image>("CloseHint");
        TestScene.Add<Camera>("ChildCamera");
        TestScene.Add<Light>("HeroLight");
        TestScene.Add<MeshRenderer>("HatMesh").transform.SetParent(new GameObject("Helmet").transform);

        // The painting's art: its frame, the black cover, the sprite and its paper.
        Transform art = new GameObject("Art_Painting_Rookie").transform;
        TestScene.Add<Animator>("Frame").transform.SetParent(art);
        TestScene.Add<Animator>("Paper").transform.SetParent(art);
        TestScene.Add<MeshRenderer>("Rookie_Black");
        // Starts hidden so the test can show that viewing the painting turns it on, while
        // Rookie_Black is expected to turn off.
        TestScene.Add<SpriteRenderer>("Painting_RookieSprite").enabled = false;

        Transform layer = new GameObject("Layer1").transform;
        GameObject cam = TestScene.Obj("Main Camera", typeof(Camera), typeof(CameraInputListener), typeof(CameraPaintingController));
        cam.tag = "MainCamera";
        cam.transform.SetParent(layer);
        // Disabled at start so that only the Up tap can enable it.
        cam.GetComponent<CameraPaintingController>().enabled = false;

        GameObject hero = TestScene.Obj("Hero", typeof(BoxCollider), typeof(ParticleEmitter), typeof(AudioSource), typeof(HeroMeshRotator), typeof(HeroFog));
        hero.GetComponent<BoxCollider>().size = new Vector3(0.5f, 2f, 0.5f);
        hero.layer = 8;
        hero.transform.SetParent(layer);
        hero.GetComponent<HeroFog>().Source = hero.GetComponent<AudioSource>();
        HeroAnimationController animation = hero.AddComponent<HeroAnimationController>();
        // One clip fills every animation slot, so the controller has a clip whatever state it
        // picks.
        animation.Idle = animation.Idle2 = animation.Idle3 = animation.Idle4 = animation.Walk = animation.Bed = new AnimationClip();
        GameObject mesh = TestScene.Obj("HeroMesh", typeof(Animation));
        mesh.transform.SetParent(hero.transform, false);
        TestScene.Add<SkinnedMeshRenderer>("Body").transform.SetParent(mesh.transform, false);

        Box("FloorCollider2x2", Vector3.zero);
        // The wall sits one unit ahead of the hero. Its name Rookie is the painting the assertions
        // below expect to see opened, with Art01Collected as its flag.
        Box("PaintingWall", new Vector3(0f, 0f, 1f)).AddComponent<PaintingWallName>().Name = "Rookie";
    }

    [Fact]
    public void UpToTheRookiePaintingViewsItCollectsTheArtAndSkipHandsControlBack()
    {
        TestScene.Reset("Master Level 1", Build);
        GameObject cam = Camera.main.gameObject;
        GameObject hero = GameObject.Find("Hero");

        TestScene.Tap("Up");
        Assert.True(GameManager.Instance.Art01Collected);
        Assert.False(cam.GetComponent<CameraInputListener>().enabled);
        Assert.True(cam.GetComponent<CameraPaintingController>().enabled);
        Assert.NotNull(hero.GetComponent<HeroWatchPainting>());
        Assert.True(GameObject.Find("Frame").GetComponent<Animator>().GetBool("DiscoverPainting_Modern"));
        Assert.True(GameObject.Find("Painting_RookieSprite").GetComponent<SpriteRenderer>().enabled);
        Assert.False(GameObject.Find("Rookie_Black").GetComponent<MeshRenderer>().enabled);
        Assert.False(GameObject.Find("HatMesh").GetComponent<MeshRenderer>().enabled);
        Assert.False(GameObject.Find("Body").GetComponent<SkinnedMeshRenderer>().enabled);
        Assert.True(GameObject.Find("CloseHint").GetComponent<Image>().enabled);

        // The camera frames the painting from 2.25 in front of it, 1.25 above the layer.
        Host.Run(1f);
        // Worked numbers: the wall at z 1 minus 2.25 gives z -1.25, checked within 0.05 after one
        // second of frames. The message argument prints the actual position if the check fails.
        Assert.True(Vector3.Distance(cam.transform.position, new Vector3(0f, 1.25f, -1.25f)) < 0.05f, cam.transform.position.ToString());

        TestScene.Tap("Skip");
        Assert.True(cam.GetComponent<CameraInputListener>().enabled);
        Assert.False(cam.GetComponent<CameraPaintingController>().enabled);
        Assert.Null(hero.GetComponent<HeroWatchPainting>());
        Assert.True(GameObject.Find("HatMesh").GetComponent<MeshRenderer>().enabled);
        Assert.True(GameObject.Find("Body").GetComponent<SkinnedMeshRenderer>().enabled);
        Assert.True(GameObject.Find("ChildCamera").GetComponent<Camera>().enabled);
        // After Skip, the camera's rotation must match the expected angle within 0.01 degrees.
        Assert.True(Quaternion.Angle(cam.transform.rotation, Quaternion.Euler(78.75f, 0f, 0f)) < 0.01f);
        Assert.Same(SoundManager2D.Instance.UnWatchPainting, SoundManager2D.Instance.Source.LastOneShot);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void TheLastArtOfTheSetGrantsHipsterThenControlFreakAndTheWornHatsParticlesComeBack()
    {
        TestScene.Reset("Master Level 1", Build);
        GameManager game = GameManager.Instance;
        // Every listed art number is set, which leaves out 01, 05 and 16. The test expects
        // collecting Art01 on top of these to grant HIPSTER.
        foreach (int n in new[] { 2, 3, 4, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 17 })
        {
            // Field names are built with two-digit padding, so 2 becomes Art02Collected. An
            // unknown name makes GetField return null and SetValue throw.
            typeof(GameManager).GetField("Art" + n.ToString("00") + "Collected").SetValue(game, true);
        }
        // Both flags are preset so that, per the assertions below, gaining HIPSTER also yields
        // CONTROL_FREAK.
        game.FUNNY_HAT_HOARDER = game.STALKER = true;
        game.WearingHat07 = true;
        // Particle objects under the helmet for the worn hat. GameObject.Find only sees active
        // objects, so the null check while viewing and the non-null checks after Skip show they
        // are hidden and then shown again.
        foreach (string name in new[] { "PopePS", "PopePS2", "PopePS3", "PopePL" })
        {
            new GameObject(name).transform.SetParent(GameObject.Find("Helmet").transform);
        }

        TestScene.Tap("Up");
        Assert.Null(GameObject.Find("PopePS"));
        // HIPSTER is only granted on Skip, not when the view opens.
        Assert.False(game.HIPSTER);
        TestScene.Tap("Skip");
        Assert.True(game.HIPSTER);
        Assert.True(game.CONTROL_FREAK);
        Assert.NotNull(GameObject.Find("PopePS"));
        Assert.NotNull(GameObject.Find("PopePL"));
        Assert.Null(Host.LastException);
    }
}
