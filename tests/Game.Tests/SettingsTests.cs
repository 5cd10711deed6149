/*
 * Checks the options screen end to end. The first test writes setting indices with
 * SaveAndLoad.SaveSettingsToFile and opens Options from the main menu. Its dropdowns, toggle and
 * sliders must then show the saved values, while Screen and QualitySettings reflect them. The
 * second test drives each control's change handler and checks both the index GameManager stores
 * and the engine value it maps to. It then saves with SaveAndExit, overwrites the fields and
 * reloads them with SaveAndLoad.LoadSettings. Build supplies each scene's objects and wires the
 * Settings component's control fields by hand.
 */
using System;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

/// <summary>The options screen applies the saved settings, each control changes GameManager and the engine, the file keeps them.</summary>
public class SettingsTests
{
    static void Build(string scene)
    {
        // Calrivel only creates the managers. MainMenu holds the camera with the SSAO effect that
        // SetSSAO switches, plus the menu's own EventSystem and ESC handler, which are expected to
        // be off while Options is open.
        if (scene == "Calrivel")
        {
            TestScene.Managers();
        }
        else if (scene == "MainMenu")
        {
            TestScene.Obj("Main Camera", typeof(Camera), typeof(ScreenSpaceAmbientOcclusion)).tag = "MainCamera";
            TestScene.Obj("EventSystemMainMenu", typeof(EventSystem), typeof(StandaloneInputModule));
            TestScene.Obj("SceneLoaderForMenu", typeof(MenuSceneLoader), typeof(ESCToQuit));
        }
        else if (scene == "Options")
        {
            TestScene.Obj("EventSystemOptions", typeof(EventSystem), typeof(StandaloneInputModule));
            // Each Settings field points at its own newly added control, so reading
            // settings.X.value in the tests reads what Settings itself wrote.
            Settings settings = TestScene.Add<Settings>("Settings");
            settings.resolutionDD = TestScene.Add<Dropdown>("Resolution");
            settings.textureQuality = TestScene.Add<Dropdown>("Textures");
            settings.shadowQuality = TestScene.Add<Dropdown>("Shadows");
            settings.anisotropicTextures = TestScene.Add<Dropdown>("Anisotropic");
            settings.vSync = TestScene.Add<Dropdown>("VSync");
            settings.antiAliasing = TestScene.Add<Dropdown>("AntiAliasing");
            settings.ButtonSSAO = TestScene.Add<Toggle>("SSAO");
            settings.SliderSFX = TestScene.Add<Slider>("SFX");
            settings.SliderMusic = TestScene.Add<Slider>("Music");
        }
    }

    /// <summary>The menu's Options button: after its half second of wall-clock time the Options scene is added.</summary>
    static Settings OpenOptions()
    {
        SceneManager.LoadScene("MainMenu");
        // Two frames let the main menu's objects start before Options() is called.
        Host.Frame();
        Host.Frame();
        GameObject.Find("SceneLoaderForMenu").GetComponent<MenuSceneLoader>().Options();
        // The Options button waits in real time, not game time. So the loop polls against DateTime
        // with a 3-second cap and short sleeps rather than advancing the host clock. If Settings
        // never appears, the Find below returns null and the test errors there.
        DateTime end = DateTime.Now.AddSeconds(3);
        while (GameObject.Find("Settings") == null && DateTime.Now < end)
        {
            Host.Frame();
            Thread.Sleep(5);
        }
        // One more frame after Settings appears lets its start-up, which applies the saved values,
        // run before the asserts.
        Host.Frame();
        return GameObject.Find("Settings").GetComponent<Settings>();
    }

