// Stand-in for Unity Standard Assets' CrossPlatformInputManager: virtual buttons and axes that the
// host sets (SetButtonDown/SetButtonUp/SetAxis) and the scripts read. GetAxis is GetAxisRaw (no smoothing).
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly HashSet<string> held = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetButton(string name) { return held.Contains(name); }
        public static float GetAxis(string name) { return GetAxisRaw(name); }
        public static float GetAxisRaw(string name) { return axes.TryGetValue(name, out float v) ? v : 0f; }

        // For the host.
        public static void SetButtonDown(string name) { held.Add(name); }
        public static void SetButtonUp(string name) { held.Remove(name); }
        public static void SetAxis(string name, float value) { axes[name] = value; }

        internal static void Reset() { held.Clear(); axes.Clear(); }
    }
}
