/*
 * A player bullet that keeps flying after hitting enemies. Only a Shield hit despawns it; any
 * other hit deals damage, spawns a hit effect and goes through ReduceDam.
 */
using Sydelio;
using Sydelio.Common;
using UnityEngine;

public class PiercingPlayerBullet : PlayerBullet
{
    public PiercingPlayerBullet()
    {
    }

    protected override void OnTriggerEnter2D(Collider2D coll)
    {
        if (!gameObject.activeInHierarchy) return;
        if (coll.tag.Equals("Shield"))
        {
            coll.GetComponent<BossShield>().TakeDamage(Dam,false);
            Singleton<BulletPool>.Instance.Pool.Despawn(Trans);
        }
        else
        {
            
            if (coll.tag.Equals("E"))
            {
                coll.GetComponent<EnemyTriggerDam>().TakeDamage(Dam);
            }

            if (coll.tag.Equals("R"))
            {
               
                coll.GetComponent<EnemyBase>().TakeDamage(Dam, false);
            }
            else if (coll.tag.Equals("B"))
            {

            } else if (coll.tag.Equals("G"))
            {
                //down enemy
                coll.GetComponent<GiftBox>().OnHitBullet(Dam);
                
            }

            Singleton<EffectPool>.Instance.Pool.Spawn(GameConfig.Instance.PlayerBulletHitEffects[PlayerId], coll.transform.position, null);
            ReduceDam();
        }
    }

    /// <summary>
    /// Removes a fraction of the current damage. The call above passes no argument, so with the
    /// default of 0 the damage stays the same; a fraction of 0.25 would turn 20 into 15.
    /// </summary>
    protected virtual void ReduceDam(float damReduce = 0f)
    {
        Dam -= Dam * damReduce;
    }
}
