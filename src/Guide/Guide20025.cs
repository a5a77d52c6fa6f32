/*
 * Shows the guide 20025 bubble with a left arrow beside the back button in the gameplay window's
 * top-left anchor, and ends the guide on the first press anywhere.
 */
using Game.Scene;
using System.Collections;
using UnityEngine;

namespace Game.UI.Guide {
    [Guide(20025)]
    [UIResPath("UI/Prefabs/Guides/Panel_Guide20025")]
    public class Guide20025 : BaseGuide {

        public Guide20025() {
        }

        protected override void OnInit () {
            base.OnInit();
        }

        public override void StartGuide () {
            base.StartGuide();
            StartCoroutine(_DelayShow());
        }

        IEnumerator _DelayShow() {
            // Waits one frame, so the window lookup and bubble placement happen after StartGuide
            // returns.
            yield return null;
            GamePlaySingleWindow window = UIManager.Instance.GetWindow<GamePlaySingleWindow>();
            Vector3 pos = window.transform.Find("Anchor_TopLeft/btn_back_to_LastRount").position;
            m_Bubble.gameObject.SetActive(true);
            m_Bubble.SetLocalizationText(20025 , BubbleText.ArrowDir.Left , pos);
            // Shifts the bubble 50 local units to the right of the spot that SetLocalizationText
            // chose.
            m_Bubble.transform.localPosition += new Vector3(1 , 0 , 0) * 50;
        }

        protected override void OnAnyPress () {
            onFinish(this);
        }
    }
}
