/// <summary>
/// Settings of this build of the game.
/// </summary>
public static class Build
{
    /// <summary>
    /// Whether rewarded ads are offered; without them the Black Market uses its no-ads prices.
    /// </summary>
    public static bool IsAdsEnable = true;
}
