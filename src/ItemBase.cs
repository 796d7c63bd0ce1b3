/*
 * Base for falling pickups. SetItem turns an item id into sprites: a ship item becomes a random
 * owned ship and a Halloween item becomes an entry chosen from the current wave. Update moves the
 * item by _moveDirect per second and returns it to the item pool once it falls below the bullet
 * range.
 */
using Sydelio.Common;
using UnityEngine;
using Sydelio;

public class ItemBase : MonoBehaviour
{
    /// <summary>
    /// The value -1 matches no id, so the first SetItem on a fresh item always loads its sprites.
    /// </summary>
    [SerializeField] int _curId = -1;

    [SerializeField] SpriteRenderer _inRotate = null;
    [SerializeField] SpriteRenderer _outRotate = null;
    [SerializeField] SpriteRenderer _icon = null;
    [SerializeField] Vector3 _moveDirect = new Vector3();
    protected Transform _transform;

    #region UNITY FUNCTIONS

    protected virtual void Awake()
    {
        _transform = transform;
    }
    #endregion

    #region public function
    public virtual void SetItem(int id)
    {
        HalloweenData halloween = MonoService<GameData>.Instance.HalloweenData;
        var index = 0;
       
        // Ship items pick among ships with Level >= 0 other than the current one, and ship list
        // index i becomes item id i + 2. For example, owned ships at indices 1 and 3 with current
        // index 1 give id 5.
        if(id == (int)ItemID.Ship)
        {
            var listShip = MonoService<GameData>.Instance.CurrentAircraftData.Ships;
            var listIndex = new System.Collections.Generic.List<int>();
            for(int i = 0; i < listShip.Count; i++)
            {
                if(listShip[i].Level >= 0)
                {
                    if(i != Service<GamePlayState>.Instance.CurPlayerIndex)
                    {
                        listIndex.Add(i);
                    }
                }
            }
            // With no other ship owned, the item is the current ship's.
            if (listIndex.Count == 0)
            {
                listIndex.Add(Service<GamePlayState>.Instance.CurPlayerIndex);
            }
            var rd = Random.Range(0, listIndex.Count);
            id = listIndex[rd] + 2;
        }

        // The Halloween icon and type are refreshed on every call, since the entry depends on the
        // current wave even when the id is unchanged.
        if(id == (int)ItemID.HalloweenItem)
        {
            index = halloween.GetItem(Singleton<HalloweenModeController>.Instance.waves);
            _icon.sprite = halloween.itemInfor[index].Icon;
            GetComponent<HalloweenItem>().type = index;
        }
        // Sprites are reloaded only when the id differs from the last one, so a reused item keeps
        // its sprites for a repeated id.
        if (_curId != id)
        {
            _curId = id;
            if (_curId == (int)ItemID.HalloweenItem)
            {
                _icon.sprite = halloween.itemInfor[index].Icon;
                GetComponent<HalloweenItem>().type = index;
            }
            else
            {
                _inRotate.sprite = MonoService<GameData>.Instance.ItemsData.Items[id].InRotate;
                _outRotate.sprite = MonoService<GameData>.Instance.ItemsData.Items[id].OutRotate;
                _icon.sprite = MonoService<GameData>.Instance.ItemsData.Items[id].Icon;
                GameHelper.SetSizeY(_icon, 80);
            }

        }
    }
    public int GetId()
    {
        return _curId;
    }
    #endregion

    #region private function
    protected virtual void Update()
    {
        // Translate uses local space by default, so a rotated item moves along its own axes.
        _transform.Translate(_moveDirect * Time.deltaTime);

        // Items are despawned once below the negative bullet range.
        if (_transform.position.y < -GameConfig.Instance.BulletMoveRangY)
        {
            Singleton<ItemPool>.Instance.Pool.Despawn(transform);
        }
    }
    #endregion
 
}
