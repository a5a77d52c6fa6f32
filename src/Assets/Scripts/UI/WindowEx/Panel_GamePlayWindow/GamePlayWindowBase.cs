/*
 * Abstract base for the in-game HUD. It wires the hit-point picker, the cue arm and power ruler,
 * the aim line window and the back-to-last-turn button, and turns raw pocket results into
 * target-ball lists for subclasses. The cue arm and ruler are switched by the "EnableMoveCue" and
 * "DisableMoveCue" messages, subscribed in OnInit and removed in OnDestroyWindow. Each frame the
 * back button follows the GameScene listener's CanGoBackLastCueState, and pressing it opens a paid
 * confirmation dialog. UpdateTargetBall and BallIsInHole filter or classify ball ids and pass the
 * result to virtual hooks that do nothing here.
 */
using Game.MsgEvent;
using Game.Scene;
using System.Collections.Generic;
using UnityEngine;

namespace Game.UI
{
    public abstract class GamePlayWindowBase : BaseWindow
    {
        private BallHitPoint m_BallHitPoint;
        private BallArm m_BallArm;
        private ScaleRuler m_ScaleRuler;
        private UIButton m_Btn_BackToLastRount;
        BallAimLineWindow m_BallAimLine;

        protected override void OnInitProperty(ref UIWindowProperty property)
        {
            property.windowType = UIWindowType.Normal;
            property.bgMaskMode = UIWindowBgMaskMode.None;
        }

        protected override void OnInit()
        {
            m_BallHitPoint = this.transform.Find("panel_BallHitPoint").gameObject.AddComponent<BallHitPoint>();
            m_BallHitPoint.Hide();

            m_BallArm = this.transform.Find("Anchor_Right/bg_ball_arm").gameObject.GetComponent<BallArm>(); //添加主角球杆交互控件
            m_ScaleRuler = this.transform.Find("Anchor_Left/ruler").gameObject.GetComponent<ScaleRuler>(); //添加力度指示控件

            m_Btn_BackToLastRount = this.transform.Find("Anchor_TopLeft/btn_back_to_LastRount").GetComponent<UIButton>();
            m_Btn_BackToLastRount.gameObject.SetActive(false);

            // Registered with these exact handler references, which is what the matching
            // RemoveListener calls in OnDestroyWindow pass back.
            MessageCenter.Instance.AddListener("EnableMoveCue", OnEnableBallArmMsg, -1);
            MessageCenter.Instance.AddListener("DisableMoveCue", OnDisableBallArmMsg, -1);
        }

        protected override void OnInitEnd()
        {
            // Both aim line setters use this reference, so they can only be called after OnInitEnd
            // has run.
            m_BallAimLine = MonoSingleton<UIManager>.Instance.GetWindow<BallAimLineWindow>(true,true);
        }
        protected override void OnDestroyWindow()
        {
            MessageCenter.Instance.RemoveListener("EnableMoveCue", OnEnableBallArmMsg);
            MessageCenter.Instance.RemoveListener("DisableMoveCue", OnDisableBallArmMsg);
        }

        protected override void OnUpdate()
        {
            // Assumes the current scene is a GameScene. Visibility is set every frame so the
            // button tracks the listener's state.
            var gameListener = (SceneMgr.Instance.currentScene as GameScene).gameListener;
            if (gameListener.CanGoBackLastCueState)
            {
                m_Btn_BackToLastRount.gameObject.SetActive(true);
            }
            else
            {
                m_Btn_BackToLastRount.gameObject.SetActive(false);
            }
        }

        protected override void OnClickCollider(GameObject go)
        {
            if (go.name.Equals("btn_BallHitPoint"))
            {
                SoundHelper.NormalButton();
                m_BallHitPoint.Show();
            }
            else if (go.name.Equals("btn_back_to_LastRount"))
            {
                var gameListener = (SceneMgr.Instance.currentScene as GameScene).gameListener;
                if (gameListener.CanGoBackLastCueState)
                {
                    // The cost shown in the dialog is read now; GoBackToLastTurn reads it again
                    // when OK is pressed.
                    int cost = DataMgr.Instance.GamePlayerInfo.PlayerGfu;

                    var data = new UIWindowContextData();
                    data["coin"] = cost;
                    data.AddAction("ok", () =>
                    {
                        // On failure the dialog stays open, because GoBackToLastTurn has already
                        // opened the coin shop or shown a failure tip.
                        if (GoBackToLastTurn())
                        {
                            MonoSingleton<UIManager>.Instance.HideWindow<GoBackToLastRoundWindow>(true);
                            MessageTips.Show(LocalizationManager.GetWordMsgByID(10), MessageTipStyle.BottomRight, 1.5f, 1f, 1f);
                        }
                    });
                    data.AddAction("no", () =>
                    {
                        MonoSingleton<UIManager>.Instance.HideWindow<GoBackToLastRoundWindow>(true);
                    });
                    MonoSingleton<UIManager>.Instance.ShowWindow<GoBackToLastRoundWindow>(data);

                    SoundHelper.OpenWindow();
                }
            }
        }

