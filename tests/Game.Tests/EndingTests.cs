/*
 * Covers the two endings. BuildFreedom lays out the Freedom scene with the hero on a tile at z = 0
 * and the gate tile at z = 1, so a single Up tap steps onto the gate. BuildFinale builds objects
 * only for GrandeFinale. That lets the finale test start from an empty MainMenu, load the finale
 * by name, and check that Skip returns to the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The endings: reaching Freedom grants its achievements and the gate opens; the grand finale plays and returns to the menu.</summary>
public class EndingTests
{
    static GameObject Tile(float z)
    {
        // The tile is centred at y = -0.05 with height 0.1, so its top sits at y = 0, under the
        // hero's feet.
        GameObject tile = TestScene.Obj("FloorCollider2x2", typeof(BoxCollider));
        tile.transform.position = new Vector3(0f, -0.05f, z);
        tile.GetComponent<BoxCollider>().size = new Vector3(1f, 0.1f, 1f);
        tile.layer = 14;
        return tile;
    }

    static void BuildFreedom(string scene)
    {
        TestScene.Managers();
        SoundManager2D.Instance.FreedomGateOpen = new AudioClip();
        TestScene.Obj("UI_Canvas", typeof(Animator));
        TestScene.Obj("DialogCanvas", typeof(Animator));
        new GameObject("HatchBottom");
        new GameObject("ArrowMarkMesh");
        TestScene.Obj("freedomgate (1)", typeof(Animator));
        TestScene.Add<FreedomManager>("FreedomManager");
        Transform layer = new GameObject("Layer1").transform;
        GameObject cam = TestScene.Obj("Main Camera", typeof(Camera), typeof(CameraInputListenerFree));
        cam.tag = "MainCamera";
        cam.transform.SetParent(layer);
        GameObject hero = TestScene.Obj("Hero", typeof(BoxCollider), typeof(ParticleEmitter), typeof(AudioSource), typeof(HeroMeshRotator), typeof(HeroFog));
        hero.GetComponent<BoxCollider>().size = new Vector3(0.5f, 2f, 0.5f);
        hero.layer = 8;
        hero.transform.SetParent(layer);
        hero.GetComponent<HeroFog>().Source = hero.GetComponent<AudioSource>();
        HeroAnimationController animation = hero.AddComponent<HeroAnimationController>();
        animation.Idle = animation.Idle2 = animation.Idle3 = animation.Idle4 = animation.Walk = animation.Bed = new AnimationClip();
        TestScene.Add<Animation>("HeroMesh").transform.SetParent(hero.transform, false);
        Tile(0f);
        // FreedomGateOpen goes on the tile one step ahead of the hero.
        Tile(1f).AddComponent<FreedomGateOpen>();
    }

    [Fact]
    public void ReachingFreedomGrantsItsAchievementsAndTheGateOpensOnce()
    {
        TestScene.Reset("Freedom", BuildFreedom);
        // All four flags are set just by loading Freedom, before any input.
        Assert.True(GameManager.Instance.Level9Part2Complete);
        Assert.True(GameManager.Instance.BASIC_FRIDAY);
        Assert.True(GameManager.Instance.IN_THE_YEAR_3000);
        Assert.True(GameManager.Instance.MASOCHIST);

        // Stepping onto the gate tile sets the gate's animator flag, plays its clip and removes
        // every FreedomGateOpen component, so it fires only once.
        TestScene.Tap("Up");
        Assert.True(GameObject.Find("freedomgate (1)").GetComponent<Animator>().GetBool("FreedomGateOpen"));
        Assert.Same(SoundManager2D.Instance.FreedomGateOpen, SoundManager2D.Instance.Source.LastOneShot);
        Assert.Empty(Object.FindObjectsOfType<FreedomGateOpen>());
        Assert.Null(Host.LastException);
    }

    static void BuildFinale(string scene)
    {
        // Any other scene, MainMenu here, gets no objects.
        if (scene != "GrandeFinale")
        {
            return;
        }
        TestScene.Managers();
        // FadeBlack starts true so the test can see the finale clear it.
        TestScene.Obj("UI_Canvas", typeof(Animator)).GetComponent<Animator>().SetBool("FadeBlack", true);
        // CloseHint, MasoBook and the book's Animator start off, so the test can watch each one
        // come on.
        TestScene.Add<Image>("CloseHint").enabled = false;
        GameObject book = TestScene.Obj("GrandeBook", typeof(SpriteRenderer), typeof(Animator), typeof(BookMover));
        book.GetComponent<Animator>().enabled = false;
        TestScene.Add<SpriteRenderer>("MasoBook").enabled = false;
        foreach (string igor in new[] { "Igor1", "Igor2", "Igor3" })
        {
            TestScene.Add<SpriteRenderer>(igor);
        }
        foreach (string mover in new[] { "BlackCurtainRight", "BlackCurtainLeft", "GrandeIgor" })
        {
            TestScene.Add<Mover>(mover).Speed = 1f;
        }
        TestScene.Add<AudioSource>("Music").clip = new AudioClip();
        // The camera starts at (-16, -8, -20); the test later expects it at (10, 3, -29).
        TestScene.Obj("Main Camera", typeof(Camera), typeof(GrandeCameraMovement)).transform.position = new Vector3(-16f, -8f, -20f);
    }

    [Fact]
    public void TheGrandFinaleOpensTheCurtainsGlidesToTheBookAndSkipReturnsToTheMenu()
    {
        TestScene.Reset("MainMenu", BuildFinale);
        // GrandeFinale is added to Host.Scenes before LoadScene names it.
        Host.Scenes.Add("GrandeFinale");
        SceneManager.LoadScene("GrandeFinale");
        // Two frames let the finale start: FadeBlack is cleared, and MasoBook and Igor3 are shown.
        Host.Frame();
        Host.Frame();
        Assert.False(GameObject.Find("UI_Canvas").GetComponent<Animator>().GetBool("FadeBlack"));
        Assert.True(GameObject.Find("MasoBook").GetComponent<SpriteRenderer>().enabled);
        Assert.True(GameObject.Find("Igor3").GetComponent<SpriteRenderer>().enabled);

        // Skip does nothing until the book is shown.
        TestScene.Tap("Skip");
        // Five seconds later the curtains have parted beyond x = ±2 and the music is playing; the
        // early Skip did not leave the scene.
        Host.Run(5f);
        Assert.True(GameObject.Find("BlackCurtainRight").transform.position.x > 2f);
        Assert.True(GameObject.Find("BlackCurtainLeft").transform.position.x < -2f);
        Assert.True(GameObject.Find("Music").GetComponent<AudioSource>().isPlaying);

        // Waits up to 40 s for CloseHint; by then the camera must be within 0.01 of (10, 3, -29).
        Assert.True(TestScene.RunUntil(() => GameObject.Find("CloseHint").GetComponent<Image>().enabled, 40f));
        Assert.Equal("GrandeFinale", SceneManager.GetActiveScene().name);
        Assert.True(Vector3.Distance(GameObject.Find("Main Camera").transform.position, new Vector3(10f, 3f, -29f)) < 0.01f);
        // Three more seconds enable the book's Animator, with the book within 0.5 of (16, 7, -4).
        Host.Run(3f);
        Assert.True(GameObject.Find("GrandeBook").GetComponent<Animator>().enabled);
        Assert.True(Vector3.Distance(GameObject.Find("GrandeBook").transform.position, new Vector3(16f, 7f, -4f)) < 0.5f);

        // Once the book is shown, Skip fades to black, and MainMenu loads within two seconds with
        // DREAM_CHASER set.
        TestScene.Tap("Skip");
        Assert.True(GameObject.Find("UI_Canvas").GetComponent<Animator>().GetBool("FadeBlack"));
        Assert.True(TestScene.RunUntil(() => SceneManager.GetActiveScene().name == "MainMenu", 2f));
        Assert.True(GameManager.Instance.DREAM_CHASER);
        Assert.Null(Host.LastException);
    }
}
