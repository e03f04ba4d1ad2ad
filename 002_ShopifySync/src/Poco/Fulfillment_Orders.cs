/*
 * A fulfillment order deserialized from JSON by matching names. Each nested line item ties an
 * order line and a variant to a total quantity and a still-fulfillable quantity.
 */
namespace ShopifySync.Poco
{
    public class Fulfillment_Orders
    {
        public long id { get; set; }
        public long order_id { get; set; }
        public string status { get; set; }
        public long assigned_location_id { get; set; }
        public Line_Item[] line_items { get; set; }

        public class Line_Item
        {
            public long id { get; set; }
            public long line_item_id { get; set; }
            public long variant_id { get; set; }
            public int quantity { get; set; }
            public int fulfillable_quantity { get; set; }
        }
    }
}
