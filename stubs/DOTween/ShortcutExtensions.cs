// Stand-in for DOTween's shortcut extensions (DG.Tweening): Transform moves, scales and rotations, and tk2d sprite colour.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        static float Snap(float v, bool snapping)
        {
            return snapping ? (float)System.Math.Round(v) : v;
        }

        static Vector3 Snap(Vector3 v, bool snapping)
        {
            return snapping ? new Vector3(Snap(v.x, true), Snap(v.y, true), Snap(v.z, true)) : v;
        }

        // The end angles reached by the shortest turn from the start angles, per axis.
        static Vector3 Nearest(Vector3 from, Vector3 to)
        {
            return new Vector3(from.x + Turn(to.x - from.x), from.y + Turn(to.y - from.y), from.z + Turn(to.z - from.z));
        }

        static float Turn(float d)
        {
            return d - 360f * (float)System.Math.Round(d / 360f);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            return DOTween.Add(new Tweener(target, duration,
                () => start = target.localScale,
                t => target.localScale = Lerp(start, endValue, t)));
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 start = Vector3.zero;
            return DOTween.Add(new Tweener(target, duration,
                () => start = target.position,
                t => target.position = Snap(Lerp(start, endValue, t), snapping)));
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float start = 0;
            return DOTween.Add(new Tweener(target, duration,
                () => start = target.position.y,
                t =>
                {
                    Vector3 p = target.position;
                    target.position = new Vector3(p.x, Snap(start + (endValue - start) * t, snapping), p.z);
                }));
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 start = Vector3.zero;
            return DOTween.Add(new Tweener(target, duration,
                () => start = target.localPosition,
                t => target.localPosition = Snap(Lerp(start, endValue, t), snapping)));
        }

        /// <summary>
        /// snapping has no default here, unlike DOTween's DOLocalMoveX, where it defaults to false,
        /// so every caller must pass it.
        /// </summary>
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping)
        {
            float start = 0;
            return DOTween.Add(new Tweener(target, duration,
                () => start = target.localPosition.x,
                t =>
                {
                    Vector3 p = target.localPosition;
                    target.localPosition = new Vector3(Snap(start + (endValue - start) * t, snapping), p.y, p.z);
                }));
        }

        /// <summary>
        /// There is no RotateMode parameter here, unlike DOTween. Each axis takes its own shortest
        /// turn from the start angles read at the first step.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero, end = endValue;
            return DOTween.Add(new Tweener(target, duration,
                () => { start = target.eulerAngles; end = Nearest(start, endValue); },
                t => target.eulerAngles = Lerp(start, end, t)));
        }

        /// <summary>
        /// Like DORotate here, there is no RotateMode parameter, and each local axis takes its own
        /// shortest turn.
        /// </summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero, end = endValue;
            return DOTween.Add(new Tweener(target, duration,
                () => { start = target.localEulerAngles; end = Nearest(start, endValue); },
                t => target.localEulerAngles = Lerp(start, end, t)));
        }

        public static Tweener DOColor(this tk2dBaseSprite target, Color endValue, float duration)
        {
            Color start = endValue;
            return DOTween.Add(new Tweener(target, duration,
                () => start = target.color,
                t => target.color = new Color(start.r + (endValue.r - start.r) * t, start.g + (endValue.g - start.g) * t,
                    start.b + (endValue.b - start.b) * t, start.a + (endValue.a - start.a) * t)));
        }
    }
}
