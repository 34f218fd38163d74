// Stand-in for the DOTween library (DG.Tweening): the scale tween with its ease and completion
// callback. Tweens advance in the engine stand-in's frames (EngineHost.RunFrame) and end on their target.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only two eases exist in this stub, while DOTween's Ease enum offers many more curves.
    /// </summary>
    public enum Ease
    {
        OutQuad,
        OutBack,
    }

    public class Tweener
    {
        internal Transform target;
        internal Vector3 from, to;
        internal float duration;
        private float elapsed;
        private Ease ease;
        private TweenCallback onComplete;

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        internal void Advance(float seconds)
        {
            elapsed += seconds;
            float t = duration > 0 ? Math.Min(elapsed / duration, 1f) : 1f;
            // OutBack overshoots the target by about 10% before settling; OutQuad slows into it.
            float eased = ease == Ease.OutBack ? (t - 1) * (t - 1) * (2.70158f * (t - 1) + 1.70158f) + 1 : t * (2 - t);
            target.localScale = t < 1 ? Vector3.LerpUnclamped(from, to, eased) : to;
            if (t < 1)
                return;
            DOTween.tweens.Remove(this);
            onComplete?.Invoke();
        }
    }

    public static class DOTween
    {
        internal static List<Tweener> tweens = new List<Tweener>();

        public static bool IsTweening(object targetOrId) => tweens.Exists(tween => tween.target == targetOrId);

        internal static void Update(float seconds)
        {
            foreach (Tweener tween in tweens.ToArray())
                tween.Advance(seconds);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Tweener tween = new Tweener { target = target, from = target.localScale, to = endValue, duration = duration };
            DOTween.tweens.Add(tween);
            return tween;
        }
    }
}
