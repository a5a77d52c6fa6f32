/*
 * Repeats Guide20024's forced shot against the multiplayer play window, with its own bubble text.
 * NextGuide returns -1 instead of a following guide number.
 */
using Game.Scene;
using UnityEngine;
using System.Collections;

namespace Game.UI.Guide {
    [Guide(20029)]
    [UIResPath("UI/Prefabs/Guides/Panel_Guide20029")]
    public class Guide20029 : Guide20024 {

        public Guide20029() {

        }

        public override int NextGuide() {
            return -1;
        }

        protected override IEnumerator _DelayShow() {
            yield return null;
            m_Bubble.gameObject.SetActive(true);
            m_Bubble.SetLocalizationText(20029 , BubbleText.ArrowDir.Right , transform.Find("Anchor_Right/pos_bubble").position);
        }

        /// <summary>
        /// The base class finds the BallArm through this call when it sets forceFullShot and again
        /// when it clears it.
        /// </summary>
        protected override GamePlayWindowBase GetGamePlayWindow() {
            return UIManager.Instance.GetWindow<GamePlayMultiWindow>();
        }
    }
}
