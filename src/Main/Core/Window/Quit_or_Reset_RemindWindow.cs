/*
 * Provides a confirm popup that shows either a quit or a reset background, chosen by the "type"
 * entry of the show data. OnBeforeShow picks the background, stores it in m_Bg and stores the ok
 * and cancel callbacks. OnClickCollider routes button clicks to those callbacks, and the enter and
 * exit animations scale m_Bg. OnAfterHide clears the callbacks, so each show must supply them
 * again.
 */
using DG.Tweening;
using Game;
using Game.UI;
using UnityEngine;

namespace Game.UI
{
    [UIResPath("UI/Prefabs/Panel_Quit_or_Reset_Remind")]
    public class Quit_or_Reset_RemindWindow : BaseWindow, IWindowAnimation
    {
        #region widget

        /// <summary>
        /// Points at whichever of m_QuitBg or m_ResetBg was chosen by the last show; the animations
        /// and click routing depend on it.
        /// </summary>
        private Transform m_Bg = null;
        private Transform m_QuitBg = null;
        private Transform m_ResetBg = null;
        #endregion

        #region property
        private System.Action m_OnOk;
        private System.Action m_OnCancel;
        #endregion

        #region cycle

        protected override void OnInitProperty(ref UIWindowProperty property)
        {
            property.windowType = UIWindowType.Top2;
            property.bgMaskMode = UIWindowBgMaskMode.Black;
        }

        #endregion

        #region event
        protected override void OnInit()
        {
            m_QuitBg = transform.Find("Bg_Quit");
            m_ResetBg = transform.Find("Bg_Reset");
        }

        protected override void OnBeforeShow(UIWindowContextData showData)
        {
            // If the data is null or "type" is neither "quit" nor "reset", m_Bg keeps its value
            // from the previous show, or stays null on the first show.
            if (showData != null)
            {
                if ((string)showData["type"] == "quit")
                {
                    m_QuitBg.gameObject.SetActive(true);
                    m_ResetBg.gameObject.SetActive(false);
                    m_Bg = m_QuitBg;
                }
                else if ((string)showData["type"] == "reset")
                {
                    m_QuitBg.gameObject.SetActive(false);
                    m_ResetBg.gameObject.SetActive(true);
                    m_Bg = m_ResetBg;
                }
                // The cancel callback is read from the key "no", not "cancel".
                m_OnOk = showData.GetAction("ok");
                m_OnCancel = showData.GetAction("no");
            }
        }


        protected override void OnAfterHide()
        {
            m_OnOk = null;
            m_OnCancel = null;
        }


        /// <summary>
        /// In both layouts, btn_playon runs the cancel callback and btn_quit runs the ok callback.
        /// When the callback is null, the click plays no sound.
        /// </summary>
        protected override void OnClickCollider(GameObject go)
        {
            if (m_Bg == m_QuitBg)
            {
                if (go.name.Equals("btn_playon"))
                {
                    if (m_OnCancel != null)
                    {
                        SoundHelper.CancelButton();
                        m_OnCancel();
                    }
                }
                else if (go.name.Equals("btn_quit"))
                {
                    if (m_OnOk != null)
                    {
                        SoundHelper.OkButton();
                        m_OnOk();
                    }
                }
            }
            else if (m_Bg == m_ResetBg)
            {
                if (go.name.Equals("btn_playon"))
                {
                    if (m_OnCancel != null)
                    {
                        SoundHelper.CancelButton();
                        m_OnCancel();
                    }
                }
                else if (go.name.Equals("btn_quit"))
                {
                    if (m_OnOk != null)
                    {
                        SoundHelper.OkButton();
                        m_OnOk();
                    }
                }
            }
        }
        #endregion

        #region input && output

        public void EnterAnimation(System.Action onComplete)
        {
            // Starts from zero scale so the OutBack ease grows the panel with a slight overshoot.
            m_Bg.localScale = Vector3.zero;
            // SetUpdate(true) makes the tween ignore Time.timeScale, so it still plays while the
            // game is paused.
            m_Bg.DOScale(Vector3.one, 0.25f).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
            {
                onComplete();
            });
        }

        public void ExitAnimation(System.Action onComplete)
        {
            m_Bg.DOScale(Vector3.zero, 0.25f).SetEase(Ease.InBack).SetUpdate(true).OnComplete(() =>
            {
                // Restores full scale after shrinking, so the panel is back at its normal size
                // once it is hidden.
                m_Bg.localScale = Vector3.one;
                onComplete();
            });
        }
        #endregion
        
    }
}
