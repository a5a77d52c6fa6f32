/*
 * Modal message box on the Top2 layer over a black mask, filled from a MessageBoxContent passed
 * under the "contentData" key. OnInit caches labels and buttons by child path. OnBeforeShow copies
 * the text and hides the title or cancel button when its text is empty. Clicks are routed by the
 * clicked object's name to OnButton, which runs the immediate callback, then keeps the box open,
 * closes it through UIManager, or hides it at once. The enter and exit animations scale the bg
 * node.
 */
using System;
using DG.Tweening;
using UnityEngine;

namespace Game.UI.Generic
{
    /// <summary>
    /// 通用消息框
    /// </summary>
    [UIResPath("UI/Prefabs/_Generic/Panel_MessageBox")]
    public class GenericMessageBoxWindow : BaseWindow, IWindowAnimation
    {
        private Transform m_Bg;
        private UILabel m_LB_Title;
        private UILabel m_LB_Content;
        private UILabel m_LB_Ok;
        private UILabel m_LB_Cancel;
        private GameObject m_Btn_Cancel;

        private MessageBoxContent m_Content;

        protected override void OnInitProperty(ref UIWindowProperty property)
        {
            property.windowType = UIWindowType.Top2;
            property.bgMaskMode = UIWindowBgMaskMode.Black;
        }

        protected override void OnInit()
        {
            m_Bg = transform.Find("bg");
            m_LB_Title = transform.Find("bg/label_title").GetComponent<UILabel>();
            m_LB_Content = transform.Find("bg/label_content").GetComponent<UILabel>();
            m_LB_Ok = transform.Find("bg/btn_ok/Label").GetComponent<UILabel>();
            m_Btn_Cancel = transform.Find("bg/btn_cancel").gameObject;
            m_LB_Cancel = transform.Find("bg/btn_cancel/Label").GetComponent<UILabel>();
        }

        protected override void OnBeforeShow(UIWindowContextData showData)
        {
            // A null context, or a value that is not a MessageBoxContent, falls back to a new
            // default content, so m_Content is non-null after this line.
            m_Content = (showData != null ? showData["contentData"] as MessageBoxContent : null) ?? new MessageBoxContent();

            m_LB_Title.gameObject.SetActive(!string.IsNullOrEmpty(m_Content.title));
            m_LB_Title.text = m_Content.title;
            m_LB_Content.text = m_Content.content;
            m_LB_Ok.text = m_Content.okText;
            m_Btn_Cancel.SetActive(!string.IsNullOrEmpty(m_Content.cancelText));
            m_LB_Cancel.text = m_Content.cancelText;
        }

        protected override void OnClickCollider(GameObject go)
        {
            if (go.name.Equals("btn_ok"))
            {
                SoundHelper.OkButton();
                OnButton(m_Content.onOkClick, m_Content.onOkClick_later);
            }
            else if (go.name.Equals("btn_cancel"))
            {
                SoundHelper.CancelButton();
                OnButton(m_Content.onCancelClick, m_Content.onCancelClick_later);
            }
            else if (go.name.Equals("btn_close"))
            {
                SoundHelper.CancelButton();
                OnButton(m_Content.onCloseClick, m_Content.onCloseClick_later);
            }
        }

        private void OnButton(Action onClick, Action onClickLater)
        {
            // Read into a local before onClick runs, so the close decision uses the content that
            // was clicked even if a callback changes m_Content.
            var content = m_Content;
            if (onClick != null)
            {
                onClick();
            }

            // Without auto-close the box stays open and the later callback runs at once. With
            // closeAnimate it waits for HideWindow to complete; otherwise it follows Hide(false).
            if (!content.autoCloseWhenClickButton)
            {
                if (onClickLater != null)
                    onClickLater();
            }
            else if (content.closeAnimate)
            {
                MonoSingleton<UIManager>.Instance.HideWindow(this, () =>
                {
                    if (onClickLater != null)
                        onClickLater();
                });
            }
            else
            {
                Hide(false);
                if (onClickLater != null)
                    onClickLater();
            }
        }

        public void EnterAnimation(Action onComplete)
        {
            // Starts from zero so the bg grows with an OutBack overshoot over 0.25 s.
            // SetUpdate(true) runs the tween on unscaled time, so it still plays while
            // Time.timeScale is 0.
            m_Bg.localScale = Vector3.zero;
            m_Bg.DOScale(Vector3.one, 0.25f).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
            {
                onComplete();
            });
        }

        public void ExitAnimation(Action onComplete)
        {
            m_Bg.DOScale(Vector3.zero, 0.25f).SetEase(Ease.InBack).SetUpdate(true).OnComplete(() =>
            {
                // Resets the scale once the shrink ends, so the bg is back at full size for the
                // next show.
                m_Bg.localScale = Vector3.one;
                onComplete();
            });
        }
    }
}
