// Stand-ins for small NGUI holders: UIDrawCall (delegate and clipping kinds), UIProgressBar/UISlider (value),
// UITweener/TweenRotation (switched on and off), UIDragScrollView (forwards presses and drags to its scroll view).
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping { None = 0, SoftClip = 3, ConstrainButDontClip = 4 }
    public delegate void OnRenderCallback(Material mat);
}

public class UIProgressBar : MonoBehaviour
{
    float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set { mValue = Mathf.Clamp01(value); }
    }
}

public abstract class UITweener : MonoBehaviour { }

public class TweenRotation : UITweener { }

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;

    void Start()
    {
        if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
    }

    void OnPress(bool pressed)
    {
        if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (scrollView != null && enabled && NGUITools.GetActive(gameObject)) scrollView.Press(pressed);
    }

    void OnDrag(Vector2 delta)
    {
        if (scrollView != null && enabled && NGUITools.GetActive(gameObject)) scrollView.Drag(delta);
    }
}
