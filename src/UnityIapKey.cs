/*
 * Static tables of product ids paired with display prices for gold, gem and fuel packs, plus two
 * single product keys. IapInfor is the plain id-and-price pair the lists hold.
 */
using System.Collections.Generic;

public class UnityIapKey{

    // Repeat gold packs item name android IAP
    public static List<IapInfor> Golds = new List<IapInfor>(){
        new IapInfor("com.spaceshooter.goldpack1", "0.99"),
        new IapInfor("com.spaceshooter.goldpack2", "1.99"),
        new IapInfor("com.spaceshooter.goldpack3", "4.99"),
        new IapInfor("com.spaceshooter.goldpack4", "9.99"),
        new IapInfor("com.spaceshooter.goldpack5", "19.99"),
    };

    // Repeat gem item name android IAP
    public static List<IapInfor> Gems = new List<IapInfor>(){
        new IapInfor("com.spaceshooter.gempack1", "1.99"),
        new IapInfor("com.spaceshooter.gempack2", "4.99"),
        new IapInfor("com.spaceshooter.gempack3", "9.99"),
        new IapInfor("com.spaceshooter.gempack4", "19.99"),
        new IapInfor("com.spaceshooter.gempack5", "49.99"),
        new IapInfor("com.spaceshooter.gempack6", "99.99")
    };

    // Repeat fuel item name android IAP
    public static List<IapInfor> Fuels = new List<IapInfor>(){
        new IapInfor("com.spaceshooter.fuelpack1", "1.99"),
        new IapInfor("com.spaceshooter.fuelpack2", "4.99"),
        new IapInfor("com.spaceshooter.fuelpack3", "9.99"),
        new IapInfor("com.spaceshooter.fuelpack4", "19.99"),
        new IapInfor("com.spaceshooter.fuelpack5", "49.99"),
        new IapInfor("com.spaceshooter.fuelpack6", "99.99"),
    };

    /// <summary>
    /// These are constants, so their values are compiled into every place that uses them.
    /// </summary>
    public const string RemoveAdsKey = "overdrive.removeads";
    public const string NoelOfferKey = "overdrive.noeloffer";

}

public class IapInfor{
    public string Key;
    /// <summary>
    /// The price is kept as the text given, for example "0.99", not as a number.
    /// </summary>
    public string Price;

    /// <summary>
    /// The price defaults to an empty string when only a key is given.
    /// </summary>
    public IapInfor(string key, string price = ""){
        this.Key = key;
        this.Price = price;
    }
}
