using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

namespace HyperStore
{
    /// <summary>
    /// Initialises Unity IAP with the game's products and passes each purchase's result on
    /// through successCall and failCall.
    /// </summary>
    public class HyperStoreManager : MonoBehaviour, IStoreListener
    {
        /// <summary>
        /// Null until the store answers Initialize. Static, since the store screen reads its
        /// prices from it (Store.SetupStrings).
        /// </summary>
        public static IStoreController m_StoreController;

        public event Action<Product> successCall;
        public event Action<Product> failCall;

        public void Initialize(List<StoreProductItem> products)
        {
            m_StoreController = null;
            ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            foreach (StoreProductItem product in products)
            {
                builder.AddProduct(product.id, product.type);
            }
            UnityPurchasing.Initialize(this, builder);
        }

        public bool IsInitialized()
        {
            return m_StoreController != null;
        }

        /// <summary>
        /// The store's title of the product, or "" before initialisation or for an unknown id.
        /// </summary>
        public string GetProductNameById(string id)
        {
            Product product = IsInitialized() ? m_StoreController.products.WithID(id) : null;
            return product != null ? product.metadata.localizedTitle : "";
        }

        /// <summary>
        /// A purchase that can't start (store not ready, unknown product) fails at once.
        /// </summary>
        public void BuyProductID(string productId)
        {
            Product product = IsInitialized() ? m_StoreController.products.WithID(productId) : null;
            if (product != null && product.availableToPurchase)
            {
                Debug.Log("Purchasing product: " + productId);
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID FAIL. Store not initialized or product not found: " + productId);
                if (failCall != null)
                    failCall(product);
            }
        }

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            Debug.Log("HyperStore initialized");
            m_StoreController = controller;
        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
            Debug.Log("HyperStore initialization failed: " + error);
        }

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {
            Debug.Log("Purchase completed: " + args.purchasedProduct);
            if (successCall != null)
                successCall(args.purchasedProduct);
            return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            Debug.Log("Purchase failed: " + product + ", " + failureReason);
            if (failCall != null)
                failCall(product);
        }
    }
}
