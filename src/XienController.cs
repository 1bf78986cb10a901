/*
 * Drives a melee unit through Spine animations. Start sets its damage from
 * StaticVariable.levelBoat[3], hooks the animation callbacks, plays "dung im" once and looks for a
 * target. Each time a clip completes, it searches again if needed and plays attack when a target
 * exists, otherwise "dung im", so the loop advances through completion callbacks. A target is
 * chosen within 2 units horizontally, but the attack event damages every qualifying enemy within
 * 1.3 units.
 */
using UnityEngine;
using Spine;

public class XienController : MonoBehaviour
{
    private int damage;
    SkeletonAnimation _animation;
    GameObject _target;
    
    // Use this for initialization
    void Start()
    {
        // Damage grows by 3 per level: level 0 gives 10, level 4 gives 22.
        damage = 10 + StaticVariable.levelBoat[3] * 3;
        _animation = GetComponent<SkeletonAnimation>();
        _animation.state.Complete += CompleteSpineAnimation;
        _animation.state.Event += SpineEventAnimation;
        _animation.state.SetAnimation(0, "dung im", false);
        FindTarget();
    }

    void CompleteSpineAnimation(Spine.AnimationState state, int trackIndex, int _count)
    {
        // A destroyed target object compares equal to null under Unity's equality, which prompts a
        // new search; a live target is kept without rechecking its range.
        if (_target == null)
        {
            FindTarget();
        }
        if(_target != null)
        {
            _animation.state.SetAnimation(0, "attack", false);   
        }else
        {
            _animation.state.SetAnimation(0, "dung im", false);   
        }
    }
    void SpineEventAnimation(Spine.AnimationState state, int trackIndex, Spine.Event _event)
    {
        // Damage applies only when both the state's and the event's string forms equal "attack".
        if(state.ToString() == "attack" && _event.ToString() == "attack")
        {
            AudioController.Play("knightAttack");
            for (int k = 0; k < SpawnController.listCurrentEnemy.Count; k++)
            {
                if (SpawnController.listCurrentEnemy[k] != null)
                {
                    // Every enemy that is not dead, has _typeMove 0, is not flagged isBoom and
                    // lies within 1.3 units takes damage, not only the target.
                    if (Mathf.Abs(transform.position.x - SpawnController.listCurrentEnemy[k].transform.position.x) < 1.3f)
                    {
                        MonsterController mon = SpawnController.listCurrentEnemy[k].GetComponent<MonsterController>();
                        if (!mon.isDead && mon._typeMove == 0 && !mon.isBoom)
                        {
                            SpawnController.listCurrentEnemy[k].GetComponent<MonsterController> ().DamageEnemy (damage, false);
                        }
                    }
                }
            }
        }
    }
    void FindTarget()
    {
        for (int k = 0; k < SpawnController.listCurrentEnemy.Count; k++)
        {
            // The search keeps the first match in list order and stops once a target is set.
            if (_target == null)
            {
                if (SpawnController.listCurrentEnemy[k] != null)
                {
                    if (Mathf.Abs(transform.position.x - SpawnController.listCurrentEnemy[k].transform.position.x) < 2f)
                    {
                        MonsterController mon = SpawnController.listCurrentEnemy[k].GetComponent<MonsterController>();
                        if (!mon.isDead && mon._typeMove == 0 && !mon.isBoom)
                        {
                            _target = SpawnController.listCurrentEnemy [k];
                        }
                    }
                }
            }
            else
                break;
        }
    }
}
