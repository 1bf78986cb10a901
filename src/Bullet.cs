using UnityEngine;

public class Bullet : MonoBehaviour
{
    public int critChance;
    public int isScale;
    public float _damageBullet;
    public Vector3 posExplosion;
    public int isFlyToEnd;
}
