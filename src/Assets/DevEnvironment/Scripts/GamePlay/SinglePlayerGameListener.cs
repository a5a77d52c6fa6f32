/*
 * Drives a single-player level by handling the GameListener callbacks. It mirrors time, remaining
 * cues, score and target balls into GamePlaySingleWindow, and plays guides at the start of chosen
 * rounds in chosen levels. At game end it sends statistics and, after delays, opens the win, lose
 * or relive window. Level data is read from DataMgr on each call, and the level type picks
 * cue-count mode (type 0) or timed mode. m_HasRelived ties Relive to OnGameEnd: a first loss
 * offers a relive, and after a successful Relive a loss shows the final lose window.
 */
namespace Game
{
    using Game.UI;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.Assertions;

    public class SinglePlayerGameListener : GameListener
    {
        /// <summary>
        /// Only Relive sets this to true in this class; OnGameEnd reads it to choose between the
        /// relive window and the final lose window.
        /// </summary>
        private bool m_HasRelived;

        public override bool HasAlreadyRelived()
        {
            return m_HasRelived;
        }

        // 游戏关卡id
        public override int GetCurrentLevelId()
        {
            return UnitySingleton<DataMgr>.Instance.GameLevelInfo.id;
        }

        protected override void OnGameInit()
        {
        }

        // 游戏结束，显示赢游戏界面
        protected override void OnGameEnd(LevelEndInfo info)
        {
            base.OnGameEnd(info);

            // The state is set before any delayed UI work, so HasAlreadyRelived and other readers
            // see Win or Lose right away.
            m_CurrentGameState = (info.isWin) ? GameState.Win : GameState.Lose;

            // 播放视频广告
            CytarenSdk.Instance.ShowInterstitial();

            if (info.isWin)
            {
                // The passed level is stored and its statistics are sent at once, while everything
                // in the delayed action below waits one second.
                GlobalData.last_passed_levelId = info.LevelId;

                // 统计游戏过关
                StatisticsHelper.SendGetStar(info.LevelId, info.Start);
                StatisticsHelper.SendLevelFinish(info.LevelId, true);


                // 延迟一会显示，因为玩家刚打入黑洞，需要看到这个过程
                UnitySingleton<CoroutineController>.Instance.DelayDoAction(1f, () =>
                {
                    GamePlaySingleWindow gamePlayWindow = UIManager.Instance.GetWindow<GamePlaySingleWindow>();

                    // 1.获取场景中，时间飞出去的位置
                    Vector3 timeCueOutPos = gamePlayWindow.transform.Find("Anchor_TopCenter/bg_center/bg_time_cue/label_time_cue").position;


                    // 2.获取场景中，进度条图片的位置
                    Transform thumbTrans = gamePlayWindow.ScorePanel.ScroeBarThumb;

                    // 3.显示时间剩余进度条飞向进度条特效
                    LevelSetInfoDetail levelSetInfoDetail = UnitySingleton<DataMgr>.Instance.GameLevelSetInfo.GetLevelSetInfoDetail(UnitySingleton<DataMgr>.Instance.GameLevelInfo.id);
                    // Sets how many stars fly to the score bar. In cue-count mode it is two per
                    // unused cue, so 3 cues left gives 6. In timed mode it is one per started 10
                    // seconds, so 25 seconds gives ceil(2.5) = 3, and 0 seconds gives 0.
                    int timeCount;
                    // 计次模式
                    if (levelSetInfoDetail.LevelType == 0)
                    {
                        timeCount = info.Left_Cue * 2;
                    }
                    else
                    {
                        timeCount = Mathf.CeilToInt(info.Left_Time / 10f);
                    }

                    // The score update waits for the star animation to end, so the bar moves when
                    // the stars arrive.
                    UIManager.Instance.GetWindow<NumEffWindow>().ShowStarEff(timeCueOutPos, thumbTrans, timeCount, StarEffType.Big, () =>
                    {
                        // 4.更新右上进度条和分数
                        gamePlayWindow.UpdateScore(info.Score, info.Start, true);
                    });


                    // This delay is nested in the first one, so the win window opens about two
                    // seconds after game end. It runs apart from the star callback and does not
                    // wait for it.
                    UnitySingleton<CoroutineController>.Instance.DelayDoAction(1f, () =>
                    {
                        UIWindowContextData context = new UIWindowContextData();
                        context["info"] = info;
                        UIManager.Instance.ShowWindow<GameWinWindow>(context);
                        SoundManager.Instance.PlaySound2D(SoundDefine.WinGame, 1f);
                    });

                });
            }
            else
            {
                // After a relive, a loss counts as a finished failed level and shows the lose
                // window. Before any relive, no failure is reported here and the relive window is
                // offered instead.
                if (m_HasRelived)
                {
                    // 统计游戏失败
                    StatisticsHelper.SendLevelFinish(info.LevelId, false);

                    // 显示失败界面
                    UnitySingleton<CoroutineController>.Instance.DelayDoAction(1f, () =>
                    {
                        UIWindowContextData context = new UIWindowContextData();
                        context["info"] = info;
                        UIManager.Instance.ShowWindow<GameLoseWindow>(context);
                        SoundManager.Instance.PlaySound2D(SoundDefine.LoseGame, 1f);
                    });
                }
                else
                {
                    // 1.显示失败挽救界面
                    UnitySingleton<CoroutineController>.Instance.DelayDoAction(1f, () =>
                    {
                        UIWindowContextData context = new UIWindowContextData();
                        context["info"] = info;
                        UIManager.Instance.ShowWindow<GameLoseReliveWindow>(context);
                        SoundManager.Instance.PlaySound2D(SoundDefine.LoseGame, 1f);
                    });

                }
            }
        }

