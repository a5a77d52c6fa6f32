/*
 * A message with a required type string, an optional sender and content, an optional reply
 * delegate and a string-keyed data dictionary that is created on first use. Send hands the message
 * to MessageCenter's singleton, which dispatches it to the listeners for its type, and the static
 * SendMsg overloads build and send in one call. Enumerating yields the data entries, or nothing
 * before any have been added.
 */
namespace Game.MsgEvent
{
    using System;
    using System.Collections.Generic;
    using System.Collections;

    /// <summary>
    /// 消息体
    /// </summary>
    public class MessageEvent : IEnumerable<KeyValuePair<string, object>>
    {
        private Dictionary<string, object> m_DicDatas;

        public MessageEvent(string messageType) : this(messageType, null)
        { }
        public MessageEvent(string messageType, object sender) : this(messageType, sender, null)
        { }
        public MessageEvent(string messageType, object sender, object content) : this(messageType, sender, content, null)
        { }
        /// <summary>
        /// All the shorter constructors chain here. An empty type throws, and the entries of
        /// dataDic are copied one by one into this message's own dictionary, so later changes to
        /// dataDic do not show here.
        /// </summary>
        public MessageEvent(string messageType, object sender, object content, Dictionary<string, object> dataDic)
        {
            if (string.IsNullOrEmpty(messageType))
            {
                throw new Exception("Message() : messageType should not be null !");
            }

            this.type = messageType;
            this.sender = sender;
            this.content = content;
            if (dataDic != null && dataDic.Count > 0)
            {
                foreach (var item in dataDic)
                {
                    this[item.Key] = item.Value;
                }
            }
        }

        /// <summary>
        /// With no data, this falls back to the generic iterator, which yields nothing.
        /// </summary>
        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            if (m_DicDatas == null)
            {
                return GetEnumerator();
            }

            return m_DicDatas.GetEnumerator();
        }

        public string type { get; private set; }

        public object sender { get; private set; }

        /// <summary>
        /// content and reply can still be set after construction, unlike type and sender.
        /// </summary>
        public object content { get; set; }

        public MessageReplyDelegate reply { get; set; }

        public object this[string key]
        {
            get
            {
                // Returns null both for a missing key and for a key stored with null, so use
                // ContainsKey to tell them apart.
                if (m_DicDatas != null && !string.IsNullOrEmpty(key))
                {
                    object val = null;
                    if (m_DicDatas.TryGetValue(key, out val))
                    {
                        return val;
                    }
                }

                return null;
            }

            set
            {
                // Null or empty keys are ignored on set. The dictionary is created on the first
                // valid key, and an existing key is overwritten.
                if (!string.IsNullOrEmpty(key))
                {
                    if (m_DicDatas == null)
                    {
                        m_DicDatas = new Dictionary<string, object>();
                    }

                    if (m_DicDatas.ContainsKey(key))
                    {
                        m_DicDatas[key] = value;
                    }
                    else
                    {
                        m_DicDatas.Add(key, value);
                    }
                }
            }
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            if (m_DicDatas == null)
            {
                yield break;
            }

            foreach (var kvp in m_DicDatas)
            {
                yield return kvp;
            }

            yield break;
        }

        public void Add(string key, object value)
        {
            this[key] = value;
        }

        public void Remove(string key)
        {
            // A missing key, a null or empty key, or no data at all makes this do nothing.
            if (m_DicDatas != null && !string.IsNullOrEmpty(key) && m_DicDatas.ContainsKey(key))
            {
                m_DicDatas.Remove(key);
            }
        }

        public bool ContainsKey(string key)
        {
            return (m_DicDatas != null && !string.IsNullOrEmpty(key) && m_DicDatas.ContainsKey(key));
        }

        public delegate void MessageReplyDelegate(object replyData = null);

        /// <summary>
        /// 发送通知
        /// </summary>
        public void Send()
        {
            // Dispatch is synchronous: every matching listener has run by the time Send returns.
            MessageCenter.Instance.SendMessage(this);
        }

        public static void SendMsg(string messageType)
        {
            MessageEvent msg = new MessageEvent(messageType);
            msg.Send();
        }

        public static void SendMsg(string messageType, object content)
        {
            new MessageEvent(messageType) { content = content }.Send();
        }

        public static void SendMsg(string messageType, MessageReplyDelegate reply)
        {
            new MessageEvent(messageType) { reply = reply }.Send();
        }
    }
}
