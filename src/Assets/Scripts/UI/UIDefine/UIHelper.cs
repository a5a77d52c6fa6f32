/*
 * Static helpers for NGUI widgets. They attach drag-scroll components to colliders under a node,
 * move a panel's content while keeping its clip region in place, and switch buttons between
 * enabled and disabled looks. The methods share no state. The UIScrollView overload of
 * SetContentPos hands off to the UIPanel overload, then refreshes the scrollbars.
 */
using UnityEngine;


namespace Game.UI
{
    public static class UIHelper
    {
        /// <summary> 自动处理 DragScrollView 问题：若目标节点下有 UIDragScrollView，则自动添加到子节点的 collider 节点上 </summary>
        /// <param name="target">要处理的根节点</param>
        /// <param name="checkIfDragScrollViewExistOnOneParent">若设置为true，只有在其上游节点有 UIDragScrollView 时才会自动添加（且若上游 UIDragScrollView 被禁用，则将根节点下所有子节点的 UIDragScrollView 禁用）</param>
        public static void AddDragScrollViewIfNeed(GameObject target, bool checkIfDragScrollViewExistOnOneParent = true)
        {
            if (target != null)
            {
                // Both flags start true, so when the parent check is skipped every collider gets
                // an enabled UIDragScrollView.
                bool findUIDragScrollView = true;
                bool uiDragScrollViewEnableState = true;
                if (checkIfDragScrollViewExistOnOneParent)
                {
                    // With no UIDragScrollView found, nothing is added. If one is found but
                    // disabled, the child components are still added or kept, just switched off.
                    var upperComp = target.GetComponentInParent<UIDragScrollView>();
                    if (upperComp == null)
                    {
                        findUIDragScrollView = false;
                        uiDragScrollViewEnableState = false;
                    }
                    else if (!upperComp.enabled)
                        uiDragScrollViewEnableState = false;
                }
                if (findUIDragScrollView)
                {
                    // Passing true also collects colliders on inactive children, so they are ready
                    // once activated.
                    BoxCollider[] subColliders = target.GetComponentsInChildren<BoxCollider>(true);
                    if (subColliders != null)
                    {
                        for (int i = 0; i < subColliders.Length; i++)
                        {
                            // An existing component is reused rather than added again, so repeated
                            // calls never stack duplicates, and only its enabled flag is updated.
                            UIDragScrollView cpt = subColliders[i].gameObject.GetComponent<UIDragScrollView>();
                            if (cpt == null)
                                cpt = subColliders[i].gameObject.AddComponent<UIDragScrollView>();
                            cpt.enabled = uiDragScrollViewEnableState;
                        }
                    }
                }
            }
        }

        public static void SetContentPos(UIScrollView scrollView, Vector3 targetPos)
        {
            if (scrollView != null)
            {
                SetContentPos(scrollView.panel, targetPos);
                scrollView.UpdateScrollbars(false);
            }
        }
        public static void SetContentPos(UIPanel panel, Vector3 targetPos)
        {
            if (panel != null)
            {
                // Moving the panel and shifting clipOffset by the opposite amount keeps the clip
                // region still while the content moves. Example: position (0,0), clipOffset (0,0),
                // target (0,-100) gives offset (0,-100) and clipOffset (0,100).
                var orgPos = panel.cachedTransform.localPosition;
                panel.cachedTransform.localPosition = targetPos;
                var offset = targetPos - orgPos;
                Vector2 shiftAmount = panel.clipOffset;
                shiftAmount.x -= offset.x;
                shiftAmount.y -= offset.y;
                panel.clipOffset = shiftAmount;
            }
        }



        #region NGUIButtonSetEnable

        /// <summary>
        /// Extension method, so it can be called as button.SetButtonEnable(false).
        /// </summary>
        public static void SetButtonEnable(this UIButton button, bool enable)
        {
            // Returns early when the button is null or isEnabled already matches the request.
            if (button != null && button.isEnabled != enable)
            {
                Collider collider = button.gameObject.GetComponent<Collider>();
                if (collider != null)
                {
                    // Toggling the collider blocks or restores input. Every UIButton on the object
                    // is then set to Normal or Disabled, since several buttons can share one
                    // collider.
                    collider.enabled = enable;
                    UIButton[] buttons = button.gameObject.GetComponents<UIButton>();
                    foreach (var b in buttons)
                        b.SetState(enable ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled, true);
                }
                else
                {
                    Collider2D collider2D = button.gameObject.GetComponent<Collider2D>();
                    if (collider2D != null)
                    {
                        collider2D.enabled = enable;
                        UIButton[] buttons = button.gameObject.GetComponents<UIButton>();
                        foreach (var b in buttons)
                            b.SetState(enable ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled, true);
                    }
                    else
                    {
                        // With neither a 3D nor a 2D collider, only this button component itself
                        // is enabled or disabled.
                        button.enabled = enable;
                    }
                }
            }
        }

        #endregion
    }//class_end
}//namespace_end
