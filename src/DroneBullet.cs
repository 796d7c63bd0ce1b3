/*
 * Applies a drone bullet's hit on any trigger contact while the bullet is active. It first deals
 * damage according to the collider's tag. It then spawns the hit effect. Finally it returns the
 * bullet to DroneBulletPool or, when OnDie has a subscriber, leaves the ending to that handler.
 */
using System;
using Sydelio.Common;
using UnityEngine;

public class DroneBullet : MonoBehaviour
    {
        public float Dam = 0;

        public GameObject HitEnemyEffect;

        public Action OnDie;

        private void OnTriggerEnter2D(Collider2D coll)
        {
            if (!gameObject.activeInHierarchy) return;

            if (coll.tag.Equals("Shield"))
            {
                coll.GetComponent<BossShield>().TakeDamage(Dam);
            }

            if (coll.tag.Equals("E"))
            {
                coll.GetComponent<EnemyTriggerDam>().EnemyBase.TakeDamage(Dam);
            }
            
            // Shield and E are checked independently, while R and G form one chain. A collider
            // with none of these tags still triggers the effect and the removal below.
            if(coll.tag.Equals("R"))
            {
                coll.GetComponent<EnemyBase>().TakeDamage(Dam);
            }
            else if (coll.tag.Equals("G"))
            {
                coll.GetComponent<GiftBox>().OnHitBullet(Dam);
            }
            
            var explosion =
                Singleton<EffectPool>.Instance.Pool.Spawn(HitEnemyEffect).transform;
            explosion.position = transform.position;
    
            if (OnDie == null)
            {
                Singleton<DroneBulletPool>.Instance.Pool.Despawn(transform);
            }
            else
            {
                OnDie.Invoke();
            }
        }
    }