        private bool GoBackToLastTurn()
        {
            int cost = DataMgr.Instance.GamePlayerInfo.PlayerGfu;
            // The balance is checked first: with PlayerHealth 3 and cost 5, the coin shop opens
            // and nothing is rolled back.
            if (DataMgr.Instance.GamePlayerInfo.PlayerHealth < cost)
            {
                MonoSingleton<UIManager>.Instance.ShowWindow<BuyCoinWindow>();
                return false;
            }
            var gameListener = (SceneMgr.Instance.currentScene as GameScene).gameListener;
            // The cost is deducted and reported only after the listener confirms the rollback, so
            // a failed rollback costs nothing.
            if (gameListener.GoBakLastCueState())
            {
                DataMgr.Instance.GamePlayerInfo.PlayerHealth -= cost;
                StatisticsHelper.SendUseCoin(cost, 2);

                return true;
            }
            else
            {
                MessageTips.Show("go back failed!", MessageTipStyle.BottomRight, 1.5f, 1f, 1f);
                return false;
            }
        }

        private void OnEnableBallArmMsg(MessageEvent msg)
        {
            m_BallArm.Enable();
            m_ScaleRuler.Enable();
        }

        private void OnDisableBallArmMsg(MessageEvent msg)
        {
            m_BallArm.Disable();
            m_ScaleRuler.Disable();
        }

		public void UpdateTargetBall(List<int> ballIds, int playerIndex)
		{
			if (ballIds != null)
			{
                bool includeColoredBall = (GlobalData.playMode != GameMode.PlayAlone);
				// Filters the caller's list in place: type 0 ids are always removed, and type -1
				// ids are removed only when the mode is PlayAlone.
				ballIds.RemoveAll((int x) => BallType.BallID_To_BallType(x) == 0 || (!includeColoredBall && BallType.BallID_To_BallType(x) == -1));
				// Type-2 ids are dropped only when more than one id is left, so a list holding
				// just a type-2 id keeps it.
				if (ballIds.Count > 1)
				{
					ballIds.RemoveAll((int x) => BallType.BallID_To_BallType(x) == 2);
				}
				// Sorted ascending before the hook; a null list skips the hook entirely.
				ballIds.Sort((int x, int y) => x - y);
				OnUpdateTargetBall(ballIds.ToArray(), playerIndex);
			}
		}

		public void BallIsInHole(int ballId, int[] remainBallIds, int playerIndex)
		{
			bool hasPureBallRemain = false;
			bool hasBlackBallExist = false;
			if (remainBallIds != null)
			{
				// The flags are set if any remaining id is type 1 or type 2. A null array leaves
				// both false and still calls the hook.
				for (int i = 0; i < remainBallIds.Length; i++)
				{
					int ballType = BallType.BallID_To_BallType(remainBallIds[i]);
					if (ballType == 1)
					{
						hasPureBallRemain = true;
					}
					if (ballType == 2)
					{
						hasBlackBallExist = true;
					}
				}
			}
			OnBallInHole(ballId, remainBallIds, hasPureBallRemain, hasBlackBallExist, playerIndex);
		}
		public void SetBallAimLineActive(bool isShow) {
            m_BallAimLine.gameObject.SetActive(isShow);
        }
        public void SetBallAimLineData(IBallAimData data) {
            m_BallAimLine.SetLine(data);
        }

		/// <summary>
		/// Empty hooks: the base does nothing with the data, and a subclass overrides them to
		/// display it.
		/// </summary>
		protected virtual void OnUpdateTargetBall(int[] remainTargetBallIds, int playerIndex)
		{
		}

		protected virtual void OnBallInHole(int ballId, int[] remainBallIds, bool hasPureBallRemain, bool hasBlackBallExist, int playerIndex)
		{
		}
	}
}