        protected override void OnChangeQueue()
        {
        }

        protected override void OnsetParams()
        {

        }

        protected override void OnEnableMoveCue()
        {
            base.OnEnableMoveCue();
        }

        protected override void OnDisableMoveCue()
        {
            base.OnDisableMoveCue();
        }

        protected override void OnStartRound(GameRoundInfo roundInfo)
        {

            LevelInfo curLevelInfo = UnitySingleton<DataMgr>.Instance.GameLevelInfo;
            // Plays a guide for specific level ids, mostly on round 1. Levels not listed here
            // start rounds without a guide.
            switch (curLevelInfo.id)
            {
                case 10001:
                    if (roundInfo.Round == 1)
                    {
                        GuideHelper.PlayGuide(20001);
                    }
                    break;
                case 10002:
                    if (roundInfo.Round == 1)
                    {
                        GuideHelper.PlayGuide(20005);
                    }
                    else
                    {
                        // After round 1 of this level, guide 20006 plays only when no ball of type
                        // 1 is left and at least one ball of type 2 is on the table.
                        GameRuntimeInfo runtimeInfo = GetGameRuntimeInfo();

                        bool isHasRedBall = runtimeInfo.bc.Exists((BallController x) =>
                        {
                            return x.ballType == 1;
                        });

                        if (!isHasRedBall)
                        {
                            bool isHasYellowBall = runtimeInfo.bc.Exists((BallController x) =>
                            {
                                return x.ballType == 2;
                            });
                            if (isHasYellowBall)
                            {
                                GuideHelper.PlayGuide(20006);
                            }
                        }

                    }

                    break;
                case 10003:
                    if (roundInfo.Round == 1)
                    {
                        GuideHelper.PlayGuide(20007);
                    }
                    else if (roundInfo.Round == 2)
                    {
                        // This level has a second guide, which plays on round 2.
                        GuideHelper.PlayGuide(20025);
                    }
                    break;
                case 10004:
                    {
                        if (roundInfo.Round == 1)
                        {
                            GuideHelper.PlayGuide(20008);
                        }
                        break;
                    }
                case 10006:
                    if (roundInfo.Round == 1)
                    {
                        GuideHelper.PlayGuide(20009);
                    }
                    break;

                case 10009:
                    if (roundInfo.Round == 1)
                    {
                        GuideHelper.PlayGuide(20010);
                    }
                    break;
                case 10013:
                    if (roundInfo.Round == 1)
                    {
                        GuideHelper.PlayGuide(20015);
                    }
                    break;
                case 10017:
                    if (roundInfo.Round == 1)
                    {
                        GuideHelper.PlayGuide(20020);
                    }
                    break;
            }
        }

        protected override void OnTimeUpdate(int remainSeconds, int passSeconds)
        {
            // 刷新时间
            GamePlaySingleWindow window = UIManager.Instance.GetWindow<GamePlaySingleWindow>();
            window.SetRemainTime(remainSeconds);

            // The countdown sound plays for passSeconds 1 to 3 and for remainSeconds 10 down to 1.
            // At remainSeconds 0 it stays silent.
            if ((passSeconds >= 1 && passSeconds <= 3) || (remainSeconds >= 1 && remainSeconds <= 10))
            {
                SoundManager.Instance.PlaySound2D(SoundDefine.Countdown, 1f);
            }
        }

