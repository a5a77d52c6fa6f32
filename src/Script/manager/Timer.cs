/*
 * A countdown component that survives scene loads. StartCountTime arms or re-arms it. Update
 * subtracts unscaled frame time, reports the remaining time while it is positive, and at expiry
 * either adds the duration back (looping) or stops, then calls the finish callback.
 */
using System;
using UnityEngine;

/// <summary>
/// 倒计时器
/// </summary>
public class Timer : MonoBehaviour
{
    private float mCountTime;
    private float mLeftTime;
    private bool mIsLoop;
    private bool mIsCounting;
    private Action<float> mOnUpdate;
    private Action mOnFinish;

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    /// <summary>
    /// 开始倒计时
    /// </summary>
    /// <param name="countTime">时长（秒）</param>
    /// <param name="onUpdate">每帧回调，参数为剩余时间</param>
    /// <param name="onFinish">结束回调</param>
    /// <param name="isLoop">结束后是否重新计时</param>
    public void StartCountTime(float countTime, Action<float> onUpdate, Action onFinish, bool isLoop)
    {
        mCountTime = countTime;
        mLeftTime = countTime;
        mOnUpdate = onUpdate;
        mOnFinish = onFinish;
        mIsLoop = isLoop;
        mIsCounting = true;
    }

    void Update()
    {
        if (!mIsCounting)
            return;

        // Unscaled time keeps the countdown running while timeScale is 0.
        mLeftTime -= Time.unscaledDeltaTime;
        // onUpdate is not called on the frame the timer expires, only on frames where time is
        // left.
        if (mLeftTime > 0f)
        {
            if (mOnUpdate != null)
                mOnUpdate(mLeftTime);
            return;
        }

        // State is updated before the callback runs. If the callback calls StartCountTime, its new
        // settings are therefore not overwritten afterwards.
        Action onFinish = mOnFinish;
        if (mIsLoop)
        {
            // Overshoot carries into the next cycle. With countTime 1 and a remaining time of
            // -0.02, the next cycle starts at 0.98. At most one finish fires per frame, even if
            // the frame was longer than countTime.
            mLeftTime += mCountTime;
        }
        else
        {
            mIsCounting = false;
        }

        //回调里可能重新开始计时
        if (onFinish != null)
            onFinish();
    }
}
