// Stand-in for Unity's coroutines, yield instructions, AsyncOperation and Invoke (UnityEngine), on simulated time.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool m_IsDone;
        internal float m_Progress;
        /// <summary>
        /// No public completed event in this stub adds to this callback, unlike Unity's
        /// AsyncOperation.completed, so Complete never finds one to call.
        /// </summary>
        Action<AsyncOperation> m_Completed;

        public bool isDone { get { return m_IsDone; } }
        public float progress { get { return m_Progress; } }
        /// <summary>
        /// Setting this to false does nothing in this stub: Complete still marks the operation done
        /// with progress 1. Unity instead holds a scene load at progress 0.9, with isDone false,
        /// until this is set back to true.
        /// </summary>
        public bool allowSceneActivation { get; set; } = true;

        internal void Complete()
        {
            if (m_IsDone) return;
            m_IsDone = true;
            m_Progress = 1f;
            var c = m_Completed;
            m_Completed = null;
            if (c != null)
            {
                try { c(this); } catch (Exception e) { Messages.Report(e); }
            }
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object m_Asset;
        public Object asset { get { return m_Asset; } }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait { None, NextFrame, Seconds, EndOfFrame, Fixed, Custom, Async, Routine }

        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Root;
        internal string m_MethodName;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Done;
        internal bool m_Running;
        internal Wait m_Wait;
        internal int m_YieldFrame;
        internal float m_Until;
        internal object m_WaitObject;
        internal List<Coroutine> m_Waiters;

        internal Coroutine() { }
    }

    internal static class CoroutineScheduler
    {
        static readonly List<Coroutine> s_All = new List<Coroutine>();

        internal static void Reset() { s_All.Clear(); }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (owner == null || owner.m_Destroyed) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { m_Owner = owner, m_Root = routine, m_MethodName = methodName };
            co.m_Stack.Push(routine);
            s_All.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            if (co.m_Done || co.m_Running) return;
            co.m_Running = true;
            co.m_Wait = Coroutine.Wait.None;
            co.m_WaitObject = null;
            try
            {
                while (!co.m_Done)
                {
                    IEnumerator top = co.m_Stack.Peek();
                    bool moved;
                    try { moved = top.MoveNext(); }
                    catch (Exception e) { Messages.Report(e); Finish(co); return; }
                    if (co.m_Done) return;
                    if (!moved)
                    {
                        co.m_Stack.Pop();
                        if (co.m_Stack.Count == 0) { Finish(co); return; }
                        continue;
                    }
                    object y = top.Current;
                    co.m_YieldFrame = Time.frameCount;
                    if (y == null) { co.m_Wait = Coroutine.Wait.NextFrame; return; }
                    if (y is WaitForSeconds ws) { co.m_Wait = Coroutine.Wait.Seconds; co.m_Until = Time.time + ws.m_Seconds; return; }
                    if (y is WaitForEndOfFrame) { co.m_Wait = Coroutine.Wait.EndOfFrame; return; }
                    if (y is WaitForFixedUpdate) { co.m_Wait = Coroutine.Wait.Fixed; return; }
                    if (y is Coroutine other)
                    {
                        if (other.m_Done) continue;
                        co.m_Wait = Coroutine.Wait.Routine;
                        co.m_WaitObject = other;
                        (other.m_Waiters ?? (other.m_Waiters = new List<Coroutine>())).Add(co);
                        return;
                    }
                    if (y is AsyncOperation op)
                    {
                        co.m_Wait = Coroutine.Wait.Async;
                        co.m_WaitObject = op;
                        return;
                    }
                    if (y is CustomYieldInstruction cy)
                    {
                        co.m_Wait = Coroutine.Wait.Custom;
                        co.m_WaitObject = cy;
                        return;
                    }
                    if (y is IEnumerator nested) { co.m_Stack.Push(nested); continue; }
                    co.m_Wait = Coroutine.Wait.NextFrame;
                    return;
                }
            }
            finally { co.m_Running = false; }
        }

        static void Finish(Coroutine co)
        {
            if (co.m_Done) return;
            co.m_Done = true;
            co.m_Stack.Clear();
            s_All.Remove(co);
            var waiters = co.m_Waiters;
            co.m_Waiters = null;
            if (waiters != null)
                foreach (Coroutine w in waiters)
                    if (!w.m_Done && w.m_WaitObject == co && OwnerAlive(w)) Step(w);
        }

        static bool OwnerAlive(Coroutine co)
        {
            MonoBehaviour o = co.m_Owner;
            return !o.m_Destroyed && o.gameObject.activeInHierarchy;
        }

        static bool Ready(Coroutine co, Coroutine.Wait phase)
        {
            switch (co.m_Wait)
            {
                case Coroutine.Wait.NextFrame: return phase == Coroutine.Wait.NextFrame && co.m_YieldFrame < Time.frameCount;
                case Coroutine.Wait.Seconds: return phase == Coroutine.Wait.NextFrame && co.m_YieldFrame < Time.frameCount && Time.time >= co.m_Until;
                case Coroutine.Wait.EndOfFrame: return phase == Coroutine.Wait.EndOfFrame;
                case Coroutine.Wait.Fixed: return phase == Coroutine.Wait.Fixed;
                case Coroutine.Wait.Async: return phase == Coroutine.Wait.NextFrame && co.m_YieldFrame < Time.frameCount && ((AsyncOperation)co.m_WaitObject).m_IsDone;
                case Coroutine.Wait.Custom:
                    if (phase != Coroutine.Wait.NextFrame || co.m_YieldFrame >= Time.frameCount) return false;
                    try { return !((CustomYieldInstruction)co.m_WaitObject).keepWaiting; }
                    catch (Exception e) { Messages.Report(e); Finish(co); return false; }
                default: return false;
            }
        }

        // phase: NextFrame (after Update), EndOfFrame, Fixed (after each physics step)
        internal static void Resume(Coroutine.Wait phase)
        {
            if (s_All.Count == 0) return;
            foreach (Coroutine co in s_All.ToArray())
            {
                if (co.m_Done) continue;
                if (!OwnerAlive(co)) { Finish(co); continue; }
                if (Ready(co, phase)) Step(co);
            }
        }

        static void StopWhere(Predicate<Coroutine> match)
        {
            foreach (Coroutine co in s_All.ToArray())
                if (!co.m_Done && match(co)) Finish(co);
        }

        internal static void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return;
            StopWhere(c => c.m_Owner == (object)owner && c.m_Root == routine);
        }

        internal static void Stop(MonoBehaviour owner, Coroutine routine)
        {
            if (routine == null) return;
            Finish(routine);
        }

        internal static void Stop(MonoBehaviour owner, string methodName)
        {
            StopWhere(c => c.m_Owner == (object)owner && c.m_MethodName == methodName);
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            StopWhere(c => c.m_Owner == (object)owner);
        }
    }

    internal static class InvokeScheduler
    {
        class Entry
        {
            public MonoBehaviour target;
            public string method;
            public float time;
            public float repeat;
            public bool cancelled;
        }

        static readonly List<Entry> s_Entries = new List<Entry>();

        internal static void Reset() { s_Entries.Clear(); }

        internal static void Add(MonoBehaviour target, string method, float delay, float repeat)
        {
            if (target == null) return;
            if (repeat == 0f) { Debug.LogError("Invoke repeat rate has to be larger than 0.00001F"); return; }
            s_Entries.Add(new Entry { target = target, method = method, time = Time.time + Mathf.Max(0f, delay), repeat = repeat });
        }

        internal static void Cancel(MonoBehaviour target, string method)
        {
            foreach (Entry e in s_Entries)
                if (e.target == (object)target && (method == null || e.method == method)) e.cancelled = true;
            s_Entries.RemoveAll(e => e.cancelled);
        }

        internal static bool IsInvoking(MonoBehaviour target, string method)
        {
            foreach (Entry e in s_Entries)
                if (!e.cancelled && e.target == (object)target && (method == null || e.method == method)) return true;
            return false;
        }

        internal static void Run()
        {
            if (s_Entries.Count == 0) return;
            float now = Time.time;
            foreach (Entry e in s_Entries.ToArray())
            {
                if (e.cancelled) continue;
                if (e.target.m_Destroyed) { e.cancelled = true; continue; }
                if (e.time > now) continue;
                if (e.repeat > 0f) e.time += e.repeat; else e.cancelled = true;
                if (!e.target.gameObject.activeInHierarchy) continue;
                object r;
                if (!Messages.TryCall(e.target, e.method, null, false, out r))
                    Debug.LogError("Trying to Invoke method: " + e.target.GetType().Name + "." + e.method + " couldn't be called.");
            }
            s_Entries.RemoveAll(e => e.cancelled);
        }
    }
}
