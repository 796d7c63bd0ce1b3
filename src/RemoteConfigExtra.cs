/// <summary>
/// The sale settings of the remote config, as ConfigByFireBase.SetData last applied them. Until
/// then no sale runs.
/// </summary>
public static class RemoteConfigExtra
{
    public static bool RemoteFetched;
    /// <summary>
    /// True while a coin or gem sale runs.
    /// </summary>
    public static bool IsHasSale;
    /// <summary>
    /// Sale percentages of the coin and gem packs ("20", "30", ...), appended to the product ids;
    /// empty when there is none.
    /// </summary>
    public static string SaleCoin = string.Empty;
    public static string SaleGem = string.Empty;
    /// <summary>
    /// A PackTitle value; negative when no ship pack sale runs.
    /// </summary>
    public static int SaleTitle = -1;
    /// <summary>
    /// Sale percentages appended to the ship sale pack product ids; empty for the full price.
    /// </summary>
    public static string SaleChampionRunner = string.Empty;
    public static string SaleDarkJustice = string.Empty;
    public static string SaleTime = string.Empty;
}
