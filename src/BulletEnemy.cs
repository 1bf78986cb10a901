using UnityEngine;

public class BulletEnemy : MonoBehaviour
{
    public bool isAttackPlayer;
    public GameObject _target;
    public GameController _controller;
    public float _damage;
    public int critChance;
}
