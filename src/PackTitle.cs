/// <summary>
/// The sale banner named by RemoteConfigExtra.SaleTitle.
/// </summary>
public enum PackTitle
{
    BigSale,
    SuperSale,
    SpecialSale
}
