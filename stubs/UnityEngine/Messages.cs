// Stand-in for Unity's script messages (UnityEngine): finds Awake/Update/... and SendMessage targets by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> s_Methods = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();
        static readonly Dictionary<Type, Dictionary<string, Func<object, object>>> s_ZeroArg = new Dictionary<Type, Dictionary<string, Func<object, object>>>();

        // Methods called `name` on the script type and its script base classes, most derived first.
        internal static MethodInfo[] Lookup(Type type, string name)
        {
            Dictionary<string, MethodInfo[]> byName;
            if (!s_Methods.TryGetValue(type, out byName)) s_Methods[type] = byName = new Dictionary<string, MethodInfo[]>();
            MethodInfo[] found;
            if (byName.TryGetValue(name, out found)) return found;
            var list = new List<MethodInfo>();
            for (Type t = type; t != null && t.Assembly != typeof(Messages).Assembly && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Flags))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    bool hidden = false;
                    var ps = m.GetParameters();
                    foreach (MethodInfo e in list)
                    {
                        var eps = e.GetParameters();
                        if (eps.Length != ps.Length) continue;
                        bool same = true;
                        for (int i = 0; i < ps.Length; i++) if (eps[i].ParameterType != ps[i].ParameterType) same = false;
                        if (same) { hidden = true; break; }
                    }
                    if (!hidden) list.Add(m);
                }
            }
            found = list.ToArray();
            byName[name] = found;
            return found;
        }

        static Func<object, object> ZeroArg(Type type, string name)
        {
            Dictionary<string, Func<object, object>> byName;
            if (!s_ZeroArg.TryGetValue(type, out byName)) s_ZeroArg[type] = byName = new Dictionary<string, Func<object, object>>();
            Func<object, object> f;
            if (byName.TryGetValue(name, out f)) return f;
            MethodInfo mi = null;
            foreach (MethodInfo m in Lookup(type, name)) if (m.GetParameters().Length == 0) { mi = m; break; }
            if (mi != null)
            {
                var p = Expression.Parameter(typeof(object), "o");
                Expression call = Expression.Call(Expression.Convert(p, mi.DeclaringType), mi);
                Expression body = mi.ReturnType == typeof(void)
                    ? (Expression)Expression.Block(call, Expression.Constant(null, typeof(object)))
                    : Expression.Convert(call, typeof(object));
                try { f = Expression.Lambda<Func<object, object>>(body, p).Compile(); }
                catch (Exception) { MethodInfo m = mi; f = o => m.Invoke(o, null); }
            }
            byName[name] = f;
            return f;
        }

        internal static bool Has(MonoBehaviour mb, string name) { return Lookup(mb.GetType(), name).Length > 0; }

        // A standard message without argument (Awake, Start, Update, ...). An IEnumerator result runs as a coroutine.
        internal static void Call(MonoBehaviour mb, string name)
        {
            Func<object, object> f = ZeroArg(mb.GetType(), name);
            if (f == null) return;
            object r;
            try { r = f(mb); }
            catch (Exception e) { Report(e); return; }
            if (r is IEnumerator en && !mb.m_Destroyed && mb.gameObject.activeInHierarchy) CoroutineScheduler.Start(mb, en, null);
        }

        // A message with an optional argument (OnApplicationPause(bool), OnCollisionEnter(Collision), ...).
        internal static void Call(MonoBehaviour mb, string name, object arg)
        {
            object r;
            TryCall(mb, name, arg, true, out r);
            if (r is IEnumerator en && !mb.m_Destroyed && mb.gameObject.activeInHierarchy) CoroutineScheduler.Start(mb, en, null);
        }

        internal static bool TryCall(MonoBehaviour mb, string name, object value, bool hasValue, out object result)
        {
            result = null;
            MethodInfo[] methods = Lookup(mb.GetType(), name);
            if (methods.Length == 0) return false;
            MethodInfo zero = null, one = null;
            foreach (MethodInfo m in methods)
            {
                var ps = m.GetParameters();
                if (ps.Length == 0) { if (zero == null) zero = m; }
                else if (ps.Length == 1 && one == null)
                {
                    Type pt = ps[0].ParameterType;
                    if (value == null ? (!pt.IsValueType || Nullable.GetUnderlyingType(pt) != null) : pt.IsInstanceOfType(value)) one = m;
                }
            }
            object[] args;
            MethodInfo target;
            if (hasValue && one != null) { target = one; args = new[] { value }; }
            else if (zero != null) { target = zero; args = null; }
            else if (one != null) { target = one; args = new[] { value }; }
            else
            {
                var ps = methods[0].GetParameters();
                if (ps.Length != 1) return false;
                target = methods[0];
                args = new[] { ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null };
            }
            try { result = target.Invoke(mb, args); }
            catch (TargetInvocationException e) { Report(e.InnerException ?? e); }
            catch (Exception e) { Report(e); }
            return true;
        }

        internal static void Report(Exception e)
        {
            Debug.LogException(e);
        }

        static bool SendTo(GameObject go, string name, object value, bool hasValue)
        {
            bool found = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb == null || mb.m_Destroyed) continue;
                object r;
                if (TryCall(mb, name, value, hasValue, out r))
                {
                    found = true;
                    if (r is IEnumerator en && !mb.m_Destroyed && go.activeInHierarchy) CoroutineScheduler.Start(mb, en, null);
                }
            }
            return found;
        }

        static void NoReceiver(GameObject go, string name, SendMessageOptions options)
        {
            if (options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver! (" + go.name + ")");
        }

        internal static void Send(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
        {
            if (go == null || !go.activeInHierarchy) return;
            if (!SendTo(go, name, value, hasValue)) NoReceiver(go, name, options);
        }

        internal static void Broadcast(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
        {
            if (go == null || !go.activeInHierarchy) return;
            var list = new List<GameObject>();
            go.CollectSubtree(list);
            bool found = false;
            foreach (GameObject g in list)
                if (!g.m_Destroyed && g.activeInHierarchy && SendTo(g, name, value, hasValue)) found = true;
            if (!found) NoReceiver(go, name, options);
        }

        internal static void Upwards(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
        {
            if (go == null || !go.activeInHierarchy) return;
            bool found = false;
            for (Transform t = go.transform; t != null; t = t.m_Parent)
                if (!t.m_GameObject.m_Destroyed && SendTo(t.m_GameObject, name, value, hasValue)) found = true;
            if (!found) NoReceiver(go, name, options);
        }

        // For the physics step: OnCollision*/OnTrigger* go to every script of the object, enabled or not.
        internal static void DeliverPhysics(GameObject go, string name, object arg)
        {
            if (go == null || !go.activeInHierarchy) return;
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb == null || mb.m_Destroyed || !Has(mb, name)) continue;
                Call(mb, name, arg);
            }
        }

        // To every script on every scene object (OnApplicationPause/Focus/Quit).
        internal static void ToAll(string name, object arg, bool hasArg)
        {
            foreach (MonoBehaviour mb in PlayerLoop.BehavioursSnapshot())
            {
                if (mb.m_Destroyed || !mb.m_Running || !Has(mb, name)) continue;
                if (hasArg) Call(mb, name, arg); else Call(mb, name);
            }
        }
    }
}
