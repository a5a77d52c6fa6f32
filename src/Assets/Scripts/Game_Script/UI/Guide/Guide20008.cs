/*
 * Tutorial step that points a left-arrow bubble at the ball with id 9 and finishes on any press.
 * ShowBubble runs one frame after StartGuide. It takes that ball's position from the runtime ball
 * list and converts it to UI space for the bubble.
 */
using System.Collections;
using UnityEngine;
using Game.Scene;

namespace Game.UI.Guide
{
	[UIResPath("UI/Prefabs/Guides/Panel_Guide20008")]
	[GuideAttribute(20008)]
	public class Guide20008 : BaseGuide
	{
		public Guide20008()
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
		}

		IEnumerator _DelayShow()
		{
			yield return null;

			ShowBubble();
		}

		void ShowBubble()
		{
            var scene = Singleton<SceneMgr>.Instance.currentScene as GameScene;
            var gameRuntimeInfo = scene.gameListener.GetGameRuntimeInfo();
			Vector3 worldPos = Vector3.zero;
			// The search stops at the first match; if no ball has id 9, the bubble goes to the UI
			// position of world Vector3.zero.
			foreach (var bc in gameRuntimeInfo.bc)
			{
				if (bc.id == 9)
				{
					worldPos = bc.transform.position;
					break;
				}
			}

			var uiPos = GameUtil.TransformWorldPos_To_UIWorldPos(worldPos);

			m_Bubble.gameObject.SetActive(true);
			m_Bubble.SetLocalizationText(20008, BubbleText.ArrowDir.Left, uiPos);
		}

		protected override void OnAnyPress()
		{
			onFinish(this);
		}
	}
}
