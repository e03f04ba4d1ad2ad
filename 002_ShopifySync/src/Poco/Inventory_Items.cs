/*
 * Holds one Shopify inventory item: SKU, timestamps, shipping and tracking flags, origin codes and
 * cost.
 */
using System;

namespace ShopifySync.Poco
{
    public class Inventory_Items
    {
        public long id { get; set; }
        public string sku { get; set; }
        public DateTime created_at { get; set; }
        public DateTime updated_at { get; set; }
        public bool requires_shipping { get; set; }
        /// <summary>
        /// cost is text, so callers must parse it before doing arithmetic.
        /// </summary>
        public string cost { get; set; }
        public object country_code_of_origin { get; set; }
        public object province_code_of_origin { get; set; }
        public object harmonized_system_code { get; set; }
        public bool tracked { get; set; }
        public object[] country_harmonized_system_codes { get; set; }
        public string admin_graphql_api_id { get; set; }
    }
}
