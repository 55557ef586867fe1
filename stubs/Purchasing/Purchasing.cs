// Stand-in for the in-app purchasing plugin (UnityEngine.Purchasing), not a store. Initialize
// answers one frame later with OnInitialized and the configured products, none with a receipt
// (unpaid), or with OnInitializeFailed while the host's FailInitialize is set. Only a test's own
// call to GiveReceipt gives a product a receipt.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }
    public interface IStoreController { ProductCollection products { get; } }
    public interface IStoreExtension { }
    public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }
    public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }
    public interface IStoreConfiguration { }
    public interface IMicrosoftConfiguration : IStoreConfiguration { bool useMockBillingSystem { get; set; } }
    public interface IGooglePlayConfiguration : IStoreConfiguration { void SetPublicKey(string key); }

    public static class GooglePlay { public const string Name = "GooglePlay"; }
    public static class MacAppStore { public const string Name = "MacAppStore"; }
    public static class AppleAppStore { public const string Name = "AppleAppStore"; }

    public class IDs : IEnumerable
    {
        readonly Dictionary<string, string> ids = new Dictionary<string, string>();
        public void Add(string id, params string[] stores) { foreach (string s in stores) ids[s] = id; }
        internal string For(string store) { return ids.TryGetValue(store, out string id) ? id : null; }
        public IEnumerator GetEnumerator() { return ids.GetEnumerator(); }
    }

    public class ProductDefinition
    {
        public string id { get; internal set; }
        public string storeSpecificId { get; internal set; }
        public ProductType type { get; internal set; }
    }
    public class ProductMetadata
    {
        public string localizedTitle { get; internal set; }
        public string localizedPriceString { get; internal set; }
    }
    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        public ProductMetadata metadata { get; internal set; }
        /// <summary>
        /// This stub always gives true, while in Unity IAP it is false for a product the store did
        /// not report as available.
        /// </summary>
        public bool availableToPurchase { get { return true; } }
        public string receipt { get; internal set; }
        public bool hasReceipt { get { return receipt != null; } }
        public override string ToString() { return definition.id; }
    }
    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();
        public Product WithID(string id) { return all.Find(p => p.definition.id == id); }
    }
    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<Product> products = new List<Product>();
        readonly Settings settings = new Settings();
        /// <summary>
        /// The extra modules passed in are ignored in this stub.
        /// </summary>
        public static ConfigurationBuilder Instance(StandardPurchasingModule first, params object[] rest) { return new ConfigurationBuilder(); }
        public T Configure<T>() where T : IStoreConfiguration { return (T)(object)settings; }
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            products.Add(new Product
            {
                definition = new ProductDefinition { id = id, type = type, storeSpecificId = storeIDs.For(GooglePlay.Name) ?? id },
                metadata = new ProductMetadata { localizedTitle = id, localizedPriceString = "$0.99" }
            });
            return this;
        }
        class Settings : IMicrosoftConfiguration, IGooglePlayConfiguration
        {
            public bool useMockBillingSystem { get; set; }
            public void SetPublicKey(string key) { }
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>Host: the store fails to start while set.</summary>
        public static bool FailInitialize;
        static readonly HashSet<string> receipts = new HashSet<string>();
        static UnityPurchasing() { Host.OnReset(() => { FailInitialize = false; receipts.Clear(); }); }

        /// <summary>Host: the store holds a receipt for this product from now on (a test's own call only).</summary>
        public static void GiveReceipt(string productId) { receipts.Add(productId); }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            int frame = Host.FrameCount;
            Host.AddTicker(() =>
            {
                if (Host.FrameCount == frame) return true;
                if (FailInitialize) { listener.OnInitializeFailed(InitializationFailureReason.PurchasingUnavailable); return false; }
                var store = new Store();
                foreach (Product p in builder.products)
                {
                    if (receipts.Contains(p.definition.id)) p.receipt = "receipt:" + p.definition.id;
                    store.products.all.Add(p);
                }
                listener.OnInitialized(store, store);
                return false;
            });
        }

        class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            public ProductCollection products { get; } = new ProductCollection();
            public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }
            /// <summary>
            /// This stub answers true at once without asking any store to restore purchases, as
            /// Unity IAP does on Apple stores.
            /// </summary>
            public void RestoreTransactions(Action<bool> callback) { callback?.Invoke(true); }
        }
    }
}
