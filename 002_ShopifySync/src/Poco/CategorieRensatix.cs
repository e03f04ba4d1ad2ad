/*
 * Carries one category record with French and English descriptions and SEO text, a reservation
 * mode, a home-page flag and one Shopify ID per shop. Two methods read or write the ID slot that
 * matches a given Synchronisation.Boutique value. Both IDs are nullable, so null means no ID has
 * been stored for that shop.
 */
using ShopifySync.Poco;

namespace ShopifySync.Poco
{
        public class CategorieRensatix
        {
            /// <summary>
            /// genereStock takes 0 implicitly, while the other two members are pinned to 2 and 3.
            /// </summary>
            public enum ModeReservation
            {
                genereStock,
                reserveQteDisponible = 2,
                nonApplicable = 3
            }
    
            public int CategorieID { get; set; }
            public string Code { get; set; }
            public string DescriptionFr { get; set; }
            public string DescriptionAn { get; set; }
            public CategorieRensatix.ModeReservation ModeDeReservation { get; set; }
            public string SEOTitreFrancais { get; set; }
            public string SEOTitreAnglais { get; set; }
            public string SEODescriptionFrancais { get; set; }
            public string SEODescriptionAnglais { get; set; }
            public bool ShowOnHomePage { get; set; }
            public long? ShopifyIDBoutique1 { get; set; }
            public long? ShopifyIDBoutique2 { get; set; }
            public bool AffSpecProduit { get; set; }
    
            /// <summary>
            /// Only deuxiemeBoutique reads ShopifyIDBoutique2. preproductionPremiereBoutique,
            /// boutiquePrincipal (the default argument) and every other value read
            /// ShopifyIDBoutique1.
            /// </summary>
            public long? GetShopifyID(Synchronisation.Boutique boutiqueASynchroniser = Synchronisation.Boutique.boutiquePrincipal)
            {
                if (boutiqueASynchroniser == Synchronisation.Boutique.preproductionPremiereBoutique)
                    return this.ShopifyIDBoutique1;
                return boutiqueASynchroniser == Synchronisation.Boutique.deuxiemeBoutique ? this.ShopifyIDBoutique2 : this.ShopifyIDBoutique1;
            }
            /// <summary>
            /// Writes ShopifyIDBoutique2 for deuxiemeBoutique and ShopifyIDBoutique1 for every
            /// other value. For example, calling it with 42 and deuxiemeBoutique leaves
            /// ShopifyIDBoutique1 untouched.
            /// </summary>
            public void SetShopifyID(long id,Synchronisation.Boutique boutiqueASynchroniser)
            {
                switch (boutiqueASynchroniser)
                {
                    case Synchronisation.Boutique.productionPremiereBoutique:
                        this.ShopifyIDBoutique1 =  id;
                        break;
                    case Synchronisation.Boutique.deuxiemeBoutique:
                        this.ShopifyIDBoutique2 = id;
                        break;
                    default:
                        ShopifyIDBoutique1 = id;
                        break;
                }
            }
        }
}
