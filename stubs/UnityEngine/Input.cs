// Stand-in for Unity's Input, Touch, TouchPhase and KeyCode (UnityEngine): fed by EngineHost's queues, one entry a frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
    public enum TouchType { Direct = 0, Indirect = 1, Stylus = 2 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
        public float pressure { get; set; }
        public float maximumPossiblePressure { get; set; }
        public TouchType type { get; set; }
        public float radius { get; set; }
        public float radiusVariance { get; set; }
        public float altitudeAngle { get; set; }
        public float azimuthAngle { get; set; }
    }

    public sealed class Input
    {
        static readonly Queue<Touch[]> s_TouchQueue = new Queue<Touch[]>();
        static Touch[] s_Touches = new Touch[0];
        static readonly List<KeyCode> s_PendingKeys = new List<KeyCode>();
        static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_KeysUp = new HashSet<KeyCode>();
        static Vector3 s_MousePosition;
        static bool s_MouseHeld, s_MouseDown, s_MouseUp;

        public static bool multiTouchEnabled { get; set; } = true;
        public static bool simulateMouseWithTouches { get; set; } = true;
        public static bool touchSupported { get { return true; } }
        public static bool mousePresent { get { return false; } }
        public static bool compensateSensors { get; set; }
        public static IMECompositionMode imeCompositionMode { get; set; }
        public static string compositionString { get { return ""; } }
        public static string inputString { get { return ""; } }
        public static Vector3 acceleration { get { return new Vector3(0f, 0f, -1f); } }
        public static Vector2 mouseScrollDelta { get { return Vector2.zero; } }

        public static int touchCount { get { return s_Touches.Length; } }

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= s_Touches.Length) throw new ArgumentException("Index out of bounds.");
            return s_Touches[index];
        }

        public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }

        public static Vector3 mousePosition { get { return s_MousePosition; } }

        public static bool GetMouseButton(int button) { return button == 0 && s_MouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_MouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && s_MouseUp; }

        public static bool GetKeyDown(KeyCode key) { return s_KeysDown.Contains(key); }
        public static bool GetKey(KeyCode key) { return s_KeysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_KeysUp.Contains(key); }
        public static bool GetKeyDown(string name) { KeyCode k; return TryKey(name, out k) && GetKeyDown(k); }
        public static bool GetKey(string name) { KeyCode k; return TryKey(name, out k) && GetKey(k); }
        public static bool GetKeyUp(string name) { KeyCode k; return TryKey(name, out k) && GetKeyUp(k); }

        static bool TryKey(string name, out KeyCode k)
        {
            if (name == "escape") { k = KeyCode.Escape; return true; }
            if (name == "space") { k = KeyCode.Space; return true; }
            if (name == "return" || name == "enter") { k = KeyCode.Return; return true; }
            return Enum.TryParse(name, true, out k);
        }

        public static bool anyKey { get { return s_KeysDown.Count > 0 || s_MouseHeld; } }
        public static bool anyKeyDown { get { return s_KeysDown.Count > 0 || s_MouseDown; } }

        public static float GetAxis(string axisName) { return 0f; }
        public static float GetAxisRaw(string axisName) { return 0f; }
        public static bool GetButton(string buttonName) { return false; }
        public static bool GetButtonDown(string buttonName) { return false; }
        public static bool GetButtonUp(string buttonName) { return false; }
        public static void ResetInputAxes() { }

        internal static void QueueTouches(Touch[] frame) { s_TouchQueue.Enqueue(frame == null ? new Touch[0] : (Touch[])frame.Clone()); }
        internal static void QueueKey(KeyCode key) { s_PendingKeys.Add(key); }

        internal static void Reset()
        {
            s_TouchQueue.Clear();
            s_Touches = new Touch[0];
            s_PendingKeys.Clear();
            s_KeysDown.Clear();
            s_KeysUp.Clear();
            s_MousePosition = Vector3.zero;
            s_MouseHeld = s_MouseDown = s_MouseUp = false;
        }

        internal static void BeginFrame()
        {
            s_KeysUp.Clear();
            foreach (KeyCode k in s_KeysDown) s_KeysUp.Add(k);
            s_KeysDown.Clear();
            foreach (KeyCode k in s_PendingKeys) s_KeysDown.Add(k);
            s_PendingKeys.Clear();

            s_Touches = s_TouchQueue.Count > 0 ? s_TouchQueue.Dequeue() : new Touch[0];

            s_MouseDown = s_MouseUp = false;
            if (simulateMouseWithTouches && s_Touches.Length > 0)
            {
                Touch t = s_Touches[0];
                s_MousePosition = new Vector3(t.position.x, t.position.y, 0f);
                s_MouseDown = t.phase == TouchPhase.Began;
                s_MouseUp = t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled;
                s_MouseHeld = !s_MouseUp;
            }
            else s_MouseHeld = false;
        }
    }

    public enum IMECompositionMode { Auto = 0, On = 1, Off = 2 }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Exclaim = 33, DoubleQuote = 34, Hash = 35, Dollar = 36, Ampersand = 38, Quote = 39, LeftParen = 40,
        RightParen = 41, Asterisk = 42, Plus = 43, Comma = 44, Minus = 45, Period = 46, Slash = 47,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55,
        Alpha8 = 56, Alpha9 = 57, Colon = 58, Semicolon = 59, Less = 60, Equals = 61, Greater = 62, Question = 63,
        At = 64, LeftBracket = 91, Backslash = 92, RightBracket = 93, Caret = 94, Underscore = 95, BackQuote = 96,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108,
        M = 109, N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119,
        X = 120, Y = 121, Z = 122, Delete = 127,
        Keypad0 = 256, Keypad1 = 257, Keypad2 = 258, Keypad3 = 259, Keypad4 = 260, Keypad5 = 261, Keypad6 = 262,
        Keypad7 = 263, Keypad8 = 264, Keypad9 = 265, KeypadPeriod = 266, KeypadDivide = 267, KeypadMultiply = 268,
        KeypadMinus = 269, KeypadPlus = 270, KeypadEnter = 271, KeypadEquals = 272,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279,
        PageUp = 280, PageDown = 281, F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288,
        F8 = 289, F9 = 290, F10 = 291, F11 = 292, F12 = 293,
        Numlock = 300, CapsLock = 301, ScrollLock = 302, RightShift = 303, LeftShift = 304, RightControl = 305,
        LeftControl = 306, RightAlt = 307, LeftAlt = 308, LeftCommand = 310, LeftWindows = 311, RightWindows = 312,
        RightCommand = 309, Help = 315, Print = 316, Break = 318, Menu = 319,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325, Mouse3 = 326, Mouse4 = 327, Mouse5 = 328, Mouse6 = 329
    }
}
