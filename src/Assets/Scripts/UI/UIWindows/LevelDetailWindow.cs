/*
 * Shows the detail popup for one level: the caller passes the level id, and the window fills in
 * its title, win condition and number of goal balls from the level tables. The play button starts
 * that level and the close button either just hides the popup in the lobby or, during a game,
 * hides it and then leaves the level. The background scales in and out through the window
 * animation hooks.
 */
using UnityEngine;
using Game.Scene;
using DG.Tweening;
using System.Collections.Generic;


namespace Game.UI
{
    [UIResPath("UI/Prefabs/Panel_LevelDetail")]
	public class LevelDetailWindow : BaseWindow , IWindowAnimation
    {
        private Transform m_Bg;

        /// <summary>
        /// Set in OnShow and read again by LoadGoals and by DoPlay when it starts the level.
        /// </summary>
        private int m_LevelId;

        private UILabel m_LB_Title;
        private UILabel m_LB_Description;
        private UISprite m_SP_Condition;
		private UILabel m_LB_Condition;
		private UILabel m_LB_Goal;

        protected override void OnInitProperty(ref UIWindowProperty property)
        {
            property.windowType = UIWindowType.Popup;
            property.bgMaskMode = UIWindowBgMaskMode.Black;
        }

        protected override void OnInit()
        {

            m_Bg = transform.Find("bg");
            m_LB_Title = transform.Find("bg/label_title").GetComponent<UILabel>();
            m_LB_Description = transform.Find("bg/label_description").GetComponent<UILabel>();
            m_SP_Condition = transform.Find("bg/sp_condition").GetComponent<UISprite>();
			m_LB_Condition = transform.Find("bg/sp_condition/label_condition").GetComponent<UILabel>();
			m_LB_Goal = transform.Find("bg/sp_target/label_target").GetComponent<UILabel>();


        }

        protected override void OnShow(UIWindowContextData showData)
        {
            // The show data must hold a boxed int under "levelId"; a missing key or another type
            // fails here.
            m_LevelId = (int)showData["levelId"];
            LoadData(m_LevelId);
           
        }

        /// 點擊響應
        protected override void OnClickCollider(GameObject go)
        {
            if (go.name.Equals("btn_close"))
            {
                SoundHelper.CloseWindow();
                DoClose();
            }
            else if(go.name.Equals("btn_play"))
            {
                SoundHelper.OkButton();
                DoPlay();
            }
        }


        /// 關閉
        private void DoClose()
        {
            // Scene types other than Lobby and Game fall through, and the popup stays open.
            SceneType currentSceneType = SceneMgr.Instance.currentScene.GetSceneType();

            if (currentSceneType == SceneType.Lobby)
            {
                Hide(true);
            }
            else if(currentSceneType == SceneType.Game)
            {
                // The ad and the level exit run in the hide callback, so they only happen once the
                // popup has closed.
                MonoSingleton<UIManager>.Instance.HideWindow(this
                    , () =>
                      {
                          GameHelper.ShowInterstitialAD();
                          GameHelper.ExitLevel(); 
                      });
            }
            
        }

        /// 開始遊玩
        private void DoPlay()
        {
            // If the energy check passes, the popup is hidden first and the level starts in the
            // hide callback; otherwise StartLevel is called straight away while the popup is still
            // shown.
            var result = GameHelper.CheckPlayerEnergyForPlay(1);
            if(result)
            {
                MonoSingleton<UIManager>.Instance.HideWindow(this
                    , () =>
                    {
                        GameHelper.StartLevel(m_LevelId, 1);
                    });
            }
            else
            {
                GameHelper.StartLevel(m_LevelId, 1);
            }
           
        }

        private void LoadData(int levelId)
        {
            int stage;
            int level;
            GameUtil.GetLevelNumberInfo(levelId, out stage, out level);

            // The title shows the id minus 10000, so level id 10005 appears as level 5.
            m_LB_Title.localizationAgent.SetText(6, (levelId - 10000).ToString()); //關卡{0}

            LevelSetInfo levelSetInfo = DataMgr.Instance.GameLevelSetInfo;
            LevelSetInfoDetail levelInfo = levelSetInfo.GetLevelSetInfoDetail(levelId);

            // Type 0 is a cue-count level whose limit is LevelCueMax; any other type is treated as
            // a timed level limited by LevelTimeMax.
            if (levelInfo.LevelType == 0)   //摆杆
            {
                m_LB_Description.localizationAgent.SetText(5); //用最少摆杆數通过！
                m_SP_Condition.spriteName = "杆数";
                // Resizes the sprite to its native size, since the two condition icons can differ
                // in size.
                m_SP_Condition.MakePixelPerfect();
                m_LB_Condition.localizationAgent.SetText(45,UITextTools.AddSymbols(levelInfo.LevelCueMax.ToString(), UITextTools.TextStyle.b, Color.green));     //{0} 杆完成
            }
            else
            {
                m_LB_Description.localizationAgent.SetText(4); // 限时内完成对战！
                m_SP_Condition.spriteName = "时间icon";
                m_SP_Condition.MakePixelPerfect();
                m_LB_Condition.localizationAgent.SetText(7,UITextTools.AddSymbols(GameUtil.TimeSecondsToString(levelInfo.LevelTimeMax, false), UITextTools.TextStyle.b, Color.green));   //时限：{0}
            }

            LoadGoals(m_LevelId);
        }

        private void LoadGoals(int levelId)
        {
            List<BallInfo> ballList = new List<BallInfo>();
            BallInfo[] balls = Singleton<DataInfoManager>.Instance.GetLevelData(levelId).balls;
            for (int i = 0; i < balls.Length; i++)
            {
                if (balls[i].ballType == BallType.WHITE_BALL || balls[i].ballType == BallType.NORMAL_BALL) //白球和黑球(關卡默認有白球, 黑球能不能打入是另一個邏輯) 不在目標中進行計算
                {
                    continue;
                }
                ballList.Add(balls[i]);
            }

            // Sorts by ballId in ascending order.
            ballList.Sort((BallInfo x, BallInfo y) =>(x.ballId - y.ballId));

            int goalCount = ballList.Count;
			// The second argument adds an English plural ending: one goal or none gives "", three
			// goals give "s".
			m_LB_Goal.localizationAgent.SetText(8, UITextTools.AddSymbols(goalCount.ToString(), UITextTools.TextStyle.b, Color.green), goalCount <= 1 ? "" : "s" );     //打入 {0} 目标球{1}
        }

        /// <summary>
        /// 開窗時被調用
        /// </summary>
        public void EnterAnimation(System.Action onComplete)
        {
            // Starts from zero scale so the OutBack ease visibly grows and overshoots to full size
            // in 0.25 s.
            m_Bg.localScale = Vector3.zero;
            m_Bg.DOScale(Vector3.one, 0.25f).SetEase(Ease.OutBack).OnComplete(delegate()
               {
                   // onComplete is called without a null check, so the caller must always pass
                   // one.
                   onComplete();
               });
        }

        /// <summary>
        /// 關窗時被調用
        /// </summary>
        public void ExitAnimation(System.Action onComplete)
        {
            // Shrinks to zero over 0.25 s with InBack, pulling back slightly before it vanishes,
            // and only then lets the manager finish the close.
            m_Bg.DOScale(Vector3.zero, 0.25f).SetEase(Ease.InBack).OnComplete(delegate()
            {
                onComplete();
            });
        }
	}
}
