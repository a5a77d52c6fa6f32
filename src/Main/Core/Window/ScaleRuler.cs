/*
 * Drives a vertical ruler that the player drags to fine-tune the cue aim. The ruler is three
 * repeating scale tiles that move with the drag. Whichever tile leaves the clip range is moved to
 * the other end, so the strip never runs out. Each drag delta is also forwarded to GameResponse
 * with the screen points. Awake wires the TouchDetector callbacks and Start measures the tile
 * spacing. Input is gated by an enable flag, set by Enable and Disable, which also slide the ruler
 * horizontally. It is also gated by a lock flag that follows the turn in AI games.
 */
using DG.Tweening;
using Game;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game.UI
{
    /// <summary>
    /// 炮台标尺控制器
    /// </summary>
    public class ScaleRuler : MonoBehaviour
    {
        #region property
        /// <summary>
        /// This is the vertical distance between adjacent tiles, measured from tiles 0 and 1 in
        /// Start. It assumes all three tiles are spaced equally.
        /// </summary>
        private float m_OffsetY;
        /// <summary>
        /// This is 90% of a tile's height. Drags larger than this are split into steps so that each
        /// step can recycle a tile that passed a bound.
        /// </summary>
        private float m_MaxMoveStep;

        private List<UIWidget> m_ScaleWidgetList = new List<UIWidget>();

        private Transform m_pos_range_top;
        private Transform m_pos_range_bottom;

        private TouchDetector m_TouchDetector;

        /// <summary>
        /// This holds the previous touch point, used to get each drag delta and sent with Notify.
        /// </summary>
        private Vector2 m_LastScreenPos;

        /// <summary>
        /// This is the running slide tween. It is killed before a new slide starts so two slides
        /// never fight over the x position.
        /// </summary>
        private Tween m_Tween;

        private bool m_IsEnable = true;

        /// <summary>
        /// This is captured in Awake so Enable can slide back to the starting x.
        /// </summary>
        private Vector3 m_InitLocalPos;

        /// <summary>
        /// This is separate from m_IsEnable. It is set only by OnStartRound and blocks input while
        /// it is not the local player's turn.
        /// </summary>
        private bool m_IsLock = false;
        #endregion

        #region mono
        void Awake()
        {
            m_ScaleWidgetList.Add(transform.Find("ruler_clip_range/bg_ruler/scale_0").GetComponent<UIWidget>());
            m_ScaleWidgetList.Add(transform.Find("ruler_clip_range/bg_ruler/scale_1").GetComponent<UIWidget>());
            m_ScaleWidgetList.Add(transform.Find("ruler_clip_range/bg_ruler/scale_2").GetComponent<UIWidget>());

            m_pos_range_top = transform.Find("ruler_clip_range/bg_ruler/pos_range_top");
            m_pos_range_bottom = transform.Find("ruler_clip_range/bg_ruler/pos_range_bottom");

            m_TouchDetector = transform.Find("ruler_clip_range/bg_ruler").GetComponent<TouchDetector>();
            m_TouchDetector.onTouchBegin = OnTouchBegin;
            m_TouchDetector.onTouchStay = OnTouchStay;
            m_TouchDetector.onTouchEnd = OnTouchEnd;

            m_InitLocalPos = transform.localPosition;
        }

        // Use this for initialization
        void Start()
        {
            // This must run after Awake has filled the list. The tiles' layout positions are read
            // here.
            m_OffsetY = Mathf.Abs(m_ScaleWidgetList[0].transform.localPosition.y - m_ScaleWidgetList[1].transform.localPosition.y);
            m_MaxMoveStep = m_ScaleWidgetList[0].height * 0.9f;

            GameResponse.Instance.OnStartRound += OnStartRound;
        }
        void OnDestroy()
        {
            // The singleton may already be gone during teardown, so unsubscribing is skipped then.
            if (GameResponse.Instance != null)
            {
                GameResponse.Instance.OnStartRound -= OnStartRound;
            }
        }

        private void OnStartRound(GameRoundInfo roundInfo)
        {
            // In other modes the lock keeps whatever value it already had.
            if (GlobalData.playMode == GameMode.PlayWithAI)
            {
                //如果轮到本地玩家回合，则开启cue操作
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
        #endregion

        #region private && public
        private void OnTouchBegin(TouchInfo touchInfo)
        {
            if (m_IsEnable == false)
                return;

            if (m_IsLock)
                return;

            m_LastScreenPos = touchInfo.currentPoint;
        }

        private void OnTouchStay(TouchInfo touchInfo)
        {
            if (m_IsEnable == false)
                return;

            if (m_IsLock)
                return;

            // A stay event with no movement is ignored, so Notify only fires on real motion.
            if (touchInfo.currentPoint != m_LastScreenPos)
            {
                // The screen-space y delta in pixels is applied directly as a local-position
                // offset.
                MoveRuler(touchInfo.currentPoint.y - m_LastScreenPos.y);

                // lockCue is true while dragging. OnTouchEnd sends the final pair with false.
                Notify(m_LastScreenPos, touchInfo.currentPoint, true);

                m_LastScreenPos = touchInfo.currentPoint;
            }
        }

        private void OnTouchEnd(TouchInfo touchInfo)
        {
            if (m_IsEnable == false)
                return;

            if (m_IsLock)
                return;

            Notify(m_LastScreenPos, touchInfo.currentPoint, false);
        }

        private void MoveRuler(float moveY)
        {
            // For example, with tiles 40 high the step is 36. A delta of -100 becomes steps of
            // -36, -36 and -28, as remainY goes 100, 64, 28, 0.
            if (Mathf.Abs(moveY) <= m_MaxMoveStep)
            {
                _DoMoveRuler(moveY);
            }
            else
            {
                float remainY = Mathf.Abs(moveY);
                int sign = Math.Sign(moveY);

                while (remainY > 0f)
                {
                    float stepY = remainY - m_MaxMoveStep <= 0f ? remainY : m_MaxMoveStep;
                    _DoMoveRuler(stepY * sign);
                    remainY -= stepY;
                }
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="moveY"></param>
        private void _DoMoveRuler(float moveY)
        {
            // Near-zero moves are skipped, which also covers a zero step.
            if (Mathf.Approximately(0, moveY))
                return;

            for (int i = 0; i < m_ScaleWidgetList.Count; ++i)
            {
                var pos = m_ScaleWidgetList[i].transform.localPosition;
                pos.y += moveY;
                m_ScaleWidgetList[i].transform.localPosition = pos;
            }

            // At most one tile is recycled per call because of the break, which is why MoveRuler
            // limits the step size. Recycling keeps the cyclic list order matching the on-screen
            // order.
            for (int i = 0; i < m_ScaleWidgetList.Count; ++i)
            {
                var pos = m_ScaleWidgetList[i].transform.localPosition;
                if (moveY < 0f)
                {
                    // When moving down, a tile whose top edge has reached the bottom bound is
                    // placed one spacing above its cyclic successor, i+1 wrapping to 0.
                    if (pos.y + m_ScaleWidgetList[i].height / 2f <= m_pos_range_bottom.localPosition.y)
                    {
                        int lastIndex = (i + 1) % m_ScaleWidgetList.Count;
                        pos.y = m_ScaleWidgetList[lastIndex].transform.localPosition.y + m_OffsetY;
                        m_ScaleWidgetList[i].transform.localPosition = pos;
                        break;
                    }
                }
                else
                {
                    // When moving up, a tile whose bottom edge has reached the top bound is placed
                    // one spacing below its cyclic predecessor, 0 wrapping to the last index.
                    if (pos.y - m_ScaleWidgetList[i].height / 2f >= m_pos_range_top.localPosition.y)
                    {
                        int lastIndex = (i - 1 >= 0) ? (i - 1) : (m_ScaleWidgetList.Count - 1);
                        pos.y = m_ScaleWidgetList[lastIndex].transform.localPosition.y - m_OffsetY;
                        m_ScaleWidgetList[i].transform.localPosition = pos;
                        break;
                    }
                }
            }
        }

        private void Notify(Vector2 lastScreenPos, Vector2 newScreenPos, bool lockCue)
        {
            GameResponse.Instance.ControllCueLookAtPrecise(lastScreenPos, newScreenPos, lockCue);
        }

        public void Enable()
        {
            m_IsEnable = true;
            // Input is re-enabled at once, before the slide finishes.
            if (m_Tween != null && m_Tween.IsPlaying())
            {
                m_Tween.Kill();
            }
            m_Tween = transform.DOLocalMoveX(m_InitLocalPos.x, 0.25f).OnComplete(() =>
            {
                m_Tween = null;
            });
        }

        public void Disable()
        {
            // Input stops at once while the ruler slides out to the fixed local x of -152.
            m_IsEnable = false;
            if (m_Tween != null && m_Tween.IsPlaying())
            {
                m_Tween.Kill();
            }
            m_Tween = transform.DOLocalMoveX(-152, 0.25f).OnComplete(() =>
            {
                m_Tween = null;
            });
        }
        #endregion
    }
}
