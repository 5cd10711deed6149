/*
 * Tests the splash scene "Calrivel": each test resets into it through BuildSplash and checks the
 * settings files written under Host.DataPath, the screen and quality values applied, and the
 * switch to MainMenu on Start. The second test keeps the data path across Host.Reset, so a fresh
 * load reads the settings the first load saved.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The splash scene loads and saves progress and settings, applies them, and a key opens the menu.</summary>
public class SplashTests
{
    /// <summary>
    /// Scene builder handed to TestScene.Reset and Host.SceneBuilder; it fills only "Calrivel", so
    /// any other scene name loads with nothing added.
    /// </summary>
    static void BuildSplash(string scene)
    {
        if (scene == "Calrivel")
        {
            TestScene.Managers();
            TestScene.Add<Calrivel>("Calrivel");
        }
    }

    [Fact]
    public void WithNoFilesDefaultsAreSavedAndAKeyOpensTheMenu()
    {
        TestScene.Reset("Calrivel", BuildSplash);

        Assert.True(File.Exists(Path.Combine(Host.DataPath, "StatusInsane.sf")));
        Assert.True(File.Exists(Path.Combine(Host.DataPath, "InsaneSettings.sf")));
        // With no settings file, the default ResolutionValue indexes Screen.resolutions, and the
        // width found there must be the one applied.
        Assert.Equal(Screen.resolutions[GameManager.Instance.ResolutionValue].width, Screen.width);

        Host.Press("Start");
        Host.Frame();
        Host.Frame();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.NotNull(GameManager.Instance);
    }

    [Fact]
    public void SavedSettingsAreApplied()
    {
        TestScene.Reset("Calrivel", BuildSplash);
        GameManager.Instance.AntiAliasingValue = 3;
        GameManager.Instance.ShadowQualityValue = 4;
        GameManager.Instance.ResolutionValue = 0;
        SaveAndLoad.SaveSettingsToFile();
        string saved = Host.DataPath;

        // Host.Reset clears host state, so the saved data path is put back; without it the reload
        // would not find the settings file written above.
        Host.Reset();
        Host.DataPath = saved;
        Host.Scenes = TestScene.BuildList;
        Host.SceneBuilder = BuildSplash;
        SceneManager.LoadScene("Calrivel");
        Host.Frame();
        Host.Frame();

        // The stored values 3 and 4 are expected to come out as 8x antialiasing, VeryHigh shadow
        // resolution and a shadow distance of 30.
        Assert.Equal(8, QualitySettings.antiAliasing);
        Assert.Equal(ShadowResolution.VeryHigh, QualitySettings.shadowResolution);
        Assert.Equal(30f, QualitySettings.shadowDistance);
        Assert.Equal(Screen.resolutions[0].width, Screen.width);

        // Settings saved on a display that listed more resolutions than this one.
        GameManager.Instance.ResolutionValue = Screen.resolutions.Length;
        SaveAndLoad.SaveSettingsToFile();
        SceneManager.LoadScene("Calrivel");
        Host.Frame();
        Host.Frame();
        // ResolutionValue equal to Length is one past the last valid index, and the test expects
        // the last resolution to be used with no exception.
        Assert.Equal(Screen.resolutions[Screen.resolutions.Length - 1].width, Screen.width);
        Assert.Null(Host.LastException);
    }
}
