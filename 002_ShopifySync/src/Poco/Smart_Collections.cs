/*
 * Mirrors a Shopify smart collection as deserialized JSON, with its rule list and optional image
 * nested as inner classes.
 */
using System;


namespace ShopifySync.Poco
{
    public class Smart_Collections
    {
        public long id { get; set; }
        public string handle { get; set; }
        public string title { get; set; }
        /// <summary>
        /// updated_at and published_at are typed object, unlike Image.created_at, so callers must
        /// check the runtime type before using them as dates.
        /// </summary>
        public object updated_at { get; set; }
        public string body_html { get; set; }
        public object published_at { get; set; }
        public string sort_order { get; set; }
        public string template_suffix { get; set; }
        public bool disjunctive { get; set; }
        public Rule[] rules { get; set; }
        public string published_scope { get; set; }
        public string admin_graphql_api_id { get; set; }
        public Image image { get; set; }

        public class Image
        {
            public DateTime created_at { get; set; }
            public string alt { get; set; }
            public int width { get; set; }
            public int height { get; set; }
            public string src { get; set; }
        }
        /// <summary>
        /// Each rule is three plain strings; nothing here checks their values.
        /// </summary>
        public class Rule
        {
            public string column { get; set; }
            public string relation { get; set; }
            public string condition { get; set; }
        }
    }

}
