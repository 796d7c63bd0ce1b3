/*
 * Deals its set damage to touched objects tagged E or R that have EnemyTriggerDam, and to GiftBox
 * objects tagged G.
 */
using UnityEngine;

public class PowCardDealDamage : MonoBehaviour
{
    [SerializeField] private float damage;

    private void OnTriggerEnter2D(Collider2D hit)
    {
        if (hit.CompareTag("E") || hit.CompareTag("R"))
        {
            var enemy = hit.GetComponent<EnemyTriggerDam>();
            if (enemy)
            {
                enemy.TakeDamage(damage);
            }
        }
        else if (hit.CompareTag("G"))
        {
            hit.GetComponent<GiftBox>().OnHitBullet(damage);
        }
    }

    public void SetDamage(float data)
    {
        damage = data;
    }
}
