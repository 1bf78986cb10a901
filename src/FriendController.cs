/*
 * Drives an allied unit that picks enemies from the shared SpawnController.listCurrentEnemy and
 * attacks them through a loop of Spine animation callbacks. Start resolves the unit's monster and
 * skill rows from CSVReader, using _type as an index into _arrID, so _type must be 0 to 4. Each
 * completed animation runs FindTarget and then queues either the idle animation or an attack. The
 * attack's "attack" event applies the effect chosen by _type and the skill: a FriendlyClone,
 * turning the target into a sheep, direct damage, or a bullet from MakeBullet. Update only drops
 * targets that died or, for type 3, that are already sheep.
 */
using UnityEngine;
using System.Linq;
using Spine.Unity;
using HutongGames.PlayMaker;

public class FriendController : MonoBehaviour
{
    public int _type;
    public GameObject _bullet;
    public GameObject _clone;
    public SkeletonDataAsset _sheep;
    public GameObject _eff;
    /// <summary>
    /// Maps _type to a monster id: _type 0 reads row "2005" and _type 4 reads row "2001".
    /// </summary>
    string[] _arrID = { "2005", "2004", "2002", "2006", "2001" };
    SkeletonAnimation _anim;
    MySkill _skill;
    MyMonster _monster;
    GameObject _target;
    public Transform posFire;

    // Use this for initialization
    void Start()
    {
        _anim = GetComponent<SkeletonAnimation>();
        // First() throws if no row has the id. The skill is looked up by the monster's _skill
        // field, so these two lines must stay in this order.
        _monster = CSVReader.MyMonsters.Where(x => x._id == _arrID[_type]).First();
        _skill = CSVReader.MySkills.Where(x => x._id == _monster._skill).First();
        // The animations set later are non-looping, so each one raises Complete, and
        // AnimStateComplete chooses the next one; this keeps the idle/attack cycle going without
        // Update.
        _anim.state.Complete += AnimStateComplete;
        _anim.state.Event += AnimStateEvent;
        _anim.state.Start += AnimStateStart;
    }
    void Update()
    {
        // A dead target is dropped so that the next FindTarget, which only searches while _target
        // is null, can pick a new one.
        if (_target != null && _target.GetComponent<MonsterController>().isDead)
        {
            _target = null;
        }
        // Type 3 only turns enemies into sheep, so a target that is already a sheep is released
        // too.
        if (_type == 3)
        {
            if (_target != null && _target.GetComponent<MonsterController>()._isSheep)
            {
                _target = null;
            }
        }
    }
    /// <summary>
    /// Removes null and dead entries in place from the list it is given; with
    /// SpawnController.listCurrentEnemy this edits the shared list that other code reads.
    /// </summary>
    void SortList(System.Collections.Generic.List<GameObject> listEnemy)
    {
        for (int i = 0; i < listEnemy.Count; i++)
        {
            if (listEnemy[i] == null || listEnemy[i].GetComponent<MonsterController>().isDead)
            {
                listEnemy.RemoveAt(i);
            }
        }
        listEnemy = listEnemy.OrderByDescending(x => Mathf.Abs(transform.position.x - x.transform.position.x)).ToList();
    }
    void FindTarget()
    {
        // Any exception from SortList, for example from an entry without a MonsterController, is
        // discarded, and the search below runs on the list as it stands.
        try
        {
            SortList(SpawnController.listCurrentEnemy);
        }
        catch (System.Exception)
        {

        }
        // The scan does nothing while a target is held; it runs in list order and stops at the
        // first enemy that qualifies.
        for (int i = 0; i < SpawnController.listCurrentEnemy.Count; i++)
        {
            if (_target == null)
            {
                // Range is horizontal distance only, compared with the skill's _atk_range divided
                // by 100: an _atk_range of "450" accepts enemies less than 4.5 units away on x.
                // float.Parse throws if the field is not a number.
                if (SpawnController.listCurrentEnemy[i] != null && Mathf.Abs(transform.position.x - SpawnController.listCurrentEnemy[i].transform.position.x) < (float.Parse(_skill._atk_range) / 100))
                {
                    MonsterController monster = SpawnController.listCurrentEnemy[i].GetComponent<MonsterController>();
                    // Filters per type: type 3 takes any living, non-sheep, non-boom enemy with
                    // _typeMove 0 or 2; type 2 takes only _typeMove 0; type 4 takes only _typeMove
                    // 2.
                    if (_type == 3)
                    {
                        if (!monster._isSheep && !monster.isDead && (monster._typeMove == 0 || monster._typeMove == 2) && !monster.isBoom)
                        {
                            _target = SpawnController.listCurrentEnemy[i];
                            break;
                        }
                    }
                    else if (_type == 2)
                    {
                        if (!monster.isDead && monster._typeMove == 0 && !monster.isBoom)
                        {
                            _target = SpawnController.listCurrentEnemy[i];
                            break;
                        }
                    }
                    else if (_type == 4)
                    {
                        if (!monster.isDead && monster._typeMove == 2 && !monster.isBoom)
                        {
                            _target = SpawnController.listCurrentEnemy[i];
                            break;
                        }
                    }
                    else
                    {
                        if (!monster.isDead && !monster.isBoom)
                        {
                            _target = SpawnController.listCurrentEnemy[i];
                        }
                        // Other types stop at the first enemy in range even when it is dead or
                        // boom, and in that case no target is set on this call.
                        break;
                    }

                }

            }

        }
    }

