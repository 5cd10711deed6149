// Stand-in for Unity's engine API: a plain replacement that lets the game's scripts run here.
// UI, event system and image effect components: plain held values, nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = string.Empty;
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Button : Behaviour
    {
    }

    public class Slider : Behaviour
    {
        public float value { get; set; }
    }

    public class Toggle : Behaviour
    {
        public bool isOn { get; set; }
    }

    /// <summary>
    /// Holds its options and the selected index; there is no list to show or hide.
    /// </summary>
    public class Dropdown : Behaviour
    {
        public List<OptionData> options { get; set; } = new List<OptionData>();

        public int value { get; set; }

        public void RefreshShownValue()
        {
        }

        public void Hide()
        {
        }

        public class OptionData
        {
            public OptionData(string text)
            {
                this.text = text;
            }

            public string text { get; set; }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        GameObject currentSelected;

        /// <summary>
        /// The enabled event system on an active object that was made last, or null.
        /// </summary>
        public static EventSystem current
        {
            get
            {
                EventSystem[] systems = FindObjectsOfType<EventSystem>();
                for (int i = systems.Length - 1; i >= 0; i--)
                {
                    if (systems[i].enabled)
                    {
                        return systems[i];
                    }
                }
                return null;
            }
        }

        public GameObject firstSelectedGameObject { get; set; }

        public GameObject currentSelectedGameObject { get { return currentSelected; } }

        public void SetSelectedGameObject(GameObject selected)
        {
            currentSelected = selected;
        }
    }

    public class StandaloneInputModule : Behaviour
    {
    }
}

namespace UnityStandardAssets.ImageEffects
{
    public class Bloom : Behaviour
    {
        public float bloomIntensity = 0.5f;
    }

    public class Fisheye : Behaviour
    {
        public float strengthX = 0.05f;
        public float strengthY = 0.05f;
    }

    public class Grayscale : Behaviour
    {
    }

    public class NoiseAndScratches : Behaviour
    {
    }

    public class ScreenSpaceAmbientOcclusion : Behaviour
    {
    }

    public class VignetteAndChromaticAberration : Behaviour
    {
    }
}
