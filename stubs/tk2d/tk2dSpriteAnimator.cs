// Stand-in for 2D Toolkit's tk2dSpriteAnimator and tk2dSpriteAnimationClip: plays a clip for its length, then raises AnimationCompleted.
using UnityEngine;

public class tk2dSpriteAnimationClip
{
    public string name = "";
    // Seconds the clip plays (scaled time).
    public float length = 1;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    public tk2dSpriteAnimationClip clip;
    public bool playAutomatically;

    // Not copied by Instantiate, as Unity does not serialize delegates.
    [System.NonSerialized]
    public System.Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;

    bool _playing;
    float _time;

    public bool Playing { get { return _playing; } }

    void Start()
    {
        if (playAutomatically) Play();
    }

    // Plays the clip from its start, unless it is already playing.
    public void Play()
    {
        if (clip == null || _playing) return;
        _playing = true;
        _time = 0;
    }

    void Update()
    {
        if (!_playing) return;
        _time += Time.deltaTime;
        if (_time >= clip.length - 1e-4f)
        {
            _playing = false;
            if (AnimationCompleted != null) AnimationCompleted(this, clip);
        }
    }
}
