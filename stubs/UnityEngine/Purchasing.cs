// Stand-in for Unity IAP (UnityEngine.Purchasing): initializing answers OnInitialized, and every
// purchase answers unpaid (OnPurchaseFailed, PaymentDeclined). No store is reached.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
        NoProductsAvailable,
        AppNotKnown
    }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable,
        ExistingPurchasePending,
        ProductUnavailable,
        SignatureInvalid,
        UserCancelled,
        PaymentDeclined,
        DuplicateTransaction,
        Unknown
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public interface IPurchasingModule
    {
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public class Product
    {
    }

    public class PurchaseEventArgs
    {
    }

    public static class GooglePlay
    {
        public const string Name = "GooglePlay";
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        private static readonly StandardPurchasingModule instance = new StandardPurchasingModule();

        public static StandardPurchasingModule Instance() => instance;
    }

    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        private readonly Dictionary<string, string> storeIds = new Dictionary<string, string>();

        public void Add(string id, params string[] stores)
        {
            foreach (var store in stores)
                storeIds[store] = id;
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() => storeIds.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<string> products = new List<string>();

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            // Only the id is kept; the product type and store IDs are ignored, whereas Unity
            // builds its catalog from them.
            products.Add(id);
            return this;
        }
    }

    public static class UnityPurchasing
    {
        private class StoreController : IStoreController, IExtensionProvider
        {
            public IStoreListener listener;

            /// <summary>
            /// Nothing is paid: the listener hears PaymentDeclined.
            /// </summary>
            public void InitiatePurchase(string productId) => listener.OnPurchaseFailed(new Product(), PurchaseFailureReason.PaymentDeclined);
        }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var controller = new StoreController { listener = listener };
            // The listener hears OnInitialized at once, inside this call; Unity answers later and
            // can call OnInitializeFailed instead.
            listener.OnInitialized(controller, controller);
        }
    }
}
