/*
 * Defines nested classes that mirror the JSON shapes of Shopify GraphQL Admin responses. Data is
 * the root, with one property per query or mutation field, and each property leads down through
 * connection types whose nodes arrays hold the records. Paged results carry a Pageinfo cursor, and
 * mutation payloads carry userErrors beside their result. Orders.Node converts to a standalone
 * Order, and Transaction writes its ID to MySQL through a command supplied by the caller.
 */
using System;
using MySqlConnector;

namespace ShopifySync.Poco
{
    /// <summary>
    /// Several nested names are reused at different depths. Locations.Address is not
    /// GraphQL.Address, which has only city, and each Node class belongs to its own connection, so
    /// these names must be qualified when moving code between them.
    /// </summary>
    public class GraphQL
    {
        /// <summary>
        /// A field that a response does not contain stays null, so code reading data must check the
        /// property for the query it sent. orders is a paged list, while order is a single record.
        /// </summary>
        public class Data
        {
            public Shoplocale[] shopLocales { get; set; }
            public Translatableresource translatableResource { get; set; }
            public Product product { get; set; }
            public Collection collection { get; set; }
            public Productvariant productvariant { get; set; }
            public Productvariants productVariants { get; set; }
            public Discountautomaticbasiccreate discountAutomaticBasicCreate { get; set; }
            public Location location { get; set; }
            public Locations locations { get; set; }
            public Locationadd locationAdd { get; set; }
            public Metaobjects metaobjects { get; set; }
            public Metaobjectcreate metaobjectCreate { get; set; }
            public Orders orders { get; set; }
            public Order order { get; set; }
            public Ordereditbegin orderEditBegin { get; set; }
            public Ordereditcommit orderEditCommit { get; set; }
            public Ordereditaddcustomitem orderEditAddCustomItem { get; set; }
            public Ordereditaddvariant orderEditAddVariant { get; set; }
            public Orderinvoicesend orderInvoiceSend { get; set; }
        }
        
        /// <summary>
        /// variants is a Variants wrapper holding nodes rather than a direct array, matching the
        /// connection shape.
        /// </summary>
        public class Product
        {
            public string id { get; set; }
            public string description { get; set; }
    
            public string title { get; set; }
            public string handle { get; set; }
            public string status { get; set; }
            public Seo seo { get; set; }
            public Option[] options { get; set; }
            
            public Variants variants { get; set; }     
        }
        /// <summary>
        /// Inside GraphQL, this nested type hides ShopifySync.Poco.Collection, so an unqualified
        /// Collection here means this three-field version.
        /// </summary>
        public class Collection
        {
          
            public string description { get; set; }
    
            public string title { get; set; }
           
            public Seo seo { get; set; }
           
        }

        
        /// <summary>
        /// price is decimal, while barcode and compareAtPrice are typed object so a null or any
        /// JSON value fits; readers must check the type before use.
        /// </summary>
        public class Productvariant
        {
            public string id { get; set; }
            public string title { get; set; }
            public string displayName { get; set; }
            public decimal price { get; set; }
            public object barcode { get; set; }
            public string sku { get; set; }
            public object compareAtPrice { get; set; }
            public object[] translations { get; set; }
            public Selectedoption[] selectedOptions { get; set; }
            public Inventoryitem inventoryItem { get; set; }
        }

        public class Variants
        {
            public Node[] nodes { get; set; }
            public class Node
            {
                public string id { get; set; }
                public decimal price { get; set; }
            }
        }
        public class Selectedoption
        {
            public string value { get; set; }
            public string name { get; set; }
        }
        
        /// <summary>
        /// Carries option values twice: values holds them as plain strings, and optionValues holds
        /// each value together with its id.
        /// </summary>
        public class Option
        {
            public string name { get; set; }
            public string id { get; set; }
            public int position { get; set; }
            public object[] translations { get; set; }
            
            public string[] values { get; set; }
            
            public Optionvalue[] optionValues { get; set; }
        }
        public class Optionvalue
        {
            public string id { get; set; }
            public string name { get; set; }
        }
        
