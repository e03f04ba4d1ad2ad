/*
 * Holds the store selector, the tag names and the JSON envelope types that Synchronisation uses.
 * Boutique gives many names to just two values, 0 and 1. Synchronisation only ever compares a
 * Boutique against deuxiemeBoutique, so any name with value 1 means the second store and every
 * other name means the first. Rootobject has one property per REST reply key, so a single type
 * deserializes every reply.
 */
using ShopifySync.Poco;

namespace ShopifySync
{
    public partial class Synchronisation
    {
        public enum Boutique
        {
            boutiquePrincipal,
            premiereBoutique = 0, productionPremiereBoutique = 0, preproductionPremiereBoutique = 0, Boutique1 = 0, Principale = 0, principale = 0,
            Magasin1 = 0, VELROVIA = 0, Talmevo = 0, Rensatix = 0, velvavan = 0, NousVeronsCommerce = 0, Solvaria = 0, SOLVARIA = 0,
            SurfaceMagasin = 0, original = 0, ShopifyBoutique1 = 0, zenvevel = 0,
            /// <summary>
            /// Declared after members set to 0, so it takes the implicit value 1, and every alias
            /// below equals it.
            /// </summary>
            deuxiemeBoutique,
            Boutique2 = 1, Deuxieme = 1, seconde = 1, Magasin2 = 1, EnLigne2 = 1, QUABELIX_GENEVE = 1, baseTeintureUS = 1, Talnevio = 1,
            fenlanex = 1, NousVendonsNousMemes = 1, Dravono = 1, deuxième = 1, ShopifyBoutique2 = 1
        }

        public enum Tags { couleur, style, Collection, Dimension, souscategorie }

        /// <summary>
        /// Gives the prefix used for grouped tags. couleur and souscategorie switch to English
        /// names when isAnglais is true; the other tags read the same in both languages.
        /// </summary>
        public static string TagToString(Tags tag, bool isAnglais)
        {
            switch (tag)
            {
                case Tags.couleur: return isAnglais ? "color" : "couleur";
                case Tags.style: return "style";
                case Tags.Collection: return "collection";
                case Tags.Dimension: return "dimension";
                default: return isAnglais ? "subcategory" : "souscategorie";
            }
        }

        /// <summary>
        /// Only the property matching the reply's key is filled; all the others stay null.
        /// </summary>
        public class Rootobject
        {
            public Product[] products { get; set; }
            public Product product { get; set; }
            public Product.Variant[] variants { get; set; }
            public Product.Variant variant { get; set; }
            public Custom_Collections[] custom_collections { get; set; }
            public Custom_Collections custom_collection { get; set; }
            public Smart_Collections[] smart_collections { get; set; }
            public Collection collection { get; set; }
            public Product.Collect[] collects { get; set; }
            public Product.Collect collect { get; set; }
            public Inventory_Items[] inventory_items { get; set; }
            public Inventory_Level[] inventory_levels { get; set; }
            public Inventory_Level inventory_level { get; set; }
            public Location[] locations { get; set; }
            public Order[] orders { get; set; }
            public Order order { get; set; }
            public Fulfillment_Orders[] fulfillment_orders { get; set; }
            public Refund refund { get; set; }
            public Metafield[] metafields { get; set; }
            public Metafield metafield { get; set; }
        }

        public class Inventory_Level
        {
            public long inventory_item_id { get; set; }
            public long location_id { get; set; }
            /// <summary>
            /// Nullable so that a level without a tracked quantity still binds.
            /// </summary>
            public int? available { get; set; }
        }

        public class Location
        {
            public long id { get; set; }
            public string name { get; set; }
            public bool active { get; set; }
        }

        /// <summary>
        /// The GraphQL reply envelope: data, extensions and the top-level error list.
        /// </summary>
        public class RootObjectGraphQL
        {
            public GraphQL.Data data { get; set; }
            public GraphQL.Extensions extensions { get; set; }
            public GraphQL.Usererror[] errors { get; set; }
        }
    }
}
