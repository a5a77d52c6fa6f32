/*
 * Drives one row of the language menu: on wake it caches the icon, name label, selection mark and
 * separator child sprites and routes clicks on its own object to the public onClick callback. The
 * owning window assigns onClick, fills the row once through SetInfo, and toggles the selection
 * mark through SetState whenever the chosen language changes.
 */
using UnityEngine;
using System;

namespace Game.UI
{
    public class LanguageItem : MonoBehaviour
    {
        /// <summary>
        /// Language key this row stands for; the window writes it and reads it back on click to
        /// know which language to switch to.
        /// </summary>
        public int id;

        private UISprite m_SP_Icon;
        private UILabel m_LB_Name;
        private UISprite m_SP_Select;
        private UISprite m_SP_SeparatorLine;
        public Action<LanguageItem> onClick;


        /// <summary>
        /// The child paths are fixed by the prefab; if any is missing, Find returns null and the
        /// GetComponent call throws here.
        /// </summary>
        private void Awake()
        {
            m_SP_Icon = transform.Find("icon").GetComponent<UISprite>();
            m_LB_Name = transform.Find("name").GetComponent<UILabel>();
            m_SP_Select = transform.Find("selectBg/select_icon").GetComponent<UISprite>();
            m_SP_SeparatorLine = transform.Find("line_separator").GetComponent<UISprite>();

            // Replaces any click handler already on this object with the one below, which forwards
            // the row itself rather than the clicked GameObject.
            UIEventListener.Get(this.gameObject).onClick = _OnItemClick;
           
        }

        private void Start()
        {
            // Lets drags that start on the row still scroll the surrounding list, if one needs it.
            UIHelper.AddDragScrollViewIfNeed(gameObject);
        }

        private void _OnItemClick(GameObject go)
        {
            // With no listener assigned the click is silently dropped.
            if (onClick != null)
                onClick(this);
        }

        /// <summary>
        /// The separator flag lets the last row in the list hide its divider line.
        /// </summary>
        public void SetInfo(string spriteName, string languageName, bool showSeparatorLine)
        {
            m_SP_Icon.spriteName = spriteName;
            m_LB_Name.text = languageName;
            m_SP_SeparatorLine.gameObject.SetActive(showSeparatorLine);
        }

        public void SetState(bool isSelected)
        {
            if (isSelected)
            {
                m_SP_Select.gameObject.SetActive(true);
            }
            else
            {
                m_SP_Select.gameObject.SetActive(false);
            }
        }

    }
}
