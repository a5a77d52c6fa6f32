/*
 * Computes four guide lines from a widget's corners toward the screen border. CalculateTweenLines
 * projects the corners into screen space and intersects each widget edge with two screen borders
 * through CalculateNearestIntersection. Each result is packed with a world-space anchor corner,
 * the intersection converted back to world space, the line width and the screen border that was
 * hit. LineInfo.CalculateBetterEdgePoint_world then pushes the border point outward along the
 * line, by an amount that depends on the width and the line's slope.
 */
using UnityEngine;

namespace Game.UI.Core
{
    public static partial class UIAnimationHelper
    {
        public struct LineInfo
        {
            public bool isValid;
            public Vector3 point1_widget_world;
            public Vector3 point2_edge_world;
            public float width;       //线条宽度
            /// <summary>
            /// GetEdgePointType can also give 0 when the point lies on no screen border, and in
            /// that case no offset is applied.
            /// </summary>
            public int edgeType;      //edge type = {1:上边}, {2:下边}, {3:左边}, {4:右边}

            /// <summary>
            /// 计算合适的边缘点（在world坐标系中）
            /// </summary>
            public Vector3 CalculateBetterEdgePoint_world()
            {
                var lineOffset = this.point2_edge_world - this.point1_widget_world;
                float yOffset = 0f;
                // For top and bottom borders the extra length is half the width times |dx/dy|; for
                // left and right borders it is half the width times |dy/dx|; a zero denominator
                // gives no extension. Example: top border, width 4, offset (3, 6) gives 2 × 0.5 =
                // 1, so the point moves one unit along (0.447, 0.894).
                if (edgeType == 1 || edgeType == 2) //上边和下边，根据x轴偏移计算竖直方向(y轴)偏移
                {
                    var dtX2Y = lineOffset.y == 0f ? 0f : Mathf.Abs(lineOffset.x / lineOffset.y);
                    yOffset = width / 2f * dtX2Y;
                }
                else if (edgeType == 3 || edgeType == 4) //左边和右边，根据y轴偏移计算水平方向(x轴)偏移
                {
                    var dtY2X = lineOffset.x == 0f ? 0f : Mathf.Abs(lineOffset.y / lineOffset.x);
                    yOffset = width / 2f * dtY2X;
                }

                // The shift follows the line's own direction from the widget point to the border
                // point, so the endpoint is pushed further past the border.
                var offsetDirByLine = lineOffset.normalized;
                var lineOffsetWithAssist = offsetDirByLine * yOffset;
                return this.point2_edge_world + lineOffsetWithAssist;
            }
        }

