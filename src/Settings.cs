/*
 * Keeps the options menu and the engine's quality settings in step through values stored on
 * GameManager and MusicManager. Each public Change or set method copies one control's value into
 * its stored field, then calls a private method that applies that stored value.
 * LoadAndApplySettings loads saved values, runs the same private methods and writes the values
 * back into the controls; SaveAndExit writes them out. Start fills the resolution list before
 * loading, because SetResolution indexes that list.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour {
	
	public Dropdown resolutionDD;
	public Dropdown textureQuality;
	public Dropdown shadowQuality;
	public Dropdown anisotropicTextures;
	public Dropdown vSync;
	public Dropdown antiAliasing;
	
	public Toggle ButtonSSAO;	

	public Slider SliderSFX;
	public Slider SliderMusic;
	

	
	Resolution[] availableResolutions;

	int i;

	void Start ()
	{

		availableResolutions = Screen.resolutions;

		i = 1;

		// Adds one option per entry of Screen.resolutions, in the same order, so option n
		// describes availableResolutions[n] as long as the dropdown starts with no options of its
		// own. With three resolutions, i runs 1 to 3 and each label comes from index i-1.
		foreach (Resolution reso in availableResolutions) {

			resolutionDD.options.Add (new Dropdown.OptionData (ResolutionAsString (availableResolutions [i-1])));

			resolutionDD.value = i;
			
			i++;
		}

		//Load and apply!

		LoadAndApplySettings ();

	}

	string ResolutionAsString (Resolution reso)
	{

		// A 1920 by 1080 entry gives the label "1920 x 1080".
		return reso.width + " x " + reso.height;

	}
	
	public void ChangeResolutionValue ()
	{

		GameManager.Instance.ResolutionValue = resolutionDD.value;
		
		SetResolution ();
	}
	
	void SetResolution ()
	{
		// The stored dropdown index picks the resolution directly, and the third argument asks for
		// full screen every time.
		Screen.SetResolution (availableResolutions [GameManager.Instance.ResolutionValue].width, availableResolutions [GameManager.Instance.ResolutionValue].height, true);
	}
	
	public void ChangeAnisotropicFiltering ()
	{

	GameManager.Instance.AnisotropicTexturesValue = anisotropicTextures.value;
	
	AnisotropicFilt ();
	}
	
	void AnisotropicFilt()
	{

		if (GameManager.Instance.AnisotropicTexturesValue == 0) {
			
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
			
		} else if (GameManager.Instance.AnisotropicTexturesValue == 1) {
			
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
			
		} else if (GameManager.Instance.AnisotropicTexturesValue == 2) {
			
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
			
		} 
	
	}
	
	public void ChangeAntiAli()
	{

		GameManager.Instance.AntiAliasingValue = antiAliasing.value;
	
		AntiAli ();	
	}
	
	void AntiAli ()
	{
		
		if (GameManager.Instance.AntiAliasingValue == 0) {
			
			// Index 0 to 3 maps to 0, 2, 4 and 8 samples. Any other stored value leaves
			// QualitySettings.antiAliasing as it was, and the other apply methods follow the same
			// rule.
			QualitySettings.antiAliasing = 0;
			
		} else if (GameManager.Instance.AntiAliasingValue == 1) {
			
			QualitySettings.antiAliasing = 2;
			
		} else if (GameManager.Instance.AntiAliasingValue == 2) {
			
			QualitySettings.antiAliasing = 4;
			
		} else if (GameManager.Instance.AntiAliasingValue == 3) {
			
			QualitySettings.antiAliasing = 8;
			
		}
		
	}
	
	public void ChangeVSync ()
	{
		GameManager.Instance.VSyncValue = vSync.value;
		
		VSync ();
	}
	
	void VSync ()
	{

		if (GameManager.Instance.VSyncValue == 0) {
			
			QualitySettings.vSyncCount = 0;
			
		} else if (GameManager.Instance.VSyncValue == 1) {
			
			QualitySettings.vSyncCount = 1;
		}else if (GameManager.Instance.VSyncValue == 2) {
			
			QualitySettings.vSyncCount = 2;
		} 
		
	}
	
	public void ChangeShadowRes ()
	{
		
		GameManager.Instance.ShadowQualityValue = shadowQuality.value;
		
		ShadowRes ();
		
	}
	
	void ShadowRes ()
	{
		if (GameManager.Instance.ShadowQualityValue == 0) {
			
			QualitySettings.shadowResolution = ShadowResolution.Low;
			// A shadow distance of 0 means no shadows are drawn, so index 0 turns them off.
			// Indices 1 to 4 keep a 30-unit distance and only raise the resolution.
			QualitySettings.shadowDistance = 0;
			
			
		} else if (GameManager.Instance.ShadowQualityValue == 1) {
			
			QualitySettings.shadowResolution = ShadowResolution.Low;
			QualitySettings.shadowDistance = 30;
			
			
		} else if (GameManager.Instance.ShadowQualityValue == 2) {
			
			QualitySettings.shadowResolution = ShadowResolution.Medium;
			QualitySettings.shadowDistance = 30;
			
			
		} else if (GameManager.Instance.ShadowQualityValue == 3) {
			
			QualitySettings.shadowResolution = ShadowResolution.High;
			QualitySettings.shadowDistance = 30;
			
			
		} else if (GameManager.Instance.ShadowQualityValue == 4) {
			
			QualitySettings.shadowResolution = ShadowResolution.VeryHigh;
			QualitySettings.shadowDistance = 30;
			
			
		}
	}
	
	public void ChangeTextureResolution ()
	{
		GameManager.Instance.TextureQualityValue = textureQuality.value;
		
		TextureReso ();
	}
	
	void TextureReso ()
	{
		if (GameManager.Instance.TextureQualityValue == 0) {
			
			// masterTextureLimit drops that many top mipmap levels: 1 halves texture width and
			// height, and 3 renders at one eighth.
			QualitySettings.masterTextureLimit = 0;
			
			
		} else if (GameManager.Instance.TextureQualityValue == 1) {
			
			QualitySettings.masterTextureLimit = 1;
			
			
		} else if (GameManager.Instance.TextureQualityValue == 2) {
			
			QualitySettings.masterTextureLimit = 2;
			
			
		} else if (GameManager.Instance.TextureQualityValue == 3) {
			
			QualitySettings.masterTextureLimit = 3;
			
			
		}
	}
	
	public void SetSSAO ()
	{
		
		GameManager.Instance.SSAO = ButtonSSAO.isOn;
		
		ToggleSSAO ();
		
	}
	
	void ToggleSSAO ()
	{
		// Finds the camera by name on each call. If the camera or its ScreenSpaceAmbientOcclusion
		// component is absent, the stored flag is kept but nothing is applied.
		if (GameObject.Find ("Main Camera") != null) {

		if (GameObject.Find ("Main Camera").GetComponent<UnityStandardAssets.ImageEffects.ScreenSpaceAmbientOcclusion> () != null) {

			if (!GameManager.Instance.SSAO) {
			
				GameObject.Find ("Main Camera").GetComponent<UnityStandardAssets.ImageEffects.ScreenSpaceAmbientOcclusion> ().enabled = false;

			} else {

				GameObject.Find ("Main Camera").GetComponent<UnityStandardAssets.ImageEffects.ScreenSpaceAmbientOcclusion> ().enabled = true;

			}

			}

		}
		
	}
	

	

	
	public void setMusicVolume()
	{
		MusicManager.Instance.MASTERMusicVolume = SliderMusic.value;
		
		changeMusicVolume (); 
		
	}
	
	void changeMusicVolume()
	{

		MusicManager.Instance.UpdateMusicVolume ();

		}

	public void setSFXVolume()
	{
		// The value is only stored here. KamikazeAudio and Multiport multiply by MASTERSFXVolume
		// when a sound starts, so the new value takes effect on the next sound, whereas music is
		// pushed at once by changeMusicVolume.
		GameManager.Instance.MASTERSFXVolume = SliderSFX.value;
		
	}
	
	public void LoadAndApplySettings ()
	{

		SaveAndLoad.LoadSettings ();

		// Each setting is applied from the loaded value before its control is set, and
		// RefreshShownValue updates the dropdown's caption to match.
		TextureReso ();
		textureQuality.value = GameManager.Instance.TextureQualityValue;
		textureQuality.RefreshShownValue ();

		ShadowRes ();
		shadowQuality.value = GameManager.Instance.ShadowQualityValue;
		shadowQuality.RefreshShownValue ();

		VSync ();
		vSync.value = GameManager.Instance.VSyncValue;
		vSync.RefreshShownValue ();

		AntiAli ();
		antiAliasing.value = GameManager.Instance.AntiAliasingValue;
		antiAliasing.RefreshShownValue ();

		AnisotropicFilt ();
		anisotropicTextures.value = GameManager.Instance.AnisotropicTexturesValue;
		anisotropicTextures.RefreshShownValue ();

		SetResolution ();
		resolutionDD.value = GameManager.Instance.ResolutionValue;
		resolutionDD.RefreshShownValue ();

		ButtonSSAO.isOn = GameManager.Instance.SSAO;

		SliderMusic.value = MusicManager.Instance.MASTERMusicVolume;
		SliderSFX.value = GameManager.Instance.MASTERSFXVolume;



	}
	
	public void SaveAndExit ()
	{
		SaveAndLoad.SaveSettingsToFile ();
	}
}
