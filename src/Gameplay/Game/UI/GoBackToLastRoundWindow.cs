/*
 * Asks the player to confirm a paid action, showing the coin cost on the OK button. The caller
 * supplies "coin", plus "ok" and "no" actions, through the context data, and the two buttons
 * invoke those actions. The window never hides itself on a click, so any closing must come from
 * the callbacks. The actions are cleared after every hide.
 */
using DG.Tweening;
using System;
using UnityEngine;

namespace Game.UI
{
    [UIResPath("UI/Prefabs/Panel_GoBackToLastRound")]
    public class GoBackToLastRoundWindow : BaseWindow, IWindowAnimation
    {
        Transform m_Bg;

        UILabel m_LB_Content;
        UILabel m_LB_Coin;

        /// <summary>
        /// Cleared in OnAfterHide, so a later show with null data leaves both buttons inert instead
        /// of firing old callbacks.
        /// </summary>
        Action m_OnOk;
        Action m_OnCancel;

        protected override void OnInitProperty(ref UIWindowProperty property)
        {
            property.windowType = UIWindowType.Popup;
            property.bgMaskMode = UIWindowBgMaskMode.Black;
        }

        protected override void OnInit()
        {
            m_Bg = transform.Find("bg");

            m_LB_Content = transform.Find("bg/label_content").GetComponent<UILabel>();
            m_LB_Coin = transform.Find("bg/btn_ok/label_coin_cost").GetComponent<UILabel>();
        }

        protected override void OnBeforeShow(UIWindowContextData showData)
        {
            if (showData != null)
            {
                // The cost is shown as a plain number, such as "30", on the OK button.
                int coin = (int)showData["coin"];
                m_LB_Coin.text = coin.ToString();
                m_OnOk = showData.GetAction("ok");
                m_OnCancel = showData.GetAction("no");
            }
        }

        protected override void OnAfterHide()
        {
            m_OnOk = null;
            m_OnCancel = null;
        }

        protected override void OnClickCollider(GameObject go)
        {
            if (go.name.Equals("btn_no"))
            {
                // With no action set, the click is ignored and no sound plays.
                if (m_OnCancel != null)
                {
                    SoundHelper.CancelButton();
                    m_OnCancel();
                }
            }
            else if (go.name.Equals("btn_ok"))
            {
                if (m_OnOk != null)
                {
                    SoundHelper.OkButton();
                    m_OnOk();
                }
            }
        }

        public void EnterAnimation(Action onComplete)
        {
            m_Bg.localScale = Vector3.zero;
            m_Bg.DOScale(Vector3.one, 0.25f).SetEase(Ease.OutBack).OnComplete(
                () =>
                {
                    onComplete();
                }
            );
        }

        public void ExitAnimation(Action onComplete)
        {
            // Shrinks the background with a back ease, then resets its scale before handing
            // control to onComplete.
            m_Bg.DOScale(Vector3.zero, 0.25f).SetEase(Ease.InBack).OnComplete(
                () =>
                {
                    m_Bg.localScale = Vector3.one;
                    onComplete();
                }
            );
        }
    }
}
