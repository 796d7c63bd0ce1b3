/*
 * Defines the package asset as four editor-filled lists of purchasable bundles: regular and
 * first-buy packages, SpecialUSA bundles and LoyaltyPoint entries. Each bundle names an Iap id,
 * the coin, gem and fuel it grants, and its current and old price.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Sirenix.OdinInspector;
using RODUtils;
using DG.Tweening;

[CreateAssetMenu(fileName = "SpecialPackages", menuName = "Datas/SpecialPackages")]
public class SpecialPackageData : ScriptableObject
{
    public List<SpecialPackage> SpecialPackages = new List<SpecialPackage>();
    public List<SpecialPackage> FirstBuy = new List<SpecialPackage>();
    public List<SpecialUSA> SpeciallUSA = new List<SpecialUSA>();
    public List<LoyaltyPoint> LoyaltyPoint = new List<LoyaltyPoint>();
}

[Serializable]
public class SpecialPackage
{
    public Sprite Icon;
    public string Content;
    public string Iap;
    public int Coin;
    public int Gem;
    public int Fuel;
    public int RemoveAds;
    public float Price;
    public float OldPrice;
    public string Sale;
    /// <summary>
    /// Both unlock indices default to -1 until they are set in the asset.
    /// </summary>
    public int ShipUnlock = -1;
    public int DroneUnlock = -1;
}

[Serializable]
public class SpecialUSA
{
    public Sprite Icon;
    public string Content;
    public string Iap;
    public int Coin;
    public int Gem;
    public int Fuel;
    public float Price;
    public float OldPrice;
    public string Sale;
    /// <summary>
    /// Uses the same defaults as SpecialPackage, but as two-entry arrays, so one bundle can hold
    /// two ship indices and two drone indices.
    /// </summary>
    public int[] ShipUnlock = new int[] { -1, -1 };
    public int[] DroneUnlock = new int[] { -1, -1 };
}

[Serializable]
public class LoyaltyPoint : SpecialPackage
{
    public int LP;
    public int ExtraLife;
}
