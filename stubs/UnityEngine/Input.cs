// Stand-in for Unity's Input (the engine is not rebuilt): no touch, key or mouse input unless the host sends a
// tap (Engine.Tap): then one frame has the touch pressed (TouchPhase.Began, mouse button 0 down) and the next
// frame has it released (TouchPhase.Ended, mouse button 0 up); or a key (QueueKey, the device's back key is
// Escape): then one frame has it down.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Mouse0 = 323, Mouse1 = 324, Mouse2 = 325 }

    public static class Input
    {
        static readonly Queue<Vector2> s_Taps = new Queue<Vector2>();
        static Vector2? s_Pressed;       // touch pressed this frame
        static Vector2? s_Released;      // touch released this frame
        static Vector3 s_MousePosition;
        static readonly Queue<KeyCode> s_Keys = new Queue<KeyCode>();
        static KeyCode s_KeyDown;        // key pressed this frame

        /// <summary>The host's key press (the back key is Escape): down for the next frame only.</summary>
        public static void QueueKey(KeyCode key) { s_Keys.Enqueue(key); }

        internal static void QueueTap(Vector2 pos) { s_Taps.Enqueue(pos); }
        internal static void BeginFrame()
        {
            s_KeyDown = s_Keys.Count > 0 ? s_Keys.Dequeue() : KeyCode.None;
            if (s_Pressed.HasValue) { s_Released = s_Pressed; s_Pressed = null; }
            else
            {
                s_Released = null;
                if (s_Taps.Count > 0) { s_Pressed = s_Taps.Dequeue(); s_MousePosition = s_Pressed.Value; }
            }
        }
        internal static void Reset() { s_Taps.Clear(); s_Pressed = null; s_Released = null; s_MousePosition = Vector3.zero; s_Keys.Clear(); s_KeyDown = KeyCode.None; }

        public static Vector3 mousePosition { get { return s_MousePosition; } }
        public static int touchCount { get { return s_Pressed.HasValue || s_Released.HasValue ? 1 : 0; } }
        public static Touch GetTouch(int index)
        {
            if (index != 0 || touchCount == 0) throw new System.ArgumentException("Index out of bounds.");
            Touch t = new Touch();
            t.fingerId = 0;
            t.position = s_Pressed ?? s_Released.Value;
            t.phase = s_Pressed.HasValue ? TouchPhase.Began : TouchPhase.Ended;
            return t;
        }
        public static bool GetMouseButton(int button) { return button == 0 && s_Pressed.HasValue; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_Pressed.HasValue; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && s_Released.HasValue; }
        public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == s_KeyDown; }
        public static bool GetKeyDown(string name) { return s_KeyDown != KeyCode.None && name == s_KeyDown.ToString().ToLowerInvariant(); }
    }
}
