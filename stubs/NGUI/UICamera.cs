// Stand-in for NGUI's UICamera: on the UI camera, turns Input touches into NGUI events. A touch that begins
// on a UI collider (topmost by widget depth) sends that object OnPress(true), then OnDragStart/OnDrag(delta)/OnDragEnd
// while it moves, OnPress(false) when released, and OnClick when released on the same object without dragging.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public static List<UICamera> list = new List<UICamera>();

    public static Vector3 lastWorldPosition = Vector3.zero;
    public static Vector2 lastEventPosition = Vector2.zero;
    public static GameObject hoveredObject;

    static Camera sCurrentCamera;

    // The camera of the event being handled; outside events the first UI camera.
    public static Camera currentCamera
    {
        get
        {
            if (sCurrentCamera != null) return sCurrentCamera;
            foreach (UICamera uc in list) if (uc != null && uc.cachedCamera != null) return uc.cachedCamera;
            return null;
        }
        set { sCurrentCamera = value; }
    }

    public float touchDragThreshold = 40f;
    public float touchClickThreshold = 40f;

    class TouchState
    {
        public GameObject pressed;
        public Vector2 pos;
        public Vector2 totalDelta;
        public bool dragStarted;
        public bool clickable = true;
    }

    readonly Dictionary<int, TouchState> mTouches = new Dictionary<int, TouchState>();
    Camera mCam;

    public Camera cachedCamera { get { if (mCam == null) mCam = GetComponent<Camera>(); return mCam; } }

    public static UICamera eventHandler
    {
        get
        {
            foreach (UICamera uc in list) if (uc != null && uc.enabled && uc.gameObject.activeInHierarchy) return uc;
            return null;
        }
    }

    void Awake() { if (!list.Contains(this)) list.Add(this); }
    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); mTouches.Clear(); if (sCurrentCamera == mCam) sCurrentCamera = null; }
    void OnDestroy() { list.Remove(this); if (sCurrentCamera == mCam) sCurrentCamera = null; }

    void Update()
    {
        if (eventHandler != this) return;
        // Only touches from Input are handled; NGUI's UICamera also turns mouse, keyboard and
        // controller input into events.
        int count = Input.touchCount;
        for (int i = 0; i < count; i++) ProcessTouch(Input.GetTouch(i));
    }

    void ProcessTouch(Touch touch)
    {
        int id = touch.fingerId;
        Vector2 pos = touch.position;
        lastEventPosition = pos;
        TouchState ts;
        mTouches.TryGetValue(id, out ts);

        if (touch.phase == TouchPhase.Began || ts == null)
        {
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) { if (ts == null) return; }
            else
            {
                Vector3 wp;
                Camera cam;
                ts = new TouchState { pos = pos };
                ts.pressed = HitTest(pos, out wp, out cam);
                mTouches[id] = ts;
                hoveredObject = ts.pressed;
                if (ts.pressed != null)
                {
                    currentCamera = cam;
                    lastWorldPosition = wp;
                    Notify(ts.pressed, "OnPress", true);
                }
                return;
            }
        }

        Vector2 delta = pos - ts.pos;
        if (delta.sqrMagnitude > 0f)
        {
            ts.pos = pos;
            ts.totalDelta += delta;
            if (ts.clickable && ts.totalDelta.sqrMagnitude > touchClickThreshold * touchClickThreshold) ts.clickable = false;
            if (ts.pressed != null)
            {
                lastWorldPosition = PointOnPlane(pos, ts.pressed.transform);
                if (!ts.dragStarted)
                {
                    if (ts.totalDelta.sqrMagnitude > touchDragThreshold * touchDragThreshold)
                    {
                        ts.dragStarted = true;
                        Notify(ts.pressed, "OnDragStart", null);
                        Notify(ts.pressed, "OnDrag", ts.totalDelta);
                    }
                }
                else Notify(ts.pressed, "OnDrag", delta);
            }
        }

        if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
        {
            mTouches.Remove(id);
            GameObject pressed = ts.pressed;
            if (pressed == null) return;
            if (ts.dragStarted) Notify(pressed, "OnDragEnd", null);
            // No OnSelect, OnDrop, OnHover or OnDoubleClick is sent; NGUI's UICamera sends these
            // as well around press and release.
            Notify(pressed, "OnPress", false);
            if (touch.phase == TouchPhase.Ended && ts.clickable)
            {
                Vector3 wp;
                Camera cam;
                if (HitTest(pos, out wp, out cam) == pressed) Notify(pressed, "OnClick", null);
            }
            if (hoveredObject == pressed) hoveredObject = null;
        }
    }

    static void Notify(GameObject go, string funcName, object arg)
    {
        if (go == null || !go.activeInHierarchy) return;
        UIButton button = go.GetComponent<UIButton>();
        // Events to a UIButton that is not enabled are dropped here; NGUI's Notify sends to any
        // active object without checking for a button.
        if (button != null && !button.isEnabled) return;
        if (arg == null) go.SendMessage(funcName, SendMessageOptions.DontRequireReceiver);
        else go.SendMessage(funcName, arg, SendMessageOptions.DontRequireReceiver);
    }

    // True when the screen point lies on a UI collider; sets hoveredObject and lastWorldPosition.
    public static bool Raycast(Vector3 inPos)
    {
        Vector3 wp;
        Camera cam;
        hoveredObject = HitTest(new Vector2(inPos.x, inPos.y), out wp, out cam);
        if (hoveredObject == null) return false;
        lastWorldPosition = wp;
        return true;
    }

    // World point under a screen position, on the plane of `t` (its local z = 0).
    static Vector3 PointOnPlane(Vector2 screenPos, Transform t)
    {
        Camera cam = currentCamera;
        if (cam == null) return Vector3.zero;
        Vector3 lp;
        float dist;
        if (!LocalHit(cam, screenPos, t, 0f, out lp, out dist)) return cam.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y, 0f));
        return t.TransformPoint(lp);
    }

    static bool LocalHit(Camera cam, Vector2 screenPos, Transform t, float planeZ, out Vector3 local, out float dist)
    {
        Ray ray = cam.ScreenPointToRay(new Vector3(screenPos.x, screenPos.y, 0f));
        Vector3 o = t.InverseTransformPoint(ray.origin);
        Vector3 d = t.InverseTransformPoint(ray.origin + ray.direction) - o;
        local = Vector3.zero;
        dist = 0f;
        if (Mathf.Abs(d.z) < 1e-9f) return false;
        float k = (planeZ - o.z) / d.z;
        if (k < 0f) return false;
        local = o + d * k;
        dist = (t.TransformPoint(local) - ray.origin).magnitude;
        return true;
    }

    static int RaycastDepth(GameObject go)
    {
        UIWidget w = go.GetComponent<UIWidget>();
        if (w != null) return w.raycastDepth;
        UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>();
        if (widgets.Length > 0)
        {
            int d = int.MaxValue;
            foreach (UIWidget cw in widgets) if (cw.enabled) d = Mathf.Min(d, cw.raycastDepth);
            if (d != int.MaxValue) return d;
        }
        UIPanel p = NGUITools.FindInParents<UIPanel>(go);
        return p != null ? p.depth * 1000 : 0;
    }

    static bool InsideClipping(Transform t, Vector3 worldPos)
    {
        for (; t != null; t = t.parent)
        {
            UIPanel p = t.GetComponent<UIPanel>();
            if (p != null && !p.IsVisible(worldPos)) return false;
        }
        return true;
    }

    // The topmost UI collider under a screen point, over all UI cameras (highest camera depth first).
    static GameObject HitTest(Vector2 screenPos, out Vector3 worldPos, out Camera hitCamera)
    {
        worldPos = Vector3.zero;
        hitCamera = null;
        if (list.Count == 0) return null;
        List<UICamera> cams = new List<UICamera>(list);
        cams.Sort((a, b) => (b.cachedCamera != null ? b.cachedCamera.depth : 0f).CompareTo(a.cachedCamera != null ? a.cachedCamera.depth : 0f));
        // Only enabled BoxColliders are hit-tested, found by scanning the scene on each call;
        // NGUI's UICamera raycasts through physics, so other collider types and 2D colliders also
        // receive events.
        BoxCollider[] boxes = Object.FindObjectsOfType<BoxCollider>();
        foreach (UICamera uc in cams)
        {
            Camera cam = uc.cachedCamera;
            if (cam == null || !cam.enabled || !uc.enabled || !uc.gameObject.activeInHierarchy) continue;
            // Layers are filtered by the camera's culling mask alone; NGUI also intersects it with
            // the UICamera's eventReceiverMask.
            int mask = cam.cullingMask;
            GameObject best = null;
            int bestDepth = int.MinValue;
            float bestDist = float.MaxValue;
            foreach (BoxCollider box in boxes)
            {
                if (box == null || !box.enabled) continue;
                GameObject go = box.gameObject;
                if (!go.activeInHierarchy || (mask & (1 << go.layer)) == 0) continue;
                Vector3 c = box.center, s = box.size;
                Vector3 lp;
                float dist;
                if (!LocalHit(cam, screenPos, box.transform, c.z, out lp, out dist)) continue;
                if (Mathf.Abs(lp.x - c.x) > Mathf.Abs(s.x) * 0.5f || Mathf.Abs(lp.y - c.y) > Mathf.Abs(s.y) * 0.5f) continue;
                Vector3 wp = box.transform.TransformPoint(lp);
                if (!InsideClipping(box.transform, wp)) continue;
                int depth = RaycastDepth(go);
                if (depth > bestDepth || (depth == bestDepth && dist < bestDist))
                {
                    best = go; bestDepth = depth; bestDist = dist; worldPos = wp;
                }
            }
            if (best != null) { hitCamera = cam; return best; }
        }
        return null;
    }
}
