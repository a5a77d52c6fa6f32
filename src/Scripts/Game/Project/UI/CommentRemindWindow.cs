/*
 * Prompt with three panels driven by m_CurrentPanelState. It opens on Ask: "no" leads to Email and
 * "yes" leads to Comment. Each of those either closes the window, or closes it and calls
 * GameHelper.GotoEmail_ContactUs or GameHelper.GotoComment. Clicks are read according to the
 * current state, so buttons that share a name across panels, such as btn_yes and btn_close, act
 * per panel. ShowOrHidePanel switches panels either instantly or through TweenPanel's scale
 * tweens, and the enter and exit animations reuse it for whichever panel is current. OnHide sets
 * the state back to Ask for the next showing.
 */
using Game;
using System;
using UnityEngine;
using DG.Tweening;

namespace Game.UI
{
    [UIResPath("UI/Prefabs/Panel_CommentRemind")]
    public class CommentRemindWindow : BaseWindow, IWindowAnimation
    {
        enum PanelState
        {
            Ask,
            Email,
            Comment
        }
        private Transform m_Bg_Ask, m_Bg_Email, m_Bg_Comment;
        private PanelState m_CurrentPanelState;


        protected override void OnInitProperty(ref UIWindowProperty property)
        {
            // A popup-layer window with a black background mask.
            property.windowType = UIWindowType.Popup;
            property.bgMaskMode = UIWindowBgMaskMode.Black;
        }

        protected override void OnInit()
        {
            m_Bg_Ask = transform.Find("panel_ask/bg");
            m_Bg_Email = transform.Find("panel_email/bg");
            m_Bg_Comment = transform.Find("panel_comment/bg");

            // Showings start from Ask: the state is set here on first init and again in OnHide.
            m_CurrentPanelState = PanelState.Ask;
        }

        /// <summary>
        /// Nothing is refreshed per show; the panel that appears is chosen in EnterAnimation from
        /// m_CurrentPanelState.
        /// </summary>
        protected override void OnBeforeShow(UIWindowContextData showData)
        {
            
        }

        protected override void OnHide()
        {
            // 重置面板显示
            m_CurrentPanelState = PanelState.Ask;
        }

        protected override void OnClickCollider(GameObject go)
        {
            switch (m_CurrentPanelState)
            {
                case PanelState.Ask:
                    if (go.name.Equals("btn_no"))
                    {
                        SoundHelper.CancelButton();
                        // The Ask panel is switched off at once, without a tween, while the Email
                        // panel scales in. The state changes right away, so any further click is
                        // read as an Email click.
                        ShowOrHidePanel(PanelState.Ask, false, false);
                        ShowOrHidePanel(PanelState.Email, true, true);
                        m_CurrentPanelState = PanelState.Email;
                    }
                    else if (go.name.Equals("btn_yes"))
                    {
                        SoundHelper.OkButton();
                        ShowOrHidePanel(PanelState.Ask, false, false);
                        // Same switch as for "no", but towards the Comment panel.
                        ShowOrHidePanel(PanelState.Comment, true, true);
                        m_CurrentPanelState = PanelState.Comment;
                    }
                    break;
                case PanelState.Email:
                    if (go.name.Equals("btn_close"))
                    {
                        SoundHelper.CloseWindow();
                        Close(true);
                    }
                    else if (go.name.Equals("btn_ok"))
                    {
                        SoundHelper.OkButton();
                        // 跳转email
                        this.Close(true);
                        // Called after Close, so the hand-off starts while the window is already
                        // closing.
                        GameHelper.GotoEmail_ContactUs();
                    }
                    break;
                case PanelState.Comment:
                    if (go.name.Equals("btn_close"))
                    {
                        // 关闭
                        SoundHelper.CloseWindow();
                        Close(true);
                    }
                    else if (go.name.Equals("btn_yes"))
                    {
                        SoundHelper.OkButton();
                        // 跳转评论
                        this.Close(true);
                        GameHelper.GotoComment();
                    }
                    break;
            }
        }

        #region 逻辑方法
        /// <summary>
        /// With animate false, it toggles the panel's object and calls onFinish at once. Otherwise
        /// TweenPanel calls onFinish when the scale tween ends. onFinish may be null in both cases.
        /// </summary>
        void ShowOrHidePanel(PanelState state, bool isShow, bool animate, Action onFinish = null)
        {
            switch (state)
            {
                case PanelState.Ask:
                    if (animate)
                    {
                        TweenPanel(m_Bg_Ask, isShow, onFinish);
                    }
                    else
                    {
                        m_Bg_Ask.gameObject.SetActive(isShow);
                        if (onFinish != null)
                        {
                            onFinish();
                        }
                    }
                    break;
                case PanelState.Email:
                    if (animate)
                    {
                        TweenPanel(m_Bg_Email, isShow, onFinish);
                    }
                    else
                    {
                        m_Bg_Email.gameObject.SetActive(isShow);
                        if (onFinish != null)
                        {
                            onFinish();
                        }
                    }
                    break;
                case PanelState.Comment:
                    if (animate)
                    {
                        TweenPanel(m_Bg_Comment, isShow, onFinish);
                    }
                    else
                    {
                        m_Bg_Comment.gameObject.SetActive(isShow);
                        if (onFinish != null)
                        {
                            onFinish();
                        }
                    }
                    break;
                // Reached only for values outside the enum. It still calls onFinish, so an
                // animation caller is not left waiting.
                default:
                    {
                        if (onFinish != null)
                        {
                            onFinish();
                        }
                    }
                    break;
            }
        }

        void TweenPanel(Transform panelRoot, bool isShow, Action onFinish)
        {
            if (isShow)
            {
                // The panel is activated and set to zero scale first, so it grows from nothing to
                // full size over 0.25 seconds whatever scale it was left at.
                panelRoot.gameObject.SetActive(true);
                panelRoot.localScale = Vector3.zero;
                panelRoot.DOScale(Vector3.one, 0.25f).SetEase(Ease.OutBack).OnComplete(() =>
                {
                    if (onFinish != null)
                    {
                        onFinish();
                    }
                });
            }
            else
            {
                panelRoot.DOScale(Vector3.zero, 0.25f).SetEase(Ease.InBack).OnComplete(() =>
                {
                    // After shrinking, the scale is put back to one before deactivating, so a
                    // later instant SetActive(true) shows the panel at full size.
                    panelRoot.localScale = Vector3.one;
                    panelRoot.gameObject.SetActive(false);

                    if (onFinish != null)
                    {
                        onFinish();
                    }
                });
            }
        }
        #endregion


        // window动画
        public void EnterAnimation(Action onComplete)
        {
            // Animates in the panel of the current state, which is Ask after OnHide, and passes
            // completion on. onComplete is invoked without a null check.
            this.ShowOrHidePanel(m_CurrentPanelState, true, true, () =>
            {
                onComplete();
            });
        }

        public void ExitAnimation(Action onComplete)
        {
            // Animates out whichever panel is current when this is called.
            this.ShowOrHidePanel(m_CurrentPanelState, false, true, () =>
            {
                onComplete();
            });
        }
    }
}
