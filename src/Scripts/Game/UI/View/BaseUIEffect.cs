/*
 * Drives a UI effect made of child particle systems and legacy Animation components. Init gathers
 * them once, including inactive ones, moves the object to the UI layer, can force a sorting order
 * and render queue on their renderers, and records each particle system's start size and speed so
 * SetEffScale can scale from those values. Play, Pause and Stop control the parts together. While
 * checkDisable is set, each Update runs CheckDisable, which calls Stop, and so deactivates the
 * object, once nothing is playing or once a set lifetime has run out.
 */
using Game.UI.Core;
using UnityEngine;

namespace Game.UI
{
    public class BaseUIEffect : MonoBehaviour
    {
        /// <summary>
        /// 是否始终面向相机
        /// </summary>
        protected bool m_IsBillboard = false;
        /// <summary>
        /// 生命周期
        /// </summary>
        protected float m_LifeTimer = 0f;
        /// <summary>
        /// 默认生命周期为-1，代表不设置勇士时常，通过获取子物体特效或动画播放状态就行检测，有些粒子长时间播放的可以通过设置生命周期时常自动检测
        /// </summary>
        protected float m_LifeTimeMax = -1f;
        /// <summary>
        /// 配置是否在睁枚检测中隐藏，默认为true,配置为Cycle的常时间播放特效需要自动检测隐藏
        /// </summary>
        public bool checkDisable = true;
        protected ParticleSystem[] m_ParticleSystems;
        /// <summary>
        /// 播放的动画
        /// </summary>
        protected Animation[] m_Animations;

        /// <summary>
        /// Parallel to m_ParticleSystems by index and filled once in Init; SetEffScale reads them
        /// at the same indices.
        /// </summary>
        protected float[] m_PSInitStartSizes;
        protected float[] m_PSInitStartSpeeds;
        private bool m_IsInit;
        public bool useRenderInfo;

        public RenderInfo renderInfo = new RenderInfo();

        [System.Serializable]
        public class RenderInfo
        {
            /// <summary>
            /// 渲染层级
            /// </summary>
            public int sortingOrder = 0;
            /// <summary>
            /// 材质渲染层级
            /// </summary>
            public int renderQueue = 10001;
        }

        /// <summary>
        /// Init is public and guarded by m_IsInit, so a caller can run it before Awake without the
        /// setup happening twice.
        /// </summary>
        protected virtual void Awake()
        {
            Init();
        }

        public virtual void Init()
        {
            if (m_IsInit)
            {
                return;
            }

            m_IsInit = true;
            UITools.SetLayer(transform, "UI");
            // Passing true includes inactive children, so parts switched off in the prefab are
            // still played, stopped and scaled.
            m_ParticleSystems = GetComponentsInChildren<ParticleSystem>(true);
            m_Animations = GetComponentsInChildren<Animation>(true);
            if (useRenderInfo)
            {
                MeshRenderer[] meshRenderer = GetComponentsInChildren<MeshRenderer>(true);
                if (meshRenderer != null)
                {
                    for (int i = 0; i < meshRenderer.Length; i++)
                    {
                        meshRenderer[i].sortingOrder = renderInfo.sortingOrder;
                        // Renderer.materials gives this renderer its own material instances, so
                        // the render queue change stays with this effect rather than the shared
                        // asset.
                        Material[] mats = meshRenderer[i].materials;
                        if (mats != null)
                        {
                            for (int j = 0; j < mats.Length; j++)
                            {
                                mats[j].renderQueue = renderInfo.renderQueue;
                            }
                        }
                    }
                }
            }
            // 初始化可能设置的缩放值
            if (m_ParticleSystems != null)
            {
                m_PSInitStartSizes = new float[m_ParticleSystems.Length];
                m_PSInitStartSpeeds = new float[m_ParticleSystems.Length];
                for (int j = 0; j < m_ParticleSystems.Length; j++)
                {
                    // Keeping the first values lets SetEffScale multiply from a fixed base instead
                    // of compounding: a start size of 2 scaled by 1.5 gives 3, and a later scale
                    // of 1 gives 2 again.
                    m_PSInitStartSizes[j] = m_ParticleSystems[j].startSize;
                    m_PSInitStartSpeeds[j] = m_ParticleSystems[j].startSpeed;
                }

                if (useRenderInfo)
                {
                    for (int i = 0; i < m_ParticleSystems.Length; i++)
                    {
                        var psRender = m_ParticleSystems[i].GetComponent<ParticleSystemRenderer>();
                        if (psRender != null)
                        {
                            psRender.sortingOrder = renderInfo.sortingOrder;
                            Material[] mats = psRender.materials;
                            if (mats != null)
                            {
                                for (int j = 0; j < mats.Length; j++)
                                {
                                    mats[j].renderQueue = renderInfo.renderQueue;
                                }
                            }
                        }
                    }
                }
            }

        }

