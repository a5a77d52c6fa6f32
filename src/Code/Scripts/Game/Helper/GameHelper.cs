/*
 * Static helpers that move the player into and out of levels and drive ads, rating and
 * contact-by-email through shared singletons. Story levels go through StartLevel, which checks and
 * spends energy and then calls EnterLevel. EnterLevel stores the level in DataMgr, sets
 * GlobalData.playMode and loads the game scene. Other modes go through StartGameWithGameMode
 * instead. Exit and reset calls are passed to the GameListener of the current GameScene. All ad
 * calls are gated by IsEnableAdvertisement, and GlobalData flags track whether an interstitial or
 * reward video is in progress.
 */
using System;
using Game.UI;
using Game.MsgEvent;
using Game.Scene;


namespace Game
{
    /// <summary>
    /// 游戏逻辑 辅助类
    /// </summary>
    public static class GameHelper
    {
        static Action AdvertisementVideoFinishHandle;
        static Action FinishHandle;

        #region 剧情关卡 相关

        /// <summary>
        ///  检测玩家能量是否足够完成 剧情关卡
        /// </summary>
        /// <param name="energyThresold">开始关卡需要的最低能量</param>
        /// <returns>true 满足条件   false 不满足条件</returns>
        public static bool CheckPlayerEnergyForPlay(int energyThresold = 1)
        {
            // Inclusive comparison: with the default threshold of 1, an energy of exactly 1 is
            // enough and an energy of 0 is not.
            return UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerEnergy>=energyThresold;
        }

        /// <summary>
        /// 开始 剧情关卡
        /// </summary>
        /// <param name="levelId">关卡配置表Id</param>
        /// <param name="energyThresold">开始关卡需要的最低能量</param>
        /// <param name="showBuyEnergyWhenNotEnough">当能量不足时弹出框提示玩家是否购买能量补充</param>
        /// <returns>true 开始成功   false 开始失败</returns>
        public static bool StartLevel(int levelId, int energyThresold = 1,bool showBuyEnergyWhenNotEnough=true)
        {
            // On success one unit of energy is deducted, the level data is fetched and EnterLevel
            // is called. On failure a message box is shown and false is returned without changing
            // energy.
            var result = CheckPlayerEnergyForPlay(energyThresold);
            if (result)
            {
                //消耗玩家能量
                UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerEnergy -= 1;
                // Energy is already spent at this point, before the level data is fetched or the
                // scene starts loading.
                LevelInfo gamelevelinfo = Singleton<DataInfoManager>.Instance.GetLevelData(levelId, true);
                EnterLevel(gamelevelinfo);
                return true;
            }
            else
            {
                // The message text is a localized entry looked up by id; the OK action depends on
                // showBuyEnergyWhenNotEnough.
                MessageBoxContent content = new MessageBoxContent()
                {
                    content = LocalizationManager.GetWordMsgByID(59),
                };
                if (showBuyEnergyWhenNotEnough)
                {
                    // OK opens BuyEnergyWindow; closeAnimate is turned off only in this branch.
                    content.onOkClick = () => { MonoSingleton<UIManager>.Instance.ShowWindow<BuyEnergyWindow>(null); };
                    content.closeAnimate = false;
                }
                else
                {
                    // An empty callback is assigned so the message box always has an OK action,
                    // even when it only dismisses.
                    content.onOkClick = () => { };
                }
                MessageBox.Show(content, true);
                return false;
            }
        }

        /// <summary>
        /// 进入 剧情关卡
        /// </summary>
        /// <param name="levelInfo">关卡信息</param>
        public static void EnterLevel(LevelInfo levelInfo)
        {
            // Level info, the completion flag and the play mode are all written before LoadScene,
            // so they are already set when the game scene starts; GameListener.StartGame and
            // OnGameEnd read GlobalData.playMode.
            UnitySingleton<DataMgr>.Instance.GameLevelInfo = levelInfo;
            UnitySingleton<DataMgr>.Instance.GamePlayerInfo.IsCompleteLv = false;
            GlobalData.playMode = GameMode.PlayAlone;
            SceneLoader.LoadScene(SceneType.Game);
            UnityEngine.Debug.Log($"进入关卡：levelId = {levelInfo.id}");
        }

