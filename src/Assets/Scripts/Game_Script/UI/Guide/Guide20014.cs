/*
 * Tutorial step that sets the ball pivot to (0, -1) and forces a full shot on the BallArm under
 * GamePlaySingleWindow. StartGuide shows the bubble after one frame and applies these shot
 * parameters through FixedShotParam. On BallArmRelease it finishes and clears forceFullShot; auto
 * look-at and cue control are not touched.
 */
using System.Collections;
using UnityEngine;

namespace Game.UI.Guide
{
	[UIResPath("UI/Prefabs/Guides/Panel_Guide20014")]
	[GuideAttribute(20014)]
	public class Guide20014 : BaseGuide
	{
		public Guide20014()
		{
		}

		protected override void OnInit()
		{
			base.OnInit();

		}

		public override void StartGuide()
		{
			base.StartGuide();

			StartCoroutine(_DelayShow());

			FixedShotParam();
		}

		IEnumerator _DelayShow()
		{
			yield return null;

			m_Bubble.gameObject.SetActive(true);
			m_Bubble.SetLocalizationText(20014, BubbleText.ArrowDir.Right, transform.Find("Anchor_Right/pos_bubble").position);
		}

		void FixedShotParam()
		{
			UnitySingleton<GameResponse>.Instance.ControllBallPivot(0, -1f);
			GamePlaySingleWindow gameWindow = UIManager.Instance.GetWindow <GamePlaySingleWindow>();
			var armT = gameWindow.transform.GetComponentInChildren<BallArm>(true);
			armT.forceFullShot = true;
		}

		/// <summary>
		/// Other notification types are ignored, so forceFullShot stays set until a release
		/// arrives.
		/// </summary>
		public override void OnNotify(GuideNotifyType type, object param1, object param2)
		{
			if (type == GuideNotifyType.BallArmRelease)
			{
				onFinish(this);

                GamePlaySingleWindow gameWindow = UIManager.Instance.GetWindow<GamePlaySingleWindow>();
				var armT = gameWindow.transform.GetComponentInChildren<BallArm>(true);
				armT.forceFullShot = false;
			}
		}
	}
}
