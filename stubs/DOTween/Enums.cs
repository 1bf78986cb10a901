// Stand-in for DOTween's (DG.Tweening) Ease, LoopType and callback/getter/setter delegates.
namespace DG.Tweening
{
    /// <summary>
    /// Only four of DOTween's many eases exist here, so casting an Ease to or from int gives other
    /// numbers than in DOTween.
    /// </summary>
    public enum Ease { Linear, OutQuad, OutBack, OutBounce }

    public enum LoopType { Restart, Yoyo }

    public delegate void TweenCallback();

    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    // The curves of the eases src/ uses (OutQuad is DOTween's default).
    static class EaseCurve
    {
        public static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.OutBack:
                    const float s = 1.70158f;
                    t -= 1;
                    return t * t * ((s + 1) * t + s) + 1;
                case Ease.OutBounce:
                    if (t < 1 / 2.75f) return 7.5625f * t * t;
                    if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                    if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                    t -= 2.625f / 2.75f;
                    return 7.5625f * t * t + 0.984375f;
                default:
                    return -t * (t - 2);
            }
        }
    }
}
