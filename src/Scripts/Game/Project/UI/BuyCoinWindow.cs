/*
 * Shows a coin shop panel. On init it collects the coin bar, the free-coin button and one goods
 * slot per child of GoodsItems. Before each show it refreshes the coin bar, the free-coin button
 * state and the slot data. Slot order is the key shared by the data fill and the purchase path:
 * slot i takes the i-th of six player price arrays, and a click turns its index into a product ID
 * for ShoppingHelper.Buy, with a message box when that returns false.
 */
using Game;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game.UI
{
    [UIResPath("UI/Prefabs/Panel_BuyCoin")]
    public class BuyCoinWindow : BaseWindow
    {
        private CoinBar m_CoinBar;
        private FreeCoinButton m_FreeCoinButton;
        /// <summary>
        /// Filled in child order in OnInit, so an item's position is both its data row in
        /// FillItemData and its product in GoodsItemIndex_To_GoodsID.
        /// </summary>
        private List<CoinGoodsItem> m_GoodsList = new List<CoinGoodsItem>();


        protected override void OnInitProperty(ref UIWindowProperty property)
        {
            property.windowType = UIWindowType.Top2;
            property.bgMaskMode = UIWindowBgMaskMode.Black;
        }

        protected override void OnInit()
        {
            // 获得初始化时所有组件
            m_CoinBar = transform.Find("Anchor_TopRight/CoinBar").GetComponent<CoinBar>();
            m_FreeCoinButton = transform.Find("Anchor_TopLeft/btn_freecoins").GetComponent<FreeCoinButton>();
            Transform goods_container = transform.Find("GoodsItems");
            for (int i = 0; i < goods_container.childCount; i++)
            {
                // The component is added at runtime, so each child gets a fresh item wired to
                // OnBuyClick.
                CoinGoodsItem item = goods_container.GetChild(i).gameObject.AddComponent<CoinGoodsItem>();
                item.onBuyClick = OnBuyClick;
                m_GoodsList.Add(item);
            }
        }

        protected override void OnBeforeShow(UIWindowContextData showData)
        {
            m_CoinBar.Refresh();

            CheckFreeCoinEnable();

            // 刷新物品数据
            this.FillItemData();
        }

        protected override void OnClickCollider(GameObject go)
        {
            if (go.name.Equals("btn_back"))
            {
                SoundHelper.CloseWindow();
                Hide(true);
            }
        }



        private void CheckFreeCoinEnable()
        {
            m_FreeCoinButton.CheckState();
        }

        private void FillItemData()
        {
            float[] shopping_1 = UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerIapjb1;
            float[] shopping_2 = UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerIapjb2;
            float[] shopping_3 = UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerIapjb3;
            float[] shopping_4 = UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerIapjb4;
            float[] shopping_5 = UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerIapjb5;
            float[] shopping_6 = UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerIapjb6;

            float[][] arr = new float[][] { shopping_1, shopping_2, shopping_3, shopping_4, shopping_5, shopping_6 };
            // Stops at the shorter of the slot list and the six arrays; with four slots only the
            // first four arrays are read, and extra slots beyond six keep their old content.
            for (int i = 0; i < m_GoodsList.Count&&i<arr.GetLength(0); i++)
            {
                float[] data = arr[i];
                // Each row is read as source coins, free percent, target coins and price at
                // indices 0 to 3; coin counts are truncated, e.g. 1200.9 becomes 1200.
                int initSrcCoinCount = (int)data[0];
                float freePercent = data[1];
                int destCoinCount = (int)data[2];
                float price = data[3];
                CoinGoodsItem.FlagType flag = CoinGoodsItem.FlagType.None;
                // Only the first two slots get a badge; the rest stay None.
                if (i == 0)
                {
                    flag = CoinGoodsItem.FlagType.BestDeal;
                }
                else if(i == 1)
                {
                    flag = CoinGoodsItem.FlagType.Popular;
                }
                m_GoodsList[i].SetInfo(initSrcCoinCount, destCoinCount, freePercent, price, flag);
            }
        }

        private void OnBuyClick(CoinGoodsItem item)
        {
            SoundHelper.NormalButton();

            // Gives -1 if the item is not in the list, which maps to an empty product ID below.
            int itemIndex = m_GoodsList.IndexOf(item);
            Debug.Log("click buy: " + itemIndex);

            string goodId = GoodsItemIndex_To_GoodsID(itemIndex);
            bool check = ShoppingHelper.Buy(goodId);
            if (!check)
            {
                // The text comes from localization entry 67, and the callback does nothing.
                MessageBox.Show(null, LocalizationManager.GetWordMsgByID(67),
                    () => { return; },
                    null, null
                    );
            }
            
            
        }

        private string GoodsItemIndex_To_GoodsID(int itemIndex)
        {
            string goodsId = string.Empty;

            // Index order runs opposite to the product suffix: slot 0 maps to product6 and slot 5
            // to product1, while any other index leaves the empty string.
            switch (itemIndex)
            {
                case 0:
                    goodsId = "gameeightball_product6";
                    break;
                case 1:
                    goodsId = "gameeightball_product5";
                    break;
                case 2:
                    goodsId = "gameeightball_product4";
                    break;
                case 3:
                    goodsId = "gameeightball_product3";
                    break;
                case 4:
                    goodsId = "gameeightball_product2";
                    break;
                case 5:
                    goodsId = "gameeightball_product1";
                    break;
                default:
                    break;
            }

            return goodsId;
        }
    }
}
