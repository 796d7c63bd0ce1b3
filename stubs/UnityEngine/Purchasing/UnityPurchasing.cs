// Stand-in for UnityEngine.Purchasing.UnityPurchasing: initialises the store stand-in at once, in the caller's frame.
using System.Linq;

namespace UnityEngine.Purchasing
{
    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (builder.Products.Count == 0)
            {
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            var store = new StoreStandIn(listener, new ProductCollection(builder.Products.Select(StoreStandIn.Listing)));
            listener.OnInitialized(store, store);
        }
    }
}
