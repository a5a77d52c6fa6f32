/*
 * Tutorial step that points a bubble and a hand at the hit-point button of GamePlaySingleWindow.
 * It finishes when a "BallHitPoint_show" message arrives and then moves on to 20012. The hand is
 * hidden in OnInit and shown only once the button position is known.
 */
using System.Collections;
using UnityEngine;

namespace Game.UI.Guide
{
	[UIResPath("UI/Prefabs/Guides/Panel_Guide20011")]
	[GuideAttribute(20011)]
	public class Guide20011 : BaseGuide
	{
		private Transform m_Hand;
		public Guide20011()
		{
		}

		public override int NextGuide()
		{
			return 20012;
		}

		protected override void OnInit()
		{
			base.OnInit();
			m_Hand = transform.Find("Anchor_TopRight/hand");
			m_Hand.gameObject.SetActive(false);
		}

		public override void StartGuide()
		{
			base.StartGuide();

			StartCoroutine(_DelayShow());
		}

		IEnumerator _DelayShow()
		{
			yield return null;

			var gameWindow = UIManager.Instance.GetWindow<GamePlaySingleWindow>();
			Vector3 pos = gameWindow.transform.Find("Anchor_TopRight/bg_btn_BallHitPoint").position;

			m_Bubble.gameObject.SetActive(true);
			m_Bubble.SetLocalizationText(20011, BubbleText.ArrowDir.Right, pos);
			// Moves the bubble 50 local units left, so it sits beside the button the hand points
			// at.
			m_Bubble.transform.localPosition -= new Vector3(1, 0, 0) * 50;

			m_Hand.position = pos;
			m_Hand.gameObject.SetActive(true);
		}

		public override void OnNotify(GuideNotifyType type, object param1, object param2)
		{
			if(type == GuideNotifyType.Message && ((param1 as string) == "BallHitPoint_show"))
			{
				onFinish(this);
			}
		}
	}
}
