/*
 * Tutorial step that fixes the shot parameters and finishes on the ball arm release. StartGuide
 * disables auto look-at, shows the bubble after one frame and calls FixedShotParam. FixedShotParam
 * sets the ball pivot to (0, 0) and forces a full shot on the BallArm under GamePlaySingleWindow.
 * On BallArmRelease, OnNotify finishes the guide, clears forceFullShot, turns auto look-at back on
 * and disables cue control.
 */
using System.Collections;
using UnityEngine;
using Game.Scene;

namespace Game.UI.Guide
{
	[UIResPath("UI/Prefabs/Guides/Panel_Guide20002")]
	[GuideAttribute(20002)]
	public class Guide20002 : BaseGuide
	{
		public Guide20002()
		{
		}

		protected override void OnInit()
		{
			base.OnInit();

		}

		public override void StartGuide()
		{
			base.StartGuide();

            var scene = Singleton<SceneMgr>.Instance.currentScene as GameScene;
            scene.gameListener.SetAutoLookAtBall(false);

            StartCoroutine(_DelayShow());

			FixedShotParam();
		}

		IEnumerator _DelayShow()
		{
			yield return null;

			m_Bubble.gameObject.SetActive(true);
			m_Bubble.SetLocalizationText(20002, BubbleText.ArrowDir.Right, transform.Find("Anchor_Right/pos_bubble").position);
		}

		void FixedShotParam()
		{
			UnitySingleton<GameResponse>.Instance.ControllBallPivot(0, 0);
			GamePlaySingleWindow guideWindow = UIManager.Instance.GetWindow<GamePlaySingleWindow>();
			// Passing true lets GetComponentInChildren find the BallArm even while it is inactive.
			var armT = guideWindow.transform.GetComponentInChildren<BallArm>(true);
			armT.forceFullShot = true;
		}

		public override void OnNotify(GuideNotifyType type, object param1, object param2)
		{
			if (type == GuideNotifyType.BallArmRelease)
			{
				onFinish(this);

				GamePlaySingleWindow guideWindow = UIManager.Instance.GetWindow<GamePlaySingleWindow>();
				var armT = guideWindow.transform.GetComponentInChildren<BallArm>(true);
				armT.forceFullShot = false;

                var scene = Singleton<SceneMgr>.Instance.currentScene as GameScene;
                scene.gameListener.SetAutoLookAtBall(true);
                scene.gameListener.SetCueControlEnabel(false);
            }
        }
	}
}
