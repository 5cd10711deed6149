// Stand-in for Unity's engine API: a plain replacement that lets the game's scripts run here.
// Screen and quality settings: values held and read back. Reset() restores the defaults.
namespace UnityEngine
{
    public enum AnisotropicFiltering
    {
        Disable = 0,
        Enable = 1,
        ForceEnable = 2
    }

    public enum ShadowResolution
    {
        Low = 0,
        Medium = 1,
        High = 2,
        VeryHigh = 3
    }

    public static class QualitySettings
    {
        static QualitySettings()
        {
            Reset();
        }

        public static AnisotropicFiltering anisotropicFiltering { get; set; }
        public static int antiAliasing { get; set; }
        public static int masterTextureLimit { get; set; }
        public static float shadowDistance { get; set; }
        public static ShadowResolution shadowResolution { get; set; }
        public static int vSyncCount { get; set; }

        /// <summary>
        /// These start values are fixed here, while Unity takes them from the project's current
        /// quality level.
        /// </summary>
        internal static void Reset()
        {
            anisotropicFiltering = AnisotropicFiltering.Enable;
            antiAliasing = 2;
            masterTextureLimit = 0;
            shadowDistance = 150f;
            shadowResolution = ShadowResolution.VeryHigh;
            vSyncCount = 1;
        }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
    }

    /// <summary>
    /// A display that offers three resolutions (ascending, as Unity lists them) and starts at
    /// 1920 x 1080.
    /// </summary>
    public static class Screen
    {
        static Screen()
        {
            Reset();
        }

        public static Resolution[] resolutions
        {
            get
            {
                return new Resolution[]
                {
                    new Resolution { width = 1280, height = 720, refreshRate = 60 },
                    new Resolution { width = 1920, height = 1080, refreshRate = 60 },
                    new Resolution { width = 2560, height = 1440, refreshRate = 60 }
                };
            }
        }

        public static Resolution currentResolution { get; private set; }
        public static int width { get; private set; }
        public static int height { get; private set; }

        /// <summary>
        /// The fullscreen argument is ignored here, and the size takes effect at once with a fixed
        /// 60 Hz rate; Unity sets fullscreen from the argument and applies the change at the end of
        /// the frame.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            currentResolution = new Resolution { width = width, height = height, refreshRate = 60 };
        }

        internal static void Reset()
        {
            SetResolution(1920, 1080, true);
        }
    }

    public static class RenderSettings
    {
        static RenderSettings()
        {
            Reset();
        }

        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; }

        internal static void Reset()
        {
            fogStartDistance = 0f;
            fogEndDistance = 300f;
        }
    }

    public static class Cursor
    {
        static Cursor()
        {
            Reset();
        }

        public static bool visible { get; set; }

        internal static void Reset()
        {
            visible = true;
        }
    }
}
