/*
 * Shows two kinds of floating number effects on a popup window with no background mask: a combo
 * counter and stars that fly from a start point to a target transform. OnInit finds the combo
 * item, hides it and prepares the pools for both star prefab paths. Calls to ShowCombo and
 * ShowStarEff then reuse these.
 */
using System;
using DG.Tweening;
using Game.UI;
using UnityEngine;
using UnityEngine.UI;
using Game;
using Game.ObjPool;

namespace Game.UI
{
    [UIResPath("UI/Prefabs/Panel_NumEff")]
    public class NumEffWindow : BaseWindow
    {
        #region widget

        private ComboEffItem m_ComboItem;
        #endregion

        #region property
        private string m_StarEffPath_small = "UI/Prefabs/Props/star_eff_small";
        private string m_StarEffPath_big = "UI/Prefabs/Props/star_eff_big";
        #endregion

        #region cycle

        protected override void OnInitProperty(ref UIWindowProperty property)
        {
            property.windowType = UIWindowType.Popup;
            property.bgMaskMode = UIWindowBgMaskMode.None;
        }

        #endregion

        #region event
        protected override void OnInit()
        {
            m_ComboItem = transform.Find("Anchor_Right/combo_num").GetComponent<ComboEffItem>();
            m_ComboItem.gameObject.SetActive(false);

            PoolSet.PreInitPool(m_StarEffPath_small);
            PoolSet.PreInitPool(m_StarEffPath_big);
        }
        #endregion

        #region private && public
        /// <summary>
        /// Forwards to the combo item, which was found and hidden in OnInit, so OnInit must have
        /// run before this is called.
        /// </summary>
        public void ShowCombo(ComboEffType type, int comboCount, int multiplyPercent, float duration = 2.0f)
        {
            m_ComboItem.ShowCombo(type, comboCount, multiplyPercent, duration);
        }

        /// <summary>
        /// Takes one pooled star per count and plays each one toward endPos; onAnyComplete fires
        /// once, when the first star finishes.
        /// </summary>
        public void ShowStarEff(Vector3 startPos_uiworld, Transform endPos, int starCount, StarEffType type, Action onAnyComplete = null)
        {
            // Zero or negative counts play nothing and never invoke onAnyComplete.
            if (starCount <= 0)
                return;

            string path = string.Empty;
            if (type == StarEffType.Big)
            {
                path = m_StarEffPath_big;
            }
            else if (type == StarEffType.Small)
            {
                path = m_StarEffPath_small;
            }

            // All star callbacks capture this one local. With starCount 3, the first star to
            // finish sets it and calls onAnyComplete, and the other two do nothing.
            bool hasCallComplete = false;
            for (int i = 0; i < starCount; ++i)
            {
                var objItem = PoolSet.TakeOut(path);
                // A star the pool can't supply is skipped; if none can be supplied, onAnyComplete
                // is never called.
                if (objItem != null)
                {
                    var starEffItem = objItem as StarEff;
                    // Passing false keeps the star's local position, rotation and scale as they
                    // are.
                    starEffItem.transform.SetParent(base.transform, false);
                    starEffItem.ParentHasChanged();
                    starEffItem.Play(startPos_uiworld, endPos, () =>
                    {
                        if (!hasCallComplete)
                        {
                            hasCallComplete = true;
                            if (onAnyComplete != null)
                                onAnyComplete();
                        }
                    });
                }
            }
        }
        #endregion

    }
}
