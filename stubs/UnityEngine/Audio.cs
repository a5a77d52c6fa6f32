// Stand-in for Unity's AudioClip, AudioSource and AudioListener (UnityEngine): no sound device; playback state over time.
using System;
using System.IO;

namespace UnityEngine
{
    public enum AudioClipLoadType { DecompressOnLoad = 0, CompressedInMemory = 1, Streaming = 2 }
    public enum AudioDataLoadState { Unloaded = 0, Loading = 1, Loaded = 2, Failed = 3 }
    public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }
    public enum AudioVelocityUpdateMode { Auto = 0, Fixed = 1, Dynamic = 2 }

    public sealed class AudioClip : Object
    {
        public float length { get; private set; }
        public int samples { get; private set; }
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;
        public AudioClipLoadType loadType { get { return AudioClipLoadType.DecompressOnLoad; } }
        public AudioDataLoadState loadState { get { return AudioDataLoadState.Loaded; } }
        public bool preloadAudioData { get { return true; } }
        public bool loadInBackground { get { return false; } }

        public bool LoadAudioData() { return true; }
        public bool UnloadAudioData() { return true; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            var c = new AudioClip { samples = lengthSamples, channels = channels, frequency = frequency };
            c.length = frequency > 0 ? (float)lengthSamples / frequency : 0f;
            c.name = name;
            return c;
        }

        // Length from a RIFF/WAVE header (fmt and data chunks); other formats give length 0.
        internal static AudioClip FromFile(string file)
        {
            var clip = new AudioClip();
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
        [NonSerialized] bool m_Paused;
        [NonSerialized] double m_StartTime;
        [NonSerialized] float m_PausedAt;

        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public int priority { get; set; } = 128;
        public float spatialBlend { get; set; }
        public float panStereo { get; set; }
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public float dopplerLevel { get; set; } = 1f;
        public float spread { get; set; }
        public float reverbZoneMix { get; set; } = 1f;
        public AudioRolloffMode rolloffMode { get; set; }
        public bool ignoreListenerPause { get; set; }
        public bool ignoreListenerVolume { get; set; }
        public bool bypassEffects { get; set; }
        public bool bypassListenerEffects { get; set; }
        public bool bypassReverbZones { get; set; }
        public AudioVelocityUpdateMode velocityUpdateMode { get; set; }

        public AudioClip clip
        {
            get { return m_Clip; }
            set { m_Clip = value; }
        }

        static double Now { get { return Time.s_UnscaledTime; } }

        float Elapsed { get { return m_Paused ? m_PausedAt : (float)(Now - m_StartTime) * Math.Abs(pitch); } }

        public bool isPlaying
        {
            get
            {
                if (!m_Playing || m_Paused || m_Clip == null) return false;
                if (loop) return true;
                if (Elapsed >= m_Clip.length) { m_Playing = false; return false; }
                return true;
            }
        }

        public float time
        {
            get
            {
                if (!m_Playing || m_Clip == null) return 0f;
                float e = Elapsed;
                return m_Clip.length > 0f ? (loop ? e % m_Clip.length : Math.Min(e, m_Clip.length)) : 0f;
            }
            set
            {
                if (m_Paused) m_PausedAt = value;
                else m_StartTime = Now - value / Math.Max(0.0001f, Math.Abs(pitch));
            }
        }

        public int timeSamples
        {
            get { return m_Clip == null ? 0 : (int)(time * m_Clip.frequency); }
            set { if (m_Clip != null) time = (float)value / m_Clip.frequency; }
        }

        public void Play()
        {
            if (m_Clip == null || !isActiveAndEnabled) return;
            m_Playing = true;
            m_Paused = false;
            m_StartTime = Now;
        }

        public void Play(ulong delay) { Play(); }
        public void PlayDelayed(float delay) { Play(); if (m_Playing) m_StartTime = Now + delay; }
        public void PlayScheduled(double time) { Play(); }

        public void Stop() { m_Playing = false; m_Paused = false; }

        public void Pause()
        {
            if (!m_Playing || m_Paused) return;
            m_PausedAt = Elapsed;
            m_Paused = true;
        }

        public void UnPause()
        {
            if (!m_Paused) return;
            m_Paused = false;
            m_StartTime = Now - m_PausedAt / Math.Max(0.0001f, Math.Abs(pitch));
        }

        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }

        internal override void EngineOnEnable()
        {
            if (playOnAwake && m_Clip != null && !m_Playing) Play();
        }

        internal override void EngineOnDisable() { Stop(); }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}
