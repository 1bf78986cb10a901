using UnityEngine;

public class BulletBoss3 : MonoBehaviour
{
    public GameController _controller;
    public float _damage;
}
