/*
 * Each frame, every spawned pooled item within _radius of this object is collected: its pickup
 * effect is applied and it is despawned. Update walks every container of the item pool and calls
 * HitItem for each item in range. Those items go into a list that is despawned only after both
 * loops finish, so the pool's spawned collections are not changed while they are being enumerated.
 * HitItem reads the item's id and then raises the bullet level, starts super mode, counts a
 * Halloween item, or switches the player's ship.
 */
using System.Collections.Generic;
using Sydelio;
using Sydelio.Common;
using UnityEngine;

public class ItemCheckRegion : MonoBehaviour
{
    private Transform _transform;
    [SerializeField]
    private float _radius = 2f;

    /// <summary>
    /// Reused every frame to hold this frame's pickups; Update clears it first.
    /// </summary>
    private List<PoolBehaviour> itemPoolBehaviours = new List<PoolBehaviour>();
    private void Awake()
    {
        _transform = transform;
    }

    private void Update()
    {
        itemPoolBehaviours.Clear();
        var container = Singleton<ItemPool>.Instance.Pool.GetContainer();
        foreach (var con in container)
        {
            foreach (var item in con.Value.GetSpawnedEnumerable())
            {
                // Only x and y are compared, so depth does not matter, and an item exactly at the
                // radius counts as inside.
                if (Vector2.Distance(_transform.position, item.transform.position) <= _radius)
                {
                    HitItem(item.transform);
                    itemPoolBehaviours.Add(item);
                }
            }
        }

        if (container.Count > 0)
        {
            //despawn After loop
            foreach (var item in itemPoolBehaviours)
            {
                item.Despawn();
            }
        }
    }

    private void HitItem(Transform item)
    {
        if (item.CompareTag("I"))
        {
            SoundController.PlaySoundEffect(SoundController.Instance.EatItem);
            var itemScript = item.GetComponent<ItemBase>();
            int id = itemScript.GetId();
            if (id == (int)ItemID.Bullet)
            {
                if(PlayerController.Instance.PlayerBulletLevel <10)
                {
                    PlayerController.Instance.PlayerBulletLevel++;
                }
                PlayerController.Instance.ShowLevelUpEffect();
            }
            else if (id == (int)ItemID.Power)
            {
                PlayerController.Instance.SetSuper();
                PlayerController.Instance.ShowPowerEffect();
            }else if(id == (int)ItemID.HalloweenItem)
            {
                HalloweenItem halloweenItem = item.GetComponent<HalloweenItem>();
                Singleton<HalloweenModeController>.Instance.halloweenItems[halloweenItem.type]++;
                PlayerController.Instance.ShowCollectHalloweenEffect();
            }
            else
            {
                // Every other id is shifted down by 2 to get a ship index; for example, id 5
                // selects ship index 3.
                id-=2;
                Service<GamePlayState>.Instance.CurPlayerIndex = id;
                PlayerController.Instance.ChangePlayer(id);
                PlayerController.Instance.CurPlayer.StartAttack();
                PlayerController.Instance.ShowChangeShipEffect();
            }
        }
    }
}
