/*
 * Drives the in-game UI and sounds for a two-player match by overriding GameListener hooks for
 * game end, round start, timer ticks, round end, pocketed balls and the aim line. Players are
 * mapped to UI slot 0 for the local player and slot 1 for the other. m_CurrentPlayerIndex holds
 * the slot whose turn it is: OnStartRound sets it, OnTimeUpdate reads it, and OnGameRound resets
 * it to -1. Each hook fetches GamePlayMultiWindow from UIManager instead of keeping a reference.
 * OnGameEnd sets the win/lose state and shows the result window one second later, and the leave
 * and exit actions load the lobby scene.
 */
using System.Collections.Generic;
using Game.Scene;
using Game.MsgEvent;
using Game.UI;

namespace Game
{
    /// <summary>
    /// 多人游戏监听器
    /// </summary>
    public class MultiPlayerGameListener : GameListener
    {
        /// <summary>
        /// UI slot of the player whose turn it is: 0 for the local player, 1 for the other, -1
        /// between rounds. OnTimeUpdate uses it to pick the timer to update and to decide whether
        /// the countdown plays.
        /// </summary>
        private int m_CurrentPlayerIndex = -1; //当前玩家的索引

        protected override void OnGameEnd(LevelEndInfo info)
        {
            base.OnGameEnd(info);

            //如果有玩家获胜，并且该玩家是本地玩家，则视为本地玩家胜利，反之失败
            foreach (KeyValuePair<int, CuePlayer> item in info.Players)
            {
                CuePlayer player = item.Value;
                if (player.IsLocalPlayer)
                {
                    m_CurrentGameState = player.IsWin ? GameState.Win : GameState.Lose;
                    break;
                }
            }

            //显示结算界面
            UnitySingleton<CoroutineController>.Instance.DelayDoAction(1.0f, () =>
            {
                UIWindowContextData data = new UIWindowContextData();
                data["info"] = info;
                MonoSingleton<UIManager>.Instance.ShowWindow<GameWinMultiWindow>(data);

                //播放胜负后的声音
                if (m_CurrentGameState == GameState.Win)
                {
                    UnitySingleton<SoundManager>.Instance.PlaySound2D(SoundDefine.WinGame, 1.0f);
                }
                else
                {
                    UnitySingleton<SoundManager>.Instance.PlaySound2D(SoundDefine.LoseGame, 1.0f);
                }
            });
        }

        protected override void OnEnableMoveCue() { base.OnEnableMoveCue(); }
        protected override void OnDisableMoveCue() { base.OnDisableMoveCue(); }

        protected override void OnStartRound(GameRoundInfo roundInfo)
        {
            //找出当前玩家的下标
            int currentPlayerIndex = roundInfo.CurrentPlayer.IsLocalPlayer ? 0 : 1;
            m_CurrentPlayerIndex = currentPlayerIndex;

            //刷新UI上当前的出杆玩家
            var playWin = MonoSingleton<UIManager>.Instance.GetWindow<GamePlayMultiWindow>(false, true);
            playWin.SetCurrentRoleTurn(currentPlayerIndex);

            //刷新所有玩家目前剩余的目标球
            RefreshAllPlayerTargetBalls(roundInfo.Players);
        }

        //刷新所有玩家各自剩余的目标球信息
        private void RefreshAllPlayerTargetBalls(Dictionary<int, CuePlayer> players)
        {
            if (players != null)
            {
                //这里的UI不用区分两个玩家各自的目标球，使用同一个UI就可以了
                var playWin = MonoSingleton<UIManager>.Instance.GetWindow<GamePlayMultiWindow>(false, true);

                foreach (var kv in players)
                {
                    // Uses the same slot rule as OnStartRound: 0 for the local player, 1
                    // otherwise.
                    int localPlayerIndex = kv.Value.IsLocalPlayer ? 0 : 1;
                    List<int> allBallIDs = kv.Value.GetLeftTargets();

                    if (allBallIDs != null)
                    {
                        //刷新UI之前先将白球排除掉
                        allBallIDs.RemoveAll(x => { return BallType.BallID_To_BallType(x) == BallColor.White; });                        

                        playWin.UpdateTargetBall(allBallIDs, localPlayerIndex);
                    }
                }
            }
        }

