/*
 * Base component for window tweens. MoveTo and ScaleTo start a coroutine that drives a transform's
 * local position or scale from one vector to another over a duration, optionally shaped by an
 * AnimationCurve, and then call onComplete. DelayDoAction runs an action after a delay, using the
 * UIManager singleton's coroutine runner.
 */
using UnityEngine;
using System;
using System.Collections;

namespace Game.UI.Core
{
    /// <summary>
    /// UI动画辅助
    /// </summary>
    public class BaseUITween : BaseMono
    {
        /// <summary>
        /// Tween类型
        /// </summary>
        enum TweenType
        {
            Position,  //位置Tween
            Scale      //缩放Tween
        }

        public override void Awake()
        {
            base.Awake();
        }

        public override void Start()
        {
            base.Start();
        }

        public override void OnEnable()
        {
            base.OnEnable();
        }

        public override void OnDisable()
        {
            base.OnDisable();
        }

        public override void Update()
        {
            base.Update();
        }

        public override void LateUpdate()
        {
            base.LateUpdate();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }


        #region 基础封装
        /// <summary>
        /// 移动封装
        /// </summary>
        protected void MoveTo(Transform target, Vector3 from, Vector3 to, float duration, Action onComplete = null, AnimationCurve curve = null)
        {
            StartCoroutine(_TweenRun(TweenType.Position, target, from, to, duration, curve, onComplete));
        }

        /// <summary>
        /// 缩放封装
        /// </summary>
        protected void ScaleTo(Transform target, Vector3 from, Vector3 to, float duration, Action onComplete = null, AnimationCurve curve = null)
        {
            StartCoroutine(_TweenRun(TweenType.Scale, target, from, to, duration, curve, onComplete));
        }

        /// <summary>
        /// Tween基础动画
        /// </summary>
        private IEnumerator _TweenRun(TweenType type, Transform target, Vector3 from, Vector3 to, float duration, AnimationCurve curve, Action onComplete)
        {
            // A missing target skips the tween but still calls onComplete, so anything waiting on
            // it can continue.
            if (target == null)
            {
                if (onComplete != null)
                {
                    onComplete();
                }
                yield break;
            }

            // Clamping avoids division by zero. Example: a duration of 0.5 gives speed 2, so at
            // about 0.0167 s per frame percent grows by about 0.033 per frame and finishes after
            // roughly 30 frames.
            duration = Mathf.Max(0.0001f, duration);

            float percent = 0f;
            float speed = 1f / duration;

            //设定动画起始状态
            _SetTweenResult(type, target, from);

            while (percent < 1f)
            {
                // Waits one frame before the first step, so the start value set above is shown for
                // at least one frame.
                yield return null;

                percent += Time.deltaTime * speed;

                Vector3 result;
                // A curve is used only when it has at least two keys. Its value goes through
                // LerpUnclamped, so curve values outside 0..1 overshoot, while the linear path
                // clamps.
                if (curve != null && curve.length > 1)
                {
                    var factor = curve.Evaluate(percent);
                    result = Vector3.LerpUnclamped(from, to, factor);
                }
                else
                {
                    result = Vector3.Lerp(from, to, percent);
                }

                _SetTweenResult(type, target, result);
            }

            //设定动画终极状态
            _SetTweenResult(type, target, to);

            // onComplete runs only after the end value has been forced, since percent usually
            // passes 1 on the last frame.
            if (onComplete != null)
            {
                onComplete();
            }
        }

        private void _SetTweenResult(TweenType type, Transform target, Vector3 result)
        {
            // Checked on every write because the target can be destroyed while the tween runs.
            if (target != null)
            {
                switch (type)
                {
                    case TweenType.Position:
                        target.localPosition = result;
                        break;
                    case TweenType.Scale:
                        target.localScale = result;
                        break;
                }
            }
        }
        #endregion


        /// <summary>
        /// 延迟执行操作
        /// </summary>
        protected void DelayDoAction(float delay, Action action)
        {
            if (action != null)
            {
                // Runs on the UIManager singleton, so the delay continues even if this component's
                // GameObject is deactivated, which would stop coroutines started on it.
                MonoSingleton<UIManager>.Instance.StartCoroutine(_DelayDoAction(delay, action));
            }
        }

        private IEnumerator _DelayDoAction(float delay, Action action)
        {
            // Negative delays are treated as zero.
            yield return new WaitForSeconds(Mathf.Max(0, delay));

            // Unity's overloaded null check skips the action if this component was destroyed
            // during the delay.
            if (action != null && this != null)
            {
                action();
            }
        }


    }
}
