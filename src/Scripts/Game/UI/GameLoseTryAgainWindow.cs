/*
 * Popup for a lost level that shows the level's limit, either a cue count or a time, along with
 * how many goal balls it has. It offers three actions: close and exit the level, retry it, or open
 * the energy purchase window. OnInit caches the child widgets. OnBeforeShow takes a LevelEndInfo
 * from the show data and passes it through ShowInfo and LoadGoals to fill those widgets, then
 * refreshes the energy bar. The enter and exit animations scale the bg panel, and closing leaves
 * the level only once the window has been hidden.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace Game.UI
{
    // 关卡失败界面: 摸棱两可
    [UIResPath("UI/Prefabs/Panel_GameLoseTryAgain")]
    public class GameLoseTryAgainWindow : BaseWindow, IWindowAnimation
    {
        private Transform m_Bg;
        private UILabel m_LB_LoseTitle;
        private UILabel m_LB_Description;
        private UISprite m_SP_Condition;
        private UILabel m_LB_Condition;
        private UILabel m_LB_Goal;
        private EnergyBar m_EnergyBar;

        /// <summary>
        /// Set from the show data, and left unchanged when the window is shown without data.
        /// </summary>
        private LevelEndInfo m_LevelEndInfo;

        protected override void OnInitProperty(ref UIWindowProperty property)
        {
            property.windowType = UIWindowType.Popup2;
            property.bgMaskMode = UIWindowBgMaskMode.Black;
        }

        protected override void OnInit()
        {
            m_Bg = transform.Find("bg");
            m_LB_LoseTitle = transform.Find("bg/label_title").GetComponent<UILabel>();
            m_LB_Description = transform.Find("bg/label_description").GetComponent<UILabel>();
            m_SP_Condition = transform.Find("bg/sp_condition").GetComponent<UISprite>();
            m_LB_Condition = transform.Find("bg/sp_condition/label_condition").GetComponent<UILabel>();
            m_LB_Goal = transform.Find("bg/sp_target/label_target").GetComponent<UILabel>();
            m_EnergyBar = transform.Find("Anchor_TopRight/AssetBars/EnergyBar").GetComponent<EnergyBar>();
        }

        protected override void OnBeforeShow(UIWindowContextData showData)
        {
            if(showData != null)
            {
                // The "info" entry must hold a LevelEndInfo, or the cast throws.
                m_LevelEndInfo = (LevelEndInfo)showData["info"];
                ShowInfo(m_LevelEndInfo);
            }
            // Runs even when no data is given, so the energy count is current every time the
            // window shows.
            RefreshAssetInfo();
        }

        protected override void OnClickCollider(GameObject go)
        {
            // Clicks are dispatched by GameObject name, so these strings must match the button
            // names in the prefab.
            if(go.name.Equals("btn_close"))
            {
                SoundHelper.NormalButton();
                OnClickClose();
            }
            else if(go.name.Equals("btn_try_again"))
            {
                SoundHelper.NormalButton();
                GameHelper.ResetCurrentLevel();
            }
            else if(go.name.Equals("btn_add_energy"))
            {
                MonoSingleton<UIManager>.Instance.ShowWindow<BuyEnergyWindow>();
                SoundHelper.OpenWindow();
            }
        }

        public void OnClickAndroidBack() // Android: 按键返回
        {
            // The back key does nothing unless the window is shown and not locked.
            if(IsShown && !IsLock)
            {
                OnClickClose();
            }
        }

        private void OnClickClose()
        {
            // ExitLevel runs in the hide callback, so the level is left only after the window has
            // finished hiding.
            MonoSingleton<UIManager>.Instance.HideWindow(this, delegate()
            {
                GameHelper.ExitLevel();
            });
        }

        private void ShowInfo(LevelEndInfo info)
        {
            LevelSetInfo levelSetInfo = UnitySingleton<DataMgr>.Instance.GameLevelSetInfo;
            LevelSetInfoDetail levelSetInfoDetail = levelSetInfo.GetLevelSetInfoDetail(info.LevelId);

            // Level type 0 shows a cue-count limit taken from LevelCueMax, and any other type
            // shows LevelTimeMax formatted as a time.
            if(levelSetInfoDetail.LevelType == 0)
            {
                // The title number is LevelId minus 10000, so level 10003 shows "3".
                m_LB_LoseTitle.localizationAgent.SetText(6, (info.LevelId - 10000).ToString()); // "VS第~NUM~个关卡"
                m_SP_Condition.spriteName = "杆数";
                m_SP_Condition.MakePixelPerfect();
                m_LB_Condition.localizationAgent.SetText(45, UITextTools.AddSymbols(levelSetInfoDetail.LevelCueMax.ToString(), UITextTools.TextStyle.b, Color.green)); // "~NUM~杆"
                m_LB_Description.localizationAgent.SetText(5); // "快,挑战道具用完之前进入洞口"
            }
            else
            {
                m_LB_LoseTitle.localizationAgent.SetText(6, (info.LevelId - 10000).ToString());
                m_SP_Condition.spriteName = "时间icon";
                m_SP_Condition.MakePixelPerfect();
                // The time limit is formatted by TimeSecondsToString and then styled bold green,
                // like the cue count above.
                m_LB_Condition.localizationAgent.SetText(7, UITextTools.AddSymbols(GameUtil.TimeSecondsToString(levelSetInfoDetail.LevelTimeMax, false), UITextTools.TextStyle.b, Color.green)); // "~SMNUM~"
                m_LB_Description.localizationAgent.SetText(4); // "挑战倒数结束前进入洞口"
            }

            LoadGoals(info.LevelId);
        }

        private void LoadGoals(int levelId)
        {
            List<BallInfo> list = new List<BallInfo>();
            BallInfo[] balls = Singleton<DataInfoManager>.Instance.GetLevelData(levelId, false).balls;
            for(int i = 0; i < balls.Length; i++)
            {
                // Only balls that are neither the white ball nor normal balls count as goals.
                if(balls[i].ballType != BallType.WHITE_BALL && balls[i].ballType != BallType.NORMAL_BALL)
                {
                    list.Add(balls[i]);
                }
            }
            list.Sort((BallInfo x, BallInfo y) => x.ballId - y.ballId);

            // The "s" suffix is added only for more than one goal: 1 goal gives no suffix, and 3
            // goals give "s".
            m_LB_Goal.localizationAgent.SetText(8, UITextTools.AddSymbols(list.Count.ToString(), UITextTools.TextStyle.b, Color.green), list.Count <= 1 ? string.Empty : /* optional */"s"); // "~NUM~个彩球需要收集~S代表>1个，否则为空~"
        }

        private void RefreshAssetInfo()
        {
            m_EnergyBar.Refresh();
        }

        public void EnterAnimation(Action onComplete)
        {
            // The panel starts from zero scale so that OutBack grows it to full size with a slight
            // overshoot.
            m_Bg.localScale = Vector3.zero;
            m_Bg.DOScale(Vector3.one, 0.25f)
                .SetEase(Ease.OutBack)
                .OnComplete(delegate()
            {
                onComplete();
            });
        }

        public void ExitAnimation(Action onComplete)
        {
            m_Bg.DOScale(Vector3.zero, 0.25f)
                .SetEase(Ease.InBack)
                .OnComplete(delegate()
            {
                // Scale is restored after the shrink, so the hidden panel keeps its normal size
                // until EnterAnimation zeroes it again.
                m_Bg.localScale = Vector3.one;
                onComplete();
            });
        }
    }
}
