/*
 * Damages the player on contact with a collider tagged "P", and returns itself to the
 * EnemyBulletPool after any trigger contact.
 */
using Sydelio;
using Sydelio.Common;
using UnityEngine;

public class EnemyBullet : MonoBehaviour
{
	public float Dam = 1;
	void OnTriggerEnter2D(Collider2D coll)
	{
		if (!gameObject.activeInHierarchy) return;
		if (coll.tag.Equals("P"))
		{
			PlayerController.Instance.HitPlayer();
		}
		Singleton<EnemyBulletPool>.Instance.Pool.Despawn(transform);
	}
}
