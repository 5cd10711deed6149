// Stand-in for Unity's engine API: a plain replacement that lets the game's scripts run here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Frame time, advanced by Host.Frame; deltaTime is the frame's seconds times timeScale.</summary>
    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float unscaledDeltaTime { get; internal set; }

        public static float time
        {
            get { return (float)Host.time; }
        }

        public static float timeScale { get; set; } = 1f;
    }

    /// <summary>The buttons the host pressed, read once a frame.</summary>
    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>();
        static readonly HashSet<string> down = new HashSet<string>();
        static readonly HashSet<string> up = new HashSet<string>();

        internal static void NextFrame(HashSet<string> hostHeld, HashSet<string> pressed, HashSet<string> released)
        {
            held.Clear();
            held.UnionWith(hostHeld);
            held.UnionWith(pressed);
            down.Clear();
            down.UnionWith(pressed);
            up.Clear();
            up.UnionWith(released);
        }

        public static bool anyKey
        {
            get { return held.Count > 0; }
        }

        /// <summary>
        /// An unknown button name just gives false here, unlike Unity, which throws for a button
        /// not set up in the Input Manager.
        /// </summary>
        public static bool GetButton(string buttonName)
        {
            return held.Contains(buttonName);
        }

        public static bool GetButtonDown(string buttonName)
        {
            return down.Contains(buttonName);
        }

        public static bool GetButtonUp(string buttonName)
        {
            return up.Contains(buttonName);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        /// <summary>
        /// Draws nothing in this stub, unlike Unity, which shows the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }
}
