// Stand-in for the Unity engine (UnityEngine.Input): key presses fed by the host, one frame each.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> sDown = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> sUp = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode inKey)
        {
            return sDown.Contains(inKey);
        }

        public static bool GetKeyUp(KeyCode inKey)
        {
            return sUp.Contains(inKey);
        }

        internal static void Press(KeyCode inKey)
        {
            // Each call reports down again; Unity waits for release.
            sDown.Add(inKey);
        }

        internal static void Release(KeyCode inKey)
        {
            sUp.Add(inKey);
        }

        internal static void EndFrame()
        {
            sDown.Clear();
            sUp.Clear();
        }
    }
}
