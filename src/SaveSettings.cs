/*
 * Captures the current graphics and audio settings as one serializable object, copying each value
 * from the GameManager and MusicManager singletons when it is constructed; each property reads or
 * writes its backing field unchanged.
 */
using UnityEngine;

[System.Serializable]
public class SaveSettings
{
	private int rV;
	private int aF;
	private int aA;
	private int vS;
	private int sR;
	private int tQ;
	private bool sSAOs;
	private float MASTERSFX;
	private float MASTERMusic;

	/// <summary>
	/// Both GameManager.Instance and MusicManager.Instance must already be set, since every value
	/// is read from them here.
	/// </summary>
	public SaveSettings()
	{
		RV = GameManager.Instance.ResolutionValue;
		TQ = GameManager.Instance.TextureQualityValue;
		// The shadow quality value is stored in SR.
		SR = GameManager.Instance.ShadowQualityValue;
		AF = GameManager.Instance.AnisotropicTexturesValue;

		VS = GameManager.Instance.VSyncValue;
		AA = GameManager.Instance.AntiAliasingValue;
		SSAOs = GameManager.Instance.SSAO;
		MASTERSFX = GameManager.Instance.MASTERSFXVolume;
		// The music volume comes from MusicManager, unlike every other value.
		MASTERMusic = MusicManager.Instance.MASTERMusicVolume;
	}

	public int RV
	{
		get
		{
			return rV;
		}

		set
		{
			rV = value;
		}
	}

	public int AF
	{
		get
		{
			return aF;
		}

		set
		{
			aF = value;
		}
	}

	public int AA
	{
		get
		{
			return aA;
		}

		set
		{
			aA = value;
		}
	}

	public int VS
	{
		get
		{
			return vS;
		}

		set
		{
			vS = value;
		}
	}

	public int SR
	{
		get
		{
			return sR;
		}

		set
		{
			sR = value;
		}
	}

	public int TQ
	{
		get
		{
			return tQ;
		}

		set
		{
			tQ = value;
		}
	}

	public bool SSAOs
	{
		get
		{
			return sSAOs;
		}

		set
		{
			sSAOs = value;
		}
	}

	/// <summary>
	/// Wraps the field MASTERSFX, whose name differs from this property only by the final X.
	/// </summary>
	public float MASTERSFXX
	{
		get
		{
			return MASTERSFX;
		}

		set
		{
			MASTERSFX = value;
		}
	}

	public float MASTERMusicc
	{
		get
		{
			return MASTERMusic;
		}

		set
		{
			MASTERMusic = value;
		}
	}
}
