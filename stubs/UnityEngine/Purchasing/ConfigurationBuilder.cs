// Stand-in for UnityEngine.Purchasing.ConfigurationBuilder: collects the product definitions to initialise with.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> Products = new List<ProductDefinition>();

        private ConfigurationBuilder()
        {
        }

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) => new ConfigurationBuilder();

        // An id that is already there is kept once, with its first type.
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            if (!Products.Any(p => p.id == id))
            {
                Products.Add(new ProductDefinition(id, type));
            }
            return this;
        }
    }
}
