/*
 * Base for shop groups, holding an item prefab and an empty, overridable click hook.
 */
using UnityEngine;

public class ShopGroupBase : MonoBehaviour
{
    [SerializeField] protected  GameObject ItemPrefab;
    public virtual void ItemClicked(GameObject o)
    {

    }
}
