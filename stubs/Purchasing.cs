// Stand-in for the billing service (Unity IAP, not on this machine), shaped by what Purchaser and
// ShopTextLabel call. It lists the products that Purchaser asks for, each with a placeholder
// price, and a second after a purchase is asked for answers it unpaid, unless a test's own call
// has set StoreStandIn.answersPaid.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public static class StoreStandIn
    {
        public static bool answersPaid;
    }

    public enum ProductType
    {
        NonConsumable
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public interface IPurchasingModule
    {
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        internal List<Product> products = new List<Product>();

        public static ConfigurationBuilder Instance(IPurchasingModule module)
        {
            // The module argument is ignored in this stub, while Unity IAP builds its store from
            // the module it is given.
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new Product { definition = new ProductDefinition { id = id }, metadata = new ProductMetadata { localizedPriceString = "$0.99" } });
            return this;
        }
    }

    public class ProductDefinition
    {
        public string id { get; internal set; }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        public ProductMetadata metadata { get; internal set; }
    }

    public class ProductCollection
    {
        public Product[] all { get; internal set; }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// The store is ready at once.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            // Unlike Unity IAP, which calls OnInitialized later and can call OnInitializeFailed
            // instead, this stub calls OnInitialized before Initialize returns, so the listener
            // runs before any code that follows the Initialize call.
            var store = new Store { listener = listener, products = new ProductCollection { all = builder.products.ToArray() } };
            listener.OnInitialized(store, store);
        }
    }

    class Store : IStoreController, IExtensionProvider
    {
        internal IStoreListener listener;

        public ProductCollection products { get; internal set; }

        public void InitiatePurchase(string productId)
        {
            Product product = System.Array.Find(products.all, p => p.definition.id == productId);
            new GameObject("~StoreAnswer").AddComponent<StoreAnswer>().Answer(listener, product);
        }
    }

    class StoreAnswer : MonoBehaviour
    {
        IEnumerator Answering(IStoreListener listener, Product product)
        {
            yield return new WaitForSeconds(1f);
            if (StoreStandIn.answersPaid) listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
            else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            Destroy(gameObject);
        }

        internal void Answer(IStoreListener listener, Product product)
        {
            StartCoroutine(Answering(listener, product));
        }
    }
}
