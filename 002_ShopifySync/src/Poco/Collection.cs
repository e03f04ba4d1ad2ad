/*
 * Holds one Shopify collection with snake_case fields and a nested Image describing its picture.
 */
using System;

namespace ShopifySync.Poco
{
    public class Collection
    {
        public long id { get; set; }
        public string handle { get; set; }
        public DateTime updated_at { get; set; }
        /// <summary>
        /// Nullable, so an absent publish date stays null; updated_at is non-nullable and falls to
        /// DateTime.MinValue instead.
        /// </summary>
        public DateTime? published_at { get; set; }
        public string sort_order { get; set; }
        /// <summary>
        /// Typed object, so any value can arrive here and the reader must check its type before
        /// use.
        /// </summary>
        public object template_suffix { get; set; }
        public int products_count { get; set; }
        public string collection_type { get; set; }
        public string published_scope { get; set; }
        public string title { get; set; }
        public string body_html { get; set; }
        public string admin_graphql_api_id { get; set; }
        public Image image { get; set; }

        public class Image
        {
            public DateTime created_at { get; set; }
            public object alt { get; set; }
            public int width { get; set; }
            public int height { get; set; }
            public string src { get; set; }
        }
    }

}
