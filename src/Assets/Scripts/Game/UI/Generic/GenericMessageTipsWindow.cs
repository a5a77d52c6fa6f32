/*
 * ShowTips sets the text, moves the tip to a style-specific anchor and builds one DOTween sequence
 * on unscaled time. A call while a tip is running kills the old sequence, so the newest tip
 * restarts the timing. OnDestroyWindow kills a running sequence so its hide callback cannot fire
 * afterward.
 */
using DG.Tweening;
using UnityEngine;

namespace Game.UI.Generic
{
    /// <summary>
    /// 通用提示（淡入、停留、淡出后自动隐藏）
    /// </summary>
    [UIResPath("UI/Prefabs/_Generic/Panel_MessageTips")]
    public class GenericMessageTipsWindow : BaseWindow
    {
        private UIWidget m_Tips;
        private UILabel m_LB_Tips;
        private Sequence m_Sequence;

        protected override void OnInitProperty(ref UIWindowProperty property)
        {
            property.windowType = UIWindowType.Top2;
            property.bgMaskMode = UIWindowBgMaskMode.None;
        }

        protected override void OnInit()
        {
            m_Tips = transform.Find("tips").GetComponent<UIWidget>();
            m_LB_Tips = transform.Find("tips/label").GetComponent<UILabel>();
        }

        public void ShowTips(string tips, MessageTipStyle style, float duration, float fadeInTime, float fadeOutTime)
        {
            if (m_Sequence != null)
            {
                m_Sequence.Kill();
            }

            m_LB_Tips.text = tips;
            // The anchor is a child named "pos_" plus the enum name, e.g. "pos_Middle" for
            // MessageTipStyle.Middle.
            m_Tips.transform.localPosition = transform.Find("pos_" + style).localPosition;
            m_Tips.alpha = 0f;

            m_Sequence = DOTween.Sequence();
            m_Sequence.Insert(0f, DOTween.To(() => m_Tips.alpha, x => m_Tips.alpha = x, 1f, fadeInTime));
            // Example: fadeIn 0.2, duration 2, fadeOut 0.3 gives a fade-out from 2.2 to 2.5 and
            // the hide callback at 2.5.
            m_Sequence.Insert(fadeInTime + duration, DOTween.To(() => m_Tips.alpha, x => m_Tips.alpha = x, 0f, fadeOutTime));
            m_Sequence.InsertCallback(fadeInTime + duration + fadeOutTime, () =>
            {
                m_Sequence = null;
                Hide(false);
            });
            m_Sequence.SetUpdate(true);
        }

        protected override void OnDestroyWindow()
        {
            if (m_Sequence != null)
            {
                m_Sequence.Kill();
            }
        }
    }
}
