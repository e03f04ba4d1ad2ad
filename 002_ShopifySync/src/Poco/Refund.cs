/*
 * Mirrors the JSON shape of a Shopify refund, with snake_case property names matching the payload
 * keys so a deserializer can fill them without mapping. Money amounts are kept as strings and must
 * be parsed by callers.
 */
namespace ShopifySync.Poco
{
public class Refund
{
    public long id { get; set; }
    public Shipping shipping { get; set; }
    /// <summary>
    /// duties and refund_line_items are untyped object arrays, so their elements are whatever the
    /// deserializer produces.
    /// </summary>
    public object[] duties { get; set; }
    public Total_Duties_Set total_duties_set { get; set; }
    public object[] refund_line_items { get; set; }
    public Transaction[] transactions { get; set; }
    public string currency { get; set; }
    public Order_Adjustment[] order_adjustments { get; set; }

    public class Shipping
    {
        public string amount { get; set; }
        public string tax { get; set; }
        public string maximum_refundable { get; set; }
    }

    public class Total_Duties_Set
    {
        public Shop_Money shop_money { get; set; }
        public Presentment_Money presentment_money { get; set; }
    }

    /// <summary>
    /// Shop_Money and Presentment_Money share one shape and are reused by Total_Duties_Set,
    /// Amount_Set and Tax_Amount_Set, each pairing a shop-currency amount with a
    /// presentment-currency amount.
    /// </summary>
    public class Shop_Money
    {
        public string amount { get; set; }
        public string currency_code { get; set; }
    }

    public class Presentment_Money
    {
        public string amount { get; set; }
        public string currency_code { get; set; }
    }

    public class Transaction
    {
        public long order_id { get; set; }
        public string kind { get; set; }
        public string gateway { get; set; }
        /// <summary>
        /// parent_id is a non-nullable long, so an absent value reads 0.
        /// </summary>
        public long parent_id { get; set; }
        public string amount { get; set; }
        public string currency { get; set; }
        public string maximum_refundable { get; set; }
    }

    public class Order_Adjustment
    {
        public long id { get; set; }
        public string amount { get; set; }
        public Amount_Set amount_set { get; set; }
        public string tax_amount { get; set; }
        public Tax_Amount_Set tax_amount_set { get; set; }
    }

    public class Amount_Set
    {
        public Shop_Money shop_money { get; set; }
        public Presentment_Money presentment_money { get; set; }
    }

    public class Tax_Amount_Set
    {
        public Shop_Money shop_money { get; set; }
        public Presentment_Money presentment_money { get; set; }
    }
}
}
