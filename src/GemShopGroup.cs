/*
 * Same layout as the coin group, for gem packs: Count − 1 clones of the prefab, then each child's
 * ShopCoinItem gets its index and data and joins the coin shop page's LsShopCoinItem, after the
 * coin items because InitShop runs the coins first.
 */
using System.Collections.Generic;
using Sydelio.Common;
using UnityEngine;

public class GemShopGroup : ShopGroupBase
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
                shopCoin.Id = i;
                shopCoin.Infor = data[i];
                UIManager.Instance.CoinShopPage.LsShopCoinItem.Add(shopCoin);
            }
        }
    }
}
