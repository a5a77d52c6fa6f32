// Stand-in for Unity's player loop (UnityEngine): object registry, activation, Start/Update order, destruction.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class PlayerLoop
    {
        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Component> s_Components = new List<Component>();
        static readonly List<MonoBehaviour> s_StartQueue = new List<MonoBehaviour>();
        static readonly List<Object> s_PendingDestroy = new List<Object>();
        static readonly List<KeyValuePair<Object, float>> s_DelayedDestroy = new List<KeyValuePair<Object, float>>();
        static MonoBehaviour[] s_Buffer = new MonoBehaviour[64];
        internal static bool s_QuitRequested;

        internal static void Reset()
        {
            foreach (GameObject go in s_Objects.ToArray())
                if (!go.m_Destroyed && go.m_Transform.m_Parent == null) DestroyNow(go);
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_Components.Clear();
            s_StartQueue.Clear();
            s_PendingDestroy.Clear();
            s_DelayedDestroy.Clear();
            s_QuitRequested = false;
            CoroutineScheduler.Reset();
            InvokeScheduler.Reset();
        }

        // ---- registry -----------------------------------------------------------------------
        internal static void RegisterGameObject(GameObject go)
        {
            s_Objects.Add(go);
            s_Components.Add(go.m_Transform);
        }

        internal static List<GameObject> Roots()
        {
            var list = new List<GameObject>();
            foreach (GameObject go in s_Objects)
                if (!go.m_Destroyed && go.m_Transform.m_Parent == null) list.Add(go);
            return list;
        }

        // Every live scene object, roots in creation order, each followed by its children (depth first).
        internal static List<GameObject> SceneGameObjectsInOrder()
        {
            var list = new List<GameObject>();
            foreach (GameObject root in Roots()) root.CollectSubtree(list);
            return list;
        }

        internal static IEnumerable<Object> EnumerateSceneObjects(Type type, bool includeInactive)
        {
            if (type == null) yield break;
            if (type.IsAssignableFrom(typeof(GameObject)))
            {
                foreach (GameObject go in SceneGameObjectsInOrder())
                {
                    if (go.m_Destroyed || (!includeInactive && !go.activeInHierarchy)) continue;
                    yield return go;
                    foreach (Component c in go.m_Components.ToArray())
                        if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
                }
                yield break;
            }
            int n = s_Components.Count;
            for (int i = 0; i < n && i < s_Components.Count; i++)
            {
                Component c = s_Components[i];
                if (c.m_Destroyed || !type.IsInstanceOfType(c)) continue;
                if (!includeInactive && !c.m_GameObject.activeInHierarchy) continue;
                yield return c;
            }
        }

        internal static MonoBehaviour[] BehavioursSnapshot() { return s_Behaviours.ToArray(); }

        // ---- components ---------------------------------------------------------------------
        internal static Component AddComponent(GameObject go, Type type, bool runMessages)
        {
            if (go == null) return null;
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface || type.ContainsGenericParameters)
            {
                Debug.LogError("AddComponent: invalid component type " + (type == null ? "null" : type.FullName));
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(type))
            {
                Debug.LogError("AddComponent: a GameObject has exactly one Transform");
                return null;
            }
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                Type req = rc.m_Type0;
                // Only the first type named by each RequireComponent attribute is added here,
                // unlike Unity, which adds every type (up to three) that the attribute lists.
                if (req != null && go.FindComponent(req) == null && !req.IsAbstract && req != type) AddComponent(go, req, runMessages);
            }
            if (type.IsDefined(typeof(DisallowMultipleComponent), true) && go.FindComponent(type) != null)
            {
                Debug.LogWarning("Can't add component '" + type.Name + "' to " + go.name + " because such a component is already added to the game object!");
                return null;
            }
            Component c = CreateInstance(type, go);
            go.m_Components.Add(c);
            if (!go.m_IsAsset) Register(c);
            if (runMessages && !go.m_IsAsset) ActivateComponent(c);
            return c;
        }

        internal static Component CreateInstance(Type type, GameObject go)
        {
            var c = (Component)RuntimeHelpers.GetUninitializedObject(type);
            c.m_GameObject = go;
            ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (ctor == null) throw new MissingMethodException(type.FullName + " has no parameterless constructor");
            try { ctor.Invoke(c, null); }
            catch (TargetInvocationException e) { Messages.Report(e.InnerException ?? e); }
            c.m_GameObject = go;
            return c;
        }

        internal static void Register(Component c)
        {
            s_Components.Add(c);
            if (c is MonoBehaviour mb) s_Behaviours.Add(mb);
        }

        // Awake (once) and OnEnable for a component whose object is active.
        internal static void ActivateComponent(Component c)
        {
            GameObject go = c.m_GameObject;
            if (c.m_Destroyed || go.m_IsAsset || !go.activeInHierarchy) return;
            MonoBehaviour mb = c as MonoBehaviour;
            if ((object)mb != null)
            {
                if (!mb.m_Awoken)
                {
                    mb.m_Awoken = true;
                    Messages.Call(mb, "Awake");
                }
                if (mb.m_Enabled && !mb.m_Running && !mb.m_Destroyed && go.activeInHierarchy)
                {
                    mb.m_Running = true;
                    Messages.Call(mb, "OnEnable");
                    if (!mb.m_Started && !mb.m_StartQueued && !mb.m_Destroyed)
                    {
                        mb.m_StartQueued = true;
                        s_StartQueue.Add(mb);
                    }
                }
            }
            else
            {
                c.m_Awoken = true;
                if (c.EngineEnabled && !c.m_Running)
                {
                    c.m_Running = true;
                    c.EngineOnEnable();
                }
            }
        }

        internal static void DeactivateComponent(Component c)
        {
            if (!c.m_Running) return;
            c.m_Running = false;
            if (c is MonoBehaviour mb) Messages.Call(mb, "OnDisable");
            else c.EngineOnDisable();
        }

        internal static void EnabledChanged(Component c)
        {
            GameObject go = c.m_GameObject;
            if (c.m_Destroyed || (object)go == null || go.m_IsAsset || !go.activeInHierarchy) return;
            if (c.EngineEnabled) ActivateComponent(c);
            else DeactivateComponent(c);
        }

        internal static void ApplyActivationChange(List<GameObject> list, bool[] before)
        {
            for (int i = 0; i < list.Count; i++)
            {
                GameObject g = list[i];
                if (!before[i] || g.m_Destroyed || g.activeInHierarchy) continue;
                foreach (Component c in g.m_Components.ToArray())
                {
                    DeactivateComponent(c);
                    if (c is MonoBehaviour mb) CoroutineScheduler.StopAll(mb);
                }
            }
            for (int i = 0; i < list.Count; i++)
            {
                GameObject g = list[i];
                if (before[i] || g.m_Destroyed || !g.activeInHierarchy) continue;
                foreach (Component c in g.m_Components.ToArray()) ActivateComponent(c);
            }
        }

        // Awake/OnEnable for a freshly built hierarchy (Instantiate, scene objects).
        internal static void ActivateHierarchy(GameObject root)
        {
            var list = new List<GameObject>();
            root.CollectSubtree(list);
            foreach (GameObject g in list)
            {
                if (g.m_Destroyed || !g.activeInHierarchy) continue;
                foreach (Component c in g.m_Components.ToArray()) ActivateComponent(c);
            }
        }

        // ---- destruction -------------------------------------------------------------------
        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (t > 0f) { s_DelayedDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); return; }
            if (!s_PendingDestroy.Contains(obj)) s_PendingDestroy.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if ((object)obj == null || obj.m_Destroyed) return;
            if (obj is GameObject go) DestroyGameObject(go);
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (obj is Component c) DestroyComponent(c);
            else obj.m_Destroyed = true;
        }

        static void DestroyGameObject(GameObject go)
        {
            var list = new List<GameObject>();
            go.CollectSubtree(list);
            foreach (GameObject g in list)
                foreach (Component c in g.m_Components.ToArray())
                {
                    DeactivateComponent(c);
                    if (c is MonoBehaviour mb) { CoroutineScheduler.StopAll(mb); InvokeScheduler.Cancel(mb, null); }
                }
            foreach (GameObject g in list)
                foreach (Component c in g.m_Components.ToArray())
                {
                    if (c.m_Destroyed) continue;
                    if (c is MonoBehaviour mb && mb.m_Awoken) Messages.Call(mb, "OnDestroy");
                }
            foreach (GameObject g in list)
            {
                foreach (Component c in g.m_Components)
                {
                    c.m_Destroyed = true;
                    if (c is MonoBehaviour mb) { CoroutineScheduler.StopAll(mb); InvokeScheduler.Cancel(mb, null); }
                }
                g.m_Destroyed = true;
            }
            Transform t = go.m_Transform;
            if (t.m_Parent != null) { t.m_Parent.m_Children.Remove(t); t.m_Parent = null; }
        }

        static void DestroyComponent(Component c)
        {
            DeactivateComponent(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if ((object)mb != null)
            {
                CoroutineScheduler.StopAll(mb);
                InvokeScheduler.Cancel(mb, null);
                if (mb.m_Awoken && !c.m_GameObject.m_IsAsset) Messages.Call(mb, "OnDestroy");
            }
            c.m_Destroyed = true;
            c.m_GameObject.m_Components.Remove(c);
        }

        internal static void ProcessDestroys()
        {
            if (s_DelayedDestroy.Count > 0)
            {
                float now = Time.time;
                for (int i = 0; i < s_DelayedDestroy.Count; i++)
                {
                    if (s_DelayedDestroy[i].Value > now) continue;
                    if (!s_PendingDestroy.Contains(s_DelayedDestroy[i].Key)) s_PendingDestroy.Add(s_DelayedDestroy[i].Key);
                    s_DelayedDestroy.RemoveAt(i--);
                }
            }
            while (s_PendingDestroy.Count > 0)
            {
                Object[] batch = s_PendingDestroy.ToArray();
                s_PendingDestroy.Clear();
                foreach (Object o in batch) DestroyNow(o);
            }
        }

        // ---- frame phases ------------------------------------------------------------------
        static void RunStarts()
        {
            int guard = 0;
            while (s_StartQueue.Count > 0 && guard++ < 100)
            {
                MonoBehaviour[] batch = s_StartQueue.ToArray();
                s_StartQueue.Clear();
                foreach (MonoBehaviour mb in batch)
                {
                    mb.m_StartQueued = false;
                    if (mb.m_Destroyed || mb.m_Started || !mb.m_Running) continue;
                    mb.m_Started = true;
                    Messages.Call(mb, "Start");
                }
            }
        }

        static void CallAll(string message)
        {
            int n = s_Behaviours.Count;
            if (s_Buffer.Length < n) s_Buffer = new MonoBehaviour[n * 2];
            s_Behaviours.CopyTo(s_Buffer);
            for (int i = 0; i < n; i++)
            {
                MonoBehaviour mb = s_Buffer[i];
                s_Buffer[i] = null;
                if (mb.m_Destroyed || !mb.m_Started || !mb.m_Running) continue;
                Messages.Call(mb, message);
            }
        }

        internal static void Frame(float dt)
        {
            Time.BeginFrame(dt);
            Input.BeginFrame();

            int steps = 0;
            while (Time.NextFixedStep())
            {
                Time.s_InFixed = true;
                try
                {
                    RunStarts();
                    CallAll("FixedUpdate");
                    Physics.StepSimulation(Time.fixedDeltaTime);
                    CoroutineScheduler.Resume(Coroutine.Wait.Fixed);
                }
                finally { Time.s_InFixed = false; }
                // This stub stops catching up after 20 fixed steps in one frame and drops the
                // remaining fixed time by setting fixed time to frame time. Unity instead limits
                // catch-up through Time.maximumDeltaTime.
                if (++steps >= 20) { Time.s_FixedTime = Time.s_Time; break; }
            }

            RunStarts();
            CallAll("Update");
            InvokeScheduler.Run();
            CoroutineScheduler.Resume(Coroutine.Wait.NextFrame);
            RunStarts();
            CallAll("LateUpdate");
            CoroutineScheduler.Resume(Coroutine.Wait.EndOfFrame);

            ProcessDestroys();
            SceneManagement.SceneManager.EndOfFrame();
            // objects destroyed while a scene loaded are gone before the next frame, as in Unity
            ProcessDestroys();
            Compact();
        }

        static void Compact()
        {
            s_Objects.RemoveAll(g => g.m_Destroyed);
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            s_Components.RemoveAll(c => c.m_Destroyed);
        }
    }
}
