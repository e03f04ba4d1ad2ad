using Qios.DevSuite.Components.Ribbon;
using static RENSATIX.Entites.Usager;
using System;
using ControleDeLaQuantite = RENSATIX.Entites.Produit.ControleDeLaQuantite;

namespace RENSATIX
{
    public partial class frmRechercheInv3Impression : QRibbonForm
    {

        public  enum Impression
        {
            listeInventaire,
            listeDesTransactions
        }

        public partial class IMP
        {
#if false // déjà déclaré dans frmRechercheInv3Impression.InitializeComponent.cs
            public string NumeroProduit { get; set; }
            public string NumeroProduitFournisseur { get; set; }
            public int NumeroStock { get; set; }
            public string DescriptionFr { get; set; }
            public string DescriptionAn { get; set; }
            public string MarquePriveeFr { get; set; }
            public string MarquePriveeAn { get; set; }
            public string CodeUM { get; set; }
            public string UMFr { get; set; }
            public string UMAn { get; set; }
            public string CodeCategorie { get; set; }
            public string CategorieFr { get; set; }
            public string CategorieAn { get; set; }
            public string NumeroFournisseur { get; set; }
            public string Fournisseur { get; set; }
            public string URL { get; set; }
            public string CUP { get; set; }
            public string Couleur { get; set; }
            public string Collection { get; set; }
            public string Style { get; set; }
            public decimal Longueur { get; set; }
            public decimal Largeur { get; set; }
            public string EmballageFr { get; set; }
            public string EmballageAn { get; set; }
            public decimal NbreUniteParEmballage { get; set; }
            public decimal TotalParEmballage { get; set; }
            public decimal NbreBoiteParPalette { get; set; }
            public ControleDeLaQuantite ControleQuantiteVendue { get; set; }
            public bool SeVendEnUnLot { get; set; }
            public bool PrixGeler { get; set; }
            public string LotTeinture { get; set; }
            public string Etiquette { get; set; }
            public string DerniereCommande { get; set; }
            public DateTime? DerniereReception { get; set; }
            public DateTime? PriseInventaire { get; set; }
            public bool SeVendEnLigne { get; set; }
            public bool Actif { get; set; }
            public decimal CoutUnitaire { get; set; }
            /// <summary>
            /// Total cost is valued on QteDisponible, not QteEnMain, so incoming stock is included
            /// and reserved stock excluded. Example: unit cost 12.50 with 90 available gives
            /// 1125.00.
            /// </summary>
            public decimal CoutTotal { get { return CoutUnitaire * QteDisponible; }  }
            public decimal CoutMoyen { get; set; }
            public decimal CoutMoyenTotal { get { return CoutMoyen * QteDisponible; } }
            public decimal ProvisionTransportUnitaire { get; set; }
            /// <summary>
            /// Cost plus the per-unit transport provision. Example: cost 12.50 plus provision 0.75
            /// gives 13.25, and with 90 available the total is 1192.50.
            /// </summary>
            public decimal CoutPlusProvision { get { return CoutUnitaire + ProvisionTransportUnitaire; } }
            public decimal CoutPlusProvisionTotal { get { return CoutPlusProvision * QteDisponible; } }
            public decimal SurchargeAchat { get; set; }
            public decimal PrixUnitaire { get; set; }
            public decimal PrixUnitaireLiquidation { get; set; }
            public decimal PrixTotal { get { return PrixUnitaire * QteDisponible; } }
            /// <summary>
            /// Per-unit margin only, not multiplied by any quantity. It is negative when the price
            /// is below cost, and GetValue returns it unrounded.
            /// </summary>
            public decimal ProfitPotentiel { get { return PrixUnitaire - CoutUnitaire; } }
            public decimal Prix1 { get; set; }
            public decimal Prix2 { get; set; }
            public decimal Prix3 { get; set; }
            public decimal CoutPromotion { get; set; }
            /// <summary>
            /// The effective promotional price is the regular unit price less the promotion amount.
            /// Example: 24.99 minus 5.00 gives 19.99. Nothing stops it from going below zero.
            /// </summary>
            public decimal PrixPromotionReel { get { return PrixUnitaire - CoutPromotion; } }
            public DateTime? DebutPromotion { get; set; }
            public DateTime? FinPromotion { get; set; }
            public DateTime? FinPromotionCoutant { get; set; }
            public string Localisation { get; set; }
            public decimal QteEnMain { get; set; }
            public decimal QteEnReserve { get; set; }
            public decimal QteEnCommande { get; set; }
            /// <summary>
            /// Available quantity counts stock on order as well as on hand, minus what is reserved.
            /// Example: 100 on hand, 20 on order, 30 reserved gives 90. It can go negative when
            /// reservations exceed on hand plus on order, and every "Total" member below multiplies
            /// by this value.
            /// </summary>
            public decimal QteDisponible { get { return (QteEnMain + QteEnCommande) - QteEnReserve; } }
            public decimal QteNonExpedier { get; set; }
            public decimal QteVendue { get; set; }
            public DateTime? DateRetrait { get; set; }
            /// <summary>
            /// Empty when there is no withdrawal date; otherwise a French-only label, whatever the
            /// report language, followed by the date in the current culture's short format.
            /// </summary>
            public string StrRetire { get { return DateRetrait == null ? string.Empty : "Retiré le " + Convert.ToDateTime(DateRetrait).ToShortDateString(); } }
            /// <summary>
            /// StrDiscontinue shows "N/A" while Actif is true; otherwise it formats DateRetrait,
            /// and Convert.ToDateTime on a null DateRetrait yields DateTime.MinValue, so an
            /// inactive row with no withdrawal date prints that minimum date instead of an empty
            /// cell.
            /// </summary>
            public string StrDiscontinue { get { return Actif == true ? "N/A" : Convert.ToDateTime(DateRetrait).ToShortDateString(); } }
            public bool EstProduitSolvaria { get; set; }
            public decimal Epaisseur { get; set; }
            public decimal Poids { get; set; }
            public string UM_Poids { get { return "kg"; } }
            public string EmplacementPlancher { get; set; }
            public string TypeVente { get; set; }
            public string PaysOrigine { get; set; }
            public string Fabricant { get; set; }
            public string Importateur { get; set; }
            public decimal? PDSF { get; set; }
            public string CodeHS { get; set; }
            public decimal? Couvrance { get; set; }
            public decimal? FacteurProcede { get; set; }
            public string Essence { get; set; }
            public string Grade { get; set; }
            public string Modele { get; set; }
            public string Surface { get; set; }
            public string Attache { get; set; }
            public string Etat { get; set; }
#endif


