/*
 * Holds one touch sample's current and previous positions, plus its first-point and moved flags.
 */
using UnityEngine;

namespace Game
{
    /// <summary>
    /// 触摸信息
    /// </summary>
    public struct TouchInfo
    {
        public Vector2 currentPoint;
        public Vector2 previousPoint;
        public bool isFirstPoint;
        public bool isMoved;
    }
}
