/*
 * Shows a hint bubble over the current award hole and finishes on the next press. StartGuide
 * defers the bubble by one frame through a coroutine, and ShowBubble converts the hole's world
 * position to UI space to anchor an upward-arrow bubble there.
 */
using Game.Scene;
using System.Collections;
using UnityEngine;

namespace Game.UI.Guide {
    [Guide(20020)]
    [UIResPath("UI/Prefabs/Guides/Panel_Guide20020")]
    public class Guide20020 : BaseGuide {
        
        public Guide20020() {

        }

        protected override void OnInit () {
            base.OnInit();
        }

        public override void StartGuide () {
            base.StartGuide();
            StartCoroutine(_DelayShow());
        }

        IEnumerator _DelayShow() {
            yield return null;
            ShowBubble();
        }

        /// <summary>
        /// With no award hole reported, no bubble appears, but any press still finishes the guide.
        /// </summary>
        private void ShowBubble() {
            Transform hole = (SceneMgr.Instance.currentScene as GameScene).gameListener.GetCurrentAwardHole();
            if(hole != null) {
                Vector3 pos = GameUtil.TransformWorldPos_To_UIWorldPos(hole.position);
                m_Bubble.gameObject.SetActive(true);
                m_Bubble.SetLocalizationText(20020,BubbleText.ArrowDir.Up,pos);
            }
        }

        protected override void OnAnyPress () {
            onFinish(this);
        }
    }
}
