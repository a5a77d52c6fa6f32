// Stand-in for NGUI's UIScrollView: moves its panel (transform and clipOffset together, so the view stays put)
// when UIDragScrollView children are dragged, keeps momentum after release, and springs the content back
// inside the clip region.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    /// <summary>
    /// NGUI's enum also has Unrestricted and Custom, which can move along both axes; here only one
    /// axis is ever free, and the canMove properties follow that.
    /// </summary>
    public enum Movement { Horizontal, Vertical }

    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;
    public float momentumAmount = 35f;
    public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;

    public OnDragNotification onDragFinished;

    Transform mTrans;
    UIPanel mPanel;
    Vector3 mMomentum = Vector3.zero;
    bool mPressed;
    bool mDragStarted;
    bool mMoving;

    public UIPanel panel { get { if (mPanel == null) mPanel = GetComponent<UIPanel>(); return mPanel; } }
    Transform trans { get { if (mTrans == null) mTrans = transform; return mTrans; } }

    public Vector3 currentMomentum { get { return mMomentum; } set { mMomentum = value; } }

    public bool canMoveHorizontally { get { return movement == Movement.Horizontal; } }
    public bool canMoveVertically { get { return movement == Movement.Vertical; } }

    // Content bounds in the scroll view's local space.
    public Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(trans, trans); } }

    void Awake()
    {
        mTrans = transform;
        mPanel = GetComponent<UIPanel>();
    }

    public void DisableSpring()
    {
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null) sp.enabled = false;
    }

    /// <summary>
    /// This is an empty body in this stub, so nothing updates scroll bars; NGUI's version sets the
    /// attached horizontal and vertical scroll bars to match the content position.
    /// </summary>
    public virtual void UpdateScrollbars(bool recalculateBounds) { }

    public void ResetPosition()
    {
        if (!NGUITools.GetActive(this)) return;
        Vector2 pv = NGUIMath.GetPivotOffset(contentPivot);
        SetDragAmount(pv.x, 1f - pv.y, false);
    }

    // Scrolls so that the view shows the content at (x, y): 0,0 = left/top edge, 1,1 = right/bottom edge.
    public virtual void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        UIPanel p = panel;
        if (p == null) return;
        DisableSpring();
        Bounds b = bounds;
        if (b.min.x == b.max.x || b.min.y == b.max.y) return;
        Vector4 clip = p.finalClipRegion;
        float hx = clip.z * 0.5f, hy = clip.w * 0.5f;
        float cx = Mathf.Lerp(b.min.x + hx, b.max.x - hx, x);
        float cy = Mathf.Lerp(b.max.y - hy, b.min.y + hy, y);
        if (b.size.x <= clip.z) cx = Mathf.Lerp(b.min.x + hx, b.max.x - hx, 0f);
        if (b.size.y <= clip.w) cy = b.max.y - hy;
        Vector3 shift = Vector3.zero;
        if (canMoveHorizontally) shift.x = cx - clip.x;
        if (canMoveVertically) shift.y = cy - clip.y;
        MoveRelative(-shift);
    }

    // Moves the content by `relative` (parent space of the panel) while keeping the clip region fixed on screen.
    public virtual void MoveRelative(Vector3 relative)
    {
        trans.localPosition += relative;
        Vector2 co = panel.clipOffset;
        co.x -= relative.x;
        co.y -= relative.y;
        panel.clipOffset = co;
        UpdateScrollbars(false);
    }

    // How far the content must move to lie within the view (per axis, along the allowed directions).
    public Vector3 CalculateConstrainOffset()
    {
        UIPanel p = panel;
        Bounds b = bounds;
        Vector4 clip = p.finalClipRegion;
        Vector2 vMin = new Vector2(clip.x - clip.z * 0.5f, clip.y - clip.w * 0.5f);
        Vector2 vMax = new Vector2(clip.x + clip.z * 0.5f, clip.y + clip.w * 0.5f);
        if (p.clipping == UIDrawCall.Clipping.SoftClip) { vMin += p.clipSoftness; vMax -= p.clipSoftness; }
        Vector3 offset = Vector3.zero;
        offset.x = Constrain(b.min.x, b.max.x, vMin.x, vMax.x, true);
        offset.y = Constrain(b.min.y, b.max.y, vMin.y, vMax.y, false);
        return offset;
    }

    static float Constrain(float cMin, float cMax, float vMin, float vMax, bool lowSide)
    {
        if (cMax - cMin <= vMax - vMin) return lowSide ? vMin - cMin : vMax - cMax;
        if (cMin > vMin) return vMin - cMin;
        if (cMax < vMax) return vMax - cMax;
        return 0f;
    }

    public bool RestrictWithinBounds(bool instant) { return RestrictWithinBounds(instant, true, true); }

    public bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical)
    {
        if (panel == null) return false;
        Bounds b = bounds;
        if (b.size == Vector3.zero) return false;
        Vector3 constraint = CalculateConstrainOffset();
        if (!horizontal || !canMoveHorizontally) constraint.x = 0f;
        if (!vertical || !canMoveVertically) constraint.y = 0f;
        constraint.z = 0f;
        if (constraint.sqrMagnitude <= 0.1f) return false;
        if (!instant)
        {
            SpringPanel.Begin(panel.gameObject, trans.localPosition + constraint, 8f);
        }
        else
        {
            MoveRelative(constraint);
            mMomentum = Vector3.zero;
        }
        return true;
    }

    public void Press(bool pressed)
    {
        if (!enabled || !NGUITools.GetActive(gameObject)) return;
        if (pressed)
        {
            mMomentum = Vector3.zero;
            mPressed = true;
            mDragStarted = false;
            DisableSpring();
        }
        else if (mPressed)
        {
            mPressed = false;
            if (panel != null && panel.clipping != UIDrawCall.Clipping.None)
                RestrictWithinBounds(false, canMoveHorizontally, canMoveVertically);
            if (mDragStarted)
            {
                mDragStarted = false;
                if (onDragFinished != null) onDragFinished();
            }
        }
    }

    // A drag of `screenDelta` pixels reported by UICamera.
    public void Drag(Vector2 screenDelta)
    {
        if (!enabled || !mPressed || !NGUITools.GetActive(gameObject)) return;
        Camera cam = UICamera.currentCamera;
        if (cam == null) return;
        mDragStarted = true;
        Vector2 now = UICamera.lastEventPosition;
        Vector3 w1 = cam.ScreenToWorldPoint(new Vector3(now.x, now.y, 0f));
        Vector3 w0 = cam.ScreenToWorldPoint(new Vector3(now.x - screenDelta.x, now.y - screenDelta.y, 0f));
        Transform parent = trans.parent;
        Vector3 offset = parent != null ? parent.InverseTransformPoint(w1) - parent.InverseTransformPoint(w0) : w1 - w0;
        offset.z = 0f;
        if (movement == Movement.Horizontal) offset.y = 0f;
        else offset.x = 0f;

        mMomentum = Vector3.Lerp(mMomentum, mMomentum + offset * (0.01f * momentumAmount), 0.67f);
        // Past the edge the content follows the finger at half speed.
        Vector3 c = CalculateConstrainOffset();
        if ((c.x != 0f && Mathf.Sign(c.x) != Mathf.Sign(offset.x)) || (c.y != 0f && Mathf.Sign(c.y) != Mathf.Sign(offset.y))) offset *= 0.5f;
        MoveRelative(offset);
    }

    void LateUpdate()
    {
        float delta = Time.unscaledDeltaTime;
        if (delta <= 0f) return;
        if (!mPressed && mMomentum.sqrMagnitude > 0.0001f)
        {
            mMoving = true;
            float k = Mathf.Exp(-9f * delta);
            // Distance covered while the momentum decays over this frame.
            Vector3 step = mMomentum * ((1f - k) / 9f) * 6f;
            mMomentum *= k;
            MoveRelative(step);
            if (panel.clipping != UIDrawCall.Clipping.None)
            {
                Vector3 c = CalculateConstrainOffset();
                if ((canMoveHorizontally && c.x != 0f) || (canMoveVertically && c.y != 0f))
                {
                    mMomentum = Vector3.zero;
                    RestrictWithinBounds(false);
                }
            }
        }
        else if (mPressed)
        {
            mMomentum *= Mathf.Exp(-9f * delta);
        }
        else if (mMoving)
        {
            mMoving = false;
            mMomentum = Vector3.zero;
        }
    }
}
