// Stand-in for NGUI's UIRoot: scales its transform so that activeHeight UI units fill the screen height
// of an orthographic UI camera with orthographicSize 1 (localScale = 2 / activeHeight).
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public enum Scaling { Flexible, Constrained }

    public static List<UIRoot> list = new List<UIRoot>();

    public Scaling scalingStyle = Scaling.Constrained;
    public int manualWidth = 1280;
    public int manualHeight = 720;
    public int minimumHeight = 320;
    public int maximumHeight = 1536;
    public bool fitWidth;
    public bool fitHeight = true;

    public int activeHeight
    {
        get
        {
            if (scalingStyle == Scaling.Flexible)
                return Mathf.Clamp(Screen.height, minimumHeight, maximumHeight);
            if (fitWidth && !fitHeight)
                return Mathf.RoundToInt(manualWidth * (float)Screen.height / Mathf.Max(1, Screen.width));
            if (fitWidth && fitHeight)
            {
                float screenAspect = (float)Screen.width / Mathf.Max(1, Screen.height);
                float aspect = (float)manualWidth / manualHeight;
                if (screenAspect < aspect) return Mathf.RoundToInt(manualWidth / screenAspect);
            }
            return manualHeight;
        }
    }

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
