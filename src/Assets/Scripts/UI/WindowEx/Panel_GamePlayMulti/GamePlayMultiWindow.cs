/*
 * In-game HUD for two-sided play, adding a left and a right GameRoleStatus panel to
 * GamePlayWindowBase. The base class turns pocket events into the OnBallInHole and
 * OnUpdateTargetBall hooks, which this class overrides to show each player's remaining target
 * balls on that player's panel. Turn and timer updates are pushed in from outside through the
 * public setters. Player index 0 maps to the left panel and 1 to the right.
 */
using System;
using UnityEngine;

namespace Game.UI
{
    [UIResPath("UI/Prefabs/Panel_GamePlayMulti")]
    public class GamePlayMultiWindow : GamePlayWindowBase
    {
        private GameRoleStatus m_RoleStatusLeft;
        private GameRoleStatus m_RoleStatusRight;

        protected override void OnInitProperty(ref UIWindowProperty property)
        {
            base.OnInitProperty(ref property);
        }

        protected override void OnInit()
        {
            base.OnInit();
            m_RoleStatusLeft = this.transform.Find("Anchor_TopCenter/player_status_left").gameObject.AddComponent<GameRoleStatus>();
            m_RoleStatusRight = this.transform.Find("Anchor_TopCenter/player_status_right").gameObject.AddComponent<GameRoleStatus>();
            // In PlayForGuid mode both status panels and the centre background are hidden once
            // here. The components still exist, so later calls on them still run.
            if (GlobalData.playMode == GameMode.PlayForGuid)
            {
                m_RoleStatusLeft.gameObject.SetActive(false);
                m_RoleStatusRight.gameObject.SetActive(false);
                this.transform.Find("Anchor_TopCenter/bg_center").gameObject.SetActive(false);
            }
        }

        protected override void OnShow(UIWindowContextData showData)
        {
            base.OnShow(showData);
            ShowRoleInfo();
        }

        protected override void OnClickCollider(GameObject go)
        {
            // The base handler runs first so its shared buttons keep working. This override only
            // adds the menu button, which shows an interstitial before opening the multiplayer
            // menu.
            base.OnClickCollider(go);
            if (go.name.Equals("btn_menu"))
            {
                CytarenSdk.Instance.ShowInterstitial();
                SoundHelper.OpenWindow();
                MonoSingleton<UIManager>.Instance.ShowWindow<GameMenuMultiWindow>();
            }
        }

        private void ShowRoleInfo()
        {
            switch (GlobalData.playMode)
            {
                default:
                    break;
                case GameMode.PlayWithAI:
                    //人机对战
                    m_RoleStatusLeft.SetRoleInfo("玩家头像1", LocalizationManager.GetWordMsgByID(75));
                    m_RoleStatusRight.SetRoleInfo("玩家头像2", LocalizationManager.GetWordMsgByID(77));
                    break;
                case GameMode.PlayWithPlayer:
                case GameMode.PlayForGuid:
                    //玩家对战
                    m_RoleStatusLeft.SetRoleInfo("玩家头像1", LocalizationManager.GetWordMsgByID(75));
                    m_RoleStatusRight.SetRoleInfo("玩家头像2", LocalizationManager.GetWordMsgByID(76));
                    break;
            }
        }

        protected override void OnBallInHole(int ballId, int[] remainBallIds, bool hasPureBallRemain, bool hasBlackBallExist, int playerIndex)
        {
            //显示的时候需要需要排序
            if (playerIndex == 0 && remainBallIds != null)
            {
                // Array.Sort works in place, so the caller's array is also left sorted ascending.
                // Ids for any player index other than 0 or 1 are not sorted.
                Array.Sort(remainBallIds, (int x, int y) => x - y);
            }
            else if (playerIndex == 1 && remainBallIds != null)
            {
                Array.Sort(remainBallIds, (int x, int y) => x - y);
            }

            if (hasBlackBallExist)
            {
                // A type-2 id is dropped only while other ids remain: sorted [3, 5, 8], where 8 is
                // type 2, becomes [3, 5], while a lone [8] is passed on unchanged. A copied list
                // is filtered, so the caller's array keeps every id.
                if (remainBallIds.Length > 1)
                {
                    var list = new System.Collections.Generic.List<int>(remainBallIds);
                    list.RemoveAll((int x) => BallType.BallID_To_BallType(x) == 2);
                    OnUpdateTargetBall(list.ToArray(), playerIndex);
                }
                else
                {
                    OnUpdateTargetBall(remainBallIds, playerIndex);
                }
            }
            else
            {
                OnUpdateTargetBall(remainBallIds, playerIndex);
            }
        }

        protected override void OnUpdateTargetBall(int[] remainTargetBallIds, int playerIndex)
        {
            GetRoleStatus(playerIndex).SetTargetBalls(remainTargetBallIds);
        }

        public void SetRemainTime(int remainSeconds, int playerIndex)
        {
            // Progress is the remaining fraction of the global setting with ID 2, parsed as an int
            // on each call: 15 seconds left of 30 gives 0.5.
            int maxSeconds = int.Parse(DataMgr.Instance.GameGlobalInfo.GetGlobalMsgByID(2));
            float progress = ((float)remainSeconds / maxSeconds);
            GetRoleStatus(playerIndex).SetTimeProgress(progress);
        }

        public void SetCurrentRoleTurn(int playerIndex)
        {
            //显示当前玩家回合
            if (playerIndex != -1)
            {
                // Any index other than -1 highlights exactly one panel: 0 marks the left, and
                // every other value marks the right; -1 clears both.
                bool isLeft = (playerIndex == 0);
                m_RoleStatusLeft.SetCurrentTurn(isLeft);
                m_RoleStatusRight.SetCurrentTurn(!isLeft);
            }
            else
            {
                m_RoleStatusLeft.SetCurrentTurn(false);
                m_RoleStatusRight.SetCurrentTurn(false);
            }
        }

        #region 辅助方法

        /// <summary>
        /// Index 1 selects the right panel; 0 and any other index fall back to the left one.
        /// </summary>
        private GameRoleStatus GetRoleStatus(int playerIndex)
        {
            GameRoleStatus roleStatus = m_RoleStatusLeft;
            if (playerIndex == 0)
            {
                roleStatus = m_RoleStatusLeft;  //左侧玩家
            }
            else if (playerIndex == 1)
            {
                roleStatus = m_RoleStatusRight;
            }
            return roleStatus;
        }

        #endregion
    }
}
