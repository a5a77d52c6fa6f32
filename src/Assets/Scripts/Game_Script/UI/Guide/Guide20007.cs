/*
 * Tutorial step that shows a bubble at the top anchor one frame after it starts and finishes on
 * any press, with no other effect on the game scene.
 */
using System.Collections;
using UnityEngine;

namespace Game.UI.Guide
{
	[UIResPath("UI/Prefabs/Guides/Panel_Guide20007")]
	[GuideAttribute(20007)]
	public class Guide20007 : BaseGuide
	{
		public Guide20007()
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

			m_Bubble.gameObject.SetActive(true);
			m_Bubble.SetLocalizationText(20007, BubbleText.ArrowDir.Up, transform.Find("Anchor_Top/pos_bubble").position);
		}

		protected override void OnAnyPress()
		{
			onFinish(this);
		}
	}
}
