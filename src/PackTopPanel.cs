/*
 * Fills the upper half of the pack popup for a PackType. It takes both divider lines and the ship
 * frame from the type's PackDecor and makes only the ship object at the type's index visible. It
 * sets the pack name and shows either one bonus slot or a drone slot plus a bonus slot.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static PackPopup;
using Sydelio.Common;

public class PackTopPanel : MonoBehaviour
{
    [SerializeField]
    private Image _topLine;
    [SerializeField]
    private Image _botLine;
    [SerializeField]
    private Image _shipFrame;
    [SerializeField]
    private Text _txtPackName;
    [SerializeField]
    private List<GameObject> _lsShip;

    [Header("one bonus")]
    [SerializeField]
    private GameObject _oneBonus;
    [SerializeField]
    private PackBonusItem _oneItem;

    [Header("two bonus")]
    [SerializeField]
    private GameObject _twoBonus;
    [SerializeField]
    private PackBonusItem _drone;
    [SerializeField]
    private PackBonusItem _twoItem;

    private void SetActiveBonus(bool oneBonus, bool twoBonus)
    {
        _oneBonus.SetActive(oneBonus);
        _twoBonus.SetActive(twoBonus);
    }

    public void SetTop(PackType type)
    {
        PackDecor decor = UIManager.Instance.PackPopup.PackDecors[(int)type];
        ShipSalePack packData = MonoService<GameData>.Instance.PackData.ShipSalePacks[(int)type];

        // Both divider lines share the decor's Line sprite.
        _botLine.sprite = _topLine.sprite = decor.Line;
        // Every ship is hidden first so only the one at (int)type stays visible; _lsShip must
        // follow the PackType order.
        _lsShip.ForEach(ship => ship.gameObject.SetActive(false));
        _lsShip[(int)type].gameObject.SetActive(true);
        _txtPackName.text = packData.PackName;
        _shipFrame.sprite = decor.ShipFrame;

        // Types ordered before ChampionPack show only the bonus reward. ChampionPack and later
        // types, which also grant a drone, show the drone's icon from DronesUpgradeData by the
        // pack's DroneId, without a count, beside the bonus reward.
        if (type < PackType.ChampionPack)
        {
            SetActiveBonus(true, false);
            _oneItem.SetItem(packData.BonusReward.Icon, packData.BonusReward.Number, true);
        }
        else
        {
            SetActiveBonus(false, true);
            _drone.SetItem(MonoService < GameData>.Instance.DronesUpgradeData.Drones[packData.DroneId].Icon, 1, isHasNumber: false);
            _twoItem.SetItem(packData.BonusReward.Icon, packData.BonusReward.Number, true);
        }
    }
}
