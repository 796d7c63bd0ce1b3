/*
 * Asset grouping the sprites for gold, gem, fuel, Item3, Item5, Item10 and a bomb in one place.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ImageData", menuName = "Datas/ImageData")]
public class ImageData : ScriptableObject {
    public Sprite        GoldIcon;
    public Sprite        GemIcon;
    public Sprite        FuelIcon;
    public Sprite        Item3;
    public Sprite        Item5;
    public Sprite        Item10;
    public Sprite        Bomb;
}
