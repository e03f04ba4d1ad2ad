using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace RENSATIX.CatalalogueProduitFournisseur
{
    public partial class CatalogueProduit
    {
        /// <summary>
        /// Réponse NetSuite lors de la création de la sales order.
        /// </summary>
        public partial class NetSuiteSalesOrderResponse
        {
            public string tranId { get; set; }
            public string status { get; set; }
            public string statusRef { get; set; }
            public string tranDate { get; set; }
        }

        /// <summary>
        /// Réponse NetSuite lors de la récupération des items d'inventaire.
        /// </summary>
        public class NetSuiteInventoryItemListResponse
        {
            public List<NetSuiteInventoryItemLink> links { get; set; }
            public List<NetSuiteInventoryItem> items { get; set; }
            public int totalResults { get; set; }
            public int offset { get; set; }
            public int count { get; set; }
            /// <summary>
            /// Paging uses offset plus count. Keep requesting while hasMore is true.
            /// </summary>
            public bool hasMore { get; set; }
        }

        /// <summary>
        /// Réponse NetSuite lors de la récupération des items via SuiteQL.
        /// </summary>
        public class NetSuiteSuiteQLResponse
        {
            /// <summary>
            /// The columns depend on the SuiteQL query, so each row stays a loosely typed
            /// name/value map.
            /// </summary>
            public List<Dictionary<string, object>> items { get; set; }
            public int totalResults { get; set; }
            public bool hasMore { get; set; }
        }

        /// <summary>
        /// Lien NetSuite.
        /// </summary>
        public class NetSuiteInventoryItemLink
        {
            public string rel { get; set; }
            public string href { get; set; }
            public string method { get; set; }
        }

        /// <summary>
        /// Référence NetSuite.
        /// </summary>
        public class NetSuiteNsRef
        {
            public string id { get; set; }
            public string refName { get; set; }
        }

        /// <summary>
        /// Item d'inventaire NetSuite.
        /// </summary>
        public class NetSuiteInventoryItem
        {
            public string id { get; set; }
            public string itemId { get; set; }
            public string externalId { get; set; }
            public string displayName { get; set; }
            public string salesDescription { get; set; }
            public string purchaseDescription { get; set; }

            public double? purchasePrice { get; set; }
            public double? cost { get; set; }
            public double? averageCost { get; set; }
            public double? lastPurchasePrice { get; set; }
            public double? basePrice { get; set; }
            public string baseUnit { get; set; }
            public string salesUnit { get; set; }
            public string upcCode { get; set; }
            public bool? isInactive { get; set; }

            public double? quantityOnHand { get; set; }
            public double? quantityAvailable { get; set; }
            public double? totalValue { get; set; }

            public double? weight { get; set; }
            public string weightUnit { get; set; }
            public double? length { get; set; }
            public double? width { get; set; }
            public double? height { get; set; }

            public NetSuiteNsRef parent { get; set; }

            public string custitem_description_fr { get; set; }
            public string custitem_description_en { get; set; }
            /// <summary>
            /// The custitem_ names must match NetSuite custom field ids exactly, because they are
            /// bound by name during deserialization.
            /// </summary>
            public int? custitem_order_delay_count { get; set; }
            public string custitem_collection { get; set; }
            public string custitem_style { get; set; }
            public string custitem_color { get; set; }
            public bool? discontinued { get; set; }
        }

        /// <summary>
        /// Context de la Database.
        /// </summary>
        public sealed class DBContext
        {
            public DBContext(string database, string ipAddress)
            {
                Database = database;
                IpAddress = ipAddress;
            }

            /// <summary>
            /// Retourne l'IP de la compagnie.
            /// </summary>
            public string IpAddress { get; }

            /// <summary>
            /// Retourne le nom de la base de données de la compagnie.
            /// </summary>
            public string Database { get; }

            /// <summary>
            /// Retourne true si l'IP ou le nom de la base de données est null, false sinon.
            /// </summary>
            public bool IsNull => string.IsNullOrWhiteSpace(IpAddress) || string.IsNullOrWhiteSpace(Database);
        }

        /// <summary>
        ///  Résultat du TraiterCommandeFournisseur.
        /// </summary>
        public class TraiterCommandeFournisseurResult
        {
            /// <summary>
            /// Every optional text defaults to an empty string, never null, so readers can
            /// concatenate without null checks.
            /// </summary>
            public TraiterCommandeFournisseurResult(bool success, string orderResult = "", string errorMessage = "", string errorTitle = "", string errorDetails = "", bool isSystemError = false, string systemErrorMessage = "")
            {
                Success = success;
                ErrorMessage = errorMessage;
                ErrorTitle = errorTitle;
                ErrorDetails = errorDetails;
                OrderResult = orderResult;
                IsSystemError = isSystemError;
                SystemErrorMessage = systemErrorMessage;
            }

            public bool Success { get; }
            public string OrderResult { get; }
            public string ErrorMessage { get; }
            public string ErrorTitle { get; }
            public string ErrorDetails { get; }
            public bool IsSystemError { get; }
            public string SystemErrorMessage { get; }
        }

        /// <summary>
        /// Erreur Rensatix.
        /// </summary>
        public class RensatixException : Exception
        {
            public string Title { get; }
            public string Details { get; }

            public RensatixException(string message, string title, string details = "")
                : base(message)
            {
                this.Title = title;
                this.Details = details;
            }
        }

        /// <summary>
        /// Catalogue Fenvevio.
        /// </summary>
        public class FenvevioProductResponse
        {
            public string lang { get; set; }
            public int page { get; set; }
            public int limit { get; set; }
            public int total { get; set; }
            public List<FenvevioProduct> items { get; set; }
        }

        /// <summary>
        /// Produit Fenvevio.
        /// </summary>
        public class FenvevioProduct
        {
            /// <summary>
            /// Maps the API's "sku" field onto productCode.
            /// </summary>
            [JsonProperty("sku")]
            public string productCode { get; set; }

            public string description { get; set; }

            public FenvevioPrice price { get; set; }

            public FenvevioQuantities quantities { get; set; }

            public string unitMeasure { get; set; }

            public FenvevioUnits units { get; set; }

            public string category { get; set; }

            public string displayCategory { get; set; }

            public List<FenvevioCategoryInfo> categories { get; set; }

            public FenvevioPackaging packaging { get; set; }

            public FenvevioFormat format { get; set; }

            public bool discontinued { get; set; }

            public FenvevioAdditionalInfo additionalInformation { get; set; }
        }

        public class FenvevioPrice
        {
            /// <summary>
            /// Decimal is used for money to avoid binary rounding, unlike the double fields in the
            /// NetSuite types.
            /// </summary>
            public decimal msrp { get; set; }
            public decimal purchasePrice { get; set; }
            public string priceUnit { get; set; }
            public List<FenvevioTierPrice> tierPrices { get; set; }
        }

        public class FenvevioTierPrice
        {
            public int quantity { get; set; }
            public decimal purchasePrice { get; set; }
        }

        public class FenvevioQuantities
        {
            /// <summary>
            /// Quantity is expressed in the unit given by the unit field, not necessarily the sales
            /// unit.
            /// </summary>
            public decimal availableInventory { get; set; }
            public string unit { get; set; }
            public List<FenvevioOnOrder> onOrder { get; set; }
            public List<FenvevioTransfer> transfers { get; set; }
            public List<FenvevioInventoryByWarehouse> inventoryByWarehouse { get; set; }
        }

        public class FenvevioOnOrder
        {
            public string status { get; set; }
            public decimal quantity { get; set; }
            public string expectedAvailableDate { get; set; }
            public string expectedAvailableNote { get; set; }
        }

        public class FenvevioTransfer
        {
            public string destination { get; set; }
            public string status { get; set; }
            public decimal quantity { get; set; }
            public string expectedAvailableDate { get; set; }
            public string expectedAvailableNote { get; set; }
        }

        public class FenvevioInventoryByWarehouse
        {
            public string warehouse { get; set; }
            public decimal quantity { get; set; }
        }

        public class FenvevioUnits
        {
            public string unitSales { get; set; }
            public decimal sqftPerUnitSales { get; set; }
        }

        public class FenvevioCategoryInfo
        {
            [JsonProperty("category_id")]
            public int categoryId { get; set; }

            /// <summary>
            /// Nullable because top-level categories may have no parent.
            /// </summary>
            [JsonProperty("parent_category_id")]
            public int? parentCategoryId { get; set; }

            [JsonProperty("display_order")]
            public int displayOrder { get; set; }

            [JsonProperty("display")]
            public string name { get; set; }
        }

        public class FenvevioPackaging
        {
            public decimal qtyByCart { get; set; }
            public string unitMeasure { get; set; }
            public decimal sqftByUnit { get; set; }
            public decimal qtyByPallet { get; set; }
            public decimal sqftByCart { get; set; }
            public decimal sqftByPallet { get; set; }
            public string weightUnit { get; set; }
            public decimal weightPerUnitSales { get; set; }
        }

        public class FenvevioFormat
        {
            /// <summary>
            /// Dimensions may be absent in the payload, while thickness is kept as free text.
            /// </summary>
            public decimal? length { get; set; }
            public decimal? width { get; set; }
            public string thickness { get; set; }
            public string nominalFormatName { get; set; }
        }

        public class FenvevioAdditionalInfo
        {
            public string collection { get; set; }
            public string color { get; set; }
        }

        /// <summary>
        /// Categorie catalogue Fenvevio.
        /// </summary>
        public class FenvevioCatalogItem
        {
            [JsonProperty("id")]
            public int Id { get; set; }

            [JsonProperty("category_id")]
            public int CategoryId { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }

            [JsonProperty("display")]
            public string Display { get; set; }

            /// <summary>
            /// The catalogue payload can carry the identifier as either "id" or "category_id". Zero
            /// is treated as absent, so an item whose real id is 0 falls back to CategoryId.
            /// </summary>
            [JsonIgnore]
            public int ResolvedId => Id != 0 ? Id : CategoryId;

            /// <summary>
            /// Whitespace-only names count as missing, and in that case the "display" label is
            /// used.
            /// </summary>
            [JsonIgnore]
            public string ResolvedName => !string.IsNullOrWhiteSpace(Name) ? Name : Display;
        }

        /// <summary>
        /// Categorie catalogue Fenvevio.
        /// </summary>
        public class FenvevioCatalogWrapper
        {
            /// <summary>
            /// Only one of these lists is expected to be filled, depending on the shape of the
            /// catalogue response. Readers must check all three for null.
            /// </summary>
            [JsonProperty("items")]
            public List<FenvevioCatalogItem> Items { get; set; }

            [JsonProperty("categories")]
            public List<FenvevioCatalogItem> Categories { get; set; }

            [JsonProperty("data")]
            public List<FenvevioCatalogItem> Data { get; set; }
        }

        /// <summary>
        /// Unite Fenvevio.
        /// </summary>
        public class FenvevioUnit
        {
            public string Code { get; set; }
            public string NameFr { get; set; }
            public string NameEn { get; set; }
        }

        /// <summary>
        /// Reponse Fenvevio pour les options de livraison autorisees.
        /// </summary>
        public class FenvevioShippingOptionsResponse
        {
            public List<FenvevioShippingOption> allowed_options { get; set; }
        }

        /// <summary>
        /// Option de livraison Fenvevio autorisee.
        /// </summary>
        public class FenvevioShippingOption
        {
            public int option { get; set; }
            public string option_description { get; set; }
            public string name { get; set; }
            public bool is_default { get; set; }
            public bool requires_other_transport_note { get; set; }
            public FenvevioPickupPoint pickup_point { get; set; }
        }

        /// <summary>
        /// Point de cueillette Fenvevio.
        /// </summary>
        public class FenvevioPickupPoint
        {
            public string name { get; set; }
            public string address { get; set; }
            public string city { get; set; }
            public string state_province { get; set; }
            public string country { get; set; }
            public string zip_postal_code { get; set; }
        }

        /// <summary>
        /// Reponse Fenvevio pour la commande.
        /// </summary>
        public class FenvevioOrderResponseDto
        {
            public string reference_no { get; set; }
            public string integration_status { get; set; }
            /// <summary>
            /// Null when the order has not been created on the web side yet. It is needed to build
            /// the modify and modify-capabilities URLs.
            /// </summary>
            public int? web_order_id { get; set; }
            public string erp_order_no { get; set; }
            public FenvevioOrderPurchaseOrderDto purchase_order { get; set; }
            public string comment { get; set; }
            public FenvevioOrderScheduleDto schedule { get; set; }
            public FenvevioOrderResponseShippingDto shipping { get; set; }
            public List<FenvevioOrderResponseItemDto> items { get; set; }
            /// <summary>
            /// Reports whether the supplier still accepts changes. Check modify-capabilities before
            /// sending a modification.
            /// </summary>
            public bool can_modify { get; set; }
        }

        /// <summary>
        /// PO dans la reponse Fenvevio pour la commande.
        /// </summary>
        public class FenvevioOrderPurchaseOrderDto
        {
            public string po_no { get; set; }
            public string po_tag { get; set; }
        }

        /// <summary>
        /// Planification dans la reponse Fenvevio pour la commande.
        /// </summary>
        public class FenvevioOrderScheduleDto
        {
            public string required_date { get; set; }
            public string approx_installation_date { get; set; }
            public bool ship_to_next_available_date { get; set; }
        }

        /// <summary>
        /// Livraison dans la reponse Fenvevio pour la commande.
        /// </summary>
        public class FenvevioOrderResponseShippingDto
        {
            public int? option { get; set; }
            public string carrier_name { get; set; }
            public string other_transport_note { get; set; }
            public FenvevioOrderResponseShippingAddressDto address { get; set; }
        }

        /// <summary>
        /// Adresse de livraison dans la reponse Fenvevio pour la commande.
        /// </summary>
        public class FenvevioOrderResponseShippingAddressDto
        {
            /// <summary>
            /// These are public fields rather than properties. Newtonsoft.Json still serializes and
            /// populates them by default.
            /// </summary>
            public string first_name;
            public string last_name;
            public string company;
            public string address1;
            public string address2;
            public string city;
            public string state_province_code;
            public string zip_postal_code;
            public string phone_number;
            public string email;
        }

        /// <summary>
        /// Item commande dans la reponse Fenvevio pour la commande.
        /// </summary>
        public class FenvevioOrderResponseItemDto
        {
            public int? web_order_item_id { get; set; }
            public string sku { get; set; }
            public int quantity { get; set; }
            public string note { get; set; }
            public string unit_sales { get; set; }
            public int? qty_by_cart_ordered { get; set; }
        }

        /// <summary>
        /// Reponse Fenvevio pour les capacites de modification d'une commande.
        /// </summary>
        public class FenvevioModifyCapabilitiesResponseDto
        {
            public bool success { get; set; }
            public int? web_order_id { get; set; }
            public bool can_edit_shipping_option { get; set; }
            public bool can_edit_shipping_date { get; set; }
            public FenvevioCurrentDateDto current_date { get; set; }
            public FenvevioDateOptionsDto date_options { get; set; }
            public List<FenvevioModifyCapabilityItemDto> items { get; set; }
        }

        /// <summary>
        /// Date actuelle dans la reponse Fenvevio pour les capacites de modification d'une commande.
        /// </summary>
        public class FenvevioCurrentDateDto
        {
            public string required_date { get; set; }
            public string message { get; set; }
            public string approximate_date { get; set; }
            public bool next_available_date { get; set; }
        }

        /// <summary>
        /// Options de date dans la reponse Fenvevio pour les capacites de modification d'une commande.
        /// </summary>
        public class FenvevioDateOptionsDto
        {
            public string message { get; set; }
            public bool date_change_required { get; set; }
            public FenvevioDateOptionDto required_date { get; set; }
            public FenvevioDateOptionDto next_available_date { get; set; }
            public FenvevioDateOptionDto approx_installation_date { get; set; }
        }

        /// <summary>
        /// Option de date dans la reponse Fenvevio pour les capacites de modification d'une commande.
        /// </summary>
        public class FenvevioDateOptionDto
        {
            public bool enabled { get; set; }
        }

        /// <summary>
        /// Item dans la reponse Fenvevio pour les capacites de modification d'une commande.
        /// </summary>
        public class FenvevioModifyCapabilityItemDto
        {
            public int? web_order_item_id { get; set; }
            /// <summary>
            /// Decimal, not int, because ERP line numbers may carry fractional values.
            /// </summary>
            public decimal? erp_order_item_line { get; set; }
            public string sku { get; set; }
            public FenvevioUnitSalesDto unit_sales { get; set; }
            public bool can_be_edited { get; set; }
            public decimal? quantity_non_editable { get; set; }
            public decimal? quantity_editable { get; set; }
            public int? qty_by_cart_ordered { get; set; }
        }

        /// <summary>
        /// Unite de vente dans la reponse Fenvevio pour les capacites de modification d'une commande.
        /// </summary>
        public class FenvevioUnitSalesDto
        {
            public string code { get; set; }
            public string display { get; set; }
        }

        /// <summary>
        /// Commande Fenvevio.
        /// </summary>
        public class FenvevioOrderDto
        {
            public string reference_no { get; set; }
            public string po_no { get; set; }
            public string po_tag { get; set; }
            public string comment { get; set; }
            public string required_date { get; set; }
            public string approx_installation_date { get; set; }
            public FenvevioOrderShippingDto shipping { get; set; }
            public List<FenvevioOrderItemDto> items { get; set; }
            /// <summary>
            /// This property is serialized along with the API fields under its own name.
            /// </summary>
            public string RensatixKey { get; set; }
        }

        /// <summary>
        /// Options de livraison de la commande Fenvevio.
        /// </summary>
        public class FenvevioOrderShippingDto
        {
            public int option { get; set; }
            public string other_transport_note { get; set; }
            public bool? different_shipping_address { get; set; }
            public FenvevioOrderShippingAddressDto different_shipping_address_details { get; set; }
        }

        /// <summary>
        /// Détail d'une livraison dans une commande Fenvevio.
        /// </summary>
        public class FenvevioOrderShippingAddressDto
        {
            public string company { get; set; }
            public string address1 { get; set; }
            public string address2 { get; set; }
            public string city { get; set; }
            public string state_province_code { get; set; }
            public string zip_postal_code { get; set; }
            public string phone_number { get; set; }
            public string email { get; set; }

            /// <summary>
            /// Affichage.
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // Blank parts are dropped, so missing lines leave no empty rows. The city line is
                // trimmed, so with an empty city it still reads ", QC H1A 1A1" rather than being
                // removed, because the comma keeps it non-blank.
                return string.Join(Environment.NewLine, new[]
                {
                    company,
                    address1,
                    address2,
                    $"{city}, {state_province_code} {zip_postal_code}".Trim(),
                    phone_number,
                    email
                }.Where(s => !string.IsNullOrWhiteSpace(s)));
            }
        }

        /// <summary>
        /// Item dans la commande Fenvevio.
        /// </summary>
        public class FenvevioOrderItemDto
        {
            public string sku { get; set; }
            public int quantity { get; set; }
            public string unit_sales { get; set; }
            public string note { get; set; }

            /// <summary>
            /// Peut être null.
            /// </summary>
            public int? qty_by_cart_ordered { get; set; }
            /// <summary>
            /// Nullable so that lines without a local identifier serialize as null.
            /// </summary>
            public int? external_id { get; set; }
        }

        /// <summary>
        /// Payload envoyé à PUT /v1/{langue}/orders/{webOrderId}/modify
        /// pour modifier une commande existante dans Fenvevio.
        /// </summary>
        public class FenvevioUpdateOrderDto
        {
            public string comment { get; set; }
            public string required_date { get; set; }
            public string approx_installation_date { get; set; }
            public FenvevioOrderShippingDto shipping { get; set; }
            public List<FenvevioUpdateOrderItemDto> items { get; set; }

            /// <summary>
            /// Serialized as "new_items" to match the API field name, while the C# name stays
            /// camel-cased.
            /// </summary>
            [JsonProperty("new_items")]
            public List<FenvevioUpdateOrderItemDto> newItems { get; set; }

            /// <summary>
            /// Retourne true si au moins un champ a été renseigné —
            /// sert à éviter d'appeler l'API avec un body vide.
            /// </summary>
            public bool HasChanges()
            {
                // An empty items or newItems list counts as no change, while any non-null
                // shipping object counts even if all its fields are empty.
                return !string.IsNullOrWhiteSpace(comment)
                    || !string.IsNullOrWhiteSpace(required_date)
                    || !string.IsNullOrWhiteSpace(approx_installation_date)
                    || shipping != null
                    || (items       != null && items.Count > 0)
                    || (newItems    != null && newItems.Count > 0);
            }
        }

        /// <summary>
        /// Item dans la commande Fenvevio.
        /// </summary>
        public class FenvevioUpdateOrderItemDto
        {
            public string sku { get; set; }
            /// <summary>
            /// Not nullable, so an unset value is sent as 0 rather than omitted.
            /// </summary>
            public int web_order_item_id { get; set; }
            public int quantity { get; set; }
            public string unit_sales { get; set; }

            /// <summary>
            /// Peut être null.
            /// </summary>
            public int? qty_by_cart_ordered { get; set; }
            public string note { get; set; }
        }

        /// <summary>
        /// Item dans la commande Fenvevio.
        /// </summary>
        public class FenvevioCancelOrderItemDto
        {
            public int web_order_item_id { get; set; }
            public int quantity { get; set; }
            public string unit_sales { get; set; }

            /// <summary>
            /// Peut être null.
            /// </summary>
            public int? qty_by_cart_ordered { get; set; }
            public string note { get; set; }
            /// <summary>
            /// Expected to hold one of the OrderReasonCancelledId values, which start at 1. Leaving
            /// it unset sends 0, which matches none of them.
            /// </summary>
            public int order_reason_cancelled_id { get; set; }

        }

        /// <summary>
        /// Endpoints de l'API Fenvevio.
        /// </summary>
        public static class FenvevioEndPoints
        {
            public const string VERSION = "v1";

            public enum OrderReasonCancelledId
            {
                OutOfStock = 1,
                CustomerRequest = 2,
                SupplierIssue = 3,
                Other = 4,
            }

            /// <summary>
            /// Retourne l'URL de base selon l'environnement.
            /// </summary>
            public static Uri GetBaseUri(Comptabilite.Fournisseur.CatalogueFournisseur cf)
            {
                // The trailing slash matters. Relative endpoints such as "v1/fr/catalog" are
                // appended to "api-frontend/" by Uri combination; without the slash the last
                // segment would be replaced.
                string fenvevioBaseUrl = IsStaging(cf) ? "https://shopstaging.fenvevio.com/api-frontend/" : "https://shop.fenvevio.com/api-frontend/";
                return new Uri(fenvevioBaseUrl);
            }

            /// <summary>
            /// Generer le token d'auth.
            /// </summary>
            /// <returns></returns>
            public static string GetToken() => "Authenticate/GetToken";

            /// <summary>
            /// permet de récupérer la version de l'API.
            /// </summary>
            /// <returns></returns>
            public static string GetApiVersion() => "Authenticate/GetApiVersion";

            /// <summary>
            /// Retourne l'endpoint utilise pour recuperer le catalogue complet.
            /// Format : /v1/{fr|en}/catalog
            /// </summary>
            public static string GetCatalog(bool isEnglish)
                => $"{VERSION}/{GetLang(isEnglish)}/catalog";

            /// <summary>
            /// Retourne l'endpoint utilise pour recuperer le contenu d'une categorie precise.
            /// Format : /v1/{fr|en}/catalog/{id}
            /// </summary>
            public static string GetCatalogById(bool isEnglish, int id)
                => $"{VERSION}/{GetLang(isEnglish)}/catalog/{id}";

            /// <summary>
            /// Retourne l'endpoint utilise pour passer une commande.
            /// Format : /v1/{fr|en}/orders
            /// </summary>
            /// <param name="isEnglish"></param>
            /// <returns></returns>
            public static string CreateOrder(bool isEnglish)
                => $"{VERSION}/{GetLang(isEnglish)}/orders";

            /// <summary>
            /// Retourne l'endpoint utilisé pour récupérer une commande dans l’inbox de test.
            /// Format : /v1/{langue}/orders/test/inbox/{referenceNo}
            /// </summary>
            /// <param name="isEnglish"></param>
            /// <param name="referenceNo"></param>
            /// <returns></returns>
            /// <exception cref="ArgumentException"></exception>
            public static string GetOrderFromTestInbox(bool isEnglish, string referenceNo)
            {
                // Rejects null, empty and whitespace input before any request, rather than
                // producing a URL with an empty segment.
                if (string.IsNullOrWhiteSpace(referenceNo))
                {
                    throw new ArgumentException("Le referenceNo ne peut pas être vide.");
                }

                // The reference is escaped because it becomes a path segment, so a slash in it
                // cannot change the route.
                return $"{VERSION}/{GetLang(isEnglish)}/orders/test/inbox/{Uri.EscapeDataString(referenceNo)}";
            }

            /// <summary>
            /// Retourne l'endpoint utilisé pour récupérer une commande par référence.
            /// Format : /v1/{langue}/orders/by-reference/{referenceNo}
            /// </summary>
            /// <param name="isEnglish"></param>
            /// <param name="referenceNo"></param>
            /// <returns></returns>
            /// <exception cref="ArgumentException"></exception>
            public static string GetOrderByReference(bool isEnglish, string referenceNo)
            {
                if (string.IsNullOrWhiteSpace(referenceNo))
                {
                    throw new ArgumentException("Le referenceNo ne peut pas être vide.");
                }

                return $"{VERSION}/{GetLang(isEnglish)}/orders/by-reference/{Uri.EscapeDataString(referenceNo)}";
            }


            /// <summary>
            /// Retourne l'endpoint utilisé pour récupérer une commande ERP par numéro pour les commandes intégrées et avec autre transport.
            /// Format : /v1/{langue}/orders/by-erp-order-number/{erpOrderNo}
            /// </summary>
            /// <param name="isEnglish"></param>
            /// <param name="erpOrderNo"></param>
            /// <returns></returns>
            /// <exception cref="ArgumentException"></exception>
            public static string GetOrderByErpOrderNumber(bool isEnglish, string erpOrderNo)
            {
                if (string.IsNullOrWhiteSpace(erpOrderNo))
                {
                    throw new ArgumentException("Le erpOrderNo ne peut pas être vide.");
                }

                return $"{VERSION}/{GetLang(isEnglish)}/orders/by-erp-order-number/{Uri.EscapeDataString(erpOrderNo)}";
            }

            /// <summary>
            /// Retourne l'endpoint utilisé pour les capacités la modifications des commandes.
            /// Format : /v1/{langue}/orders/{webOrderId}/modify-capabilities
            /// </summary>
            /// <param name="isEnglish"></param>
            /// <param name="webOrderId"></param>
            /// <returns></returns>
            public static string GetModifyCapabilities(bool isEnglish, int webOrderId)
            {
                return $"{VERSION}/{GetLang(isEnglish)}/orders/{webOrderId}/modify-capabilities";
            }

            /// <summary>
            /// Retourne l'endpoint utilisé pour modifier une commande.
            /// Format : /v1/{langue}/orders/{webOrderId}/modify
            /// </summary>
            /// <param name="isEnglish"></param>
            /// <param name="webOrderId"></param>
            /// <returns></returns>
            public static string ModifyOrder(bool isEnglish, int webOrderId)
            {
                return $"{VERSION}/{GetLang(isEnglish)}/orders/{webOrderId}/modify";
            }

            /// <summary>
            /// Retourne l'endpoint utilisé pour l'options de livraison.
            /// Format : /v1/{langue}/orders/shipping-options
            /// </summary>
            /// <param name="isEnglish"></param>
            /// <returns></returns>
            public static string GetShippingOptions(bool isEnglish)
            {
                return $"{VERSION}/{GetLang(isEnglish)}/orders/shipping-options";
            }

            /// <summary>
            /// Retourne l'endpoint utilisé pour les raisons d'annulations.
            /// Format : /v1/{langue}/orders/cancellation-reasons
            /// </summary>
            /// <param name="isEnglish"></param>
            /// <returns></returns>
            public static string GetCancellationReasons(bool isEnglish)
            {
                return $"{VERSION}/{GetLang(isEnglish)}/orders/cancellation-reasons";
            }

            /// <summary>
            /// Retourne l'endpoint utilise pour recuperer la liste des produits.
            /// Format : /v1/{fr|en}/products?page=1&amp;limit=100
            /// </summary>
            public static string GetProducts(bool isEnglish, int page = 1, int limit = 100, string keywords = null, string skus = null, int? categoryId = null)
            {
                // Page and limit are always sent, and optional filters are appended only when
                // present. Example: GetProducts(false, 2, 50, "gris") gives
                // "v1/fr/products?page=2&limit=50&keywords=gris".
                string endpoint = $"{VERSION}/{GetLang(isEnglish)}/products?page={page}&limit={limit}";

                if (!string.IsNullOrWhiteSpace(keywords))
                {
                    // Escaped so that spaces, ampersands and commas in free text cannot break the
                    // query string.
                    endpoint += $"&keywords={Uri.EscapeDataString(keywords)}";
                }

                if (!string.IsNullOrWhiteSpace(skus))
                {
                    endpoint += $"&skus={Uri.EscapeDataString(skus)}";
                }

                // Zero and negative ids are treated as "no category filter". The parameter name
                // keeps the API's mixed case "category_Id".
                if (categoryId.HasValue && categoryId.Value > 0)
                {
                    endpoint += $"&category_Id={categoryId.Value}";
                }

                return endpoint;
            }

            /// <summary>
            /// Retourne l'endpoint utilise pour recuperer le detail d'un produit par SKU.
            /// Format : /v1/{fr|en}/products/{sku}
            /// </summary>
            public static string GetProduct(bool isEnglish, string sku)
            {
                if (string.IsNullOrWhiteSpace(sku))
                {
                    throw new ArgumentException("Le SKU ne peut pas être vide.");
                }

                return $"{VERSION}/{GetLang(isEnglish)}/products/{Uri.EscapeDataString(sku)}";
            }

            /// <summary>
            /// Retourne l'endpoint pour récupérer les unités.
            /// </summary>
            public static string GetUnits()
            {
                // This endpoint has no language segment, unlike the other versioned ones.
                return $"{VERSION}/units";
            }

            /// <summary>
            /// Retourne True si l'échange se trouve en environnement de test, false sinon.
            /// </summary>
            /// <param name="cf"></param>
            /// <returns></returns>
            public static bool IsStaging(Comptabilite.Fournisseur.CatalogueFournisseur cf)
            {
                // Staging is detected solely by an exact, case-sensitive match on the supplier
                // username. Any other value, including null, selects production.
                return cf.UsernameFournisseur == "staging.user@vendor.example";
            }

            /// <summary>
            /// Méthode utilitaire pour convertir la langue.
            /// </summary>
            /// <param name="isEnglish"></param>
            /// <returns></returns>
            private static string GetLang(bool isEnglish)
            {
                // Any value other than English falls back to French.
                return isEnglish ? "en" : "fr";
            }
        }

        public class FenvevioOrderKeyPayload
        {
            public FenvevioOrderKeyPayload(string rensatixOrderId, string clientDatabaseName)
            {
                // The supplier tag is fixed at construction, so every key payload built here
                // identifies this supplier regardless of the caller.
                Supplier = Comptabilite.Fournisseur.CatalogueFournisseur.TypeFournisseurToStringPourRecherche(Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.fenvevio);
                RensatixOrderId = rensatixOrderId;
                ClientDatabaseName = clientDatabaseName;
            }

            public string Supplier { get; set; }
            public string RensatixOrderId { get; set; }
            public string ClientDatabaseName { get; set; }
        }

        public sealed class FenvevioContext
        {
            public FenvevioContext(string compagnie = "", DBContext dbContext = null, Comptabilite.Fournisseur.CatalogueFournisseur cf = null)
            {
                // An explicit configuration always wins. Without one, the database context is
                // passed along only when it is present and has both an IP and a database name;
                // otherwise only the company name is used.
                CatalogueFournisseur = cf ?? (dbContext == null || dbContext.IsNull ? GetFenvevioConfiguration(compagnie) : GetFenvevioConfiguration(compagnie, dbContext));

                // Fails construction before any token request, so a context instance always holds
                // a configuration.
                if (CatalogueFournisseur == null)
                {
                    throw new Exception("Impossible de récupérer la configuration Fenvevio.");
                }

                // Blocks the constructor until a token is obtained. Running the async call through
                // Task.Run keeps its continuations off the caller's synchronization context, which
                // avoids the deadlock that a direct .Result can cause on a UI or ASP.NET thread.
                // Any failure surfaces as an AggregateException wrapping the original error.
                Token = Task.Run(() => GetValidFenvevioTokenAsync(CatalogueFournisseur)).Result;
                // Computed from the same configuration used for the token, so IsStaging always
                // agrees with the base URL that GetBaseUri picks for this context.
                IsStaging = FenvevioEndPoints.IsStaging(CatalogueFournisseur);
            }

            public Comptabilite.Fournisseur.CatalogueFournisseur CatalogueFournisseur { get; }
            public string Token { get; }
            public bool IsStaging { get; }
        }
    }
}
