using UnityEngine;

/// <summary>
/// An enemy's shot. Its flight graph flies it to its target and sends Hit there: it hurts the boat
/// (isAttackPlayer) or the barrier that stopped the enemy.
/// </summary>
public class BulletEnemy : MonoBehaviour
{
    public bool isAttackPlayer;
    public GameObject _target;
    public GameController _controller;
    public float _damage;
    public int critChance;

    /// <summary>
    /// A critChance-in-100 roll doubles the damage.
    /// </summary>
    public void Hit()
    {
        float damage = Random.Range(0, 100) < critChance ? _damage * 2 : _damage;
        if (isAttackPlayer)
        {
            _controller.DamagePlayer(damage);
        }
        else if (_target != null)
        {
            _target.GetComponent<TrafficSign>().DamageSign(damage);
        }
        Destroy(gameObject);
    }
}
