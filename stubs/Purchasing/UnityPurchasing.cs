// Stand-in for Unity IAP's set-up and store (UnityEngine.Purchasing; the package and the stores'
// billing are not here): initialising with a ConfigurationBuilder's products gives the listener an
// IStoreController on the next frame; the billing answers unpaid, so every purchase fails, unless a
// test sets UnityPurchasing.Paid.
using System.Collections.Generic;
using System.Globalization;
using StandIns;

namespace UnityEngine.Purchasing
{
    public enum InitializationFailureReason
    {
        NoProductsAvailable
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public enum PurchaseProcessingResult
    {
        Complete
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

        void InitiatePurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);

        void OnInitializeFailed(InitializationFailureReason error);

        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);

        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }

        public Product purchasedProduct { get; private set; }
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        private static readonly StandardPurchasingModule instance = new StandardPurchasingModule();

        public static StandardPurchasingModule Instance()
        {
            return instance;
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        private ConfigurationBuilder()
        {
        }

        /// <summary>
        /// The module is ignored here, whereas Unity IAP's builder takes its store configuration
        /// from the modules it is given.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        /// <summary>
        /// The product type is dropped here; Unity IAP keeps it on the ProductDefinition.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.RemoveAll(p => p.id == id);
            products.Add(new ProductDefinition(id));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// Stand-in only, for tests alone: while true the billing answers paid and purchases
        /// complete. False (unpaid) by default.
        /// </summary>
        public static bool Paid;

        /// <summary>
        /// The prices the stand-in store gives its products, in the order they were added.
        /// </summary>
        private static readonly decimal[] prices = { 0.99m, 4.99m, 19.99m, 49.99m, 99.99m };

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            List<Product> products = new List<Product>();
            foreach (ProductDefinition definition in builder.products)
            {
                // Prices come from the fixed table by position and cycle after five, so the sixth
                // product gets 0.99 again, and the title is the product id. The real store reports
                // each product's own localized price and title.
                decimal price = prices[products.Count % prices.Length];
                string priceString = "$" + price.ToString("0.00", CultureInfo.InvariantCulture);
                products.Add(new Product(definition, new ProductMetadata(priceString, definition.id)));
            }
            Debug.Log("[IAP] initialising with " + products.Count + " products");
            StandInRunner.Frames(() =>
            {
                if (products.Count == 0)
                {
                    listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                    return;
                }
                listener.OnInitialized(new StoreController(listener, new ProductCollection(products.ToArray())), new ExtensionProvider());
            });
        }

        private sealed class ExtensionProvider : IExtensionProvider
        {
        }

        private sealed class StoreController : IStoreController
        {
            private readonly IStoreListener listener;

            public StoreController(IStoreListener listener, ProductCollection products)
            {
                this.listener = listener;
                this.products = products;
            }

            public ProductCollection products { get; private set; }

            /// <summary>
            /// Answers on the next frame: ProcessPurchase when paid, else OnPurchaseFailed with
            /// PaymentDeclined.
            /// </summary>
            public void InitiatePurchase(Product product)
            {
                bool paid = Paid;
                Debug.Log("[IAP] purchase of " + product.definition.id + " " + product.metadata.localizedPriceString
                    + (paid ? ": paid" : ": refused, the billing stand-in answers unpaid"));
                StandInRunner.Frames(() =>
                {
                    if (paid)
                    {
                        // The result ProcessPurchase returns is ignored here; in Unity IAP it
                        // decides whether the transaction is finished or kept pending.
                        listener.ProcessPurchase(new PurchaseEventArgs(product));
                    }
                    else
                    {
                        listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    }
                });
            }
        }
    }
}
