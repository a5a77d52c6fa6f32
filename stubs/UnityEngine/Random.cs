// Stand-in for Unity's Random (UnityEngine): seeded xorshift128 generator; same seed, same sequence.
using System;

namespace UnityEngine
{
    public static class Random
    {
        [Serializable]
        public struct State
        {
            public uint s0;
            public uint s1;
            public uint s2;
            public uint s3;
        }

        /// <summary>
        /// The state always starts from seed 0, and no InitState or state property exposes it, so
        /// each run repeats one sequence; Unity seeds differently at startup.
        /// </summary>
        static State s_State = Seed(0);

        static State Seed(int seed)
        {
            State st;
            uint s = (uint)seed;
            st.s0 = s;
            st.s1 = st.s0 * 1812433253u + 1u;
            st.s2 = st.s1 * 1812433253u + 1u;
            st.s3 = st.s2 * 1812433253u + 1u;
            if ((st.s0 | st.s1 | st.s2 | st.s3) == 0u) st.s3 = 1u;
            return st;
        }

        static uint NextUInt()
        {
            uint t = s_State.s0 ^ (s_State.s0 << 11);
            s_State.s0 = s_State.s1;
            s_State.s1 = s_State.s2;
            s_State.s2 = s_State.s3;
            s_State.s3 = s_State.s3 ^ (s_State.s3 >> 19) ^ t ^ (t >> 8);
            return s_State.s3;
        }

        // Uniform in [0, 1], both ends included.
        public static float value
        {
            get { return (NextUInt() & 0x7FFFFFu) / 8388607f; }
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            float t = value;
            return minInclusive + (maxInclusive - minInclusive) * t;
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive == maxExclusive) return minInclusive;
            if (minInclusive < maxExclusive)
            {
                uint span = (uint)(maxExclusive - minInclusive);
                return minInclusive + (int)(NextUInt() % span);
            }
            uint back = (uint)(minInclusive - maxExclusive);
            return minInclusive - (int)(NextUInt() % back);
        }
    }
}
