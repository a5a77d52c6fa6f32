/*
 * Tutorial step that points a left-arrow bubble at the ball with id 8 and rotates the cue to the
 * configured right boundary angle. Cue control stays locked until any press, when it is re-enabled
 * and the chain continues with 20016. The content is set up one frame after StartGuide.
 */
using System.Collections;
using UnityEngine;
using Game.Scene;

namespace Game.UI.Guide
{
	[UIResPath("UI/Prefabs/Guides/Panel_Guide20015")]
	[GuideAttribute(20015)]
	public class Guide20015 : BaseGuide
	{
		public Guide20015()
		{
		}

		public override int NextGuide()
		{
			return 20016;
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

			ShowContent();
        }

		void ShowContent()
		{
            var scene = Singleton<SceneMgr>.Instance.currentScene as GameScene;
            var gameRuntimeInfo = scene.gameListener.GetGameRuntimeInfo();
            Vector3 worldPos = Vector3.zero;
			foreach (var bc in gameRuntimeInfo.bc)
			{
				if (bc.id == 8)
				{
					worldPos = bc.transform.position;
					break;
				}
			}

			var uiPos = GameUtil.TransformWorldPos_To_UIWorldPos(worldPos);

			m_Bubble.gameObject.SetActive(true);
			m_Bubble.SetLocalizationText(20015, BubbleText.ArrowDir.Left, uiPos);

			// The angle, in degrees about the up axis, comes from the global config entry
			// CueControlRightBoundary; float.Parse throws if that text is not a number.
			var angle = float.Parse(DataMgr.Instance.GameGlobalInfo.GetGlobalMsgByID((int)GlobalInfoType.CueControlRightBoundary));
			UnitySingleton<GameResponse>.Instance.SetCueRotation(Quaternion.Euler(0, angle, 0), true);
            // Locking cue control keeps the player from moving the cue off the shown angle;
            // OnAnyPress enables it again after finishing.
            scene.gameListener.SetCueControlEnabel(false);
        }

        protected override void OnAnyPress()
		{
			onFinish(this);

            var scene = Singleton<SceneMgr>.Instance.currentScene as GameScene;
            scene.gameListener.SetCueControlEnabel(true);
        }
	}
}
