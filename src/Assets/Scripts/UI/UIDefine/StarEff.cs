/*
 * Flies a pooled UI effect from a start position to a target transform along a curved path, then
 * returns it to its pool. Play randomizes the speed and the place and side of a single middle
 * control point, and divides distance by speed to get the tween duration. A DOTween tween from 0
 * to 1 then drives CRSpline, which pads the three control points through BuildCRSplinePath and
 * evaluates a Catmull-Rom curve at that fraction. When the tween completes, the caller's callback
 * runs and the object goes back through poolContext; the IPoolObject members give fixed pool sizes
 * and forward parent changes to the child UIWidgets.
 */
using UnityEngine; 
using System.Collections.Generic;
using System;
using DG.Tweening;
using Game.UI;
using Game.ObjPool;

namespace Game.UI
{
    public class StarEff : MonoBehaviour, IPoolObject
    {

        #region Editor Config

        /// <summary>
        /// Base travel speed in world units per second; Play picks a value uniformly within
        /// moveSpeed ± moveSpeed_range.
        /// </summary>
        public float moveSpeed = 1f;
        [Range(0f, 0.5f)]
        public float moveSpeed_range = 0.1f;

        /// <summary>
        /// Fraction along the start-to-end line where the middle control point sits, randomized by
        /// ± betweenPercent_range and clamped at 0.
        /// </summary>
        [Range(0f, 1f)]
        public float betweenPercent = 0.5f;
        [Range(0f, 0.5f)]
        public float betweenPercent_range = 0.1f;

        /// <summary>
        /// Sideways offset of the middle control point in world units, randomized by ± height_range
        /// and clamped at 0; a result of 0 leaves all points collinear and the path straight.
        /// </summary>
        [Range(0f, 0.5f)]
        public float height = 0.1f;
        [Range(0f, 0.25f)]
        public float height_range = 0.1f;


        #endregion

        private Tween m_MoveTween;
        private UIWidget[] m_Widgets;

        private void Awake()
        {
            // Collected once, inactive children included, so ParentHasChanged can reach every
            // widget.
            m_Widgets = GetComponentsInChildren<UIWidget>(true);
        }

        public void Play(Vector3 startPos_uiworld, Transform endPos, Action onComplete = null)
        {
            // A running tween is killed first so a replay never has two tweens writing the
            // position at once.
            if (m_MoveTween != null && m_MoveTween.IsPlaying())
                m_MoveTween.Kill();

            // 速度计算  
            float speed = Mathf.Max(0.0001f, UnityEngine.Random.Range(moveSpeed - moveSpeed_range, moveSpeed + moveSpeed_range));

            // 控制点1
            float between_percent = Mathf.Max(0f, UnityEngine.Random.Range(betweenPercent - betweenPercent_range, betweenPercent + betweenPercent_range));
            float final_height = Mathf.Max(0f, UnityEngine.Random.Range(height - height_range, height + height_range));
            Vector3 betweenPos = Vector3.Lerp(startPos_uiworld, endPos.position, between_percent);
            // Rotating the start-to-end vector 90 degrees about Z gives a perpendicular in the XY
            // plane; it is normalized at use, so only final_height sets the offset length.
            Vector3 verticalDir = Quaternion.AngleAxis(90, Vector3.forward) * (endPos.position - startPos_uiworld);
            // Random.Range(0, 100) yields 0..99, so values of 50 and up flip the bulge to the
            // other side about half the time.
            verticalDir *= UnityEngine.Random.Range(0, 100) >= 50 ? -1 : 1;

            // 移动时间
            float duration = Vector3.Distance(startPos_uiworld, endPos.position) / speed;

            Vector3[] path = new Vector3[3];
            this.transform.position = startPos_uiworld;
            // The tween animates a dummy value from 0 to 1; each update rebuilds the control
            // points and reads endPos.position again, so the flight follows a moving target while
            // the middle point stays where it was first placed.
            m_MoveTween = DOTween.To(() => 0f, (x) =>
            {
                path[0] = startPos_uiworld;
                path[1] = betweenPos + verticalDir.normalized * final_height;
                path[2] = endPos.position;
                this.transform.position = CRSpline(path, x);
            }, 1f, duration);
            // The caller's callback runs before the object goes back to the pool.
            m_MoveTween.OnComplete(() =>
            {
                if (onComplete != null)
                    onComplete();
                PutBack();
                m_MoveTween = null;
            });
        }

        private void PutBack()
        {
            // Relies on poolContext having been assigned from outside; nothing in this class sets
            // it.
            poolContext.putback(this);
        }

        /// <summary>
        /// Reused buffer so CRSpline does not allocate a new list on every tween update.
        /// </summary>
        List<Vector3> m_CRSpinePathTemp = new List<Vector3>();

        /// <summary>
        /// CRSpline 算法
        /// </summary>
        public Vector3 CRSpline(Vector3[] points, float t)
        {
            m_CRSpinePathTemp.Clear();
            m_CRSpinePathTemp.AddRange(points);
            BuildCRSplinePath(ref m_CRSpinePathTemp);

            List<Vector3> path = m_CRSpinePathTemp;

            // Three points from Play become five after padding, so numSections is 2; t = 0.75
            // gives currPt 1 and u 0.5, and t = 1 is clamped to currPt 1 with u 1 so index currPt
            // + 3 stays in range.
            var numSections = path.Count - 3;
            var currPt = Mathf.Min(Mathf.FloorToInt(t * numSections), numSections - 1);
            var u = t * numSections - currPt;

            var a = path[currPt];
            var b = path[currPt + 1];
            var c = path[currPt + 2];
            var d = path[currPt + 3];

            // Catmull-Rom form that equals b at u = 0 and c at u = 1, so the curve passes through
            // each original control point.
            return .5f * (
                           (-a + 3f * b - 3f * c + d) * (u * u * u)
                           + (2f * a - 5f * b + 4f * c - d) * (u * u)
                           + (-a + c) * u
                           + 2f * b
            );
        }

        private void BuildCRSplinePath(ref List<Vector3> points)
        {
            if (points != null && points.Count >= 2)
            {
                // Equal ends are treated as a loop and padded from the other end; otherwise each
                // end is mirrored, so ends (0,0) and (1,0) get the extra point (-1,0).
                if (points[0] == points[points.Count - 1])   // 开始点与结束点相同
                {
                    points.Insert(0, points[points.Count - 2]);
                    points.Add(points[1]);
                }
                else
                {
                    points.Insert(0, points[0] + (points[0] - points[1]));
                    points.Add(points[points.Count - 1] + (points[points.Count - 1] - points[points.Count - 2]));
                }
            }
        }

        #region

        public void ParentHasChanged()
        {
            if (m_Widgets != null)
            {
                for (int i = 0; i < m_Widgets.Length; i++)
                    m_Widgets[i].ParentHasChanged();
            }
        }

        public void OnSpawn()
        {
        }

        public void OnUnspawn()
        {
        }

        /// <summary>
        /// Fixed sizing values handed to the pool through IPoolObject.
        /// </summary>
        public int PreInitCountInPool
        {
            get
            {
                return 5;
            }
        }

        public int IncreaseCountInPool
        {
            get
            {
                return 1;
            }
        }

        public int MaxCountInPool
        {

            get
            {
                return -1;
            }
        }

        public UnityEngine.GameObject AttachedGameObject
        {
            get
            {
                return gameObject;
            }
        }

        public PoolContext poolContext { get; set; }

        #endregion

    }//class_end
} //namespace_end