        /// <summary>
        /// Its Node and Address are distinct from Location and GraphQL.Address. latitude and
        /// longitude are nullable, so missing coordinates read as null rather than 0.
        /// </summary>
        public class Locations
        {
            public Node[] nodes { get; set; }

            public class Node
            {
                public string id { get; set; }
                public string legacyResourceId { get; set; }
                public string name { get; set; }
                public Address address { get; set; }
                public bool isActive { get; set; }
            }

            public class Address
            {
                public string address1 { get; set; }
                public string address2 { get; set; }
                public string city { get; set; }
                public string country { get; set; }
                public string countryCode { get; set; }
                public float? latitude { get; set; }
                public float? longitude { get; set; }
                public string phone { get; set; }
                public string province { get; set; }
                public string provinceCode { get; set; }
                public string zip { get; set; }
            }
        }
        
        /// <summary>
        /// Each translation is a key-value pair, so a caller finds a field's translated text by
        /// matching on key.
        /// </summary>
        public class Translatableresource
        {
            public Translation[] translations { get; set; }
        }

        public class Translation
        {
            public string key { get; set; }
            public string value { get; set; }
        }

        /// <summary>
        /// userErrors is object[] here, unlike Orderinvoicesend, which types it as Usererror, so
        /// its entries need casting.
        /// </summary>
        public class Discountautomaticbasiccreate
        {
            public Automaticdiscountnode automaticDiscountNode { get; set; }
            public object[] userErrors { get; set; }
        }

        public class Automaticdiscountnode
        {
            public string id { get; set; }
        }

        /// <summary>
        /// Both members are typed object, so either a null or a string may arrive and must be
        /// checked before use.
        /// </summary>
        public class Seo
        {
            public object title { get; set; }
            public object description { get; set; }
        }

        public class Locationadd
        {
            public Location location { get; set; }
            public object[] userErrors { get; set; }
        }
        
        /// <summary>
        /// Nests the single-field GraphQL.Address and a Metafields connection; legacyResourceId is
        /// kept as a string here.
        /// </summary>
        public class Location
        {
            public string id { get; set; }
            public string legacyResourceId { get; set; }
            public Metafields metafields { get; set; }
            public Address address { get; set; }
        }

        public class Address
        {
            public string city { get; set; }
        }

        public class Metafields
        {
            public Node[] nodes { get; set; }

            public class Node
            {
                /// <summary>
                /// The leading underscore is required because namespace is a C# keyword, so a
                /// name-matching deserializer needs a mapping to fill this from a namespace key.
                /// </summary>
                public string _namespace { get; set; }
                public string key { get; set; }
                public string value { get; set; }
                public string type { get; set; }
            }
        }
        
        public class Metaobjects
        {
            public Node[] nodes { get; set; }

            public class Node
            {
                public string id { get; set; }
                public string handle { get; set; }
            }
        }
        
        public class Metaobjectcreate
        {
            public Metaobject metaobject { get; set; }
            public object[] userErrors { get; set; }
        }

        public class Metaobject
        {
            public string id { get; set; }
        }
        
        public class Orders
        {
            public Node[] nodes { get; set; }
            public Pageinfo pageInfo { get; set; }

            /// <summary>
            /// Shares most members with Order but has statusPageUrl and lacks note and risk.
            /// </summary>
            public class Node
            {
                public string id { get; set; }
                public long legacyResourceId { get; set; }
                public string name { get; set; }
                public DateTime createdAt { get; set; }
                public string statusPageUrl { get; set; }
                public Customattribute[] customAttributes { get; set; }
                public Totalpriceset totalPriceSet { get; set; }
                public Netpaymentset netPaymentSet { get; set; }
                public Transaction[] transactions { get; set; }
                public Fulfillmentorders fulfillmentOrders { get; set; }

                public Lineitems lineItems { get; set; }
                
