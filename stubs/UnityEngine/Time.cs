// Stand-in for Unity's Time and Debug (the engine is not rebuilt): Time advances by Engine.FrameStep per frame
// (scaled by timeScale); Debug writes to the console.
using System;

namespace UnityEngine
{
    public static class Time
    {
        internal static float s_Time, s_DeltaTime, s_Unscaled, s_UnscaledDelta, s_FixedTime;
        internal static int s_FrameCount;
        static float s_TimeScale = 1f;
        public static float time { get { return s_Time; } }
        public static float deltaTime { get { return s_DeltaTime; } }
        public static float unscaledDeltaTime { get { return s_UnscaledDelta; } }
        /// <summary>
        /// Reads the stub's frame-stepped unscaled clock, whereas Unity's value is wall-clock time
        /// that also moves within a frame.
        /// </summary>
        public static float realtimeSinceStartup { get { return s_Unscaled; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get { return s_FrameCount; } }
        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value < 0f ? 0f : value; }
        }
        internal static void Reset()
        {
            s_Time = s_DeltaTime = s_Unscaled = s_UnscaledDelta = s_FixedTime = 0f;
            s_FrameCount = 0; s_TimeScale = 1f; fixedDeltaTime = 0.02f;
        }
    }

    public static class Debug
    {
        static void Write(string kind, object message, Object context)
        {
            string s = message == null ? "Null" : message.ToString();
            Console.Out.WriteLine(kind + s);
        }
        public static void Log(object message) { Write("", message, null); }
        public static void Log(object message, Object context) { Write("", message, context); }
        public static void LogWarning(object message) { Write("[warning] ", message, null); }
        public static void LogWarning(object message, Object context) { Write("[warning] ", message, context); }
        public static void LogError(object message) { Write("[error] ", message, null); }
        public static void LogError(object message, Object context) { Write("[error] ", message, context); }
        /// <summary>
        /// Only prints a line; in Unity this pauses the Editor.
        /// </summary>
        public static void Break() { Write("", "Debug.Break()", null); }
    }
}
