/*
 * Has the same shape as Collection but without products_count and collection_type, and with
 * body_html typed object instead of string.
 */
using System;

namespace ShopifySync.Poco
{
    public class Custom_Collections
    {
        public long id { get; set; }
        public string handle { get; set; }
        public DateTime updated_at { get; set; }
        public DateTime? published_at { get; set; }
        public string sort_order { get; set; }
        public object template_suffix { get; set; }
        public string published_scope { get; set; }
        public string title { get; set; }
        public object body_html { get; set; }
        public string admin_graphql_api_id { get; set; }
        /// <summary>
        /// A separate nested Image type from Collection.Image despite identical members, so an
        /// instance of one cannot be assigned to the other.
        /// </summary>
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
