// Stand-in for Unity's prefab and asset files (UnityEngine): reads the stand-in's own plain-text format.
//
// PREFAB FORMAT (*.prefab under the resources folder; Resources.Load("UI/Prefabs/Panel_X") reads UI/Prefabs/Panel_X.prefab)
//   One statement a line; indentation is free; blank lines and lines starting with '#' are ignored.
//   object PATH            starts an object. "." is the root; other paths are relative to it ("a/b/c").
//                          Missing parents are created (named after their path segment). Children keep the
//                          order in which they first appear. The root is created even if never named.
//     name NAME            display name (the root defaults to the file name; others to their last segment)
//     active false         activeSelf (default true)
//     layer NAME           layer by name (LayerMask.NameToLayer) or number; an object starts on its parent's layer
//     tag TAG              tag
//     position X Y Z       local position      rotation X Y Z   local euler angles      scale X Y Z   local scale
//     component TYPE       adds a component by type name (full name or class name, any loaded assembly).
//                          TYPE "Transform" addresses the object's own Transform.
//       MEMBER = VALUE     sets a field (any access, inherited too) or a property of the last component.
//                          MEMBER may be a dotted path into nested objects/structs ("data.radius = 2").
//   VALUE is parsed by the member's type:
//     string               the rest of the line; "..." keeps spaces and understands \n \t \" \\
//     int, float, bool     invariant culture ("1.5", "true")
//     enum                 a name, or names joined by '|' or ',' for flags; or a number
//     Vector2/3/4          "x y" / "x y z" / "x y z w" (spaces or commas)
//     Quaternion           "x y z w", or "x y z" euler angles
//     Color, Color32       "r g b a" (0..1 floats for Color, 0..255 for Color32), or "#RRGGBB" / "#RRGGBBAA"
//     Rect                 "x y width height"
//     LayerMask            a number, or layer names joined by '|' or ','
//     arrays, List<T>      items separated by ','; a value starting with '[' is read as JSON
//     other classes        a JSON object "{...}"
//     null                 null
//     @res:PATH            a resource: Resources.Load(PATH) as the member's type (prefab root GameObject or its
//                          component, TextAsset, AudioClip, Texture2D, ScriptableObject)
//     @obj:PATH            an object of this prefab: the GameObject, its Transform, or its component of the
//                          member's type
//   Components are added in file order after all objects exist; then values are set in file order.
//   Nothing of the prefab receives messages: it is an asset; Instantiate makes live copies.
//
// ASSET FORMAT (*.asset: a ScriptableObject)
//   asset TYPE             first statement: the ScriptableObject type
//   MEMBER = VALUE         as above
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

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
                        case "active": current.m_ActiveSelf = ParseBool(rest); break;
                        case "layer":
                            int layer;
                            current.layer = int.TryParse(rest, out layer) ? layer : LayerMask.NameToLayer(rest);
                            if (current.layer == 0 && rest != "Default" && rest != "0" && LayerMask.NameToLayer(rest) < 0)
                                Warn(ctx, i + 1, "unknown layer " + rest);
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

        internal static ScriptableObject ReadAsset(string file, string defaultName)
        {
            var ctx = new Context { file = file };
            ScriptableObject so = null;
            string[] lines = File.ReadAllLines(file);
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0 || line[0] == '#') continue;
                if (so == null)
                {
                    if (!line.StartsWith("asset ")) { Warn(ctx, i + 1, "expected 'asset TYPE'"); return null; }
                    Type t = TypeFinder.Find(line.Substring(6).Trim());
                    if (t == null || !typeof(ScriptableObject).IsAssignableFrom(t)) { Warn(ctx, i + 1, "unknown ScriptableObject type"); return null; }
                    so = (ScriptableObject)Cloner.NewInstance(t);
                    so.name = defaultName;
                    continue;
                }
                Match m = ValueLine.Match(line);
                if (!m.Success) { Warn(ctx, i + 1, "expected MEMBER = VALUE"); continue; }
                try { SetMember(so, m.Groups[1].Value, m.Groups[2].Value.Trim(), ctx); }
                catch (Exception e) { Warn(ctx, i + 1, m.Groups[1].Value + ": " + (e.InnerException ?? e).Message); }
            }
            if (so != null) ScriptableObject.SendCreated(so);
            return so;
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
            var p = (PropertyInfo)m;
            MethodInfo setter = p.GetSetMethod(true);
            if (setter == null)
            {
                FieldInfo backing = p.DeclaringType.GetField("<" + p.Name + ">k__BackingField", MemberFlags);
                if (backing == null) throw new InvalidOperationException("property " + p.Name + " has no setter");
                backing.SetValue(target, value);
                return;
            }
            setter.Invoke(target, new[] { value });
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
            object inner = GetMember(target, m);
            if (inner == null)
            {
                inner = Cloner.NewInstance(mt);
                if (inner == null) throw new InvalidOperationException("cannot create " + mt.Name);
            }
            inner = SetMember(inner, path.Substring(dot + 1), raw, ctx);
            SetMemberValue(target, m, inner);
            return target;
        }

        // ---- values --------------------------------------------------------------------------
        static bool ParseBool(string s)
        {
            s = s.Trim();
            if (s == "1") return true;
            if (s == "0") return false;
            return bool.Parse(s);
        }

        static float F(string s) { return float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture); }

        static float[] Floats(string raw)
        {
            string[] parts = raw.Split(new[] { ' ', ',', '\t', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
            var r = new float[parts.Length];
            for (int i = 0; i < parts.Length; i++) r[i] = F(parts[i]);
            return r;
        }

        static float At(float[] a, int i, float def) { return i < a.Length ? a[i] : def; }

        static string Unquote(string raw)
        {
            if (raw.Length < 2 || raw[0] != '"' || raw[raw.Length - 1] != '"') return raw;
            var sb = new StringBuilder();
            for (int i = 1; i < raw.Length - 1; i++)
            {
                char c = raw[i];
                if (c == '\\' && i + 1 < raw.Length - 1)
                {
                    char n = raw[++i];
                    sb.Append(n == 'n' ? '\n' : n == 't' ? '\t' : n);
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }

        static Color ParseColor(string raw)
        {
            raw = raw.Trim();
            if (raw.StartsWith("#"))
            {
                string h = raw.Substring(1);
                Func<int, float> b = i => int.Parse(h.Substring(i, 2), NumberStyles.HexNumber) / 255f;
                return new Color(b(0), b(2), b(4), h.Length >= 8 ? b(6) : 1f);
            }
            float[] f = Floats(raw);
            return new Color(At(f, 0, 0), At(f, 1, 0), At(f, 2, 0), At(f, 3, 1));
        }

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
            Type under = Nullable.GetUnderlyingType(type);
            if (under != null) { if (raw == "null" || raw.Length == 0) return null; type = under; }
            if (raw == "null" && !type.IsValueType) return null;

            if (!raw.StartsWith("[") && (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))))
            {
                if (type.IsArray)
                {
                    Type et = type.GetElementType();
                    List<string> items = SplitItems(raw);
                    Array arr = Array.CreateInstance(et, items.Count);
                    for (int i = 0; i < items.Count; i++) arr.SetValue(ParseValue(items[i], et, ctx), i);
                    return arr;
                }
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                {
                    Type et = type.GetGenericArguments()[0];
                    var list = (IList)Activator.CreateInstance(type);
                    foreach (string item in SplitItems(raw)) list.Add(ParseValue(item, et, ctx));
                    return list;
                }
            }
            if (raw.StartsWith("@res:")) return LoadResource(raw.Substring(5).Trim(), type);
            if (raw.StartsWith("@obj:")) return FindObject(ctx, raw.Substring(5).Trim(), type);

            if (type == typeof(string)) return Unquote(raw);
            if (type == typeof(object)) return Unquote(raw);
            if (type == typeof(bool)) return ParseBool(raw);
            if (type.IsEnum)
            {
                long n;
                if (long.TryParse(raw, out n)) return Enum.ToObject(type, n);
                return Enum.Parse(type, raw.Replace('|', ','), true);
            }
            if (type.IsPrimitive || type == typeof(decimal))
            {
                if (type == typeof(char)) return Unquote(raw)[0];
                if (type == typeof(float) || type == typeof(double) || type == typeof(decimal))
                    return System.Convert.ChangeType(double.Parse(raw, NumberStyles.Float, CultureInfo.InvariantCulture), type, CultureInfo.InvariantCulture);
                if (raw.StartsWith("0x")) return System.Convert.ChangeType(long.Parse(raw.Substring(2), NumberStyles.HexNumber), type, CultureInfo.InvariantCulture);
                return System.Convert.ChangeType(long.Parse(raw, NumberStyles.Integer, CultureInfo.InvariantCulture), type, CultureInfo.InvariantCulture);
            }
            if (type == typeof(Vector2)) { float[] f = Floats(raw); return new Vector2(At(f, 0, 0), At(f, 1, 0)); }
            if (type == typeof(Vector3)) { float[] f = Floats(raw); return new Vector3(At(f, 0, 0), At(f, 1, 0), At(f, 2, 0)); }
            if (type == typeof(Vector4)) { float[] f = Floats(raw); return new Vector4(At(f, 0, 0), At(f, 1, 0), At(f, 2, 0), At(f, 3, 0)); }
            if (type == typeof(Quaternion))
            {
                float[] f = Floats(raw);
                return f.Length >= 4 ? new Quaternion(f[0], f[1], f[2], f[3]) : Quaternion.Euler(At(f, 0, 0), At(f, 1, 0), At(f, 2, 0));
            }
            if (type == typeof(Color)) return ParseColor(raw);
            if (type == typeof(Color32))
            {
                if (raw.StartsWith("#")) return (Color32)ParseColor(raw);
                float[] f = Floats(raw);
                return new Color32((byte)At(f, 0, 0), (byte)At(f, 1, 0), (byte)At(f, 2, 0), (byte)At(f, 3, 255));
            }
            if (type == typeof(Rect)) { float[] f = Floats(raw); return new Rect(At(f, 0, 0), At(f, 1, 0), At(f, 2, 0), At(f, 3, 0)); }
            if (type == typeof(LayerMask))
            {
                int n;
                if (int.TryParse(raw, out n)) return (LayerMask)n;
                return (LayerMask)LayerMask.GetMask(raw.Split(new[] { '|', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToArray());
            }
            if (raw.StartsWith("[") || raw.StartsWith("{"))
                return JsonConvert.DeserializeObject(raw, type);
            throw new FormatException("cannot read '" + raw + "' as " + type.Name);
        }

        static object LoadResource(string path, Type type)
        {
            Type want = typeof(Object).IsAssignableFrom(type) || type.IsInterface ? type : typeof(Object);
            Object o = Resources.Load(path, want);
            if (o == null) Debug.LogError("prefab: resource not found: " + path + " (" + want.Name + ")");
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
