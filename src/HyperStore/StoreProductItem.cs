using UnityEngine.Purchasing;

namespace HyperStore
{
    /// <summary>
    /// A product to register with the store: its full store id and its type.
    /// </summary>
    public class StoreProductItem
    {
        public string id;
        public ProductType type;

        public StoreProductItem(string id, ProductType type)
        {
            this.id = id;
            this.type = type;
        }
    }
}
