/*
 * Checks that loading Master Level 1, with the painting, note and hat already marked collected in
 * GameManager, marks the level found, plays the painting's find animation, swaps the black mesh
 * for the painting sprite and removes the collected pieces. BuildLevel is the scene builder that
 * TestScene.Reset and each later load call. It creates the managers only once and adds level
 * objects only for Master Level 1, so the flags set while the menu is loaded carry into the level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>A level's start manager removes or restores what GameManager says is already collected.</summary>
public class LevelStartRestoreTests
{
    /// <summary>
    /// Parented with worldPositionStays false, so the new object keeps a local origin under its
    /// parent.
    /// </summary>
    static GameObject Child(string name, Transform parent, params System.Type[] types)
    {
        GameObject go = TestScene.Obj(name, types);
        go.transform.SetParent(parent, false);
        return go;
    }

    static void BuildLevel(string scene)
    {
        // Only the first build creates managers, so the later load of the level reuses the
        // GameManager whose flags the test has already set.
        if (Object.FindObjectOfType<GameManager>() == null)
        {
            TestScene.Managers();
        }
        if (scene != "Master Level 1")
        {
            return;
        }
        Transform art = new GameObject("Art_Painting_Rookie").transform;
        Child("PaintingLights", art, typeof(Animator));
        Child("Paper", art);
        TestScene.Add<MeshRenderer>("Rookie_Black");
        // Starts disabled, so the later check shows that the level's start turns the sprite on.
        TestScene.Add<SpriteRenderer>("Painting_RookieSprite").enabled = false;
        // The note's ribbon carries the self-destruction two levels above the note itself.
        Transform ribbon = TestScene.Add<RibbonSelfDestruction>("Ribbon1").transform;
        Child("RN1", Child("RibbonMesh", ribbon).transform);
        // The hat carries the same self-destruction component as the ribbon, and the test expects
        // both to be gone once their flags are set.
        TestScene.Add<RibbonSelfDestruction>("Item_HatRookie");
        TestScene.Add<ML1Manager>("ML1Manager");
    }

    [Fact]
    public void CollectedPaintingNoteAndHatAreRestoredWhenTheLevelLoads()
    {
        TestScene.Reset("MainMenu", BuildLevel);
        GameManager gm = GameManager.Instance;
        gm.Art01Collected = true;
        gm.RN01Collected = true;
        gm.Hat01Found = true;

        SceneManager.LoadScene("Master Level 1");
        Host.Frame();
        Host.Frame();

        Assert.True(gm.level01found);
        Transform art = GameObject.Find("Art_Painting_Rookie").transform;
        Assert.True(art.FindChild("PaintingLights").GetComponent<Animator>().GetBool("FindPainting"));
        // FindChild also finds inactive children, so a null result means Paper was destroyed
        // rather than hidden.
        Assert.Null(art.FindChild("Paper"));
        Assert.False(GameObject.Find("Rookie_Black").GetComponent<MeshRenderer>().enabled);
        Assert.True(GameObject.Find("Painting_RookieSprite").GetComponent<SpriteRenderer>().enabled);
        Assert.Null(GameObject.Find("Ribbon1"));
        Assert.Null(GameObject.Find("Item_HatRookie"));
        Assert.Null(Host.LastException);
    }
}
