/*
 * A metafield read from JSON; @namespace lets the property carry a reserved word.
 */
namespace ShopifySync.Poco
{
    public class Metafield
    {
        public long id { get; set; }
        public string @namespace { get; set; }
        public string key { get; set; }
        public string value { get; set; }
        public string type { get; set; }
    }
}
