// Stand-in for DOTween's ShortcutExtensions (DG.Tweening): Transform tweens DOScale, DOLocalMoveX, DOShakeRotation.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            return OnTarget(target, new Tweener(duration,
                () => start = target.localScale,
                (p, final) => target.localScale = DOTween.Lerp(start, endValue, p)));
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            float start = 0f;
            return OnTarget(target, new Tweener(duration,
                () => start = target.localPosition.x,
                (p, final) =>
                {
                    Vector3 pos = target.localPosition;
                    pos.x = DOTween.Lerp(start, endValue, p);
                    target.localPosition = pos;
                }));
        }

        // Shakes the local rotation: offsets of alternating direction, shortened at random by `randomness` degrees of spread,
        // that fade out over the duration, ending back on the start rotation.
        public static Tweener DOShakeRotation(this Transform target, float duration, Vector3 strength, int vibrato, float randomness)
        {
            int count = Math.Max(2, (int)(vibrato * duration));
            Vector3[] offsets = new Vector3[count + 1];
            Quaternion start = Quaternion.identity;
            Tweener t = new Tweener(duration,
                () =>
                {
                    start = target.localRotation;
                    float sign = UnityEngine.Random.value < 0.5f ? -1f : 1f;
                    for (int i = 0; i < count; i++)
                    {
                        float fade = sign * (1f - (float)i / count);
                        offsets[i] = new Vector3(
                            strength.x * fade * Spread(randomness),
                            strength.y * fade * Spread(randomness),
                            strength.z * fade * Spread(randomness));
                        sign = -sign;
                    }
                    offsets[count] = Vector3.zero;
                },
                (p, final) =>
                {
                    if (final)
                    {
                        target.localRotation = start;
                        return;
                    }
                    // p runs over count + 1 segments: rest -> offsets[0] -> ... -> offsets[count] (rest).
                    float pos = p * (count + 1);
                    int seg = Mathf.Clamp((int)pos, 0, count);
                    float f = pos - seg;
                    Vector3 from = seg == 0 ? Vector3.zero : offsets[seg - 1];
                    Vector3 off = DOTween.Lerp(from, offsets[seg], f);
                    target.localRotation = start * Quaternion.Euler(off);
                });
            t.ease = Ease.Linear;
            return OnTarget(target, t);
        }

        // 1 for no randomness; down to cos(randomness) (clamped at 0) for a direction turned by up to `randomness` degrees.
        static float Spread(float randomness)
        {
            return Mathf.Max(0f, Mathf.Cos(UnityEngine.Random.Range(-randomness, randomness) * Mathf.Deg2Rad));
        }

        static Tweener OnTarget(Transform target, Tweener t)
        {
            t.target = target;
            t.hasTarget = true;
            return DOTween.Add(t);
        }
    }
}
