// Stand-in for DOTween's static DOTween class (DG.Tweening): creates tweens and steps the live ones.
using System.Collections.Generic;

namespace DG.Tweening
{
    public static class DOTween
    {
        static readonly List<Tween> _active = new List<Tween>();

        internal static T Add<T>(T t) where T : Tween
        {
            _active.Add(t);
            return t;
        }

        // Tweens an int from the getter's value (read at the first step) to endValue.
        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            int start = 0;
            return Add(new Tweener(null, duration,
                () => start = getter(),
                t => setter((int)System.Math.Round(start + (endValue - start) * t))));
        }

        // Tweens a float from startValue to endValue through the setter.
        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            return Add(new Tweener(null, duration, null, t => setter(startValue + (endValue - startValue) * t)));
        }

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        // Called by UnityEngine.Host once a frame: advances every live tween that is not inside a
        // sequence (the sequence advances those), on scaled or unscaled time.
        internal static void Step(float scaledDt, float unscaledDt)
        {
            Tween[] snapshot = _active.ToArray();
            foreach (Tween t in snapshot)
            {
                if (t.killed || t.inSequence) continue;
                if (t.TargetGone)
                {
                    t.killed = true;
                    continue;
                }
                if (!t.playing) continue;
                float left;
                try
                {
                    left = t.Advance(t.unscaled ? unscaledDt : scaledDt);
                }
                catch (System.Exception e)
                {
                    // A setter that throws stops its tween.
                    UnityEngine.Host.Report(e, "DOTween");
                    t.killed = true;
                    continue;
                }
                if (left >= 0) t.Complete();
            }
            _active.RemoveAll(t => t.killed || t.inSequence);
        }

        // Called by Host.Reset: forgets every tween.
        internal static void Clear()
        {
            _active.Clear();
        }
    }
}
