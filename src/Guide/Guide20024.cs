/*
 * Fixes the shot settings for a guided shot and finishes when the ball arm is released. StartGuide
 * turns off auto look-at, schedules the bubble for the next frame and applies the settings.
 * OnNotify finishes the guide, clears forceFullShot, restores auto look-at and disables cue
 * control. Subclasses can change the window through the virtual GetGamePlayWindow.
 */
using Game.Scene;
using System.Collections;
using UnityEngine;

namespace Game.UI.Guide {
    [Guide(20024)]
    [UIResPath("UI/Prefabs/Guides/Panel_Guide20024")]
    public class Guide20024 : BaseGuide {

        public Guide20024() {
        }

        protected override void OnInit () {
            base.OnInit();
        }

        public override void StartGuide () {
            base.StartGuide();
            (SceneMgr.Instance.currentScene as GameScene).gameListener.SetAutoLookAtBall(false);
            StartCoroutine(_DelayShow());
            FixedShotParam();
        }

        protected virtual IEnumerator _DelayShow() {
            yield return null;
            m_Bubble.gameObject.SetActive(true);
            m_Bubble.SetLocalizationText(20024 , BubbleText.ArrowDir.Right , transform.Find("Anchor_Right/pos_bubble").position);
        }

        private void FixedShotParam() {
            // Calls ControllBallPivot with zeros, then sets forceFullShot on the BallArm, which
            // stays set until OnNotify clears it.
            GameResponse.Instance.ControllBallPivot(0 , 0 , false);
            GamePlayWindowBase window = GetGamePlayWindow();
            // true includes inactive children in the search, so a hidden arm is still found.
            BallArm ba = window.transform.GetComponentInChildren<BallArm>(true);
            ba.forceFullShot = true;
        }

        public override void OnNotify (GuideNotifyType type , object param1 , object param2) {
            // Only a ball-arm release ends the guide; every other notification leaves the settings
            // in force.
            if(type == GuideNotifyType.BallArmRelease) {
                onFinish(this);

                GamePlayWindowBase window = GetGamePlayWindow();
                BallArm ba = window.transform.GetComponentInChildren<BallArm>(true);
                ba.forceFullShot = false;
                (SceneMgr.Instance.currentScene as GameScene).gameListener.SetAutoLookAtBall(true);
                (SceneMgr.Instance.currentScene as GameScene).gameListener.SetCueControlEnabel(false);
            }
        }

        /// <summary>
        /// Defaults to the single-play window; setup and cleanup both fetch the arm through this
        /// call.
        /// </summary>
        protected virtual GamePlayWindowBase GetGamePlayWindow() {
            return UIManager.Instance.GetWindow<GamePlaySingleWindow>();
        }
    }
}
