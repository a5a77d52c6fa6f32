// Stand-in for Unity's ParticleSystem, Animation and Animator (UnityEngine): no simulation of particles or
// poses; play state follows simulated time (duration, lifetime, clip length, loop).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemStopBehavior { StopEmitting = 1 }

    public class ParticleSystem : Component
    {
        [NonSerialized] bool m_Playing;
        [NonSerialized] bool m_Paused;
        [NonSerialized] double m_StartTime;
        [NonSerialized] float m_PausedAt;

        public float duration { get; set; } = 5f;
        public bool loop { get; set; } = true;
        public bool playOnAwake { get; set; } = true;
        public float startDelay { get; set; }
        public float startLifetime { get; set; } = 5f;
        public float startSpeed { get; set; } = 5f;
        public float startSize { get; set; } = 1f;
        public float playbackSpeed { get; set; } = 1f;

        double Now { get { return Time.s_Time; } }

        float Elapsed { get { return m_Paused ? m_PausedAt : (float)(Now - m_StartTime) * playbackSpeed; } }

        bool AliveSelf { get { return m_Playing && (loop || Elapsed < startDelay + duration + startLifetime); } }

        IEnumerable<ParticleSystem> Tree(bool withChildren)
        {
            if (!withChildren) return new[] { this };
            return gameObject.GetComponentsInChildren<ParticleSystem>(true);
        }

        public void Play(bool withChildren)
        {
            foreach (ParticleSystem p in Tree(withChildren))
            {
                if (p.m_Playing && p.m_Paused) { p.m_Paused = false; p.m_StartTime = Now - p.m_PausedAt / Math.Max(0.0001f, p.playbackSpeed); continue; }
                if (p.AliveSelf && !p.m_Paused) continue;
                p.m_Playing = true; p.m_Paused = false; p.m_StartTime = Now;
            }
        }

        public void Stop(bool withChildren) { Stop(withChildren, ParticleSystemStopBehavior.StopEmitting); }
        /// <summary>
        /// The stop behaviour is ignored and playing ends at once, so IsAlive turns false right
        /// away. Unity with StopEmitting keeps the particles already emitted alive until their
        /// lifetime runs out.
        /// </summary>
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            foreach (ParticleSystem p in Tree(withChildren)) { p.m_Playing = false; p.m_Paused = false; }
        }

        public void Pause(bool withChildren)
        {
            foreach (ParticleSystem p in Tree(withChildren))
                if (p.m_Playing && !p.m_Paused) { p.m_PausedAt = p.Elapsed; p.m_Paused = true; }
        }

        /// <summary>
        /// Does nothing in this stub, unlike Unity, which removes all live particles; play state
        /// and IsAlive are left as they were.
        /// </summary>
        public void Clear(bool withChildren) { }

        public bool IsAlive(bool withChildren)
        {
            foreach (ParticleSystem p in Tree(withChildren)) if (p.AliveSelf) return true;
            return false;
        }

        internal override void EngineOnEnable()
        {
            if (playOnAwake && !m_Playing) { m_Playing = true; m_Paused = false; m_StartTime = Now; }
        }

        internal override void EngineOnDisable() { m_Playing = false; m_Paused = false; }
    }

    public enum WrapMode { Default = 0, Loop = 2, PingPong = 4, ClampForever = 8 }

    public enum PlayMode { StopSameLayer = 0 }

    public sealed class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
    }

    public sealed class AnimationState
    {
        internal Animation m_Owner;
        internal bool m_Playing;
        internal double m_StartTime;

        public AnimationClip clip { get; internal set; }
        public string name { get; set; }
        public float speed { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
        public float length { get { return clip != null ? clip.length : 0f; } }

        public float time
        {
            get { return m_Playing ? (float)(Time.s_Time - m_StartTime) * speed : 0f; }
            set { m_StartTime = Time.s_Time - value / (speed == 0f ? 1f : speed); }
        }

        internal bool Running
        {
            get
            {
                if (!m_Playing) return false;
                WrapMode w = wrapMode != WrapMode.Default ? wrapMode : m_Owner.wrapMode;
                if (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever) return true;
                if (speed >= 0f ? time >= length : time <= 0f) { m_Playing = false; return false; }
                return true;
            }
        }
    }

    public class Animation : Behaviour, IEnumerable
    {
        [NonSerialized] readonly List<AnimationState> m_States = new List<AnimationState>();
        AnimationClip m_Clip;

        public AnimationClip clip { get { return m_Clip; } set { m_Clip = value; if (value != null) State(value.name, value); } }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public AnimationClip[] clips { get; set; } = new AnimationClip[0];

        AnimationState State(string name, AnimationClip clip)
        {
            foreach (AnimationState s in m_States) if (s.name == name) { if (clip != null) s.clip = clip; return s; }
            if (clip == null)
            {
                foreach (AnimationClip c in clips) if (c != null && c.name == name) clip = c;
                if (clip == null) return null;
            }
            var st = new AnimationState { m_Owner = this, name = name, clip = clip, wrapMode = clip.wrapMode };
            m_States.Add(st);
            return st;
        }

        public AnimationState this[string name] { get { return State(name, null); } }

        public bool isPlaying
        {
            get { foreach (AnimationState s in m_States) if (s.Running) return true; return false; }
        }

        public bool Play() { return m_Clip != null && Play(m_Clip.name); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }

        /// <summary>
        /// Always rewinds the state to its start, or to its end for negative speed, unlike Unity,
        /// where playing an animation that is already playing does not rewind it. The mode is
        /// ignored and every other state is stopped.
        /// </summary>
        public bool Play(string animation, PlayMode mode)
        {
            AnimationState s = State(animation, null);
            if (s == null || !isActiveAndEnabled) return false;
            foreach (AnimationState o in m_States) if (o != s) o.m_Playing = false;
            s.m_Playing = true;
            s.time = s.speed >= 0f ? 0f : s.length;
            return true;
        }

        public void Stop() { foreach (AnimationState s in m_States) s.m_Playing = false; }

        public IEnumerator GetEnumerator()
        {
            foreach (AnimationClip c in clips) if (c != null) State(c.name, c);
            return m_States.ToArray().GetEnumerator();
        }

        internal override void EngineOnEnable() { if (playAutomatically && m_Clip != null) Play(); }
        internal override void EngineOnDisable() { Stop(); }
    }
}
