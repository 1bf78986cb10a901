using UnityEngine;
using DG.Tweening;

/// <summary>
/// A shot of the hero or an ally. Its flight graph (PlayMaker) flies it to its target and sends Hit
/// there; an arrow (isFlyToEnd 1) is pushed by physics instead and hits each enemy it passes.
/// </summary>
public class Bullet : MonoBehaviour
{
    public int critChance;
    public int isScale;
    public float _damageBullet;
    public Vector3 posExplosion;
    public int isFlyToEnd;

    void Start()
    {
        // The flame (fadeout 1) swells as it flies.
        if (isScale == 1)
        {
            transform.localScale = Vector3.one * 0.5f;
            transform.DOScale(Vector3.one * 1.5f, 0.3f);
        }
    }

    /// <summary>
    /// Where the flight ends: the enemy whose box holds the point (the nearest, when boxes overlap)
    /// takes the damage, and a shot next to an oil drum sets it off.
    /// </summary>
    public void Hit()
    {
        MonsterController target = null;
        float nearest = float.MaxValue;
        foreach (GameObject enemy in SpawnController.listCurrentEnemy)
        {
            if (enemy == null)
            {
                continue;
            }
            MonsterController monster = enemy.GetComponent<MonsterController>();
            BoxCollider2D box = enemy.GetComponent<BoxCollider2D>();
            if (monster.isDead || box == null || !box.enabled)
            {
                continue;
            }
            Vector2 centre = (Vector2)enemy.transform.position + box.offset;
            float dx = Mathf.Abs(posExplosion.x - centre.x);
            float dy = Mathf.Abs(posExplosion.y - centre.y);
            if (dx <= box.size.x / 2 && dy <= box.size.y / 2 && dx + dy < nearest)
            {
                nearest = dx + dy;
                target = monster;
            }
        }
        if (target != null)
        {
            Damage(target);
        }
        foreach (ToolController tool in FindObjectsOfType<ToolController>())
        {
            Vector2 d = tool.transform.position - posExplosion;
            if (d.magnitude <= 0.6f)
            {
                tool.BulletHit();
            }
        }
        Destroy(gameObject);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (isFlyToEnd == 1)
        {
            MonsterController monster = other.GetComponent<MonsterController>();
            // An enemy spawned this frame has not started yet; it waits off screen at x 10.
            if (monster != null && !monster.isDead && other.GetComponent<PlayMakerFSM>().ActiveStateName != "")
            {
                Damage(monster);
            }
        }
    }

    /// <summary>
    /// A critChance-in-100 roll doubles the damage and marks it crit.
    /// </summary>
    void Damage(MonsterController monster)
    {
        bool isCrit = Random.Range(0, 100) < critChance;
        monster.DamageEnemy(isCrit ? _damageBullet * 2 : _damageBullet, isCrit);
    }
}
