/*
 * Holds the unit-of-measure helpers and a reflection copy on the nested Product class, plus plain
 * data classes for product listings, orders, errors, Lumen replies and NetSuite records. The three
 * Lumen text methods trim and upper-case a unit code. They map one shared set of aliases to an
 * English code, a French label or an English label, and return an empty string for blank or
 * unknown input. The two static methods sort codes into TypeUniteMesure families and fall back to
 * na. ToInterface copies Product into the Interfaces entity by matching public property and field
 * names, and the data classes hold no logic beyond serialization attributes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using static RENSATIX.Entites.Mesure;



namespace RENSATIX.CatalalogueProduitFournisseur
{

    public partial class CatalogueProduit
    {
        public partial class Product
        {
            /// <summary>
            /// Maps a unit code to a short English code, ignoring surrounding spaces and letter
            /// case, so " pk6 " becomes "PK6" and returns "PK". Several aliases fold together: CH,
            /// CHAQ, EA, EACH and PC all give "EA", and the pack sizes PK5, PK6 and PK10 lose their
            /// count and all give "PK". Any code outside the listed cases gives an empty string
            /// rather than the input, so a caller cannot tell an unknown code from a blank one by
            /// the result.
            /// </summary>
            public string CodeUmENLumen(string code)
            {
                // Null, empty or whitespace-only input returns an empty string before Trim is
                // reached, which keeps the switch from dereferencing null.
                if (string.IsNullOrWhiteSpace(code))
                    return string.Empty;

                // ToUpperInvariant makes the match independent of the current culture, so a
                // lowercase code such as "roul" still hits the ROUL case on any machine.
                switch (code.Trim().ToUpperInvariant())
                {
                    case "CH":
                    case "CHAQ":
                    case "EA":
                    case "EACH":
                    case "PC":
                        return "EA";

                    case "DOUZ":
                        return "DOZ";

                    case "KG":
                        return "KG";

                    case "KT":
                        return "KIT";

                    case "MT":
                    case "M":
                        return "M";

                    case "PAIR":
                        return "PAIR";

                    // PI is described as PIED and PO as POUCE by the French method below, and here
                    // they become FT and IN.
                    case "PI":
                        return "FT";

                    case "PK":
                    case "PK5":
                    case "PK6":
                    case "PK10":
                        return "PK";

                    case "PO":
                        return "IN";

                    // RL and ROUL both give ROLL, which is also the English label
                    // DescriptionUmENLumen returns for them, so code and label coincide for rolls.
                    case "RL":
                    case "ROUL":
                        return "ROLL";

                    default:
                        return string.Empty;
                }
            }
            /// <summary>
            /// Returns the French label for a unit code, with the same blank check, trimming,
            /// upper-casing and alias list as CodeUmENLumen. Unlike that method, it keeps pack
            /// sizes apart: PK gives PAQUET while PK10 gives PAQUET DE 10, so the label carries the
            /// count that the short code drops. The labels are upper-case and MÈTRE keeps its
            /// accent, so any code that compares or stores the result must handle non-ASCII text.
            /// </summary>
            public string DescriptionUmFRLumen(string code)
            {
                if (string.IsNullOrWhiteSpace(code))
                    return string.Empty;

                switch (code.Trim().ToUpperInvariant())
                {
                    case "CH":
                    case "CHAQ":
                    case "EA":
                    case "EACH":
                    case "PC":
                        return "CHAQUE";
                    case "DOUZ":
                        return "DOUZAINE";
                    case "KG":
                        return "KILOGRAMME";
                    case "KT":
                        return "KIT";
                    case "MT":
                    case "M":
                        return "MÈTRE";
                    case "PAIR":
                        return "PAIR";
                    case "PI":
                        return "PIED";
                    case "PK":
                        return "PAQUET";
                    case "PK10":
                        return "PAQUET DE 10";
                    case "PK5":
                        return "PAQUET DE 5";
                    case "PK6":
                        return "PAQUET DE 6";
                    case "PO":
                        return "POUCE";
                    case "RL":
                    case "ROUL":
                        return "ROULEAU";
                    default:
                        return string.Empty; // Si le code n'est pas exact
                }
            }

            /// <summary>
            /// English counterpart of DescriptionUmFRLumen with the same cases in the same groups,
            /// so for any accepted code the two return matching labels; for example, PI gives FOOT
            /// here and PIED there. The three Lumen methods stay consistent only while they share
            /// one case list. A code added to one but not the others yields a label with an empty
            /// code, or the reverse.
            /// </summary>
            public string DescriptionUmENLumen(string code)
            {
                if (string.IsNullOrWhiteSpace(code))
                    return string.Empty;

                switch (code.Trim().ToUpperInvariant())
                {
                    case "CH":
                    case "CHAQ":
                    case "EA":
                    case "EACH":
                    case "PC":
                        return "EACH";

                    case "DOUZ":
                        return "DOZEN";

                    case "KG":
                        return "KILOGRAM";

                    case "KT":
                        return "KIT";

                    case "MT":
                    case "M":
                        return "METER";

                    case "PAIR":
                        return "PAIR";

                    case "PI":
                        return "FOOT";

                    // The pack cases are listed apart here, unlike in CodeUmENLumen, so "PK5"
                    // gives "PACK OF 5" while its short code is just "PK".
                    case "PK":
                        return "PACK";
                    case "PK10":
                        return "PACK OF 10";
                    case "PK5":
                        return "PACK OF 5";
                    case "PK6":
                        return "PACK OF 6";

                    case "PO":
                        return "INCH";

                    case "RL":
                    case "ROUL":
                        return "ROLL";

                    default:
                        return string.Empty; // Si le code n'est pas exact, on retourne vide
                }
            }
            /// <summary>
            /// Starts as an empty list, so a new Product can be iterated or appended to without a
            /// null check, though the public setter can still replace it with null.
            /// </summary>
            public List<StockEntrepotFournisseur> StockParEntrepot { get; set; } = new List<StockEntrepotFournisseur>();

            
            /// <summary>
            /// Sorts a unit code into a TypeUniteMesure family (square foot, linear foot, square
            /// yard, each or box) and returns na for anything unlisted. The input is upper-cased
            /// but not trimmed, so " EA" with a leading space falls to na, and a null code throws
            /// at ToUpper. Many containers count as single units: pails, bags, drums, jugs, rolls,
            /// kits and sheets all return chaque, while boxes, cartons and pallets return boite.
            /// </summary>
            public static TypeUniteMesure GetTypeParCodeUM(string code)
            {
                // ToUpper follows the current culture, whereas the text methods above use
                // ToUpperInvariant. Under a culture with its own casing for i, such as Turkish, a
                // lowercase "kit" would not come out as KIT and would fall to na.
                switch (code.ToUpper())
                {
                    case "SQFT":
                        return TypeUniteMesure.piedcarre;
                    case "SQFT-PI2":
                        return TypeUniteMesure.piedcarre;
                    // PI² is matched with its superscript two, which ToUpper leaves unchanged, so
                    // only that exact character matches; the ASCII spelling SQFT-PI2 is a separate
                    // case.
                    case "PI²":
                        return TypeUniteMesure.piedcarre;
                    // PC counts as square foot here, whereas GetTypeParCodeUMLumen maps PC to
                    // chaque and the Lumen text methods treat PC as each, so the result for PC
                    // depends on which method is called.
                    case "PC":
                        return TypeUniteMesure.piedcarre;
                    case "LF":
                        return TypeUniteMesure.piedlineraire;
                    case "PL":
                        return TypeUniteMesure.piedlineraire;
                    case "SQYD":
                        return TypeUniteMesure.vergecarre;
                    case "VC":
                        return TypeUniteMesure.vergecarre;
                    case "SY-V2":
                        return TypeUniteMesure.vergecarre;
                    case "EA":
                        return TypeUniteMesure.chaque;
                    case "CH":
                        return TypeUniteMesure.chaque;
                    case "PCS":
                        return TypeUniteMesure.chaque;
                    case "EA-CH":
                        return TypeUniteMesure.chaque;
                    // Container and packaging codes from PAIL through ROLL are all counted as
                    // single items, not as boxes.
                    case "PAIL":
                        return TypeUniteMesure.chaque;
                    case "PANE":
                        return TypeUniteMesure.chaque;
                    case "BAG-SAC":
                        return TypeUniteMesure.chaque;
                    case "BUND-PQT":
                        return TypeUniteMesure.chaque;
                    case "DRUM-BRL":
                        return TypeUniteMesure.chaque;
                    case "JUG-BDN":
                        return TypeUniteMesure.chaque;
                    case "BOTTL":
                        return TypeUniteMesure.chaque;
                    case "KIT":
                        return TypeUniteMesure.chaque;
                    case "ROLL-ROU":
                        return TypeUniteMesure.chaque;
                    case "RL":
                        return TypeUniteMesure.chaque;
                    case "ROLL":
                        return TypeUniteMesure.chaque;
                    case "BTE":
                        return TypeUniteMesure.boite;
                    case "BOX":
                        return TypeUniteMesure.boite;
                    case "BOX-BTE":
                        return TypeUniteMesure.boite;
                    case "CART":
                        return TypeUniteMesure.boite;
                    case "CTN":
                        return TypeUniteMesure.boite;
                    case "CARTON":
                        return TypeUniteMesure.boite;
                    // Pallets fall under boite together with boxes and cartons.
                    case "PALLET":
                        return TypeUniteMesure.boite;
                    case "PAL":
                        return TypeUniteMesure.boite;
                    case "PALETTE":
                        return TypeUniteMesure.boite;
                    // The sheet codes SHT-FEUI, FEUI and SHT also return chaque.
                    case "SHT-FEUI":
                        return TypeUniteMesure.chaque;
                    case "FEUI":
                        return TypeUniteMesure.chaque;
                    case "SHT":
                        return TypeUniteMesure.chaque;

                    // Unlisted codes return na, including codes such as M, MT, PI and EACH that
                    // the Lumen variant accepts.
                    default:
                        return TypeUniteMesure.na;
                }
            }

            /// <summary>
            /// Lumen variant of the unit-family lookup. Its list is shorter but adds metre (MT, M)
            /// and foot (PI), which the general method lacks. The switch compares the code exactly
            /// as given, with no trimming and no case change, so "ea" or "EA " return na. A null
            /// code matches no case and also returns na instead of throwing, because a switch on a
            /// null string falls to default.
            /// </summary>
            public static TypeUniteMesure GetTypeParCodeUMLumen(string code)
            {
                switch (code) 
                {
                    case "SQFT":
                        return TypeUniteMesure.piedcarre;
                    
                    // PC gives chaque here, matching CodeUmENLumen, which maps PC to EA.
                    case "PC":
                        return TypeUniteMesure.chaque;
                    case "LF":
                        return TypeUniteMesure.piedlineraire;
                    case "PL":
                        return TypeUniteMesure.piedlineraire;
                    case "SQYD":
                        return TypeUniteMesure.vergecarre;
                    case "VC":
                        return TypeUniteMesure.vergecarre;
                    case "EA":
                        return TypeUniteMesure.chaque;
                    case "CH":
                        return TypeUniteMesure.chaque;
                    case "BTE":
                        return TypeUniteMesure.boite;
                    case "BOX":
                        return TypeUniteMesure.boite;
                    case "MT":
                    case "M":
                        return TypeUniteMesure.metre;
                    case "EACH":
                        return TypeUniteMesure.chaque;
                    // PI maps to pied, a plain foot, not to piedlineraire as LF and PL do.
                    case "PI":
                        return TypeUniteMesure.pied;

                    default:
                        return TypeUniteMesure.na;
                }
            }
            /// <summary>
            /// Builds the Interfaces entity by copying every public member whose name exists on
            /// both types, so no per-property code is needed. Any target member without a
            /// same-named source member is left at its default without notice. Values are assigned
            /// as they are, so a reference-type value such as a list ends up shared by both
            /// objects. Renaming a member on either side stops it from being copied without any
            /// compile error.
            /// </summary>
            public Interfaces.Entites.CatalogueProduit.Product ToInterface()
            {
                Interfaces.Entites.CatalogueProduit.Product p = new Interfaces.Entites.CatalogueProduit.Product();

                // Copier les propriétés publiques (en supposant les mêmes noms et types)
                foreach (PropertyInfo prop in p.GetType().GetProperties())
                {
                    // GetType returns the runtime type of this instance, so public properties of a
                    // derived type are found too. If the names match but the source value cannot
                    // be assigned to the target property's type, or the target property has no
                    // setter, SetValue throws and the whole conversion fails.
                    PropertyInfo sourceProp = GetType().GetProperty(prop.Name);
                    if (sourceProp != null)
                        prop.SetValue(p, sourceProp.GetValue(this));
                }
                //champs
                foreach (FieldInfo field in p.GetType().GetFields())
                {
                    // Public fields are copied in a second pass by the same name rule.
                    // Auto-property backing fields are private, and GetFields returns only public
                    // ones, so properties are never copied twice.
                    FieldInfo sourceField = GetType().GetField(field.Name);
                    if (sourceField != null)
                        field.SetValue(p, sourceField.GetValue(this));
                }


                // A new object is built on each call; only its matched members reflect this
                // Product, and only as it stood at the time of the call.
                return p;
            }
        }

        /// <summary>
        /// Pairs a numeric category id with its description; the parameterless constructor leaves
        /// IdCategorie at 0 and Description null.
        /// </summary>
        public class Categorie
        {
            public int IdCategorie { get; set; }

            public string Description { get; set; }
            public Categorie()
            {

            }
            /// <summary>
            /// Sets both values in one step; neither the id nor the description is checked.
            /// </summary>
            public Categorie(int id,string desc)
            {
                this.IdCategorie = id;
                this.Description = desc;
            }
        }


        /// <summary>
        /// Holds a company name together with a Database string; both stay null until set, since
        /// the constructor assigns nothing.
        /// </summary>
        public class Compagnie
        {
            public string Database { get; set; }
            public string NomCompagnie { get; set; }
            public Compagnie()
            {

            }
        }

        /// <summary>
        /// Groups an order's header values (transaction and user ids, company and supplier names,
        /// email, delivery mode and three address lines) with the order entity and its detail
        /// lines. DateRequise is a non-nullable DateTime, so an unset value reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public class CustomerOrder
        {
            public int idtransactionfournisseur { get; set; }
            public string compagnie { get; set; }
            public string fournisseur { get; set; }
            public string courriel { get; set; }
            public int idusager { get; set; }
            public string nomusager { get; set; }
            public string modelivraison { get; set; }
            public string adresselivraison1 { get; set; }
            public string adresselivraison2 { get; set; }
            public string adresselivraison3 { get; set; }

            public bool avisera { get; set; }
            public string commentaireajustement { get; set; }
            public DateTime DateRequise { get; set; }
            
            public Entites.CommandeFournisseur commandefournisseur { get; set; }

            public Entites.DetailCommande[] details { get; set; }
        }

        /// <summary>
        /// Pairs a numeric orderid with a reference string.
        /// </summary>
        public class ResponseOrder
        {
            public int orderid { get; set; }
            public string reference { get; set; }
        }


        /// <summary>
        /// Top of a paged product listing: product records in data, navigation URLs in links, page
        /// counts in meta, and pricing as a jagged array whose inner arrays can differ in length.
        /// The lowercase and snake_case names match the JSON keys by name, so renaming a property
        /// stops it from being filled on deserialization.
        /// </summary>
        public class Rootobject
        {
            public Datum[] data { get; set; }
            public Links links { get; set; }
            public Meta meta { get; set; }
            public Pricing[][] pricing { get; set; }
        }

        public class Links
        {
            public string first { get; set; }
            public string last { get; set; }
            /// <summary>
            /// prev is typed object while the other links are strings, so it can take null or any
            /// JSON value, and its runtime type must be checked before it is used as a URL.
            /// </summary>
            public object prev { get; set; }
            public string next { get; set; }
        }

        public class Meta
        {
            /// <summary>
            /// Every count is nullable, so a missing or null value deserializes to null instead of
            /// 0; check HasValue before arithmetic on from, to or total.
            /// </summary>
            public int? current_page { get; set; }
            public int? from { get; set; }
            public int? last_page { get; set; }
            public Link[] links { get; set; }
            public string path { get; set; }
            public int? per_page { get; set; }
            public int? to { get; set; }
            public int? total { get; set; }
        }

        /// <summary>
        /// One entry of the page-link list in Meta, with its url, display label and whether it is
        /// the active page.
        /// </summary>
        public class Link
        {
            public string url { get; set; }
            public string label { get; set; }
            public bool active { get; set; }
        }

        /// <summary>
        /// One product record of the listing: ids, bilingual name and colour, SKUs, barcode,
        /// discontinued flag, manufacturer, category, and list price fields.
        /// </summary>
        public class Datum
        {
            public int id { get; set; }
            public string uuid { get; set; }
            public Name name { get; set; }
            public string sku { get; set; }

            public string prosol_sku { get; set; }
            public string barcode { get; set; }

            public bool discontinued { get; set; }
            public Product_Manufacturer product_manufacturer { get; set; }
            public Product_Category product_category { get; set; }
            /// <summary>
            /// The measure, skid quantity and stock fields are typed object, so they accept a
            /// number, string, null or nested value alike and must be inspected before use.
            /// </summary>
            public object pricing_measure { get; set; }
            public object pricing_base_measure { get; set; }
            public object pricing_measure_unit { get; set; }
            public Name color { get; set; }
            public object qty_per_skid { get; set; }
            public object stock_available { get; set; }
            /// <summary>
            /// mrsp is a nullable int and binds separately from the two nullable float msrp fields
            /// below it.
            /// </summary>
            public int? mrsp { get; set; }
            public float? msrp_decimal { get; set; }
            public float? msrp_by_measure_decimal { get; set; }
            
        }

        /// <summary>
        /// Bilingual text holder with en and fr strings, reused for product, colour, manufacturer
        /// and category names.
        /// </summary>
        public class Name
        {
            public string en { get; set; }
            public string fr { get; set; }
        }

        public class Product_Manufacturer
        {
            public int id { get; set; }
            public string uuid { get; set; }

            public Name name { get; set; }
        }
        public class Product_Category
        {
            public int id { get; set; }
            public string uuid { get; set; }

            public Name name { get; set; }
        }

        /// <summary>
        /// Price entry keyed by product_id with a min_quantity. price is an int and price_decimal a
        /// float, while the by-measure and measure fields are untyped objects. updated_at is a
        /// non-nullable DateTime, so a missing value becomes DateTime.MinValue.
        /// </summary>
        public class Pricing
        {
            public int id { get; set; }
            public string uuid { get; set; }
            public int product_id { get; set; }
            public int min_quantity { get; set; }
            public int price { get; set; }
            public float price_decimal { get; set; }
            public object price_by_measure { get; set; }
            public object price_by_measure_decimal { get; set; }
            public object pricing_measure { get; set; }
            public object pricing_base_measure { get; set; }
            public object pricing_measure_unit { get; set; }
            public DateTime updated_at { get; set; }
        }



        /// <summary>
        /// Outgoing order body: reference, project, shipping, pickup and carrier details as
        /// strings, the item lines and one shipping address. pickup_date and hold_until are plain
        /// strings, so nothing here parses or checks their format.
        /// </summary>
        public class Commande
        {
            public string reference_number { get; set; }
            public string project_number { get; set; }
            public string shipping_method { get; set; }
            public string note { get; set; }
            public string pickup_date { get; set; }
            public string pickup_name { get; set; }
            public string carrier_name { get; set; }
            public string carrier_account_number { get; set; }
            public string hold_until { get; set; }
            public Item[] items { get; set; }
            public ShippingAddress shipping_address { get; set; }
        }


        /// <summary>
        /// Order line keyed by sku. quantity is a decimal so fractional amounts pass through, while
        /// price is a float and can lose precision on values with many significant digits.
        /// </summary>
        public class Item
        {
            public string sku { get; set; }
            public decimal quantity { get; set; }
            public string title { get; set; }
            public float price { get; set; }
            public string note { get; set; }
        }




        /// <summary>
        /// Wraps the order record in a single data property.
        /// </summary>
        public class CommandeResult
        {
            public Data data { get; set; }
        }

        /// <summary>
        /// Order record with ids, status strings, totals, timestamps and the ordered items. The
        /// totals are whole numbers typed int while shipping_weight_kg is a float, and nothing here
        /// converts the totals to currency amounts.
        /// </summary>
        public class Data
        {
            public int id { get; set; }
            public string uuid { get; set; }
            public string name { get; set; }
            public object applied_discount { get; set; }
            public object customer_reference_number { get; set; }
            public string cart_token { get; set; }
            public int product_inventory_location_id { get; set; }
            public string note { get; set; }
            public string email { get; set; }
            public string currency { get; set; }
            public object invoice_url { get; set; }
            public float shipping_weight_kg { get; set; }
            public int total_shipping { get; set; }
            public int total_tax { get; set; }
            public int total_price { get; set; }
            public int total_discount { get; set; }
            public int subtotal_price { get; set; }
            public object items_count { get; set; }
            public object payments_count { get; set; }
            public string financial_status { get; set; }
            public string fulfillment_status { get; set; }
            public string status { get; set; }
            public object gift_message { get; set; }
            /// <summary>
            /// cart, gift and paid are nullable, so an absent value stays null rather than false or
            /// 0.
            /// </summary>
            public bool? cart { get; set; }
            public bool? gift { get; set; }
            public int? paid { get; set; }
            public object customer_json { get; set; }
            public object billing_address_json { get; set; }
            public DateTime created_at { get; set; }
            public DateTime updated_at { get; set; }
            public string reference_number { get; set; }
            public string project_number { get; set; }
           
            public int payment_balance_without_credit { get; set; }
            public object cancelled_at { get; set; }
            public ItemResult[] items { get; set; }
        }




        /// <summary>
        /// Full stored address record with ids, names, contact data and location codes, including
        /// both country_id and country_code and both state_id and province_code.
        /// </summary>
        public class Shipping_Address_Json
        {
            public int id { get; set; }
            public string zip { get; set; }
            public string city { get; set; }
            public string name { get; set; }
            public string uuid { get; set; }
            public string phone { get; set; }
            public object company { get; set; }
            public string address1 { get; set; }
            public object address2 { get; set; }
            public int state_id { get; set; }
            public string last_name { get; set; }
            public int country_id { get; set; }
            public DateTime created_at { get; set; }
            public object deleted_at { get; set; }
            public string first_name { get; set; }
            public DateTime updated_at { get; set; }
            public int customer_id { get; set; }
            public string country_code { get; set; }
            public string province_code { get; set; }
            public object[] extra_attributes { get; set; }
            public int shipping_postal_code_id { get; set; }
            public object product_inventory_location_id { get; set; }
        }

        /// <summary>
        /// Customer account record with contact names, email, company, currency, order statistics,
        /// credit and export flags, and timestamps. allow_credit_line and disabled are typed int
        /// while accepts_marketing and po_required are bool. date_last_order is a non-nullable
        /// DateTime, while the other date-like fields are objects that may hold null.
        /// </summary>
        public class Customer
        {
            public int id { get; set; }
            public string uuid { get; set; }
            public bool accepts_marketing { get; set; }
            public int tax_exempt_code { get; set; }
            public int freight_allowance_code { get; set; }
            public object accepts_marketing_updated_at { get; set; }
            public int default_address_id { get; set; }
            public int default_product_inventory_location_id { get; set; }
            public int balance { get; set; }
            public string company { get; set; }
            public string currency { get; set; }
            public object date_first_cart_abandoned { get; set; }
            public object date_first_order { get; set; }
            public object date_last_cart_abandoned { get; set; }
            public DateTime date_last_order { get; set; }
            public string email { get; set; }
            public string first_name { get; set; }
            public string last_name { get; set; }
            public string name { get; set; }
            public object note { get; set; }
            public int order_count { get; set; }
            public int order_value { get; set; }
            public object phone { get; set; }
            public string type { get; set; }
            public DateTime created_at { get; set; }
            public DateTime updated_at { get; set; }
            public object deleted_at { get; set; }
            public string join_code { get; set; }
            public string external_code { get; set; }
            public int allow_credit_line { get; set; }
            public int disabled { get; set; }
            public bool exported_to_accounting { get; set; }
            public bool po_required { get; set; }
            public object prices_sync_started_at { get; set; }
            public object prices_sync_ended_at { get; set; }
        }


        /// <summary>
        /// One ordered line inside Data.items: order, product and inventory ids, title, sku,
        /// quantity, int prices with their presentable text, discount and shipping data, and the
        /// nested product record.
        /// </summary>
        public class ItemResult
        {
            public int id { get; set; }
            public string uuid { get; set; }
            public int order_id { get; set; }
            public int product_offer_id { get; set; }
            public int product_id { get; set; }
            public int product_inventory_item_id { get; set; }
            public int product_inventory_location_id { get; set; }
            /// <summary>
            /// order_shipping_line_id is nullable, while the other ids are plain ints that read as
            /// 0 when absent.
            /// </summary>
            public int? order_shipping_line_id { get; set; }
            public string title { get; set; }
            public string image_url { get; set; }
            public string sku { get; set; }
            public int quantity { get; set; }
            public object fulfilled_quantity { get; set; }
            public int price { get; set; }
            public string price_presentable { get; set; }
            public object pricing_measure { get; set; }
            public object pricing_measure_unit { get; set; }
            public object pricing_base_measure { get; set; }
            public int subtotal_price { get; set; }
            public string subtotal_price_presentable { get; set; }
            public int discount_each { get; set; }
            public int total_discount { get; set; }
            public bool requires_shipping { get; set; }
            public float shipment_weight_kg { get; set; }
            public object note { get; set; }
            public object applied_discount { get; set; }
            public bool taxable { get; set; }
            public string fulfillment_status { get; set; }
            public bool special_order { get; set; }
            public object backorder_until { get; set; }
            public object reserved_until { get; set; }
            public object hold_until { get; set; }
            public DateTime created_at { get; set; }
            public DateTime updated_at { get; set; }
            public bool ship_when_ready { get; set; }
            public Product2 product { get; set; }
        }

        /// <summary>
        /// Detailed product record nested in an ordered item. It carries the bilingual name,
        /// description and slug, meta text, stock level and status, category, group and
        /// manufacturer ids, and the prosol SKU and date.
        /// </summary>
        public class Product2
        {
            public int id { get; set; }
            public string uuid { get; set; }
            public Name name { get; set; }
            public bool active { get; set; }
            public Description description { get; set; }
            public Meta_Description meta_description { get; set; }
            public object meta_keywords { get; set; }
            public Meta_Title meta_title { get; set; }
            public object quantity_inc { get; set; }
            public int quantity_min { get; set; }
            public object break_mult { get; set; }
            public bool reviews_allowed { get; set; }
            public int review_rating { get; set; }
            public object shipment_package_quantity { get; set; }
            public string sku { get; set; }
            public object pricing_measure { get; set; }
            public object pricing_measure_unit { get; set; }
            public object pricing_base_measure { get; set; }
            public string barcode { get; set; }
            public Slug slug { get; set; }
            public int stock_level { get; set; }
            public bool stock_purchasable { get; set; }
            public string stock_status { get; set; }
            public int product_category_id { get; set; }
            public object product_group_id { get; set; }
            public int product_manufacturer_id { get; set; }
            public int product_type_id { get; set; }
            public object tags { get; set; }
            public bool taxable { get; set; }
            public DateTime updated_at { get; set; }
            public bool discontinued { get; set; }
            public int ordered_count { get; set; }
            public int search_weight { get; set; }
            /// <summary>
            /// prosol_detailed_date is the only nullable date here; updated_at reads as
            /// DateTime.MinValue when absent.
            /// </summary>
            public DateTime? prosol_detailed_date { get; set; }
            public string prosol_sku { get; set; }
        }

        /// <summary>
        /// Address sent with a Commande: names, phone, company, one address line, city, province
        /// code and zip. Unlike Shipping_Address_Json, it has no ids or timestamps.
        /// </summary>
        public class ShippingAddress
        {
            public string zip { get; set; }
            public string city { get; set; }
            public string first_name { get; set; }
            public string last_name { get; set; }

            public string phone { get; set; }
            
            public string company { get; set; }
            public string address1 { get; set; }
            
            public string province_code { get; set; }
        }


        public class Description
        {
            public string en { get; set; }
            public string fr { get; set; }
        }

        /// <summary>
        /// Meta_Description and Meta_Title carry only fr, unlike Description and Slug, which carry
        /// en and fr.
        /// </summary>
        public class Meta_Description
        {
            public string fr { get; set; }
        }

        public class Meta_Title
        {
            public string fr { get; set; }
        }

        public class Slug
        {
            public string en { get; set; }
            public string fr { get; set; }
        }

        /// <summary>
        /// Error reply shape: a message, per-field error lists in errors, and a single error
        /// string; any of them may be null, depending on what the reply contains.
        /// </summary>
        public class RootError
        {
            public string message { get; set; }
            public Errors errors { get; set; }
            public string error { get; set; }
        }

        /// <summary>
        /// Each property is a list of messages for one field, order_id or code. With Newtonsoft's
        /// default settings, errors for other fields have no property here and are dropped on
        /// deserialization.
        /// </summary>
        public class Errors
        {
            public string[] order_id { get; set; }
            public string[] code { get; set; }
        }





        /// <summary>
        /// Lumen reply split into Header and Body. The header holds a version and a return code
        /// with its message, and the body holds the item list. Items are reached as
        /// Body.ItemList.Item and each item's warehouse stock as Stock.WhseDetail, so any link in
        /// that chain may be null when a section is missing.
        /// </summary>
        public class LumenXpaResponse
        {
            public LumenHeader Header { get; set; }
            public LumenBody Body { get; set; }
        }

        public class LumenHeader
        {
            public string Version { get; set; }
            public LumenReturn Return { get; set; }
        }

        public class LumenReturn
        {
            /// <summary>
            /// ReturnCode is kept as a string, so it is compared as text, not as a number.
            /// </summary>
            public string ReturnCode { get; set; }
            public string ReturnMessage { get; set; }
        }

        public class LumenBody
        {
            public LumenItemList ItemList { get; set; }
        }

        public class LumenItemList
        {
            public List<LumenItem> Item { get; set; }  // Transformé en List<T> pour une insertion aisée
        }

        public class LumenItem
        {
            /// <summary>
            /// Status is a plain int, so an absent status reads as 0.
            /// </summary>
            public int Status { get; set; }
            //numero de sku
            public string ProductCode { get; set; }
            /// <summary>
            /// Prices are nullable decimals, so a missing price stays null instead of becoming 0.
            /// </summary>
            public decimal? UnitPrice { get; set; }
            public decimal? ListPrice { get; set; }
            public string UnitUOM { get; set; }
            public decimal? NetPrice { get; set; }
            public decimal? ExtPrice { get; set; }
            public string ExtUOM { get; set; }
            public int? SellMult { get; set; }
            public int? UnitMult { get; set; }
            public LumenStock Stock { get; set; }
            /// <summary>
            /// StockSummary is a single nullable int kept beside the per-warehouse Stock detail.
            /// </summary>
            public int? StockSummary { get; set; }
            public string Photo { get; set; }
            public string Category { get; set; }
            public string SubCategory1 { get; set; }
            public string SubCategory2 { get; set; }
            public string PersonalCode { get; set; }
            //code du fournisseur
            public string ManufacturerCode { get; set; }
            public string ManufacturerName { get; set; }
            public string UpcCode { get; set; }
            public string DescFr { get; set; }
            public string DescEn { get; set; }
        }

        public class LumenStock
        {
            public List<LumenWhseDetail> WhseDetail { get; set; }  // On peut garder List<T> ici
        }

        /// <summary>
        /// Stock for one warehouse: its code, its name and an int quantity.
        /// </summary>
        public class LumenWhseDetail
        {
            //local
            public string Whse { get; set; }
            public string WhseName { get; set; }
            public int QtyStock { get; set; }
        }


        /// <summary>
        /// Warehouse stock entry held by Product.StockParEntrepot. It has the same code and name
        /// fields as LumenWhseDetail, but QteStock is a decimal, so an int quantity converts to it
        /// without loss.
        /// </summary>
        public class StockEntrepotFournisseur
        {
            public string Whse { get; set; }
            public string WhseName { get; set; }
            public decimal QteStock { get; set; }
        }

        /// <summary>
        /// Item record with id and itemId strings, English and French display names, prices, stock
        /// on hand, an inactive flag, a UPC code and dimensions. The numeric values are nullable
        /// doubles, so absent values stay null; weight alone is a string.
        /// </summary>
        public class NetSuiteItem
        {
            /// ====== PROPRIÉTÉS EXISTANTES (conservées) ======
            public string id { get; set; }
            public string itemId { get; set; }
            public string displayName { get; set; }

            /// ====== NOUVELLES PROPRIÉTÉS ======
            public string displayNameFr { get; set; }
            public double? basePrice { get; set; }
            public double? purchasePrice { get; set; }
            public double? stockOnHand { get; set; }
            public bool? isInactive { get; set; }

            /// ====== CODE-BARRES / AUTRES DIMENSIONS ======
            public string upcCode { get; set; }
            public string weight { get; set; }  // si stocké ainsi
            public double? length { get; set; }
            public double? width { get; set; }
            public double? height { get; set; }
        }

        /// <summary>
        /// Purchase order body: the entity reference, transaction and due dates as strings, status
        /// fields, item lines wrapped in an items list, a shipping address and a memo.
        /// </summary>
        public class NetSuitePurchaseOrder
        {
            public NetSuiteEntityRef entity { get; set; }
            public string tranDate { get; set; }
            public string dueDate { get; set; }
            public string orderStatus { get; set; }
            public NetSuiteItemList item { get; set; }
            public NetSuiteAddress shippingAddress { get; set; }
            public string memo { get; set; }
            public string id { get; set; }
            public string status { get; set; }
        }

        /// <summary>
        /// Refers to an entity by its numeric id only.
        /// </summary>
        public class NetSuiteEntityRef
        {
            public int id { get; set; }
        }
        public class NetSuiteItemList
        {
            public List<NetSuiteItemLine> items { get; set; }
        }

        /// <summary>
        /// Line of a purchase order: an item reference, quantity and rate as doubles, and a
        /// description.
        /// </summary>
        public class NetSuiteItemLine
        {
            public NetSuiteItemRef item { get; set; }
            public double quantity { get; set; }
            public double rate { get; set; }
            public string description { get; set; }
        }

        /// <summary>
        /// References an item by id or refName. Both carry Newtonsoft's NullValueHandling.Ignore,
        /// so on serialization a null member is left out of the JSON instead of being written as
        /// null, and a reference with only id set produces just the id key.
        /// </summary>
        public class NetSuiteItemRef
        {
            [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public int? id { get; set; }

            [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
            public string refName { get; set; }
        }

        /// <summary>
        /// Address with two lines, city, state, zip and country, all as strings.
        /// </summary>
        public class NetSuiteAddress
        {
            public string addr1 { get; set; }
            public string addr2 { get; set; }
            public string city { get; set; }
            public string state { get; set; }
            public string zip { get; set; }
            public string country { get; set; }
        }

        public partial class NetSuiteSalesOrderResponse
        {
            /// <summary>
            /// Only the id is mapped, as a string; with Newtonsoft's default settings, other keys
            /// of the response are dropped on deserialization.
            /// </summary>
            public string id { get; set; }
        }
    }
}