        /// <summary>
        /// 退出 剧情关卡
        /// </summary>
        public static void ExitLevel()
        {
            // Does nothing unless the current scene reports SceneType.Game; otherwise the scene is
            // treated as a GameScene and the exit is handed to its listener.
            if(Singleton<SceneMgr>.Instance.currentScene.GetSceneType() == SceneType.Game) 
            {
                var gameListener = (Singleton<SceneMgr>.Instance.currentScene as GameScene).gameListener;
                gameListener.ExitLevel();
            }
        }

        /// <summary>
        /// 重置当前 剧情关卡
        /// </summary>
        public static void ResetCurrentLevel()
        {
            // Same guard as ExitLevel; the reset is done by the listener's ResetLevel override.
            if (Singleton<SceneMgr>.Instance.currentScene.GetSceneType() == SceneType.Game)
            {
                var gameListener = (Singleton<SceneMgr>.Instance.currentScene as GameScene).gameListener;
                gameListener.ResetLevel();
            }
        }

        /// <summary>
        /// 获取可以继续游戏的 剧情关卡数据，如果没有则反回null
        /// </summary>
        /// <returns></returns>
        public static LevelInfo CheckContinueLevel()
        {
            // A pending flag on GlobalPlayerListener takes priority and is cleared on first read,
            // so its continueLevel is returned only once, even if it is null. Later calls fall
            // back to the player's saved level.
            if (GlobalPlayerListener.shouldCheckContinueLevel)
            {
                GlobalPlayerListener.shouldCheckContinueLevel = false;
                return GlobalPlayerListener.continueLevel;
            }
            var playerInfo = UnitySingleton<DataMgr>.Instance.GamePlayerInfo;
            // Returns the saved level only when IsExistContinueLv is set; otherwise null, meaning
            // there is nothing to continue.
            if (playerInfo.IsExistContinueLv)
            {
                return playerInfo.mPlayerSaveLevelInfo;
            }
            return null;
        }
        #endregion


        #region 非剧情关卡 相关
        public static void StartGameWithGameMode(GameMode playMode)
        {
            // PlayAlone is refused here because story levels must pass the energy check in
            // StartLevel.
            if (playMode == GameMode.PlayAlone) 
            {
                UnityEngine.Debug.LogWarning($"使用 {playMode} 模式需要调用 GameHelper.StartLevel() 来进入!");
                return;
            }

            // PlayForGuid loads one fixed level id; every other mode that reaches this line loads
            // the other fixed id.
            int levelId = playMode == GameMode.PlayForGuid ? 10002 : 90001;
            UnitySingleton<DataMgr>.Instance.GameLevelInfo = Singleton<DataInfoManager>.Instance.GetLevelData(levelId, true);//获取指定关卡
            GlobalData.playMode = playMode;
            SceneLoader.LoadScene(SceneType.Game);
            UnityEngine.Debug.Log($"开始游戏, playMode = {playMode}");
        }
        #endregion

        #region 广告、评论 相关
        public static bool ShowOrHideBannerAD(bool active)
        {
            // Returns false without calling the SDK when ads are not yet enabled for this player.
            if (!IsEnableAdvertisement()) 
            {
                return false;
            }

            UnityEngine.Debug.Log($"try {(active ? "显示" : "关闭")}Banner广告");
            return UnitySingleton<SDKManager>.Instance.ShowOrHideBannerAD(active, SDKTargetLayout.ADPOS_BOTTOM);
        }

        public static bool ShowInterstitialAD() 
        {
            if (!IsEnableAdvertisement())
            {
                return false;
            }

            var intervel = 120f;// 两次广告展示时间间隔
            // A negative last time means no interstitial has been shown yet. Otherwise more than
            // 120 s must have passed: last shown at 100 s and now 250 s gives 150 > 120, so it may
            // show; now 200 s gives 100, so it returns false.
            if (GlobalData.lastTime_PlayInterstitialAD < 0 || (UnityEngine.Time.realtimeSinceStartup - GlobalData.lastTime_PlayInterstitialAD) > intervel)
            {
                if (UnitySingleton<SDKManager>.Instance.IsCanShowInterstitialAD())
                {
                    // The in-progress flag is raised before the SDK call and lowered again if the
                    // show fails. The timestamp only advances on success, so a failed attempt does
                    // not start a new 120 s wait.
                    GlobalData.isIn_InterstitialAD = true;
                    UnityEngine.Debug.Log("try 显示插屏广告");
                    if (UnitySingleton<SDKManager>.Instance.ShowInterstitialAD())
                    {
                        GlobalData.lastTime_PlayInterstitialAD = UnityEngine.Time.realtimeSinceStartup;
                        return true;
                    }
                    else
                    {
                        GlobalData.isIn_InterstitialAD = false;
                    }
                }
            }
            return false;
        }

