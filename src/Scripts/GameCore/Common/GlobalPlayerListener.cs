/*
 * Connects player data, payment results and game messages to static handlers. Init must run once
 * after DataMgr and SDKManager are available; each += adds another handler, so a second call makes
 * every player and payment handler run twice. A successful payment turns the goods id into a
 * GoodsType and credits coins or energy before showing GetCoinWindow; a failed one shows a message
 * box.
 */
using Game.MsgEvent;
using Game.UI;
using UnityEngine;

namespace Game
{
public static class GlobalPlayerListener
{
	public static void Init()
    {
        PlayerInfo playerInfo = DataMgr.Instance.GamePlayerInfo;
        playerInfo.ContinueLevel += OnPlayerContinueLevelInfo;
        DataMgr.Instance.GamePlayerInfo.AddNewPassedLv += OnNewPassedLv;

        SDKManager.Instance.PayCallBack += OnPayCallBack;

        MessageCenter.Instance.AddListener("OnGameReallyLose", OnGameReallyLoseMsg);
        MessageCenter.Instance.AddListener("OnGameManualRetry", OnGameManualRetryMsg);
        MessageCenter.Instance.AddListener("OnGameManualQuit", OnGameManualQuitMsg);
    }

    private static void OnPlayerContinueLevelInfo(LevelInfo levelInfo)
    {
        continueLevel = levelInfo;
    }

    /// <summary>
    /// Set only by the player's ContinueLevel event; null until that event fires.
    /// </summary>
    public static LevelInfo continueLevel;

	  public static int newPassedLevelId;
	/// <summary>
	/// Stores the id and reports it to statistics as a first pass of that level.
	/// </summary>
	private static void OnNewPassedLv(int levelId)
	{
	    newPassedLevelId = levelId;
	    StatisticsHelper.SendFirstPasslevel(levelId);
	}

    private static void OnGameReallyLoseMsg(Game.MsgEvent.MessageEvent msg)
    {
    }

    private static  void OnGameManualRetryMsg(Game.MsgEvent.MessageEvent msg)
    {
    }

    private static void OnGameManualQuitMsg(Game.MsgEvent.MessageEvent msg)
    {
    }

    public static bool shouldCheckContinueLevel = true;

    private static void OnPayCallBack(string data, bool success)
    {
        if (success)
        {
            GoodsType goodType = ShoppingHelper.GoodsID_To_GoodsType(data);
            // Only Coin and Energy are handled; other goods types do nothing here.
            switch (goodType)
            {
                case GoodsType.Coin:
                    OnBuyCoinSucess(data);
                    break;
                case GoodsType.Energy:
                    OnBuyEnergySucess(data);
                    break;
            }
        }
        else
        {
            // The text comes from text id 67 and the box gets an empty callback.
            MessageBox.Show(null, LocalizationManager.GetWordMsgByID(67), delegate { }, null, null);
        }
    }

    private static void OnBuyCoinSucess(string goodsID)
    {
        // The amount is derived from the goods id and added to PlayerHealth, then shown and
        // reported with the same count.
        int get_diamonds = ShoppingHelper.GoodsID_To_CoinCount(goodsID);

        DataMgr.Instance.GamePlayerInfo.PlayerHealth += get_diamonds;

        UIWindowContextData contextData = new UIWindowContextData("get_coin");
        contextData["coin"] = get_diamonds;
        contextData["type"] = "cost_money";
        UIManager.Instance.ShowWindow<GetCoinWindow>(contextData);

        StatisticsHelper.SendGetCoin(get_diamonds, 1);
    }

    private static void OnBuyEnergySucess(string goodsID)
    {
        // The amount comes from PlayerIaptl on the player data, not from the goods id, so every
        // energy purchase adds that current value.
        int energy = DataMgr.Instance.GamePlayerInfo.PlayerIaptl;
        DataMgr.Instance.GamePlayerInfo.PlayerEnergy += energy;

        UIWindowContextData contextData = new UIWindowContextData("get_energy");
        contextData["energy"] = energy;
        contextData["type"] = "cost_money";
        // Reuses GetCoinWindow, with the amount under "energy" instead of "coin".
        UIManager.Instance.ShowWindow<GetCoinWindow>(contextData);
    }
}
}
