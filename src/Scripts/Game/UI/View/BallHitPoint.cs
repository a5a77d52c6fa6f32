/*
 * Lets the player pick a hit point on a ball by pressing or dragging on it, and mirrors that point
 * on a small marker button. Press and drag move the point widget to the touch, ConstraintHitPoint
 * keeps it inside the ball, and CalculateHitPoint turns its local position into a value in [-1,1]
 * on each axis, places the marker and sends the value to GameResponse. Hide and the reset message
 * send the point with the cue unlocked.
 */
using Game.MsgEvent;
using UnityEngine;

namespace Game.UI
{
    public class BallHitPoint : MonoBehaviour
    {
        private UIWidget m_BallContainer;
        private UIWidget m_Ball;
        private UIWidget m_HitPoint;
        private float m_BallRadius;
        private Vector2 m_NormalizeHitPoint;

        private UIWidget m_Btn_Ball;
        private UIWidget m_Btn_HitPoint;

        /// <summary>
        /// 允许关闭
        /// </summary>
        [HideInInspector]
        public bool canClose = true;

        void Awake()
        {
            m_BallContainer = transform.Find("ball_container").GetComponent<UIWidget>();
            m_Ball = transform.Find("ball_container/ball").GetComponent<UIWidget>();
            // Half the ball widget's width is both the clamp radius and the divisor that
            // normalises the point; a width of 200 gives 100.
            m_BallRadius = m_Ball.width / 2f;
            UIEventListener.Get(m_BallContainer.gameObject).onPress = OnPressBall;
            UIEventListener.Get(m_BallContainer.gameObject).onDrag = OnDragOnBall;

            m_HitPoint = transform.Find("ball_container/ball/point").GetComponent<UIWidget>();

            UIEventListener.Get(transform.Find("bg_mask_BallHitPoint").gameObject).onClick = OnClickBgMask;
            m_Btn_Ball = transform.parent.Find("Anchor_TopRight/bg_btn_BallHitPoint/btn_BallHitPoint").
                GetComponent<UIWidget>();
            m_Btn_HitPoint = transform.parent.Find("Anchor_TopRight/bg_btn_BallHitPoint/btn_BallHitPoint/red_point").
                GetComponent<UIWidget>();
            // Paired with the RemoveListener in OnDestroy, so the message center keeps no handler
            // for a destroyed object.
            Singleton<MessageCenter>.Instance.AddListener("ResetBallHitPoint", OnResetBallHitPointMsg);
        }

        void OnDestroy()
        {
            Singleton<MessageCenter>.Instance.RemoveListener("ResetBallHitPoint", OnResetBallHitPointMsg);
        }

        void OnPressBall(GameObject go, bool isPress)
        {
            if (isPress)
            {
                // The touch lands in world space, while the clamp and the normalising below work
                // on the point's local position under the ball.
                m_HitPoint.transform.position = UICamera.lastWorldPosition;
                ConstraintHitPoint();
                CalculateHitPoint();
            }
        }

        void OnDragOnBall(GameObject go, Vector2 delta)
        {
            m_HitPoint.transform.position = UICamera.lastWorldPosition;
            ConstraintHitPoint();
            CalculateHitPoint();
        }

        void ConstraintHitPoint()
        {
            var localPos = m_HitPoint.transform.localPosition;
            float dis = Vector3.Distance(localPos, Vector3.zero);
            // A point past the rim is pulled back along the same direction onto it: with radius
            // 100, local (120,160) is 200 away and becomes (60,80).
            if (dis > m_BallRadius)
            {
                localPos = Vector3.zero + (localPos - Vector3.zero).normalized * m_BallRadius;
            }
            m_HitPoint.transform.localPosition = localPos;
        }

        void CalculateHitPoint()
        {
            // Dividing by the radius maps the clamped point into [-1,1]; (60,80) with radius 100
            // gives (0.6,0.8).
            m_NormalizeHitPoint.x = m_HitPoint.transform.localPosition.x / m_BallRadius;
            m_NormalizeHitPoint.y = m_HitPoint.transform.localPosition.y / m_BallRadius;
            var halfWidth = m_Btn_Ball.width / 2.0f;
            // The marker takes the same relative spot on the button: a 40-wide button gives a half
            // width of 20 and puts (0.6,0.8) at (12,16).
            m_Btn_HitPoint.transform.localPosition = m_NormalizeHitPoint * halfWidth;
            Notify();
        }

        void OnClickBgMask(GameObject go)
        {
            if (canClose)
            {
                Hide();
                GuideHelper.NotifyGuide(GuideNotifyType.Message, "BallHitPoint_close");
            }
        }

        void Notify(bool lockCue = true)
        {
            GameResponse.Instance.ControllBallPivot(m_NormalizeHitPoint.x, m_NormalizeHitPoint.y, lockCue);
        }

        public Vector2 GetNormalizeHitPoint()
        {
            return m_NormalizeHitPoint;
        }

        public void Show()
        {
            gameObject.SetActive(true);
            CalculateHitPoint();
            GuideHelper.NotifyGuide(GuideNotifyType.Message, "BallHitPoint_show");
        }

        public void Hide()
        {
            gameObject.SetActive(false);
            // Closing sends the current point with lockCue false, while press and drag send true.
            Notify(false);
        }

        void OnResetBallHitPointMsg(MessageEvent msg)
        {
            m_HitPoint.transform.localPosition = Vector3.zero;
            // CalculateHitPoint already notifies with lockCue true, so this call makes the last
            // message for the centred point carry false.
            CalculateHitPoint();
            Notify(false);
        }
    }
}
