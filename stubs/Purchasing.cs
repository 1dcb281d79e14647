// Stand-in for Unity IAP (UnityEngine.Purchasing, its Security namespace and the Stores namespace):
// the store initializes and calls OnInitialized, and answers every purchase unpaid
// (OnPurchaseFailed). Only a test may make a purchase paid, by calling ProcessPurchase itself
// with a PurchaseEventArgs it builds.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public interface IPurchasingModule { }
    public interface IExtensionProvider { }
    /// <summary>
    /// This stub's controller has only InitiatePurchase(string). Unity IAP's IStoreController also
    /// has products, other InitiatePurchase overloads, FetchAdditionalProducts and
    /// ConfirmPendingPurchase.
    /// </summary>
    public interface IStoreController { void InitiatePurchase(string productId); }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ProductDefinition
    {
        public string id { get; private set; }
        public ProductType type { get; private set; }
        public ProductDefinition(string id, ProductType type) { this.id = id; this.type = type; }
    }

    public class Product
    {
        /// <summary>
        /// This stub's Product carries only its definition. Unity IAP's Product also has metadata,
        /// availableToPurchase, transactionID, hasReceipt and receipt.
        /// </summary>
        public ProductDefinition definition { get; private set; }
        public Product(ProductDefinition definition) { this.definition = definition; }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }
        public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
    }

    public class ConfigurationBuilder
    {
        internal List<ProductDefinition> products = new List<ProductDefinition>();
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Engine.After(0.1f, () => listener.OnInitialized(new Store(listener, builder.products), new Store(listener, builder.products)));
        }

        class Store : IStoreController, IExtensionProvider
        {
            readonly IStoreListener listener;
            readonly List<ProductDefinition> products;
            public Store(IStoreListener listener, List<ProductDefinition> products) { this.listener = listener; this.products = products; }

            public void InitiatePurchase(string productId)
            {
                ProductDefinition d = products.Find(p => p.id == productId);
                PurchaseFailureReason reason = d == null ? PurchaseFailureReason.ProductUnavailable : PurchaseFailureReason.PaymentDeclined;
                Product product = new Product(d ?? new ProductDefinition(productId, ProductType.Consumable));
                Debug.Log("Store: " + productId + " not paid (" + reason + ")");
                Engine.After(0.5f, () => listener.OnPurchaseFailed(product, reason));
            }
        }
    }
}

namespace UnityEngine.Purchasing.Security
{
    public class IAPSecurityException : System.Exception { }
}

namespace Stores
{
    // The scripts name this namespace and use nothing from it.
    public static class StoreNames { }
}