        protected override void OnGameRound(GameRoundInfo roundInfo)
        {
            LevelInfo curLevelInfo = UnitySingleton<DataMgr>.Instance.GameLevelInfo;
            LevelSetInfoDetail levelSetInfoDetail = UnitySingleton<DataMgr>.Instance.GameLevelSetInfo.GetLevelSetInfoDetail(curLevelInfo.id);

            // Only cue-count mode shows remaining cues. In timed mode OnTimeUpdate refreshes the
            // clock instead.
            if (levelSetInfoDetail.LevelType == 0)
            {
                GamePlaySingleWindow window = UIManager.Instance.GetWindow<GamePlaySingleWindow>();

                // 刷新剩余打击次数
                window.SetRemainCueCount(roundInfo.CueNumber);
            }

            // Sent on every round, whatever the mode.
            MsgEvent.MessageEvent.SendMsg("ResetBallHitPoint");
            SoundManager.Instance.PlaySound2D(SoundDefine.TurnEnd, 1f);
        }

        protected override void OnBallInHole(BallInHoleInfo info)
        {
            // 刷新分数，星星飞向进度条的图标特效



            GamePlaySingleWindow gamePlayWindow = UIManager.Instance.GetWindow<GamePlaySingleWindow>();
            // 1.更新目标球UI
            List<int> targetBallIds = new List<int>();
            // Collects the ids of the ball controllers listed in the event so the window can
            // update its target ball display.
            for (int i = 0; i < info.ballControllers.Count; i++)
            {
                targetBallIds.Add(info.ballControllers[i].id);
            }
            gamePlayWindow.BallIsInHole(info.BallId, targetBallIds.ToArray(), 0);

            // 2.显示黑洞飞向进度条特效
            Vector3 holeUIPos = GameUtil.TransformWorldPos_To_UIWorldPos(info.holleWorldPos);

            // 3.获得场景中，进度条图片的位置
            Transform thumbTrans = gamePlayWindow.ScorePanel.ScroeBarThumb;

            // One small star per started 100 points of this pot: 250 gives 3, 100 gives 1, and 0
            // gives none.
            int count = Mathf.CeilToInt(info.Cur_Score / 100f);

            UIManager.Instance.GetWindow<NumEffWindow>().ShowStarEff(holeUIPos, thumbTrans, count, StarEffType.Small, () =>
            {
                // 4.更新右上进度条和分数
                gamePlayWindow.UpdateScore(info.Score, info.Start, true);
            });
        }

        // 游戏球撤回调，需要刷新相应的ui
        protected override void OnGameRefreshFallBack(LevelInfo curLevelInfo)
        {
            GamePlaySingleWindow gamePlayWindow = UIManager.Instance.GetWindow<GamePlaySingleWindow>();

            // The mode comes from DataMgr's current level, but the restored values come from the
            // curLevelInfo argument, so the UI shows that earlier cue state.
            LevelInfo gameLevelInfo = UnitySingleton<DataMgr>.Instance.GameLevelInfo;
            LevelSetInfoDetail levelSetInfoDetail = UnitySingleton<DataMgr>.Instance.GameLevelSetInfo.GetLevelSetInfoDetail(gameLevelInfo.id);
            // 计次模式
            if (levelSetInfoDetail.LevelType == 0)
            {
                // 刷新剩余打击次数
                gamePlayWindow.SetRemainCueCount(curLevelInfo.CueNumber);
            }
            else
            {
                // In timed mode the saved Cuetime is shown as the remaining time.
                gamePlayWindow.SetRemainTime(curLevelInfo.Cuetime);

                // 刷新剩余时间
            }

            //刷新分数
            gamePlayWindow.UpdateScore(curLevelInfo.CueScore, false);

            // 更新ui的有哪些球
            List<int> targetBallIds = new List<int>();
            // A null ball array leaves the list empty, so UpdateTargetBall still runs with no
            // target balls.
            if (curLevelInfo.balls != null)
            {
                for (int i = 0; i < curLevelInfo.balls.Length; i++)
                {
                    targetBallIds.Add(curLevelInfo.balls[i].ballId);
                }
            }
            gamePlayWindow.UpdateTargetBall(targetBallIds, 0);
        }

        protected override void OnShowAimLine(bool isShow)
        {
            GamePlaySingleWindow window = UIManager.Instance.GetWindow<GamePlaySingleWindow>(false);
            window.SetBallAimLineActive(isShow);
        }

        protected override void OnDrawAimLine(IBallAimData data)
        {
            GamePlaySingleWindow window = UIManager.Instance.GetWindow<GamePlaySingleWindow>(false);
            window.SetBallAimLineData(data);
        }

