/*
 * Defines the shop asset that lists coin, gem and Fule offers. Each offer is a ShopCoinInfor with
 * an icon, text, Iap id, amount, price and buy type, and the asset can also hold entries of the
 * richer SpecialCoinShop kind.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "ShopCoinData", menuName = "Datas/ShopCoinData")]
public class ShopCoinData : ScriptableObject
{
    public List<ShopCoinInfor> Coins = new List<ShopCoinInfor>();
    public List<ShopCoinInfor> Gem = new List<ShopCoinInfor>();
    public List<ShopCoinInfor> Fule = new List<ShopCoinInfor>();
    public SpecialCoinShop C;
    public SpecialCoinShop G;
    public SpecialCoinShop F;
}

[Serializable]
public class ShopCoinInfor
{
    public Sprite Icon;
    public string Content;
    public string Iap;
    public int Value;
    public float Price;
    public ShopCoinBuyType BuyType;
}

[Serializable]
public class SpecialCoinShop
{
    public Sprite Icon;
    public string Content;
    public string Iap;
    public int Value;
    /// <summary>
    /// Unlike ShopCoinInfor, these entries also carry an old price, a sale text and a shop type.
    /// </summary>
    public float OldPrice;
    public string Sale;
    public float Price;
    public CoinShopType TypeShop;
    public ShopCoinBuyType BuyType;
}
