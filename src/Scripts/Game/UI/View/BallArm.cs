/*
 * Drives a pull-back power slider for the cue. Touch callbacks from a TouchDetector drag the arm
 * inside a track between top and bottom markers. The arm's position becomes a 0–1 force that is
 * sent to GameResponse.MoveCue while dragging, and releasing the touch fires the shot. Input is
 * ignored while disabled or locked, and the lock is set each round in AI games. Enable and Disable
 * slide the whole panel sideways, and the bottom arrow fades out during a drag and back in
 * afterwards.
 */
using DG.Tweening;
using Game.MsgEvent;
using UnityEngine;

namespace Game.UI
{
    public class BallArm : MonoBehaviour
    {
        private Transform m_Arm;
        private Transform m_TopPos;
        private Transform m_BottomPos;
        private UILabel m_LB_ForcePercent;
        private UISprite m_SP_BottomArrow;

        /// <summary>
        /// 归一化力度
        /// </summary>
        private float m_NormalizedForce;

        /// <summary>
        /// Recorded in Start before any Disable tween moves the panel; Enable slides x back to this
        /// value.
        /// </summary>
        private Vector3 m_InitLocalPos;
        private bool m_IsEnable = true;
        /// <summary>
        /// 启用置灰，禁用置灰
        /// </summary>
        private Tween m_EnableTween;
        /// <summary>
        /// 底部箭头渐变tween
        /// </summary>
        private Tween m_ShowArrowTween;

        /// <summary>
        /// Each stay event measures the drag from this point, so the arm follows the finger's
        /// offset rather than its absolute position.
        /// </summary>
        private Vector3 m_DragStartScreenPos;
        private TouchDetector m_TouchDetector;

        /// <summary>
        /// 开球强制满力度
        /// </summary>
        [System.NonSerialized]
        public bool forceFullShot;
        /// <summary>
        /// Written only by OnStartRound in PlayWithAI mode; in other modes it stays at its last
        /// value, false by default.
        /// </summary>
        private bool m_IsLock;

        void Awake()
        {
            m_Arm = transform.Find("clip_range/arm");
            m_TopPos = transform.Find("clip_range/pos_top");
            m_BottomPos = transform.Find("clip_range/pos_bottom");
            m_LB_ForcePercent = transform.Find("label_force").GetComponent<UILabel>();
            m_SP_BottomArrow = transform.Find("clip_range/sp_bottom_arrow").GetComponent<UISprite>();

            // Find returning null for any of the paths above makes GetComponent throw;
            // TouchDetector must be on this same GameObject.
            m_TouchDetector = GetComponent<TouchDetector>();
            m_TouchDetector.onTouchBegin = OnTouchBegin;
            m_TouchDetector.onTouchStay = OnTouchStay;
            m_TouchDetector.onTouchEnd = OnTouchEnd;
        }

        void Start()
        {
            m_InitLocalPos = transform.localPosition;
            m_LB_ForcePercent.gameObject.SetActive(false);
            GameResponse.Instance.OnStartRound += OnStartRound;
        }

        void OnDestroy()
        {
            // Unsubscribing is skipped when the singleton is already null.
            if (GameResponse.Instance != null)
            {
                GameResponse.Instance.OnStartRound -= OnStartRound;
            }
        }

        private void OnStartRound(GameRoundInfo roundInfo)
        {
            // Input is locked while the current player is not local, so the player cannot drag
            // during the AI's turn.
            if (GlobalData.playMode == GameMode.PlayWithAI)
            {
                if (roundInfo.CurrentPlayer.IsLocalPlayer)
                {
                    m_IsLock = false;
                }
                else
                {
                    m_IsLock = true;
                }
            }
        }

        void OnTouchBegin(TouchInfo touchInfo)
        {
            if (!m_IsEnable)
            {
                return;
            }
            if (m_IsLock)
            {
                return;
            }
            m_DragStartScreenPos = touchInfo.currentPoint;
            m_LB_ForcePercent.gameObject.SetActive(true);
            SetBottomArrowEnable(false);
        }

