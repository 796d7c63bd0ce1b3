/*
 * Creates one item per fuel pack under the prefab's parent, as Count − 1 clones plus the prefab,
 * and gives each one its data. Unlike the coin and gem groups, it sets no Id and adds nothing to
 * the page's shared list.
 */
using System.Collections.Generic;
using UnityEngine;

public class FuelShopGroup : ShopGroupBase
{
    public void Init(List<ShopCoinInfor> data)
    {
        int length = data.Count;
        var parent = ItemPrefab.transform.parent;
        for (int i = 0; i < length - 1; i++)
        {
            Instantiate(ItemPrefab, parent);
        }

        for (int i = 0; i < length; i++)
        {
            var shopCoin = parent.GetChild(i).GetComponent<ShopCoinItem>();
            if (shopCoin)
            {
                shopCoin.Infor = data[i];
            }
        }
    }
}
