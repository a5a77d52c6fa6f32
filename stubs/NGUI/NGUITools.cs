// Stand-in for NGUI's NGUITools: activation, child/widget creation, colliders fitted to widgets, lookups.
using System;
using UnityEngine;

public static class NGUITools
{
    public static bool GetActive(Behaviour mb) { return mb != null && mb.enabled && mb.gameObject.activeInHierarchy; }

    public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }

    // compatibilityMode: when activating an object none of whose children is active, activate the children too.
    public static void SetActive(GameObject go, bool state, bool compatibilityMode)
    {
        if (go == null) return;
        if (state)
        {
            if (compatibilityMode) ActivateChildren(go.transform);
            go.SetActive(true);
        }
        else go.SetActive(false);
    }

    static void ActivateChildren(Transform t)
    {
        int count = t.childCount;
        for (int i = 0; i < count; i++) if (t.GetChild(i).gameObject.activeSelf) return;
        for (int i = 0; i < count; i++)
        {
            Transform c = t.GetChild(i);
            ActivateChildren(c);
            c.gameObject.SetActive(true);
        }
    }

    public static GameObject AddChild(GameObject parent) { return AddChild(parent, true); }

    /// <summary>
    /// undo is ignored here; NGUI's AddChild registers an editor undo step for the new object when
    /// it is true.
    /// </summary>
    public static GameObject AddChild(GameObject parent, bool undo)
    {
        GameObject go = new GameObject();
        if (parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    public static T AddChild<T>(GameObject parent) where T : Component
    {
        GameObject go = AddChild(parent);
        go.name = GetTypeName<T>();
        return go.AddComponent<T>();
    }

    public static string GetTypeName<T>() { return GetTypeName(typeof(T)); }

    public static string GetTypeName(Type type)
    {
        // This stub starts from type.Name, which has no namespace; NGUI's GetTypeName starts from
        // the full type string before stripping a UI or UnityEngine. prefix.
        string s = type.Name;
        if (s.StartsWith("UI")) s = s.Substring(2);
        else if (s.StartsWith("UnityEngine.")) s = s.Substring(12);
        return s;
    }

    public static T AddWidget<T>(GameObject go, int depth) where T : UIWidget
    {
        T w = AddChild<T>(go);
        w.width = 100;
        w.height = 100;
        w.depth = depth;
        return w;
    }

    public static void UpdateWidgetCollider(GameObject go) { UpdateWidgetCollider(go, false); }

    public static void UpdateWidgetCollider(GameObject go, bool considerInactive)
    {
        if (go == null) return;
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box != null) UpdateWidgetCollider(box, considerInactive);
    }

    // Fits the collider to the widget on its object, else to the bounds of the widgets below it.
    public static void UpdateWidgetCollider(BoxCollider box, bool considerInactive)
    {
        if (box == null) return;
        UIWidget w = box.GetComponent<UIWidget>();
        Bounds b;
        if (w != null)
        {
            Vector4 d = w.drawingDimensions;
            b = new Bounds(new Vector3((d.x + d.z) * 0.5f, (d.y + d.w) * 0.5f, 0f), new Vector3(d.z - d.x, d.w - d.y, 0f));
        }
        else b = NGUIMath.CalculateRelativeWidgetBounds(box.transform, box.transform, considerInactive);
        box.center = new Vector3(b.center.x, b.center.y, box.center.z);
        box.size = new Vector3(b.size.x, b.size.y, box.size.z);
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        return go == null ? null : FindInParents<T>(go.transform);
    }

    public static T FindInParents<T>(Transform t) where T : Component
    {
        for (; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }
}
