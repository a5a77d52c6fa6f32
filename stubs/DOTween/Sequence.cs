// Stand-in for DOTween's Sequence (DG.Tweening): a timeline of tweens and callbacks that it drives itself.
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        sealed class Item
        {
            internal float position;
            internal Tween tween;
            internal TweenCallback callback;
            internal bool fired;
        }

        readonly List<Item> items = new List<Item>();

        internal Sequence()
        {
            ease = Ease.Linear;
        }

        public Sequence Insert(float atPosition, Tween t)
        {
            if (t == null || started || t.isSequenced || !t.active) return this;
            t.isSequenced = true;
            atPosition += t.delay;
            t.delay = 0f;
            if (t.loops < 0) t.loops = 1;
            Add(new Item { position = atPosition, tween = t });
            float end = atPosition + t.FullDuration;
            if (end > duration) duration = end;
            return this;
        }

        public Sequence InsertCallback(float atPosition, TweenCallback callback)
        {
            if (callback == null || started) return this;
            Add(new Item { position = atPosition, callback = callback });
            if (atPosition > duration) duration = atPosition;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            return InsertCallback(duration, callback);
        }

        public Sequence AppendInterval(float interval)
        {
            if (started) return this;
            duration += interval;
            return this;
        }

        // Keeps items ordered by position; equal positions stay in the order they were added.
        void Add(Item item)
        {
            int i = items.Count;
            while (i > 0 && items[i - 1].position > item.position) i--;
            items.Insert(i, item);
        }

        internal override void Startup()
        {
        }

        internal override void Apply(float p, bool final)
        {
            float time = p * duration;
            for (int i = 0; i < items.Count && active; i++)
            {
                Item item = items[i];
                if (!final && time < item.position) break;
                if (item.callback != null)
                {
                    // In this stub a callback fires at most once per sequence, since fired is
                    // never cleared; DOTween runs sequence callbacks again on each loop.
                    if (!item.fired)
                    {
                        item.fired = true;
                        item.callback();
                    }
                }
                else if (item.tween.active && !item.tween.isComplete)
                {
                    item.tween.Goto(final ? float.PositiveInfinity : time - item.position);
                }
            }
        }

        internal override void OnKill()
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].tween != null) items[i].tween.Kill();
            }
        }
    }
}
