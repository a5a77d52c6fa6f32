// Stand-in for DOTween's Tween, Tweener, the callback/getter/setter delegates and TweenSettingsExtensions (DG.Tweening).
using System;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public abstract class Tween
    {
        internal float duration;
        internal float delay;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.OutQuad;
        internal bool isIndependentUpdate;
        internal TweenCallback onComplete;
        // A tween on a Unity object stops silently once that object is destroyed.
        internal UnityEngine.Object target;
        /// <summary>
        /// The target field above is internal and typed UnityEngine.Object here, while DOTween's
        /// Tween.target is a public field typed object.
        /// </summary>
        internal bool hasTarget;

        internal bool active = true;
        internal bool isSequenced;
        internal bool started;
        internal bool isComplete;
        internal float elapsedDelay;
        internal float elapsed;

        internal float FullDuration
        {
            get { return loops < 0 ? float.PositiveInfinity : duration * loops; }
        }

        internal bool TargetLost
        {
            get { return hasTarget && target == null; }
        }

        // Reads start values; called when the tween first plays (after its delay).
        internal abstract void Startup();

        // Applies the tween at fraction p of one loop (p already eased); final = exact end of the whole tween.
        internal abstract void Apply(float p, bool final);

        // Top-level step, driven by the runner.
        internal void Step(float dt)
        {
            if (!active || isComplete) return;
            if (TargetLost)
            {
                Kill();
                return;
            }
            if (elapsedDelay < delay)
            {
                elapsedDelay += dt;
                if (elapsedDelay < delay) return;
                dt = elapsedDelay - delay;
            }
            elapsed += dt;
            Goto(elapsed);
        }

        // Moves the tween to time t (seconds after its delay); runs OnComplete once when t reaches the end.
        internal void Goto(float t)
        {
            if (!active || isComplete) return;
            if (TargetLost)
            {
                Kill();
                return;
            }
            if (!started)
            {
                started = true;
                Startup();
            }
            if (loops >= 0 && t >= FullDuration)
            {
                bool endsBackward = loopType == LoopType.Yoyo && loops % 2 == 0;
                Apply(endsBackward ? 0f : 1f, true);
                isComplete = true;
                if (onComplete != null) onComplete();
                if (!isSequenced) Kill();
                return;
            }
            int loop = duration > 0f ? (int)(t / duration) : 0;
            float raw = duration > 0f ? (t - loop * duration) / duration : 1f;
            if (loopType == LoopType.Yoyo && loop % 2 == 1) raw = 1f - raw;
            Apply(EaseCurve.Evaluate(ease, raw), false);
        }

        /// <summary>
        /// This stub has no pause, so any tween that is neither killed nor complete counts as
        /// playing; DOTween's IsPlaying gives false for a paused tween.
        /// </summary>
        public bool IsPlaying()
        {
            return active && !isComplete;
        }

        public void Kill(bool complete = false)
        {
            if (!active) return;
            if (complete && !isComplete && loops >= 0) Goto(float.PositiveInfinity);
            active = false;
            OnKill();
        }

        internal virtual void OnKill()
        {
        }
    }

    public class Tweener : Tween
    {
        readonly Action startup;
        readonly Action<float, bool> apply;

        internal Tweener(float duration, Action startup, Action<float, bool> apply)
        {
            this.duration = duration;
            this.startup = startup;
            this.apply = apply;
        }

        internal override void Startup()
        {
            startup();
        }

        internal override void Apply(float p, bool final)
        {
            apply(p, final);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t.started) return t;
            t.loops = loops == 0 ? 1 : (loops < 0 ? -1 : loops);
            t.loopType = loopType;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t.started) return t;
            t.delay = delay;
            return t;
        }

        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.isIndependentUpdate = isIndependentUpdate;
            return t;
        }
    }
}