        public static LineInfo[] CalculateTweenLines(Camera uiCurrentCamera,
                                                     Vector3 bottom_left_world, Vector3 top_left_world, Vector3 top_right_world, Vector3 bottom_right_world, 
                                                     float lineWidth)
        {
            // Returns null without a camera; otherwise it always returns a four-element array,
            // with isValid marking which intersections were found.
            if (uiCurrentCamera == null) return null;

            //构建线段（把3D坐标全部转成2D屏幕坐标系进行计算）
            var a = (Vector2)uiCurrentCamera.WorldToScreenPoint(top_left_world);
            // The pairs (a,b), (c,d), (e,g) and (h,i) are the left, top, right and bottom edges of
            // the widget in screen pixels, each starting at the first corner listed.
            var b = (Vector2)uiCurrentCamera.WorldToScreenPoint(bottom_left_world);
            var c = (Vector2)uiCurrentCamera.WorldToScreenPoint(top_right_world);
            var d = (Vector2)uiCurrentCamera.WorldToScreenPoint(top_left_world);
            var e = (Vector2)uiCurrentCamera.WorldToScreenPoint(bottom_right_world);
            var g = (Vector2)uiCurrentCamera.WorldToScreenPoint(top_right_world);
            var h = (Vector2)uiCurrentCamera.WorldToScreenPoint(bottom_left_world);
            var i = (Vector2)uiCurrentCamera.WorldToScreenPoint(bottom_right_world);

            // Screen corners: c1 is bottom-left, c2 top-left, c3 top-right and c4 bottom-right, so
            // c2–c3 is the top border, c2–c1 the left, c3–c4 the right and c1–c4 the bottom.
            var c1 = new Vector2(0, 0);
            var c2 = new Vector2(0, Screen.height);
            var c3 = new Vector2(Screen.width, Screen.height);
            var c4 = new Vector2(Screen.width, 0);

            //构建线框的4条边缘线段并求出有效交点
            //【左边缘】
            Vector2 left_intersection;
            // Each widget edge is tested against two screen borders: the left edge against top and
            // left, the top edge against top and right, the right edge against right and bottom,
            // and the bottom edge against bottom and left. The edge's first endpoint is passed as
            // the last argument.
            var left_intersection_isValid = CalculateNearestIntersection(a, b, c2, c3, c2, c1, out left_intersection, a);

            //【上边缘】
            Vector2 top_intersection;
            var top_intersection_isValid = CalculateNearestIntersection(c, d, c2, c3, c3, c4, out top_intersection, c);

            //【右边缘】
            Vector2 right_intersection;
            var right_intersection_isValid = CalculateNearestIntersection(e, g, c3, c4, c1, c4, out right_intersection, e);

            //【下边缘】
            Vector2 bottom_intersection;
            var bottom_intersection_isValid = CalculateNearestIntersection(h, i, c1, c4, c1, c2, out bottom_intersection, h);

            //整理线条信息
            var lineInfos = new LineInfo[4];
            // Lines are anchored at the widget corners bottom-left, top-left, top-right and
            // bottom-right in that order. Each screen intersection is projected back with
            // ScreenToWorldPoint whether or not isValid is set.
            lineInfos[0].isValid = left_intersection_isValid;
            lineInfos[0].point1_widget_world = bottom_left_world;
            lineInfos[0].point2_edge_world = uiCurrentCamera.ScreenToWorldPoint(left_intersection);
            lineInfos[0].width = lineWidth;
            lineInfos[0].edgeType = GetEdgePointType(left_intersection);

            lineInfos[1].isValid = top_intersection_isValid;
            lineInfos[1].point1_widget_world = top_left_world;
            lineInfos[1].point2_edge_world = uiCurrentCamera.ScreenToWorldPoint(top_intersection);
            lineInfos[1].width = lineWidth;
            lineInfos[1].edgeType = GetEdgePointType(top_intersection);

            lineInfos[2].isValid = right_intersection_isValid;
            lineInfos[2].point1_widget_world = top_right_world;
            lineInfos[2].point2_edge_world = uiCurrentCamera.ScreenToWorldPoint(right_intersection);
            lineInfos[2].width = lineWidth;
            lineInfos[2].edgeType = GetEdgePointType(right_intersection);

            lineInfos[3].isValid = bottom_intersection_isValid;
            lineInfos[3].point1_widget_world = bottom_right_world;
            lineInfos[3].point2_edge_world = uiCurrentCamera.ScreenToWorldPoint(bottom_intersection);
            lineInfos[3].width = lineWidth;
            lineInfos[3].edgeType = GetEdgePointType(bottom_intersection);

            return lineInfos;
        }

        /// <summary>
        /// 取得边缘点类型
        /// </summary>
        static private int GetEdgePointType(Vector2 screenEdgePoint)
        {
            // Coordinates are rounded to whole pixels and checked in the order left, right,
            // bottom, top, so a corner such as (0, 0) counts as left (3). Example: on a 1920×1080
            // screen, (1919.6, 500) rounds to x = 1920 and gives 4; a point on no border gives 0.
            var pointX = Mathf.RoundToInt(screenEdgePoint.x);
            var pointY = Mathf.RoundToInt(screenEdgePoint.y);

            var edgeType = 0;

            if (pointX == 0) //左边
            {
                edgeType = 3;
            }
            else if (pointX == Screen.width) //右边
            {
                edgeType = 4;
            }
            else if (pointY == 0) //下边
            {
                edgeType = 2;
            }
            else if (pointY == Screen.height) //上边
            {
                edgeType = 1;
            }

            return edgeType;
        }
    }
}
