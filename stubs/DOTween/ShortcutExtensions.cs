// Stand-in for DOTween's shortcut methods (DG.Tweening; the package is not here): the DO* calls the
// game makes on Transform, Camera and Image, each starting a Tweener.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// DOTween's DOMove and DOMoveY also take an optional snapping flag that rounds the values
        /// to integers; this stub has no such parameter and never snaps.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            return new Tweener(target, duration, () => from = target.position,
                t => target.position = new Vector3(
                    Lerp(from.x, endValue.x, t), Lerp(from.y, endValue.y, t), Lerp(from.z, endValue.z, t)));
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            float from = 0f;
            return new Tweener(target, duration, () => from = target.position.y,
                t =>
                {
                    Vector3 p = target.position;
                    target.position = new Vector3(p.x, Lerp(from, endValue, t), p.z);
                });
        }

        public static Tweener DOOrthoSize(this Camera target, float endValue, float duration)
        {
            float from = 0f;
            return new Tweener(target, duration, () => from = target.orthographicSize,
                t => target.orthographicSize = Lerp(from, endValue, t));
        }

        public static Tweener DOColor(this Image target, Color endValue, float duration)
        {
            Color from = Color.clear;
            return new Tweener(target, duration, () => from = target.color,
                t => target.color = new Color(Lerp(from.r, endValue.r, t), Lerp(from.g, endValue.g, t),
                    Lerp(from.b, endValue.b, t), Lerp(from.a, endValue.a, t)));
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            float from = 0f;
            return new Tweener(target, duration, () => from = target.color.a,
                t =>
                {
                    Color c = target.color;
                    target.color = new Color(c.r, c.g, c.b, Lerp(from, endValue, t));
                });
        }

        private static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * t;
        }
    }
}
