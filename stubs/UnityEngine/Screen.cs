// Stand-in for Unity's Screen (UnityEngine): a fixed-size screen set by EngineHost.Configure.
namespace UnityEngine
{
    public static class Screen
    {
        /// <summary>
        /// Unity reports the real screen or window size; here the values stay at these numbers
        /// until something assigns s_Width and s_Height.
        /// </summary>
        internal static int s_Width = 1280, s_Height = 720;

        public static int width { get { return s_Width; } }
        public static int height { get { return s_Height; } }
    }
}
