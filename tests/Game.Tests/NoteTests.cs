/*
 * Builds a level with a hero, floor tiles, a camera listener and UI, places notes, hats and items
 * as RandomNote boxes, and walks the hero onto them with Up. Each test follows the same path: the
 * camera gains CameraInputListenerPaper and its own listener turns off, and the note is parented
 * to the camera and eased to showcasePosition. Skip sets the collected flag in GameManager and
 * restores the listener, and about a second later the note object is gone. Other tests cover hats
 * and their achievements, inventory items, the blueprint half that waits for FixedRandomNote11's
 * animation events, and the Graveyard scroll read from a stone.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Notes, hats and items: picked up, read at the camera, kept in GameManager; Skip gives control back.</summary>
public class NoteTests
{
    /// <summary>
    /// Flat 1×0.1×1 collider boxes. Callers choose the layer and resize the box when they need
    /// another shape.
    /// </summary>
    static GameObject Box(string name, Vector3 position, int layer)
    {
        GameObject go = TestScene.Obj(name, typeof(BoxCollider));
        go.transform.position = position;
        go.GetComponent<BoxCollider>().size = new Vector3(1f, 0.1f, 1f);
        go.layer = layer;
        return go;
    }

    /// <summary>A level with its camera listener, the hero on a tile at z 0 and a tile at z 1.</summary>
    static void Level(System.Type listener)
    {
        TestScene.Managers();
        Object.FindObjectOfType<SoundManager2D>().Paper = new AudioClip();
        TestScene.Obj("UI_Canvas", typeof(Animator));
        // ArtDiscovery sits under UI_Canvas, and the tests read its NoteCollected and HatCollected
        // triggers.
        TestScene.Add<Animator>("ArtDiscovery").transform.SetParent(GameObject.Find("UI_Canvas").transform);
        TestScene.Add<Image>("CloseHint");
        TestScene.Obj("HatchBottom");
        TestScene.Obj("ArrowMarkMesh");
        Transform layer = new GameObject("Layer1").transform;
        GameObject cam = TestScene.Obj("Main Camera", typeof(Camera), listener);
        cam.tag = "MainCamera";
        cam.transform.SetParent(layer);

        GameObject hero = TestScene.Obj("Hero", typeof(BoxCollider), typeof(ParticleEmitter), typeof(AudioSource), typeof(HeroMeshRotator), typeof(HeroFog), typeof(Spinner));
        hero.GetComponent<BoxCollider>().size = new Vector3(0.5f, 2f, 0.5f);
        hero.layer = 8;
        hero.transform.SetParent(layer);
        hero.GetComponent<HeroFog>().Source = hero.GetComponent<AudioSource>();
        hero.GetComponent<Spinner>().Use = new AnimationClip();
        HeroAnimationController animation = hero.AddComponent<HeroAnimationController>();
        // Walk is filled in here as well, since these tests make the hero walk onto the note.
        animation.Idle = animation.Idle2 = animation.Idle3 = animation.Idle4 = animation.Walk = animation.Bed = new AnimationClip();
        TestScene.Add<Animation>("HeroMesh").transform.SetParent(hero.transform, false);
        // Tiles at z 0 and z 1; BuildLevel adds a third at z 2.
        Box("FloorCollider2x2", Vector3.zero, 14);
        Box("FloorCollider2x2", new Vector3(0f, 0f, 1f), 14);
    }

    /// <summary>A note, hat or item at z, with the child that the paper view hides on close.</summary>
    static RandomNote Note(string name, int number, float z)
    {
        // Numbers above 99 get an ItemObject child with an Item under it; lower numbers get a
        // Paper child.
        string shown = number > 99 ? "ItemObject" : "Paper";
        GameObject note = Box(name, new Vector3(0f, 0.5f, z), 0);
        note.GetComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
        GameObject paper = TestScene.Obj(shown, typeof(Animator));
        paper.tag = "Respawn";
        paper.transform.SetParent(note.transform);
        if (number > 99)
        {
            Transform item = new GameObject("Item").transform;
            item.SetParent(paper.transform);
            // FinalPos (0, 0.2, 0) is the local position the hat test waits for the Item to reach.
            item.gameObject.AddComponent<FinalItemPosition>().FinalPos = new Vector3(0f, 0.2f, 0f);
        }
        RandomNote rn = note.AddComponent<RandomNote>();
        rn.NoteNumber = number;
        // The camera-local spot the note eases to; the first test checks it to within 0.01.
        rn.showcasePosition = new Vector3(0f, 0f, 1.5f);
        return rn;
    }

    static void BuildLevel(string scene)
    {
        Level(typeof(CameraInputListener));
        Box("FloorCollider2x2", new Vector3(0f, 0f, 2f), 14);
        TestScene.Add<Animator>("Helmet");
        TestScene.Add<Image>("RookieCapText").enabled = false;
        TestScene.Add<Text>("HatName");
        TestScene.Add<Animator>("InventoryItem");
    }

    [Fact]
    public void WalkingOntoANoteShowsItAtTheCameraAndSkipKeepsItSavesAndGivesControlBack()
    {
        // RN03 sits on the z 1 tile, one step ahead of the hero, so a single Up reaches it.
        TestScene.Reset("Master Level 1", scene => { BuildLevel(scene); Note("RN03", 3, 1f); });
        GameObject cam = Camera.main.gameObject;
        GameObject note = GameObject.Find("RN03");

        TestScene.Tap("Up");
        Assert.True(TestScene.RunUntil(() => cam.GetComponent<CameraInputListenerPaper>() != null, 2f));
        Assert.False(cam.GetComponent<CameraInputListener>().enabled);
        Assert.Same(cam.transform, note.transform.parent);
        // While shown, the paper is moved to layer 19.
        Assert.Equal(19, GameObject.Find("Paper").layer);
        Host.Run(2f);
        Assert.Contains("NoteCollected", GameObject.Find("ArtDiscovery").GetComponent<Animator>().Triggers);
        Assert.True(GameObject.Find("CloseHint").GetComponent<Image>().enabled);
        Assert.True(Vector3.Distance(note.transform.localPosition, new Vector3(0f, 0f, 1.5f)) < 0.01f);

        TestScene.Tap("Skip");
        Assert.True(GameManager.Instance.RN03Collected);
        Assert.False(GameObject.Find("Paper").GetComponent<Animator>().GetBool("ShowItem"));
        Assert.Null(cam.GetComponent<CameraInputListenerPaper>());
        Assert.True(cam.GetComponent<CameraInputListener>().enabled);
        // The note is destroyed about a second after Skip, not at once.
        Host.Run(1.1f);
        Assert.Null(GameObject.Find("RN03"));

        // The find was saved.
        GameManager.Instance.RN03Collected = false;
        SaveAndLoad.LoadGame();
        Assert.True(GameManager.Instance.RN03Collected);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void AHatIsWornAloneAndCompletesTheHatSetAndAnItemGoesToTheInventory()
    {
        TestScene.Reset("Master Level 1", scene => { BuildLevel(scene); Note("Hat_Rookie", 101, 1f); Note("Item_Key", 201, 2f); });
        GameManager game = GameManager.Instance;
        // Hats 02 to 08 are already found, so Hat01 completes the set and FUNNY_HAT_HOARDER. With
        // STALKER and HIPSTER also set, CONTROL_FREAK is expected to follow.
        game.Hat02Found = game.Hat03Found = game.Hat04Found = game.Hat05Found = game.Hat06Found = game.Hat07Found = game.Hat08Found = true;
        // WearingHat05 starts true to show that the new hat replaces the hat being worn.
        game.WearingHat05 = true;
        game.STALKER = game.HIPSTER = true;
        GameObject cam = Camera.main.gameObject;
        Animator helmet = GameObject.Find("Helmet").GetComponent<Animator>();

        TestScene.Tap("Up");
        Assert.True(TestScene.RunUntil(() => cam.GetComponent<CameraInputListenerPaper>() != null, 2f));
        Host.Run(2f);
        Assert.True(GameObject.Find("RookieCapText").GetComponent<Image>().enabled);
        Assert.Contains("HatCollected", GameObject.Find("ArtDiscovery").GetComponent<Animator>().Triggers);
        Assert.True(Vector3.Distance(GameObject.Find("Item").transform.localPosition, new Vector3(0f, 0.2f, 0f)) < 0.01f);
        TestScene.Tap("Skip");
        Assert.True(game.Hat01Found && game.WearingHat01);
        Assert.False(game.WearingHat05);
        Assert.True(helmet.GetBool("Helm07"));
        Assert.True(game.FUNNY_HAT_HOARDER);
        Assert.True(game.CONTROL_FREAK);
        Assert.True(cam.GetComponent<CameraInputListener>().enabled);
        // Waits for the hat object to go before walking on to the key at z 2.
        Host.Run(1.1f);

        TestScene.Tap("Up");
        Assert.True(TestScene.RunUntil(() => cam.GetComponent<CameraInputListenerPaper>() != null, 2f));
        Host.Frame();
        // HatName shows the item's text while it is open and is emptied by Skip.
        Assert.Equal("Generic\nGolden Key", GameObject.Find("HatName").GetComponent<Text>().text);
        TestScene.Tap("Skip");
        Assert.True(game.Item_KeyPickedUp);
        Assert.True(GameObject.Find("InventoryItem").GetComponent<Animator>().GetBool("Key"));
        Assert.Equal(string.Empty, GameObject.Find("HatName").GetComponent<Text>().text);
        Assert.True(cam.GetComponent<CameraInputListener>().enabled);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void TheSecondBlueprintHalfWaitsForTheFixedNotesAnimationEventsBeforeSkipClosesIt()
    {
        TestScene.Reset("Master Level 1", scene =>
        {
            BuildLevel(scene);
            Note("RN061", 61, 1f);
            Note("RandomNoteFixed", 63, 5f);
            TestScene.Obj("UI_BlueprintFix", typeof(Animator), typeof(FixedRandomNote11));
        });
        GameManager game = GameManager.Instance;
        // Every listed note, including the other half RN062, is marked collected before RN061 is
        // read.
        foreach (string flag in new[] { "RN01", "RN02", "RN03", "RN04", "RN05", "RN062", "RN07", "RN08", "RN09", "RN10", "RN11", "RN12", "RN13", "RN14", "RN15" })
        {
            typeof(GameManager).GetField(flag + "Collected").SetValue(game, true);
        }
        SoundManager.Instance.Tepa = new AudioClip();
        GameObject cam = Camera.main.gameObject;

        TestScene.Tap("Up");
        Assert.True(TestScene.RunUntil(() => cam.GetComponent<CameraInputListenerPaper>() != null, 2f));
        Host.Frame();
        // This Skip does not close the view. It sets RN061Collected, starts the BlueprintFix
        // trigger, hides the close hint and disables the paper listener.
        TestScene.Tap("Skip");
        Assert.True(game.RN061Collected);
        Assert.Contains("BlueprintFix", GameObject.Find("UI_BlueprintFix").GetComponent<Animator>().Triggers);
        Assert.False(GameObject.Find("CloseHint").GetComponent<Image>().enabled);
        Assert.True(cam.GetComponent<CameraInputListenerPaper>().IsDisabled);
        Host.Run(1.1f);
        Assert.Null(GameObject.Find("RN061"));
        // While the paper listener is disabled, Skip leaves it in place.
        TestScene.Tap("Skip");
        Assert.NotNull(cam.GetComponent<CameraInputListenerPaper>());

        // The fix animation's events: the taped note comes to the camera, then Skip is read again.
        FixedRandomNote11 fix = GameObject.Find("UI_BlueprintFix").GetComponent<FixedRandomNote11>();
        // The events are called directly, in their animation order: ActivateStuff brings
        // RandomNoteFixed to the camera, TepaSounds plays Tepa, and ActivateStuff2 shows the close
        // hint again.
        fix.ActivateStuff();
        GameObject fixedNote = GameObject.Find("RandomNoteFixed");
        Assert.Same(cam.transform, fixedNote.transform.parent);
        fix.TepaSounds();
        Assert.Same(SoundManager.Instance.Tepa, SoundManager.Instance.Source.LastOneShot);
        fix.ActivateStuff2();
        Assert.True(GameObject.Find("CloseHint").GetComponent<Image>().enabled);
        // STALKER stays false until the fixed note is closed with Skip.
        Assert.False(game.STALKER);

        TestScene.Tap("Skip");
        Assert.False(fixedNote.transform.Find("Paper").GetComponent<Animator>().GetBool("ShowItem"));
        Assert.True(game.STALKER);
        Assert.Null(cam.GetComponent<CameraInputListenerPaper>());
        Assert.True(cam.GetComponent<CameraInputListener>().enabled);
        Host.Run(1.1f);
        Assert.Null(GameObject.Find("RandomNoteFixed"));
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void InTheGraveyardTheScrollFromTheStoneIsReadAndSkipGivesTheFreeCameraBack()
    {
        TestScene.Reset("Graveyard", scene =>
        {
            Level(typeof(CameraInputListenerFree));
            // RandomNoteFromStone takes a camera without the plain listener to carry the scrolling one.
            Camera.main.gameObject.AddComponent<CameraInputListenerScrolling>().enabled = false;
            Box("GraveyardScrollInTheStone", new Vector3(0f, 0f, 2f), 15);
            TestScene.Add<Animator>("GraveyardScroll");
            TestScene.Add<Animator>("DialogCanvas").transform.SetParent(new GameObject("GraveyardGhostlySkull").transform);
            GameObject diploma = new GameObject("GraveyardScrollDiploma");
            GameObject paper = TestScene.Obj("Paper", typeof(Animator));
            paper.tag = "Respawn";
            paper.transform.SetParent(diploma.transform);
            RandomNoteFromStone scroll = diploma.AddComponent<RandomNoteFromStone>();
            // Number 10 is why RN10Collected is the flag checked after reading.
            scroll.NoteNumber = 10;
            scroll.canYouPictIt = true;
        });
        GameObject cam = Camera.main.gameObject;
        GameObject diploma = GameObject.Find("GraveyardScrollDiploma");

        // From the tile before it, Up reaches over to the stone.
        TestScene.Tap("Up");
        // The first Up walks onto the z 1 tile. Once HeroMovement is gone, the second Up reads the
        // stone at z 2.
        Assert.True(TestScene.RunUntil(() => GameObject.Find("Hero").GetComponent<HeroMovement>() == null, 2f));
        TestScene.Tap("Up");
        Assert.Null(Host.LastException);
        Assert.True(GameManager.Instance.RN10Collected);
        Assert.True(GameObject.Find("GraveyardScroll").GetComponent<Animator>().GetBool("GraveyardScrollOpen"));
        Assert.False(cam.GetComponent<CameraInputListenerFree>().enabled);
        Assert.NotNull(cam.GetComponent<CameraInputListenerPaper>());
        Host.Run(2f);
        // The diploma ends at (−0.2, 0.02, 0.5) in camera space, a spot the test never assigns.
        Assert.True(Vector3.Distance(diploma.transform.localPosition, new Vector3(-0.2f, 0.02f, 0.5f)) < 0.01f);

        TestScene.Tap("Skip");
        Assert.False(GameObject.Find("Paper").GetComponent<Animator>().GetBool("ShowItem"));
        Assert.Null(cam.GetComponent<CameraInputListenerPaper>());
        // Skip re-enables the free listener that reading the scroll had turned off.
        Assert.True(cam.GetComponent<CameraInputListenerFree>().enabled);
        Host.Run(1.1f);
        Assert.Null(GameObject.Find("GraveyardScrollDiploma"));
        Assert.Null(Host.LastException);
    }
}
