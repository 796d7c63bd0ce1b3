using Sydelio;
using Sydelio.Common;
using UnityEngine;

/// <summary>
/// A player bullet: damages what it hits (shield, enemy part, enemy, gift box), shows the ship's
/// hit effect and goes back to BulletPool. Other contacts, such as a boss root, are passed through.
/// </summary>
public class PlayerBullet : MonoBehaviour
{
    public float Dam;
    public int PlayerId;
    [HideInInspector]
    public Transform Trans;

    private SpriteRenderer _render;

    protected virtual void Awake()
    {
        Trans = transform;
        _render = GetComponent<SpriteRenderer>();
    }

    public void InitBullet(float dam, int playerId = 0, Sprite icon = null)
    {
        Dam = dam;
        PlayerId = playerId;
        if (icon && _render)
        {
            _render.sprite = icon;
        }
    }

    protected virtual void OnTriggerEnter2D(Collider2D coll)
    {
        if (!gameObject.activeInHierarchy) return;
        if (coll.tag.Equals("Shield"))
        {
            coll.GetComponent<BossShield>().TakeDamage(Dam, false);
        }
        else if (coll.tag.Equals("E"))
        {
            coll.GetComponent<EnemyTriggerDam>().TakeDamage(Dam);
        }
        else if (coll.tag.Equals("R"))
        {
            coll.GetComponent<EnemyBase>().TakeDamage(Dam, false);
        }
        else if (coll.tag.Equals("G"))
        {
            coll.GetComponent<GiftBox>().OnHitBullet(Dam);
        }
        else
        {
            return;
        }

        Singleton<EffectPool>.Instance.Pool.Spawn(GameConfig.Instance.PlayerBulletHitEffects[PlayerId], Trans.position, null);
        Singleton<BulletPool>.Instance.Pool.Despawn(Trans);
    }
}
