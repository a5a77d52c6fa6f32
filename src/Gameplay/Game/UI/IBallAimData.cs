/*
 * Plain data holder with no behavior: three optional line segments and one optional circle, each
 * gated by a bool flag, plus a style value.
 */
using UnityEngine;

namespace Game.UI
{
    public class IBallAimData
    {
        /// <summary>
        /// When a Has flag is false, its paired fields keep their last assigned values, or zero if
        /// never set.
        /// </summary>
        public bool HasLine_SrcArm;
        public Vector3 LineStart_SrcArm;
        public Vector3 LineEnd_SrcArm;

        public bool HasLine_SrcBall;
        public Vector3 LineStart_SrcBall;
        public Vector3 LineEnd_SrcBall;

        public bool HasLine_CollideBall;
        public Vector3 LineStart_CollideBall;
        public Vector3 LineEnd_CollideBall;

        public bool HasCircle;
        public Vector3 CirclePos;
        public float CircleRadius;

        public BallAimStyle style;
    }
}
