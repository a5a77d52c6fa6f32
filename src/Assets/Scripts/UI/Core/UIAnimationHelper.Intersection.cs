/*
 * Finds where a ray that starts at b and passes through a first crosses one of two edge segments,
 * using 2D cross products. CalculateNearestIntersection tests each edge with
 * RaySegmentIntersection and keeps the hit with the smaller ray parameter. When neither edge is
 * hit, it returns the fallback point it was given.
 */
using UnityEngine;

namespace Game.UI.Core
{
    public static partial class UIAnimationHelper
    {
        /// <summary>
        /// 从 b 出发、经过 a 的射线，与两条边缘线段 (e1a,e1b)、(e2a,e2b) 求交点，取离 b 最近的有效交点。
        /// 没有有效交点时 intersection = fallback 并返回 false
        /// </summary>
        static bool CalculateNearestIntersection(Vector2 a, Vector2 b,
                                                 Vector2 edge1_a, Vector2 edge1_b,
                                                 Vector2 edge2_a, Vector2 edge2_b,
                                                 out Vector2 intersection, Vector2 fallback)
        {
            float t1, t2;
            Vector2 p1, p2;
            bool valid1 = RaySegmentIntersection(b, a - b, edge1_a, edge1_b, out p1, out t1);
            bool valid2 = RaySegmentIntersection(b, a - b, edge2_a, edge2_b, out p2, out t2);

            if (valid1 && valid2)
            {
                // Both rays share the direction a - b, so a smaller t means a hit closer to b. On
                // a tie, edge 1 wins.
                intersection = t1 <= t2 ? p1 : p2;
                return true;
            }
            if (valid1)
            {
                intersection = p1;
                return true;
            }
            if (valid2)
            {
                intersection = p2;
                return true;
            }
            intersection = fallback;
            return false;
        }

        /// <summary>
        /// 射线 origin + t * dir (t >= 0) 与线段 (segA, segB) 的交点
        /// </summary>
        static bool RaySegmentIntersection(Vector2 origin, Vector2 dir, Vector2 segA, Vector2 segB, out Vector2 point, out float t)
        {
            point = Vector2.zero;
            t = 0f;

            // When a equals b, the direction is zero and nothing can be hit.
            if (dir.sqrMagnitude < 1e-8f)
                return false;

            Vector2 seg = segB - segA;
            float denominator = Cross(dir, seg);
            if (Mathf.Abs(denominator) < 1e-6f)
                return false; // 平行（或共线）

            Vector2 diff = segA - origin;
            // These lines solve origin + t·dir = segA + s·seg. For example, origin (0,0), dir
            // (1,0) and a segment from (2,-1) to (2,1) give a denominator of 2, t = 4/2 = 2 and s
            // = 2/2... more exactly s = 1/2 = 0.5, so the hit is at (2,0).
            float rayT = Cross(diff, seg) / denominator;
            float segS = Cross(diff, dir) / denominator;

            // The tolerance lets hits just past either end of the segment count, but it does not
            // apply to t, so points behind the origin are always rejected.
            const float epsilon = 1e-4f;
            if (rayT < 0f || segS < -epsilon || segS > 1f + epsilon)
                return false;

            t = rayT;
            point = origin + dir * rayT;
            return true;
        }

        static float Cross(Vector2 lhs, Vector2 rhs)
        {
            return lhs.x * rhs.y - lhs.y * rhs.x;
        }
    }
}
