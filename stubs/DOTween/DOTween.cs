// Replacement for DOTween's core: tweens and sequences advanced frame by frame by a hidden
// GameObject's runner behaviour in the engine loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    public enum Ease
    {
        Linear,
        InOutQuint,
        OutQuad,
    }

    public enum LoopType
    {
        Yoyo,
    }

    public static class DOTween
    {
        private static readonly List<Tween> tweens = new List<Tween>();
        private static Runner runner;

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Make(duration, () =>
            {
                float from = getter();
                return k => setter(from + (endValue - from) * k);
            });
        }

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        // Kills every live tween with that id, without completing it.
        public static void Kill(object id)
        {
            // This matches only the id and returns nothing; DOTween's Kill also matches tweens by
            // their target, takes a complete flag and returns how many tweens it killed.
            foreach (Tween t in tweens.ToArray())
            {
                if (Equals(t.id, id))
                {
                    t.Kill();
                }
            }
        }

        // The start function reads the start value on the first update and returns the setter
        // for an eased fraction 0..1.
        internal static Tweener Make(float duration, Func<Action<float>> start)
        {
            return Add(new Tweener(duration, start));
        }

        internal static void Detach(Tween t)
        {
            tweens.Remove(t);
        }

        private static T Add<T>(T t) where T : Tween
        {
            if (runner == null)
            {
                runner = new GameObject("[DOTween]").AddComponent<Runner>();
            }
            tweens.Add(t);
            return t;
        }

        private sealed class Runner : MonoBehaviour
        {
            private void Update()
            {
                foreach (Tween t in tweens.ToArray())
                {
                    if (!t.killed && !t.nested)
                    {
                        t.elapsed += Time.deltaTime;
                        t.Advance(t.elapsed);
                        t.killed |= t.done;
                    }
                }
                tweens.RemoveAll(t => t.killed || t.nested);
            }
        }
    }

    public abstract class Tween
    {
        internal object id;
        internal TweenCallback onComplete;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1;
        internal float duration;
        internal float elapsed;
        internal bool started;
        internal bool done;
        internal bool killed;
        internal bool nested;

        internal float Total => duration * loops;

        // Goes to the given time (from the tween's start); at the end, completes it.
        internal void Advance(float time)
        {
            if (!started)
            {
                started = true;
                Startup();
            }
            bool end = time >= Total - 1e-4f;
            Goto(end ? Total : time);
            if (end && !done)
            {
                done = true;
                onComplete?.Invoke();
            }
        }

        internal abstract void Startup();

        internal abstract void Goto(float time);
    }

    public sealed class Tweener : Tween
    {
        private readonly Func<Action<float>> start;
        private Action<float> apply;

        internal Tweener(float duration, Func<Action<float>> start)
        {
            this.duration = duration;
            this.start = start;
        }

        internal override void Startup()
        {
            apply = start();
        }

        internal override void Goto(float time)
        {
            float f = 1f;
            if (duration > 0f)
            {
                int loop = Math.Min((int)(time / duration), loops - 1);
                f = Math.Clamp((time - loop * duration) / duration, 0f, 1f);
                // Only yoyo loops exist here: every second loop plays backwards.
                if (loop % 2 == 1)
                {
                    f = 1f - f;
                }
            }
            apply(Eval(f));
        }

        private float Eval(float f)
        {
            switch (ease)
            {
                case Ease.Linear: return f;
                case Ease.InOutQuint: return f < 0.5f ? 16f * f * f * f * f * f : 1f - MathF.Pow(2f - 2f * f, 5f) / 2f;
                default: return 1f - (1f - f) * (1f - f);
            }
        }
    }

    public sealed class Sequence : Tween
    {
        // Kept in order of end time, so jumping to the end leaves the latest value of each target.
        private readonly List<(float at, Tween t)> items = new List<(float at, Tween t)>();
        private float lastAt;

        internal Sequence()
        {
        }

        public Sequence Append(Tween t)
        {
            return Put(duration, t);
        }

        // Starts with the item added last.
        public Sequence Join(Tween t)
        {
            return Put(lastAt, t);
        }

        public Sequence Insert(float atPosition, Tween t)
        {
            return Put(atPosition, t);
        }

        public Sequence AppendInterval(float interval)
        {
            lastAt = duration;
            duration += interval;
            return this;
        }

        private Sequence Put(float at, Tween t)
        {
            DOTween.Detach(t);
            t.nested = true;
            lastAt = at;
            duration = Math.Max(duration, at + t.Total);
            int i = items.Count;
            while (i > 0 && items[i - 1].at + items[i - 1].t.Total > at + t.Total)
            {
                i--;
            }
            items.Insert(i, (at, t));
            return this;
        }

        internal override void Startup()
        {
        }

        /// <summary>
        /// The sequence's own ease is never applied, and items that are done are not rewound, so
        /// SetLoops only adds waiting time. For example, with one 1 s tween appended and
        /// SetLoops(3), the item ends at 1 s and OnComplete fires at 3 s. DOTween eases the whole
        /// timeline and replays the items on each loop.
        /// </summary>
        internal override void Goto(float time)
        {
            foreach ((float at, Tween t) in items.ToArray())
            {
                if (!t.done && !t.killed && time >= at)
                {
                    t.Advance(Math.Min(time - at, t.Total));
                }
            }
        }
    }
}
