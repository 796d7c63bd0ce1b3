/*
 * Fills one ship entry of an upgrade shop from a ShipUpgradeData: it sets the icon, the star row,
 * and a level label whose colour effect depends on whether the ship's level in the current
 * aircraft data is negative. Init must run before UpdateTextLevel, because the latter reads Data.
 * Both methods find the ship's slot by its name in the global ship upgrade list and use that index
 * into CurrentAircraftData.Ships.
 */
using Sydelio.Common;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AircraftItemShopUi : MonoBehaviour
{
    public Text TextLevel;
    public ShipUpgradeData Data;
    public _2dxFX_ColorChange ColorChange;

    private void Start()
    {
        GetComponent<Button>().onClick.AddListener(Clicked);
    }

    /// <summary>
    /// Stars are shown by activating children of "Stars" in order, cloning the first child whenever
    /// the count goes past the existing children; e.g. Star 3 with two children activates both and
    /// adds one clone. Stars beyond the count are left as they were.
    /// </summary>
    public void Init(ShipUpgradeData data)
    {
        Data = data;
        var star = transform.Find("Stars");
        var icon = transform.Find("Icon").GetComponent<Image>();
        icon.sprite = data.Icon;
        GameHelper.SetSizeFollowHeight(icon, 86);
        int index = MonoService<GameData>.Instance.ShipsUpgradeData.GetIndex(data.Name);
        ColorChange._Tolerance = (MonoService<GameData>.Instance.CurrentAircraftData.Ships[index].Level >= 0) ? 0 : 1;
        for (int i = 0; i < data.Star; i++)
        {
            if (i < star.childCount)
            {
                star.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                Instantiate(star.GetChild(0), star).gameObject.SetActive(true);
            }
        }

        UpdateTextLevel();
    }

    public void UpdateTextLevel()
    {
        int index = MonoService<GameData>.Instance.ShipsUpgradeData.GetIndex(Data.Name);
        if (MonoService<GameData>.Instance.CurrentAircraftData.Ships[index].Level >= 0)
        {
            // E.g. level 2 with a five-entry Levels list shows "2/5"; a negative level clears the
            // label instead.
            TextLevel.text = MonoService<GameData>.Instance.CurrentAircraftData.Ships[index].Level + "/" +
                             Data.Levels.Count;
            ColorChange._Tolerance = 0;
        }
        else
        {
            TextLevel.text = string.Empty;
            ColorChange._Tolerance = 1;
        }
    }

    public void Clicked()
    {
    }
}
