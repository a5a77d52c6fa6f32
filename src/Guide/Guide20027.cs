/*
 * Repeats Guide20022's forced shot against the multiplayer play window, with its own bubble text.
 * NextGuide returns -1 instead of a following guide number.
 */
using Game.Scene;
using UnityEngine;
using System.Collections;

namespace Game.UI.Guide {
    [Guide(20027)]
    [UIResPath("UI/Prefabs/Guides/Panel_Guide20027")]
    public class Guide20027 : Guide20022 {

        public Guide20027() {
        }

        public override int NextGuide () {
            return -1;
        }

        protected override IEnumerator _DelayShow() {
            yield return null;
            m_Bubble.gameObject.SetActive(true);
            m_Bubble.SetLocalizationText(20027 , BubbleText.ArrowDir.Right , transform.Find("Anchor_Right/pos_bubble").position);
        }

        /// <summary>
        /// Both the setup and the release cleanup in the base class reach the BallArm through this
        /// override.
        /// </summary>
        protected override GamePlayWindowBase GetGamePlayWindow() {
            return UIManager.Instance.GetWindow<GamePlayMultiWindow>();
        }
    }
}
