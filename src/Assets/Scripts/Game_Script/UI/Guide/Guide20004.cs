/*
 * Tutorial step that shows a right-anchored bubble one frame after starting and finishes on the
 * first BallArmRelease notification. Auto look-at at the ball is off from StartGuide until that
 * release, when it is turned back on after onFinish. Any other notification type is ignored.
 */
using System.Collections;
using UnityEngine;
using Game.Scene;

namespace Game.UI.Guide
{
	[UIResPath("UI/Prefabs/Guides/Panel_Guide20004")]
	[GuideAttribute(20004)]
	public class Guide20004 : BaseGuide
	{
		public Guide20004()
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
		}

		IEnumerator _DelayShow()
		{
			yield return null;

			m_Bubble.gameObject.SetActive(true);
			m_Bubble.SetLocalizationText(20004, BubbleText.ArrowDir.Right, transform.Find("Anchor_Right/pos_bubble").position);
        }

		public override void OnNotify(GuideNotifyType type, object param1, object param2)
		{
			if (type == GuideNotifyType.BallArmRelease)
			{
				onFinish(this);

                var scene = Singleton<SceneMgr>.Instance.currentScene as GameScene;
                scene.gameListener.SetAutoLookAtBall(true);
            }
		}
	}
}
