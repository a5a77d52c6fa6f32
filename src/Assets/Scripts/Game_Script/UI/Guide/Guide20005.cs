/*
 * Tutorial step that shows a bubble at the top-left anchor one frame after starting and finishes
 * on any press. The guide chain then continues at 20021.
 */
using System.Collections;
using UnityEngine;

namespace Game.UI.Guide
{
	[UIResPath("UI/Prefabs/Guides/Panel_Guide20005")]
	[GuideAttribute(20005)]
	public class Guide20005 : BaseGuide
	{
		public Guide20005()
		{
		}
		public override int NextGuide()
		{
			return 20021;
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
			// The bubble position is read from pos_bubble only after one frame has passed.
			yield return null;

			m_Bubble.gameObject.SetActive(true);
			m_Bubble.SetLocalizationText(20005, BubbleText.ArrowDir.Up, transform.Find("Anchor_TopLeft/pos_bubble").position);
		}

		protected override void OnAnyPress()
		{
			onFinish(this);
		}
	}
}
