/*
 * Holds the settings for syncing with up to two Shopify stores, each with its own URL, token and
 * language, plus one sync mode for the second store.
 */
namespace ShopifySync.Poco
{
    public class Parametre
    {
        public enum Langue
        {
            /// <summary>
            /// Each line's names share one value, because an unassigned member follows the one
            /// before it: these are 0, the next line's are 1, and anglais and anglaisCanada are 2.
            /// </summary>
            bilingue, LesDeux = 0, Les_Deux = 0, Inconnue = 0,
            francais, Francais = 1, Fr = 1, FrCa = 1, francaisQuebec = 1, francaismanitoba = 1,
            anglais, anglaisCanada = 2
        }
        public enum TypeTags { tagsimple, taggroupe }
        /// <summary>
        /// na, Non and Categorie are all 0, so parLeMarchand is 1, parLeRegroupement is 2 and
        /// parLaSuccursalePrincipale is 3.
        /// </summary>
        public enum VentesEnLigne { na, Non = 0, Categorie = 0, parLeMarchand, parLeRegroupement, parLaSuccursalePrincipale }

        public string Url { get; set; }
        public string Token { get; set; }
        public string UrlBoutique2 { get; set; }
        public string TokenBoutique2 { get; set; }
        public TypeTags TypeDeTags { get; set; }
        public bool MultiImageVariant { get; set; }
        public bool CaracteristiqueActif { get; set; }
        public bool FiltreActif { get; set; }
        public Langue LangueBoutique { get; set; }
        public Langue LangueBoutique2 { get; set; }
        public VentesEnLigne TypeSyncBoutique2 { get; set; }
        public bool SynchroniserSeulementInventaire { get; set; }
    }
}
