// Stand-in for Unity's AudioClip, AudioSource and AudioListener (UnityEngine): no sound device; playback state over time.
using System;
using System.IO;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; private set; }
        public int samples { get; private set; }
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;

        // Length from a RIFF/WAVE header (fmt and data chunks); other formats give length 0.
        internal static AudioClip FromFile(string file)
        {
            var clip = new AudioClip();
            // Clips in other formats keep length 0, so a non-looping source playing one reports
            // not playing at once; Unity decodes those formats.
            if (!file.EndsWith(".wav", StringComparison.OrdinalIgnoreCase)) return clip;
            byte[] b = File.ReadAllBytes(file);
            if (b.Length < 12 || b[0] != 'R' || b[1] != 'I' || b[2] != 'F' || b[3] != 'F') return clip;
            int pos = 12, bits = 16, dataSize = -1;
            while (pos + 8 <= b.Length)
            {
                string id = System.Text.Encoding.ASCII.GetString(b, pos, 4);
                int size = BitConverter.ToInt32(b, pos + 4);
                if (size < 0) break;
                if (id == "fmt " && pos + 24 <= b.Length)
                {
                    clip.channels = BitConverter.ToInt16(b, pos + 10);
                    clip.frequency = BitConverter.ToInt32(b, pos + 12);
                    bits = BitConverter.ToInt16(b, pos + 22);
                }
                else if (id == "data")
                {
                    dataSize = Math.Min(size, b.Length - pos - 8);
                    break;
                }
                pos += 8 + size + (size & 1);
            }
            int frame = Math.Max(1, clip.channels) * Math.Max(1, bits / 8);
            if (dataSize > 0)
            {
                clip.samples = dataSize / frame;
                clip.length = clip.frequency > 0 ? (float)clip.samples / clip.frequency : 0f;
            }
            return clip;
        }
    }

    public class AudioSource : Behaviour
    {
        AudioClip m_Clip;
        [NonSerialized] bool m_Playing;
        [NonSerialized] double m_StartTime;

        /// <summary>
        /// Volume is stored unclamped here; Unity keeps it between 0 and 1.
        /// </summary>
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float spatialBlend { get; set; }

        public AudioClip clip
        {
            get { return m_Clip; }
            set { m_Clip = value; }
        }

        static double Now { get { return Time.s_UnscaledTime; } }

        float Elapsed { get { return (float)(Now - m_StartTime) * Math.Abs(pitch); } }

        public bool isPlaying
        {
            get
            {
                if (!m_Playing || m_Clip == null) return false;
                if (loop) return true;
                if (Elapsed >= m_Clip.length) { m_Playing = false; return false; }
                return true;
            }
        }

        public void Play()
        {
            if (m_Clip == null || !isActiveAndEnabled) return;
            m_Playing = true;
            m_StartTime = Now;
        }

        public void Stop() { m_Playing = false; }

        internal override void EngineOnEnable()
        {
            if (playOnAwake && m_Clip != null && !m_Playing) Play();
        }

        internal override void EngineOnDisable() { Stop(); }
    }
}
