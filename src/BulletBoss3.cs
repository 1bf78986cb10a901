using UnityEngine;
using DG.Tweening;

/// <summary>
/// The ball of boss 303: lobbed from the boss onto the hero, where it bursts on the boat.
/// </summary>
public class BulletBoss3 : MonoBehaviour
{
    public GameController _controller;
    public float _damage;

    void Start()
    {
        Vector3 target = _controller._player.transform.position;
        transform.DOMove(new Vector3(target.x, target.y, transform.position.z), 1.2f).SetEase(Ease.Linear).OnComplete(Hit);
    }

    void Hit()
    {
        AudioController.Play("BarrelEx");
        _controller.ShakeCamera(0.2f);
        _controller.DamagePlayer(_damage);
        Destroy(gameObject);
    }
}
