/*
 * Tutorial step that shows a right-anchored bubble and hand one frame after starting. It finishes
 * on a "BallHitPoint_close" message and then hands over to 20014.
 */
using System.Collections;
using UnityEngine;

namespace Game.UI.Guide
{
	[UIResPath("UI/Prefabs/Guides/Panel_Guide20013")]
	[GuideAttribute(20013)]
	public class Guide20013 : BaseGuide
	{
		private Transform m_Hand;

		public Guide20013()
		{
		}
		public override int NextGuide()
		{
			return 20014;
		}

		protected override void OnInit()
		{
			base.OnInit();

			m_Hand = transform.Find("Anchor_Right/hand");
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

			m_Bubble.gameObject.SetActive(true);
			m_Bubble.SetLocalizationText(20013, BubbleText.ArrowDir.Right, transform.Find("Anchor_Right/pos_bubble").position);

			m_Hand.gameObject.SetActive(true);
		}

		public override void OnNotify(GuideNotifyType type, object param1, object param2)
		{
			// param1 is cast with as, so a non-string param1 becomes null and never matches.
			if (type == GuideNotifyType.Message && ((param1 as string) == "BallHitPoint_close"))
			{
				onFinish(this);
			}
		}
	}
}
