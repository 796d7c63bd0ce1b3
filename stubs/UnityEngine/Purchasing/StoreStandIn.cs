// Stand-in for the app store behind Unity IAP (not Unity's API): it lists the builder's products and
// declines every payment, unless a test has approved the next one.
using System;

namespace UnityEngine.Purchasing
{
    public class StoreStandIn : IStoreController, IExtensionProvider, IAppleExtensions
    {
        private static bool _approveNext;
        private readonly IStoreListener _listener;

        internal StoreStandIn(IStoreListener listener, ProductCollection products)
        {
            _listener = listener;
            this.products = products;
        }

        public ProductCollection products { get; }

        // For tests only, not Unity's API: the next InitiatePurchase of a listed product is paid.
        public static void ApproveNextPurchase() => _approveNext = true;

        // Every listed product is on sale at one cent, as in Unity's editor store.
        internal static Product Listing(ProductDefinition definition) =>
            new Product(definition, new ProductMetadata("$0.01", 0.01m), true);

        public void InitiatePurchase(Product product)
        {
            if (product == null || !product.availableToPurchase)
            {
                _listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
                return;
            }
            if (!_approveNext)
            {
                _listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            _approveNext = false;
            product.transactionID = Guid.NewGuid().ToString("N");
            product.receipt = "{\"Store\":\"StoreStandIn\",\"TransactionID\":\"" + product.transactionID + "\",\"Payload\":\"\"}";
            _listener.ProcessPurchase(new PurchaseEventArgs(product));
        }

        public T GetExtension<T>() where T : IStoreExtension => this is T extension ? extension : default;

        // Hands the owned products bought since initialisation to ProcessPurchase again.
        public void RestoreTransactions(Action<bool> callback)
        {
            foreach (var product in products.all)
            {
                if (product.hasReceipt && product.definition.type == ProductType.NonConsumable)
                {
                    _listener.ProcessPurchase(new PurchaseEventArgs(product));
                }
            }
            callback?.Invoke(true);
        }
    }
}
