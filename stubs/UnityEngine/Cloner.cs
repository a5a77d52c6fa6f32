// Stand-in for Unity's Instantiate (UnityEngine): copies a hierarchy, its components and their fields, and
// points references to objects inside the copied hierarchy at the copies.
// Field rule: every instance field of the component's own classes (public or private, inherited too) is copied,
// except [NonSerialized] fields, delegates and reference types that Unity could not serialize (dictionaries,
// plain non-[Serializable] classes): those keep the value the new instance's constructor gave them.
// Arrays and List<T> are copied element by element, [Serializable] classes are copied deeply.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

#pragma warning disable SYSLIB0050 // [NonSerialized] is read from the field attributes
namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags FieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly object Skip = new object();
        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        sealed class RefComparer : IEqualityComparer<Object>
        {
            public bool Equals(Object a, Object b) { return ReferenceEquals(a, b); }
            public int GetHashCode(Object o) { return RuntimeHelpers.GetHashCode(o); }
        }

        internal static Object Instantiate(Object original, Transform parent, bool worldStays, bool setPose, Vector3 pos, Quaternion rot)
        {
            if ((object)original == null || original.m_Destroyed)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject;
            if ((object)srcGo == null && original is Component comp) srcGo = comp.m_GameObject;
            if ((object)srcGo == null) return CloneAsset(original);

            var map = new Dictionary<Object, Object>(new RefComparer());
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy = CloneTree(srcGo, map, pairs);
            foreach (var p in pairs) CopyFields(p.Key, p.Value, map);

            copy.name = srcGo.name + "(Clone)";
            Transform src = srcGo.m_Transform, rt = copy.m_Transform;
            if ((object)parent != null && !parent.m_Destroyed)
            {
                rt.m_Parent = parent;
                parent.m_Children.Add(rt);
                if (!parent.m_GameObject.m_IsAsset) copy.SetSceneRecursive(parent.m_GameObject.m_SceneHandle);
            }
            if (setPose)
            {
                rt.position = pos;
                rt.rotation = rot;
            }
            else if (rt.m_Parent == null || worldStays)
            {
                rt.position = src.position;
                rt.rotation = src.rotation;
                if (rt.m_Parent != null)
                {
                    Vector3 ws = src.lossyScale, ps = rt.m_Parent.lossyScale;
                    rt.localScale = new Vector3(ps.x == 0 ? 0 : ws.x / ps.x, ps.y == 0 ? 0 : ws.y / ps.y, ps.z == 0 ? 0 : ws.z / ps.z);
                }
            }
            PlayerLoop.ActivateHierarchy(copy);
            Object result;
            return map.TryGetValue(original, out result) ? result : copy;
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var g = new GameObject(src.name, false);
            map[src] = g;
            map[src.m_Transform] = g.m_Transform;
            g.m_ActiveSelf = src.m_ActiveSelf;
            g.layer = src.layer;
            g.tag = src.tag;
            g.hideFlags = src.hideFlags;
            g.isStatic = src.isStatic;
            g.m_Transform.CopyLocalFrom(src.m_Transform);
            g.m_Transform.hideFlags = src.m_Transform.hideFlags;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform) continue;
                Component n = PlayerLoop.CreateInstance(c.GetType(), g);
                n.hideFlags = c.hideFlags;
                if (c is Behaviour b) ((Behaviour)n).m_Enabled = b.m_Enabled;
                g.m_Components.Add(n);
                PlayerLoop.Register(n);
                map[c] = n;
                pairs.Add(new KeyValuePair<Component, Component>(c, n));
            }
            foreach (Transform child in src.m_Transform.m_Children)
            {
                GameObject cc = CloneTree(child.m_GameObject, map, pairs);
                cc.m_Transform.m_Parent = g.m_Transform;
                g.m_Transform.m_Children.Add(cc.m_Transform);
            }
            return g;
        }

        static bool IsEngineBase(Type t)
        {
            return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)
                || t == typeof(Transform) || t == typeof(ScriptableObject) || t == typeof(object);
        }

        static FieldInfo[] Fields(Type type)
        {
            FieldInfo[] result;
            if (s_Fields.TryGetValue(type, out result)) return result;
            var list = new List<FieldInfo>();
            // Unity's serializer copies private fields only when they carry SerializeField, so
            // this copies more, including backing fields of auto-properties.
            for (Type t = type; t != null && !IsEngineBase(t); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(FieldFlags))
                    if ((f.Attributes & FieldAttributes.NotSerialized) == 0 && !f.IsLiteral) list.Add(f);
            result = list.ToArray();
            s_Fields[type] = result;
            return result;
        }

        internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in Fields(src.GetType()))
            {
                object v = CopyValue(f.GetValue(src), f.FieldType, map, 0, true);
                if (!ReferenceEquals(v, Skip)) f.SetValue(dst, v);
            }
        }

        static bool IsSerializableClass(Type t)
        {
            return t.IsClass && t.Assembly != typeof(object).Assembly && !(t.Namespace ?? "").StartsWith("System")
                && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
                && t.IsDefined(typeof(SerializableAttribute), false) && !t.IsArray && !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                && !typeof(IDictionary).IsAssignableFrom(t);
        }

        static object CopyValue(object v, Type declared, Dictionary<Object, Object> map, int depth, bool topLevel)
        {
            // A null field stays null; Unity's serializer instead gives a null field of a
            // Serializable class a fresh instance.
            if (v == null) return null;
            if (v is Object o)
            {
                Object mapped;
                return map != null && map.TryGetValue(o, out mapped) ? mapped : o;
            }
            Type t = v.GetType();
            if (t.IsValueType || v is string || v is Type) return v;
            if (v is Delegate) return topLevel ? Skip : v;
            // Past this nesting a value is shared inside arrays and lists, or left to the
            // constructor; Unity's serializer limit is 10 levels.
            if (depth > 8) return topLevel ? Skip : v;
            if (v is Array arr && arr.Rank == 1)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++)
                    copy.SetValue(CopyValue(arr.GetValue(i), t.GetElementType(), map, depth + 1, false), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var src = (IList)v;
                var copy = (IList)Activator.CreateInstance(t);
                foreach (object e in src) copy.Add(CopyValue(e, t.GetGenericArguments()[0], map, depth + 1, false));
                return copy;
            }
            if (IsSerializableClass(t))
            {
                // The copy takes the value's runtime type; Unity serializes such fields by their
                // declared type, so a derived instance comes back as the base class.
                object copy = NewInstance(t);
                if (copy == null) return topLevel ? Skip : v;
                foreach (FieldInfo f in Fields(t))
                {
                    object fv = CopyValue(f.GetValue(v), f.FieldType, map, depth + 1, true);
                    if (!ReferenceEquals(fv, Skip)) f.SetValue(copy, fv);
                }
                return copy;
            }
            return topLevel ? Skip : v;
        }

        internal static object NewInstance(Type t)
        {
            try
            {
                ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                return ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(t);
            }
            catch (Exception) { return null; }
        }

        // Instantiate of a plain asset (ScriptableObject, Material, TextAsset, ...).
        static Object CloneAsset(Object original)
        {
            Object copy = original.CloneAssetInternal();
            copy.name = original.name + "(Clone)";
            return copy;
        }

        internal static Object DefaultAssetClone(Object original)
        {
            Type t = original.GetType();
            var copy = (Object)NewInstance(t);
            if (copy == null) throw new InvalidOperationException("Cannot instantiate " + t.FullName);
            CopyFields(original, copy, null);
            copy.hideFlags = original.hideFlags;
            return copy;
        }
    }
}
