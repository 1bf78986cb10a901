using UnityEngine;
using DG.Tweening;

/// <summary>
/// The helmet knocked off an enemy: it jumps back off the head, spinning, and falls away.
/// </summary>
public class HeadIron : MonoBehaviour
{
    public SpriteRenderer _head;

    void Start()
    {
        float y = transform.position.y;
        Sequence fall = DOTween.Sequence();
        fall.Append(transform.DOMoveY(y + 0.6f, 0.3f));
        fall.Append(transform.DOMoveY(y - 1.5f, 0.5f));
        transform.DORotate(new Vector3(0, 0, 180), 0.8f);
        transform.DOLocalMoveX(transform.localPosition.x + 1, 0.8f, false);
        Destroy(gameObject, 0.8f);
    }
}
