/*
 * Shows a popup with the game's rule text in a scrollable label. OnInit caches the background,
 * scroll view and label by hierarchy path, so the prefab must keep those names. OnBeforeShow fills
 * the label through its localization agent, and only then does OnShow reset the scroll view, so
 * the reset measures the new text. The close button plays a sound and hides the window. The enter
 * and exit animations scale the background in and out.
 */
using DG.Tweening;
using Game;
using Game.UI;
using UnityEngine;

namespace Game.UI
{
    [UIResPath("UI/Prefabs/Panel_Rule")]
    public class RuleWindow : BaseWindow, IWindowAnimation
    {
        #region widget
        private Transform m_Bg;
        private UIScrollView m_ScrollView;
        private UILabel m_LB_Rule;
        #endregion

        #region cycle

        protected override void OnInitProperty(ref UIWindowProperty property)
        {
            property.windowType = UIWindowType.Popup;
            property.bgMaskMode = UIWindowBgMaskMode.Black;
        }

        #endregion

        #region event
        protected override void OnInit()
        {
            m_Bg = transform.Find("bg");
            m_ScrollView = transform.Find("bg/ScrollBg/Scroll View").GetComponent<UIScrollView>();
            m_LB_Rule = transform.Find("bg/ScrollBg/Scroll View/label_rule").GetComponent<UILabel>();
        }

        /// <summary>
        /// The text is set before the window is visible, so OnShow's scroll reset works on the
        /// final label size.
        /// </summary>
        protected override void OnBeforeShow(UIWindowContextData showData)
        {
            ShowRule();
        }

        protected override void OnShow(UIWindowContextData showData)
        {
            m_ScrollView.ResetPosition();
        }

        protected override void OnClickCollider(GameObject go)
        {
            if (go.name.Equals("btn_close"))
            {
                SoundHelper.CloseWindow();
                base.Hide(true);
            }
        }
        #endregion

        #region private
        private void ShowRule()
        {
            // The text comes from a numeric localization key, not from a string set directly.
            m_LB_Rule.localizationAgent.SetText(80);
        }
        #endregion

        #region input output
        public void EnterAnimation(System.Action onComplete)
        {
            // Starting from zero scale lets the OutBack ease overshoot past 1 before it settles.
            // onComplete is called without a null check, so callers must pass a delegate.
            m_Bg.localScale = Vector3.zero;
            m_Bg.DOScale(Vector3.one, 0.25f).SetEase(Ease.OutBack).OnComplete(() =>
            {
                onComplete();
            });
        }

        public void ExitAnimation(System.Action onComplete)
        {
            // This starts from the current scale, not a reset value.
            m_Bg.DOScale(Vector3.zero, 0.25f).SetEase(Ease.InBack).OnComplete(() =>
            {
                onComplete();
            });
        }
        #endregion
    }
}
