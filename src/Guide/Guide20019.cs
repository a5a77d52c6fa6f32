/*
 * Shows the guide 20019 bubble with a right arrow and forces the ball arm to take full shots. The
 * guide finishes on a BallArmRelease notification, which also clears that forcing.
 */
using UnityEngine;
using System.Collections;

namespace Game.UI.Guide {
    [UIResPath("UI/Prefabs/Guides/Panel_Guide20019")]
    [Guide(20019)]
    public class Guide20019 : BaseGuide {

        public Guide20019() {

        }

        protected override void OnInit () {
            base.OnInit();
        }

        public override void StartGuide () {
            base.StartGuide();
            StartCoroutine(_DelayShow());
            // FixedShotParam and OnNotify find the BallArm the same way, including inactive
            // children. If none is found, setting the flag throws.
            FixedShotParam();
        }

        IEnumerator _DelayShow() {
            // Waits one frame before the bubble is activated and placed.
            yield return null;
            m_Bubble.gameObject.SetActive(true);
            m_Bubble.SetLocalizationText(20019,BubbleText.ArrowDir.Right,transform.Find("Anchor_Right/pos_bubble").position);
        }
        private void FixedShotParam() {
            GameResponse.Instance.ControllBallPivot(0 ,1 , false);
            GamePlaySingleWindow window = UIManager.Instance.GetWindow<GamePlaySingleWindow>();
            BallArm ba = window.transform.GetComponentInChildren<BallArm>(true);
            ba.forceFullShot = true;
        }

        public override void OnNotify (GuideNotifyType type , object param1 , object param2) {
            // Other notification types are ignored, so forceFullShot stays true until the arm is
            // released.
            if(type == GuideNotifyType.BallArmRelease) {
                onFinish(this);

                GamePlaySingleWindow window = UIManager.Instance.GetWindow<GamePlaySingleWindow>();
                BallArm ba = window.transform.GetComponentInChildren<BallArm>(true);
                // Undoes the flag set in FixedShotParam; without this, later shots would stay
                // forced to full.
                ba.forceFullShot = false;
            }
        }
    }
}
