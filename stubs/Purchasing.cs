// Stand-in for Unity IAP (UnityEngine.Purchasing), a billing service: its store answers every purchase
// unpaid (OnPurchaseFailed). Only a test's own call to StandInStore.Pay makes it pay.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }
    public enum PurchaseProcessingResult { Complete }
    public enum InitializationFailureReason { PurchasingUnavailable }
    public enum PurchaseFailureReason { PaymentDeclined }

    public interface IPurchasingModule { }
    public interface IExtensionProvider { }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public class ProductDefinition
    {
        public string id, storeSpecificId;
    }

    public class Product
    {
        public ProductDefinition definition;
        public bool availableToPurchase;
    }

    public class ProductCollection
    {
        internal List<Product> all = new List<Product>();
        public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal ProductCollection products = new ProductCollection();

        public static ConfigurationBuilder Instance(IPurchasingModule module) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.all.Add(new Product { definition = new ProductDefinition { id = id, storeSpecificId = id }, availableToPurchase = true });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            StandInStore.current = new StandInStore { listener = listener, products = builder.products };
            // The listener hears OnInitialized at once, inside Initialize; Unity IAP reports it
            // later, asynchronously.
            listener.OnInitialized(StandInStore.current, StandInStore.current);
        }
    }

    public class StandInStore : IStoreController, IExtensionProvider
    {
        internal static StandInStore current;
        internal IStoreListener listener;
        public ProductCollection products { get; internal set; }

        /// <summary>
        /// Every purchase is declined here, whereas Unity IAP hands it to the store's payment flow.
        /// </summary>
        public void InitiatePurchase(Product product) => listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);

        // For tests only: the store takes the payment and hands the product to the listener.
        internal void Pay(string id) => listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = products.WithID(id) });
    }
}
