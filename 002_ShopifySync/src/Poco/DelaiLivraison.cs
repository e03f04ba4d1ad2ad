/*
 * Holds one entity ID with French and English description texts.
 */
namespace ShopifySync.Poco
{
    public class DelaiLivraison
    {
        public int EntityID { get; set; }
        public string DescriptionFr { get; set; }
        public string DescriptionAn { get; set; }
    }
}
