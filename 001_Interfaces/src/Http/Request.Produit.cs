/*
 * Nests a Produit holder under Request for product and stock queries, built the same way as
 * Facturation. Each class has only properties and is paired with a private field and a Get
 * property that creates it on first read and returns that same instance afterwards. Request
 * creates one Produit lazily, so values written through Request.GetProduit stay on those objects
 * until overwritten. Inside this class the bare name Produit means the holder itself, which is why
 * the entity types are written Entites.Produit and Entites.Stock.
 */
using Interfaces.Entites;
using static Interfaces.Entites.CommandeFournisseur;
using TypeDeTransaction = Interfaces.Entites.Transaction.TypeDeTransaction;
using _DemandeModification = Interfaces.Entites.Transaction.DemandeCommande.DemandeModification;

namespace Interfaces.Http
{
    //Produit
    public partial class Request
    {
        public class Produit
        {
            RechercherProduitStock rechercherProduitStock;
            /// <summary>
            /// Like every getter here, it never returns null and has no setter, so the cached
            /// instance cannot be replaced.
            /// </summary>
            public RechercherProduitStock GetRechercherProduitStock
            {
                get
                {
                    if (rechercherProduitStock == null)
                        rechercherProduitStock = new RechercherProduitStock();
                    return rechercherProduitStock;
                }
            }
            /// <summary>
            /// Takes a free-text Input plus the RegarderEnsembleProduit flag, which is false by
            /// default; no trimming or empty check happens here.
            /// </summary>
            public class RechercherProduitStock
            {
                public string Input { get; set; }
                public bool RegarderEnsembleProduit { get; set; }
            }

            FrmProduitEtStckTrouverChargement frmProduitEtStckTrouverChargement;
            public FrmProduitEtStckTrouverChargement GetFrmProduitEtStckTrouverChargement
            {
                get
                {
                    if (frmProduitEtStckTrouverChargement == null)
                        frmProduitEtStckTrouverChargement = new FrmProduitEtStckTrouverChargement();
                    return frmProduitEtStckTrouverChargement;
                }
            }
            /// <summary>
            /// Carries already-found Produit and Stock entities rather than their ids.
            /// </summary>
            public class FrmProduitEtStckTrouverChargement
            {
                public Entites.Produit ProduitTrouver { get; set; }
                public Entites.Stock StockTrouver { get; set; }
            }

            FrmProduitEtStckTrouverSelectionner frmProduitEtStckTrouverSelectionner;
            public FrmProduitEtStckTrouverSelectionner GetFrmProduitEtStckTrouverSelectionner
            {
                get
                {
                    if (frmProduitEtStckTrouverSelectionner == null)
                        frmProduitEtStckTrouverSelectionner = new FrmProduitEtStckTrouverSelectionner();
                    return frmProduitEtStckTrouverSelectionner;
                }
            }
            /// <summary>
            /// Both ints default to 0, which is also a valid first row index, so an unset
            /// SelectedRowIndex cannot be told apart from row 0.
            /// </summary>
            public class FrmProduitEtStckTrouverSelectionner
            {
                public int SelectedRowIndex { get; set; }
                public int SelectedRowValue { get; set; }
            }

            QueryInventaireParStock queryInventaireParStock;
            public QueryInventaireParStock GetQueryInventaireParStock
            {
                get
                {
                    if (queryInventaireParStock == null)
                        queryInventaireParStock = new QueryInventaireParStock();
                    return queryInventaireParStock;
                }
            }
            /// <summary>
            /// Takes a stock id and IgnorerLocalisationBloquerPourLaVente; QueryStockEtInventaire
            /// below takes the same two plus IdSuccursale.
            /// </summary>
            public class QueryInventaireParStock
            {
                public int IdStock { get; set; }
                public bool IgnorerLocalisationBloquerPourLaVente { get; set; }
            }

            QueryInventaireParProduit queryInventaireParProduit;
            public QueryInventaireParProduit GetQueryInventaireParProduit
            {
                get
                {
                    if (queryInventaireParProduit == null)
                        queryInventaireParProduit = new QueryInventaireParProduit();
                    return queryInventaireParProduit;
                }
            }
            /// <summary>
            /// Takes only a product id.
            /// </summary>
            public class QueryInventaireParProduit
            {
                public int IdProduit { get; set; }
            }

