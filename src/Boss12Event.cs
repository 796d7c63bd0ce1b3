/*
 * Relays one named Spine event from the boss's animation to the shooting method that matches the
 * boss's current attack type. Those coroutines run on this component, so disabling it stops them,
 * not the boss's own coroutines.
 */
using Spine;
using Spine.Unity;
using UnityEngine;

public class Boss12Event : MonoBehaviour {

	[SerializeField,SpineEvent]
    private string _event;

	[SerializeField]
    private Boss12 _boss;

	void Start () {
        OnAtkEvent();
    }

    private void OnAtkEvent()
    {
        _boss.Anim.AnimationState.Event += HandleEvent;
    }

	private void OnDisable()
	{
        StopAllCoroutines();
	}

	private void HandleEvent(TrackEntry trackEntry, Spine.Event e) {
        // Other events are ignored; the Skill case fires its single fireball at once, without a
        // coroutine.
        if (e.Data.Name == _event)
        {
            switch(_boss.type)
            {
                case Boss12.AttackType.Target:
                    
                    StartCoroutine(_boss.ShootTargetAtk());
                    break;
                case Boss12.AttackType.Normal:
                    StartCoroutine(_boss.ShootNormalAtk());
                    break;
                case Boss12.AttackType.Laser:
                    StartCoroutine(_boss.ShootLaser());
                    break;
                case Boss12.AttackType.Skill:
                    _boss.ShootFireBall();
                    break;
            }
        }
    }
}
