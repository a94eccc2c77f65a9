// Replacement for DOTween's extension classes: control (TweenExtensions), settings
// (TweenSettingsExtensions, generic so a chain keeps its type) and the shortcuts used.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class TweenExtensions
    {
        // With complete, jumps to the end and fires OnComplete before the kill.
        public static void Kill(this Tween t, bool complete = false)
        {
            if (!t.killed)
            {
                if (complete)
                {
                    t.Advance(t.Total);
                }
                t.killed = true;
            }
        }

        public static CustomYieldInstruction WaitForCompletion(this Tween t)
        {
            return new Completion(t);
        }

        private sealed class Completion : CustomYieldInstruction
        {
            private readonly Tween t;

            public Completion(Tween t)
            {
                this.t = t;
            }

            public override bool keepWaiting => !t.killed && !t.done;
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

        /// <summary>
        /// loopType is not read, because Tweener.Goto always plays every second loop backwards;
        /// this matches DOTween only for LoopType.Yoyo.
        /// </summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            // -1 loops for ever.
            t.loops = loops < 0 ? int.MaxValue : Math.Max(loops, 1);
            return t;
        }

        public static T SetId<T>(this T t, object id) where T : Tween
        {
            t.id = id;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.Make(duration, () =>
            {
                Vector3 from = target.localPosition;
                return k => target.localPosition = Snap(Lerp(from, endValue, k), snapping);
            });
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.Make(duration, () =>
            {
                Vector3 from = target.position;
                return k => target.position = Snap(Lerp(from, endValue, k), snapping);
            });
        }

        // Turns the stored Euler angles straight towards the end values.
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            // Each angle moves in a straight line, so going from 350 to 10 degrees on z runs back
            // 340 degrees through 180. DOTween's default RotateMode.Fast turns the short 20
            // degrees forward instead.
            return DOTween.Make(duration, () =>
            {
                Vector3 from = target.rotation.eulerAngles;
                return k => target.rotation = Quaternion.Euler(from.x + (endValue.x - from.x) * k, from.y + (endValue.y - from.y) * k, from.z + (endValue.z - from.z) * k);
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Make(duration, () =>
            {
                Vector3 from = target.localScale;
                return k => target.localScale = Lerp(from, endValue, k);
            });
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration)
        {
            return DOTween.Make(duration, () =>
            {
                float from = target.anchoredPosition.x;
                return k => target.anchoredPosition = new Vector2(from + (endValue - from) * k, target.anchoredPosition.y);
            });
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration)
        {
            return DOTween.Make(duration, () =>
            {
                float from = target.anchoredPosition.y;
                return k => target.anchoredPosition = new Vector2(target.anchoredPosition.x, from + (endValue - from) * k);
            });
        }

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            return DOTween.Make(duration, () =>
            {
                Color a = target.color;
                return k => target.color = new Color(a.r + (endValue.r - a.r) * k, a.g + (endValue.g - a.g) * k, a.b + (endValue.b - a.b) * k, a.a + (endValue.a - a.a) * k);
            });
        }

        private static Vector3 Lerp(Vector3 a, Vector3 b, float k)
        {
            return a + (b - a) * k;
        }

        private static Vector3 Snap(Vector3 v, bool snapping)
        {
            return snapping ? new Vector3(MathF.Round(v.x), MathF.Round(v.y), MathF.Round(v.z)) : v;
        }
    }
}
