// Stand-in for Unity's prefab files (UnityEngine): reads the stand-in's own plain-text format.
//
// PREFAB FORMAT (*.prefab under the resources folder; Resources.Load("UI/Prefabs/Panel_X") reads UI/Prefabs/Panel_X.prefab)
//   One statement a line; indentation is free; blank lines and lines starting with '#' are ignored.
//   object PATH            starts an object. "." is the root; other paths are relative to it ("a/b/c").
//                          Missing parents are created (named after their path segment). Children keep the
//                          order in which they first appear. The root is created even if never named.
//     name NAME            display name (the root defaults to the file name; others to their last segment)
//     active false         activeSelf (default true)
//     layer NAME           layer by name (LayerMask.NameToLayer); an object starts on its parent's layer
//     tag TAG              tag
//     position X Y Z       local position      rotation X Y Z   local euler angles      scale X Y Z   local scale
//     component TYPE       adds a component by type name (full name or class name, any loaded assembly).
//                          TYPE "Transform" addresses the object's own Transform.
//       MEMBER = VALUE     sets a field (any access, inherited too) or a property of the last component.
//                          MEMBER may be a dotted path into nested objects/structs ("data.radius = 2").
//   VALUE is parsed by the member's type:
//     string               the rest of the line
//     int, float, bool     invariant culture ("1.5", "true")
//     enum                 a name
//     Vector2/3/4          "x y" / "x y z" / "x y z w"
//     arrays               items separated by ','
//     @res:PATH            a resource: Resources.Load(PATH) as the member's type (prefab root's component, AudioClip)
//     @obj:PATH            an object of this prefab: the GameObject, its Transform, or its component of the
//                          member's type
//   Components are added in file order after all objects exist; then values are set in file order.
//   Nothing of the prefab receives messages: it is an asset; Instantiate makes live copies.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    internal static class PrefabReader
    {
        static readonly Regex ValueLine = new Regex(@"^([A-Za-z_][\w.]*)\s*=(.*)$");
        const BindingFlags MemberFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        class Assignment
        {
            public string member;
            public string value;
            public int line;
        }

        class Block
        {
            public GameObject go;
            public string typeName;
            public int line;
            public Component component;
            public readonly List<Assignment> values = new List<Assignment>();
        }

        class Context
        {
            public string file;
            public GameObject root;
            public readonly Dictionary<string, GameObject> byPath = new Dictionary<string, GameObject>();
        }

        internal static GameObject ReadPrefab(string file, string defaultName)
        {
            var ctx = new Context { file = file };
            ctx.root = new GameObject(defaultName, true);
            ctx.byPath["."] = ctx.root;
            var blocks = new List<Block>();
            GameObject current = null;
            Block block = null;
            string[] lines = File.ReadAllLines(file);
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0 || line[0] == '#') continue;
                Match m = ValueLine.Match(line);
                if (m.Success && block != null)
                {
                    block.values.Add(new Assignment { member = m.Groups[1].Value, value = m.Groups[2].Value.Trim(), line = i + 1 });
                    continue;
                }
                int sp = line.IndexOf(' ');
                string key = sp < 0 ? line : line.Substring(0, sp);
                string rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
                if (key == "object")
                {
                    current = GetOrCreate(ctx, rest);
                    block = null;
                    continue;
                }
                if (current == null) { Warn(ctx, i + 1, "statement before any 'object' line: " + line); continue; }
                try
                {
                    switch (key)
                    {
                        case "name": current.name = rest; break;
                        case "active": current.m_ActiveSelf = bool.Parse(rest); break;
                        case "layer":
                            int layer = LayerMask.NameToLayer(rest);
                            if (layer < 0) Warn(ctx, i + 1, "unknown layer " + rest);
                            else current.layer = layer;
                            break;
                        case "tag": current.tag = rest; break;
                        case "position": current.transform.localPosition = (Vector3)ParseValue(rest, typeof(Vector3), ctx); break;
                        case "rotation": current.transform.localEulerAngles = (Vector3)ParseValue(rest, typeof(Vector3), ctx); break;
                        case "scale": current.transform.localScale = (Vector3)ParseValue(rest, typeof(Vector3), ctx); break;
                        case "component":
                            block = new Block { go = current, typeName = rest, line = i + 1 };
                            blocks.Add(block);
                            break;
                        default: Warn(ctx, i + 1, "unknown statement: " + line); break;
                    }
                }
                catch (Exception e) { Warn(ctx, i + 1, e.Message); }
            }

            // components, in file order, once every object exists
            var autoAdded = new HashSet<Component>();
            foreach (Block b in blocks)
            {
                Type t = TypeFinder.Find(b.typeName);
                if (t == null || !typeof(Component).IsAssignableFrom(t)) { Warn(ctx, b.line, "unknown component type " + b.typeName); continue; }
                if (typeof(Transform).IsAssignableFrom(t)) { b.component = b.go.transform; continue; }
                Component reuse = null;
                foreach (Component c in b.go.m_Components)
                    if (c.GetType() == t && autoAdded.Contains(c)) { reuse = c; break; }
                if (reuse != null) { autoAdded.Remove(reuse); b.component = reuse; continue; }
                var before = new HashSet<Component>(b.go.m_Components);
                b.component = b.go.AddComponent(t);
                foreach (Component c in b.go.m_Components)
                    if (!before.Contains(c) && c != b.component) autoAdded.Add(c);
            }

            // then the values
            foreach (Block b in blocks)
            {
                if (b.component == null) continue;
                foreach (Assignment a in b.values)
                {
                    try { SetMember(b.component, a.member, a.value, ctx); }
                    catch (Exception e) { Warn(ctx, a.line, b.typeName + "." + a.member + ": " + (e.InnerException ?? e).Message); }
                }
            }
            return ctx.root;
        }

        static void Warn(Context ctx, int line, string message)
        {
            Debug.LogError(ctx.file + ":" + line + ": " + message);
        }

        static GameObject GetOrCreate(Context ctx, string path)
        {
            path = path.Trim().Trim('/');
            if (path.Length == 0 || path == ".") return ctx.root;
            GameObject go;
            if (ctx.byPath.TryGetValue(path, out go)) return go;
            int slash = path.LastIndexOf('/');
            GameObject parent = slash < 0 ? ctx.root : GetOrCreate(ctx, path.Substring(0, slash));
            go = new GameObject(slash < 0 ? path : path.Substring(slash + 1), true);
            go.m_Transform.m_Parent = parent.m_Transform;
            parent.m_Transform.m_Children.Add(go.m_Transform);
            go.layer = parent.layer;
            ctx.byPath[path] = go;
            return go;
        }

        // ---- members -------------------------------------------------------------------------
        static MemberInfo FindMember(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, MemberFlags);
                if (f != null && !f.IsStatic) return f;
                PropertyInfo p = t.GetProperty(name, MemberFlags);
                if (p != null && p.GetIndexParameters().Length == 0) return p;
            }
            return null;
        }

        static Type MemberType(MemberInfo m) { return m is FieldInfo f ? f.FieldType : ((PropertyInfo)m).PropertyType; }

        static object GetMember(object target, MemberInfo m) { return m is FieldInfo f ? f.GetValue(target) : ((PropertyInfo)m).GetValue(target); }

        static void SetMemberValue(object target, MemberInfo m, object value)
        {
            if (m is FieldInfo f) { f.SetValue(target, value); return; }
            ((PropertyInfo)m).GetSetMethod(true).Invoke(target, new[] { value });
        }

        static object SetMember(object target, string path, string raw, Context ctx)
        {
            int dot = path.IndexOf('.');
            string head = dot < 0 ? path : path.Substring(0, dot);
            MemberInfo m = FindMember(target.GetType(), head);
            if (m == null) throw new MissingMemberException(target.GetType().Name + " has no field or property '" + head + "'");
            Type mt = MemberType(m);
            if (dot < 0)
            {
                SetMemberValue(target, m, ParseValue(raw, mt, ctx));
                return target;
            }
            object inner = SetMember(GetMember(target, m), path.Substring(dot + 1), raw, ctx);
            SetMemberValue(target, m, inner);
            return target;
        }

        // ---- values --------------------------------------------------------------------------
        static float F(string s) { return float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture); }

        static float[] Floats(string raw)
        {
            string[] parts = raw.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var r = new float[parts.Length];
            for (int i = 0; i < parts.Length; i++) r[i] = F(parts[i]);
            return r;
        }

        static float At(float[] a, int i, float def) { return i < a.Length ? a[i] : def; }

        static List<string> SplitItems(string raw)
        {
            var items = new List<string>();
            foreach (string part in raw.Split(','))
            {
                string p = part.Trim();
                if (p.Length > 0) items.Add(p);
            }
            return items;
        }

        static object ParseValue(string raw, Type type, Context ctx)
        {
            raw = raw.Trim();
            if (type.IsArray)
            {
                Type et = type.GetElementType();
                List<string> items = SplitItems(raw);
                Array arr = Array.CreateInstance(et, items.Count);
                for (int i = 0; i < items.Count; i++) arr.SetValue(ParseValue(items[i], et, ctx), i);
                return arr;
            }
            if (raw.StartsWith("@res:")) return LoadResource(raw.Substring(5).Trim(), type);
            if (raw.StartsWith("@obj:")) return FindObject(ctx, raw.Substring(5).Trim(), type);

            if (type == typeof(string)) return raw;
            if (type == typeof(bool)) return bool.Parse(raw);
            if (type.IsEnum) return Enum.Parse(type, raw);
            if (type == typeof(int)) return int.Parse(raw, NumberStyles.Integer, CultureInfo.InvariantCulture);
            if (type == typeof(float)) return F(raw);
            if (type == typeof(Vector2)) { float[] f = Floats(raw); return new Vector2(At(f, 0, 0), At(f, 1, 0)); }
            if (type == typeof(Vector3)) { float[] f = Floats(raw); return new Vector3(At(f, 0, 0), At(f, 1, 0), At(f, 2, 0)); }
            if (type == typeof(Vector4)) { float[] f = Floats(raw); return new Vector4(At(f, 0, 0), At(f, 1, 0), At(f, 2, 0), At(f, 3, 0)); }
            throw new FormatException("cannot read '" + raw + "' as " + type.Name);
        }

        static object LoadResource(string path, Type type)
        {
            Object o = Resources.Load(path, type);
            if (o == null) Debug.LogError("prefab: resource not found: " + path + " (" + type.Name + ")");
            return o;
        }

        static object FindObject(Context ctx, string path, Type type)
        {
            GameObject go;
            string p = path.Trim().Trim('/');
            if (p.Length == 0) p = ".";
            if (!ctx.byPath.TryGetValue(p, out go))
            {
                Transform t = p == "." ? ctx.root.transform : ctx.root.transform.Find(p);
                if (t == null) throw new ArgumentException("no object '" + path + "' in this prefab");
                go = t.gameObject;
            }
            if (type.IsAssignableFrom(typeof(GameObject))) return go;
            Component c = go.GetComponent(type);
            if (c == null) throw new ArgumentException("object '" + path + "' has no " + type.Name);
            return c;
        }
    }
}
