// Stand-in for Unity's TextAsset and ScriptableObject (UnityEngine), plus the type-name lookup the engine uses.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        internal byte[] m_Bytes = new byte[0];

        public TextAsset() { }

        public string text
        {
            get
            {
                int start = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, start, m_Bytes.Length - start);
            }
        }

        public byte[] bytes { get { return (byte[])m_Bytes.Clone(); } }
        public override string ToString() { return text; }
    }

    public class ScriptableObject : Object { }

    internal static class TypeFinder
    {
        static readonly Dictionary<string, Type> s_Cache = new Dictionary<string, Type>();

        // A type by full name or by plain class name, searched in every assembly loaded beside this engine
        // (its own load context and the default one; a host may run the game more than once).
        internal static Type Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            Type found;
            if (s_Cache.TryGetValue(name, out found) && found != null) return found;
            found = null;
            Type byShortName = null;
            var own = System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(typeof(TypeFinder).Assembly);
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                var context = System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(asm);
                if (context != own && context != System.Runtime.Loader.AssemblyLoadContext.Default) continue;
                Type t = asm.GetType(name, false);
                if (t != null) { found = t; break; }
                if (byShortName != null || asm.IsDynamic) continue;
                Type[] types;
                try { types = asm.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (Type c in types)
                {
                    if (c == null || c.Name != name) continue;
                    if (byShortName == null || (typeof(Object).IsAssignableFrom(c) && !typeof(Object).IsAssignableFrom(byShortName)))
                        byShortName = c;
                }
            }
            found = found ?? byShortName;
            s_Cache[name] = found;
            return found;
        }
    }
}
