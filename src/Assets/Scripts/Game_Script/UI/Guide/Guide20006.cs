/*
 * Tutorial step that turns off auto look-at at the ball and shows a top-left bubble after one
 * frame. On any press it turns auto look-at back on and finishes; the next guide is 20023.
 */
using System.Collections;
using Game.Scene;

namespace Game.UI.Guide
{
	[UIResPath("UI/Prefabs/Guides/Panel_Guide20006")]
	[GuideAttribute(20006)]
	public class Guide20006 : BaseGuide
	{
		public Guide20006()
		{
		}
		public override int NextGuide()
		{
			return 20023;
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
			m_Bubble.SetLocalizationText(20006, BubbleText.ArrowDir.Up, transform.Find("Anchor_TopLeft/pos_bubble").position);
		}

		/// <summary>
		/// Auto look-at is restored before onFinish runs, so it is already back on whatever
		/// onFinish triggers.
		/// </summary>
		protected override void OnAnyPress()
        {
            var scene = Singleton<SceneMgr>.Instance.currentScene as GameScene;
            scene.gameListener.SetAutoLookAtBall(true);

            onFinish(this);
        }
	}
}
