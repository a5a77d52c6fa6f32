/*
 * Shows a reward popup for either coins or energy. OnBeforeShow uses the context data's name to
 * choose the amount key and the icon, records that choice in m_ShowType, and picks the title text
 * from the "type" entry. OK hides the popup and, for energy, also hides BuyEnergyWindow. The
 * background scales in on show and out on hide.
 */
using DG.Tweening;
using System;
using UnityEngine;

namespace Game.UI
{
    [UIResPath("UI/Prefabs/Panel_GetCoin")]
    public class GetCoinWindow : BaseWindow, IWindowAnimation
    {
        private enum ShowType
        {
            Coin,
            Energy
        }

        Transform m_Bg;

        UILabel m_LB_Title;
        UILabel m_LB_Count;
        UIWidget m_Icon_Coin;
        UIWidget m_Icon_Energy;
        /// <summary>
        /// Written in OnBeforeShow and read on the OK click. If the name matches neither case, it
        /// keeps the previous show's value, or Coin on the first show.
        /// </summary>
        ShowType m_ShowType;

        protected override void OnInitProperty(ref UIWindowProperty property)
        {
            property.windowType = UIWindowType.Top2;
            property.bgMaskMode = UIWindowBgMaskMode.Black;
        }

        protected override void OnInit()
        {
            m_Bg = transform.Find("bg");
            m_LB_Title = transform.Find("bg/label_title").GetComponent<UILabel>();
            m_LB_Count = transform.Find("bg/label_count").GetComponent<UILabel>();
            m_Icon_Coin = transform.Find("bg/coin").GetComponent<UIWidget>();
            m_Icon_Energy = transform.Find("bg/energy").GetComponent<UIWidget>();
        }

        protected override void OnBeforeShow(UIWindowContextData showData)
        {
            if (showData != null)
            {
                // For example, "coin" = 50 shows "+50" in yellow beside the coin icon.
                if (showData.name == "get_coin")
                {
                    int coin = (int)showData["coin"];
                    m_LB_Count.text = string.Format("+{0}", coin).AddColorSymbol(Color.yellow);
                    m_Icon_Coin.gameObject.SetActive(true);
                    m_Icon_Energy.gameObject.SetActive(false);
                    m_ShowType = ShowType.Coin;
                }
                else if (showData.name == "get_energy")
                {
                    int energy = (int)showData["energy"];
                    m_LB_Count.text = string.Format("+{0}", energy).AddColorSymbol(Color.yellow);
                    m_Icon_Coin.gameObject.SetActive(false);
                    m_Icon_Energy.gameObject.SetActive(true);
                    m_ShowType = ShowType.Energy;
                }

                // Read for both names. Any value other than "free_coin" gets the check-in title.
                string type = (string)showData["type"];
                if (type == "free_coin")
                {
                    m_LB_Title.localizationAgent.SetText((int)LocalLangId.GetCoin);
                }
                else
                {
                    m_LB_Title.localizationAgent.SetText((int)LocalLangId.RechargeCheckIn);
                }
            }
        }

        protected override void OnClickCollider(GameObject go)
        {
            if (go.name.Equals("btn_ok"))
            {
                SoundHelper.CloseWindow();
                Hide(true);

                // An energy reward also closes the BuyEnergyWindow that is assumed to sit beneath
                // this popup.
                if (m_ShowType == ShowType.Energy)
                {
                    UIManager.Instance.HideWindow<BuyEnergyWindow>(true);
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
            m_Bg.DOScale(Vector3.zero, 0.25f).SetEase(Ease.InBack).OnComplete(
                () =>
                {
                    // Restores the normal scale after the shrink, leaving the background full-size
                    // while hidden.
                    m_Bg.localScale = Vector3.one;
                    onComplete();
                }
            );
        }
    }
}