    [Fact]
    public void TheOptionsScreenListsTheResolutionsAndAppliesTheSavedSettings()
    {
        TestScene.Reset("Calrivel", Build);
        GameManager gm = GameManager.Instance;
        // These indices are written to the file, and then ResolutionValue and MASTERSFXVolume are
        // changed in memory. The asserts expect the file's 0 and 0.4 on screen, so opening Options
        // must read the file rather than the live fields.
        gm.ResolutionValue = 0;
        gm.TextureQualityValue = 2;
        gm.ShadowQualityValue = 0;
        gm.AnisotropicTexturesValue = 2;
        gm.VSyncValue = 2;
        gm.AntiAliasingValue = 1;
        gm.SSAO = true;
        gm.MASTERSFXVolume = 0.4f;
        MusicManager.Instance.MASTERMusicVolume = 0.6f;
        SaveAndLoad.SaveSettingsToFile();
        gm.ResolutionValue = 1;
        gm.MASTERSFXVolume = 1f;

        Settings settings = OpenOptions();
        // While Options is open, the menu's ESCToQuit and EventSystem are expected off, which
        // leaves input to the options scene's own EventSystem.
        Assert.False(GameObject.Find("SceneLoaderForMenu").GetComponent<ESCToQuit>().enabled);
        Assert.False(GameObject.Find("EventSystemMainMenu").GetComponent<EventSystem>().enabled);

        // Resolution index 0 selects the first of the three listed sizes, so Screen.width becomes
        // 1280.
        Assert.Equal(new[] { "1280 x 720", "1920 x 1080", "2560 x 1440" }, settings.resolutionDD.options.ConvertAll(o => o.text).ToArray());
        Assert.Equal(0, settings.resolutionDD.value);
        Assert.Equal(1280, Screen.width);
        // Expected engine values traced from the stored indices: texture 2 gives
        // masterTextureLimit 2, shadow 0 gives shadowDistance 0, anisotropic 2 gives ForceEnable,
        // vSync 2 gives vSyncCount 2, and anti-aliasing 1 gives 2 samples.
        Assert.Equal(2, QualitySettings.masterTextureLimit);
        Assert.Equal(0f, QualitySettings.shadowDistance);
        Assert.Equal(AnisotropicFiltering.ForceEnable, QualitySettings.anisotropicFiltering);
        Assert.Equal(2, QualitySettings.vSyncCount);
        Assert.Equal(2, QualitySettings.antiAliasing);
        Assert.Equal(new[] { 2, 0, 2, 2, 1 }, new[] { settings.textureQuality.value, settings.shadowQuality.value,
            settings.anisotropicTextures.value, settings.vSync.value, settings.antiAliasing.value });
        Assert.True(settings.ButtonSSAO.isOn);
        Assert.Equal(0.4f, settings.SliderSFX.value);
        Assert.Equal(0.6f, settings.SliderMusic.value);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void EachControlStoresItsIndexAppliesItsEngineValueAndTheFileKeepsThem()
    {
        TestScene.Reset("Calrivel", Build);
        Settings settings = OpenOptions();
        GameManager gm = GameManager.Instance;

        // What the controls' change events call, each after the player's choice.
        settings.resolutionDD.value = 2;
        // Each handler reads the value already on its control, so the value is assigned before the
        // call.
        settings.ChangeResolutionValue();
        settings.textureQuality.value = 1;
        settings.ChangeTextureResolution();
        settings.shadowQuality.value = 3;
        settings.ChangeShadowRes();
        settings.anisotropicTextures.value = 0;
        settings.ChangeAnisotropicFiltering();
        settings.vSync.value = 0;
        settings.ChangeVSync();
        settings.antiAliasing.value = 2;
        settings.ChangeAntiAli();
        settings.ButtonSSAO.isOn = false;
        settings.SetSSAO();
        settings.SliderSFX.value = 0.25f;
        settings.setSFXVolume();
        settings.SliderMusic.value = 0.5f;
        settings.setMusicVolume();

        // The indices are stored unchanged, and the engine values follow from them: resolution 2
        // gives 2560 x 1440, texture 1 gives limit 1, shadow 3 gives High resolution with distance
        // 30, anisotropic 0 gives Disable, vSync 0 gives count 0, and anti-aliasing 2 gives 4
        // samples.
        Assert.Equal(new[] { 2, 1, 3, 0, 0, 2 }, new[] { gm.ResolutionValue, gm.TextureQualityValue, gm.ShadowQualityValue,
            gm.AnisotropicTexturesValue, gm.VSyncValue, gm.AntiAliasingValue });
        Assert.Equal(2560, Screen.width);
        Assert.Equal(1440, Screen.height);
        Assert.Equal(1, QualitySettings.masterTextureLimit);
        Assert.Equal(ShadowResolution.High, QualitySettings.shadowResolution);
        Assert.Equal(30f, QualitySettings.shadowDistance);
        Assert.Equal(AnisotropicFiltering.Disable, QualitySettings.anisotropicFiltering);
        Assert.Equal(0, QualitySettings.vSyncCount);
        Assert.Equal(4, QualitySettings.antiAliasing);
        Assert.False(gm.SSAO);
        // Turning SSAO off clears both GameManager.SSAO and the effect component on the main
        // camera.
        Assert.False(Camera.main.GetComponent<ScreenSpaceAmbientOcclusion>().enabled);
        Assert.Equal(0.25f, gm.MASTERSFXVolume);
        // The music volume is checked on the live MusicManager source, while the SFX volume is
        // only checked in GameManager.
        Assert.Equal(0.5f, MusicManager.Instance.Source.volume);

        // After SaveAndExit every checked field is overwritten with a different value, so the
        // reload must restore 2, 1, 3, false, 0.25 and 0.5 from the file for the asserts to pass.
        settings.SaveAndExit();
        gm.ResolutionValue = gm.TextureQualityValue = gm.ShadowQualityValue = 0;
        gm.SSAO = true;
        gm.MASTERSFXVolume = MusicManager.Instance.MASTERMusicVolume = 1f;
        SaveAndLoad.LoadSettings();
        Assert.Equal(new[] { 2, 1, 3 }, new[] { gm.ResolutionValue, gm.TextureQualityValue, gm.ShadowQualityValue });
        Assert.False(gm.SSAO);
        Assert.Equal(0.25f, gm.MASTERSFXVolume);
        Assert.Equal(0.5f, MusicManager.Instance.MASTERMusicVolume);
    }
}
