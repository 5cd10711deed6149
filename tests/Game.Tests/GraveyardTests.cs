/*
 * Exercises the graveyard puzzle on a hand-built scene. It covers graves dug in the order
 * TemporaryManager draws, failing on a wrong grave, the gate closing and reopening, the statue's
 * greeting, and the ghostly skull. BuildGraveyard makes the named objects the graveyard scripts
 * look up, four graves in a row, and the gate triggers; some tests add extra tiles afterwards. Dig
 * places the hero below a grave and taps Up, while the tests move the hero's ColliderForMatts
 * child to touch the gate triggers. TemporaryManager and GameManager keep their values across the
 * reloads inside a test, and the later assertions depend on that.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The graveyard's graves, gate and statue.</summary>
public class GraveyardTests
{
    static GameObject Obj(string name, params System.Type[] types)
    {
        return TestScene.Obj(name, types);
    }

    /// <summary>
    /// Creates the object and parents it, so nested paths such as
    /// GraveDiggable/GraveyardGraveOpen/Treasure can be reached with Transform.Find.
    /// </summary>
    static GameObject Child(GameObject parent, string name, params System.Type[] types)
    {
        GameObject child = TestScene.Obj(name, types);
        child.transform.SetParent(parent.transform);
        return child;
    }

    /// <summary>
    /// A box-collider object at a given position, on layer 0 unless another layer is passed.
    /// </summary>
    static GameObject Collider(string name, Vector3 at, int layer = 0)
    {
        GameObject g = Obj(name, typeof(BoxCollider));
        g.transform.position = at;
        g.layer = layer;
        return g;
    }

    static void BuildGraveyard(string scene)
    {
        TestScene.Managers();
        GameObject layer = new GameObject("Layer1");
        GameObject hero = Obj("Hero", typeof(HeroAnimationController), typeof(HeroMeshRotator), typeof(Spinner));
        hero.transform.SetParent(layer.transform);
        HeroAnimationController hac = hero.GetComponent<HeroAnimationController>();
        hac.Idle = hac.Idle2 = hac.Idle3 = hac.Idle4 = hac.Bed = hac.Walk = new AnimationClip();
        hero.GetComponent<Spinner>().Use = new AnimationClip();
        Child(hero, "HeroMesh", typeof(Animation));
        // ColliderForMatts starts 20 units behind the hero, away from the gate triggers at z 5 and
        // z 8, until a test moves it.
        Child(hero, "ColliderForMatts", typeof(BoxCollider)).transform.localPosition = new Vector3(0, 0, -20);
        new GameObject("HatchBottom");
        Obj("UI_Canvas", typeof(Animator));
        Obj("CloseHint", typeof(Image));
        GameObject cam = Obj("Main Camera", typeof(Camera), typeof(CameraInputListenerFree));
        cam.tag = "MainCamera";
        cam.transform.SetParent(layer.transform);

        Obj("GraveyardManager", typeof(GraveyardStart));
        Child(Obj("Item_Flute_RN"), "ItemObject", typeof(Animator));
        // Animator objects looked up by name; the drawn grave order shows up on Axes and on
        // GraveyardStevesCandles.
        foreach (string n in new[] { "Axes", "GraveyardStevesCandles", "sTATUES", "BlackBox", "InventoryItem", "TreasureChest2", "GraveyardGate01" })
        {
            Obj(n, typeof(Animator));
        }
        foreach (string n in new[] { "Crow1", "Crow3", "Crow4", "CrowTree" })
        {
            new GameObject(n);
        }
        Obj("GateColliders", typeof(RibbonSelfDestruction));
        Obj("FluteBox", typeof(RibbonSelfDestruction));
        // The SteveGraveSeen tile at (4, 0, 1), which Dig(6) reaches: 2 × 6 − 8 = 4.
        Collider("FloorCollider2x2", new Vector3(4, 0, 1), 14).AddComponent<SteveGraveSeen>();
        Obj("PlayScared", typeof(ParticleSystem));
        for (int i = 1; i <= 4; i++)
        {
            // Grave i sits at x = 2i − 8, so graves 1 to 4 are at x −6, −4, −2 and 0, all at z 1.
            // Each grave is tagged Grave i so it can be looked up.
            GameObject grave = Collider("Grave" + i, new Vector3(2 * i - 8, 0, 1), 14);
            grave.tag = "Grave" + i;
            GameObject open = Child(Child(grave, "GraveDiggable", typeof(Animator)), "GraveyardGraveOpen");
            Child(Child(open, "Treasure"), "TreasureSpotlight", typeof(Animator));
            Child(grave, "GraveIndicatorHalo", typeof(Animator));
            Child(Child(grave, "GraveyardKillerGhost01"), "Particles", typeof(Animator));
        }
        GameObject statue = Obj("GraveyardStatueThatHasUniqueName", typeof(Animator), typeof(WakeUpScript));
        WakeUpScript talk = statue.GetComponent<WakeUpScript>();
        // Every statue line except the greeting is empty; the greeting's BREAK is expected to show
        // as a line break.
        talk.empty = talk.firstTask = talk.secondTask = talk.thirdTask = talk.returnShovel = talk.getFlute = "";
        talk.hi = "Hi,BREAKdigger";
        Child(Child(statue, "DialogCanvas", typeof(Animator)), "DialogText", typeof(Text));
        Obj("DOGDESTROY", typeof(DOGDESTROYMOVER));
        Obj("GateController", typeof(GateController));
        // A floor collider under DisabledFloorColliders, which the gate test expects disabled when
        // the gate closes and enabled again when it opens.
        Child(new GameObject("DisabledFloorColliders"), "FloorCollider2x2", typeof(BoxCollider));
        Collider("CloseGate", new Vector3(0, 0, 5)).AddComponent<CloseGate>();
        Collider("OpenGate", new Vector3(0, 0, 8)).AddComponent<OpenGate>();
    }

    static WakeUpScript Statue
    {
        // Looked up on every access, so after a reload it returns the new scene's statue.
        get { return GameObject.Find("GraveyardStatueThatHasUniqueName").GetComponent<WakeUpScript>(); }
    }

    /// <summary>The hero faces grave N (6: Steve's grave tile) and presses Up.</summary>
    static void Dig(int grave)
    {
        Transform hero = GameObject.Find("Hero").transform;
        // z 0 is one unit in front of the row of graves at z 1; for grave 3, x = 2 × 3 − 8 = −2.
        hero.position = new Vector3(2 * grave - 8, 0, 0);
        TestScene.Tap("Up");
    }

    [Fact]
    public void GravesDugInTheDrawnOrderCompleteTheGraveyardAndGiveTheFlute()
    {
        TestScene.Reset("Graveyard", BuildGraveyard);
        TemporaryManager tm = TemporaryManager.Instance;
        // The drawn order must use three different graves, and grave 2 is never drawn second.
        Assert.NotEqual(tm.FirstGrave, tm.SecondGrave);
        Assert.NotEqual(2, tm.SecondGrave);
        Assert.NotEqual(tm.ThirdGrave, tm.FirstGrave);
        Assert.NotEqual(tm.ThirdGrave, tm.SecondGrave);
        Assert.True(GameObject.Find("Axes").GetComponent<Animator>().GetBool("Axes" + tm.FirstGrave));
        Assert.True(GameObject.Find("GraveyardStevesCandles").GetComponent<Animator>().GetBool("Candles" + tm.ThirdGrave));

        // Digging is tested with the shovel already held.
        GameManager.Instance.Item_ShovelPickedUp = true;
        // Dig(6) only visits the SteveGraveSeen tile, and that visit comes before the ordered
        // graves.
        Dig(6);
        Assert.True(GameObject.Find("GraveyardManager").GetComponent<GraveyardStart>().VisitedStevesGrave);
        // Each grave is dug after a talk with the statue. Three seconds then let the dig camera
        // finish and hand control back to the free listener.
        foreach (int grave in new[] { tm.FirstGrave, tm.SecondGrave, tm.ThirdGrave })
        {
            Statue.EnterTheStatue();
            Assert.True(tm.talkedToStatue);
            Dig(grave);
            Assert.NotNull(Camera.main.GetComponent<CameraGraveDig>());
            Assert.True(GameObject.FindGameObjectWithTag("Grave" + grave).transform.Find("GraveDiggable").GetComponent<Animator>().GetBool("Dig"));
            Host.Run(3f);
            Assert.Null(Camera.main.GetComponent<CameraGraveDig>());
            Assert.True(Camera.main.GetComponent<CameraInputListenerFree>().enabled);
        }
        Assert.True(tm.FirstGraveDigged && tm.SecondGraveDigged && tm.ThirdGraveDigged);
        // No fails along the correct order.
        Assert.Equal(0, GameManager.Instance.FAILCount);

        Statue.EnterTheStatue();
        // Five seconds for the final statue talk to complete the graveyard, take the shovel, open
        // the chest and lift the flute.
        Host.Run(5f);
        Assert.True(tm.GraveyardComplete);
        Assert.False(GameManager.Instance.Item_ShovelPickedUp);
        Assert.True(GameObject.Find("TreasureChest2").GetComponent<Animator>().GetBool("Open"));
        Assert.Equal(new Vector3(0, 0.65f, 0), GameObject.Find("Item_Flute_RN").transform.localPosition);

        // On a later visit the same graves stay dug and the gate and flute box are gone.
        int first = tm.FirstGrave;
        // Reloads within the test, and runs two frames before checking.
        SceneManager.LoadScene("Graveyard");
        Host.Frame();
        Host.Frame();
        // The same first grave after the reload shows the drawn order is kept, not drawn again.
        Assert.Equal(first, tm.FirstGrave);
        foreach (int grave in new[] { tm.FirstGrave, tm.SecondGrave, tm.ThirdGrave })
        {
            Assert.True(GameObject.FindGameObjectWithTag("Grave" + grave).transform.Find("GraveDiggable/GraveyardGraveOpen/Treasure/TreasureSpotlight").GetComponent<Animator>().GetBool("TreasureOn"));
        }
        Assert.Null(GameObject.Find("FluteBox"));
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void AWrongGraveOrSkippingStevesGraveKillsIgorAndReloads()
    {
        TestScene.Reset("Graveyard", BuildGraveyard);
        TemporaryManager tm = TemporaryManager.Instance;
        GameManager.Instance.Item_ShovelPickedUp = true;
        Statue.EnterTheStatue();
        // Any grave that is not the drawn first one: grave 2 when the first is 1, otherwise grave
        // 1.
        int wrong = tm.FirstGrave == 1 ? 2 : 1;
        Dig(wrong);
        Assert.False(tm.FirstGraveDigged);
        Assert.Equal(1, GameManager.Instance.FAILCount);
        GameObject manager = GameObject.Find("GraveyardManager");
        // Two seconds for the wrong grave to show empty and for its killer ghosts to appear.
        Host.Run(2f);
        Assert.Null(GameObject.FindGameObjectWithTag("Grave" + wrong).transform.Find("GraveDiggable/GraveyardGraveOpen/Treasure"));
        Assert.True(GameObject.FindGameObjectWithTag("Grave" + wrong).transform.Find("GraveyardKillerGhost01/Particles").GetComponent<Animator>().GetBool("KillerGhostsOn"));
        // The old scene's GraveyardManager being destroyed marks the reload; the scene name stays
        // Graveyard.
        Assert.True(TestScene.RunUntil(() => manager == null, 5f));
        Host.Frame();
        Assert.Equal("Graveyard", SceneManager.GetActiveScene().name);

        // The right third grave still fails while Steve's grave is unvisited.
        tm.FirstGraveDigged = tm.SecondGraveDigged = tm.talkedToStatue = true;
        Dig(tm.ThirdGrave);
        Assert.False(tm.ThirdGraveDigged);
        Assert.Equal(2, GameManager.Instance.FAILCount);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void TheGateClosesBehindTheHeroStaysClosedOnReloadAndTheFluteReopensIt()
    {
        TestScene.Reset("Graveyard", BuildGraveyard);
        Transform feet = GameObject.Find("ColliderForMatts").transform;
        // Feet onto the CloseGate trigger at z 5.
        feet.position = new Vector3(0, 0, 5);
        Host.Frame();
        Assert.NotNull(Camera.main.GetComponent<CameraGraveyardCloseGate>());
        // 1.2 seconds for the gate to close and the floor collider to turn off. Four more seconds
        // let the close camera finish and remove GateColliders.
        Host.Run(1.2f);
        Assert.True(TemporaryManager.Instance.GateClosed);
        Assert.True(GameObject.Find("GraveyardGate01").GetComponent<Animator>().GetBool("Close"));
        Assert.False(GameObject.Find("DisabledFloorColliders").GetComponentInChildren<BoxCollider>().enabled);
        Host.Run(4f);
        Assert.Null(Camera.main.GetComponent<CameraGraveyardCloseGate>());
        Assert.True(Camera.main.GetComponent<CameraInputListenerFree>().enabled);
        Assert.Null(GameObject.Find("GateColliders"));

        SceneManager.LoadScene("Graveyard");
        Host.Frame();
        Host.Frame();
        Assert.True(GameObject.Find("GraveyardGate01").GetComponent<Animator>().GetBool("Close"));
        // After a reload with the gate closed, the hero is expected at (−10, 0, 8).
        Assert.Equal(new Vector3(-10, 0, 8), GameObject.Find("Hero").transform.position);

        feet = GameObject.Find("ColliderForMatts").transform;
        feet.position = new Vector3(0, 0, 8);
        Host.Frame();
        // Without the flute, the OpenGate trigger does nothing.
        Assert.Null(Camera.main.GetComponent<CameraGraveyardOpenGate>());
        // Stepping away to z 30 and back lets the trigger see a fresh entry once the flute is
        // held.
        feet.position = new Vector3(0, 0, 30);
        Host.Frame();
        GameManager.Instance.Item_FlutePickedUp = true;
        feet.position = new Vector3(0, 0, 8);
        Host.Frame();
        Assert.NotNull(Camera.main.GetComponent<CameraGraveyardOpenGate>());
        // 3.2 seconds for the opening: the flag is set, the gate opens, the floor collider comes
        // back on and the camera component is gone.
        Host.Run(3.2f);
        Assert.True(GameManager.Instance.RAIDER_OF_TOMBS);
        Assert.False(TemporaryManager.Instance.GateClosed);
        Assert.True(GameObject.Find("GraveyardGate01").GetComponent<Animator>().GetBool("Open"));
        Assert.True(GameObject.Find("DisabledFloorColliders").GetComponentInChildren<BoxCollider>().enabled);
        Assert.Null(Camera.main.GetComponent<CameraGraveyardOpenGate>());
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void TheStatueWakesAndGreetsAndLeavingItOpensTheShovelBox()
    {
        TestScene.Reset("Graveyard", BuildGraveyard);
        // Extra tiles at z 1 and z −1 on either side of the hero at (−1, 0, 0), so Up enters the
        // statue and Down leaves it.
        GameObject enter = Collider("FloorCollider2x2", new Vector3(-1, 0, 1), 14);
        enter.AddComponent<StatueEnter>();
        enter.AddComponent<CameraFloorActivation>().focusOn = true;
        GameObject exit = Collider("FloorCollider2x2", new Vector3(-1, 0, -1), 14);
        exit.AddComponent<StatueExit>();
        exit.AddComponent<CameraFloorActivation>();
        // The box is found by its tag, the shovel by its name.
        Obj("ShovelBox", typeof(Animator)).tag = "ShovelBox";
        new GameObject("Item_Shovel_RN");
        GameObject.Find("Hero").transform.position = new Vector3(-1, 0, 0);

        TestScene.Tap("Up");
        Animator statue = Statue.GetComponent<Animator>();
        Assert.True(statue.GetBool("WakeUp"));
        Assert.True(TemporaryManager.Instance.talkedToStatueFirstTime);
        Assert.True(Camera.main.GetComponent<CameraInputListenerFree>().focusActivated);
        // 4.5 seconds for the wake-up before the greeting dialog is shown.
        Host.Run(4.5f);
        Assert.Equal("Hi,\ndigger", Statue.transform.Find("DialogCanvas/DialogText").GetComponent<Text>().text);
        Assert.True(Statue.transform.Find("DialogCanvas").GetComponent<Animator>().GetBool("On"));

        TestScene.Tap("Down");
        Assert.True(Statue.transform.Find("DialogCanvas").GetComponent<Animator>().GetBool("Off"));
        Assert.True(GameObject.Find("ShovelBox").GetComponent<Animator>().GetBool("Open"));
        // Leaving the statue moves the shovel item to (15, 1, 31).
        Assert.Equal(new Vector3(15, 1, 31), GameObject.Find("Item_Shovel_RN").transform.position);
        Assert.False(Camera.main.GetComponent<CameraInputListenerFree>().focusActivated);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void TheGhostTilesWakeTheSkullThatOffersTheScrollAndPutItToSleep()
    {
        TestScene.Reset("Graveyard", BuildGraveyard);
        GameObject skull = Obj("GraveyardGhostlySkull", typeof(GhostlyAwake));
        Child(skull, "Skull", typeof(Animator));
        Child(skull, "DialogCanvas", typeof(Animator));
        Obj("ScrollInTheStoneParticles", typeof(Animator));
        RandomNoteFromStone scroll = TestScene.Add<RandomNoteFromStone>("GraveyardScrollDiploma");
        // Same layout as the statue test: Up onto the wake tile, Down onto the sleep tile, each
        // tile with a camera activation.
        Collider("FloorCollider2x2", new Vector3(-1, 0, 1), 14).AddComponent<WakeUpGhost>().gameObject.AddComponent<CameraFloorActivation>();
        Collider("FloorCollider2x2", new Vector3(-1, 0, -1), 14).AddComponent<SleepDownGhost>().gameObject.AddComponent<CameraFloorActivation>();
        GameObject.Find("Hero").transform.position = new Vector3(-1, 0, 0);

        TestScene.Tap("Up");
        // 2.1 seconds for the skull to wake, open its dialog and set the scroll's canYouPictIt.
        Host.Run(2.1f);
        Assert.True(skull.transform.Find("Skull").GetComponent<Animator>().GetBool("Awake"));
        Assert.True(skull.transform.Find("DialogCanvas").GetComponent<Animator>().GetBool("On"));
        Assert.True(scroll.canYouPictIt);

        TestScene.Tap("Down");
        // 0.6 seconds for the skull to go back to sleep and close its dialog.
        Host.Run(0.6f);
        Assert.True(skull.transform.Find("Skull").GetComponent<Animator>().GetBool("Sleep"));
        Assert.True(skull.transform.Find("DialogCanvas").GetComponent<Animator>().GetBool("Off"));
        Assert.Null(Host.LastException);
    }
}
