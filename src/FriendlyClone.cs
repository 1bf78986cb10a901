/*
 * Short-lived helper spawned by FriendController with _target and _Damage already set. On the
 * "attack" event of its "attack 2" animation it damages the target, and it destroys itself when
 * any of its animations completes.
 */
using UnityEngine;
using Spine.Unity;

public class FriendlyClone : MonoBehaviour {
    public GameObject _target;
    public float _Damage;
    SkeletonAnimation _anim;

    // Use this for initialization
    void Start()
    {
        _anim = GetComponent<SkeletonAnimation>();
        _anim.state.Complete += AnimStateComplete;
        _anim.state.Event += AnimStateEvent;
    }
    private void AnimStateComplete(Spine.AnimationState state, int trackIndex, int _count)
    {
        Destroy(gameObject);
    }
    void AnimStateEvent(Spine.AnimationState state, int trackIndex, Spine.Event _event)
    {
        if (state.ToString() == "attack 2")
        {
            if (_event.ToString() == "attack" && _target != null)
            {
                AudioController.Play("knightAttack");
                _target.GetComponent<MonsterController>().DamageEnemy(_Damage, false);
            }
        }
    }
}
