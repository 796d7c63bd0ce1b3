/*
 * Builds one list item per coin pack. The prefab's parent gets Count − 1 clones, so together with
 * the prefab there is one child per entry. Each child's ShopCoinItem receives its index and data
 * and is added to the coin shop page's shared item list.
 */
using System.Collections.Generic;
using Sydelio.Common;
using UnityEngine;

public class CoinShopGroup : ShopGroupBase
{
    public void Init(List<ShopCoinInfor> data)
    {
        int length = data.Count;
        var parent = ItemPrefab.transform.parent;
        // E.g. 4 packs give 3 clones; an empty list creates none and assigns nothing.
        for (int i = 0; i < length - 1; i++)
        {
            Instantiate(ItemPrefab, parent);
        }

        for (int i = 0; i < length; i++)
        {
            var shopCoin = parent.GetChild(i).GetComponent<ShopCoinItem>();
            if (shopCoin)
            {
                shopCoin.Id = i;
                shopCoin.Infor = data[i];
                UIManager.Instance.CoinShopPage.LsShopCoinItem.Add(shopCoin);
            }
        }
    }
}
