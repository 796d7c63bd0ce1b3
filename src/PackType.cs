/// <summary>
/// The ship sale packs, in the order of PackData.ShipSalePacks, PackPopup.PackDecors and the
/// PackController children; the first two carry no drone.
/// </summary>
public enum PackType
{
    DarkPack,
    JusticePack,
    ChampionPack,
    Runner
}
