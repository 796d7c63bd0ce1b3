using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

namespace Sydelio.Common
{
    /// <summary>
    /// The store's listener. At Start the subclass adds its products to a new builder and
    /// initialises the store with it. A buyer's success callback runs only when the store hands
    /// back a paid purchase of the product bought; any other answer runs its failure callback.
    /// </summary>
    public abstract class BaseIap<T> : MonoService<T>, IStoreListener where T : BaseIap<T>
    {
        private IStoreController _controller;
        private IExtensionProvider _extensions;
        private readonly Dictionary<string, ProductMetadata> _prices = new Dictionary<string, ProductMetadata>();
        private string _pendingId;
        private Action _onPendingCompleted;
        private Action _onPendingFailed;

        private bool IsInitialized => _controller != null && _extensions != null;

        private void Start()
        {
            IapInit(ConfigurationBuilder.Instance(StandardPurchasingModule.Instance()));
        }

        /// <summary>
        /// Adds the products to the builder and initialises the store with it.
        /// </summary>
        protected abstract void IapInit(ConfigurationBuilder builder);

        /// <summary>
        /// Reads the local price of every product the store lists; before the store is
        /// initialised there is nothing to read.
        /// </summary>
        protected void Preload()
        {
            if (!IsInitialized) return;
            foreach (var product in _controller.products.all)
            {
                if (product.metadata != null) _prices[product.definition.id] = product.metadata;
            }
        }

        public void Buy(string productId, Action onBuyCompleted, Action onBuyFailed)
        {
            var product = IsInitialized ? _controller.products.WithID(productId) : null;
            if (product == null || !product.availableToPurchase)
            {
                onBuyFailed?.Invoke();
                return;
            }
            _pendingId = productId;
            _onPendingCompleted = onBuyCompleted;
            _onPendingFailed = onBuyFailed;
            _controller.InitiatePurchase(product);
        }

        /// <summary>
        /// The store's price of the product, or the defaults given when the store has none.
        /// </summary>
        public LocalPrice GetLocalPrice(string productId, decimal defaultPrice, string defaultSymbol, string defaultIsoCode)
        {
            if (_prices.TryGetValue(productId, out var metadata))
            {
                return new LocalPrice(metadata.localizedPriceString, metadata.localizedPrice,
                    LocalPrice.SymbolOf(metadata.localizedPriceString, defaultSymbol[0]));
            }
            return new LocalPrice(defaultSymbol + " " + defaultPrice.ToString("###,##0.##"), defaultPrice, defaultSymbol[0]);
        }

        /// <summary>
        /// Asks the store to hand the owned products back to ProcessPurchase.
        /// </summary>
        public void RestorePurchases()
        {
            if (!IsInitialized)
            {
                Debug.Log("Restore purchases failed: the store is not initialised");
                return;
            }
            _extensions.GetExtension<IAppleExtensions>().RestoreTransactions(result => Debug.Log("Restore purchases: " + result));
        }

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            _controller = controller;
            _extensions = extensions;
            Preload();
        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
            Logs.LogError("Store initialisation failed: " + error);
        }

        /// <summary>
        /// A restored product, or one nobody is waiting for, grants nothing here.
        /// </summary>
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
        {
            var product = e.purchasedProduct;
            if (product.definition.id == _pendingId && product.hasReceipt)
            {
                var onCompleted = _onPendingCompleted;
                ClearPending();
                onCompleted?.Invoke();
            }
            return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            if (product.definition.id != _pendingId) return;
            var onFailed = _onPendingFailed;
            ClearPending();
            onFailed?.Invoke();
        }

        private void ClearPending()
        {
            _pendingId = null;
            _onPendingCompleted = null;
            _onPendingFailed = null;
        }
    }

    /// <summary>
    /// A product's local price as GetLocalPrice answers it.
    /// </summary>
    public class LocalPrice
    {
        public LocalPrice(string localizedPriceString, decimal localizedPrice, char symbol)
        {
            this.localizedPriceString = localizedPriceString;
            this.localizedPrice = localizedPrice;
            this.symbol = symbol;
        }

        public string localizedPriceString { get; }
        public decimal localizedPrice { get; }
        public char symbol { get; }

        // The first character of the price string that is not part of the number.
        internal static char SymbolOf(string priceString, char defaultSymbol)
        {
            foreach (var c in priceString)
            {
                if (!char.IsDigit(c) && !char.IsWhiteSpace(c) && c != '.' && c != ',') return c;
            }
            return defaultSymbol;
        }
    }
}