        protected override void OnTimeUpdate(int remainSeconds, int passSeconds)
        {
            var playWin = MonoSingleton<UIManager>.Instance.GetWindow<GamePlayMultiWindow>(false, true);
            // Updates the timer shown for the current slot; between rounds this passes -1.
            playWin.SetRemainTime(remainSeconds, m_CurrentPlayerIndex);

            /* #音效
             * Countdown音效播放规则：倒数开始前3S ， -10s开始循环播放到时间耗完时
             * 和好友对战时：每个回合都播放
             * 与AI对战时：只在自己的回合播放
            */
            //和好友对战 或者 和机器人对战且本次是自己的回合
            if (GlobalData.playMode == GameMode.PlayWithPlayer ||
                (GlobalData.playMode == GameMode.PlayWithAI && m_CurrentPlayerIndex == 0))
            {
                // The countdown plays in the first three seconds of a turn or the last ten.
                // Example: passSeconds 2 plays; remainSeconds 10 plays; remainSeconds 11 with
                // passSeconds 5 stays silent; remainSeconds 0 stays silent.
                if ((passSeconds >= 1 && passSeconds <= 3) || (remainSeconds >= 1 && remainSeconds <= 10))
                {
                    UnitySingleton<SoundManager>.Instance.PlaySound2D(SoundDefine.Countdown, 1.0f);
                }
            }            
        }

        protected override void OnGameRound(GameRoundInfo roundInfo)
        {
            //重置影响力球的位置到桌上trigger球最边缘，恢复被遮住或者延伸出桌的影响力球可见
            MessageEvent.SendMsg("ResetBallHitPoint");

            var playWin = MonoSingleton<UIManager>.Instance.GetWindow<GamePlayMultiWindow>(false, true);
            // -1 marks that no player has the turn. m_CurrentPlayerIndex is cleared to match, so
            // the timer and the countdown check see no active slot.
            playWin.SetCurrentRoleTurn(-1);

            m_CurrentPlayerIndex = -1;

            UnitySingleton<SoundManager>.Instance.PlaySound2D(SoundDefine.TurnEnd, 1.0f);
        }

        protected override void OnBallInHole(BallInHoleInfo info)
        {
            //刷新所有玩家的目标球进袋的状态
            var playWin = MonoSingleton<UIManager>.Instance.GetWindow<GamePlayMultiWindow>(false, true);
            foreach (var kv in info.Players)
            {
                int localPlayerIndex = kv.Value.IsLocalPlayer ? 0 : 1;
                List<int> allBallIDs = kv.Value.GetLeftTargets();

                if (allBallIDs != null)
                {
                    //刷新UI之前先将白球排除掉
                    allBallIDs.RemoveAll(x => { return BallType.BallID_To_BallType(x) == BallColor.White; });

                    // Sends the pocketed ball ID and each player's remaining targets (White
                    // removed) to that player's slot, so both slots refresh on every pocketed
                    // ball.
                    playWin.BallIsInHole(info.BallId, allBallIDs.ToArray(), localPlayerIndex);
                }
            }
        }


        #region --Private--
        protected override void OnShowAimLine(bool isShow)
        {
            var win = MonoSingleton<UIManager>.Instance.GetWindow<GamePlayMultiWindow>(false, true);

            win.SetBallAimLineActive(isShow);
        }
        protected override void OnDrawAimLine(IBallAimData data)
        {
            var win = MonoSingleton<UIManager>.Instance.GetWindow<GamePlayMultiWindow>(false, true);
            win.SetBallAimLineData(data);
        }

        #endregion

        #region --Actions--

        /// <summary>
        /// 请求退出游戏
        /// </summary>
        public override void AskLeaveGame(bool animate, bool pauseGame)
        {
            if (pauseGame) //退出之前先暂停游戏
            {
                UnitySingleton<GameSystem>.Instance.PauseGame();
            }

            // The cancel button leaves the level; the OK button only resumes. If this call paused
            // the game, both buttons resume it first.
            MessageBox.Show(new MessageBoxContent()
            {
                content = LocalizationManager.GetWordMsgByID(78),
                okText = LocalizationManager.GetWordMsgByID(58), cancelText = LocalizationManager.GetWordMsgByID(57),
                onOkClick_later = () => {

                    if (pauseGame)
                    {
                        UnitySingleton<GameSystem>.Instance.ResumeGame();
                    }
                },
                onCancelClick_later = () => {

                    if (pauseGame)
                    {
                        UnitySingleton<GameSystem>.Instance.ResumeGame();
                    }

                    //离开当前场景
                    ExitLevel();
                },
            }, true);
        }

        /// <summary>
        /// 关卡退出
        /// </summary>
        public override void ExitLevel()
        {
            // The state is set before the lobby load starts. SceneLoader also clears
            // ResourceManager's cache as part of that load.
            m_CurrentGameState = GameState.Exit;
            SceneLoader.LoadScene(SceneType.Lobby);
        }

        /// <summary>
        /// 重置关卡
        /// </summary>
        public override void ResetLevel()
        {
            // Restarts by launching a new game in PlayWithAI mode, whatever GlobalData.playMode
            // currently is.
            GameHelper.StartGameWithGameMode(GameMode.PlayWithAI);
        }

        #endregion
    }
}
