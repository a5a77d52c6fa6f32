/*
 * Carries data between UI windows: a name, one main data object, extra values keyed by string, and
 * named Action callbacks. Both dictionaries are created only on first write, and every reader
 * treats a missing dictionary as empty. Null or empty keys are ignored on writes and give null or
 * false on reads. Enumeration yields only the extra values, never name, data or actions. Because
 * the class is IEnumerable and has Add, it also supports collection initializer syntax.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Game.UI
{
    /// <summary> UI窗口切换时传递的数据。传递数据时会创建UIWindowContextData </summary>
    public class UIWindowContextData : IEnumerable<KeyValuePair<string, object>>
    {
        /// <summary> 数据拥有者节点标识名 </summary>
        public string name { get; private set; }
        /// <summary> 主要数据 </summary>
        public object data { get; set; }
        /// <summary> 其他附加数据 </summary>
        private Dictionary<string, object> m_DicDatas;
        /// <summary> 操作名-操作绑定集 </summary>
        private Dictionary<string, Action> m_DicActions;

        //================

        public UIWindowContextData() : this(null) { }

        /// <summary>
        /// Every shorter constructor passes nulls down to the full constructor.
        /// </summary>
        public UIWindowContextData(string dataName) : this(dataName, null) { }

        public UIWindowContextData(string dataName, object data) : this(dataName, data, null) { }

        public UIWindowContextData(string dataName, object data, Dictionary<string, object> dataDic)
        {
            this.name = dataName;
            this.data = data;
            // Pairs are written one by one through the indexer into this object's own dictionary,
            // so empty keys are dropped.
            if(dataDic != null && dataDic.Count > 0)
            {
                foreach (KeyValuePair<string, object> pair in dataDic)
                {
                    this[pair.Key] = pair.Value;
                }
            }
        }

        //================

        IEnumerator IEnumerable.GetEnumerator()
        {
            // With no dictionary yet, this falls back to the generic iterator, which yields
            // nothing.
            if (m_DicDatas == null)
                return GetEnumerator();
            return m_DicDatas.GetEnumerator();
        }

        /// <summary> 重载[] 以获取数据 </summary>
        public object this[string key]
        {
            get
            {
                // A missing key and a stored null both return null; ContainsKey tells them apart.
                if(m_DicDatas != null && !string.IsNullOrEmpty(key))
                {
                    object result = null;
                    if (m_DicDatas.TryGetValue(key, out result))
                        return result;
                }
                return null;
            }
            set
            {
                if(!string.IsNullOrEmpty(key))
                {
                    if(m_DicDatas == null)
                        m_DicDatas = new Dictionary<string, object>();
                    // Add-or-replace, so writing a key twice keeps the last value instead of
                    // throwing as Dictionary.Add would.
                    if (m_DicDatas.ContainsKey(key))
                        m_DicDatas[key] = value;
                    else
                        m_DicDatas.Add(key, value);
                }
            }
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            // The iterator runs lazily. Changing the values while enumerating makes the underlying
            // dictionary enumerator throw.
            if (m_DicDatas == null)
                yield break;
            foreach (KeyValuePair<string, object> kvp in m_DicDatas)
            {
                yield return kvp;
            }
            yield break;
        }

        /// <summary> 添加数据 </summary>
        public void Add(string key, object value)
        {
            // Goes through the indexer, so a duplicate key overwrites rather than throws.
            this[key] = value;
        }

        /// <summary> 移除一个数据 </summary>
        public void Remove(string key)
        {
            if(m_DicDatas != null && !string.IsNullOrEmpty(key) && m_DicDatas.ContainsKey(key))
            {
                m_DicDatas.Remove(key);
            }
        }

        /// <summary> 是否存在此名字的数据 </summary>
        public bool ContainsKey(string key)
        {
            return m_DicDatas != null && !string.IsNullOrEmpty(key) && m_DicDatas.ContainsKey(key);
        }

        //===========================

        /// <summary> 添加一个操作(可指定名称，用于ContainsActionKey和GetAction) </summary>
        public void AddAction(string key, Action action)
        {
            // A null action is ignored, so clearing an entry needs RemoveAction. An existing key
            // is replaced.
            if(!string.IsNullOrEmpty(key) && action != null)
            {
                if (m_DicActions == null)
                    m_DicActions = new Dictionary<string, Action>();
                if (m_DicActions.ContainsKey(key))
                    m_DicActions[key] = action;
                else
                    m_DicActions.Add(key, action);
            }
        }

        /// <summary> 删除指定名称的操作 </summary>
        public void RemoveAction(string key)
        {
            if (m_DicActions != null && !string.IsNullOrEmpty(key) && m_DicActions.ContainsKey(key))
                m_DicActions.Remove(key);
        }

        /// <summary> 是否存在指定名称的操作 </summary>
        public bool ContainsActionKey(string key)
        {
            return m_DicActions != null && !string.IsNullOrEmpty(key) && m_DicActions.ContainsKey(key);
        }

        /// <summary> 获取指定名称的操作 </summary>
        public Action GetAction(string key)
        {
            if(m_DicActions != null && !string.IsNullOrEmpty(key))
            {
                Action result;
                // Returns null when the key is absent, so callers must check before invoking.
                if (m_DicActions.TryGetValue(key, out result))
                    return result;
            }
            return null;
        }
    }
}
