/*
 * Displays an entry screen with a description label and a version label whose texts arrive through
 * the MessageCenter message "EnterUIData". OnInit finds both labels and registers the listener,
 * and OnDestroyWindow removes it. The Description and Version properties read and write the label
 * text directly, so they need OnInit to have run first.
 */
using System;
using DG.Tweening;
using UnityEngine;
using Game.MsgEvent;

namespace Game.UI
{
    [UIResPath("UI/Prefabs/Panel_Enter")]
    public class EnterWindow : BaseWindow
    {
        private UILabel m_LB_Des;
        private UILabel m_LB_Version;

        protected override void OnInitProperty(ref UIWindowProperty property)
        {
            property.windowType = UIWindowType.Normal;
            property.bgMaskMode = UIWindowBgMaskMode.None;
        }

        protected override void OnInit()
        {
            m_LB_Des = transform.Find("Anchor_Bottom/des").GetComponent<UILabel>();
            m_LB_Version = transform.Find("Anchor_BottomRight/version").GetComponent<UILabel>();

            // The listener stays registered across shows and hides until OnDestroyWindow removes
            // it.
            Singleton<MessageCenter>.Instance.AddListener("EnterUIData", OnEnterUIDataMsg, -1);
        }

        protected override void OnDestroyWindow()
        {
            Singleton<MessageCenter>.Instance.RemoveListener("EnterUIData", OnEnterUIDataMsg);
        }

        protected override void OnShow(UIWindowContextData showData)
        {
            // Both labels become inactive on every show. The message handler changes only their
            // text, not whether they are active.
            m_LB_Des.gameObject.SetActive(false);
            m_LB_Version.gameObject.SetActive(false);
        }

        protected override void OnClickCollider(GameObject go)
        {
            if(go.name.Equals(string.Empty))
            {
            }
        }

        // 监听UIData变更事件
        private void OnEnterUIDataMsg(MessageEvent msg)
        {
            // Each key is optional, and a missing key leaves that label's text as it was. A value
            // that is not a string becomes null through the as cast.
            if(msg.ContainsKey("des"))
            {
                Description = msg["des"] as string;
            }
            if(msg.ContainsKey("version"))
            {
                Version = msg["version"] as string;
            }
        }

        public string Description
        {
            get
            {
                return this.m_LB_Des.text;
            }
            set
            {
                this.m_LB_Des.text = value;
            }
        }

        public string Version
        {
            get
            {
                return this.m_LB_Version.text;
            }
            set
            {
                this.m_LB_Version.text = value;
            }
        }
    }
}
