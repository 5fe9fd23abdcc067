// Stand-in for DOTween (DG.Tweening): nothing animates here, so every tween lands on its end value at once.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, OutCubic }

    public class Tween
    {
        internal bool isRelative;
    }

    // Applies its end value when made; `apply(relative)` sets the target, from the start value when relative.
    public class Tweener : Tween
    {
        readonly Action<bool> apply;

        internal Tweener(Action<bool> apply = null)
        {
            this.apply = apply;
            if (apply != null) apply(false);
        }

        internal void Reapply() { if (apply != null) apply(isRelative); }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { return t; }

        public static T SetRelative<T>(this T t) where T : Tween
        {
            t.isRelative = true;
            var tweener = t as Tweener;
            if (tweener != null) tweener.Reapply();
            return t;
        }
    }

    public static class DOTween
    {
        public static int Kill(object targetOrId, bool complete = false) { return 0; }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            var start = target.localScale;
            return new Tweener(r => target.localScale = r ? start + endValue : endValue);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            var start = target.localPosition;
            return new Tweener(r => target.localPosition = r ? start + endValue : endValue);
        }

        public static Tweener DOBlendableMoveBy(this Transform target, Vector3 byValue, float duration)
        {
            target.position += byValue;
            return new Tweener();
        }

        // A punch shakes and comes back where it started.
        public static Tweener DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            return new Tweener();
        }

        public static int DOKill(this Component target, bool complete = false) { return 0; }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return new Tweener(r => target.alpha = endValue);
        }

        public static Tweener DOFade(this AudioSource target, float endValue, float duration)
        {
            return new Tweener(r => target.volume = endValue);
        }

        // The game's fades and tints of whole objects: drawing is not done here, so they only end.
        public static Tweener DOFade(this GameObject target, float endValue, float duration) { return new Tweener(); }

        public static Tweener DOColor(this GameObject target, Color endValue, float duration) { return new Tweener(); }
    }
}