    private void AnimStateStart(Spine.AnimationState state, int trackIndex)
    {
        // For type 1, an effect is spawned on the target as the attack starts and parented to it
        // so it follows the target; it is removed after 0.4 seconds.
        if (_type == 1 && state.ToString() == "attack")
        {
            GameObject eff = Instantiate(_eff, _target.transform.position, _eff.transform.rotation);
            eff.transform.parent = _target.transform;
            Destroy(eff, 0.4f);
        }
    }
    private void AnimStateComplete(Spine.AnimationState state, int trackIndex, int _count)
    {
        // Runs after every animation ends: re-targets, then plays "dung im" when nothing is in
        // range, "attack 1" for type 2 and "attack" otherwise.
        FindTarget();
        if (_target == null)
        {
            _anim.state.SetAnimation(0, "dung im", false);
        }
        else if (_type == 2)
        {
            _anim.state.SetAnimation(0, "attack 1", false);
        }
        else
        {
            _anim.state.SetAnimation(0, "attack", false);
        }
    }
    void AnimStateEvent(Spine.AnimationState state, int trackIndex, Spine.Event _event)
    {
        // Targeting is refreshed before each event so that the hit goes to a current target.
        FindTarget();
        if (state.ToString() == "attack")
        {
            if (_event.ToString() == "attack" && _target != null)
            {
                if (_type == 2)
                {
                    GameObject clone = Instantiate(_clone, _target.transform.position, transform.rotation);
                    // Friend levels are read at _type + 2, so type 2 uses levelFriendly[4] and
                    // type 0 uses levelFriendly[2]; type 4 reads levelFriendly[1] instead, below.
                    clone.GetComponent<FriendlyClone>()._Damage = ConvertVariableScreen.GetDamageBullet(_skill._attack, StaticVariable.levelFriendly[_type + 2]);
                    clone.GetComponent<FriendlyClone>()._target = _target;
                }
                else if (_type == 3)
                {
                    GameObject eff = Instantiate(_eff, _target.transform.position, _eff.transform.rotation);
                    AudioController.Play("knightAttack");
                    Destroy(eff, 0.5f);
                    // The sheep skeleton is assigned to the monster before MakeSheep is called.
                    _target.GetComponent<MonsterController>()._sheep = _sheep;
                    _target.GetComponent<MonsterController>().MakeSheep();
                }
                else if (_skill._type == "0")
                {
                    AudioController.Play("knightAttack");
                    _target.GetComponent<MonsterController>().DamageEnemy(ConvertVariableScreen.GetDamageBullet(_skill._attack, StaticVariable.levelFriendly[_type + 2]), false);
                }
                else
                {
                    AudioController.Play("SniperAttack");
                    if (_type == 4)
                    {
                        MakeBullet(_target.transform.position, StaticVariable.levelFriendly[1], posFire);
                    }
                    else
                    {
                        MakeBullet(_target.transform.position, StaticVariable.levelFriendly[_type + 2], posFire);
                    }
                }
            }
        }
        // Type 2's other attack animation, "attack 1", spawns its clone one unit left of the
        // target on x and plays a different sound.
        if (_event.ToString() == "attack" && _type == 2)
        {
            if (state.ToString() == "attack 1")
            {
                if (_target != null)
                {
                    AudioController.Play("inkBullet");
                    GameObject clone = Instantiate(_clone, new Vector3(_target.transform.position.x - 1, _target.transform.position.y, _target.transform.position.z), transform.rotation);
                    clone.GetComponent<FriendlyClone>()._Damage = ConvertVariableScreen.GetDamageBullet(_skill._attack, StaticVariable.levelFriendly[_type + 2]);
                    clone.GetComponent<FriendlyClone>()._target = _target;
                }
            }
        }
    }
    void MakeBullet(Vector3 pos, int levelBullet, Transform posFire)
    {
        // The bullet row is found by the skill's _bulletid; First() throws when no row matches.
        MyBullet _myBullet = CSVReader.MyBullets.Where(x => x._id == _skill._bulletid).First();
        GameObject bulletObject = Instantiate(_bullet, posFire.position, transform.rotation);
        // The bullet's PlayMaker FSM gets its aim point through its "Target" variable and, below,
        // its "Speed" and "Damage"; the same damage is also stored on the Bullet component.
        FsmVector3 target = bulletObject.GetComponent<PlayMakerFSM>().FsmVariables.GetFsmVector3("Target");
        target.Value = pos;
        if (_myBullet != null)
        {
            bulletObject.GetComponent<Bullet>().critChance = int.Parse(_myBullet._crit);
            bulletObject.GetComponent<Bullet>().isScale = int.Parse(_myBullet._fadeout);
            FsmFloat speed = bulletObject.GetComponent<PlayMakerFSM>().FsmVariables.GetFsmFloat("Speed");
            FsmFloat damage = bulletObject.GetComponent<PlayMakerFSM>().FsmVariables.GetFsmFloat("Damage");
            bulletObject.GetComponent<Bullet>()._damageBullet = ConvertVariableScreen.GetDamageBullet(_myBullet._attack, levelBullet);
            damage.Value = ConvertVariableScreen.GetDamageBullet(_myBullet._attack, levelBullet);
            speed.Value = ConvertVariableScreen.ConvertFloat(float.Parse(_myBullet._speed));
            bulletObject.GetComponent<Bullet>().posExplosion = pos;
            // Bullets flagged _fly_to_end are moved by physics instead: they are rotated so their
            // local up axis points at the target, pushed with force 1200 and destroyed after 2
            // seconds. For a target straight to the right, Atan2 gives 0°, so zRotation is -90°,
            // which turns up (0,1) into (1,0).
            if (int.Parse(_myBullet._fly_to_end) == 1)
            {
                Vector3 diference = pos - posFire.position;
                float zRotation = Mathf.Atan2(diference.y, diference.x) * Mathf.Rad2Deg - 90f;
                bulletObject.GetComponent<Bullet>().isFlyToEnd = int.Parse(_myBullet._fly_to_end);
                Vector3 direction = Quaternion.AngleAxis(zRotation, Vector3.forward) * new Vector3(0, 1, 1);
                bulletObject.transform.rotation = Quaternion.AngleAxis(zRotation, Vector3.forward);
                bulletObject.GetComponent<Rigidbody2D>().AddForce(direction * 1200);
                Destroy(bulletObject, 2f);
            }
        }
    }
}
