/*
 * Shows, hides or re-layers groups of scene objects. FindStuff runs once from Start and collects
 * five arrays by the tags Cable through Cable5, plus two objects by name. Every public method then
 * acts only on those cached references. The Show and Hide methods come in mirrored pairs, and the
 * fifth group's pair also switches emission on four named particle systems.
 */
using UnityEngine;
using UnityEngine.UI;

public class GalleryHangingThing : MonoBehaviour
{
    private GameObject[] EntranceStuff;
    private GameObject RandomNotes;
	private GameObject[] ModernThings;
    private GameObject[] OldThings;
    private GameObject[] ScifiThings;
    private GameObject[] ScifiThings2;
    private GameObject PopeChairLight;

	void Start()
	{
		FindStuff();
	}

	/// <summary>
	/// Unity's tag and name lookups return only active objects, so anything already hidden when
	/// this runs is left out and can never be shown by these methods. If RandomNotes or
	/// PopeChairLight is not found, Find returns null and the .gameObject access throws.
	/// </summary>
	public void FindStuff()
	{
		this.EntranceStuff=GameObject.FindGameObjectsWithTag("Cable");
		this.ModernThings=GameObject.FindGameObjectsWithTag("Cable2");
        this.OldThings = GameObject.FindGameObjectsWithTag("Cable3");
        this.ScifiThings = GameObject.FindGameObjectsWithTag("Cable4");
        this.ScifiThings2 = GameObject.FindGameObjectsWithTag("Cable5");
        RandomNotes = GameObject.Find("RandomNotes").gameObject;
        PopeChairLight = GameObject.Find("PopeChairLight").gameObject;
    }
	
	// Cable Logic starts here \\
	public void ChangeToDefaultLayer()
	{
		// Only the objects tagged Cable are moved; layer 0 is Unity's Default layer.
		foreach(GameObject cable in this.EntranceStuff)
		{
			cable.layer=0;
		}
	}
	public void ChangeToLambLayer()
	{
		foreach(GameObject cable in this.EntranceStuff)
		{
			// Moves the same Cable objects onto layer 16, the counterpart of ChangeToDefaultLayer.
			cable.layer=16;
		}
	}

    public void ShowRandomNotes()
    {
        // Both objects are switched together, shown here and hidden in HideRandomNotes.
        RandomNotes.SetActive(true);
        PopeChairLight.SetActive(true);
    }

    public void HideRandomNotes()
    {
        RandomNotes.SetActive(false);
        PopeChairLight.SetActive(false);
    }
	
	public void ShowModernThings()
	{
		foreach(GameObject thing in this.ModernThings)
		{
			thing.SetActive(true);
		}
	}

    public void HideModernThings()
    {
        foreach (GameObject thing in this.ModernThings)
        {
            thing.SetActive(false);
        }
    }
    public void ShowOldThings()
    {
        foreach (GameObject thing in this.OldThings)
        {
            thing.SetActive(true);
        }
    }

    public void HideOldThings()
    {
        foreach (GameObject thing in this.OldThings)
        {
            thing.SetActive(false);
        }
    }
    public void ShowScifiThings()
    {
        foreach (GameObject thing in this.ScifiThings)
        {
            thing.SetActive(true);
        }
    }

    public void HideScifiThings()
    {
        foreach (GameObject thing in this.ScifiThings)
        {
            thing.SetActive(false);
        }
    }
    public void ShowScifiThings2()
    {
        foreach (GameObject thing in this.ScifiThings2)
        {
            thing.SetActive(true);
        }
        // The four particle systems are looked up by name on every call. Turning emission off
        // stops new particles but lets live ones finish.
        GameObject.Find("LightRaysX").GetComponent<ParticleSystem>().enableEmission = true;
        GameObject.Find("LightRaysX2").GetComponent<ParticleSystem>().enableEmission = true;
        GameObject.Find("LightRaysX3").GetComponent<ParticleSystem>().enableEmission = true;
        GameObject.Find("LightRaysX4").GetComponent<ParticleSystem>().enableEmission = true;
    }

    public void HideScifiThings2()
    {
        foreach (GameObject thing in this.ScifiThings2)
        {
            thing.SetActive(false);
        }
        GameObject.Find("LightRaysX").GetComponent<ParticleSystem>().enableEmission = false;
        GameObject.Find("LightRaysX2").GetComponent<ParticleSystem>().enableEmission = false;
        GameObject.Find("LightRaysX3").GetComponent<ParticleSystem>().enableEmission = false;
        GameObject.Find("LightRaysX4").GetComponent<ParticleSystem>().enableEmission = false;
    }
}
