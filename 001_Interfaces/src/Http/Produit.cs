/*
 * Defines the product part of the Response payload family plus a small UpdateInventaireEnLigne
 * holder. Response.Produit keeps one private field per nested payload class and exposes each
 * through a get-only property that builds it on first read and returns the same object afterwards,
 * so data set on a payload stays attached to that Produit instance. The payload classes carry only
 * settable references to products, stocks, categories, a measure and inventory structs.
 * UpdateInventaireEnLigne is different: it has no parameterless constructor, so every instance is
 * built with an IdSuccursale and optional stock and line ids.
 */
using static Interfaces.Entites.Structs;


namespace Interfaces.Http
{
    #region namespace
    #region Responses

    #region Produit
    public partial class Response
    {
        /// <summary>
        /// Same layout as Facturation: eight private fields, each with a get-only property that
        /// creates it on first read and returns it afterwards.
        /// </summary>
        public class Produit
        {
            private RechercherProduitStock rechercherProduitStock;
            private FrmProduitEtStckTrouverChargement frmProduitEtStckTrouverChargement;
            private FrmProduitEtStckTrouverSelectionner frmProduitEtStckTrouverSelectionner;
            /// <summary>
            /// Inside Produit the simple name StructInventaire resolves to the nested wrapper class
            /// declared below, not to the type brought in by the using static directive; nested
            /// members take precedence over that import.
            /// </summary>
            private StructInventaire structInventaire;
            private StockEtInventaire stockEtInventaire;
            private FrmChoixBoiteQuantiteChargement frmChoixBoiteQuantiteChargement;
            private FrmModifierApresAvoirCommanderTxtProduitValidating frmModifierApresAvoirCommanderTxtProduitValidating;
            private StockParId stockParId;

            #region Constructeur

            public RechercherProduitStock GetRechercherProduitStock
            {
                get
                {
                    if (rechercherProduitStock == null)
                    {
                        rechercherProduitStock = new RechercherProduitStock();
                    }

                    return rechercherProduitStock;
                }
            }
            public FrmProduitEtStckTrouverChargement GetFrmProduitEtStckTrouverChargement
            {
                get
                {
                    if (frmProduitEtStckTrouverChargement == null)
                    {
                        frmProduitEtStckTrouverChargement = new FrmProduitEtStckTrouverChargement();
                    }

                    return frmProduitEtStckTrouverChargement;
                }
            }
            public FrmProduitEtStckTrouverSelectionner GetFrmProduitEtStckTrouverSelectionner
            {
                get
                {
                    if (frmProduitEtStckTrouverSelectionner == null)
                    {
                        frmProduitEtStckTrouverSelectionner = new FrmProduitEtStckTrouverSelectionner();
                    }

                    return frmProduitEtStckTrouverSelectionner;
                }
            }
            /// <summary>
            /// Returns the wrapper class, so callers reach the actual inventory value through its
            /// Inventaire property.
            /// </summary>
            public StructInventaire GetStructInventaire
            {
                get
                {
                    // The null test is valid because this field is the nested wrapper, a class,
                    // whatever kind of type the imported StructInventaire is.
                    if (structInventaire == null)
                    {
                        structInventaire = new StructInventaire();
                    }

                    return structInventaire;
                }
            }
            public StockEtInventaire GetStockEtInventaire
            {
                get
                {
                    if (stockEtInventaire == null)
                    {
                        stockEtInventaire = new StockEtInventaire();
                    }

                    return stockEtInventaire;
                }
            }
            public FrmChoixBoiteQuantiteChargement GetFrmChoixBoiteQuantiteChargement
            {
                get
                {
                    if (frmChoixBoiteQuantiteChargement == null)
                    {
                        frmChoixBoiteQuantiteChargement = new FrmChoixBoiteQuantiteChargement();
                    }

                    return frmChoixBoiteQuantiteChargement;
                }
            }
            public FrmModifierApresAvoirCommanderTxtProduitValidating GetFrmModifierApresAvoirCommanderTxtProduitValidating
            {
                get
                {
                    if (frmModifierApresAvoirCommanderTxtProduitValidating == null)
                    {
                        frmModifierApresAvoirCommanderTxtProduitValidating = new FrmModifierApresAvoirCommanderTxtProduitValidating();
                    }

                    return frmModifierApresAvoirCommanderTxtProduitValidating;
                }
            }
            public StockParId GetStockParId
            {
                get
                {
                    if (stockParId == null)
                    {
                        stockParId = new StockParId();
                    }

                    return stockParId;
                }
            }

