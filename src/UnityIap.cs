/*
 * Registers product ids with Unity IAP from the shop, special, pack and VIP data, then starts
 * purchasing with this object as the listener. Buy wraps the base purchase: a completed purchase
 * runs the caller's callback, records the pack as bought and updates the spender user properties.
 */
using System;
using Sydelio;
using Sydelio.Common;
using UnityEngine;
using UnityEngine.Purchasing;

public class UnityIap : BaseIap<UnityIap> {
    private const string CompareKey = "com.galaxyattack.compare";
    private const string SpenderKey = "Spender";
    private const string BigSpenderKey = "BigSpender";
    private const string EarlySpenderKey = "EarlySpender";
    private const string SaleLoverKey = "SaleLover";

    protected override void IapInit(ConfigurationBuilder builder) {
        // Add Coin 
        foreach (var coin in MonoService<GameData>.Instance.ShopCoinData.Coins) {
            // Entries whose id is the empty string are skipped.
            if (coin.Iap != string.Empty) {
                // Each coin entry registers ten ids: the bare id, then the id with 10, 20 and so
                // on up to 90 appended. For example, "x" gives "x", "x10", …, "x90".
                for (int i = 0; i < 100; i += 10) {
                    builder.AddProduct(coin.Iap + (i == 0 ? string.Empty : i.ToString()), ProductType.NonConsumable);
                }
            }
        }

        // Add Gem 
        foreach (var gem in MonoService<GameData>.Instance.ShopCoinData.Gem) {
            if (gem.Iap != string.Empty) {
                for (int i = 0; i < 100; i += 10) {
                    builder.AddProduct(gem.Iap + (i == 0 ? string.Empty : i.ToString()), ProductType.NonConsumable);
                }
            }
        }

        // Add Speacial
        foreach (var special in MonoService<GameData>.Instance.SpecialData.SpecialPackages) {
            if (special.Iap != string.Empty) {
                builder.AddProduct(special.Iap, ProductType.NonConsumable);
            }
        }

        // Add First Buy Package
        foreach (var firstBuy in MonoService<GameData>.Instance.SpecialData.FirstBuy) {
            if (firstBuy.Iap != string.Empty) {
                builder.AddProduct(firstBuy.Iap, ProductType.NonConsumable);
            }
        }

        // Special for USA
        foreach (var item in MonoService<GameData>.Instance.SpecialData.SpeciallUSA) {
            if (item.Iap != string.Empty) {
                builder.AddProduct(item.Iap, ProductType.NonConsumable);
            }
        }

        // loyalty packs
        foreach (var item in MonoService<GameData>.Instance.SpecialData.LoyaltyPoint) {
            if (item.Iap != string.Empty) {
                builder.AddProduct(item.Iap, ProductType.NonConsumable);
            }
        }

        // power skill packs
        var promotionPack = MonoService<GameData>.Instance.PacksItemData.Packs;
        if (promotionPack != null)
        {
            foreach (var item in promotionPack)
            {
                // This check also skips a null id, unlike the empty-string comparisons above.
                if (!string.IsNullOrEmpty(item.Iap))
                {
                    builder.AddProduct(item.Iap, ProductType.NonConsumable);
                }
            }
        }

        // Buy By Dolar 
        if (MonoService<GameData>.Instance.ShopCoinData.C.BuyType == ShopCoinBuyType.Dolar) {
            builder.AddProduct(MonoService<GameData>.Instance.ShopCoinData.C.Iap, ProductType.NonConsumable);
        }

        if (MonoService<GameData>.Instance.ShopCoinData.F.BuyType == ShopCoinBuyType.Dolar) {
            builder.AddProduct(MonoService<GameData>.Instance.ShopCoinData.F.Iap, ProductType.NonConsumable);
        }

        if (MonoService<GameData>.Instance.ShopCoinData.G.BuyType == ShopCoinBuyType.Dolar) {
            builder.AddProduct(MonoService<GameData>.Instance.ShopCoinData.G.Iap, ProductType.NonConsumable);
        }
        builder.AddProduct(SettingPopup.RemoveAdsIap, ProductType.NonConsumable);

        // Ship sale packs get the same ten suffixed ids, with no empty-id check.
        for(int i = 0; i < MonoService<GameData>.Instance.PackData.ShipSalePacks.Count; i++)
        {
            for (int j = 0; j < 100; j += 10)
            {
                builder.AddProduct(MonoService<GameData>.Instance.PackData.ShipSalePacks[i].IAP + (j == 0 ? string.Empty : j.ToString()), ProductType.NonConsumable);
            }
        }

        builder.AddProduct(MonoService<GameData>.Instance.PackData.VipPack.Key, ProductType.NonConsumable);

        // The compare product is registered so that its local price can serve as the big-spender
        // threshold in SetUserProperties.
        builder.AddProduct(CompareKey, ProductType.NonConsumable);

        Debug.Log("Add Iap key done");
        UnityPurchasing.Initialize(this, builder);
        Preload();
    }

    public void Buy(string productId, Action onBuyCompleted = null, Action onBuyFailed = null, bool isSale = false) {
        // The caller's callback runs first, then the pack is recorded, so the spend total read in
        // SetUserProperties is taken after the recording.
        Action compeletedCallback = () =>
        {
            if (onBuyCompleted != null)
                onBuyCompleted();

            MonoService<GameData>.Instance.PlayerInfo.AddBoughtIapPack(productId);
            SetUserProperties(isSale);
        };

        // onBuyFailed is passed to the base purchase unchanged, so a failed purchase records
        // nothing and sets no properties.
        base.Buy(productId, compeletedCallback, onBuyFailed);
    }

    private void SetUserProperties(bool isSale) {
        // Spender and BigSpender are only ever set to true here, never reset to false.
        Users.SetUserProperty(SpenderKey, true.ToString());

        var spent = MonoService<GameData>.Instance.PlayerInfo.GetAllSpent();
        var info = GetLocalPrice(CompareKey, 0, "$", "USD");
        // The total spend is compared with the compare product's local price. For example, a price
        // of 49.99 and 60 spent sets BigSpender.
        if (spent > info.localizedPrice) {
            Users.SetUserProperty(BigSpenderKey, true.ToString());
        }

        // SaleLover is overwritten on every purchase with the latest isSale value.
        Users.SetUserProperty(SaleLoverKey, isSale.ToString());

        // OpenDay is parsed with DateTime.Parse and the current culture. A purchase within three
        // whole days of it marks the user as an early spender.
        TimeSpan timespan = DateTime.Today - DateTime.Parse(MonoService<GameData>.Instance.PlayerInfo.OpenDay);
        if (timespan.TotalDays <= 3) {
            Users.SetUserProperty(EarlySpenderKey, true.ToString());
        }
    }
}
