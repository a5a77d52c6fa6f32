/*
 * Fixes the shot settings and finishes when the player releases the ball arm. StartGuide turns off
 * auto look-at, shows the bubble one frame later and applies the settings. OnNotify calls
 * onFinish, clears forceFullShot, restores auto look-at and disables cue control.
 * GetGamePlayWindow is virtual so subclasses can work against a different window.
 */
using Game.Scene;
using UnityEngine;
using System.Collections;

namespace Game.UI.Guide {
    [Guide(20022)]
    [UIResPath("UI/Prefabs/Guides/Panel_Guide20022")]
    public class Guide20022 : BaseGuide {

        public Guide20022() {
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
            m_Bubble.SetLocalizationText(20022 , BubbleText.ArrowDir.Right , transform.Find("Anchor_Right/pos_bubble").position);
        }

        private void FixedShotParam() {
            // Calls ControllBallPivot with zero values, then sets forceFullShot on the window's
            // BallArm until release.
            GameResponse.Instance.ControllBallPivot(0 , 0 , false);
            GamePlayWindowBase window = GetGamePlayWindow();
            // Passing true also searches inactive children, so the arm is found even while it is
            // hidden.
            BallArm ba = window.transform.GetComponentInChildren<BallArm>(true);
            ba.forceFullShot = true;
        }

        public override void OnNotify (GuideNotifyType type , object param1 , object param2) {
            // Other notification types are ignored, and the fixed settings stay in place until a
            // release.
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
        /// Here this is the single-play window, and both the setup and the cleanup look the arm up
        /// through it.
        /// </summary>
        protected virtual GamePlayWindowBase GetGamePlayWindow() {
            return UIManager.Instance.GetWindow<GamePlaySingleWindow>();
        }
    }
}