        void OnTouchStay(TouchInfo touchInfo)
        {
            if (!m_IsEnable)
            {
                return;
            }
            if (m_IsLock)
            {
                return;
            }
            // Both points go to world space and then into the arm's parent space, so the delta
            // uses the same units as the top and bottom markers.
            var touchWorldPos = UICamera.currentCamera.ScreenToWorldPoint(touchInfo.currentPoint);
            var dragStartWorldPos = UICamera.currentCamera.ScreenToWorldPoint(m_DragStartScreenPos);
            
            var touchLocalPos = m_Arm.parent.InverseTransformPoint(touchWorldPos);
            var dragStartLocalPos = m_Arm.parent.InverseTransformPoint(dragStartWorldPos);
            var deltaPos = touchLocalPos - dragStartLocalPos;
            m_Arm.localPosition = m_TopPos.localPosition + deltaPos;
            
            // The clamp runs first, so force is read from the bounded arm position. For example,
            // with top y 0, bottom y -200 and arm y -50, force is 0.25 and the label shows 25.
            ConstraintArmPos();
            CalculateForce();
            MoveArm();
        }

        void OnTouchEnd(TouchInfo touchInfo)
        {
            if (!m_IsEnable)
            {
                return;
            }
            if (m_IsLock)
            {
                return;
            }
            // The shot uses the dragged force before the arm resets; recalculating afterwards sets
            // the force back to 0.
            ReleaseArm();
            m_Arm.localPosition = m_TopPos.localPosition;
            CalculateForce();
            m_LB_ForcePercent.gameObject.SetActive(false);
            SetBottomArrowEnable(true);
        }

        void ConstraintArmPos()
        {
            var curLocalPos = m_Arm.localPosition;
            // x is pinned to the top marker and z zeroed, so the arm only slides vertically.
            curLocalPos.x = m_TopPos.localPosition.x;
            curLocalPos.y = Mathf.Clamp(curLocalPos.y, m_BottomPos.localPosition.y, m_TopPos.localPosition.y);
            curLocalPos.z = 0;
            m_Arm.localPosition = curLocalPos;
        }

        void CalculateForce()
        {
            m_NormalizedForce = Mathf.InverseLerp(m_TopPos.localPosition.y, m_BottomPos.localPosition.y, m_Arm.localPosition.y);
            int percent = Mathf.RoundToInt(m_NormalizedForce * 100);
            m_LB_ForcePercent.text = percent.ToString().AddColorSymbol(Color.green);
        }

        /// <summary>
        /// 移动cue
        /// </summary>
        void MoveArm()
        {
            GameResponse.Instance.MoveCue(m_NormalizedForce);
        }

        void ReleaseArm()
        {
            // When forceFullShot is set, the drag is ignored and full power 1 is used. The cue is
            // moved to the final force before ShotCue, and the guide is notified only if ShotCue
            // returns true.
            float force = forceFullShot ? 1 : m_NormalizedForce;
            GameResponse.Instance.MoveCue(force);
            if (GameResponse.Instance.ShotCue())
            {
                GuideHelper.NotifyGuide(GuideNotifyType.BallArmRelease);
            }
        }

        public void Enable()
        { 
            m_IsEnable = true;
            // Any running slide is killed so Enable and Disable tweens never both drive x;
            // OnComplete clears the reference.
            if (m_EnableTween != null && m_EnableTween.IsPlaying())
            {
                m_EnableTween.Kill();
            }
            m_EnableTween = transform.DOLocalMoveX(m_InitLocalPos.x, 0.25f).OnComplete(() => { m_EnableTween = null; });
        }

        public void Disable()
        {
            // The flag drops at once, so input is blocked while the panel slides out to local x
            // 166.
            m_IsEnable = false;
            if (m_EnableTween != null && m_EnableTween.IsPlaying())
            {
                m_EnableTween.Kill();
            }
            m_EnableTween = transform.DOLocalMoveX(166, 0.25f).OnComplete(() => { m_EnableTween = null; });
        }

        private void SetBottomArrowEnable(bool enable)
        {
            if (m_ShowArrowTween != null && m_ShowArrowTween.IsPlaying())
            {
                m_ShowArrowTween.Kill();
            }
            if (enable)
            {
                // The getter returns this captured value, so each fade runs from the alpha at call
                // time to 1 over 0.2 seconds; the killed previous fade can no longer write alpha.
                float curAlpha = m_SP_BottomArrow.alpha;
                m_ShowArrowTween =
                    DOTween.To(() => { return curAlpha; },
                        x =>
                        {
                            m_SP_BottomArrow.alpha = x;
                        }, 1, 0.2f).OnComplete(() => { m_ShowArrowTween = null; });
            }
            else
            {
                float curAlpha = m_SP_BottomArrow.alpha;
                m_ShowArrowTween =
                    DOTween.To(() => { return curAlpha; },
                        x =>
                        {
                            m_SP_BottomArrow.alpha = x;
                        }, 0, 0.2f).OnComplete(() => { m_ShowArrowTween = null; });
            }
        }
    }
}
