/*
 * Routes MessageEvent objects to callbacks registered under a message type string. Ordinary and
 * global listeners are held in two separate tables. Each per-type list is kept sorted by
 * descending priority as entries are inserted, and a delegate already registered for a type is not
 * added again. SendMessage runs the ordinary listeners for the type and then the global ones, each
 * over a snapshot of its list.
 */
using System;
using System.Collections.Generic;

namespace Game.MsgEvent
{
    public class MessageCenter : Singleton<MessageCenter>
    {
        /// <summary>
        /// One registration; Clear nulls the callback, so a snapshot taken by a dispatch in
        /// progress skips it from then on.
        /// </summary>
        private class ListenerInfo
        {
            public Action<MessageEvent> dispachEvent;
            public int priority;

            public void Clear()
            {
                dispachEvent = null;
                priority = -1;
            }
        }

        private Dictionary<string, List<ListenerInfo>> m_DicMessageEvents = new Dictionary<string, List<ListenerInfo>>();
        private Dictionary<string, List<ListenerInfo>> m_DicGlobalMessageEvents = new Dictionary<string, List<ListenerInfo>>();

        /// <summary>
        /// 注册侦听事件
        /// </summary>
        /// <param name="messageType">消息类型</param>
        /// <param name="dispachEvent">处理委托</param>
        /// <param name="priority">优先级，越大越先执行</param>
        public void AddListener(string messageType, Action<MessageEvent> dispachEvent, int priority = -1)
        {
            // An empty type or a null callback is silently ignored.
            if (string.IsNullOrEmpty(messageType))
            {
                return;
            }

            if (dispachEvent == null)
            {
                return;
            }

            List<ListenerInfo> list = null;
            bool hadKey = m_DicMessageEvents.TryGetValue(messageType, out list);
            if (!hadKey)
            {
                list = new List<ListenerInfo>();
                m_DicMessageEvents.Add(messageType, list);
            }

            // Delegate equality compares both target and method, so the same method on the same
            // object registered twice for a type is kept once, with its first priority.
            if (!list.Exists(x => x.dispachEvent == dispachEvent))
            {
                InsertSortByPriority(ref list, new ListenerInfo { dispachEvent = dispachEvent, priority = priority });
            }
        }

        /// <summary>
        /// 添加全局共享的回调事件，所有全局消息都会被收到
        /// </summary>
        /// <param name="messageType">Message type.</param>
        /// <param name="dispachEvent">Dispatch event.</param>
        public void AddGlobalListener(string messageType, Action<MessageEvent> dispachEvent, int priority = -1)
        {
            if (string.IsNullOrEmpty(messageType))
            {
                return;
            }

            if (dispachEvent == null)
            {
                return;
            }

            List<ListenerInfo> list = null;
            // These are the same steps as AddListener but use the global table, which only
            // DoMessageDispatcher reads and which RemoveListener and RemoveAllListener never
            // touch.
            bool hadKey = m_DicGlobalMessageEvents.TryGetValue(messageType, out list);
            if (!hadKey)
            {
                list = new List<ListenerInfo>();
                m_DicGlobalMessageEvents.Add(messageType, list);
            }

            if (!list.Exists(x => x.dispachEvent == dispachEvent))
            {
                InsertSortByPriority(ref list, new ListenerInfo { dispachEvent = dispachEvent, priority = priority });
            }
        }

        /// <summary>
        /// 删除掉侦听器
        /// </summary>
        /// <param name="messageType">Message type.</param>
        /// <param name="dispachEvent">Dispatch event.</param>
        public void RemoveListener(string messageType, Action<MessageEvent> dispachEvent)
        {
            if (string.IsNullOrEmpty(messageType))
            {
                return;
            }

            if (dispachEvent == null)
            {
                return;
            }

            List<ListenerInfo> list = null;
            bool hadKey = m_DicMessageEvents.TryGetValue(messageType, out list);
            if (hadKey)
            {
                int index = list.FindIndex(x => x.dispachEvent == dispachEvent);
                if (index != -1)
                {
                    // Clearing before removal matters when this runs inside a callback: the
                    // dispatch snapshot still holds this ListenerInfo, and the null callback keeps
                    // it from being invoked later in the same pass.
                    list[index].Clear();
                    list.RemoveAt(index);

                    if (list.Count <= 0)
                    {
                        // Empty lists are dropped, so the table holds only types that have
                        // listeners.
                        m_DicMessageEvents.Remove(messageType);
                    }
                }
            }
        }

        public void RemoveAllListener()
        {
            if (m_DicMessageEvents.Count > 0)
            {
                foreach (var item in m_DicMessageEvents)
                {
                    foreach (var listenInfo in item.Value)
                    {
                        // Clearing each entry stops a dispatch in progress from calling the
                        // remaining ones.
                        listenInfo.Clear();
                    }

                    item.Value.Clear();
                }

                m_DicMessageEvents.Clear();
            }
        }

        /// <summary>
        /// 发送消息
        /// </summary>            
        /// <param name="message">要发送的消息</param>
        public void SendMessage(MessageEvent message)
        {
            if (message == null)
            {
                return;
            }

            DoMessageDispatcher(message.type, message);
        }

        private void DoMessageDispatcher(string messageType, MessageEvent message)
        {
            List<ListenerInfo> listInfo = null;
            bool hadKey = m_DicMessageEvents.TryGetValue(messageType, out listInfo);
            if (hadKey)
            {
                // The copy lets callbacks add or remove listeners without disturbing this loop,
                // and listeners added now are first called on the next message.
                listInfo = new List<ListenerInfo>(listInfo);
                for (int i = 0; i < listInfo.Count; i++)
                {
                    var callback = listInfo[i].dispachEvent;
                    if (callback != null)
                    {
                        callback(message);
                    }
                }
            }

            List<ListenerInfo> globalListInfo = null;
            // Global listeners for the type run after all the ordinary ones, whatever their
            // priority.
            if (m_DicGlobalMessageEvents.TryGetValue(messageType, out globalListInfo))
            {
                globalListInfo = new List<ListenerInfo>(globalListInfo);
                for (int i = 0; i < globalListInfo.Count; i++)
                {
                    var callback = globalListInfo[i].dispachEvent;
                    if (callback != null)
                    {
                        callback(message);
                    }
                }
            }
        }

        /// <summary>
        /// Inserts before the first entry with a strictly lower priority, so equal priorities stay
        /// in registration order. Example: with priorities 5, 3, 3, a new 3 is appended at the end,
        /// while a new 4 goes to index 1.
        /// </summary>
        private void InsertSortByPriority(ref List<ListenerInfo> list, ListenerInfo item)
        {
            bool isInsert = false;
            for (int i = 0; i < list.Count; i++)
            {
                if(list[i].priority < item.priority)
                {
                    list.Insert(i,item);
                    isInsert = true;
                    break;
                }
            }

            if(!isInsert)
            {
                list.Add(item);
            }
        }
    }
}
