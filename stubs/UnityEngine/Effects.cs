// Stand-in for Unity's ParticleSystem, Animation and Animator (UnityEngine): no simulation of particles or
// poses; play state follows simulated time (duration, lifetime, clip length, loop).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }
    public enum ParticleSystemSimulationSpace { Local = 0, World = 1, Custom = 2 }
    public enum ParticleSystemScalingMode { Hierarchy = 0, Local = 1, Shape = 2 }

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
        public Color startColor { get; set; } = Color.white;
        public float startRotation { get; set; }
        public float playbackSpeed { get; set; } = 1f;
        public float simulationSpeed { get { return playbackSpeed; } set { playbackSpeed = value; } }
        public float emissionRate { get; set; } = 10f;
        public int maxParticles { get; set; } = 1000;
        public bool useAutoRandomSeed { get; set; } = true;
        public uint randomSeed { get; set; }

        public MainModule main { get { return new MainModule(this); } }
        public EmissionModule emission { get { return new EmissionModule(this); } }

        double Now { get { return Time.s_Time; } }

        float Elapsed { get { return m_Paused ? m_PausedAt : (float)(Now - m_StartTime) * playbackSpeed; } }

        public float time
        {
            get { return m_Playing ? (loop && duration > 0f ? Elapsed % duration : Math.Min(Elapsed, duration)) : 0f; }
            set { m_StartTime = Now - value / Math.Max(0.0001f, playbackSpeed); }
        }

        bool Emitting { get { return m_Playing && (loop || Elapsed < startDelay + duration); } }
        bool AliveSelf { get { return m_Playing && (loop || Elapsed < startDelay + duration + startLifetime); } }

        public bool isPlaying { get { return AliveSelf && !m_Paused; } }
        public bool isEmitting { get { return Emitting && !m_Paused; } }
        public bool isPaused { get { return m_Playing && m_Paused; } }
        public bool isStopped { get { return !AliveSelf; } }
        public int particleCount { get { return isEmitting ? Math.Max(1, (int)(emissionRate * Math.Min(Elapsed, startLifetime))) : 0; } }

        IEnumerable<ParticleSystem> Tree(bool withChildren)
        {
            if (!withChildren) return new[] { this };
            return gameObject.GetComponentsInChildren<ParticleSystem>(true);
        }

        public void Play() { Play(true); }
        public void Play(bool withChildren)
        {
            foreach (ParticleSystem p in Tree(withChildren))
            {
                if (p.m_Playing && p.m_Paused) { p.m_Paused = false; p.m_StartTime = Now - p.m_PausedAt / Math.Max(0.0001f, p.playbackSpeed); continue; }
                if (p.AliveSelf && !p.m_Paused) continue;
                p.m_Playing = true; p.m_Paused = false; p.m_StartTime = Now;
            }
        }

        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { Stop(withChildren, ParticleSystemStopBehavior.StopEmitting); }
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            foreach (ParticleSystem p in Tree(withChildren)) { p.m_Playing = false; p.m_Paused = false; }
        }

        public void Pause() { Pause(true); }
        public void Pause(bool withChildren)
        {
            foreach (ParticleSystem p in Tree(withChildren))
                if (p.m_Playing && !p.m_Paused) { p.m_PausedAt = p.Elapsed; p.m_Paused = true; }
        }

        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { }

        public void Simulate(float t) { Simulate(t, true, true); }
        public void Simulate(float t, bool withChildren) { Simulate(t, withChildren, true); }
        public void Simulate(float t, bool withChildren, bool restart)
        {
            foreach (ParticleSystem p in Tree(withChildren))
            {
                p.m_Playing = true; p.m_Paused = true;
                p.m_PausedAt = restart ? t : p.m_PausedAt + t;
            }
        }

        public void Emit(int count) { }

        public bool IsAlive() { return IsAlive(true); }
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

        public struct MinMaxCurve
        {
            public float constant;
            public float constantMin;
            public float constantMax;
            public MinMaxCurve(float constant) { this.constant = constant; constantMin = constantMax = constant; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }

        public struct MinMaxGradient
        {
            public Color color;
            public MinMaxGradient(Color color) { this.color = color; }
            public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
        }

        public struct MainModule
        {
            readonly ParticleSystem m_PS;
            internal MainModule(ParticleSystem ps) { m_PS = ps; }
            public float duration { get { return m_PS.duration; } set { m_PS.duration = value; } }
            public bool loop { get { return m_PS.loop; } set { m_PS.loop = value; } }
            public bool playOnAwake { get { return m_PS.playOnAwake; } set { m_PS.playOnAwake = value; } }
            public MinMaxCurve startLifetime { get { return m_PS.startLifetime; } set { m_PS.startLifetime = value.constant; } }
            public MinMaxCurve startSpeed { get { return m_PS.startSpeed; } set { m_PS.startSpeed = value.constant; } }
            public MinMaxCurve startSize { get { return m_PS.startSize; } set { m_PS.startSize = value.constant; } }
            public MinMaxCurve startDelay { get { return m_PS.startDelay; } set { m_PS.startDelay = value.constant; } }
            public MinMaxCurve startRotation { get { return m_PS.startRotation; } set { m_PS.startRotation = value.constant; } }
            public MinMaxGradient startColor { get { return m_PS.startColor; } set { m_PS.startColor = value.color; } }
            public float simulationSpeed { get { return m_PS.playbackSpeed; } set { m_PS.playbackSpeed = value; } }
            public int maxParticles { get { return m_PS.maxParticles; } set { m_PS.maxParticles = value; } }
            public ParticleSystemSimulationSpace simulationSpace { get; set; }
            public ParticleSystemScalingMode scalingMode { get; set; }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem m_PS;
            internal EmissionModule(ParticleSystem ps) { m_PS = ps; }
            public bool enabled { get { return true; } set { } }
            public MinMaxCurve rateOverTime { get { return m_PS.emissionRate; } set { m_PS.emissionRate = value.constant; } }
        }
    }

    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
    public enum AnimationBlendMode { Blend = 0, Additive = 1 }

    public sealed class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
        public float frameRate { get; set; } = 60f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; } = true;
        public bool empty { get { return false; } }
        public void SampleAnimation(GameObject go, float time) { }
    }

    public sealed class AnimationState
    {
        internal Animation m_Owner;
        internal bool m_Playing;
        internal double m_StartTime;

        public AnimationClip clip { get; internal set; }
        public string name { get; set; }
        public bool enabled { get { return m_Playing; } set { m_Playing = value; } }
        public float weight { get; set; } = 1f;
        public float speed { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
        public int layer { get; set; }
        public AnimationBlendMode blendMode { get; set; }
        public float length { get { return clip != null ? clip.length : 0f; } }

        public float time
        {
            get { return m_Playing ? (float)(Time.s_Time - m_StartTime) * speed : 0f; }
            set { m_StartTime = Time.s_Time - value / (speed == 0f ? 1f : speed); }
        }

        public float normalizedTime
        {
            get { return length > 0f ? time / length : 0f; }
            set { time = value * length; }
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
        public bool animatePhysics { get; set; }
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

        public bool IsPlaying(string name) { AnimationState s = State(name, null); return s != null && s.Running; }

        public bool Play() { return m_Clip != null && Play(m_Clip.name); }
        public bool Play(PlayMode mode) { return Play(); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }

        public bool Play(string animation, PlayMode mode)
        {
            AnimationState s = State(animation, null);
            if (s == null || !isActiveAndEnabled) return false;
            foreach (AnimationState o in m_States) if (o != s) o.m_Playing = false;
            s.m_Playing = true;
            s.time = s.speed >= 0f ? 0f : s.length;
            return true;
        }

        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation); }
        public AnimationState PlayQueued(string animation) { Play(animation); return this[animation]; }
        public AnimationState PlayQueued(string animation, QueueMode queue) { return PlayQueued(animation); }

        public void Stop() { foreach (AnimationState s in m_States) s.m_Playing = false; }
        public void Stop(string name) { AnimationState s = State(name, null); if (s != null) s.m_Playing = false; }
        public void Rewind() { foreach (AnimationState s in m_States) s.time = 0f; }
        public void Rewind(string name) { AnimationState s = State(name, null); if (s != null) s.time = 0f; }
        public void Sample() { }
        public void Blend(string animation) { Play(animation); }
        public void Blend(string animation, float targetWeight) { Play(animation); }
        public void Blend(string animation, float targetWeight, float fadeLength) { Play(animation); }

        public void AddClip(AnimationClip clip, string newName)
        {
            if (clip == null) return;
            var list = new List<AnimationClip>(clips) { clip };
            clips = list.ToArray();
            State(newName, clip);
        }

        public void RemoveClip(string clipName) { m_States.RemoveAll(s => s.name == clipName); }
        public int GetClipCount() { return m_States.Count; }
        public AnimationClip GetClip(string name) { AnimationState s = State(name, null); return s == null ? null : s.clip; }

        public IEnumerator GetEnumerator()
        {
            foreach (AnimationClip c in clips) if (c != null) State(c.name, c);
            return m_States.ToArray().GetEnumerator();
        }

        internal override void EngineOnEnable() { if (playAutomatically && m_Clip != null) Play(); }
        internal override void EngineOnDisable() { Stop(); }
    }

    public class RuntimeAnimatorController : Object { }

    public struct AnimatorStateInfo
    {
        internal int m_Hash;
        internal float m_NormalizedTime;
        public float normalizedTime { get { return m_NormalizedTime; } }
        public float length { get { return 1f; } }
        public bool IsName(string name) { return Animator.StringToHash(name) == m_Hash; }
        public int shortNameHash { get { return m_Hash; } }
        public int fullPathHash { get { return m_Hash; } }
    }

    public class Animator : Behaviour
    {
        [NonSerialized] readonly Dictionary<int, object> m_Params = new Dictionary<int, object>();
        [NonSerialized] int m_State;
        [NonSerialized] double m_StateStart;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }

        public static int StringToHash(string name)
        {
            unchecked
            {
                int h = (int)2166136261;
                foreach (char c in name ?? "") h = (h ^ c) * 16777619;
                return h;
            }
        }

        public void SetTrigger(string name) { m_Params[StringToHash(name)] = true; }
        public void SetTrigger(int id) { m_Params[id] = true; }
        public void ResetTrigger(string name) { m_Params.Remove(StringToHash(name)); }
        public void SetBool(string name, bool value) { m_Params[StringToHash(name)] = value; }
        public void SetBool(int id, bool value) { m_Params[id] = value; }
        public bool GetBool(string name) { object v; return m_Params.TryGetValue(StringToHash(name), out v) && v is bool b && b; }
        public void SetFloat(string name, float value) { m_Params[StringToHash(name)] = value; }
        public void SetFloat(int id, float value) { m_Params[id] = value; }
        public float GetFloat(string name) { object v; return m_Params.TryGetValue(StringToHash(name), out v) && v is float f ? f : 0f; }
        public void SetInteger(string name, int value) { m_Params[StringToHash(name)] = value; }
        public void SetInteger(int id, int value) { m_Params[id] = value; }
        public int GetInteger(string name) { object v; return m_Params.TryGetValue(StringToHash(name), out v) && v is int i ? i : 0; }

        public void Play(string stateName) { Play(StringToHash(stateName)); }
        public void Play(string stateName, int layer) { Play(stateName); }
        public void Play(string stateName, int layer, float normalizedTime) { Play(stateName); }
        public void Play(int stateNameHash) { m_State = stateNameHash; m_StateStart = Time.s_Time; }
        public void CrossFade(string stateName, float transitionDuration) { Play(stateName); }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { m_Hash = m_State, m_NormalizedTime = (float)(Time.s_Time - m_StateStart) * speed };
        }

        public void Update(float deltaTime) { }
        public void Rebind() { }
    }
}