        public override bool CanGoBackLastCueState
        {
            get
            {
                // Is false when no GameResponse instance exists, so the undo can't be offered
                // outside a running game.
                return GameResponse.Instance != null && GameResponse.Instance.CanGoBackLastCueState;
            }
        }

        public override bool GoBakLastCueState()
        {
            // Returns false without calling anything when no GameResponse instance exists.
            return GameResponse.Instance != null && GameResponse.Instance.GoBakLastCueState();
        }

        // 农奴翻身
        public override bool Relive()
        {
            // Without a GameResponse instance, Relive fails and leaves m_HasRelived unchanged, so
            // the player can still be offered a relive.
            if (GameResponse.Instance != null)
            {
                LevelInfo curLevelInfo = UnitySingleton<DataMgr>.Instance.GameLevelInfo;
                // The current level restarts from DataMgr's level info. Then the flag is set, so
                // the next loss goes to the final lose window.
                GameResponse.Instance.ReStartGame(curLevelInfo);
                m_HasRelived = true;
                m_CurrentGameState = GameState.Playing;
                return true;
            }
            return false;
        }

        public override void AskLeaveGame(bool animate = true, bool pauseGame = true)
        {
            // The same pauseGame value decides whether the ok and no actions resume, so a game is
            // resumed only if this call paused it.
            if (pauseGame)
            {
                UnitySingleton<GameSystem>.Instance.PauseGame();
            }
            UIWindowContextData context = new UIWindowContextData();
            context["type"] = "quit"; // type是quit时是退出关卡，type是reset时重置当前关卡
            context.AddAction("ok", () =>
            {
                // ok
                if (pauseGame)
                {
                    UnitySingleton<GameSystem>.Instance.ResumeGame();
                }
                EventMsgHelper.SendEvent_OnGameManualQuit();
                // The window is hidden first, and ExitLevel runs only in the hide callback, after
                // the window has gone.
                UIManager.Instance.HideWindow<Quit_or_Reset_RemindWindow>(() =>
                {
                    this.ExitLevel();
                });
            });
            context.AddAction("no", () =>
            {
                // no
                if (pauseGame)
                {
                    UnitySingleton<GameSystem>.Instance.ResumeGame();
                }
                UIManager.Instance.HideWindow<Quit_or_Reset_RemindWindow>(true);
            });

            UIManager.Instance.ShowWindow<Quit_or_Reset_RemindWindow>(animate, context);
        }

        public override void AskResetGame(bool animate = true, bool pauseGame = true)
        {
            if (pauseGame)
            {
                UnitySingleton<GameSystem>.Instance.PauseGame();
            }
            UIWindowContextData context = new UIWindowContextData();
            context["type"] = "reset"; // type是quit时是退出关卡，type是reset时重置当前关卡
            context.AddAction("ok", () =>
            {
                // ok
                if (pauseGame)
                {
                    UnitySingleton<GameSystem>.Instance.ResumeGame();
                }

                // A retry needs 1 energy. When there is not enough, a message box shows localized
                // text 59 and its ok action does nothing.
                if (GameHelper.CheckPlayerEnergyForPlay(1))
                {
                    EventMsgHelper.SendEvent_OnGameManualRetry();
                    this.ResetLevel();
                }
                else
                {
                    // 体力不足，弹出对话框提示玩家不足
                    MessageBoxContent message = new MessageBoxContent();
                    message.content = LocalizationManager.GetWordMsgByID(59);
                    message.onOkClick = () =>
                    {

                    };
                    MessageBox.Show(message, true);
                }
            });
            context.AddAction("no", () =>
            {
                // no
                if (pauseGame)
                {
                    UnitySingleton<GameSystem>.Instance.ResumeGame();
                }
                UIManager.Instance.HideWindow<Quit_or_Reset_RemindWindow>(true);
            });

            UIManager.Instance.ShowWindow<Quit_or_Reset_RemindWindow>(animate, context);
        }

        // 退出游戏关卡
        public override void ExitLevel()
        {
            // The state is set to Exit before the lobby scene load starts.
            m_CurrentGameState = GameState.Exit;

            // The lobby opens on its level list view.
            SceneLoader.LoadSceneWithData(SceneType.Lobby, new Game.Scene.SceneContextData()
            {
                data = Game.Scene.LobbyScene.ShowType.LevelList
            });
        }

        // 重置这一关
        public override void ResetLevel()
        {
            // Starts the level again by its current DataMgr id through GameHelper.StartLevel, not
            // through GameResponse.
            LevelInfo curLevelInfo = UnitySingleton<DataMgr>.Instance.GameLevelInfo;
            GameHelper.StartLevel(curLevelInfo.id, 1, true);
        }
    }
}
