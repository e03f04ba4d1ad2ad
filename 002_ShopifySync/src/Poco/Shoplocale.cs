/*
 * Holds one shop locale entry with its primary and published flags.
 */
namespace ShopifySync.Poco
{
    public class Shoplocale
    {
        public string locale { get; set; }
        public string name { get; set; }
        public bool primary { get; set; }
        public bool published { get; set; }
    }

}
