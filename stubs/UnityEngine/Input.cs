// Stand-in for UnityEngine.Input: keys by name and KeyCode, the mouse, touches and the gyro. The
// host (or a test) sets what the player does in StandIn.InputState before each frame; GetKeyDown
// and GetKeyUp compare a frame with the one before.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { None, Escape, F, K, F9, LeftControl, LeftShift, Alpha1, Alpha2, Alpha3 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public class Gyroscope
    {
        public bool enabled;
        public Vector3 gravity = Vector3.down;
    }

    public static class Input
    {
        static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();
        static bool[] buttons = new bool[3], buttonsBefore = new bool[3];
        static Touch[] frameTouches = new Touch[0];
        static readonly Gyroscope gyroscope = new Gyroscope();

        internal static void BeginFrame()
        {
            before = held;
            held = new HashSet<string>(StandIn.InputState.Keys);
            buttonsBefore = buttons;
            buttons = (bool[])StandIn.InputState.MouseButtons.Clone();
            frameTouches = StandIn.InputState.Touches.ToArray();
            gyroscope.gravity = StandIn.InputState.Gravity;
        }

        internal static void Clear()
        {
            StandIn.InputState.Keys.Clear();
            StandIn.InputState.Touches.Clear();
            StandIn.InputState.MouseButtons = new bool[3];
            held.Clear(); before.Clear(); buttons = new bool[3]; buttonsBefore = new bool[3];
            frameTouches = new Touch[0];
            gyroscope.enabled = false;
        }

        static string Name(KeyCode k)
        {
            switch (k)
            {
                case KeyCode.LeftControl: return "left ctrl";
                case KeyCode.LeftShift: return "left shift";
                case KeyCode.Alpha1: return "1";
                case KeyCode.Alpha2: return "2";
                case KeyCode.Alpha3: return "3";
                default: return k.ToString().ToLowerInvariant();
            }
        }

        /// <summary>
        /// A key name Unity does not know gives false here, whereas Unity throws an
        /// ArgumentException.
        /// </summary>
        public static bool GetKey(string name) { return held.Contains(name); }
        public static bool GetKey(KeyCode key) { return GetKey(Name(key)); }
        public static bool GetKeyDown(string name) { return held.Contains(name) && !before.Contains(name); }
        public static bool GetKeyDown(KeyCode key) { return GetKeyDown(Name(key)); }
        public static bool GetKeyUp(string name) { return !held.Contains(name) && before.Contains(name); }
        public static bool GetKeyUp(KeyCode key) { return GetKeyUp(Name(key)); }
        /// <summary>
        /// Only the left mouse button counts here; Unity's anyKeyDown is also true when any other
        /// mouse button is pressed.
        /// </summary>
        public static bool anyKeyDown { get { return held.Any(k => !before.Contains(k)) || GetMouseButtonDown(0); } }

        public static Vector3 mousePosition { get { return StandIn.InputState.MousePosition; } }
        public static bool GetMouseButton(int button) { return buttons[button]; }
        public static bool GetMouseButtonDown(int button) { return buttons[button] && !buttonsBefore[button]; }
        public static bool GetMouseButtonUp(int button) { return !buttons[button] && buttonsBefore[button]; }

        public static Touch[] touches { get { return frameTouches; } }
        public static Gyroscope gyro { get { return gyroscope; } }
    }
}

namespace StandIn
{
    // What the player does this frame, set by the host or a test (not a Unity API).
    public static class InputState
    {
        public static readonly HashSet<string> Keys = new HashSet<string>();
        public static UnityEngine.Vector3 MousePosition;
        public static bool[] MouseButtons = new bool[3];
        public static readonly List<UnityEngine.Touch> Touches = new List<UnityEngine.Touch>();
        public static UnityEngine.Vector3 Gravity = UnityEngine.Vector3.down;
    }
}
