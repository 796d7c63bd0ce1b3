// Stand-in for UnityEngine.Purchasing.IStoreController, IExtensionProvider and the Apple restore extension.
using System;

namespace UnityEngine.Purchasing
{
    public interface IStoreController
    {
        ProductCollection products { get; }
        /// <summary>
        /// Unity also has an overload that takes a product id.
        /// </summary>
        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension
    {
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }
}
