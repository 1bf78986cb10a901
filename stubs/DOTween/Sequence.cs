// Stand-in for DOTween's Sequence (DG.Tweening): appended tweens play one after another.
using System.Collections.Generic;

namespace DG.Tweening
{
    public class Sequence : Tween
    {
        readonly List<Tween> _tweens = new List<Tween>();
        int _index;

        public Sequence Append(Tween t)
        {
            if (t == null) return this;
            t.inSequence = true;
            _tweens.Add(t);
            duration += t.duration;
            return this;
        }

        /// <summary>
        /// Plays each part once in order. The sequence's own loops and ease are ignored here,
        /// unlike DOTween, where SetLoops repeats the whole sequence.
        /// </summary>
        internal override float Advance(float dt)
        {
            float left = dt;
            while (_index < _tweens.Count)
            {
                Tween t = _tweens[_index];
                if (t.killed || t.TargetGone)
                {
                    _index++;
                    continue;
                }
                float over = t.Advance(left);
                if (over < 0)
                {
                    Call(onUpdate, "OnUpdate");
                    return -1;
                }
                t.Complete();
                _index++;
                left = over;
            }
            Call(onUpdate, "OnUpdate");
            return left;
        }

        internal override void Finish()
        {
            for (; _index < _tweens.Count; _index++)
            {
                Tween t = _tweens[_index];
                if (t.killed || t.TargetGone) continue;
                t.Finish();
                t.Complete();
            }
        }
    }
}
