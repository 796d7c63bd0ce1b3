/*
 * A special bullet that passes through enemies; only a Shield hit despawns it.
 */
using Sydelio;
using Sydelio.Common;
using UnityEngine;

public class Player8SpecialBullet : PlayerBullet
{
    public Player8SpecialBullet()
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
                // E colliders take damage through EnemyTriggerDam; the R, B and G chain below is a
                // separate check.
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
            // Each non-shield hit, including a B tag that deals no damage here, cuts the damage by
            // 10%: 10 becomes 9, then 8.1.
            Dam -= Dam * 0.1f;

        }
    }
    
}
