// Stand-in for Unity's Time (UnityEngine): simulated clock advanced by PlayerLoop, never the wall clock.
namespace UnityEngine
{
    public static class Time
    {
        static float s_TimeScale = 1f;
        internal static double s_Time, s_UnscaledTime, s_FixedTime, s_LevelLoadTime;
        internal static float s_DeltaTime, s_UnscaledDeltaTime;
        internal static int s_FrameCount;
        internal static bool s_InFixed;

        public static float time { get { return s_InFixed ? (float)s_FixedTime : (float)s_Time; } }
        public static float deltaTime { get { return s_InFixed ? fixedDeltaTime : s_DeltaTime; } }
        public static float unscaledDeltaTime { get { return s_InFixed ? fixedUnscaledDeltaTime : s_UnscaledDeltaTime; } }
        /// <summary>
        /// Unlike Unity's wall-clock value, this returns the simulated unscaled time summed from
        /// the frame deltas.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)s_UnscaledTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedUnscaledDeltaTime { get { return s_TimeScale > 0f ? fixedDeltaTime / s_TimeScale : fixedDeltaTime; } }
        public static int frameCount { get { return s_FrameCount; } }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value < 0f ? 0f : value; }
        }

        internal static void Reset()
        {
            s_TimeScale = 1f;
            s_Time = s_UnscaledTime = s_FixedTime = s_LevelLoadTime = 0;
            s_DeltaTime = s_UnscaledDeltaTime = 0f;
            s_FrameCount = 0;
            s_InFixed = false;
            fixedDeltaTime = 0.02f;
        }

        internal static void BeginFrame(float dt)
        {
            s_FrameCount++;
            s_UnscaledDeltaTime = dt;
            s_UnscaledTime += dt;
            s_DeltaTime = dt * s_TimeScale;
            s_Time += s_DeltaTime;
        }

        // True (and advances the fixed clock) while a fixed step is due.
        internal static bool NextFixedStep()
        {
            // There is no cap like Unity's Time.maximumDeltaTime, so the fixed clock always
            // catches up in full: after a 1 s frame at the 0.02 default, 50 calls return true.
            if (fixedDeltaTime <= 0f) return false;
            if (s_FixedTime + fixedDeltaTime > s_Time + 1e-6) return false;
            s_FixedTime += fixedDeltaTime;
            return true;
        }
    }
}
