// Stand-in for DOTween's static DOTween class (DG.Tweening): creates tweens and runs them each frame from a hidden MonoBehaviour.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        static readonly List<Tween> running = new List<Tween>();
        static DOTweenRunner runner;

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float start = 0f;
            return Add(new Tweener(duration,
                () => start = getter(),
                (p, final) => setter(Lerp(start, endValue, p))));
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            int start = 0;
            return Add(new Tweener(duration,
                () => start = getter(),
                (p, final) => setter(p == 1f ? endValue : (int)Math.Round(start + (endValue - start) * (double)p))));
        }

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        internal static float Lerp(float a, float b, float p)
        {
            if (p == 1f) return b;
            if (p == 0f) return a;
            return a + (b - a) * p;
        }

        internal static Vector3 Lerp(Vector3 a, Vector3 b, float p)
        {
            return new Vector3(Lerp(a.x, b.x, p), Lerp(a.y, b.y, p), Lerp(a.z, b.z, p));
        }

        internal static T Add<T>(T t) where T : Tween
        {
            if (runner == null)
            {
                GameObject go = new GameObject("[DOTween]");
                runner = go.AddComponent<DOTweenRunner>();
                UnityEngine.Object.DontDestroyOnLoad(go);
            }
            running.Add(t);
            return t;
        }

        // One frame for every running top-level tween. Tweens created meanwhile start on the next frame.
        internal static void Tick(float deltaTime, float unscaledDeltaTime)
        {
            Tween[] now = running.ToArray();
            for (int i = 0; i < now.Length; i++)
            {
                Tween t = now[i];
                if (!t.active || t.isSequenced) continue;
                try
                {
                    t.Step(t.isIndependentUpdate ? unscaledDeltaTime : deltaTime);
                }
                catch (Exception e)
                {
                    Debug.LogWarning("DOTween: a tween's callback threw and the tween was killed: " + e);
                    t.Kill();
                }
            }
            running.RemoveAll(t => !t.active || t.isSequenced);
        }
    }

    internal sealed class DOTweenRunner : MonoBehaviour
    {
        void Update()
        {
            DOTween.Tick(Time.deltaTime, Time.unscaledDeltaTime);
        }
    }
}
