/*
 * Builds the dressing room with eight hat buttons and drives HatManager directly. It checks which
 * hats are offered, previewed and worn, and that the worn one is kept after leaving. Before the
 * scene starts, GameManager has hats 02 and 05 found and hat 05 worn. Buttons holds the button
 * names in hat order. ButtonBase turns a 1-based hat number into that button's ButtonBase child,
 * where the Icon and ButtonTitle are checked.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The dressing room: found hats are offered, the chosen one is worn alone, and the exit leads back to the Gallery.</summary>
public class DressingRoomTests
{
    static readonly string[] Buttons = { "Button_HEAD_01_RookieHat", "Button_HEAD_02_Glasses", "Button_HEAD_03_TV",
        "Button_HEAD_04_HardHat", "Button_HEAD_05_WoodenHelmet", "Button_HEAD_06_TinFoilHat",
        "Button_HEAD_07_VisionaryHat", "Button_HEAD_08_ScytheMask" };

    static void Build(string scene)
    {
        // Only the DressingRoom scene is built; the Gallery it leads to gets nothing.
        if (scene != "DressingRoom")
        {
            return;
        }
        TestScene.Managers();
        // Set on the component itself: the managers' Instance getters are for after Awake.
        GameManager game = Object.FindObjectOfType<GameManager>();
        game.Hat02Found = game.Hat05Found = true;
        game.WearingHat05 = true;
        // The checkpoint is set so the test can see entering the room forget it.
        game.CheckpointIsChecked = true;
        TestScene.Obj("UI_Canvas", typeof(Animator)).GetComponent<Animator>().SetBool("FadeBlack", true);
        TestScene.Obj("EventSystem", typeof(EventSystem));
        // A plain object the room is expected to remove on entry.
        TestScene.Obj("not_cool_hat");
        TestScene.Add<Animator>("Helmet");
        HatManager hats = TestScene.Add<HatManager>("HatManager");
        GameObject[] buttons = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            buttons[i] = new GameObject(Buttons[i]);
            Transform buttonBase = new GameObject("ButtonBase").transform;
            buttonBase.SetParent(buttons[i].transform);
            TestScene.Add<Image>("Icon").transform.SetParent(buttonBase);
            // Each button gets a ButtonBase holding an Icon image and a ButtonTitle, the children
            // the test inspects.
            new GameObject("ButtonTitle").transform.SetParent(buttonBase);
        }
        hats.button01 = buttons[0]; hats.button02 = buttons[1]; hats.button03 = buttons[2]; hats.button04 = buttons[3];
        hats.button05 = buttons[4]; hats.button06 = buttons[5]; hats.button07 = buttons[6]; hats.button08 = buttons[7];
        hats.buttonNon = new GameObject("Button_HEAD_None");
        hats.IconX = new Sprite();
        GameObject cam = TestScene.Obj("Main Camera", typeof(Camera), typeof(DressingRoomCamera));
        cam.tag = "MainCamera";
    }

    static Transform ButtonBase(int hat)
    {
        // Hat numbers start at 1, so hat 2 reads Buttons[1], Button_HEAD_02_Glasses.
        return GameObject.Find(Buttons[hat - 1]).transform.Find("ButtonBase");
    }

    [Fact]
    public void OnlyFoundHatsAreOfferedAndTheChosenOneIsWornAloneThenTheExitGoesToTheGallery()
    {
        TestScene.Reset("DressingRoom", Build);
        GameManager game = GameManager.Instance;
        HatManager hats = GameObject.Find("HatManager").GetComponent<HatManager>();
        Animator helmet = GameObject.Find("Helmet").GetComponent<Animator>();

        // Entering: the achievement, the uncool hat gone, the fade cleared, the checkpoint forgotten.
        Assert.True(game.DISCO_TIME);
        Assert.Null(GameObject.Find("not_cool_hat"));
        Assert.False(GameObject.Find("UI_Canvas").GetComponent<Animator>().GetBool("FadeBlack"));
        Assert.False(game.CheckpointIsChecked);

        // Unfound hats are crossed out and untitled; the worn hat's button is selected.
        Assert.Same(hats.IconX, ButtonBase(1).Find("Icon").GetComponent<Image>().sprite);
        Assert.False(ButtonBase(1).Find("ButtonTitle").gameObject.activeSelf);
        Assert.NotSame(hats.IconX, ButtonBase(2).Find("Icon").GetComponent<Image>().sprite);
        Assert.True(ButtonBase(2).Find("ButtonTitle").gameObject.activeSelf);
        // The button of the worn hat, 05, starts selected.
        Assert.Same(hats.button05, EventSystem.current.currentSelectedGameObject);

        // Browsing previews: a locked hat shows none, a found one its own look.
        hats.ChangeHatTo01();
        // Previewing a locked hat shows no helmet.
        Assert.True(helmet.GetBool("HelmNone"));
        hats.ChangeHatTo02();
        Assert.True(helmet.GetBool("Helm02"));
        Assert.False(helmet.GetBool("HelmNone"));

        // Choosing a locked hat changes nothing; choosing a found one wears it alone.
        hats.WearHat01();
        // Wearing a locked hat leaves hat 05 on and hat 01 off.
        Assert.True(game.WearingHat05);
        Assert.False(game.WearingHat01);
        hats.WearHat02();
        // After WearHat02 and WearTheHatYouAreWearing, hat 02 is the only one worn and the helmet
        // shows it.
        hats.WearTheHatYouAreWearing();
        Assert.True(game.WearingHat02);
        Assert.False(game.WearingHat05);
        Assert.True(helmet.GetBool("Helm02"));
        Assert.False(helmet.GetBool("Helm01"));
        hats.SelectedButton();
        // SelectedButton moves the selection to the button of the hat now worn.
        Assert.Same(hats.button02, EventSystem.current.currentSelectedGameObject);

        hats.ExitTheDressingRoom();
        Assert.True(TemporaryManager.Instance.DressingRoom);
        // Leaving sets TemporaryManager's DressingRoom flag, mutes the music source, fades to
        // black and loads the Gallery within 2 seconds.
        Assert.Equal(0f, MusicManager.Instance.GetComponent<AudioSource>().volume);
        Assert.True(GameObject.Find("UI_Canvas").GetComponent<Animator>().GetBool("FadeBlack"));
        Assert.True(TestScene.RunUntil(() => SceneManager.GetActiveScene().name == "Gallery", 2f));
        Assert.Null(Host.LastException);
        // The worn hat survives the load into the Gallery.
        Assert.True(GameManager.Instance.WearingHat02);
    }
}
