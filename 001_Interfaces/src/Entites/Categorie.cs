/*
 * Describes a product category: how it reserves and returns stock, how quantities are converted,
 * profit thresholds, accounting account ids, and bilingual online display and SEO text. The nested
 * enums give the allowed values for those settings. Only IdCategorie and Code are set by the
 * constructor, and every other member keeps its default until the caller assigns it. Each enum
 * property therefore starts on its zero member, for example ModeDeReservation on genereStock and
 * VisibiliteCategorie on Regroupement.
 */
#region


#endregion

namespace Interfaces.Entites
{
    public class Categorie
    {
        /// <summary>
        /// Values are explicit and skip 1. materiel has no number of its own, so it follows
        /// nonApplicable and becomes 4. Code that stores or casts these as integers gets those
        /// numbers, not declaration positions.
        /// </summary>
        public enum ModeReservation
        {
            genereStock = 0,
            reserveQteDisponible = 2,
            nonApplicable = 3,
            materiel
        }

        public enum AucuneIncidenceInv
        {
            escompte,
            installation,
            transport,
            serviceCommandee,
            nonApplicable,
            nonGestionInventaire
        }

        public enum Retour
        {
            retournableEtAucuneGenerationStock,
            genereStock,
            nonRetournable,
            nonApplicable
        }

        public enum CalculDeLaQuantite
        {
            na,
            ajusterAuMorceau,
            piedCarreAPiedLineaire,
            vergeCarreAPiedLineaire
        }

        public enum TypeLot{
            lotteinture,
            lotproduction,
            numeroserie
        }

        public enum Visibilite
        {
            Regroupement,
            SiegeSocial
        }

        /// <summary>
        /// Leaves the boolean flags false, the decimals 0 and the strings null until they are
        /// assigned.
        /// </summary>
        public Categorie(int idCat, string code)
        {
            IdCategorie = idCat;
            Code = code;
        }

        public int IdCategorie { get; set; }
        public string Code { get; set; }
        public ModeReservation ModeDeReservation { get; set; }
        public AucuneIncidenceInv AucuneIncidenceEnInv { get; set; }
        public Retour RetourEnInv { get; set; }
        public bool InclureDansRapportVente { get; set; }
        public bool AffNbreBoiteLivraison { get; set; }
        public CalculDeLaQuantite CalculQuantite { get; set; }
        public decimal ProfitMinimum { get; set; }
        public decimal CalculProfit { get; set; }
        public string CategorieAcomba { get; set; }
        public string DescriptionFr { get; set; }
        public string DescriptionAn { get; set; }
        public bool EnLigne { get; set; }
        /// <summary>
        /// Both delivery-delay ids are nullable int, so a category can hold no id at all rather
        /// than 0.
        /// </summary>
        public int? EIdDelaiLivraisonAvecQteEnMain { get; set; }
        public bool EAutoriserBackorder { get; set; }
        public bool EAfficherQuantite { get; set; }
        public string ESEOTitleFrancais { get; set; }
        public string ESEOTitleAnglais { get; set; }
        public string ESEODescriptionFrancais { get; set; }
        public string ESEODescriptionAnglais { get; set; }
        public string ESEOTitleFrancaisProduit { get; set; }
        public string ESEOTitleAnglaisProduit { get; set; }
        public string ESEODescriptionFrancaisProduit { get; set; }
        public string ESEODescriptionAnglaisProduit { get; set; }
        public int IdCompteGLVente { get; set; }
        public int IdCompteGLAchat { get; set; }
        public bool EShowOnHomePage { get; set; }
        public int? EIdDelaiLivraisonSansQteEnMain { get; set; }
        public bool EAfficherSpecificationsProduit { get; set; }
        public Visibilite VisibiliteCategorie { get; set; }
        public bool RapportDrataRaActif { get; set; }
        public bool SynchroniserMiseAJourRegroupement { get; set; }
        public bool CategoriePourStoreToile { get; set; }
        public TypeLot TypeDeLot { get; set; }
        public bool ENePasInclureQteEnCommande { get; set; }
        public bool ENePasUnpublished { get; set; }
        public string ShopifyTemplate { get; set; }
    }
}