            #endregion Constructeur

            #region Class
            /// <summary>
            /// A measure and one inventory struct.
            /// </summary>
            public class FrmChoixBoiteQuantiteChargement
            {
                public Interfaces.Entites.Mesure Mesure { get; set; }
                public Interfaces.Entites.Structs.StructInventaire InventaireParStock { get; set; }
            }
            /// <summary>
            /// A single product reference.
            /// </summary>
            public class FrmModifierApresAvoirCommanderTxtProduitValidating
            {
                public Interfaces.Entites.Produit Produit { get; set; }
            }

            /// <summary>
            /// Two category references and a product: the category of the product found and,
            /// separately, the product and category of the stock found.
            /// </summary>
            public class FrmProduitEtStckTrouverChargement
            {
                public Interfaces.Entites.Categorie CategorieDuProduitTrouver { get; set; }
                public Interfaces.Entites.Produit ProduitDuStockTrouver { get; set; }
                public Interfaces.Entites.Categorie CategorieDuStockTrouver { get; set; }
            }

            /// <summary>
            /// The selected product and the selected stock, set independently.
            /// </summary>
            public class FrmProduitEtStckTrouverSelectionner
            {
                public Interfaces.Entites.Produit ProduitSelectionner { get; set; }
                public Interfaces.Entites.Stock StockSelectionner { get; set; }
            }

            /// <summary>
            /// A single Stock reference.
            /// </summary>
            public class StockParId
            {
                public Interfaces.Entites.Stock Stock { get; set; }
            }

            /// <summary>
            /// Two separate product references, ProduitCUP and Produit, plus stock, the product's
            /// category and an ensemble; nothing here ties ProduitCUP to Produit.
            /// </summary>
            public class RechercherProduitStock
            {
                public Interfaces.Entites.Produit ProduitCUP { get; set; }

                public Interfaces.Entites.Produit Produit { get; set; }
                public Interfaces.Entites.Stock Stock { get; set; }

                public Interfaces.Entites.Categorie CategorieDuProduit { get; set; }
                public Interfaces.Entites.EnsembleProduit EnsembleProduit { get; set; }
            }
            /// <summary>
            /// A Stock paired with one inventory struct.
            /// </summary>
            public class StockEtInventaire
            {
                public Interfaces.Entites.Stock Stock { get; set; }
                public Interfaces.Entites.Structs.StructInventaire Inventaire { get; set; }
            }
            /// <summary>
            /// The property spells out the full Interfaces.Entites.Structs name because the bare
            /// name would refer back to this wrapper class.
            /// </summary>
            public class StructInventaire
            {
                public Interfaces.Entites.Structs.StructInventaire Inventaire { get; set; }
            }

            #endregion Class
        }
    }
    #endregion Produit

    #region UpdateInventaireEnLigne
    public partial class Response
    {
        /// <summary>
        /// Holder of an IdSuccursale with an optional stock id and an optional transaction line id.
        /// </summary>
        public class UpdateInventaireEnLigne
        {
            public int IdSuccursale { get; set; }
            /// <summary>
            /// Nullable ints: either id may be null, while IdSuccursale always has a value.
            /// </summary>
            public int? IdStock { get; set; }
            public int? IdLigneTransaction { get; set; }

            /// <summary>
            /// Copies the three arguments as given, with no checks. Example: new
            /// UpdateInventaireEnLigne(3, null, 17) gives IdSuccursale 3, IdStock null and
            /// IdLigneTransaction 17.
            /// </summary>
            public UpdateInventaireEnLigne(int idSuccursale, int? idStock, int? idLigneTransac)
            {
                this.IdSuccursale = idSuccursale;
                this.IdStock = idStock;
                this.IdLigneTransaction = idLigneTransac;
            }
        }
    }
    #endregion UpdateInventaireEnLigne
    #endregion Responses
    #endregion namespace
}
