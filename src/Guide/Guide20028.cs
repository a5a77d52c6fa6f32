/*
 * Keeps Guide20023's behaviour, changing only the bubble text and its downward arrow, and names
 * 20029 as the next guide.
 */
using Game.Scene;
using System.Collections;
using UnityEngine;

namespace Game.UI.Guide {
    [Guide(20028)]
    [UIResPath("UI/Prefabs/Guides/Panel_Guide20028")]
    public class Guide20028 : Guide20023 {

        public Guide20028() {
        }

        public override int NextGuide () {
            return 20029;
        }

        protected override IEnumerator _DelayShow() {
            // This override replaces the base display, so it repeats the one-frame wait.
            yield return null;
            m_Bubble.gameObject.SetActive(true);
            m_Bubble.SetLocalizationText(20028,BubbleText.ArrowDir.Down,transform.Find("pos_bubble").position);
        }
    }
}
