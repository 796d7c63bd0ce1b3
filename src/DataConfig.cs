/*
 * Scene-wide holder of UI colors and sprites, reached through a static Instance that is set in
 * Awake.
 */
using DG.Tweening;
using Sydelio;
using UnityEngine;
using UnityEngine.UI;

public class DataConfig : MonoBehaviour
{
    /// <summary>
    /// Each DataConfig that wakes overwrites this, so with several in a scene the last one wins. It
    /// stays null until the first Awake.
    /// </summary>
    public static DataConfig Instance;
    public Sprite BombSprite;

    [Header("Color text")]
    public Color GemColor;
    public Color GemPriceColor;
    public Color GoldColor;
    public Color FuelColor;
    public Color VideoColor;
    public Color DolarColor;
    public Color WarningColor;
    public Color AlphaZeroColor;
    public Color ColorLevelCantPlay;
    public Color SelectedTxtColor;
    public Color DeselectedTxtColor;
    public Color BlueTxtColor;

    [Header("Button")]
    public Sprite BtnActiveBlue;
    public Sprite BtnActiveYellow;
    public Sprite BtnDeactiveGray;
    public Sprite BtnDeactiveDark;
    public Sprite BtnItalicYellow;
    public Sprite BtnItalicGray;

    [Header("Box Sprite")]
    public Sprite BadBoxSprite;
    public Sprite NormalBoxSprite;
    public Sprite GoodBoxSprite;

    [Header("Currency Icon")]
    public Sprite GemSprite;
    public Sprite CoinSprite;
    public Sprite FuelSprite;
    public Sprite AdsSprite;

    [Header("Bound card")]
    public Sprite[] BoundCards;
    public Sprite[] BoundIconCards;
    public Sprite[] BoundRewardIconCards;
    private void Awake()
    {
        Instance = this;
    }

    [ContextMenu("Change")]
    public void ChangeToWhite()
    {
        GemColor = Color.white;
        GoldColor = Color.white;
        FuelColor = Color.white;
        VideoColor = Color.white;
        DolarColor = Color.white;
    }

}
