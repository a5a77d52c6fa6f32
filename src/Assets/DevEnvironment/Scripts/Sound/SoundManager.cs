/*
 * Central audio player that lives as a persistent singleton with one looping AudioSource for music
 * and a SoundSource for effects. At init, clips are bulk-loaded by name from the Resources folders
 * in SoundDefine. Names not found there are loaded on demand through ResourceManager and cached.
 * Effect requests go into a per-frame list that drops repeats of a clip, and they play at once or
 * in Update or LateUpdate according to PlayMode; the list is emptied every frame. Music fades run
 * in one tracked coroutine that any new fade cancels, and the enable flags gate playback without
 * discarding the current music clip.
 */
namespace Game
{
    using Game.Sound;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public class SoundManager : UnitySingleton<SoundManager>
    {
        /// <summary>
        /// Maps a name to its clip. LoadSounds fills it by clip name, and GetAudioClip adds entries
        /// keyed by the requested string and drops entries that have become null.
        /// </summary>
        private Dictionary<string, AudioClip> m_AudioClipsDic = new Dictionary<string, AudioClip>();

#pragma warning disable 649
        /// <summary>
        /// Set in the Inspector. It decides when queued effects play, and it is Immediate when left
        /// unset.
        /// </summary>
        [SerializeField]
        private PlayMode m_PlayMode;
#pragma warning restore 649

        private AudioSource m_BGM;
        private GameObject m_SoundRoot;
        private SoundSource m_SoundSource;

        /// <summary>
        /// Holds the requests made this frame. It drops repeats of a clip and, in the Update and
        /// LateUpdate modes, serves as the queue that gets played.
        /// </summary>
        private List<SoundPlayInfo> m_SoundPlayList = new List<SoundPlayInfo>();

        /// <summary>
        /// These flags only gate playing; they never clear the assigned clips.
        /// </summary>
        private bool m_IsBGMOn = true;
        private bool m_IsSoundOn = true;

        /// <summary>
        /// Handle to the single running fade, kept so a new fade can stop the old one before both
        /// write the volume.
        /// </summary>
        private Coroutine m_CurrentBGMFadeCoroutine;

        /// <summary>
        /// Nulling the references makes InitAudioSource look up or create its objects.
        /// DontDestroyOnLoad keeps this object through scene loads, and the music and effect roots
        /// stay alive with it because both are parented under it.
        /// </summary>
        protected override void OnInit()
        {
            m_BGM = null;
            m_SoundRoot = null;

            InitAudioSource();

            LoadSounds();

            UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
        }

        // 加载所有音乐片段
        void LoadSounds()
        {
            //加载所有音乐片段
            m_AudioClipsDic.Clear();

            foreach (string soundPath in SoundDefine.soundsPaths)
            {
                AudioClip[] audioClips = Resources.LoadAll<AudioClip>(soundPath);
                if ((audioClips != null) && (audioClips.Length > 0))
                {
                    foreach (AudioClip clip in audioClips)
                    {
                        if (!m_AudioClipsDic.ContainsKey(clip.name))
                        {
                            m_AudioClipsDic.Add(clip.name, clip);
                        }
                        else
                        {
                            Debug.LogWarning(string.Format("SoundManager.LoadSounds() : clip is Exist in m_AudioClipsDic, clip.name = {0}", clip.name));
                        }
                    }
                }
            }

            Debug.Log(string.Format("SoundManager: LoadSounds() : Finished! AudioClips.Count = {0}", m_AudioClipsDic.Count));
        }

        /// <summary>
        /// Existing objects named "[_BGM]" and "[_SOUND]" anywhere in the scene are adopted rather
        /// than duplicated, then reparented under the manager while keeping their local transforms.
        /// </summary>
        private void InitAudioSource()
        {
            // 创建 BGM AudioSource
            if (m_BGM == null)
            {
                const string BGM_NAME = "[_BGM]";

                GameObject objRoot = GameObject.Find(BGM_NAME);
                if (objRoot == null)
                {
                    objRoot = new GameObject(BGM_NAME);
                }
                m_BGM = objRoot.GetComponent<AudioSource>();
                if (m_BGM == null)
                {
                    m_BGM = objRoot.AddComponent<AudioSource>();
                }
                objRoot.transform.SetParent(transform, false);
            }
            m_BGM.playOnAwake = false;
            // A spatialBlend of 0 makes the music fully 2D.
            m_BGM.spatialBlend = 0f;

            //创建声音资源池
            if (m_SoundSource == null)
            {
                const string SOUND_NAME = "[_SOUND]";
                m_SoundRoot = GameObject.Find(SOUND_NAME);
                if (m_SoundRoot == null)
                {
                    m_SoundRoot = new GameObject(SOUND_NAME);
                }
                m_SoundRoot.transform.SetParent(transform, false);

                m_SoundSource = new SoundSource();
                m_SoundSource.Init(m_SoundRoot.transform, 3);
            }
        }

        /// <summary>
        /// Passing false keeps the clip, so EnableBGM can play the track again from its start.
        /// </summary>
        public void DisableBGM()
        {
            this.StopBGM(false);
            // While this is off, PlayBGM and the fade-in assign clips without playing them.
            m_IsBGMOn = false;
        }

        public void EnableBGM()
        {
            m_IsBGMOn = true;

            // Music resumes only when a clip is assigned.
            if ((m_BGM != null) && (m_BGM.clip != null))
            {
                m_BGM.Play();
            }
        }

        /// <summary>
        /// Sounds playing now are stopped. Later requests are still recorded and deduplicated, but
        /// _PlaySoundImmediate skips them while the flag is off.
        /// </summary>
        public void DisableSound()
        {
            this.StopAllSound();
            m_IsSoundOn = false;
        }

        public void EnableSound()
        {
            m_IsSoundOn = true;
        }

        // 设置背景音乐的音量
        public void SetBGMVolume(float volume)
        {
            // A running fade overwrites this volume every frame until the fade ends.
            if (m_BGM != null)
            {
                m_BGM.volume = volume;
            }
        }

        public bool IsBGMPlaying()
        {
            return m_BGM != null && m_BGM.isPlaying;
        }

        // 背景音乐的交叉淡入淡出
        public void CrossFadeBGM(string soundName, float fadeOutTime, float fadeInTime, float volume = 1f)
        {
            StopBGMFadeOut(fadeOutTime, () =>
            {
                PlayBGMFadeIn(soundName, fadeInTime, volume);
            });
        }

        // 背景音乐的交叉淡入淡出
        public void CrossFadeBGM(AudioClip clip, float fadeOutTime, float fadeInTime, float volume = 1f)
        {
            StopBGMFadeOut(fadeOutTime, () =>
            {
                PlayBGMFadeIn(clip, fadeInTime, volume);
            });
        }

        // 设置背景音乐（不会播放）
        public bool PlayBGM(string soundName, float volume = 1.0f)
        {
            AudioClip clip = GetAudioClip(soundName);
            return PlayBGM(clip, volume);
        }

        // 设置背景音乐（不会播放）
        public bool PlayBGM(AudioClip clip, float volume = 1.0f)
        {
            if (clip == null || m_BGM == null)
            {
                return false;
            }

            if (m_BGM.isPlaying)
            {
                m_BGM.Stop();
            }

            m_BGM.clip = clip;
            m_BGM.volume = volume;
            m_BGM.loop = true;
            m_BGM.spatialBlend = 0f;

            // 如果开启了BGM，直接播放
            if (m_IsBGMOn)
            {
                m_BGM.Play();
            }

            return true;
        }

        public bool PlayBGMFadeIn(string soundName, float fadeInTime, float volume = 1.0f, Action onFinish = null)
        {
            AudioClip clip = GetAudioClip(soundName);
            return PlayBGMFadeIn(clip, fadeInTime, volume, onFinish);
        }

        /// <summary>
        /// Any running fade is cancelled first. It returns true once the fade has started, and
        /// onFinish runs after the volume reaches its target.
        /// </summary>
        public bool PlayBGMFadeIn(AudioClip clip, float fadeInTime, float volume = 1.0f, Action onFinish = null)
        {
            if (clip != null && m_BGM != null)
            {
                CheckFadeCoroutineAndStop();
                m_CurrentBGMFadeCoroutine = StartCoroutine(_PlayBGMFadeIn(clip, fadeInTime, volume, onFinish));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Ramps the volume linearly from 0 to the target. With fadeInTime 2 at 60 fps, percent
        /// grows by about 0.0083 per frame and reaches 1 after about 120 frames. Lerp clamps
        /// percent, so the last frame sets exactly the target volume. The 0.0001 floor keeps a zero
        /// or negative time from dividing by zero and makes such a fade end in its first frame.
        /// </summary>
        private IEnumerator _PlayBGMFadeIn(AudioClip clip, float fadeInTime, float volume, Action onFinish)
        {
            if (m_BGM.isPlaying)
            {
                m_BGM.Stop();
            }

            //渐变的开始音量，设为0
            m_BGM.clip = clip;
            m_BGM.volume = 0f;
            m_BGM.loop = true;
            m_BGM.spatialBlend = 0f;

            // 如果开启了BGM，直接播放
            if (m_IsBGMOn)
            {
                m_BGM.Play();
            }

            float percent = 0f;
            float speed = 1f / Mathf.Max(0.0001f, fadeInTime);

            while (percent < 1f)
            {
                percent += speed * Time.deltaTime;
                m_BGM.volume = Mathf.Lerp(0f, volume, percent);
                // Waits one frame.
                yield return 0;
            }

            // The handle is cleared before onFinish, so a fade that the callback starts, as
            // CrossFadeBGM does, does not stop this coroutine through the old handle.
            m_CurrentBGMFadeCoroutine = null;
            if (onFinish != null)
            {
                onFinish();
            }
        }

        void CheckFadeCoroutineAndStop()
        {
            if (m_CurrentBGMFadeCoroutine != null)
            {
                StopCoroutine(m_CurrentBGMFadeCoroutine);
                m_CurrentBGMFadeCoroutine = null;
            }
        }

        // 关闭背景音乐
        public void StopBGM(bool clearCurrentClip = true)
        {
            if (m_BGM != null)
            {
                if (m_BGM.isPlaying)
                {
                    m_BGM.Stop();
                }
                if (clearCurrentClip)
                {
                    m_BGM.clip = null;
                }
            }
        }

        /// <summary>
        /// A fade runs only while music plays. If nothing is playing, onFinish runs at once, and if
        /// there is no music source, onFinish is never called.
        /// </summary>
        public void StopBGMFadeOut(float fadeOutTime, Action onFinish = null)
        {
            if (m_BGM != null)
            {
                if (m_BGM.isPlaying)
                {
                    CheckFadeCoroutineAndStop();
                    m_CurrentBGMFadeCoroutine = StartCoroutine(_StopBGMFadeOut(fadeOutTime, onFinish));
                }
                else
                {
                    if (onFinish != null)
                    {
                        onFinish();
                    }
                }
            }
        }

        /// <summary>
        /// Fades from the volume found at the start. For example, with volume 0.8 and fadeOutTime
        /// 0.5, speed is 2 and the volume falls linearly to 0 in about 0.5 s. The volume is left at
        /// 0, which is why PlayBGM and the fade-in both set it again.
        /// </summary>
        private IEnumerator _StopBGMFadeOut(float fadeOutTime, Action onFinish)
        {
            float percent = 0f;
            float speed = 1f / Mathf.Max(0.0001f, fadeOutTime);
            float curVolume = m_BGM.volume;

            while (percent < 1f)
            {
                percent += speed * Time.deltaTime;
                m_BGM.volume = Mathf.Lerp(curVolume, 0f, percent);
                yield return 0;
            }

            m_BGM.Stop();
            m_CurrentBGMFadeCoroutine = null;
            if (onFinish != null)
            {
                onFinish();
            }
        }

        // 关闭场景内所有声音
        public void StopAllSound()
        {
            if (m_SoundSource != null)
            {
                m_SoundSource.StopAll();
            }
        }

        public void StopSound(AudioClip clip)
        {
            if (m_SoundSource != null)
            {
                m_SoundSource.StopClipAll(clip);
            }
        }

        public void StopSound(string clipName)
        {
            if (m_SoundSource != null)
            {
                m_SoundSource.StopClipAll(clipName);
            }
        }

        // 播放2D音效
        public bool PlaySound2D(string soundName, float volume = 1f)
        {
            AudioClip clip = GetAudioClip(soundName);
            return PlaySound2D(clip, volume);
        }

        // 播放2D音效
        public bool PlaySound2D(AudioClip clip, float volume = 1f)
        {
            return _PlaySound(clip, false, Vector3.zero, volume, m_PlayMode);
        }

        // 播放3D音效
        public bool PlaySound3D(string soundName, Vector3 atPosition, float volume = 1f)
        {
            AudioClip clip = GetAudioClip(soundName);
            return PlaySound3D(clip, atPosition, volume);
        }

        // 播放3D音效
        public bool PlaySound3D(AudioClip clip, Vector3 atPosition, float volume = 1f)
        {
            return _PlaySound(clip, true, atPosition, volume, m_PlayMode);
        }

        /// <summary>
        /// Returns true for any non-null clip, even when the request is dropped as a repeat or
        /// sound is disabled. A request matching an earlier one this frame by name or by clip is
        /// ignored, so the first request's volume and position win. In Immediate mode it plays now;
        /// otherwise it waits for Update or LateUpdate.
        /// </summary>
        private bool _PlaySound(AudioClip clip, bool is3D, Vector3 atPosition, float volume, PlayMode playMode)
        {
            if (clip == null)
            {
                return false;
            }

            string soundName = clip.name;
            if (!m_SoundPlayList.Exists((SoundPlayInfo x) => { return x.soundName.Equals(soundName) || x.clip == clip; }))
            {
                SoundPlayInfo info = new SoundPlayInfo(soundName, clip, is3D, atPosition, volume, playMode);
                m_SoundPlayList.Add(info);

                if (info.playMode == PlayMode.Immediate)
                {
                    _PlaySoundImmediate(info);
                }
            }

            return true;
        }

        /// <summary>
        /// The flag is checked at play time, so queued requests respect a DisableSound made later
        /// in the same frame.
        /// </summary>
        private void _PlaySoundImmediate(SoundPlayInfo info)
        {
            if (m_IsSoundOn)
            {
                AudioClip clip = info.clip;
                if (clip != null)
                {
                    if (info.is3D)
                    {
                        m_SoundSource.PlayClip3D(clip, info.position, info.volume);
                    }
                    else
                    {
                        m_SoundSource.PlayClip2D(clip, info.volume);
                    }
                }
            }
        }

        /// <summary>
        /// A null or empty name returns null. A cached entry that has become null is removed and
        /// the clip is reloaded through ResourceManager. New entries are keyed by the requested
        /// string, which need not equal clip.name.
        /// </summary>
        private AudioClip GetAudioClip(string soundName)
        {
            if (!string.IsNullOrEmpty(soundName))
            {
                AudioClip clip = null;
                if (m_AudioClipsDic.TryGetValue(soundName, out clip))
                {
                    if (clip != null)
                    {
                        return clip;
                    }
                    else
                    {
                        m_AudioClipsDic.Remove(soundName);
                    }
                }

                clip = LoadAudioClip(soundName);
                if (clip != null)
                {
                    // The key is absent here, since a null entry was just removed, so Add does not
                    // throw.
                    m_AudioClipsDic.Add(soundName, clip);
                    return clip;
                }
            }
            return null;
        }

        private AudioClip LoadAudioClip(string soundPath)
        {
            return ResourceManager.Instance.Load<AudioClip>(soundPath);
        }

        /// <summary>
        /// The SoundSource is ticked every frame before queued requests play. This needs
        /// InitAudioSource to have run, because m_SoundSource is null before it.
        /// </summary>
        private void Update()
        {
            m_SoundSource.OnUpdate();

            if (m_PlayMode == PlayMode.Update)
            {
                _UpdateSound();
            }
        }

        /// <summary>
        /// In Immediate mode the list only serves to drop repeats, so clearing it here resets that
        /// check every frame.
        /// </summary>
        private void LateUpdate()
        {
            if (m_PlayMode == PlayMode.LateUpdate)
            {
                _UpdateSound();
            }
            else if (m_PlayMode == PlayMode.Immediate && m_SoundPlayList.Count > 0)
            {
                m_SoundPlayList.Clear();
            }
        }

        /// <summary>
        /// Plays every queued request not already played immediately, then empties the list for the
        /// next frame.
        /// </summary>
        void _UpdateSound()
        {
            if (m_SoundPlayList.Count > 0)
            {
                for (int i = 0; i < m_SoundPlayList.Count; i++)
                {
                    if (m_SoundPlayList[i].playMode != PlayMode.Immediate)
                    {
                        _PlaySoundImmediate(m_SoundPlayList[i]);
                    }
                }
                m_SoundPlayList.Clear();
            }
        }

        /// <summary>
        /// Snapshot of one effect request, taken when it is made.
        /// </summary>
        private struct SoundPlayInfo
        {
            public string soundName;
            public AudioClip clip;
            public bool is3D;
            public Vector3 position;
            public float volume;
            public PlayMode playMode;

            public SoundPlayInfo(string soundName, AudioClip clip, bool is3D, Vector3 position, float volume, PlayMode playMode)
            {
                this.soundName = soundName;
                this.clip = clip;
                this.is3D = is3D;
                this.position = position;
                this.volume = volume;
                this.playMode = playMode;
            }
        }

        /// <summary>
        /// Immediate plays each effect when it is requested. Update and LateUpdate defer effects to
        /// that callback, so requests made elsewhere in the frame are collected first. In Update
        /// mode, a request made after this object's Update plays in the next frame.
        /// </summary>
        public enum PlayMode
        {
            Immediate = 0,
            Update = 1,
            LateUpdate = 2,
        }
    }
}
