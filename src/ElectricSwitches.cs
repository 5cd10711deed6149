using UnityEngine;

/// <summary>
/// State of the four breaker switches of the Master Level 3 electric box, kept across reloads of
/// the level. CameraLevelEnd, MenuSceneLoader and CameraInputListenerSpaceship destroy this object
/// by hand to reset it.
/// </summary>
public class ElectricSwitches : MonoBehaviour
{
    private static ElectricSwitches instance;

    public static ElectricSwitches Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<ElectricSwitches>();
            }

            return instance;
        }
    }

    private void Awake()
    {
        if (instance == null || instance == this)
        {
            instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != instance)
            {
                Destroy(this.gameObject);
            }
        }
    }

    // A switch that is not disabled is up, and feeds power.
    public bool SwitchDisabled;
    public bool Switch2Disabled;
    public bool Switch3Disabled;
    public bool Switch4Disabled;

    /// <summary>
    /// Worked out by CheckIfOffline. It starts true, since all four switches start up.
    /// </summary>
    public bool LightsOn = true;

    /// <summary>
    /// The power goes off only when all four switches are down. From the box (fromElectricBox
    /// true) the blackout is left to CameraElectricBox.ElectricEnd, which applies it a second later
    /// if the power is still off; at level start (false) it is applied at once.
    /// </summary>
    public void CheckIfOffline(bool fromElectricBox)
    {
        LightsOn = !(SwitchDisabled && Switch2Disabled && Switch3Disabled && Switch4Disabled);

        if (!LightsOn)
        {
            if (fromElectricBox)
            {
                Camera.main.GetComponent<CameraElectricBox>().ElectricEnd();
            }
            else
            {
                LightsOut();
            }
        }
    }

    /// <summary>
    /// Switches off every light in the level except the hero's own, silences the box's hum and
    /// disarms the electric stairway.
    /// </summary>
    public void LightsOut()
    {
        foreach (Light item in FindObjectsOfType<Light>())
        {
            if (item.name != "HeroLight")
            {
                item.enabled = false;
            }
        }

        GameObject.Find("ModernSectionElectricBox").GetComponent<AudioSource>().Stop();
        Destroy(FindObjectOfType<ElectricStairway>());
    }
}
