/*
 * Holds a branch location with its address and coordinates, and for each of two shops a Shopify
 * location ID and an archived ID. The four accessor methods select the field by
 * Synchronisation.Boutique, so callers handle both shops through one code path. Any value other
 * than deuxiemeBoutique uses the first-shop field.
 */
namespace ShopifySync.Poco
{
    public class SuccursaleRensatix
    {
        // ReSharper disable InconsistentNaming
        public int Id { get; set; }
        public int IdMarchand { get; set; }
        public string Nom { get; set; }
        public string Adresse { get; set; }
        public string Ville { get; set; }
        public string Pays_IsoCode { get; set; }
        public string Province_IsoCode { get; set; }
        public string CodePostal { get; set; }
        public string Telephone { get; set; }
        public bool Actif { get; set; }
        /// <summary>
        /// IdShopifyLocation and IdShopifyArchived belong to the first shop, and the fields
        /// suffixed 2 belong to the second; all are nullable, so null means no ID for that shop.
        /// </summary>
        public long? IdShopifyLocation { get; set; }
        public long? IdShopifyArchived { get; set; }
        public long? IdShopifyLocation2 { get; set; }
        public long? IdShopifyArchived2 { get; set; }
        public string UrlHandle { get; set; }
        /// <summary>
        /// Latitude and Longitude are separately nullable, so one may be present without the other.
        /// </summary>
        public decimal? Latitude { get; set; }
        public decimal? Longitude { get; set; }
        // ReSharper restore InconsistentNaming
        public bool UtiliseRensatix { get; set; }
        public long? GetShopifyLocationID(Synchronisation.Boutique boutiqueASynchroniser)
        {
            switch (boutiqueASynchroniser)
            {
                case Synchronisation.Boutique.premiereBoutique:
                    return IdShopifyLocation;
                case Synchronisation.Boutique.deuxiemeBoutique:
                    return IdShopifyLocation2;
                default:
                    return IdShopifyLocation;
            }
        }
        /// <summary>
        /// Takes a nullable ID, so passing null clears the chosen shop's location, unlike the
        /// product setters, which only accept a value.
        /// </summary>
        public void SetShopifyLocationID(long? id, Synchronisation.Boutique boutiqueASynchroniser)
        {
            switch (boutiqueASynchroniser)
            {
                case Synchronisation.Boutique.premiereBoutique:
                    IdShopifyLocation = id;
                    break;
                case Synchronisation.Boutique.deuxiemeBoutique:
                    IdShopifyLocation2 = id;
                    break;
                default:
                    IdShopifyLocation = id;
                    break;
            }
        }
        public long? GetShopifyLocationArchivedID(Synchronisation.Boutique boutiqueASynchroniser)
        {
            switch (boutiqueASynchroniser)
            {
                case Synchronisation.Boutique.premiereBoutique:
                    return IdShopifyArchived;
                case Synchronisation.Boutique.deuxiemeBoutique:
                    return IdShopifyArchived2;
                default:
                    return IdShopifyArchived;
            }
        }
        /// <summary>
        /// Writes only the selected shop's archived ID, leaving its location ID and the other
        /// shop's fields unchanged.
        /// </summary>
        public void SetShopifyLocationArchivedID(long? id, Synchronisation.Boutique boutiqueASynchroniser)
        {
            switch (boutiqueASynchroniser)
            {
                case Synchronisation.Boutique.premiereBoutique:
                    IdShopifyArchived = id;
                    break;
                case Synchronisation.Boutique.deuxiemeBoutique:
                    IdShopifyArchived2 = id;
                    break;
                default:
                    IdShopifyArchived = id;
                    break;
            }
        }
    }
}
