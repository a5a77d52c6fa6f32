/*
 * Waits until the player turns the cue onto the target direction for ball 8, then finishes and
 * hands over to guide 20024. StartGuide turns off auto look-at, lays an indicator line from the
 * type-0 ball toward ball 8's spacing, and turns the cue 10 degrees off target. OnUpdate polls
 * CheckMatch once InitIndicateLine has set its flag. On a match the cue snaps to the exact
 * direction, cue control is disabled, auto look-at returns, and m_IsMatched keeps onFinish to a
 * single call.
 */
using Game.Scene;
using System.Collections;
using UnityEngine;

namespace Game.UI.Guide {
    [UIResPath("UI/Prefabs/Guides/Panel_Guide20023")]
    [Guide(20023)]
    public class Guide20023 : BaseGuide {
        /// <summary>
        /// World-space target, kept so the cue can be set to it exactly on a match.
        /// </summary>
        private Vector3 m_DestWorldDir;
        /// <summary>
        /// UI-space projection of the target, used both to rotate the line and in the per-frame
        /// comparison.
        /// </summary>
        private Vector3 m_DestUIDir;
        private bool m_IsMatched;
        /// <summary>
        /// Turned on only after InitIndicateLine has computed the target, so OnUpdate cannot
        /// compare against a zero direction.
        /// </summary>
        private bool m_StarCheckMatch;
        private UIWidget m_IndicateLine;
        private UISprite m_Arrow;
        private UISprite m_Hand;

        public Guide20023() {

        }

        public override int NextGuide () {
            return 20024;
        }

        protected override void OnInit () {
            base.OnInit();
            m_IndicateLine = transform.Find("line_indicate").GetComponent<UIWidget>();
            m_IndicateLine.gameObject.SetActive(false);
            m_Arrow = transform.Find("arrow").GetComponent<UISprite>();
            m_Hand = transform.Find("hand/sp_hand").GetComponent<UISprite>();
        }

        protected override void OnUpdate () {
            base.OnUpdate();
            if(!m_IsMatched && m_StarCheckMatch) {
                if(CheckMatch()) {
                    (SceneMgr.Instance.currentScene as GameScene).gameListener.SetAutoLookAtBall(true);
                    m_IsMatched = true;
                    onFinish(this);
                }
            }
        }

        public override void StartGuide () {
            base.StartGuide();
            (SceneMgr.Instance.currentScene as GameScene).gameListener.SetAutoLookAtBall(false);
            InitIndicateLine();
            StartCoroutine(_DelayShow());
        }

        /// <summary>
        /// Virtual so a subclass can replace the bubble; the arrow points down from the panel's
        /// pos_bubble anchor one frame after start.
        /// </summary>
        protected virtual IEnumerator _DelayShow() {
            yield return null;
            m_Bubble.gameObject.SetActive(true);
            m_Bubble.SetLocalizationText(20023,BubbleText.ArrowDir.Down,transform.Find("pos_bubble").position);
        }

        private void InitIndicateLine() {
            GameRuntimeInfo info = (SceneMgr.Instance.currentScene as GameScene).gameListener.GetGameRuntimeInfo();
            Vector3 worldPos0 = Vector3.zero;
            Vector3 worldPos8 = Vector3.zero;
            // Any ball missing from the list leaves its position at Vector3.zero, which then sets
            // the line's start or length.
            foreach(BallController bc in info.bc) {
                if(BallType.BallID_To_BallType(bc.id) == 0) {
                    worldPos0 = bc.transform.position;
                }else if(bc.id == 8) {
                    worldPos8 = bc.transform.position;
                }
            }

            m_DestWorldDir = GameResponse.Instance.GetTargetBallDir(8 , 4);
            m_DestUIDir = GameUtil.TransformWorldVector_To_UIWorldVector(m_DestWorldDir);
            Vector3 uiPos0 = GameUtil.TransformWorldPos_To_UIWorldPos(worldPos0);
            Vector3 uiPos8 = GameUtil.TransformWorldPos_To_UIWorldPos(worldPos8);

            Vector3 lp0 = this.transform.InverseTransformPoint(uiPos8) - this.transform.InverseTransformPoint(uiPos0);
            m_IndicateLine.gameObject.SetActive(true);
            m_IndicateLine.transform.position = uiPos0;
            m_IndicateLine.transform.right = m_DestUIDir;
            // Length is the floored local-space distance between the two balls: 87.9 units gives a
            // width of 87.
            m_IndicateLine.width = Mathf.FloorToInt(lp0.magnitude);
            // The cue starts -10 degrees about the up axis from the target, so it does not count
            // as matched at once.
            GameResponse.Instance.SetCueForward(Quaternion.AngleAxis(-10 , Vector3.up) * m_DestWorldDir);

            m_StarCheckMatch = true;
        }

        private bool CheckMatch() {
            GameRuntimeInfo info = (SceneMgr.Instance.currentScene as GameScene).gameListener.GetGameRuntimeInfo();
            Vector3 cueBegin = info.CueTransform.position;
            Vector3 cueEnd = info.CueTransform.position + info.CueTransform.forward*1f;
            Vector3 uiCueBegin = GameUtil.TransformWorldPos_To_UIWorldPos(cueBegin);
            Vector3 uiCueEnd = GameUtil.TransformWorldPos_To_UIWorldPos(cueEnd);
            Vector3 cueDirUI = uiCueEnd - uiCueBegin;
            Vector3 destDirUI = m_DestUIDir;

            // The normalized dot is the cosine of the angle, so the tolerance accepts roughly 0.8
            // degrees; the starting 10-degree offset gives about 0.985 and fails.
            float dot = Vector3.Dot(cueDirUI.normalized , destDirUI.normalized);
            if(Mathf.Abs(dot - 1.0f) < 0.0001f) {
                GameResponse.Instance.SetCueForward(m_DestWorldDir);
                (SceneMgr.Instance.currentScene as GameScene).gameListener.SetCueControlEnabel(false);
                return true;
            }
            return false;
        }
    }
}
