/*
 * Window that sells energy for coins or for money and shows a free-coin option. OnInit caches the
 * bars, button and labels once. OnBeforeShow refills them from DataMgr's GamePlayerInfo on every
 * showing, so prices and amounts follow the current player data. Clicks are routed by the clicked
 * GameObject's name to closing, the two purchase paths or the coin shop. The panel scales in and
 * out through the IWindowAnimation methods, which call back when their tween ends.
 */
using Game;
using Game.UI;
using System;
using UnityEngine;
using DG.Tweening;

namespace Game.UI
{
    /// <summary>
    /// Gives the prefab path the window is loaded from.
    /// </summary>
    [UIResPath("UI/Prefabs/Panel_BuyEnergy")]
    public class BuyEnergyWindow : BaseWindow, IWindowAnimation
    {
        private Transform m_Bg;
        private CoinBar m_CoinBar;
        private EnergyBar m_EnergyBar;
        private FreeCoinButton m_FreeCoinButton;

        private UILabel m_LB_FreeCoin;
        private UILabel m_LB_CoinBuyCost;
        private UILabel m_LB_CoinBuyEnergyCount;
        private UILabel m_LB_MoneyBuyCost;
        private UILabel m_LB_MoneyBuyEnergyCount;


        protected override void OnInitProperty(ref UIWindowProperty property)
        {
            // Puts the window on the Top2 layer with a black background mask.
            property.windowType = UIWindowType.Top2;
            property.bgMaskMode = UIWindowBgMaskMode.Black;
        }

        protected override void OnInit()
        {
            m_Bg = transform.Find("bg");
            // Paths are tied to the prefab hierarchy. If a node is renamed or moved, Find returns
            // null and GetComponent throws.
            m_CoinBar = transform.Find("Anchor_TopRight/AssetBars/CoinBar").GetComponent<CoinBar>();
            m_EnergyBar = transform.Find("Anchor_TopRight/AssetBars/EnergyBar").GetComponent<EnergyBar>();
            m_FreeCoinButton = transform.Find("bg/Items/Item_freecoin/btn_freecoins").GetComponent<FreeCoinButton>();

            m_LB_FreeCoin = transform.Find("bg/Items/Item_freecoin/value").GetComponent<UILabel>();
            m_LB_CoinBuyCost = transform.Find("bg/Items/Item_left/btn_buy_CostCoin/Label").GetComponent<UILabel>();
            m_LB_CoinBuyEnergyCount = transform.Find("bg/Items/Item_left/value").GetComponent<UILabel>();
            m_LB_MoneyBuyCost = transform.Find("bg/Items/Item_right/btn_buy_CostMoney/Label").GetComponent<UILabel>();
            m_LB_MoneyBuyEnergyCount = transform.Find("bg/Items/Item_right/value").GetComponent<UILabel>();
        }

        protected override void OnBeforeShow(UIWindowContextData showData)
        {
            // 刷新资产栏
            m_CoinBar.Refresh();
            m_EnergyBar.Refresh();
            // 检查免费金币按钮是否可用
            m_FreeCoinButton.CheckState();

            // 显示免费代币
            int freeCoinCount = UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerAdGold;
            // The free coin amount is shown as "+N" in yellow; for example, 50 becomes "+50".
            m_LB_FreeCoin.text = UITextTools.AddColorSymbol(string.Format("+{0}", freeCoinCount), Color.yellow);
            // 金币购买
            m_LB_CoinBuyEnergyCount.text = UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerJbgmtl.ToString();
            m_LB_CoinBuyCost.text = UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerPlayerGrl.ToString();
            // 现金购买
            m_LB_MoneyBuyEnergyCount.text = UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerIaptl.ToString();
            // The money price gets a dollar prefix, so a PlayerAdTl of 2 shows as "$2".
            m_LB_MoneyBuyCost.text = string.Format("${0}", UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerAdTl);
        }

        protected override void OnClickCollider(GameObject go)
        {
            // Buttons are matched by GameObject name, so these strings must equal the names in the
            // prefab.
            if (go.name.Equals("btn_close"))
            {
                SoundHelper.CloseWindow();
                Hide(true);
            }
            else if (go.name.Equals("btn_buy_CostCoin"))
            {
                SoundHelper.NormalButton();
                this.BuyEnergy_CostCoin();
            }
            else if (go.name.Equals("btn_buy_CostMoney"))
            {
                SoundHelper.NormalButton();
                this.ButEnergy_CostMoney();
            }
            else if (go.name.Equals("btn_add_coin"))
            {
                SoundHelper.OpenWindow();
                // Opens the coin shop on top of this window without closing it.
                MonoSingleton<UIManager>.Instance.ShowWindow<BuyCoinWindow>();

            }
        }

        private void BuyEnergy_CostCoin()
        {
            int health = UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerHealth;
            int costValue = UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerPlayerGrl;
            int energyValue = UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerJbgmtl;
            // Paying exactly the cost is allowed. With PlayerHealth 100, PlayerPlayerGrl 30 and
            // PlayerJbgmtl 5, PlayerHealth drops to 70 and PlayerEnergy rises by 5.
            if (health >= costValue)
            {
                health -= costValue;
                UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerHealth = health;
                UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerEnergy += energyValue;

                // The result window receives the granted amount under "energy" and the purchase
                // path under "type".
                UIWindowContextData showData = new UIWindowContextData("get_energy");
                showData["energy"] = energyValue;
                showData["type"] = "cost_coin";
                MonoSingleton<UIManager>.Instance.ShowWindow<GetCoinWindow>(showData);
                UnitySingleton<SoundManager>.Instance.PlaySound2D("BuySuccess #1", 1);

                // 发送统计信息
                StatisticsHelper.SendUseCoin(costValue, 1);
            }
            else
            {
                // When PlayerHealth is below the cost, nothing is deducted and the coin shop opens
                // instead.
                MonoSingleton<UIManager>.Instance.ShowWindow<BuyCoinWindow>();
                SoundHelper.OpenWindow();
            }
        }

        private void ButEnergy_CostMoney()
        {
            // Nothing in this method grants energy. When ShoppingHelper.Buy returns false, a
            // message box with localized message 67 is shown, and its callback does nothing.
            bool check = ShoppingHelper.Buy("gameeightball_product7");
            if (!check)
            {
                MessageBox.Show(null, LocalizationManager.GetWordMsgByID(67),
                    () => { return; },
                    null, null
                    );
            }
        }

        public void EnterAnimation(Action onComplete)
        {
            // Starts from zero scale, so the OutBack ease overshoots past full size before
            // settling over 0.25 seconds. onComplete is invoked directly, so it must not be null.
            m_Bg.localScale = Vector3.zero;
            m_Bg.DOScale(Vector3.one, 0.25f).SetEase(Ease.OutBack).OnComplete(() =>
            {
                onComplete();
            });
        }

        public void ExitAnimation(Action onComplete)
        {
            // Shrinks from the current scale to zero with InBack. The scale is left at zero, and
            // EnterAnimation resets it before its next run.
            m_Bg.DOScale(Vector3.zero, 0.25f).SetEase(Ease.InBack).OnComplete(() =>
            {
                onComplete();
            });
        }
    }
}
