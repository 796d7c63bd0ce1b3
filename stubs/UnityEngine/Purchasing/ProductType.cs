// Stand-in for UnityEngine.Purchasing.ProductType: whether a product is used up or owned for good.
namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable
    }
}
