// Stand-in for Spine's AnimationState (namespace Spine): one track that raises Start, Event and Complete as time passes.
using System.Collections.Generic;
using Spine.Unity;

namespace Spine
{
    public class AnimationState
    {
        public delegate void StartEndDelegate(AnimationState state, int trackIndex);
        public delegate void EventDelegate(AnimationState state, int trackIndex, Spine.Event e);
        public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);

        public event StartEndDelegate Start;
        public event EventDelegate Event;
        public event CompleteDelegate Complete;

        const float Epsilon = 1e-4f;

        readonly SkeletonDataAsset _data;
        SpineAnimation _animation;
        List<(string name, float time)> _events;
        int _track;
        bool _loop;
        float _time;
        float _lastEventTime;
        int _loopCount;
        bool _held;
        int _version;

        public AnimationState(SkeletonDataAsset data)
        {
            _data = data;
        }

        // Replaces the current animation and raises Start.
        public void SetAnimation(int trackIndex, string animationName, bool loop)
        {
            // An unknown name, or a missing data asset, plays here as a 1-second animation with no
            // events, whereas Spine's SetAnimation throws ArgumentException when the animation is
            // not found.
            _animation = _data != null ? _data.Find(animationName) : new SpineAnimation { name = animationName, duration = 1 };
            _events = new List<(string name, float time)>(_animation.events);
            _events.Sort((a, b) => a.time.CompareTo(b.time));
            _track = trackIndex;
            _loop = loop;
            _time = 0;
            _lastEventTime = -1;
            _loopCount = 0;
            _held = false;
            _version++;
            if (Start != null) Start(this, trackIndex);
        }

        // Advances the current animation: events passed, then Complete at each end. A looping
        // animation goes on from 0, another holds at its end. When a handler sets another
        // animation, the rest of this step is dropped.
        public void Update(float delta)
        {
            // Here Update itself raises Event and Complete as time passes, whereas in Spine,
            // Update only advances track time and these events are raised while Apply poses a
            // skeleton.
            if (_animation == null || _held || delta <= 0) return;
            int version = _version;
            float duration = _animation.duration;
            _time += delta;
            while (true)
            {
                float end = System.Math.Min(_time, duration);
                foreach (var e in _events)
                {
                    if (e.time <= _lastEventTime || e.time > end + Epsilon) continue;
                    _lastEventTime = e.time;
                    if (Event != null) Event(this, _track, new Spine.Event(e.name));
                    if (_version != version) return;
                }
                _lastEventTime = System.Math.Max(_lastEventTime, end);
                if (_time < duration - Epsilon) return;
                _loopCount++;
                if (!_loop)
                {
                    _held = true;
                    _time = duration;
                    if (Complete != null) Complete(this, _track, _loopCount);
                    return;
                }
                _time = System.Math.Max(0, _time - duration);
                _lastEventTime = -1;
                if (Complete != null) Complete(this, _track, _loopCount);
                if (_version != version || duration <= Epsilon) return;
            }
        }

        // The current animation's name (src/ compares it).
        public override string ToString()
        {
            return _animation != null ? _animation.name : "<none>";
        }
    }

    public class Event
    {
        public string Name;

        public Event(string name)
        {
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
