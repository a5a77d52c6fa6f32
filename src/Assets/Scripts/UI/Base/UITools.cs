/*
 * Attaches UI objects under a parent and adjusts NGUI panel depths and layers.
 * AddBgColliderToTarget builds a full-screen mask by creating a child through AddChildToTarget,
 * which resets the child's transform and copies the parent's layer through the recursive SetLayer.
 * It then gives that child a widget and a BoxCollider of the same size. The two depth helpers read
 * every UIPanel under a target: one reports the largest depth, and the other shifts all of them by
 * a single offset.
 */
using UnityEngine;

namespace Game.UI.Core
{
    /// <summary>
    /// UI节点操作工具
    /// </summary>
    public static class UITools
    {
        /// <summary>
        /// 把child挂到target下（resetTransform：重置本地坐标；changeLayer：使用target的层）
        /// </summary>
        public static void AddChildToTarget(Transform target, Transform child, bool resetTransform, bool changeLayer)
        {
            // With worldPositionStays false, the child's local position, rotation and scale stay
            // as they were and are now read relative to the new parent, rather than being adjusted
            // to keep its old world pose.
            child.SetParent(target, false);
            if (resetTransform)
            {
                child.localPosition = Vector3.zero;
                child.localRotation = Quaternion.identity;
                child.localScale = Vector3.one;
            }
            // A null target still detaches the child to the scene root, but the layer step is
            // skipped because there is no parent layer to copy.
            if (changeLayer && target != null)
            {
                SetLayer(child, target.gameObject.layer);
            }
        }

        /// <summary>
        /// 取得target下所有UIPanel的最大深度
        /// </summary>
        public static int GetTargetMaxPanelDepth(GameObject target, bool includeInactive)
        {
            // Because the maximum starts at 0, a target with no panels, or with only negative
            // depths, reports 0.
            int maxDepth = 0;
            var panels = target.GetComponentsInChildren<UIPanel>(includeInactive);
            for (int i = 0; i < panels.Length; ++i)
            {
                maxDepth = Mathf.Max(maxDepth, panels[i].depth);
            }
            return maxDepth;
        }

        /// <summary>
        /// 整体调整target下所有UIPanel的深度，使最小的深度等于depth（保持相对顺序）
        /// </summary>
        public static void SetTargetMinPanelDepth(GameObject target, int depth)
        {
            // Inactive panels are included here, so hidden parts move together with visible ones.
            var panels = target.GetComponentsInChildren<UIPanel>(true);
            if (panels.Length == 0)
                return;

            int minDepth = int.MaxValue;
            for (int i = 0; i < panels.Length; ++i)
            {
                minDepth = Mathf.Min(minDepth, panels[i].depth);
            }
            for (int i = 0; i < panels.Length; ++i)
            {
                // Every panel gets the same offset, so the gaps between depths are kept. For
                // example, depths 5, 7 and 12 with depth 2 give an offset of -3, and the panels
                // end at 2, 4 and 9.
                panels[i].depth += depth - minDepth;
            }
        }

        /// <summary>
        /// 为target添加一个全屏的背景遮罩（带碰撞器，挡住下层界面的点击）
        /// </summary>
        public static GameObject AddBgColliderToTarget(GameObject target, UIAtlas atlas, string spriteName, bool isTransparent, out bool addSucc, float alpha)
        {
            addSucc = false;
            if (target == null)
                return null;

            var bgObj = new GameObject("BgMask");
            AddChildToTarget(target.transform, bgObj.transform, true, true);

            UIWidget widget;
            // A sprite is used only when an atlas is given and the mask is not transparent.
            // Otherwise a bare UIWidget only marks out the area.
            if (atlas != null && !isTransparent)
            {
                var sprite = bgObj.AddComponent<UISprite>();
                sprite.atlas = atlas;
                sprite.spriteName = spriteName;
                widget = sprite;
            }
            else
            {
                widget = bgObj.AddComponent<UIWidget>();
            }
            // A depth of -100 places the mask under widgets of ordinary depth in the same panel,
            // and the 4000 by 4000 size is meant to cover the whole screen.
            widget.depth = -100;
            widget.width = 4000;
            widget.height = 4000;
            // When isTransparent is set, the alpha argument is ignored and the mask is nearly
            // invisible black.
            widget.color = new Color(0f, 0f, 0f, isTransparent ? 0.01f : alpha);

            var box = bgObj.AddComponent<BoxCollider>();
            // The collider takes the widget's size with zero thickness, so it catches clicks
            // across the whole mask.
            box.size = new Vector3(widget.width, widget.height, 0f);

            addSucc = true;
            return bgObj;
        }

        public static void SetLayer(Transform target, string layerName)
        {
            SetLayer(target, LayerMask.NameToLayer(layerName));
        }

        /// <summary>
        /// Walks the whole hierarchy depth-first and sets the same layer on every descendant.
        /// </summary>
        private static void SetLayer(Transform target, int layer)
        {
            target.gameObject.layer = layer;
            for (int i = 0; i < target.childCount; ++i)
            {
                SetLayer(target.GetChild(i), layer);
            }
        }
    }
}
