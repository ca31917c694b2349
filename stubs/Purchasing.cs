// Stand-in for Unity IAP, a billing service: it initializes and answers unpaid. Every purchase fails
// with PaymentDeclined and a restore restores nothing, unless a test's own call has marked the
// product paid in UnityPurchasing.paid.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }

    public enum PurchaseProcessingResult { Complete }

    public enum InitializationFailureReason { PurchasingUnavailable }

    public enum PurchaseFailureReason { PaymentDeclined }

    public class ProductDefinition
    {
        public string id;
        public ProductType type;
    }

    public class Product
    {
        public ProductDefinition definition;
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>();
    }

    public interface IAppleExtensions
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal List<Product> products = new List<Product>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new Product { definition = new ProductDefinition { id = id, type = type } });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static HashSet<string> paid = new HashSet<string>();   // only tests add to it

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Store store = new Store { listener = listener, products = builder.products };
            // OnInitialized is called at once, inside Initialize, whereas Unity IAP calls it
            // later.
            listener.OnInitialized(store, store);
        }
    }

    class Store : IStoreController, IExtensionProvider, IAppleExtensions
    {
        public IStoreListener listener;
        public List<Product> products;

        public void InitiatePurchase(string productId)
        {
            Product p = products.First(x => x.definition.id == productId);
            if (UnityPurchasing.paid.Contains(productId)) listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = p });
            else listener.OnPurchaseFailed(p, PurchaseFailureReason.PaymentDeclined);
        }

        public T GetExtension<T>() { return (T)(object)this; }

        public void RestoreTransactions(Action<bool> callback)
        {
            foreach (Product p in products.Where(x => x.definition.type == ProductType.NonConsumable && UnityPurchasing.paid.Contains(x.definition.id)))
            {
                listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = p });
            }
            if (callback != null) callback(true);
        }
    }
}
