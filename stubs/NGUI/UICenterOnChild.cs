// Stand-in for NGUI's UICenterOnChild: springs the scroll view so that the active child nearest to the
// view's centre ends up centred, and reports it through onCenter.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnCenterCallback(GameObject centeredObject);

    public float springStrength = 8f;
    public OnCenterCallback onCenter;

    UIScrollView mScrollView;
    GameObject mCenteredObject;

    /// <summary>
    /// Recentering happens only on Start or an explicit call; NGUI's UICenterOnChild also hooks the
    /// scroll view's drag-finished event and recenters after each drag.
    /// </summary>
    void Start() { Recenter(); }

    public void Recenter()
    {
        if (mScrollView == null) mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (mScrollView == null || mScrollView.panel == null) return;
        UIPanel panel = mScrollView.panel;
        Vector3[] corners = panel.worldCorners;
        Vector3 center = (corners[0] + corners[2]) * 0.5f;

        Transform trans = transform;
        Transform closest = null;
        float min = float.MaxValue;
        for (int i = 0; i < trans.childCount; i++)
        {
            Transform t = trans.GetChild(i);
            if (!t.gameObject.activeInHierarchy) continue;
            float d = (t.position - center).sqrMagnitude;
            if (d < min) { min = d; closest = t; }
        }
        CenterOn(closest, center);
    }

    void CenterOn(Transform target, Vector3 panelCenter)
    {
        if (target == null) return;
        UIPanel panel = mScrollView.panel;
        Transform panelTrans = panel.cachedTransform;
        Transform space = panelTrans.parent;
        Vector3 offset = space != null ? space.InverseTransformPoint(target.position) - space.InverseTransformPoint(panelCenter) : target.position - panelCenter;
        if (!mScrollView.canMoveHorizontally) offset.x = 0f;
        if (!mScrollView.canMoveVertically) offset.y = 0f;
        offset.z = 0f;
        mScrollView.currentMomentum = Vector3.zero;
        mCenteredObject = target.gameObject;
        SpringPanel.Begin(panel.cachedGameObject, panelTrans.localPosition - offset, springStrength);
        if (onCenter != null) onCenter(mCenteredObject);
    }
}
