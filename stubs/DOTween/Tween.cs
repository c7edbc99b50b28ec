// Stand-in for DOTween's tweens (DG.Tweening; the package is not here): a tween moves a value from
// where it is when it starts to the end value over its duration on the game clock, then calls
// OnComplete.
using System;
using StandIns;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal TweenCallback onComplete;
    }

    public sealed class Tweener : Tween
    {
        private readonly UnityEngine.Object target;
        private readonly float duration;
        private readonly Action start;
        private readonly Action<float> apply;
        private float elapsed;
        private bool started;

        /// <summary>
        /// start reads the value the tween moves from; apply writes the value at an eased fraction
        /// (0 to 1) of the way. A destroyed target ends the tween without OnComplete.
        /// </summary>
        internal Tweener(UnityEngine.Object target, float duration, Action start, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.start = start;
            this.apply = apply;
            StandInRunner.Add(Step);
        }

        private bool Step()
        {
            if (target == null)
            {
                return true;
            }
            if (!started)
            {
                start();
                started = true;
            }
            else
            {
                elapsed += Time.deltaTime;
            }
            float t = duration <= 0f ? 1f : Math.Min(1f, elapsed / duration);
            // DOTween's default ease, OutQuad.
            apply(t * (2f - t));
            if (t < 1f)
            {
                return false;
            }
            if (onComplete != null)
            {
                onComplete();
            }
            return true;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }
}
