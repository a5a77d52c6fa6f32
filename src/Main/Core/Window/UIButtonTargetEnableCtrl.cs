/*
 * Awake resolves missing references from children named "on" and "off" and applies the serialized
 * state. RefreshTarget is the one place that sets both objects' active flags from that state, and
 * Awake, the property setter and OnClick all use it.
 */
using System;
using UnityEngine;

namespace Game.UI.Util
{
    /// <summary>
    /// 按钮开关：点击按钮切换开/关，显示或隐藏目标物体（target，默认子节点 "on"；关闭时显示子节点 "off"）。
    /// 只有点击才会回调 onStateChanged，代码设置 IsTargetEnable 只刷新显示
    /// </summary>
    public class UIButtonTargetEnableCtrl : MonoBehaviour
    {
        #region property
        /// <summary>开启时显示的目标</summary>
        public GameObject target;
        /// <summary>关闭时显示的目标</summary>
        public GameObject targetOff;

        [SerializeField]
        private bool m_IsTargetEnable = true;

        /// <summary>点击切换状态后回调（参数为切换后的状态）</summary>
        public Action<bool> onStateChanged { get; set; }

        public bool IsTargetEnable
        {
            get { return m_IsTargetEnable; }
            set
            {
                m_IsTargetEnable = value;
                RefreshTarget();
            }
        }
        #endregion

        #region cycle
        void Awake()
        {
            if (target == null)
            {
                Transform on = transform.Find("on");
                if (on != null)
                    target = on.gameObject;
            }
            if (targetOff == null)
            {
                Transform off = transform.Find("off");
                if (off != null)
                    targetOff = off.gameObject;
            }
            RefreshTarget();
        }

        /// <summary>NGUI 点击消息</summary>
        void OnClick()
        {
            // Clicks are ignored while this component, or a UIButton on the same object, is
            // disabled.
            if (!enabled)
                return;
            UIButton button = GetComponent<UIButton>();
            if (button != null && !button.isEnabled)
                return;

            // Flipped and shown before the callback, so onStateChanged sees the updated display.
            m_IsTargetEnable = !m_IsTargetEnable;
            RefreshTarget();
            if (onStateChanged != null)
            {
                onStateChanged(m_IsTargetEnable);
            }
        }
        #endregion

        #region private
        private void RefreshTarget()
        {
            if (target != null)
            {
                target.SetActive(m_IsTargetEnable);
            }
            // When both fields hold the same object, only target is set, so the object follows the
            // on state instead of being switched back off.
            if (targetOff != null && targetOff != target)
            {
                targetOff.SetActive(!m_IsTargetEnable);
            }
        }
        #endregion
    }
}
