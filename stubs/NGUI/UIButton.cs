// Stand-in for NGUI's UIButtonColor and UIButton: pressed/disabled state tinting of the tween target,
// isEnabled tied to the collider (a disabled button's collider is off, so no touches reach it),
// and onClick EventDelegates run when UICamera sends OnClick.
using System.Collections.Generic;
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    public enum State { Normal, Pressed, Disabled }

    public GameObject tweenTarget;
    public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
    public Color disabledColor = Color.grey;

    protected State mState = State.Normal;
    protected Color mDefaultColor;
    protected bool mInitDone;
    protected UIWidget mWidget;

    public virtual bool isEnabled { get { return enabled; } }

    protected virtual void OnInit()
    {
        mInitDone = true;
        if (tweenTarget == null) tweenTarget = gameObject;
        mWidget = tweenTarget != null ? tweenTarget.GetComponent<UIWidget>() : null;
        mDefaultColor = mWidget != null ? mWidget.color : Color.white;
    }

    protected virtual void Awake() { if (!mInitDone) OnInit(); }

    protected virtual void OnPress(bool isPressed)
    {
        if (!isEnabled) return;
        SetState(isPressed ? State.Pressed : State.Normal, false);
    }

    /// <summary>
    /// instant is ignored and the colour is set at once; NGUI's UIButtonColor tweens to the state
    /// colour over its duration unless instant is true.
    /// </summary>
    public virtual void SetState(State state, bool instant)
    {
        if (!mInitDone) OnInit();
        mState = state;
        switch (state)
        {
            case State.Pressed: ApplyColor(pressed); break;
            case State.Disabled: ApplyColor(disabledColor); break;
            default: ApplyColor(mDefaultColor); break;
        }
    }

    void ApplyColor(Color c)
    {
        if (mWidget != null) mWidget.color = c;
    }
}

public class UIButton : UIButtonColor
{
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    string mNormalSprite;
    UISprite mSprite;

    public override bool isEnabled
    {
        get
        {
            if (!enabled) return false;
            Collider c = GetComponent<Collider>();
            return c != null && c.enabled;
        }
    }

    protected override void OnInit()
    {
        base.OnInit();
        mSprite = mWidget as UISprite;
        if (mSprite != null) mNormalSprite = mSprite.spriteName;
    }

    protected virtual void OnEnable()
    {
        if (!mInitDone) OnInit();
        if (!isEnabled) SetState(State.Disabled, true);
        else if (mState == State.Disabled) SetState(State.Normal, true);
    }

    protected virtual void OnClick()
    {
        if (current == null && isEnabled)
        {
            current = this;
            EventDelegate.Execute(onClick);
            current = null;
        }
    }

    public override void SetState(State state, bool instant)
    {
        base.SetState(state, instant);
        // This stub always puts back the normal sprite; NGUI's UIButton shows the hover, pressed
        // or disabled sprite set for the new state.
        if (mSprite != null && !string.IsNullOrEmpty(mNormalSprite)) mSprite.spriteName = mNormalSprite;
    }
}
