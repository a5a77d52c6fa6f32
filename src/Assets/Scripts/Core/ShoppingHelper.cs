/*
 * Links store product IDs to purchase requests, coin amounts and goods types.
 */
using UnityEngine;
using Game;
using System;

//购物系统的帮助类
public static class ShoppingHelper
{
    //以下各商品的ID需要和平台上的一样
    public const string GoodsID_coin1 = "gameeightball_product1";
    public const string GoodsID_coin2 = "gameeightball_product2";
    public const string GoodsID_coin3 = "gameeightball_product3";
    public const string GoodsID_coin4 = "gameeightball_product4";
    public const string GoodsID_coin5 = "gameeightball_product5";
    public const string GoodsID_coin6 = "gameeightball_product6";
    /// <summary>
    /// The seventh product is the only one that is not coin; it maps to GoodsType.Energy.
    /// </summary>
    public const string GoodsID_lives = "gameeightball_product7";

    /// <summary>
    /// 发起购买请求
    /// </summary>
    public static bool Buy(string goodsID)
    {
        // A null or empty ID returns false without calling the SDK; otherwise the SDK call's
        // result is returned as is.
        if (string.IsNullOrEmpty(goodsID))
        {
            return false;
        }
        return UnitySingleton<SDKManager>.Instance.PurchaseProductWithIndentifier(goodsID);
    }
    /// <summary>
    /// 通过商品ID计算得物品的数量（比如购买阶段，这是需要这样做的）
    /// </summary>
    public static int GoodsID_To_CoinCount(string goodsID)
    {
        // Stays 0 for the lives product, for null and for any unknown ID, since no case matches.
        int coin = 0;

        switch (goodsID)
        {
            case GoodsID_coin1:
                // The order runs backwards: coin1 reads element 2 of PlayerIapjb6, and coin6 reads
                // element 2 of PlayerIapjb1. The cast to int drops any fractional part.
                coin = (int)UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerIapjb6[2];
                break;
            case GoodsID_coin2:
                coin = (int)UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerIapjb5[2];
                break;
            case GoodsID_coin3:
                coin = (int)UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerIapjb4[2];
                break;
            case GoodsID_coin4:
                coin = (int)UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerIapjb3[2];
                break;
            case GoodsID_coin5:
                coin = (int)UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerIapjb2[2];
                break;
            case GoodsID_coin6:
                coin = (int)UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerIapjb1[2];
                break;
        }

        return coin;
    }

    /// <summary>
    /// 通过商品ID计算得到的商品类型
    /// </summary>
    public static GoodsType GoodsID_To_GoodsType(string goodsID)
    {
        // A null ID, like any ID outside the seven constants, reaches the throw below.
        if (goodsID != null)
        {
            switch (goodsID)
            {
                case GoodsID_coin1:
                case GoodsID_coin2:
                case GoodsID_coin3:
                case GoodsID_coin4:
                case GoodsID_coin5:
                case GoodsID_coin6:
                    return GoodsType.Coin;
                case GoodsID_lives:
                    return GoodsType.Energy;
            }
        }
        // Callers get an exception rather than a default type, so only the seven constant IDs may
        // be passed.
        throw new Exception(string.Format("can not find GoodsType from goodsID! goodsID = {0}", goodsID));
    }
}
