// Stand-in for the Unity engine (UnityEngine.Input, Touch, TouchPhase, KeyCode): an input state that the host sets
// (touches, keys pressed this frame, mouse buttons held) and the scripts read; per-frame key presses clear after each frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
    }

    public enum KeyCode
    {
        None = 0, Space = 32, Escape = 27, Alpha5 = 53, Alpha8 = 56, Alpha9 = 57, Keypad2 = 258, Keypad3 = 259,
        F3 = 284, F4 = 285, F5 = 286, F7 = 288, F8 = 289
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> s_keysDown = new HashSet<KeyCode>();
        private static readonly HashSet<int> s_mouseButtons = new HashSet<int>();

        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int zIndex) => touches[zIndex];

        public static bool GetKeyDown(KeyCode zKey) => s_keysDown.Contains(zKey);
        public static void PressKey(KeyCode zKey) => s_keysDown.Add(zKey);

        public static bool GetMouseButton(int zButton) => s_mouseButtons.Contains(zButton);
        public static void SetMouseButton(int zButton, bool zHeld) { if (zHeld) s_mouseButtons.Add(zButton); else s_mouseButtons.Remove(zButton); }

        internal static void EndFrame() => s_keysDown.Clear();
    }
}
