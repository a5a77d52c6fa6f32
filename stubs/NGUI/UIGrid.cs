// Stand-in for NGUI's UIGrid: Reposition lays the children out in cells of cellWidth x cellHeight,
// maxPerLine per row (Horizontal) or column (Vertical), offset by the grid's pivot.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }

    public Arrangement arrangement = Arrangement.Horizontal;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;

    public List<Transform> GetChildList()
    {
        Transform t = transform;
        var list = new List<Transform>();
        for (int i = 0; i < t.childCount; i++)
        {
            Transform c = t.GetChild(i);
            if (c.gameObject.activeSelf) list.Add(c);
        }
        return list;
    }

    void Start()
    {
        Reposition();
    }

    /// <summary>
    /// Children keep their sibling order, and no onReposition callback is made; NGUI's UIGrid can
    /// sort children and calls onReposition after laying them out.
    /// </summary>
    public virtual void Reposition()
    {
        List<Transform> list = GetChildList();
        int x = 0, y = 0, maxX = 0, maxY = 0;
        foreach (Transform t in list)
        {
            Vector3 pos = t.localPosition;
            if (arrangement == Arrangement.Horizontal) { pos.x = cellWidth * x; pos.y = -cellHeight * y; }
            else { pos.x = cellWidth * y; pos.y = -cellHeight * x; }
            t.localPosition = pos;
            maxX = Mathf.Max(maxX, x);
            maxY = Mathf.Max(maxY, y);
            if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
        }

        if (pivot != UIWidget.Pivot.TopLeft)
        {
            Vector2 po = NGUIMath.GetPivotOffset(pivot);
            float w, h;
            if (arrangement == Arrangement.Horizontal) { w = maxX * cellWidth; h = maxY * cellHeight; }
            else { w = maxY * cellWidth; h = maxX * cellHeight; }
            float fx = Mathf.Lerp(0f, w, po.x);
            float fy = Mathf.Lerp(-h, 0f, po.y);
            foreach (Transform t in list)
            {
                Vector3 pos = t.localPosition;
                pos.x -= fx;
                pos.y -= fy;
                t.localPosition = pos;
            }
        }
    }
}
