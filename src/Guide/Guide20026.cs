/*
 * Repeats Guide20021's cue-alignment step with its own bubble text and returns 20027 as the next
 * guide; the indicator line and match check are inherited unchanged.
 */
using Game.Scene;
using System.Collections;
using UnityEngine;

namespace Game.UI.Guide {
    [Guide(20026)]
    [UIResPath("UI/Prefabs/Guides/Panel_Guide20026")]
    public class Guide20026 : Guide20021 {

        public Guide20026() {
        }

        public override int NextGuide () {
            return 20027;
        }

        /// <summary>
        /// Same one-frame delay and anchor as the base, showing text 20026 instead.
        /// </summary>
        protected override IEnumerator _DelayShow() {
            yield return null;
            m_Bubble.gameObject.SetActive(true);
            m_Bubble.SetLocalizationText(20026,BubbleText.ArrowDir.Up,transform.Find("pos_bubble").position);
        }
    }
}