            QueryStockEtInventaire queryStockEtInventaire;
            public QueryStockEtInventaire GetQueryStockEtInventaire
            {
                get
                {
                    if (queryStockEtInventaire == null)
                        queryStockEtInventaire = new QueryStockEtInventaire();
                    return queryStockEtInventaire;
                }
            }
            public class QueryStockEtInventaire
            {
                public int IdStock { get; set; }
                public int IdSuccursale { get; set; }
                public bool IgnorerLocalisationBloquerPourLaVente { get; set; }
            }

            /// <summary>
            /// The field name drops the Chargement suffix that its type and getter carry; search by
            /// the type name when tracing its uses.
            /// </summary>
            FrmChoixBoiteQuantiteChargement frmChoixBoiteQuantite;
            public FrmChoixBoiteQuantiteChargement GetFrmChoixBoiteQuantiteChargement
            {
                get
                {
                    if (frmChoixBoiteQuantite == null)
                        frmChoixBoiteQuantite = new FrmChoixBoiteQuantiteChargement();
                    return frmChoixBoiteQuantite;
                }
            }
            /// <summary>
            /// Pairs a Stock entity with a unit-of-measure id.
            /// </summary>
            public class FrmChoixBoiteQuantiteChargement
            {
                public Entites.Stock Stock { get; set; }
                public int IdUniteMesure { get; set; }
            }

            UpdateConversionMetreCarre updateConversionMetreCarre;
            public UpdateConversionMetreCarre GetUpdateConversionMetreCarre
            {
                get
                {
                    if (updateConversionMetreCarre == null)
                        updateConversionMetreCarre = new UpdateConversionMetreCarre();
                    return updateConversionMetreCarre;
                }
            }
            /// <summary>
            /// Takes the Entites.Produit entity and a Detail, written bare here through the
            /// CommandeFournisseur static import.
            /// </summary>
            public class UpdateConversionMetreCarre
            {
                public Entites.Produit Produit { get; set; }
                public Detail DetailCommande { get; set; }
            }

            FrmModifierApresAvoirCommanderNotifier frmModifierApresAvoirCommanderNotifier;
            public FrmModifierApresAvoirCommanderNotifier GetFrmModifierApresAvoirCommanderNotifier
            {
                get
                {
                    if (frmModifierApresAvoirCommanderNotifier == null)
                        frmModifierApresAvoirCommanderNotifier = new FrmModifierApresAvoirCommanderNotifier();
                    return frmModifierApresAvoirCommanderNotifier;
                }
            }
            /// <summary>
            /// Holds line and transaction ids, three text values, a decimal quantity and a
            /// _DemandeModification; each property is independent and keeps its default until
            /// assigned.
            /// </summary>
            public class FrmModifierApresAvoirCommanderNotifier
            {
                public int IdLigneTransaction { get; set; }
                public int IdTransaction { get; set; }
                public string TxtProduit { get; set; }
                public string TxtDescription { get; set; }
                public string TxtCommentaire { get; set; }
                public decimal Quantite { get; set; }
                public _DemandeModification Modification { get; set; }
            }

            FrmModifierApresAvoirCommanderTxtProduitValidating frmModifierApresAvoirCommanderTxtProduitValidating;
            public FrmModifierApresAvoirCommanderTxtProduitValidating GetFrmModifierApresAvoirCommanderTxtProduitValidating
            {
                get
                {
                    if (frmModifierApresAvoirCommanderTxtProduitValidating == null)
                        frmModifierApresAvoirCommanderTxtProduitValidating = new FrmModifierApresAvoirCommanderTxtProduitValidating();
                    return frmModifierApresAvoirCommanderTxtProduitValidating;
                }
            }
            /// <summary>
            /// Holds only the product text.
            /// </summary>
            public class FrmModifierApresAvoirCommanderTxtProduitValidating
            {
                public string TxtProduit { get; set; }
            }

            QueryStockParId queryStockParId;
            public QueryStockParId GetQueryStockParId
            {
                get
                {
                    if (queryStockParId == null)
                        queryStockParId = new QueryStockParId();
                    return queryStockParId;
                }
            }
            /// <summary>
            /// Takes only a stock id; QueryStockEtInventaire adds a succursale id and a flag.
            /// </summary>
            public class QueryStockParId
            {
                public int IdStock { get; set; }
            }
        }
    }
}