                /// <summary>
                /// Copies eight members by reference, so the arrays and nested objects are shared
                /// with this node. customAttributes, lineItems and statusPageUrl are not carried
                /// over, and note and risk are left null in the result.
                /// </summary>
                public GraphQL.Order ToOrder()
                {

                    return new Order()
                    {
                        id = this.id,
                            
                        legacyResourceId = this.legacyResourceId,
                        
                        name = this.name,
                        createdAt = this.createdAt,
                        totalPriceSet = this.totalPriceSet,
                        netPaymentSet = this.netPaymentSet,
                        transactions = this.transactions,
                        fulfillmentOrders = this.fulfillmentOrders
                    };
                }
            }
        }

        /// <summary>
        /// Totalpriceset and Netpaymentset each use their own money type, Presentmentmoney and
        /// Presentmentmoney1. Both hold a single string amount, yet one cannot stand in for the
        /// other, and amount must be parsed before arithmetic.
        /// </summary>
        public class Totalpriceset
        {
            public Presentmentmoney presentmentMoney { get; set; }
        }

        public class Presentmentmoney
        {
            public string amount { get; set; }
        }

        public class Netpaymentset
        {
            public Presentmentmoney1 presentmentMoney { get; set; }
        }

        public class Presentmentmoney1
        {
            public string amount { get; set; }
        }

        public class Transaction
        {
            public string id { get; set; }
            public Amountset amountSet { get; set; }
            public DateTime createdAt { get; set; }
            public string kind { get; set; }
            public string status { get; set; }
            public string gateway { get; set; }

