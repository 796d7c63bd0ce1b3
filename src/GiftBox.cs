using Sydelio.Common;
using UnityEngine;

/// <summary>
/// A gift box (tag "G"): bullets break it, and it then drops its items.
/// </summary>
public class GiftBox : MonoBehaviour
{
    [SerializeField]
    private float _hp = 10;
    [SerializeField]
    private int _numItem = 2;

    private float _curHp;
    private Transform _trans;

    private void Awake()
    {
        _trans = transform;
    }

    private void OnEnable()
    {
        _curHp = _hp;
    }

    public void OnHitBullet(float dam)
    {
        if (_curHp <= 0) return;
        _curHp -= dam;
        if (_curHp > 0) return;

        for (int i = 0; i < _numItem; i++)
        {
            var item = Singleton<ItemPool>.Instance.SpawnItem();
            item.transform.position = _trans.position + new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(-0.5f, 0.5f));
            // A bullet or a power item.
            item.SetItem(Random.Range(0, 2));
        }
        Singleton<EnemyPool>.Instance.Pool.Despawn(_trans);
    }
}
