/*
 * Tutorial step that draws a UI line between a solid ball and the ball with id 8. It aims the cue
 * slightly off that line and finishes once the player has turned the cue onto it. StartGuide turns
 * off auto look-at and runs InitIndicateLine, which records both balls, lays out the line and aims
 * the cue; the bubble appears one frame later. From then on OnUpdate polls CheckMatch every frame.
 * On the first match it finishes the guide and turns auto look-at back on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Game.Scene;

namespace Game.UI.Guide
{
	[UIResPath("UI/Prefabs/Guides/Panel_Guide20001")]
	[GuideAttribute(20001)]
	public class Guide20001 : BaseGuide
	{
		/// <summary>
		/// World positions of the chosen solid ball and of the ball with id 8; either stays
		/// Vector3.zero when no such ball is in the list.
		/// </summary>
		private Vector3 m_DestWorldPos1;
		private Vector3 m_DestWorldPos2;
		/// <summary>
		/// The same two points in UI world space; CheckMatch compares the cue direction against the
		/// line between them.
		/// </summary>
		private Vector3 m_DestUIPos1;
		private Vector3 m_DestUIPos2;
		/// <summary>
		/// m_IsMatched makes the finish run only once. m_StarCheckMatch stays false until
		/// InitIndicateLine has filled the destination fields, so CheckMatch never runs on unset
		/// positions.
		/// </summary>
		private bool m_IsMatched;
		private bool m_StarCheckMatch;
		private UIWidget m_IndicateLine;
		private UISprite m_Arrow;
		private UISprite m_Hand;

		public Guide20001()
		{
		}

		public override int NextGuide()
		{
			return 20002;
		}

		protected override void OnInit()
		{
			base.OnInit();

			m_IndicateLine = transform.Find("line_indicate").GetComponent<UIWidget>();
			m_IndicateLine.gameObject.SetActive(false);

			m_Arrow = transform.Find("arrow").GetComponent<UISprite>();
			m_Hand = transform.Find("hand/sp_hand").GetComponent<UISprite>();
		}

		protected override void OnUpdate()
		{
			base.OnUpdate();

			if (!m_IsMatched && m_StarCheckMatch && CheckMatch())
			{
				m_IsMatched = true;
				onFinish(this);

                var scene = Singleton<SceneMgr>.Instance.currentScene as GameScene;
                scene.gameListener.SetAutoLookAtBall(true);
            }
		}

		public override void StartGuide()
		{
			base.StartGuide();

            var scene = Singleton<SceneMgr>.Instance.currentScene as GameScene;
            scene.gameListener.SetAutoLookAtBall(false);

			InitIndicateLine();

			StartCoroutine(_DelayShow());

		}

		IEnumerator _DelayShow()
		{
			yield return null;

			m_Bubble.gameObject.SetActive(true);
			m_Bubble.SetLocalizationText(20001, BubbleText.ArrowDir.Up, transform.Find("pos_bubble").position);
		}

		private void InitIndicateLine()
		{
            var scene = Singleton<SceneMgr>.Instance.currentScene as GameScene;
            var gameRuntimeInfo = scene.gameListener.GetGameRuntimeInfo();
			m_DestWorldPos1 = Vector3.zero;
			m_DestWorldPos2 = Vector3.zero;
			// Each solid ball overwrites m_DestWorldPos1, so the last solid ball in the list wins.
			foreach(var bc in gameRuntimeInfo.bc)
			{
				if (BallType.BallID_To_BallType(bc.id) == BallType.BallType_Solid)
				{
					m_DestWorldPos1 = bc.transform.position;
				}
				else if(bc.id == 8)
				{
					m_DestWorldPos2 = bc.transform.position;
				}
			}

			m_DestUIPos1 = GameUtil.TransformWorldPos_To_UIWorldPos(m_DestWorldPos1);
			m_DestUIPos2 = GameUtil.TransformWorldPos_To_UIWorldPos(m_DestWorldPos2);

			// The gap is measured in this panel's local space so the widget width, in local units,
			// spans both points; for example, a local distance of 312.7 gives width 312.
			var inter = transform.InverseTransformPoint(m_DestUIPos1) - transform.InverseTransformPoint(m_DestUIPos2);

			m_IndicateLine.gameObject.SetActive(true);
			m_IndicateLine.transform.position = m_DestUIPos1;
			m_IndicateLine.transform.right = m_DestUIPos2 - m_DestUIPos1;
			m_IndicateLine.width = Mathf.FloorToInt(inter.magnitude);

			// The cue starts rotated 10 degrees about the up axis away from the ball line, so the
			// player has to turn it before CheckMatch can succeed.
			UnitySingleton<GameResponse>.Instance.SetCueForward(Quaternion.AngleAxis(-10, Vector3.up) * (m_DestWorldPos2 - m_DestWorldPos1));

			m_StarCheckMatch = true;
		}

		private bool CheckMatch()
		{
            var scene = Singleton<SceneMgr>.Instance.currentScene as GameScene;
            var gameRuntimeInfo = scene.gameListener.GetGameRuntimeInfo();
			var start = gameRuntimeInfo.CueTransform.position;
			var end = gameRuntimeInfo.CueTransform.position + gameRuntimeInfo.CueTransform.forward * 1f;

			var uiStart = GameUtil.TransformWorldPos_To_UIWorldPos(start);
			var uiEnd = GameUtil.TransformWorldPos_To_UIWorldPos(end);

			var cueDir = (uiEnd - uiStart);
			var ballDir = (m_DestUIPos2 - m_DestUIPos1);
			var res = Vector3.Dot(cueDir.normalized, ballDir.normalized);

			// A dot product of unit vectors near 1 means nearly parallel: 0.9999 is about 0.81
			// degrees, so only a close aim passes. The cue is then snapped onto the exact line and
			// locked.
			if (Mathf.Abs(res - 1) < 0.0001f)
			{
                UnitySingleton<GameResponse>.Instance.SetCueForward(m_DestWorldPos2 - m_DestWorldPos1);
                scene.gameListener.SetCueControlEnabel(false);
                return true;
			}

			return false;
		}
	}
}
