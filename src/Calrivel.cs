/*
 * Startup scene script: it loads the saved game, writes it back, loads settings and applies them
 * to Unity's screen and quality settings. After that, any key press loads the MainMenu scene.
 * SetQuality turns each small index stored on GameManager into the matching QualitySettings value.
 */
using UnityEngine;

public class Calrivel : MonoBehaviour {
	void Start () {
		// The load runs before the save, so the save writes out the state that was just loaded.
		SaveAndLoad.LoadGame();
		SaveAndLoad.SaveGame();
		// Settings have to be loaded before SetQuality reads them from GameManager.
		SaveAndLoad.LoadSettings();

		SetQuality();
	}
	
	// Update is called once per frame
	void Update ()
	{	
		if(Input.anyKey){
			Application.LoadLevel("MainMenu");

		}
	
	}
	 void SetQuality () {
		// ResolutionValue is used as an index into Screen.resolutions, so it must lie within that
		// array; the game always runs full screen.
		Screen.SetResolution(Screen.resolutions[GameManager.Instance.ResolutionValue].width, Screen.resolutions[GameManager.Instance.ResolutionValue].height, true);
	
		// In each chain below, a value outside the listed indices leaves that Unity setting as it
		// was.
		if(GameManager.Instance.AnisotropicTexturesValue==0) QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
		else if(GameManager.Instance.AnisotropicTexturesValue==1) QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
		else if(GameManager.Instance.AnisotropicTexturesValue==2) QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
		
		// The index picks an MSAA sample count, for example 2 gives 4x and 3 gives 8x.
		if(GameManager.Instance.AntiAliasingValue==0) QualitySettings.antiAliasing = 0;
		else if(GameManager.Instance.AntiAliasingValue==1) QualitySettings.antiAliasing = 2;
		else if(GameManager.Instance.AntiAliasingValue==2) QualitySettings.antiAliasing = 4;
		else if(GameManager.Instance.AntiAliasingValue==3) QualitySettings.antiAliasing = 8;
		
		if(GameManager.Instance.VSyncValue==0) QualitySettings.vSyncCount = 0;
		else if(GameManager.Instance.VSyncValue==1) QualitySettings.vSyncCount = 1;
		else if(GameManager.Instance.VSyncValue==2) QualitySettings.vSyncCount = 2;
		
		// Level 0 keeps Low resolution but sets the shadow distance to 0. Levels 1 to 4 use a
		// distance of 30 and raise the resolution from Low to VeryHigh.
		if(GameManager.Instance.ShadowQualityValue==0) {
			QualitySettings.shadowResolution = ShadowResolution.Low;
			QualitySettings.shadowDistance = 0;
		}
		else if(GameManager.Instance.ShadowQualityValue==1) {
			QualitySettings.shadowResolution = ShadowResolution.Low;
			QualitySettings.shadowDistance = 30;
		}
		else if(GameManager.Instance.ShadowQualityValue==2) {
			QualitySettings.shadowResolution = ShadowResolution.Medium;
			QualitySettings.shadowDistance = 30;
		}
		else if(GameManager.Instance.ShadowQualityValue==3) {
			QualitySettings.shadowResolution = ShadowResolution.High;
			QualitySettings.shadowDistance = 30;
		}
		else if(GameManager.Instance.ShadowQualityValue==4) {
			QualitySettings.shadowResolution = ShadowResolution.VeryHigh;
			QualitySettings.shadowDistance = 30;
		}
		
		// The index is passed on as masterTextureLimit, so each step skips one more mip level (0
		// is full resolution).
		if(GameManager.Instance.TextureQualityValue==0) QualitySettings.masterTextureLimit = 0;
		else if(GameManager.Instance.TextureQualityValue==1) QualitySettings.masterTextureLimit = 1;
		else if(GameManager.Instance.TextureQualityValue==2) QualitySettings.masterTextureLimit = 2;
		else if(GameManager.Instance.TextureQualityValue==3) QualitySettings.masterTextureLimit = 3;
		
		
	}
	

}
