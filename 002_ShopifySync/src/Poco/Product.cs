/*
 * Holds a product deserialized from JSON, with its variants, options and images nested; property
 * names match the snake_case keys. Synchronisation reads the id, the title, each variant's SKU and
 * each variant's inventory item id from it. Collect is nested here but comes back on its own in
 * replies, where it links a product to a collection.
 */
namespace ShopifySync.Poco
{
    public class Product
    {
        public long id { get; set; }
        public string title { get; set; }
        public string body_html { get; set; }
        public string vendor { get; set; }
        public string product_type { get; set; }
        public string handle { get; set; }
        public string status { get; set; }
        public string tags { get; set; }
        public string template_suffix { get; set; }
        public Variant[] variants { get; set; }
        public Option[] options { get; set; }
        public Image1[] images { get; set; }
        public Image1 image { get; set; }

        public class Variant
        {
            public long id { get; set; }
            public long product_id { get; set; }
            public string title { get; set; }
            /// <summary>
            /// Prices bind as decimal here, unlike the string amounts of Order.
            /// </summary>
            public decimal price { get; set; }
            /// <summary>
            /// Null when the variant carries no compare-at price.
            /// </summary>
            public decimal? compare_at_price { get; set; }
            public string sku { get; set; }
            public string barcode { get; set; }
            public string option1 { get; set; }
            public string option2 { get; set; }
            public string option3 { get; set; }
            public bool taxable { get; set; }
            public long? image_id { get; set; }
            /// <summary>
            /// The id that inventory level calls take; it differs from the variant id.
            /// </summary>
            public long inventory_item_id { get; set; }
            public int inventory_quantity { get; set; }
            public string inventory_management { get; set; }
            public string inventory_policy { get; set; }
            public decimal weight { get; set; }
            public string weight_unit { get; set; }
        }

        public class Option
        {
            public long id { get; set; }
            public long product_id { get; set; }
            public string name { get; set; }
            public int position { get; set; }
            public string[] values { get; set; }
        }

        /// <summary>
        /// Used both for the images array and for the single main image.
        /// </summary>
        public class Image1
        {
            public long id { get; set; }
            public long product_id { get; set; }
            public int position { get; set; }
            public string alt { get; set; }
            public string src { get; set; }
            /// <summary>
            /// Ids of the variants shown with this image.
            /// </summary>
            public long[] variant_ids { get; set; }
        }

        public class Collect
        {
            public long id { get; set; }
            public long product_id { get; set; }
            public long collection_id { get; set; }
        }
    }
}
