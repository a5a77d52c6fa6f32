/*
 * Static bridge from UI window events and the game-end message to StatisticsHelper. The per-mode
 * counters live in GamePlayerInfo's logic-count dictionary under their property names, so they are
 * kept with the player data, not in this class. Init must run before any window or game-end event
 * is counted. Each counter is incremented first, and its new value is then sent with the matching
 * ModeEnterType.
 */
using Game.MsgEvent;
using Game.UI;


namespace Game
{
    /// <summary>
    /// 游戏监听器
    /// </summary>
    public static class StatisticsListener
    {
        #region ***进入模式界面统计用变量
        /// <summary>
        /// 模式选择界面进入次数统计
        /// </summary>
        public static int mode_select
        {
            // Reads the stored count, defaulting to 0; mode_select++ reads through this getter and
            // writes back through the setter, so a stored 4 becomes 5 and 5 is what gets sent.
            get { return UnitySingleton<DataMgr>.Instance.GamePlayerInfo.GetPlayerLogicCountSumDict("mode_select", 0); }
            set { UnitySingleton<DataMgr>.Instance.GamePlayerInfo.SetPlayerLogicCountSumDict("mode_select", value); }
        }

        /// <summary>
        /// 冒险模式界面进入次数统计
        /// </summary>
        public static int mode_arcade
        {
            get { return UnitySingleton<DataMgr>.Instance.GamePlayerInfo.GetPlayerLogicCountSumDict("mode_arcade", 0); }
            set { UnitySingleton<DataMgr>.Instance.GamePlayerInfo.SetPlayerLogicCountSumDict("mode_arcade", value); }
        }

        /// <summary>
        /// AI对战模式界面进入次数统计
        /// </summary>
        public static int mode_vs_ai
        {
            get { return UnitySingleton<DataMgr>.Instance.GamePlayerInfo.GetPlayerLogicCountSumDict("mode_vs_ai", 0); }
            set { UnitySingleton<DataMgr>.Instance.GamePlayerInfo.SetPlayerLogicCountSumDict("mode_vs_ai", value); }
        }

        /// <summary>
        /// AI对战界面统计
        /// </summary>
        public static int play_vs_ai
        {
            get { return UnitySingleton<DataMgr>.Instance.GamePlayerInfo.GetPlayerLogicCountSumDict("play_vs_ai", 0); }
            set { UnitySingleton<DataMgr>.Instance.GamePlayerInfo.SetPlayerLogicCountSumDict("play_vs_ai", value); }
        }

        /// <summary>
        /// 双人对战模式界面进入字数统计
        /// </summary>
        public static int mode_vs_player
        {
            get { return UnitySingleton<DataMgr>.Instance.GamePlayerInfo.GetPlayerLogicCountSumDict("mode_vs_player", 0); }
            set { UnitySingleton<DataMgr>.Instance.GamePlayerInfo.SetPlayerLogicCountSumDict("mode_vs_player", value); }
        }

        /// <summary>
        /// 双人对战界面统计
        /// </summary>
        public static int play_vs_player
        {
            get { return UnitySingleton<DataMgr>.Instance.GamePlayerInfo.GetPlayerLogicCountSumDict("play_vs_player", 0); }
            set { UnitySingleton<DataMgr>.Instance.GamePlayerInfo.SetPlayerLogicCountSumDict("play_vs_player", value); }
        }
        #endregion



        #region ***初始化加载事件


        /// <summary>
        /// 初始化
        /// </summary>
        public static void Init()
        {
            // Each call adds another handler to these delegates, so calling Init twice would count
            // every window show twice.
            MonoSingleton<UIManager>.Instance.onWindowShow += _OnWindowShow;
            MonoSingleton<UIManager>.Instance.onWindowHide += _OnWindowHide;
            MonoSingleton<UIManager>.Instance.onWindowDestroy += _OnWindowDestroy;

            Singleton<MessageCenter>.Instance.AddListener("OnGameEnd", OnGameFinishedMsg);
        }

        #endregion




        #region ***事件系统 


        private static void _OnWindowShow(BaseWindow window)
        {
            var type = window.GetType();

            // Exact type comparison: a subclass of one of these windows counts as none of them.
            if (type == typeof(LobbyWindow))
            {
                mode_select++;
                StatisticsHelper.SendModeEnter(StatisticsHelper.ModeEnterType.mode_select, mode_select);
            }
            else if (type == typeof(LevelListWindow))
            {
                // Showing the level list counts as entering arcade mode, once each time it is
                // shown.
                mode_arcade++;
                StatisticsHelper.SendModeEnter(StatisticsHelper.ModeEnterType.mode_arcade, mode_arcade);
            }
            else if (type == typeof(GameMatchWindow))
            {
                // The same window serves both versus modes, so its gameMode picks the counter; any
                // other mode is not counted.
                GameMode mode = (window as GameMatchWindow).gameMode;
                if (mode == GameMode.PlayWithAI)
                {
                    mode_vs_ai++;
                    StatisticsHelper.SendModeEnter(StatisticsHelper.ModeEnterType.mode_vs_ai, mode_vs_ai);
                }
                else if (mode == GameMode.PlayWithPlayer)
                {
                    mode_vs_player++;
                    StatisticsHelper.SendModeEnter(StatisticsHelper.ModeEnterType.mode_vs_player, mode_vs_player);
                }
            }
        }

        private static void _OnWindowHide(BaseWindow window)
        {
        }

        private static void _OnWindowDestroy(BaseWindow window)
        {
        }


        private static void OnGameFinishedMsg(MessageEvent msg)
        {
            // The message sent as "OnGameEnd" must be an EGameEndMsg; any other type leaves endMsg
            // null and the switch throws.
            EGameEndMsg endMsg = msg as EGameEndMsg;
            switch (endMsg.gameMode)
            {
                // Solo levels report only losses where no relive was used; wins and relived losses
                // send nothing from here.
                case GameMode.PlayAlone:
                    {
                        //失败并没有使用过复活功能
                        if (!endMsg.isWin && !endMsg.hasRelived)
                        {
                            int remainBallCount = 0;
                            // Counts the leftover balls that are neither normal nor white; ids
                            // that map to white, normal and two other types give 2, which is
                            // reported as lose_2.
                            foreach (int ballID in endMsg.remainBallsId)
                            {
                                if (BallType.BallID_To_BallType(ballID) != BallType.NORMAL_BALL &&
                                    BallType.BallID_To_BallType(ballID) != BallType.WHITE_BALL)
                                {
                                    remainBallCount++;
                                }
                            }

                            StatisticsHelper.SendLevelLose(endMsg.levelId, remainBallCount);
                        }
                    }
                    break;
                case GameMode.PlayWithAI:
                    {
                        //对战AI结束统计
                        play_vs_ai++;
                        // Counted on every versus-AI game end, win or lose, and sent under
                        // play_vs_ai with the running total.
                        StatisticsHelper.SendModeEnter(StatisticsHelper.ModeEnterType.play_vs_ai, play_vs_ai);
                    }
                    break;
                case GameMode.PlayWithPlayer:
                    {
                        //双人对战结束统计
                        play_vs_player++;
                        // Same per-game counting for two-player games.
                        StatisticsHelper.SendModeEnter(StatisticsHelper.ModeEnterType.play_vs_player, play_vs_player);
                    }
                    break;
            }
        }


        #endregion
    }
}
