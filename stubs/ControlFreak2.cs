// Stand-in for the ControlFreak2 touch-input plug-in: CF2Input reads an input state that the host
// (tests, the start) sets with SetAxis, SetKey and SetMouseButton. It is not the plug-in: a plain
// replacement written from the callers in src/.
using System.Collections.Generic;
using UnityEngine;

namespace ControlFreak2
{
    /// <summary>The touch controls' axes, keys and buttons; Down and Up hold for the frame the state changed.</summary>
    public static class CF2Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<object> held = new HashSet<object>();
        static HashSet<object> lastFrame = new HashSet<object>();
        static readonly HashSet<object> down = new HashSet<object>();
        static readonly HashSet<object> up = new HashSet<object>();

        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return down.Contains(button); }
        public static bool GetMouseButtonUp(int button) { return up.Contains(button); }

        /// <summary>Host: sets an axis ("Horizontal", "Vertical") between -1 and 1.</summary>
        public static void SetAxis(string axisName, float value) { axes[axisName] = Mathf.Clamp(value, -1f, 1f); }
        /// <summary>Host: presses or releases a key from the next frame on.</summary>
        public static void SetKey(KeyCode key, bool pressed) { Set(key, pressed); }
        /// <summary>Host: presses or releases a mouse button (0 is the fire touch) from the next frame on.</summary>
        public static void SetMouseButton(int button, bool pressed) { Set(button, pressed); }

        static void Set(object control, bool pressed) { if (pressed) held.Add(control); else held.Remove(control); }

        internal static void BeginFrame()
        {
            down.Clear();
            up.Clear();
            foreach (object c in held) if (!lastFrame.Contains(c)) down.Add(c);
            foreach (object c in lastFrame) if (!held.Contains(c)) up.Add(c);
            lastFrame = new HashSet<object>(held);
        }

        internal static void Reset()
        {
            axes.Clear();
            held.Clear();
            lastFrame.Clear();
            down.Clear();
            up.Clear();
        }
    }
}