            /// <summary>
            /// Uses the caller's command, so its connection and any transaction belong to the
            /// caller. The insert lists eight values without column names, so it depends on the
            /// table's column count and order, with the Shopify id in the second column and
            /// shopifyOrderId in the seventh. Parameters are cleared afterwards so the same command
            /// can take the next transaction. If ExecuteNonQuery throws, Clear is skipped and both
            /// parameters stay attached.
            /// </summary>
            public void Insert(MySqlCommand commande, long shopifyOrderId)
            {
                commande.Parameters.Add("@shopifyId", System.Data.DbType.String).Value = this.id;
                commande.Parameters.Add("@shopifyOrderId", System.Data.DbType.Int64).Value = shopifyOrderId;
                commande.CommandText =
                    "insert into solvaria.client_s_regroupement_commande_ecomm_paiement values(null,@shopifyId,null,null,null,0,@shopifyOrderId,null);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }

        public class Amountset
        {
            public Presentmentmoney2 presentmentMoney { get; set; }
        }

        public class Presentmentmoney2
        {
            public string amount { get; set; }
        }

        /// <summary>
        /// Compared with Orders.Node, this adds note and risk and lacks statusPageUrl; ToOrder
        /// builds one from a node.
        /// </summary>
        public class Order
        {
            public string id { get; set; }
            public long legacyResourceId { get; set; }
            public string name { get; set; }
            public DateTime createdAt { get; set; }
            public string note { get; set; }
            public Customattribute[] customAttributes { get; set; }
            public Totalpriceset totalPriceSet { get; set; }
            public Netpaymentset netPaymentSet { get; set; }
            public Transaction[] transactions { get; set; }
            public Lineitems lineItems { get; set; }
            public Fulfillmentorders fulfillmentOrders { get; set; }
            public Risk risk { get; set; }
        }

        public class Customattribute
        {
            public string key { get; set; }
            public string value { get; set; }
        }

        /// <summary>
        /// Each node points at the location its fulfillment is assigned to, through the full
        /// GraphQL.Location type.
        /// </summary>
        public class Fulfillmentorders
        {
            public Node[] nodes { get; set; }

            public class Node
            {
                public Assignedlocation assignedLocation { get; set; }
            }
        }

        public class Assignedlocation
        {
            public string name { get; set; }
            public Location location { get; set; }
        }

        /// <summary>
        /// calculatedOrder carries the id and line items of the edit in progress, and userErrors is
        /// untyped.
        /// </summary>
        public class Ordereditbegin
        {
            public Calculatedorder calculatedOrder { get; set; }
            public object[] userErrors { get; set; }
        }

        public class Calculatedorder
        {
            public string id { get; set; }
            public Lineitems lineItems { get; set; }
        }

        public class Ordereditcommit
        {
            public Order order { get; set; }
            public object[] userErrors { get; set; }
        }

        /// <summary>
        /// Shared by Order, Orders.Node and Calculatedorder; each line item links to its variant
        /// only by id.
        /// </summary>
        public class Lineitems
        {
            public Node[] nodes { get; set; }

            public class Node
            {
                public string id { get; set; }
                public string title { get; set; }
                public int quantity { get; set; }
                public Variant variant { get; set; }
            }
        }

        public class Variant
        {
            public string id { get; set; }
        }

        /// <summary>
        /// Ordereditaddcustomitem and Ordereditaddvariant both return only the new calculated line
        /// item's id, alongside untyped userErrors.
        /// </summary>
        public class Ordereditaddcustomitem
        {
            public Calculatedlineitem calculatedLineItem { get; set; }
            public object[] userErrors { get; set; }
        }

        public class Ordereditaddvariant
        {
            public Calculatedlineitem calculatedLineItem { get; set; }
            public object[] userErrors { get; set; }
        }

        public class Calculatedlineitem
        {
            public string id { get; set; }
        }

        /// <summary>
        /// The only payload here whose userErrors are typed, each with a message string and an
        /// untyped field.
        /// </summary>
        public class Orderinvoicesend
        {
            public Usererror[] userErrors { get; set; }
        }

        /// <summary>
        /// Paged like Orders through pageInfo; legacyResourceId is a string here, while Orders.Node
        /// stores it as a long.
        /// </summary>
        public class Productvariants
        {
            public Node[] nodes { get; set; }
            public Pageinfo pageInfo { get; set; }
            public class Node
            {
                public string id { get; set; }
                public string legacyResourceId { get; set; }
                public string title { get; set; }
                public string sku { get; set; }
                public string displayName { get; set; }
                public Inventoryitem inventoryItem { get; set; }
            }
        }
        /// <summary>
        /// unitCost.amount is a string, so a cost must be parsed before comparison or arithmetic.
        /// </summary>
        public class Inventoryitem
        {
            public string id { get; set; }
            public string legacyResourceId { get; set; }
            public Unitcost unitCost { get; set; }
            public class Unitcost
            {
                public string amount { get; set; }
            }
        }
        
        public class Risk
        {
            public Assessment[] assessments { get; set; }
        }

        public class Assessment
        {
            public Fact[] facts { get; set; }
            public string riskLevel { get; set; }
        }

        public class Fact
        {
            public string description { get; set; }
            public string sentiment { get; set; }
        }

        public class Usererror
        {
            public object field { get; set; }
            public string message { get; set; }
        }
        
        /// <summary>
        /// Not referenced from Data; it holds the query cost and throttle status that a response
        /// can report.
        /// </summary>
        public class Extensions
        {
            public Cost cost { get; set; }
        }

        public class Cost
        {
            public int requestedQueryCost { get; set; }
            /// <summary>
            /// Nullable, so a response without an actual cost leaves this null, while a missing
            /// requestedQueryCost falls to 0.
            /// </summary>
            public int? actualQueryCost { get; set; }
            public Throttlestatus throttleStatus { get; set; }
        }

        /// <summary>
        /// currentlyAvailable is an int while maximumAvailable and restoreRate are floats, so
        /// comparing them mixes numeric types.
        /// </summary>
        public class Throttlestatus
        {
            public float maximumAvailable { get; set; }
            public int currentlyAvailable { get; set; }
            public float restoreRate { get; set; }
        }

        /// <summary>
        /// Used for cursor paging: while hasNextPage is true, endCursor is the value to pass as the
        /// after argument for the next page. On the last page, hasNextPage is false.
        /// </summary>
        public class Pageinfo
        {
            public string endCursor { get; set; }
            public bool hasNextPage { get; set; }
        }

    }
}
