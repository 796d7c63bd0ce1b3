/*
 * Builds the home screen's ship, drone and equipped-card previews from the player's data and tints
 * the upgrade icons by affordability. LoadIcon sets up the drone and card, then calls UpdateIcon,
 * which rebuilds the ship and recomputes both tints. Handlers attached while the panel is enabled
 * run these again when player data reloads or gold or gems change.
 */
using Sydelio.Common;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
public class HomeMainPanel : MonoBehaviour
{
    public _2dxFX_ColorChange ShipUpgradeIcon;
    public _2dxFX_ColorChange DroneUpgradeIcon;
    public SkeletonGraphic ShipIcon;
    public SkeletonGraphic ShipShadow;
    public SkeletonGraphic DroneIcons;
    public SkeletonGraphic DroneShadow;
    public SkeletonDataAsset[] ShipSkins;
    public SkeletonDataAsset[] DroneSkins;
    public SkeletonDataAsset[] ShipAniData;
    public SkeletonDataAsset[] DroneAniData;
    [Header("For card equip")]
    // ReSharper disable once InconsistentNaming
    public Sprite BaseCardSprite;
    public Image IconImage, BoundImage;
    private void OnEnable()
    {
        PlayerInfo.AfterLoadData += LoadIcon;
        GameEvent.OnGemChanged += UpdateIcon;
        GameEvent.OnGoldChanged += UpdateIcon;
        LoadIcon();
    }
    private void OnDisable()
    {
        PlayerInfo.AfterLoadData -= LoadIcon;
        GameEvent.OnGemChanged -= UpdateIcon;
        GameEvent.OnGoldChanged -= UpdateIcon;
    }
    private void Start()
    {
        // On first activation OnEnable has already called LoadIcon, so the icons are built a
        // second time here.
        LoadIcon();
    }

    public void LoadIcon()
    {
        var data = MonoService<GameData>.Instance.PlayerInfo;
        // The drone panel shows only when a drone is selected. The check below also depends on the
        // icon's own active state and on its ancestors.
        DroneIcons.transform.parent.gameObject.SetActive(data.IndexDrone!=-1);
        if (DroneIcons.gameObject.activeInHierarchy)
        {
            var rankDrone = MonoService<GameData>.Instance.CurrentAircraftData.Drones[data.IndexDrone].Rank;
            // An index past the end of the animation array falls back to its last entry: drone 5
            // with three assets uses entry 2.
            DroneIcons.skeletonDataAsset = DroneShadow.skeletonDataAsset = DroneAniData[data.IndexDrone >= DroneAniData.Length ? DroneAniData.Length - 1 : data.IndexDrone];
            // Skin names are one below the rank, so rank 1 loads Skin_Lv0. Initialize(true)
            // rebuilds each skeleton so the new asset and skin take effect.
            DroneIcons.initialSkinName = DroneShadow.initialSkinName = $"Skin_Lv{rankDrone - 1}";
            DroneIcons.Initialize(true);
            DroneShadow.Initialize(true);
        }
        UpdateIcon(0);
        var cardItem = data.GetCardInfo;
        // The frame is chosen by star count minus one, so a three-star card uses frame 2. With no
        // card, frame 0 and the base sprite are used. Without DataConfig the images are left
        // unchanged.
        if(cardItem!=null&&DataConfig.Instance)
        {
            BoundImage.sprite = DataConfig.Instance.BoundRewardIconCards[cardItem.NumberStarShow - 1];
            IconImage.sprite = cardItem.IconShow;
        }
        else if(DataConfig.Instance)
        {
            BoundImage.sprite = DataConfig.Instance.BoundRewardIconCards[0];
            IconImage.sprite = BaseCardSprite;
        }
    }

    /// <summary>
    /// The number argument is ignored; it only lets this method match the gold and gem change
    /// events.
    /// </summary>
    public void UpdateIcon(int number)
    {
        var data = MonoService<GameData>.Instance.PlayerInfo;
        var levelCanUpgradeShip = MonoService<GameData>.Instance.ShipsUpgradeData.Ships;
        var levelShip = MonoService<GameData>.Instance.CurrentAircraftData.Ships[data.IndexShip].Level;
        var rankShip = MonoService<GameData>.Instance.CurrentAircraftData.Ships[data.IndexShip].Rank;

        ShipIcon.skeletonDataAsset = ShipShadow.skeletonDataAsset = ShipAniData[data.IndexShip >= ShipAniData.Length ? ShipAniData.Length - 1 : data.IndexShip];
        ShipIcon.initialSkinName = ShipShadow.initialSkinName = $"Skin_Lv{rankShip - 1}";
        ShipIcon.Initialize(true);
        ShipShadow.Initialize(true);

        // A negative ship level returns here and leaves both upgrade tints unchanged.
        if (levelShip < 0)
            return;
     
        // Saturation is 0 at or past the last level entry. Otherwise it is -1 if either the gold
        // or the gem cost in Levels[level] is affordable, and 0 if neither is. For example, level
        // 3 of 5 reads Levels[3], and level 5 gives 0.
        ShipUpgradeIcon._Saturation = levelShip >= levelCanUpgradeShip[data.IndexShip].Levels.Count
            ? 0 : (data.CheckGold(levelCanUpgradeShip[data.IndexShip].Levels[levelShip].Coin) ||
                   data.CheckGem(levelCanUpgradeShip[data.IndexShip].Levels[levelShip].Gem)) ? -1 : 0;
        // Drone costs follow the ship's rule. With no drone selected the drone tint is reset to 0.
        if (data.IndexDrone >= 0)
        {
            if (DroneIcons.gameObject.activeInHierarchy)
            {
                var levelCanUpgradeDrone = MonoService<GameData>.Instance.DronesUpgradeData.Drones;
                var levelDrone = MonoService<GameData>.Instance.CurrentAircraftData.Drones[data.IndexDrone].Level;
                
                DroneUpgradeIcon._Saturation = levelDrone >= levelCanUpgradeDrone[data.IndexDrone].Levels.Count
                    ? 0 : (data.CheckGold(levelCanUpgradeDrone[data.IndexDrone].Levels[levelDrone].Coin) ||
                           data.CheckGem(levelCanUpgradeDrone[data.IndexDrone].Levels[levelDrone].Gem)) ? -1 : 0;
            }
        }
        else
        {
            DroneUpgradeIcon._Saturation = 0;
        }
    }
}
