// Stand-in for NGUI's UIRoot: scales its transform so that activeHeight UI units fill the screen height
// of an orthographic UI camera with orthographicSize 1 (localScale = 2 / activeHeight).
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public static List<UIRoot> list = new List<UIRoot>();

    public int manualHeight = 720;

    public int activeHeight { get { return manualHeight; } }

    void Awake() { UpdateScale(); }
    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }
    void Start() { UpdateScale(); }
    void Update() { UpdateScale(); }

    public void UpdateScale()
    {
        float s = 2f / Mathf.Max(1, activeHeight);
        Vector3 ls = transform.localScale;
        if (Mathf.Abs(ls.x - s) > 1e-7f || Mathf.Abs(ls.y - s) > 1e-7f || Mathf.Abs(ls.z - s) > 1e-7f)
            transform.localScale = new Vector3(s, s, s);
    }
}
