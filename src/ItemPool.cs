/*
 * An item pool that makes room for five of each item prefab on awake. Its spawn methods return the
 * spawned object's ItemBase.
 */
using SpaceShooter;
using UnityEngine;

public class ItemPool : BasePool<ItemPool>
{
    [SerializeField]
    private GameObject itemPrefab;
    [SerializeField]
    private GameObject halloweenItemPrefab;
    
    public override void OnAwake()
    {
        // Must run first, because the base call creates Pool.
        base.OnAwake();
        Pool.GetPoolContainer(itemPrefab).EnsureCapacity(5);
        Pool.GetPoolContainer(halloweenItemPrefab).EnsureCapacity(5);
    }

    public ItemBase SpawnHalloweenItem()
    {
        return Pool.Spawn(halloweenItemPrefab).GetComponent<ItemBase>();
    }
    public ItemBase SpawnItem()
    {
        return Pool.Spawn(itemPrefab).GetComponent<ItemBase>();
    }
}
