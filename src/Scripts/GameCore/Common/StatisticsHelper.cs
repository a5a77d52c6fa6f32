/*
 * Static helpers that turn game events into analytics calls through SDKManager.SendFlurryEvent,
 * each sending an event name with one key/value pair. An integer code or enum value picks the key.
 * The value is usually the level-id label string with the id appended, or a count as text. Codes
 * outside the handled set send nothing.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    public static class StatisticsHelper
    {
        ///--------关卡数统计
        /// <summary>
        /// 第X关，复活统计
        /// </summary>
        /// <param name="levelId"></param>
        public static void SendRelive(int levelId)
        {
            var levelSetInfo = UnitySingleton<DataMgr>.Instance.GameLevelSetInfo;
            var levelinfo = levelSetInfo.GetLevelSetInfoDetail(levelId);

            // Level type 0 reports under the key "turn" and every other type under "time"; for
            // level 12 of type 0 the pair is "turn" with the label ending in 12.
            if (levelinfo.LevelType == 0)
                UnitySingleton<SDKManager>.Instance.SendFlurryEvent("buy_extra_move", new Dictionary<string, string> { { "turn", "关卡ID: " + levelId } });
            else
                UnitySingleton<SDKManager>.Instance.SendFlurryEvent("buy_extra_move", new Dictionary<string, string> { { "time", "关卡ID: " + levelId } });
        }


        /// <summary>
        /// 第X关，复活类型统计
        /// </summary>
        /// <param name="levelId"></param>
        /// <param name="reliveType">复活类型0看广告 1花钱 2放弃</param>
        public static void SendReliveType(int levelId, int reliveType)
        {
            // Codes 0, 1 and 2 map to watch_ad, pay_coins and give_up, matching ReliveType; any
            // other code sends no event.
            if (reliveType == 0)
                UnitySingleton<SDKManager>.Instance.SendFlurryEvent("how_to_buy_extra_move", new Dictionary<string, string> { { "watch_ad", "关卡ID: " + levelId } });
            else if (reliveType == 1)
                UnitySingleton<SDKManager>.Instance.SendFlurryEvent("how_to_buy_extra_move", new Dictionary<string, string> { { "pay_coins", "关卡ID: " + levelId } });
            else if (reliveType == 2)
                UnitySingleton<SDKManager>.Instance.SendFlurryEvent("how_to_buy_extra_move", new Dictionary<string, string> { { "give_up", "关卡ID: " + levelId } });
        }


        /// <summary>
        /// 游戏金币获取统计
        /// </summary>
        /// <param name="coinCount"></param>
        /// <param name="getType"></param>
        public static void SendGetCoin(int coinCount, int getType)
        {
            // Only codes 0 (from_ad) and 1 (from_iap) are reported, with the coin amount as the
            // value, e.g. "from_ad" paired with "50".
            if (getType == 0)
                UnitySingleton<SDKManager>.Instance.SendFlurryEvent("gain_coin", new Dictionary<string, string> { { "from_ad", coinCount.ToString() } });
            else if (getType == 1)
                UnitySingleton<SDKManager>.Instance.SendFlurryEvent("gain_coin", new Dictionary<string, string> { { "from_iap", coinCount.ToString() } });
        }


        /// <summary>
        /// 游戏金币使用统计
        /// </summary>
        /// <param name="coinCount"></param>
        /// <param name="useType"></param>
        public static void SendUseCoin(int coinCount, int useType)
        {
            // Codes 0, 1 and 2 map to buy_extra_move, buy_life and cancel; any other code sends
            // nothing.
            if (useType == 0)
                UnitySingleton<SDKManager>.Instance.SendFlurryEvent("use_coin", new Dictionary<string, string> { { "buy_extra_move", coinCount.ToString() } });
            else if (useType == 1)
                UnitySingleton<SDKManager>.Instance.SendFlurryEvent("use_coin", new Dictionary<string, string> { { "buy_life", coinCount.ToString() } });
            else if (useType == 2)
                UnitySingleton<SDKManager>.Instance.SendFlurryEvent("use_coin", new Dictionary<string, string> { { "cancel", coinCount.ToString() } });
        }



        ///---------关卡数统计
        /// <summary>
        /// 第X关关卡完成统计
        /// </summary>
        /// <param name="levelId"></param>
        /// <param name="isWin"></param>
        public static void SendLevelFinish(int levelId, bool isWin)
        {
            // Wins and losses go to the same finish_a_level event, keyed "win" or "lose".
            if (isWin)
                UnitySingleton<SDKManager>.Instance.SendFlurryEvent("finish_a_level", new Dictionary<string, string> { { "win", "关卡ID: " + levelId } });
            else
                UnitySingleton<SDKManager>.Instance.SendFlurryEvent("finish_a_level", new Dictionary<string, string> { { "lose", "关卡ID: " + levelId } });
        }

        /// <summary>
        /// 第X关，第一次赢统计
        /// </summary>
        /// <param name="levelId"></param>
        public static void SendFirstPasslevel(int levelId)
        {
            // Shares the arcade_level event with SendLevelLose; the two are told apart only by the
            // key.
            UnitySingleton<SDKManager>.Instance.SendFlurryEvent("arcade_level", new Dictionary<string, string> { { "first_win", "关卡ID: " + levelId } });
        }


        /// <summary>
        /// 第X关，失败统计，需要剩余的球数
        /// </summary>
        /// <param name="levelId"></param>
        public static void SendLevelLose(int levelId, int remainBallCount)
        {
            // The remaining count becomes part of the key: 3 balls left gives "lose_3", so each
            // count forms its own key.
            UnitySingleton<SDKManager>.Instance.SendFlurryEvent("arcade_level", new Dictionary<string, string> { { string.Format("lose_{0}", remainBallCount), "关卡ID: " + levelId } });
        }


        /// <summary>
        /// 第X关，获得几颗星统计
        /// </summary>
        /// <param name="levelId"></param>
        /// <param name="starCount"></param>
        public static void SendGetStar(int levelId, int starCount)
        {
            // Only 1 to 3 stars are reported; 0 or more than 3 stars sends nothing.
            if (starCount == 1)
                UnitySingleton<SDKManager>.Instance.SendFlurryEvent("level_star", new Dictionary<string, string> { { "one_star", "关卡ID: " + levelId } });
            else if (starCount == 2)
                UnitySingleton<SDKManager>.Instance.SendFlurryEvent("level_star", new Dictionary<string, string> { { "two_star", "关卡ID: " + levelId } });
            else if (starCount == 3)
                UnitySingleton<SDKManager>.Instance.SendFlurryEvent("level_star", new Dictionary<string, string> { { "three_star", "关卡ID: " + levelId } });
        }




        /// <summary>
        /// 模式界面进入统计
        /// </summary>
        /// <param name="type"></param>
        /// <param name="enterCount"></param>
        public static void SendModeEnter(ModeEnterType type, int enterCount)
        {
            // The key is the enum member's name from ToString, so renaming a ModeEnterType member
            // changes the reported key; mode_arcade with count 5 sends "mode_arcade" paired with
            // 第5次.
            UnitySingleton<SDKManager>.Instance.SendFlurryEvent("mode_enter", new Dictionary<string, string> { { type.ToString(), string.Format("第{0}次", enterCount) } });
        }





        /// <summary>
        /// 复活类型
        /// </summary>
        public enum ReliveType
        {
            /// <summary>
            /// These values equal the integer codes that SendReliveType(int, int) checks, so they
            /// must stay 0, 1 and 2.
            /// </summary>
            Video = 0,  //看广告
            Coin = 1,   //花钱
            Cancel = 2  //放弃
        }

        public static void SendReliveType(int levelId, ReliveType reliveType)
        {
            // Casts to the integer code, so an undefined ReliveType value sends nothing.
            SendReliveType(levelId, (int)reliveType);
        }

        public enum ModeEnterType
        {
            /// <summary>
            /// Member names are sent verbatim as analytics keys by SendModeEnter.
            /// </summary>
            mode_select,    //模式选择界面
            mode_arcade,    //冒险模式界面
            mode_vs_ai,     //AI对战模式界面
            play_vs_ai,     //对战AI界面(多少次)
            mode_vs_player, //双人对战模式界面
            play_vs_player  //双人对战界面(多少次)
        }
    }
}
