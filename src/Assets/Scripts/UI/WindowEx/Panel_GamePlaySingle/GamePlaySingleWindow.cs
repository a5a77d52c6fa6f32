/*
 * In-level HUD for single-player play. On each show it reads the current level from DataMgr and
 * fills in the level number, the sorted list of target balls, and either the cue limit or the time
 * limit. The base window's ball callbacks keep the target list up to date as balls are pocketed.
 * SetRemainTime and SetRemainCueCount overwrite the limit label with the current remaining amount.
 * UpdateScore works out the star count from the level id and score, passes both to the score
 * panel, and plays a sound when the score is new.
 */
using System;
using UnityEngine;

namespace Game.UI
{
    [UIResPath("UI/Prefabs/Panel_GamePlaySingle")]
    public class GamePlaySingleWindow : GamePlayWindowBase
    {
        private UILabel m_LB_Level;
        private GameTargetBalls m_TargetBalls;
        //分数板
        private GameScorePanel m_ScorePanel;

        //副本时间
        private UIWidget m_Icon_TimeIcon;
        private UIWidget m_Icon_CueCountIcon;
        private UILabel m_LB_LevelCondition;

        #region 得到分数板

        public GameScorePanel ScorePanel
        {
            get { return m_ScorePanel; }
        }

        #endregion

        protected override void OnInitProperty(ref UIWindowProperty property)
        {
            base.OnInitProperty(ref property);
        }

        protected override void OnInit()
        {
            base.OnInit();
            m_LB_Level = this.transform.Find("Anchor_TopCenter/bg_left/label_level").GetComponent<UILabel>();
            // AddComponent adds a new GameTargetBalls here, and the score panel line below does
            // the same, so this setup relies on OnInit running only once per window.
            m_TargetBalls = this.transform.Find("Anchor_TopCenter/bg_left/target_balls").gameObject.AddComponent<GameTargetBalls>();
            m_ScorePanel = this.transform.Find("Anchor_TopCenter/bg_score").gameObject.AddComponent<GameScorePanel>();

            m_Icon_TimeIcon = this.transform.Find("Anchor_TopCenter/bg_center/icon_time").GetComponent<UIWidget>();
            m_Icon_CueCountIcon = this.transform.Find("Anchor_TopCenter/bg_center/icon_cue_count").GetComponent<UIWidget>();
            m_LB_LevelCondition = this.transform.Find("Anchor_TopCenter/bg_center/bg_time_cue/label_time_cue").GetComponent<UILabel>();
        }
        protected override void OnShow(UIWindowContextData showData)
        {
            base.OnShow(showData);
            ShowLevelInfo();
        }

        protected override void OnClickCollider(GameObject go)
        {
            // The base class gets the click first, and only then is the menu button checked.
            base.OnClickCollider(go);
            if (go.name.Equals("btn_menu"))
            {
                // The interstitial is requested before the menu opens, and opening the menu pauses
                // the game.
                CytarenSdk.Instance.ShowInterstitial();
                SoundHelper.OpenWindow();
                MonoSingleton<UIManager>.Instance.ShowWindow<GameMenuWindow>();
            }
        }

        private void ShowLevelInfo()
        {
            var info = DataMgr.Instance.GameLevelInfo;
            int part, level;
            GameUtil.GetLevelNumberInfo(info.id, out part, out level);
            // The label shows the id minus 10000, so id 10012 displays as "12".
            m_LB_Level.text = string.Format("{0}", info.id - 10000);

            var ids = new System.Collections.Generic.List<int>();
            foreach (var item in info.balls)
            {
                // Balls with type 0, -1 or 2 are left out of the target list.
                if (item.ballType != 0 && item.ballType != -1 && item.ballType != 2)
                {
                    ids.Add(item.ballId);
                }
            }
            // The ids are sorted ascending by subtraction, so [9, 3, 12] becomes [3, 9, 12].
            ids.Sort((int x, int y) => { return x - y; });
            m_TargetBalls.ShowTargets(ids.ToArray());

            var set = DataMgr.Instance.GameLevelSetInfo.GetLevelSetInfoDetail(info.id);
            // LevelType 0 shows the cue icon and the cue limit, and any other value shows the
            // clock and the time limit.
            if (set.LevelType == 0)
            {
                m_Icon_TimeIcon.gameObject.SetActive(false);
                m_Icon_CueCountIcon.gameObject.SetActive(true);

                m_LB_LevelCondition.text = set.LevelCueMax.ToString();
            }
            else
            {
                m_Icon_TimeIcon.gameObject.SetActive(true);
                m_Icon_CueCountIcon.gameObject.SetActive(false);

                m_LB_LevelCondition.text = GameUtil.TimeSecondsToString(set.LevelTimeMax, false);
            }
        }

        public void SetRemainTime(int remainSeconds)
        {
            // Negative values are clamped, so -3 seconds is shown as zero time rather than a
            // negative time.
            remainSeconds = Mathf.Max(0, remainSeconds);
            m_LB_LevelCondition.text = GameUtil.TimeSecondsToString(remainSeconds, false);
        }

        public void SetRemainCueCount(int cueCount)
        {
            cueCount = Mathf.Max(0, cueCount);
            m_LB_LevelCondition.text = cueCount.ToString();
        }

        protected override void OnBallInHole(int ballId, int[] remainBallIds, bool hasPureBallRemain, bool hasBlackBallExist, int playerIndex)
        {
            // While other target balls remain, only the pocketed ball is removed from the list.
            // Once none remain, the list is replaced with just ball 8 if the black ball is still
            // on the table, or cleared if it is not.
            if (hasPureBallRemain)
            {
                m_TargetBalls.RemoveTarget(ballId);
            }
            else
            {
                if (hasBlackBallExist)
                {
                    int blackBall = 8;
                    m_TargetBalls.ShowTargets(new int[] { blackBall });
                }
                else
                {
                    m_TargetBalls.ShowTargets(null);
                }
            }
        }

        protected override void OnUpdateTargetBall(int[] remainTargetBallIds, int playerIndex)
        {
            // The whole list is replaced with the ids passed in, rather than being changed one
            // ball at a time.
            m_TargetBalls.ShowTargets(remainTargetBallIds);
        }

        public void UpdateScore(int score, bool isNewScore)
        {
            LevelInfo curLevelInfoInLevelSet = DataMgr.Instance.GameLevelInfo;
            // The star count comes from the current level's id together with the score.
            int starCount = GameUtil.CalculateStarCount(curLevelInfoInLevelSet.id, score);
            UpdateScore(score, starCount, isNewScore);
        }

        public void UpdateScore(int score, int starCount, bool isNewScore)
        {
            m_ScorePanel.SetScore(score, starCount);
            if (isNewScore)
            {
                // The score sound plays only when isNewScore is true, while the panel is updated
                // either way.
                UnitySingleton<SoundManager>.Instance.PlaySound2D("GetScore", 1f);
            }
        }
    }
}
