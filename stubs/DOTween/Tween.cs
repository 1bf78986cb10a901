// Stand-in for DOTween's Tween and Tweener (DG.Tweening): a tween advanced by DOTween.Step each frame.
namespace DG.Tweening
{
    public abstract class Tween
    {
        // Frames sum 1/30 s steps in floats, so an end is reached within this much.
        internal const float Epsilon = 1e-4f;

        internal UnityEngine.Object target;
        internal bool hasTarget;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.OutQuad;
        internal bool unscaled;
        internal bool playing = true;
        internal bool killed;
        internal bool inSequence;
        internal TweenCallback onComplete;
        internal TweenCallback onUpdate;

        // A target given and since destroyed (Unity's null rule) stops the tween.
        internal bool TargetGone { get { return hasTarget && target == null; } }

        // Advances by dt; returns the time left over when the tween ended in this step, else -1.
        internal abstract float Advance(float dt);

        // Jumps to the end (Kill(true)).
        internal abstract void Finish();

        internal void Complete()
        {
            killed = true;
            Call(onComplete, "OnComplete");
        }

        // A callback that throws is reported, as Unity logs it, and the tweens go on.
        internal static void Call(TweenCallback callback, string what)
        {
            if (callback == null) return;
            try
            {
                callback();
            }
            catch (System.Exception e)
            {
                UnityEngine.Host.Report(e, "DOTween " + what);
            }
        }
    }

    public class Tweener : Tween
    {
        readonly System.Action _begin;
        readonly System.Action<float> _apply;
        bool _started;
        float _position;
        int _completedLoops;

        // begin captures the start value at the first step, apply sets the value at an eased 0..1.
        internal Tweener(UnityEngine.Object target, float duration, System.Action begin, System.Action<float> apply)
        {
            this.target = target;
            hasTarget = !(target is null);
            this.duration = duration;
            _begin = begin;
            _apply = apply;
        }

        internal override float Advance(float dt)
        {
            if (!_started)
            {
                _started = true;
                if (_begin != null) _begin();
            }
            _position += dt;
            float left = -1;
            while (_position >= duration - Epsilon)
            {
                _completedLoops++;
                if (loops != -1 && _completedLoops >= loops || duration <= 0)
                {
                    left = System.Math.Max(0, _position - duration);
                    _position = duration;
                    break;
                }
                _position = System.Math.Max(0, _position - duration);
            }
            bool ended = left >= 0;
            int loop = ended ? _completedLoops - 1 : _completedLoops;
            Apply(duration > 0 ? System.Math.Min(1, _position / duration) : 1, loop);
            Call(onUpdate, "OnUpdate");
            return ended ? left : -1;
        }

        void Apply(float t, int loop)
        {
            bool backwards = loopType == LoopType.Yoyo && loop % 2 == 1;
            _apply(EaseCurve.Evaluate(ease, backwards ? 1 - t : t));
        }

        internal override void Finish()
        {
            if (!_started)
            {
                _started = true;
                if (_begin != null) _begin();
            }
            int last = loops == -1 ? 0 : System.Math.Max(1, loops) - 1;
            Apply(1, last);
        }
    }
}
