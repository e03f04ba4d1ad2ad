/*
 * Describes a typed document link with a language and renders it as JSON text.
 */
namespace ShopifySync.Poco
{
    public class Document
    {
        public enum Langue
        {
            francais,
            anglais
        }
        
        public string Type { get; set; }
        public string URL { get; set; }
        public Langue LangueDocument { get; set; }

        public string GetDocumentToMetafield()
        {
            // Doubled braces emit literal braces; LangueDocument is not included in the output.
            return $"{{\"text\":\"{Type}\",\"url\":\"{URL}\"}}";
        }
    }
}