            /// <summary>
            /// Returns one report cell for the chosen column. Money columns are rounded to 2
            /// decimals with midpoint away from zero, so 2.345 becomes 2.35 rather than banker's
            /// 2.34. Quantities, dimensions, ProfitPotentiel, ProvisionTransportUnitaire and
            /// SurchargeAchat are returned unrounded. Bilingual columns follow Langue.IsAnglais()
            /// at the moment of the call. idSuccursale is not used here. Unknown columns yield
            /// null.
            /// </summary>
            public object GetValue(RapportColonne.ListeInventaire column, int? idSuccursale)
            {
                switch (column)
                {
                    case RapportColonne.ListeInventaire.actif:
                        return (Actif == true ? (Langue.IsAnglais() ? "Active" : "Actif") : (Langue.IsAnglais() ? "Inactive" : "Inactif"));
                    case RapportColonne.ListeInventaire.categorie:
                        return Langue.IsAnglais() ? CategorieAn : CategorieFr;
                    case RapportColonne.ListeInventaire.codeCategorie:
                        return CodeCategorie;
                    case RapportColonne.ListeInventaire.codeUM:
                        return CodeUM;
                    case RapportColonne.ListeInventaire.collection:
                        return Collection;
                    case RapportColonne.ListeInventaire.controleQuantiteVendue:
                        // Any ControleDeLaQuantite value not listed here falls back to "N/A", the
                        // same as aucun.
                        switch (ControleQuantiteVendue)
                        {
                            case ControleDeLaQuantite.aucun:
                                return "N/A";
                            case ControleDeLaQuantite.seVendALaBoite:
                                return Langue.IsAnglais() ? "TO THE BOX" : "À LA BOÎTE";
                            case ControleDeLaQuantite.seVendEnMultipleDe:
                                return Langue.IsAnglais() ? "IN MULTIPLES OF" : "EN MULTIPLE DE";
                            default:
                                return "N/A";
                        }
                    case RapportColonne.ListeInventaire.couleur:
                        return Couleur;
                    case RapportColonne.ListeInventaire.coutMoyen:
                        return Math.Round(CoutMoyen, 2, MidpointRounding.AwayFromZero);
                    case RapportColonne.ListeInventaire.coutMoyenTotal:
                        return Math.Round(CoutMoyenTotal, 2, MidpointRounding.AwayFromZero);
                    case RapportColonne.ListeInventaire.coutPromotion:
                        return Math.Round(CoutPromotion, 2, MidpointRounding.AwayFromZero);
                    case RapportColonne.ListeInventaire.coutTotal:
                        return Math.Round(CoutTotal, 2, MidpointRounding.AwayFromZero);
                    case RapportColonne.ListeInventaire.coutUnitaire:
                        return Math.Round(CoutUnitaire, 2, MidpointRounding.AwayFromZero);
                    case RapportColonne.ListeInventaire.cup:
                        return CUP;
                    case RapportColonne.ListeInventaire.debutPromotion:
                        // DateTime(1,1,1) is treated as an unset date and shown as an empty cell.
                        // The comparison is exact, so a value with a time of day on that date is
                        // still returned.
                        return DebutPromotion == new DateTime(1, 1, 1) ? null : DebutPromotion;
                    case RapportColonne.ListeInventaire.derniereCommande:
                        return DerniereCommande;
                    case RapportColonne.ListeInventaire.derniereReception:
                        // Here, unlike the promotion dates, only the date part is compared with
                        // DateTime(1,1,1), so any time of day on that sentinel date is also
                        // blanked.
                        return DerniereReception == null ? null : ((Convert.ToDateTime(DerniereReception).Date == new DateTime(1, 1, 1).Date) ? null : DerniereReception);
                    case RapportColonne.ListeInventaire.descriptionan:
                        // Trim throws if the description is null, so both descriptions must be
                        // populated before a row reaches this column.
                        return DescriptionAn.Trim();
                    case RapportColonne.ListeInventaire.descriptionfr:
                        return DescriptionFr.Trim();
                    case RapportColonne.ListeInventaire.emballage:
                        return Langue.IsAnglais() ? EmballageAn : EmballageFr;
                    case RapportColonne.ListeInventaire.etiquette:
                        return Etiquette;
                    case RapportColonne.ListeInventaire.finPromotion:
                        return FinPromotion == new DateTime(1, 1, 1) ? null : FinPromotion;
                    case RapportColonne.ListeInventaire.finPromotionCoutant:
                        // No sentinel check is done here, so a DateTime(1,1,1) value is shown
                        // as-is, unlike DebutPromotion and FinPromotion.
                        return FinPromotionCoutant;
                    case RapportColonne.ListeInventaire.fournisseur:
                        return Fournisseur;
                    case RapportColonne.ListeInventaire.largeur:
                        return Largeur;
                    case RapportColonne.ListeInventaire.localisation:
                        return Localisation;
                    case RapportColonne.ListeInventaire.longueur:
                        return Longueur;
                    case RapportColonne.ListeInventaire.lotTeinture:
                        return LotTeinture;
                    case RapportColonne.ListeInventaire.marquePriveean:
                        return MarquePriveeAn;
                    case RapportColonne.ListeInventaire.marquePriveefr:
                        return MarquePriveeFr;
                    case RapportColonne.ListeInventaire.nbreBoiteParPalette:
                        return NbreBoiteParPalette;
                    case RapportColonne.ListeInventaire.nbreUniteParEmballage:
                        return NbreUniteParEmballage;
                    case RapportColonne.ListeInventaire.numeroFournisseur:
                        return NumeroFournisseur;
                    case RapportColonne.ListeInventaire.numeroProduit:
                        return NumeroProduit;
                    case RapportColonne.ListeInventaire.numeroProduitFournisseur:
                        return NumeroProduitFournisseur;
                    case RapportColonne.ListeInventaire.numeroStock:
                        return NumeroStock;
                    case RapportColonne.ListeInventaire.priseInventaire:
                        // Returned without the DateTime(1,1,1) filtering used for
                        // DerniereReception.
                        return PriseInventaire;
                    case RapportColonne.ListeInventaire.prix1:
                        return Math.Round(Prix1, 2, MidpointRounding.AwayFromZero);
                    case RapportColonne.ListeInventaire.prix2:
                        return Math.Round(Prix2, 2, MidpointRounding.AwayFromZero);
                    case RapportColonne.ListeInventaire.prix3:
                        return Math.Round(Prix3, 2, MidpointRounding.AwayFromZero);
                    case RapportColonne.ListeInventaire.prixGeler:
                        return PrixGeler == true ? (Langue.IsAnglais() ? "Yes" : "Oui") : (Langue.IsAnglais() ? "No" : "Non");
                    case RapportColonne.ListeInventaire.prixPromotion:
                        return Math.Round(PrixPromotionReel, 2, MidpointRounding.AwayFromZero);
                    case RapportColonne.ListeInventaire.prixTotal:
                        return Math.Round(PrixTotal, 2, MidpointRounding.AwayFromZero);
                    case RapportColonne.ListeInventaire.prixUnitaire:
                        return Math.Round(PrixUnitaire, 2, MidpointRounding.AwayFromZero);
                    case RapportColonne.ListeInventaire.prixUnitaireLiquidation:
                        return Math.Round(PrixUnitaireLiquidation, 2, MidpointRounding.AwayFromZero);
                    case RapportColonne.ListeInventaire.profitPotentiel:
                        return ProfitPotentiel;
                    case RapportColonne.ListeInventaire.provisionTransportUnitaire:
                        return ProvisionTransportUnitaire;
                    case RapportColonne.ListeInventaire.qteDisponible:
                        return QteDisponible;
                    case RapportColonne.ListeInventaire.qteEnCommande:
                        return QteEnCommande;
                    case RapportColonne.ListeInventaire.qteEnMain:
                        return QteEnMain;
                    case RapportColonne.ListeInventaire.qteEnReserve:
                        return QteEnReserve;
                    case RapportColonne.ListeInventaire.qteNonExpedie:
                        return QteNonExpedier;
                    case RapportColonne.ListeInventaire.qteVendue:
                        return QteVendue;
                    case RapportColonne.ListeInventaire.seVendEnLigne:
                        // A false value prints "N/A" rather than a negative word in either
                        // language. SeVendEnUnLot does the same.
                        return SeVendEnLigne == true ? (Langue.IsAnglais() ? "Online" : "En ligne") : "N/A";
                    case RapportColonne.ListeInventaire.seVendEnUnLot:
                        return SeVendEnUnLot == true ? (Langue.IsAnglais() ? "In one lot" : "En un lot") : "N/A";
                    case RapportColonne.ListeInventaire.style:
                        return Style;
                    case RapportColonne.ListeInventaire.surchargeAchat:
                        return SurchargeAchat;
                    case RapportColonne.ListeInventaire.totalParEmballage:
                        return TotalParEmballage;
                    case RapportColonne.ListeInventaire.UM:
                        return Langue.IsAnglais() ? UMAn : UMFr;
                    case RapportColonne.ListeInventaire.url:
                        return URL;
                    case RapportColonne.ListeInventaire.retire:
                        return StrRetire;
                    case RapportColonne.ListeInventaire.discontinue:
                        return StrDiscontinue;
                    case RapportColonne.ListeInventaire.dateeffective:
                        // The date is formatted to a string in the current culture, so this column
                        // will not sort as a date, unlike derniereReception.
                        return DateRetrait.HasValue ? Convert.ToDateTime(DateRetrait).ToShortDateString() : string.Empty;
                    case RapportColonne.ListeInventaire.produitSolvaria:
                        return EstProduitSolvaria == true ? (Langue.IsAnglais() ? "Yes" : "Oui") : (Langue.IsAnglais() ? "No" : "Non");
                    case RapportColonne.ListeInventaire.coutPlusProvision:
                        return Math.Round(CoutPlusProvision, 2, MidpointRounding.AwayFromZero);
                    case RapportColonne.ListeInventaire.coutPlusProvisionTotal:
                        return Math.Round(CoutPlusProvisionTotal, 2, MidpointRounding.AwayFromZero);
                    case RapportColonne.ListeInventaire.epaisseur:
                        return Epaisseur;
                    case RapportColonne.ListeInventaire.poids:
                        return Poids;
                    case RapportColonne.ListeInventaire.poids_um:
                        // Always "kg", whatever the report language.
                        return UM_Poids;
                    case RapportColonne.ListeInventaire.emplacementPlancher:
                        return EmplacementPlancher;
                    case RapportColonne.ListeInventaire.typeVente:
                        return TypeVente;
                    case RapportColonne.ListeInventaire.paysOrigine:
                        return PaysOrigine;
                    case RapportColonne.ListeInventaire.fabricant:
                        return Fabricant;
                    case RapportColonne.ListeInventaire.importateur:
                        return Importateur;
                    case RapportColonne.ListeInventaire.pdsf:
                        // A null PDSF, Couvrance or FacteurProcede is shown as 0, so a missing
                        // value cannot be told apart from a true zero.
                        return PDSF.GetValueOrDefault();
                    case RapportColonne.ListeInventaire.codehs:
                        return CodeHS;
                    case RapportColonne.ListeInventaire.couvrance:
                        return Couvrance.GetValueOrDefault();
                    case RapportColonne.ListeInventaire.facteur_multiple_procede:
                        return FacteurProcede.GetValueOrDefault();
                    case RapportColonne.ListeInventaire.essence:
                        return Essence;
                    case RapportColonne.ListeInventaire.grade:
                        return Grade;
                    case RapportColonne.ListeInventaire.modele:
                        return Modele;
                    case RapportColonne.ListeInventaire.surface:
                        return Surface;
                    case RapportColonne.ListeInventaire.attache:
                        return Attache;
                    case RapportColonne.ListeInventaire.etat:
                        return Etat;
                    default:
                        // Any column without a case here, including one added to the enum later,
                        // yields a null cell instead of an error.
                        return null;
                }
            }

        }
    }
}
