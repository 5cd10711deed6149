/*
 * Builds Angry Greg's room with a hero, Greg and three floor tiles in a row, then walks the hero
 * up through them to check Greg's greeting and the dialog. The tiles at z 0, 1 and 2 are plain,
 * wake-up and KO, in that order, so each Up step reaches the next one. Step taps a button and
 * waits for the hero's HeroMovement component to be gone, which the test treats as the end of the
 * step.
 */
using UnityEngine;
using Xunit;

/// <summary>Characters greet on their wake-up tile, their dialog closes on the KO tile, and they go back to idle.</summary>
public class CharacterTests
{
    static GameObject Tile(float z)
    {
        GameObject tile = TestScene.Obj("FloorCollider2x2", typeof(BoxCollider));
        // At y -0.05 with a thickness of 0.1, the tile's top face sits at y 0, where the hero
        // stands.
        tile.transform.position = new Vector3(0f, -0.05f, z);
        tile.GetComponent<BoxCollider>().size = new Vector3(1f, 0.1f, 1f);
        tile.layer = 14;
        return tile;
    }

    static AnimationClip Clip(string name)
    {
        // Greg's clips carry names because the test checks them by name with Animation.IsPlaying.
        return new AnimationClip { name = name };
    }

    static void BuildAngryGregsRoom(string scene)
    {
        TestScene.Managers();
        SoundManager.Instance.AngryGreg = new AudioClip();
        TestScene.Obj("UI_Canvas", typeof(Animator));
        TestScene.Obj("DialogCanvas", typeof(Animator));
        TestScene.Obj("ArrowMarkMesh");
        Transform layer = new GameObject("Layer1").transform;
        GameObject cam = TestScene.Obj("Main Camera", typeof(Camera));
        cam.tag = "MainCamera";
        cam.transform.SetParent(layer);
        cam.transform.localPosition = new Vector3(0f, 10f, -4f);
        CameraInputListenerRoom listener = cam.AddComponent<CameraInputListenerRoom>();
        // The single-entry Pos, RotX and RotY arrays hold one camera spot, equal to the camera's
        // starting local position.
        listener.Pos = new[] { new Vector3(0f, 10f, -4f) };
        listener.RotX = new[] { 60f };
        listener.RotY = new[] { 0f };

        GameObject hero = TestScene.Obj("Hero", typeof(BoxCollider), typeof(ParticleEmitter), typeof(AudioSource), typeof(HeroMeshRotator), typeof(HeroFog));
        hero.GetComponent<BoxCollider>().size = new Vector3(0.5f, 2f, 0.5f);
        hero.layer = 8;
        hero.transform.SetParent(layer);
        hero.GetComponent<HeroFog>().Source = hero.GetComponent<AudioSource>();
        HeroAnimationController animation = hero.AddComponent<HeroAnimationController>();
        animation.Idle = animation.Idle2 = animation.Idle3 = animation.Idle4 = animation.Walk = animation.Bed = new AnimationClip();
        TestScene.Add<Animation>("HeroMesh").transform.SetParent(hero.transform, false);

        GregController greg = TestScene.Add<GregController>("AngryGreg");
        greg.transform.position = new Vector3(0f, 3f, 4f);
        greg.Idle = Clip("Idle");
        greg.Idle2 = Clip("Idle2");
        greg.Idle3 = Clip("Idle3");
        greg.Idle4 = Clip("Idle4");
        TestScene.Add<Animation>("AngryGregMesh").transform.SetParent(greg.transform, false);

        Tile(0f);
        Tile(1f).AddComponent<WakeUpAngryGreg>();
        Tile(2f).AddComponent<KOAngryGreg>();
    }

    static void Step(string button)
    {
        TestScene.Tap(button);
        // Fails the test if the step is still running after 2 seconds of simulated time.
        Assert.True(TestScene.RunUntil(() => GameObject.Find("Hero").GetComponent<HeroMovement>() == null, 2f));
    }

    [Fact]
    public void AngryGregGreetsOnHisTileGoesBackToIdleAndTheKOTileClosesTheDialog()
    {
        TestScene.Reset("Angry Greg's Room", BuildAngryGregsRoom);
        Animator dialog = GameObject.Find("DialogCanvas").GetComponent<Animator>();
        GameObject greg = GameObject.Find("AngryGreg");
        Animation gregAnimation = greg.GetComponentInChildren<Animation>();
        Assert.True(gregAnimation.IsPlaying("Idle"));

        // Pressing for a single frame lets the greeting be checked at once, while the hero is
        // still moving onto the wake-up tile.
        Host.Press("Up");
        Host.Frame();
        Host.Release("Up");
        Assert.True(dialog.GetBool("On"));
        Assert.False(dialog.GetBool("Off"));
        Assert.True(gregAnimation.IsPlaying("Idle4"));
        // The AngryGreg clip must be the last one-shot played by SoundManager's source.
        Assert.Same(SoundManager.Instance.AngryGreg, SoundManager.Instance.Source.LastOneShot);
        Assert.True(TestScene.RunUntil(() => GameObject.Find("Hero").GetComponent<HeroMovement>() == null, 2f));
        // Once the step ends, Greg is back on his Idle clip.
        Assert.True(gregAnimation.IsPlaying("Idle"));

        Step("Up");
        // The KO tile flips the dialog from On to Off.
        Assert.False(dialog.GetBool("On"));
        Assert.True(dialog.GetBool("Off"));
        Assert.Null(Host.LastException);
    }
}
