// Stand-in for Spine's SkeletonDataAsset: the skeleton's animations by name; one it does not list lasts 1 s with no events.
using System.Collections.Generic;
using Spine.Unity;

public class SkeletonDataAsset
{
    public string name = "";
    public Dictionary<string, SpineAnimation> animations = new Dictionary<string, SpineAnimation>();

    // Adds (or replaces) an animation: asset.Add("attack", 0.8f, ("attack", 0.4f)).
    public SkeletonDataAsset Add(string animation, float duration, params (string name, float time)[] events)
    {
        var a = new SpineAnimation { name = animation, duration = duration };
        a.events.AddRange(events);
        animations[animation] = a;
        return this;
    }

    public SpineAnimation Find(string animation)
    {
        SpineAnimation a;
        if (animation != null && animations.TryGetValue(animation, out a)) return a;
        return new SpineAnimation { name = animation, duration = 1 };
    }
}