        /// <summary>
        ///  当前是否可以 观看广告视频
        /// </summary>
        /// <returns></returns>
        public static bool CanWatchAdvertisementVideo()
        {
            return CytarenSdk.IsReady();
        }
        /// <summary>
        /// 点击 观看广告视频
        /// </summary>
        /// <param name="onFinish">广告播放完成回调，true:播放完成， false:播放失败</param>
        public static void WatchAdvertisementVideo(Action<bool> onFinish)
        {
            // While a reward video is marked in progress, the call does nothing and onFinish is
            // never invoked.
            if (!GlobalData.isIn_AdvertisementVideo)
            {
                Action handler = null;
                // The handler is declared first and assigned afterwards so the lambda can refer to
                // itself and unsubscribe. This makes it run once per video, report success and
                // clear the in-progress flag.
                handler = () =>
               {
                   onFinish?.Invoke(true);
                   UnitySingleton<SDKManager>.Instance.PlayVideoComplete -= handler;
                   GlobalData.isIn_AdvertisementVideo = false;
               };

                UnityEngine.Debug.Log("try 显示视频广告");
                // Success is reported only through the PlayVideoComplete event; a failed show
                // reports false at once and never sets the in-progress flag.
                if (UnitySingleton<SDKManager>.Instance.ShowRewardVideo())
                {
                    UnitySingleton<SDKManager>.Instance.PlayVideoComplete += handler;
                    GlobalData.isIn_AdvertisementVideo = true;
                }
                else
                {
                    onFinish?.Invoke(false);
                }
            }
        }

        /// <summary>
        /// 当前是否可以展示广告,
        /// </summary>
        /// <returns>true：可以展示， false: 不可展示</returns>
        public static bool IsEnableAdvertisement() 
        {
            // Either condition is enough: if the enabling level id is 5, a max passed level of 5
            // enables ads even with zero vs games; if the vs threshold is 3, two AI games plus one
            // player game also enable them.
            int playerMaxPassLevelId = UnitySingleton<DataMgr>.Instance.GamePlayerInfo.PlayerPassLvMax;
            if ((playerMaxPassLevelId >= GlobalData.advertisement_enable_levelId) || (StatisticsListener.play_vs_ai + StatisticsListener.play_vs_player >= GlobalData.advertisement_enable_play_vs))
            {
                return true;
            }
            return false;
        }
        #endregion


        #region 收集意见

        public static void GotoComment() 
        {
            //评论
            if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
            {
                // The rating flow is opened only on Android; on any other platform the method only
                // logs.
                UnitySingleton<SDKManager>.Instance.TurnToRate();
            }
            else if(UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
            {
            }
            UnityEngine.Debug.Log("go to comment!");
        }
        public static void GotoEmail_ContactUs() 
        {
            // All three parts are localized entries; the body is a format template with two
            // placeholders, filled with the platform name and AppConst.GameVerison.
            var emailTo = LocalizationManager.GetWordMsgByID(10002);
            var emailTitle = LocalizationManager.GetWordMsgByID(10001);
            var emailContent = LocalizationManager.GetWordMsgByID(10003);
            if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
            {
                // Android sends the mail through the SDK; iOS opens a mailto link; other platforms
                // only log.
                emailContent = string.Format(emailContent, "Android", AppConst.GameVerison);
                UnitySingleton<SDKManager>.Instance.SendEMail(emailTo, emailTitle, emailContent);
            }
            else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
            {
                emailContent = string.Format(emailContent, "IOS", AppConst.GameVerison);
                // The Uri is built from raw text, and AbsoluteUri gives its escaped form for
                // OpenURL.
                Uri email = new Uri(string.Format("mailto:{0}?subject={1}&body={2}", emailTo, emailTitle, emailContent));
                UnityEngine.Application.OpenURL(email.AbsoluteUri);
            }
            UnityEngine.Debug.Log("go to email!");
        }
        #endregion
    }
}
