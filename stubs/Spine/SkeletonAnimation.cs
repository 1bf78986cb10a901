// Stand-in for Spine's SkeletonAnimation component: a lazily made state and skeleton, the initial animation, and time advanced each frame.
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour
{
    public SkeletonDataAsset skeletonDataAsset;
    public string initialSkinName = "default";
    // The initial animation, played with loop when the state is first used (and after Reset).
    public string AnimationName;
    public bool loop;
    public float timeScale = 1;

    Spine.AnimationState _state;
    Spine.Skeleton _skeleton;

    // Made on first use, so other components can attach handlers before this one's Start.
    public Spine.AnimationState state
    {
        get
        {
            if (_state == null) Initialize();
            return _state;
        }
    }

    public Spine.Skeleton skeleton
    {
        get
        {
            if (_state == null) Initialize();
            return _skeleton;
        }
    }

    // A new state and skeleton from the (possibly swapped) data asset; handlers on the old state
    // are gone. The initial animation plays again.
    public void Reset()
    {
        Initialize();
    }

    void Initialize()
    {
        _skeleton = new Spine.Skeleton();
        _state = new Spine.AnimationState(skeletonDataAsset);
        if (!string.IsNullOrEmpty(AnimationName)) _state.SetAnimation(0, AnimationName, loop);
    }

    void Update()
    {
        state.Update(Time.deltaTime * timeScale);
    }
}
