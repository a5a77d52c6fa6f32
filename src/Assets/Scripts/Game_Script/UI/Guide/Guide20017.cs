/*
 * Tutorial step that has the player move the hit point to the top of the ball and then continues
 * with 20018. ShowContent runs one frame after StartGuide. It finds the BallHitPoint in
 * GamePlaySingleWindow, blocks it from closing, puts the hand on its top guide spot and shows the
 * bubble. OnUpdate then polls CheckMatch every frame; the first match finishes the guide and lets
 * the hit-point panel close again.
 */
using System.Collections;
using UnityEngine;

namespace Game.UI.Guide
{
	[UIResPath("UI/Prefabs/Guides/Panel_Guide20017")]
	[GuideAttribute(20017)]
	public class Guide20017 : BaseGuide
	{
		private Transform m_Hand;
		private bool m_IsMatched;
		/// <summary>
		/// Set only at the end of ShowContent, so OnUpdate does not check before m_BallHitPoint has
		/// been found.
		/// </summary>
		private bool m_StarCheckMatch;
		private BallHitPoint m_BallHitPoint;

		public Guide20017()
		{
		}
		public override int NextGuide()
		{
			return 20018;
		}

		protected override void OnInit()
		{
			base.OnInit();
			m_Hand = transform.Find("hand");
			m_Hand.gameObject.SetActive(false);
		}

		protected override void OnUpdate()
		{
			base.OnUpdate();

			if (!m_IsMatched && m_StarCheckMatch && CheckMatch())
			{
				m_IsMatched = true;
				onFinish(this);
				m_BallHitPoint.canClose = true;
			}
		}

		public override void StartGuide()
		{
			base.StartGuide();

			StartCoroutine(_DelayShow());
		}

		IEnumerator _DelayShow()
		{
			yield return null;

			ShowContent();
		}

		void ShowContent()
		{
			GamePlaySingleWindow gameWindow = UIManager.Instance.GetWindow<GamePlaySingleWindow>();
			m_BallHitPoint = gameWindow.transform.GetComponentInChildren<BallHitPoint>(true);
			m_BallHitPoint.canClose = false;

			m_Hand.position = m_BallHitPoint.transform.Find("ball_container/pos_guide_hand_top").position;
			m_Hand.gameObject.SetActive(true);

			m_Bubble.gameObject.SetActive(true);
			m_Bubble.SetLocalizationText(20017, BubbleText.ArrowDir.Up, transform.Find("pos_bubble").position);

			m_StarCheckMatch = true;
		}

		bool CheckMatch()
		{
			if (m_BallHitPoint != null)
			{
				var res = m_BallHitPoint.GetNormalizeHitPoint();
				// Matches a point near the top centre: x strictly between -0.05 and 0.05 and y
				// above 0.9. For example, (0.02, 0.95) passes, while (0.06, 0.95) and (0, 0.9) do
				// not.
				if (res.x > -0.05f && res.x < 0.05f && res.y > 0.9f)
				{
					return true;
				}
			}

			return false;
		}
	}
}
