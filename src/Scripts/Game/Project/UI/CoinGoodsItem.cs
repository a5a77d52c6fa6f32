/*
 * One entry in a coin shop list. Awake caches the labels, border and flag objects and wires the
 * buy button; SetInfo then fills them with the amounts, bonus percent, price and an optional flag.
 * A click is forwarded through onBuyClick with this item, so the owner can tell which entry was
 * chosen. SetInfo uses the references Awake stores, so it must run after Awake.
 */
using System;
using UnityEngine;

namespace Game.UI
{
    public class CoinGoodsItem : MonoBehaviour
    {
        public enum FlagType
        {
            None = 0,
            BestDeal = 1,
            Popular = 2,
        }
        private UILabel m_LB_SrcCoin;
        private UILabel m_LB_DestCoin;
        private UILabel m_LB_FreePercent;
        private UILabel m_LB_Price;
        private UISprite m_SP_Border;
        private GameObject m_Flag_best;
        private GameObject m_Flag_Popular;

        /// <summary>
        /// Raised with the clicked item. While no owner has assigned it, clicks are ignored.
        /// </summary>
        public Action<CoinGoodsItem> onBuyClick;

        private void Awake()
        {
            m_LB_SrcCoin = transform.Find("label_src_coin").GetComponent<UILabel>();
            m_LB_DestCoin = transform.Find("dest_coin_count/label_dest_coin_count").GetComponent<UILabel>();
            m_LB_FreePercent = transform.Find("bg_free_percent/label_free_percent").GetComponent<UILabel>();
            m_LB_Price = transform.Find("label_price").GetComponent<UILabel>();
            m_SP_Border = transform.Find("border").GetComponent<UISprite>();
            m_Flag_best = transform.Find("Flags/flag_best").gameObject;
            m_Flag_Popular = transform.Find("Flags/flag_popular").gameObject;

            // Assigning onClick replaces any handler already on the button's listener.
            UIEventListener.Get(transform.Find("btn_buy").gameObject).onClick = this.OnBtnBuyClick;
        }

        private void OnBtnBuyClick(GameObject go)
        {
            if (onBuyClick != null)
            {
                onBuyClick(this);
            }
        }

        public void SetInfo(int srcCoin, int destCoin, float freePercent, float price, FlagType flag = FlagType.None)
        {
            m_LB_SrcCoin.text = srcCoin.ToString();
            m_LB_DestCoin.text = UITextTools.AddColorSymbol(destCoin.ToString(), Color.green);

            // freePercent is a fraction: 0.25 is passed to the localization agent as "+25%".
            m_LB_FreePercent.localizationAgent.SetText(string.Format("+{0}%", freePercent * 100), 49, null, new string[0]);

            // The price always has two decimals: 4.99 becomes "$4.99" and 5 becomes "$5.00".
            m_LB_Price.text = string.Format("${0}", price.ToString("F2"));

            // Either flag also shows the border. None, or any value outside the enum, hides the
            // border and both flags.
            switch (flag)
            {
                case FlagType.None:
                    m_Flag_best.SetActive(false);
                    m_Flag_Popular.SetActive(false);
                    m_SP_Border.gameObject.SetActive(false);
                    break;
                case FlagType.BestDeal:
                    m_Flag_best.SetActive(true);
                    m_Flag_Popular.SetActive(false);
                    m_SP_Border.gameObject.SetActive(true);
                    break;
                case FlagType.Popular:
                    m_Flag_best.SetActive(false);
                    m_Flag_Popular.SetActive(true);
                    m_SP_Border.gameObject.SetActive(true);
                    break;
                default:
                    m_Flag_best.SetActive(false);
                    m_Flag_Popular.SetActive(false);
                    m_SP_Border.gameObject.SetActive(false);
                    break;
            }
        }
    }
}
