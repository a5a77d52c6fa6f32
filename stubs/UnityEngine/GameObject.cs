// Stand-in for Unity's GameObject (UnityEngine): activity, layer, tag, components, messages, Find.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool m_IsAsset;
        internal int m_SceneHandle;
        string m_Name;
        int m_Layer;
        string m_Tag = "Untagged";

        public GameObject() : this("New Game Object", false) { }
        public GameObject(string name) : this(name, false) { }

        public GameObject(string name, params Type[] components) : this(name, false)
        {
            if (components != null) foreach (Type t in components) AddComponent(t);
        }

        internal GameObject(string name, bool asset)
        {
            m_Name = name ?? "";
            m_IsAsset = asset;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if (!asset)
            {
                m_SceneHandle = SceneManager.ActiveHandle;
                PlayerLoop.RegisterGameObject(this);
            }
        }

        internal override string GetNameInternal() { return m_Name; }
        internal override void SetNameInternal(string value) { m_Name = value ?? ""; }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool isStatic { get; set; }

        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed) return false;
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                    if (!t.m_GameObject.m_ActiveSelf) return false;
                return true;
            }
        }

        public int layer
        {
            get { return m_Layer; }
            // An index outside 0 to 31 quietly becomes layer 0 in this stub, whereas Unity logs an
            // error that the layer must be in the range 0 to 31.
            set { m_Layer = value < 0 || value > 31 ? 0 : value; }
        }

        public string tag
        {
            get { return m_Tag; }
            // Any string is accepted here and null or empty becomes Untagged, unlike Unity, which
            // throws when the tag is not defined in the tag manager.
            set { m_Tag = string.IsNullOrEmpty(value) ? "Untagged" : value; }
        }

        /// <summary>
        /// A plain string comparison: an undefined tag just gives false here, whereas Unity logs an
        /// error for it.
        /// </summary>
        public bool CompareTag(string tag) { return m_Tag == tag; }

        public void SetActive(bool value)
        {
            if (m_Destroyed || m_ActiveSelf == value) return;
            if (m_IsAsset) { m_ActiveSelf = value; return; }
            var list = new List<GameObject>();
            CollectSubtree(list);
            var before = new bool[list.Count];
            for (int i = 0; i < list.Count; i++) before[i] = list[i].activeInHierarchy;
            m_ActiveSelf = value;
            PlayerLoop.ApplyActivationChange(list, before);
        }

        internal void CollectSubtree(List<GameObject> list)
        {
            list.Add(this);
            var children = m_Transform.m_Children;
            for (int i = 0; i < children.Count; i++) children[i].m_GameObject.CollectSubtree(list);
        }

        internal void SetSceneRecursive(int handle)
        {
            m_SceneHandle = handle;
            foreach (Transform c in m_Transform.m_Children) c.m_GameObject.SetSceneRecursive(handle);
        }

        // ---- components --------------------------------------------------------------------
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            return PlayerLoop.AddComponent(this, componentType, !m_IsAsset);
        }

        internal Component FindComponent(Type type)
        {
            if (type == null) return null;
            for (int i = 0; i < m_Components.Count; i++)
                if (type.IsInstanceOfType(m_Components[i])) return m_Components[i];
            return null;
        }

        internal void FindComponents(Type type, System.Collections.IList results)
        {
            if (type == null) return;
            for (int i = 0; i < m_Components.Count; i++)
                if (type.IsInstanceOfType(m_Components[i])) results.Add(m_Components[i]);
        }

        internal void FindComponentsInChildren(Type type, bool includeInactive, System.Collections.IList results)
        {
            if (!includeInactive && !activeInHierarchy) return;
            FindComponents(type, results);
            var children = m_Transform.m_Children;
            for (int i = 0; i < children.Count; i++)
                children[i].m_GameObject.FindComponentsInChildren(type, includeInactive, results);
        }

        internal Component FindComponentInChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return null;
            Component c = FindComponent(type);
            if (c != null) return c;
            var children = m_Transform.m_Children;
            for (int i = 0; i < children.Count; i++)
            {
                c = children[i].m_GameObject.FindComponentInChildren(type, includeInactive);
                if ((object)c != null) return c;
            }
            return null;
        }

        internal Component FindComponentInParent(Type type, bool includeInactive)
        {
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                GameObject g = t.m_GameObject;
                if (!includeInactive && !g.activeInHierarchy) continue;
                Component c = g.FindComponent(type);
                if ((object)c != null) return c;
            }
            return null;
        }

        internal void FindComponentsInParent(Type type, bool includeInactive, System.Collections.IList results)
        {
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                GameObject g = t.m_GameObject;
                if (!includeInactive && !g.activeInHierarchy) continue;
                g.FindComponents(type, results);
            }
        }

        static T[] ToArray<T>(List<Component> list)
        {
            var arr = new T[list.Count];
            for (int i = 0; i < arr.Length; i++) arr[i] = (T)(object)list[i];
            return arr;
        }

        public T GetComponent<T>() { return (T)(object)FindComponent(typeof(T)); }
        public Component GetComponent(Type type) { return FindComponent(type); }
        public Component GetComponent(string type) { return FindComponent(TypeFinder.Find(type)); }

        public T[] GetComponents<T>() { var l = new List<Component>(); FindComponents(typeof(T), l); return ToArray<T>(l); }
        public void GetComponents<T>(List<T> results) { results.Clear(); FindComponents(typeof(T), results); }
        public Component[] GetComponents(Type type) { var l = new List<Component>(); FindComponents(type, l); return l.ToArray(); }
        public void GetComponents(Type type, List<Component> results) { results.Clear(); FindComponents(type, results); }

        public T GetComponentInChildren<T>() { return (T)(object)FindComponentInChildren(typeof(T), false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)FindComponentInChildren(typeof(T), includeInactive); }
        public Component GetComponentInChildren(Type type) { return FindComponentInChildren(type, false); }
        public Component GetComponentInChildren(Type type, bool includeInactive) { return FindComponentInChildren(type, includeInactive); }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { var l = new List<Component>(); FindComponentsInChildren(typeof(T), includeInactive, l); return ToArray<T>(l); }
        public void GetComponentsInChildren<T>(List<T> results) { results.Clear(); FindComponentsInChildren(typeof(T), false, results); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { results.Clear(); FindComponentsInChildren(typeof(T), includeInactive, results); }
        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive) { var l = new List<Component>(); FindComponentsInChildren(type, includeInactive, l); return l.ToArray(); }

        public T GetComponentInParent<T>() { return (T)(object)FindComponentInParent(typeof(T), false); }
        public T GetComponentInParent<T>(bool includeInactive) { return (T)(object)FindComponentInParent(typeof(T), includeInactive); }
        public Component GetComponentInParent(Type type) { return FindComponentInParent(type, false); }

        public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }
        public T[] GetComponentsInParent<T>(bool includeInactive) { var l = new List<Component>(); FindComponentsInParent(typeof(T), includeInactive, l); return ToArray<T>(l); }
        public void GetComponentsInParent<T>(bool includeInactive, List<T> results) { results.Clear(); FindComponentsInParent(typeof(T), includeInactive, results); }
        public Component[] GetComponentsInParent(Type type) { return GetComponentsInParent(type, false); }
        public Component[] GetComponentsInParent(Type type, bool includeInactive) { var l = new List<Component>(); FindComponentsInParent(type, includeInactive, l); return l.ToArray(); }

        // ---- messages ----------------------------------------------------------------------
        public void SendMessage(string methodName) { Messages.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { Messages.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { Messages.Send(this, methodName, null, false, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { Messages.Send(this, methodName, value, true, options); }

        public void BroadcastMessage(string methodName) { Messages.Broadcast(this, methodName, null, false, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object parameter) { Messages.Broadcast(this, methodName, parameter, true, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { Messages.Broadcast(this, methodName, null, false, options); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { Messages.Broadcast(this, methodName, parameter, true, options); }

        public void SendMessageUpwards(string methodName) { Messages.Upwards(this, methodName, null, false, SendMessageOptions.RequireReceiver); }
        public void SendMessageUpwards(string methodName, object value) { Messages.Upwards(this, methodName, value, true, SendMessageOptions.RequireReceiver); }
        public void SendMessageUpwards(string methodName, SendMessageOptions options) { Messages.Upwards(this, methodName, null, false, options); }
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) { Messages.Upwards(this, methodName, value, true, options); }

        // ---- static lookup -----------------------------------------------------------------
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool rootOnly = name[0] == '/';
            if (rootOnly) name = name.Substring(1);
            int slash = name.IndexOf('/');
            string first = slash < 0 ? name : name.Substring(0, slash);
            string rest = slash < 0 ? null : name.Substring(slash + 1);
            foreach (GameObject go in PlayerLoop.SceneGameObjectsInOrder())
            {
                if (rootOnly && go.m_Transform.m_Parent != null) continue;
                if (!go.activeInHierarchy || go.m_Name != first) continue;
                if (rest == null) return go;
                Transform t = go.m_Transform.Find(rest);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }
    }
}
