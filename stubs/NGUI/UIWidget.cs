// Stand-in for NGUI's UIRect and UIWidget: a rectangle of width x height around its pivot, with colour, alpha,
// depth, simple anchors, and a BoxCollider on the same object kept to the rectangle's size.
using System;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public class AnchorPoint
    {
        public Transform target;
        public float relative;
        public int absolute;
        public AnchorPoint(float relative) { this.relative = relative; }
    }

    public AnchorPoint leftAnchor = new AnchorPoint(0f);
    public AnchorPoint rightAnchor = new AnchorPoint(1f);
    public AnchorPoint bottomAnchor = new AnchorPoint(0f);
    public AnchorPoint topAnchor = new AnchorPoint(1f);

    Transform mTrans;
    GameObject mGo;

    public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }
    public GameObject cachedGameObject { get { if (mGo == null) mGo = gameObject; return mGo; } }

    public bool isAnchored { get { return leftAnchor.target != null || rightAnchor.target != null || bottomAnchor.target != null || topAnchor.target != null; } }

    public virtual Vector3[] worldCorners { get { Vector3 p = cachedTransform.position; return new Vector3[] { p, p, p, p }; } }

    /// <summary>
    /// Anchors move only when this is called; NGUI's UIRect by default also refreshes them itself
    /// every frame.
    /// </summary>
    public void UpdateAnchors() { if (isAnchored) OnAnchor(); }

    protected virtual void OnAnchor() { }

    // Edge position (in the space of `relativeTo`) of an anchor: its target's rectangle at `relative`, plus `absolute`.
    protected float AnchorEdge(AnchorPoint a, bool horizontal, Transform relativeTo)
    {
        UIRect rect = a.target.GetComponent<UIRect>();
        // A target without a UIRect counts as a single point at its position; NGUI instead takes a
        // camera target's view edges.
        Vector3[] c = rect != null ? rect.worldCorners : new Vector3[] { a.target.position, a.target.position, a.target.position, a.target.position };
        Vector3 bl = relativeTo != null ? relativeTo.InverseTransformPoint(c[0]) : c[0];
        Vector3 tr = relativeTo != null ? relativeTo.InverseTransformPoint(c[2]) : c[2];
        return horizontal ? Mathf.Lerp(bl.x, tr.x, a.relative) + a.absolute : Mathf.Lerp(bl.y, tr.y, a.relative) + a.absolute;
    }
}

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
    /// <summary>
    /// NGUI also offers BasedOnWidth and BasedOnHeight; this stub has no aspect locking at all.
    /// </summary>
    public enum AspectRatioSource { Free }

    public delegate void OnDimensionsChanged();

    public OnDimensionsChanged onChange;
    public UIDrawCall.OnRenderCallback onRender;

    public AspectRatioSource keepAspectRatio = AspectRatioSource.Free;

    protected int mWidth = 100;
    protected int mHeight = 100;
    protected int mDepth;
    protected Color mColor = Color.white;
    protected Pivot mPivot = Pivot.Center;
    UIPanel mPanel;

    public virtual int width
    {
        get { return mWidth; }
        set
        {
            value = Mathf.Max(value, minWidth);
            if (mWidth == value) return;
            mWidth = value;
            DimensionsChanged();
        }
    }

    public virtual int height
    {
        get { return mHeight; }
        set
        {
            value = Mathf.Max(value, minHeight);
            if (mHeight == value) return;
            mHeight = value;
            DimensionsChanged();
        }
    }

    public virtual int minWidth { get { return 2; } }
    public virtual int minHeight { get { return 2; } }

    public void SetDimensions(int w, int h)
    {
        if (mWidth == w && mHeight == h) return;
        mWidth = w; mHeight = h;
        DimensionsChanged();
    }

    protected void DimensionsChanged()
    {
        ResizeCollider();
        if (onChange != null) onChange();
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    // Hit-test order as NGUI orders events: panel depth first, then widget depth.
    public int raycastDepth { get { UIPanel p = panel; return (p != null ? p.depth * 1000 : 0) + mDepth; } }

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public float alpha
    {
        get { return mColor.a; }
        set { Color c = mColor; c.a = value; mColor = c; }
    }

    public Pivot pivot
    {
        get { return mPivot; }
        set
        {
            if (mPivot == value) return;
            // Keep the rectangle where it is, as NGUI does when the pivot changes.
            Vector3[] before = worldCorners;
            mPivot = value;
            Vector3[] after = worldCorners;
            Transform t = cachedTransform;
            Vector3 pos = t.position + (before[0] - after[0]);
            Vector3 local = t.parent != null ? t.parent.InverseTransformPoint(pos) : pos;
            local.x = Mathf.Round(local.x);
            local.y = Mathf.Round(local.y);
            local.z = t.localPosition.z;
            t.localPosition = local;
            ResizeCollider();
        }
    }

    public Vector2 pivotOffset { get { return NGUIMath.GetPivotOffset(mPivot); } }

    public UIPanel panel
    {
        get
        {
            if (mPanel == null || !IsChildOf(cachedTransform, mPanel.cachedTransform)) mPanel = NGUITools.FindInParents<UIPanel>(cachedGameObject);
            return mPanel;
        }
    }

    static bool IsChildOf(Transform t, Transform parent)
    {
        for (; t != null; t = t.parent) if (t == parent) return true;
        return false;
    }

    // (x0, y0, x1, y1) of the rectangle in local space.
    public virtual Vector4 drawingDimensions
    {
        get
        {
            Vector2 po = pivotOffset;
            float x0 = -po.x * mWidth, y0 = -po.y * mHeight;
            return new Vector4(x0, y0, x0 + mWidth, y0 + mHeight);
        }
    }

    // Bottom-left, top-left, top-right, bottom-right.
    public Vector3[] localCorners
    {
        get
        {
            Vector4 d = drawingDimensions;
            return new Vector3[] { new Vector3(d.x, d.y, 0f), new Vector3(d.x, d.w, 0f), new Vector3(d.z, d.w, 0f), new Vector3(d.z, d.y, 0f) };
        }
    }

    public override Vector3[] worldCorners
    {
        get
        {
            Vector3[] c = localCorners;
            Transform t = cachedTransform;
            for (int i = 0; i < 4; i++) c[i] = t.TransformPoint(c[i]);
            return c;
        }
    }

    public Bounds CalculateBounds(Transform relativeParent)
    {
        Vector3[] c = relativeParent == null ? localCorners : worldCorners;
        Vector3 p0 = relativeParent == null ? c[0] : relativeParent.InverseTransformPoint(c[0]);
        Bounds b = new Bounds(p0, Vector3.zero);
        for (int i = 1; i < 4; i++) b.Encapsulate(relativeParent == null ? c[i] : relativeParent.InverseTransformPoint(c[i]));
        return b;
    }

    /// <summary>
    /// Unlike NGUI's version, which also resets localScale to unit size while keeping its sign,
    /// this only rounds the position.
    /// </summary>
    public virtual void MakePixelPerfect()
    {
        Vector3 p = cachedTransform.localPosition;
        p.x = Mathf.Round(p.x); p.y = Mathf.Round(p.y); p.z = Mathf.Round(p.z);
        cachedTransform.localPosition = p;
    }

    public void ParentHasChanged()
    {
        mPanel = null;
    }

    // Keeps a BoxCollider on this object at the widget's size.
    public void ResizeCollider()
    {
        // The collider is resized whenever one is present; NGUI does this only when the widget's
        // autoResizeBoxCollider option is on, and it is off by default.
        BoxCollider box = GetComponent<BoxCollider>();
        if (box == null) return;
        Vector4 d = drawingDimensions;
        box.center = new Vector3((d.x + d.z) * 0.5f, (d.y + d.w) * 0.5f, box.center.z);
        box.size = new Vector3(d.z - d.x, d.w - d.y, box.size.z);
    }

    protected virtual void Awake() { }

    protected virtual void OnEnable() { mPanel = null; }

    protected virtual void Start() { ResizeCollider(); }

    protected override void OnAnchor()
    {
        Transform parent = cachedTransform.parent;
        Vector4 d = drawingDimensions;
        Vector3 lp = cachedTransform.localPosition;
        Vector3 s = cachedTransform.localScale;
        float sx = s.x != 0f ? s.x : 1f, sy = s.y != 0f ? s.y : 1f;
        float left = lp.x + d.x * sx, right = lp.x + d.z * sx, bottom = lp.y + d.y * sy, top = lp.y + d.w * sy;
        if (leftAnchor.target != null) left = AnchorEdge(leftAnchor, true, parent);
        if (rightAnchor.target != null) right = AnchorEdge(rightAnchor, true, parent);
        if (bottomAnchor.target != null) bottom = AnchorEdge(bottomAnchor, false, parent);
        if (topAnchor.target != null) top = AnchorEdge(topAnchor, false, parent);
        Vector2 po = pivotOffset;
        int w = Mathf.Max(minWidth, Mathf.RoundToInt((right - left) / sx));
        int h = Mathf.Max(minHeight, Mathf.RoundToInt((top - bottom) / sy));
        lp.x = Mathf.Lerp(left, right, po.x);
        lp.y = Mathf.Lerp(bottom, top, po.y);
        cachedTransform.localPosition = lp;
        SetDimensions(w, h);
    }
}
