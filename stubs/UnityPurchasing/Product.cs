// Stands in for Unity IAP's products: Product, its definition and its store metadata, and the
// controller's product collection.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    public class ProductDefinition
    {
        public ProductDefinition(string id)
        {
            this.id = id;
        }

        public string id { get; private set; }
    }

    /// <summary>
    /// The store's localized listing of a product. No store listing is reached here, so every
    /// field stays empty and the price 0.
    /// </summary>
    public class ProductMetadata
    {
        public string localizedPriceString { get; internal set; }

        public string localizedTitle { get; internal set; }

        public string localizedDescription { get; internal set; }

        public string isoCurrencyCode { get; internal set; }

        public decimal localizedPrice { get; internal set; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition)
        {
            this.definition = definition;
            metadata = new ProductMetadata();
        }

        public ProductDefinition definition { get; private set; }

        public ProductMetadata metadata { get; private set; }
    }

    public class ProductCollection
    {
        private readonly List<Product> products;

        internal ProductCollection(List<Product> products)
        {
            this.products = products;
        }

        public Product[] all
        {
            get { return products.ToArray(); }
        }

        /// <summary>
        /// Null for an id the store doesn't list.
        /// </summary>
        public Product WithID(string id)
        {
            return products.Find(product => product.definition.id == id);
        }
    }
}
