/*
 * Runs in-app purchases through a HyperStoreManager on the same GameObject. The first successful
 * Init finds that component, attaches the purchase handlers and registers every entry of the
 * serialized product table under a shared id prefix. PurchaseProduct stores a success callback and
 * a failure callback, then buys the prefixed id. The store reports results through
 * OnPurchaseCompleted and OnPurchaseFailed, which pass the product to the stored callbacks.
 */
using System.Collections.Generic;
using RensaVia.CentrilizedManager;
using HyperStore;
using UnityEngine;
using UnityEngine.Purchasing;

namespace RensaVia.CentrilizedManager
{
    public sealed class ToolIAPManager : HyperToolManager
    {
        /// <summary>
        /// Not serialized: it is found on the same GameObject by Init and stays null until then.
        /// While it is null, OnEnable does nothing, IsInitialized returns false, GetProductNameById
        /// returns an empty string and PurchaseProduct logs an error.
        /// </summary>
        private HyperStoreManager _storeManager;
        /// <summary>
        /// Each entry's key becomes a product id after the prefix, and its value is passed
        /// alongside that id to StoreProductItem.
        /// </summary>
        [SerializeField] private StringProductType _iapProducts;
        
        public StringProductType iapProducts => _iapProducts;
        
        /// <summary>
        /// Prepended both when registering products and when buying, so inventory keys and product
        /// names must match. For example, key "coins" becomes "com.rensavia.shibaforce.coins".
        /// </summary>
        private const string PRODUCTS_PREFIX = "com.rensavia.shibaforce.";
        
        public delegate void OnSuccessPurchase(Product product);
        /// <summary>
        /// Set by PurchaseProduct and never cleared. Any later store result that arrives without a
        /// new purchase call still reaches the callbacks of the most recent purchase.
        /// </summary>
        OnSuccessPurchase _onSuccessPurchaseCallback;
        OnSuccessPurchase _onFailPurchaseCallback;

        public override void Init()
        {
            Debug.Log($"{this}-Init");
            // Once the store manager is found, later Init calls skip this block, so products are
            // registered with the store only once. While it is missing, each Init call retries
            // GetComponent and logs the error again.
            if (_storeManager == null)
            {
                _storeManager = GetComponent<HyperStoreManager>();
            
                if (_storeManager != null)
                {
                    Debug.Log("Init from IAP Manager");
                    // OnEnable may have run before the store manager was found.
                    OnEnable();
                    var productItems = new List<StoreProductItem>();
                    foreach (var product in _iapProducts)
                    {
                        productItems.Add(new StoreProductItem(PRODUCTS_PREFIX + product.Key, product.Value));
                    }
                    _storeManager.Initialize(productItems);
                }
                else
                {
                    Debug.LogError("No HyperStoreManager script attached to ToolIAPManager, attach the HyperStoreManager into this gameobject");
                }
            }
                
        }
        
        private void OnEnable()
        {
            if (_storeManager != null)
            {
                // Removed first, so Init and OnEnable together attach each handler once.
                _storeManager.successCall -= OnPurchaseCompleted;
                _storeManager.failCall -= OnPurchaseFailed;
                _storeManager.successCall += OnPurchaseCompleted;
                _storeManager.failCall += OnPurchaseFailed;
            }
        }

        private void OnDisable()
        {
            if (_storeManager != null)
            {
                _storeManager.successCall -= OnPurchaseCompleted;
                _storeManager.failCall -= OnPurchaseFailed;
            }
        }

        private void OnPurchaseCompleted(Product product)
        {
            Debug.Log($"OnPurchase Success :{this} product {product}");
            if (_onSuccessPurchaseCallback != null)
                _onSuccessPurchaseCallback(product);
        }
        
        private void OnPurchaseFailed(Product product)
        {
            Debug.Log($"OnPurchase Failed :{this} product {product}");
            if (_onFailPurchaseCallback != null)
                _onFailPurchaseCallback(product);
        }

        /// <summary>
        /// Returns false both before Init has found the store manager and while the store has not
        /// finished initializing.
        /// </summary>
        public bool IsInitialized()
        {
            return _storeManager != null && _storeManager.IsInitialized();
        }
        
        
        /// <summary>
        /// Reads a saved flag rather than asking the store. PlayerPrefs.GetInt returns 0 for a
        /// missing key, so with no saved check this returns false.
        /// </summary>
        public bool IsSubcribed()
        {
            return PlayerPrefs.GetInt("LastSubscriptionCheck") == 1;
        }
        
        public string GetProductNameById(string id)
        {
            if (_storeManager != null)
                return _storeManager.GetProductNameById(id);
            return "";
        }

        /// <summary>
        /// Only the prefixed id reaches the store, so the product's ToFString text must equal a key
        /// registered in Init. Starting a second purchase before the first finishes replaces both
        /// callbacks, so the first purchase's result goes to the second purchase's handlers.
        /// </summary>
        public void PurchaseProduct(IAP_Product product, OnSuccessPurchase onSuccess, OnSuccessPurchase onFailed)
        {
            if (_storeManager != null)
            {
                _onSuccessPurchaseCallback = onSuccess;
                _onFailPurchaseCallback = onFailed;
                
                string productToPurchase = string.Format("{0}{1}", PRODUCTS_PREFIX, product.ToFString());
                _storeManager.BuyProductID(productToPurchase);
            }
            else
            {
                Debug.LogError("No HyperStoreManager script attached to ToolIAPManager, attach the HyperStoreManager into this gameobject");
            }
        }

    }
}