        protected virtual void Update()
        {
            if (checkDisable)
            {
                CheckDisable(Time.deltaTime);
            }
        }

        protected virtual void LateUpdate()
        {
            if (m_IsBillboard)
            {
                // Billboarding runs in LateUpdate, after Update; it copies the UI camera's
                // rotation and does nothing while there is no current camera.
                Camera mainCamera = UICamera.currentCamera;
                if (mainCamera != null)
                {
                    gameObject.transform.rotation = mainCamera.transform.rotation;
                }
            }
        }

        // 是否隐藏回收
        protected virtual void CheckDisable(float deltaTime)
        {
            // allAlive stays true only when nothing is left running, and true makes the effect
            // stop below.
            bool allAlive = true;

            // A positive lifetime replaces the playback checks: with m_LifeTimeMax 2 the timer
            // adds each frame's delta, and on the frame it reaches 2 the effect stops and the
            // timer restarts at zero.
            if (m_LifeTimeMax > 0)
            {
                m_LifeTimer += deltaTime;
                if (m_LifeTimer >= m_LifeTimeMax)
                {
                    allAlive = true;
                    m_LifeTimer = 0f;
                }
                else
                {
                    allAlive = false;
                }
            }
            else
            {
                if (m_ParticleSystems != null)
                {
                    for (int i = 0; i < m_ParticleSystems.Length; i++)
                    {
                        // IsAlive(true) also counts child particle systems, so any one still
                        // emitting or holding particles keeps the effect running.
                        if (m_ParticleSystems[i].IsAlive(true))
                        {
                            allAlive = false;
                            break;
                        }
                    }
                }

                // Animations are checked only when no particle system is alive; an effect with
                // neither particle systems nor animations is stopped on its first checked frame.
                if (allAlive && m_Animations != null)
                {
                    for (int i = 0; i < m_Animations.Length; i++)
                    {
                        if (m_Animations[i].isPlaying)
                        {
                            allAlive = false;
                            break;
                        }
                    }
                }
            }

            if (allAlive)
            {
                Stop();
            }
        }

        public void Play()
        {
            // Activation comes first, since the particle systems and animations under an inactive
            // object would not play.
            gameObject.SetActive(true);
            m_LifeTimer = 0f;
            if (m_ParticleSystems != null)
            {
                for (int i = 0; i < m_ParticleSystems.Length; i++)
                {
                    m_ParticleSystems[i].Play(true);
                }
            }
            if (m_Animations != null)
            {
                for (int i = 0; i < m_Animations.Length; i++)
                {
                    AnimationClip clip = m_Animations[i].clip;
                    if (clip != null)
                    {
                        // Speed goes back to 1 because Pause freezes clips by setting it to 0.
                        m_Animations[i][clip.name].speed = 1f;
                        m_Animations[i].Play();
                    }
                }
            }
        }

        public void Stop()
        {
            if (m_ParticleSystems != null)
            {
                for (int i = 0; i < m_ParticleSystems.Length; i++)
                {
                    // 设置粒子静止
                    m_ParticleSystems[i].Stop(true);
                    // 静止粒子动画
                    m_ParticleSystems[i].Clear(true);
                }
            }
            if (m_Animations != null)
            {
                for (int i = 0; i < m_Animations.Length; i++)
                {
                    m_Animations[i].Stop();
                }
            }
            // The timer reset means a replayed effect with a lifetime counts its time from zero.
            gameObject.SetActive(false);
            m_LifeTimer = 0f;
        }

        public void Pause()
        {
            if (m_ParticleSystems != null)
            {
                for (int i = 0; i < m_ParticleSystems.Length; i++)
                {
                    m_ParticleSystems[i].Pause(true);
                }
            }

            if (m_Animations != null)
            {
                for (int i = 0; i < m_Animations.Length; i++)
                {
                    AnimationClip clip = m_Animations[i].clip;
                    if (clip != null)
                    {
                        // Clips are frozen by speed 0 rather than stopped; Play sets the speed
                        // back to 1.
                        m_Animations[i][clip.name].speed = 0;
                    }
                }
            }
        }

        public void SetEffScale(float scale)
        {
            if (m_ParticleSystems != null)
            {
                for (int i = 0; i < m_ParticleSystems.Length; i++)
                {
                    // Uses the snapshot arrays Init filled at the same indices.
                    m_ParticleSystems[i].startSize = m_PSInitStartSizes[i] * scale;
                    m_ParticleSystems[i].startSpeed = m_PSInitStartSpeeds[i] * scale;
                }
            }
        }

        public void SetLifeTimeMax(float time)
        {
            // Zero or below makes CheckDisable watch playback instead; a positive value stops the
            // effect after that many seconds.
            m_LifeTimeMax = time;
        }
    }
}
