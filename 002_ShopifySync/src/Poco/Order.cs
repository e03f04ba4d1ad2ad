/*
 * Holds a store order deserialized from JSON. Property names match the snake_case keys, so values
 * bind without mapping attributes. The customer, addresses, shipping lines, line items, discounts,
 * taxes, note attributes and payment details are nested classes. Rootobject exposes either one
 * order or an array of them. Ids bind as long and timestamps as DateTime, while money amounts stay
 * strings exactly as the JSON carries them.
 */
using System;

namespace ShopifySync.Poco
{
    public partial class Order
    {
        public long id { get; set; }
        public string name { get; set; }
        public int order_number { get; set; }
        public string email { get; set; }
        public DateTime created_at { get; set; }
        /// <summary>
        /// Nullable so that a null or missing cancellation time still binds.
        /// </summary>
        public DateTime? cancelled_at { get; set; }
        public string currency { get; set; }
        public string presentment_currency { get; set; }
        public string gateway { get; set; }
        public string financial_status { get; set; }
        /// <summary>
        /// Typed object so that either a string or null binds.
        /// </summary>
        public object fulfillment_status { get; set; }
        public string order_status_url { get; set; }
        /// <summary>
        /// Amounts here and in the nested classes are strings; parse them before doing any
        /// arithmetic.
        /// </summary>
        public string total_price { get; set; }
        public string subtotal_price { get; set; }
        public string total_tax { get; set; }
        public string total_discounts { get; set; }
        public string current_total_price { get; set; }
        public string current_subtotal_price { get; set; }
        public string current_total_discounts { get; set; }
        public string current_total_tax { get; set; }
        /// <summary>
        /// The same total given twice, once in the shop currency and once in the presentment
        /// currency, each as an amount and currency code pair.
        /// </summary>
        public Price_Set current_total_price_set { get; set; }
        public Customer customer { get; set; }
        public Address billing_address { get; set; }
        public Address shipping_address { get; set; }
        public Shipping_Lines[] shipping_lines { get; set; }
        public Line_Items[] line_items { get; set; }
        /// <summary>
        /// Left untyped, so each element binds as a raw JSON object.
        /// </summary>
        public object[] fulfillments { get; set; }
        public Note_Attributes[] note_attributes { get; set; }
        public Discount_Applications[] discount_applications { get; set; }
        public Payment_Details payment_details { get; set; }
        public Refund[] refunds { get; set; }
        public Tax_Lines[] tax_lines { get; set; }

        public class Tax_Lines
        {
            public string title { get; set; }
            public string price { get; set; }
            public string rate { get; set; }
        }

        public class Price_Set
        {
            public Money shop_money { get; set; }
            public Money presentment_money { get; set; }
        }
        public class Money
        {
            public string amount { get; set; }
            public string currency_code { get; set; }
        }
        public class Customer
        {
            public long id { get; set; }
            public string email { get; set; }
            public string first_name { get; set; }
            public string last_name { get; set; }
            /// <summary>
            /// Typed object so that any JSON value, including null, binds.
            /// </summary>
            public object phone { get; set; }
            public Address default_address { get; set; }
        }
        public class Address
        {
            public string first_name { get; set; }
            public string last_name { get; set; }
            public string name { get; set; }
            public string company { get; set; }
            public string address1 { get; set; }
            public string address2 { get; set; }
            public string city { get; set; }
            public string province { get; set; }
            public string province_code { get; set; }
            public string country { get; set; }
            public string country_code { get; set; }
            public string zip { get; set; }
            public string phone { get; set; }
        }
        public class Shipping_Lines
        {
            public long id { get; set; }
            public string code { get; set; }
            public string title { get; set; }
            public string price { get; set; }
            public object phone { get; set; }
        }
        public class Line_Items
        {
            public long id { get; set; }
            /// <summary>
            /// Nullable so that lines without a linked variant or product still bind.
            /// </summary>
            public long? variant_id { get; set; }
            public long? product_id { get; set; }
            public string name { get; set; }
            public string title { get; set; }
            public string sku { get; set; }
            public string price { get; set; }
            public int quantity { get; set; }
            public int fulfillable_quantity { get; set; }
            /// <summary>
            /// Name and value pairs attached to this line.
            /// </summary>
            public Property[] properties { get; set; }
            public Discount_Allocations[] discount_allocations { get; set; }
        }
        public class Property
        {
            public string name { get; set; }
            public string value { get; set; }
        }
        public class Discount_Allocations
        {
            public string amount { get; set; }
            /// <summary>
            /// Pairs with the field of the same name on Discount_Applications, tying this amount to
            /// one entry of the order's discount_applications.
            /// </summary>
            public int discount_application_index { get; set; }
        }
        public class Discount_Applications
        {
            public string type { get; set; }
            public string title { get; set; }
            public string code { get; set; }
            /// <summary>
            /// Kept as a string like every other amount; value_type tells how to read it.
            /// </summary>
            public string value { get; set; }
            public string value_type { get; set; }
            public string amount { get; set; }
            public string allocation_method { get; set; }
            public string target_selection { get; set; }
            public int discount_application_index { get; set; }
        }
        /// <summary>
        /// Free name and value pairs attached to the whole order.
        /// </summary>
        public class Note_Attributes
        {
            public string name { get; set; }
            public string value { get; set; }
        }
        public class Payment_Details
        {
            public string credit_card_number { get; set; }
            public string credit_card_company { get; set; }
        }
    }
}
