/*
 * Nests a Facturation holder under Request, grouped into Open, Validating and Produit regions.
 * Each member is a class with only auto-properties, paired with a private field and a Get property
 * that builds the instance on first read and returns that same instance afterwards. Request
 * creates one Facturation lazily, so every caller going through Request.GetFacturation reads and
 * writes the same nested objects for the life of that Request. None of the classes checks or links
 * its properties: unset numbers stay 0, flags false, and references and lists null.
 */
using Interfaces.Entites;
using static Interfaces.Entites.CatalogueProduit;
using static Interfaces.Entites.Structs;
using static Interfaces.Entites.Transaction;
using EnsembleProduit = Interfaces.Entites.EnsembleProduit;
using System.Collections.Generic;

namespace Interfaces.Http
{
    //Facturation
    public partial class Request
    {
        /// <summary>
        /// Nested in Request, so inside it the bare names Produit and Client bind to the sibling
        /// classes Request.Produit and Request.Client. That is why entity types below are written
        /// Entites.Produit, Entites.Stock or Comptabilite.Client.
        /// </summary>
        public class Facturation
        {
            #region Open
            /// <summary>
            /// Backing field for the getter below; it stays null until that getter is first read.
            /// </summary>
            OpenEmptyTransaction openEmptyTransaction;
            /// <summary>
            /// Returns the cached instance, creating it on the first read. For example, setting
            /// GetOpenEmptyTransaction.IdClient = 5 and reading it later gives 5, because both
            /// reads return the same object. There is no setter, so the instance cannot be swapped
            /// or cleared; reset it by assigning its properties. Every other Get property in this
            /// file follows this pattern.
            /// </summary>
            public OpenEmptyTransaction GetOpenEmptyTransaction
            {
                get
                {
                    if (openEmptyTransaction == null)
                        openEmptyTransaction = new OpenEmptyTransaction();
                    return openEmptyTransaction;
                }
            }
            /// <summary>
            /// Holds only a client id; an unset value reads 0, which the type cannot tell apart
            /// from an explicit 0.
            /// </summary>
            public class OpenEmptyTransaction
            {
                public int IdClient { get; set; }
            }

            OpenExistingTransaction openExistingTransaction;
            public OpenExistingTransaction GetOpenExistingTransaction
            {
                get
                {
                    if (openExistingTransaction == null)
                        openExistingTransaction = new OpenExistingTransaction();
                    return openExistingTransaction;
                }
            }
            /// <summary>
            /// Carries a transaction id and CRMCurrentCategory, both plain ints that default to 0;
            /// nothing here ties the category to the module flags on Request.
            /// </summary>
            public class OpenExistingTransaction
            {
                public int IdTransaction { get; set; }
                public int CRMCurrentCategory { get; set; }
            }
            #endregion

            #region Validating
            ClientValidating clientValidating;
            public ClientValidating GetClientValidating
            {
                get
                {
                    if (clientValidating == null)
                        clientValidating = new ClientValidating();
                    return clientValidating;
                }
            }
            /// <summary>
            /// Puts an int client id beside a string client number and a display flag; the two
            /// identifiers are set independently and nothing here checks that they match.
            /// </summary>
            public class ClientValidating
            {
                public int IdClientOriginal { get; set; }
                public int IdTransactionEnCours { get; set; }
                public string NumeroClient { get; set; }
                public bool AfficherTransactionEnCours { get; set; }
            }

            VendeurValidating vendeurValidating;
            public VendeurValidating GetVendeurValidating
            {
                get
                {
                    if (vendeurValidating == null)
                        vendeurValidating = new VendeurValidating();
                    return vendeurValidating;
                }
            }
            /// <summary>
            /// Same shape as ClientValidating for the seller: an int id beside a string number,
            /// with no consistency check between them.
            /// </summary>
            public class VendeurValidating
            {
                public int IdVendeurOriginal { get; set; }
                public string NumeroVendeur { get; set; }
            }

            ChangementDeClient changementDeClient;
            public ChangementDeClient GetChangementDeClient
            {
                get
                {
                    if (changementDeClient == null)
                        changementDeClient = new ChangementDeClient();
                    return changementDeClient;
                }
            }
            /// <summary>
            /// Pairs a transaction id with an invoice id; both default to 0 when not set.
            /// </summary>
            public class ChangementDeClient
            {
                public int IdTransaction { get; set; }
                public int IdFacture { get; set; }
            }

            ValidationEnregistrerTransaction validationEnregistrerTransaction;
            public ValidationEnregistrerTransaction GetValidationEnregistrerTransaction
            {
                get
                {
                    if (validationEnregistrerTransaction == null)
                        validationEnregistrerTransaction = new ValidationEnregistrerTransaction();
                    return validationEnregistrerTransaction;
                }
            }
            /// <summary>
            /// Takes client, seller and redirection user as strings. EnregistrerTransaction carries
            /// these as Comptabilite.Client, IdVendeur and IdUsagerRedirection, and no conversion
            /// between the two forms happens in these classes.
            /// </summary>
            public class ValidationEnregistrerTransaction
            {
                public string Client { get; set; }
                public string Vendeur { get; set; }
                public string UsagerRedirection { get; set; }

                public int IdTransactionEnCours { get; set; }

                public bool InclureTypesDeVente { get; set; }
            }

            EnregistrerTransaction enregistrerTransaction;
            public EnregistrerTransaction GetEnregistrerTransaction
            {
                get
                {
                    if (enregistrerTransaction == null)
                        enregistrerTransaction = new EnregistrerTransaction();
                    return enregistrerTransaction;
                }
            }
            /// <summary>
            /// The largest transaction holder: the whole Entites.Transaction plus header values
            /// beside it. Non-nullable ints default to 0. IdDivision, IdTypeVente,
            /// IdUsagerRedirection, IdCommandeEnLigne and IdProjetContracteur are nullable, so null
            /// (not set) stays distinct from 0.
            /// </summary>
            public class EnregistrerTransaction
            {
                public Entites.Transaction TransactionEnCours { get; set; }
                /// <summary>
                /// IdSuccursale, IdVendeur and IdTransactionInitiale are plain ints, so 0 is the
                /// only way to leave them empty.
                /// </summary>
                public int IdSuccursale { get; set; }
                public int IdVendeur { get; set; }
                public int IdTransactionInitiale { get; set; }
                /// <summary>
                /// Retenue is a decimal and defaults to 0m.
                /// </summary>
                public decimal Retenue { get; set; }
                public string NoteFacture { get; set; }

                public Comptabilite.Client Client { get; set; }
                public Entites.Transaction.TypeDeTransaction TypeTransaction { get; set; }

                /// <summary>
                /// Both dates are non-nullable, so an unset date reads as DateTime.MinValue;
                /// MettreAjourDateTransaction is a separate flag that defaults to false.
                /// </summary>
                public System.DateTime DateTransaction { get; set; }
                public System.DateTime DateRequise { get; set; }
                public bool MettreAjourDateTransaction { get; set; }
                public string CommandeClient { get; set; }
                /// <summary>
                /// Four separate shipping lines instead of a collection, so there is no place for a
                /// fifth; lines left unset stay null.
                /// </summary>
                public string ExpedieA1 { get; set; }
                public string ExpedieA2 { get; set; }
                public string ExpedieA3 { get; set; }
                public string ExpedieA4 { get; set; }
                public string ExpediePar { get; set; }
                public int NombrePorte { get; set; }
                public int IdRecevable { get; set; }
                public int IdTermePaiement { get; set; }
                public string NumeroAutorisationTelnoTor { get; set; }
                public int? IdDivision { get; set; }
                public int IdTaxeGroupe { get; set; }
                public int? IdTypeVente { get; set; }
                public int? IdUsagerRedirection { get; set; }
                /// <summary>
                /// IdCommandeEnLigne is a nullable long, the only 64-bit id in this class. It
                /// travels with BoutiqueDeLaCommandeEnLigne and ShopifyOrder, and the type requires
                /// none of the three.
                /// </summary>
                public long? IdCommandeEnLigne { get; set; }
                public Entites.Transaction.BoutiqueShopify BoutiqueDeLaCommandeEnLigne { get; set; }
                public int? IdProjetContracteur { get; set; }
                public int IdAppelService { get; set; }
                public Interfaces.Shopify.AdminAPI.Order ShopifyOrder { get; set; }
                /// <summary>
                /// CurrentCategory is a separate int from CRMCurrentCategory in
                /// OpenExistingTransaction; nothing here links the two.
                /// </summary>
                public int CurrentCategory { get; set; }

                /// <summary>
                /// AutoriserPar, AutoriserParChangementVendeur and IdFactureEnCours are plain ints
                /// that read 0 when no value is supplied.
                /// </summary>
                public int AutoriserPar { get; set; }
                public int AutoriserParChangementVendeur { get; set; }
                public int IdFactureEnCours { get; set; }
            }

            InsertSuiviTransaction insertSuiviTransaction;
            public InsertSuiviTransaction GetInsertSuiviTransaction
            {
                get
                {
                    if (insertSuiviTransaction == null)
                        insertSuiviTransaction = new InsertSuiviTransaction();
                    return insertSuiviTransaction;
                }
            }
            /// <summary>
            /// Wraps one SuiviTransaction.Entete reference, which is null until assigned.
            /// </summary>
            public class InsertSuiviTransaction
            {
                public Interfaces.Entites.SuiviTransaction.Entete Entete { get; set; }
            }
            #endregion

            #region Produit
            ProduitValidating produitValidating;
            public ProduitValidating GetProduitValidating
            {
                get
                {
                    if (produitValidating == null)
                        produitValidating = new ProduitValidating();
                    return produitValidating;
                }
            }
            /// <summary>
            /// Bundles the Produit, Stock and EnsembleProduit entities with transaction ids.
            /// DetailsCount is a number the caller supplies; it is not derived from any list, since
            /// this class holds none.
            /// </summary>
            public class ProduitValidating
            {
                public Entites.Produit Produit { get; set; }
                public Entites.Stock Stock { get; set; }
                public EnsembleProduit EnsembleProduit { get; set; }
                public int IdTransaction { get; set; }
                public int IdLigneTransaction { get; set; }
                public int IdClient { get; set; }
                public int IdSuccursaleTransaction { get; set; }
                public int DetailsCount { get; set; }
                public int IdStockOriginal { get; set; }
                /// <summary>
                /// Resolves through the static import of Transaction; when unset it holds the
                /// enum's zero value.
                /// </summary>
                public TypeDeTransaction TypeTransaction { get; set; }
            }

            EstUneInstallationDetailler estUneInstallationDetailler;
            public EstUneInstallationDetailler GetEstUneInstallationDetailler
            {
                get
                {
                    if (estUneInstallationDetailler == null)
                        estUneInstallationDetailler = new EstUneInstallationDetailler();
                    return estUneInstallationDetailler;
                }
            }
            /// <summary>
            /// Carries only a transaction line id.
            /// </summary>
            public class EstUneInstallationDetailler
            {
                public int IdLigneTransaction { get; set; }
            }

            RechercherProduitClick rechercherProduitClick;
            public RechercherProduitClick GetRechercherProduitClick
            {
                get
                {
                    if (rechercherProduitClick == null)
                        rechercherProduitClick = new RechercherProduitClick();
                    return rechercherProduitClick;
                }
            }
            /// <summary>
            /// Identifies a product several ways at once: IdProduitRensatix,
            /// IdProduitCatalogueFournisseur with IdFournisseur, IdStock and CodeProduitCompagnie.
            /// Nothing marks which of these are filled, so unset ints read 0 and the string reads
            /// null.
            /// </summary>
            public class RechercherProduitClick
            {
                public int IdProduitRensatix { get; set; }
                public int IdProduitCatalogueFournisseur { get; set; }
                public int IdFournisseur { get; set; }
                public int IdStock { get; set; }
                public int IdClient { get; set; }
                public string CodeProduitCompagnie { get; set; }

                public int IdLigneTransaction { get; set; }
                /// <summary>
                /// IdSuccursaleSelectionner and IdSuccursaleTransaction are independent values;
                /// nothing forces them to match.
                /// </summary>
                public int IdSuccursaleSelectionner { get; set; }
                public int IdSuccursaleTransaction { get; set; }
                public int IdStockOriginal { get; set; }
                public TypeDeTransaction TypeTransaction { get; set; }
            }

            DernierStockPourProduit dernierStockPourProduit;
            public DernierStockPourProduit GetDernierStockPourProduit
            {
                get
                {
                    if (dernierStockPourProduit == null)
                        dernierStockPourProduit = new DernierStockPourProduit();
                    return dernierStockPourProduit;
                }
            }
            /// <summary>
            /// Takes only a product id.
            /// </summary>
            public class DernierStockPourProduit
            {
                public int IdProduit { get; set; }
            }

            SelectionnerStockSuccursaleDisponibleChargement selectionnerStockSuccursaleDisponibleChargement;
            public SelectionnerStockSuccursaleDisponibleChargement GetSelectionnerStockSuccursaleDisponibleChargement
            {
                get
                {
                    if (selectionnerStockSuccursaleDisponibleChargement == null)
                        selectionnerStockSuccursaleDisponibleChargement = new SelectionnerStockSuccursaleDisponibleChargement();
                    return selectionnerStockSuccursaleDisponibleChargement;
                }
            }
            /// <summary>
            /// Takes a product id, a unit-of-measure id and an EstUneFacture flag. The Selectionner
            /// variant below keeps the product id but takes a stock id and IgnorerReserve instead.
            /// </summary>
            public class SelectionnerStockSuccursaleDisponibleChargement
            {
                public int IdProduit { get; set; }
                public int IdUniteMesure { get; set; }

                public bool EstUneFacture { get; set; }
            }

            SelectionnerStockSuccursaleDisponibleSelectionner selectionnerStockSuccursaleDisponibleSelectionner;
            public SelectionnerStockSuccursaleDisponibleSelectionner GetSelectionnerStockSuccursaleDisponibleSelectionner
            {
                get
                {
                    if (selectionnerStockSuccursaleDisponibleSelectionner == null)
                        selectionnerStockSuccursaleDisponibleSelectionner = new SelectionnerStockSuccursaleDisponibleSelectionner();
                    return selectionnerStockSuccursaleDisponibleSelectionner;
                }
            }
            public class SelectionnerStockSuccursaleDisponibleSelectionner
            {
                public int IdProduit { get; set; }
                public int IdStock { get; set; }

                public bool IgnorerReserve { get; set; }
            }

            ChargerTabInventaire chargerTabInventaire;
            public ChargerTabInventaire GetChargerTabInventaire
            {
                get
                {
                    if (chargerTabInventaire == null)
                        chargerTabInventaire = new ChargerTabInventaire();
                    return chargerTabInventaire;
                }
            }
            /// <summary>
            /// Bundles whole entities rather than ids: the product, its stock, a second Stock in
            /// DernierStock, parameters, category and accounting client, plus two price-agreement
            /// lists.
            /// </summary>
            public class ChargerTabInventaire
            {
                public Entites.Produit Produit { get; set; }
                public Entites.Stock Stock { get; set; }
                public Entites.Stock DernierStock { get; set; }
                public Entites.Parametre Param { get; set; }
                public Entites.Categorie Categorie { get; set; }
                public Comptabilite.Client Client { get; set; }

                /// <summary>
                /// Both lists are null until assigned, which is not the same as an empty list.
                /// </summary>
                public List<Entites.EntentePrixClient.Client> EntentesParProduit { get; set; }
                public List<Entites.EntentePrixClient.Categorie> EntentesParCategorie { get; set; }
            }

            DgvEnsembleProduitCellContentClick dgvEnsembleProduitCellContentClick;
            public DgvEnsembleProduitCellContentClick GetDgvEnsembleProduitCellContentClick
            {
                get
                {
                    if (dgvEnsembleProduitCellContentClick == null)
                        dgvEnsembleProduitCellContentClick = new DgvEnsembleProduitCellContentClick();
                    return dgvEnsembleProduitCellContentClick;
                }
            }
            /// <summary>
            /// ActionEnCours is typed through the alias as EnsembleProduit.Detail.TypeAction; when
            /// unset it holds that type's default.
            /// </summary>
            public class DgvEnsembleProduitCellContentClick
            {
                public int IdProduit { get; set; }
                public int IdStock { get; set; }
                public EnsembleProduit.Detail.TypeAction ActionEnCours { get; set; }
            }

            ChangerQteApresCommClick changerQteApresCommClick;
            public ChangerQteApresCommClick GetChangerQteApresCommClick
            {
                get
                {
                    if (changerQteApresCommClick == null)
                        changerQteApresCommClick = new ChangerQteApresCommClick();
                    return changerQteApresCommClick;
                }
            }
            /// <summary>
            /// Spells its flag PrendreDernierStckSiNull, while the sibling classes below use
            /// PrendreDernierStockSiNull; anything that sets or maps these properties by name must
            /// use each class's own spelling. TxtQteEnabled is false unless set.
            /// </summary>
            public class ChangerQteApresCommClick
            {
                public string CodeProduit { get; set; }
                public string NumeroStock { get; set; }
                public bool PrendreDernierStckSiNull { get; set; }
                public bool TxtQteEnabled { get; set; }

                public Transaction.Detail DetailEnCours { get; set; }
                public TypeDeTransaction TypeTransaction { get; set; }
            }

            VerifierPourReserveIgnorer verifierPourReserveIgnorer;
            public VerifierPourReserveIgnorer GetVerifierPourReserveIgnorer
            {
                get
                {
                    if (verifierPourReserveIgnorer == null)
                        verifierPourReserveIgnorer = new VerifierPourReserveIgnorer();
                    return verifierPourReserveIgnorer;
                }
            }
            /// <summary>
            /// Product id, stock id and a decimal quantity; no sign or range is enforced, so zero
            /// or negative quantities pass through unchanged.
            /// </summary>
            public class VerifierPourReserveIgnorer
            {
                public int IdProduit { get; set; }
                public int IdStock { get; set; }
                public decimal Quantite { get; set; }
            }

            VerifierPourSelectionLoc verifierPourSelectionLoc;
            public VerifierPourSelectionLoc GetVerifierPourSelectionLoc
            {
                get
                {
                    if (verifierPourSelectionLoc == null)
                        verifierPourSelectionLoc = new VerifierPourSelectionLoc();
                    return verifierPourSelectionLoc;
                }
            }
            /// <summary>
            /// The same three values as VerifierPourReserveIgnorer, plus a transaction line id.
            /// </summary>
            public class VerifierPourSelectionLoc
            {
                public int IdProduit { get; set; }
                public int IdStock { get; set; }
                public int IdLigneTransaction { get; set; }
                public decimal Quantite { get; set; }
            }

            VerifierPourQuantiteInsuffisante verifierPourQuantiteInsuffisante;
            public VerifierPourQuantiteInsuffisante GetVerifierPourQuantiteInsuffisante
            {
                get
                {
                    if (verifierPourQuantiteInsuffisante == null)
                        verifierPourQuantiteInsuffisante = new VerifierPourQuantiteInsuffisante();
                    return verifierPourQuantiteInsuffisante;
                }
            }
            /// <summary>
            /// Extends the product, stock and quantity set with line id, transaction succursale id
            /// and transaction type.
            /// </summary>
            public class VerifierPourQuantiteInsuffisante
            {
                public int IdProduit { get; set; }
                public int IdStock { get; set; }
                public int IdLigneTransaction { get; set; }
                public int IdSuccursaleTransaction { get; set; }
                public decimal Quantite { get; set; }
                public Entites.Transaction.TypeDeTransaction TypeTransaction { get; set; }
            }

            ReserverLaDifferenceClick reserverLaDifferenceClick;
            public ReserverLaDifferenceClick GetReserverLaDifferenceClick
            {
                get
                {
                    if (reserverLaDifferenceClick == null)
                        reserverLaDifferenceClick = new ReserverLaDifferenceClick();
                    return reserverLaDifferenceClick;
                }
            }
            /// <summary>
            /// Mixes a category id with Stock, Detail and StructInventaire values and the entered
            /// quantity QteSaisie, a decimal that defaults to 0.
            /// </summary>
            public class ReserverLaDifferenceClick
            {
                public int IdCategorie { get; set; }
                public Entites.Stock Stock { get; set; }
                public Entites.Transaction.Detail DetailTransaction { get; set; }
                public StructInventaire InventaireParProduit { get; set; }
                public decimal QteSaisie { get; set; }
            }

            ReserverLaDifferenceClickValidation reserverLaDifferenceClickValidation;
            public ReserverLaDifferenceClickValidation GetReserverLaDifferenceClickValidation
            {
                get
                {
                    if (reserverLaDifferenceClickValidation == null)
                        reserverLaDifferenceClickValidation = new ReserverLaDifferenceClickValidation();
                    return reserverLaDifferenceClickValidation;
                }
            }
            /// <summary>
            /// Takes only the product and unit-of-measure id pair that
            /// SelectionnerStockSuccursaleDisponibleChargement also takes.
            /// </summary>
            public class ReserverLaDifferenceClickValidation
            {
                public int IdProduit { get; set; }
                public int IdUniteMesure { get; set; }
            }

            DiminuerQuantiteVendue diminuerQuantiteVendue;
            public DiminuerQuantiteVendue GetDiminuerQuantiteVendue
            {
                get
                {
                    if (diminuerQuantiteVendue == null)
                        diminuerQuantiteVendue = new DiminuerQuantiteVendue();
                    return diminuerQuantiteVendue;
                }
            }
            /// <summary>
            /// Carries the Produit, Stock and Detail entities together with a category id, an
            /// IgnorerReserve flag (false by default) and QteSaisie.
            /// </summary>
            public class DiminuerQuantiteVendue
            {
                public Entites.Produit Produit { get; set; }
                public Entites.Stock Stock { get; set; }
                public Entites.Transaction.Detail DetailTransaction { get; set; }
                public int IdCategorie { get; set; }
                public bool IgnorerReserve { get; set; }
                public decimal QteSaisie { get; set; }
            }

            MnuModifierApresAvoirCommanderClick mnuModifierApresAvoirCommanderClick;
            public MnuModifierApresAvoirCommanderClick GetMnuModifierApresAvoirCommanderClick
            {
                get
                {
                    if (mnuModifierApresAvoirCommanderClick == null)
                        mnuModifierApresAvoirCommanderClick = new MnuModifierApresAvoirCommanderClick();
                    return mnuModifierApresAvoirCommanderClick;
                }
            }
            /// <summary>
            /// Takes only a product and stock id pair.
            /// </summary>
            public class MnuModifierApresAvoirCommanderClick
            {
                public int IdProduit { get; set; }
                public int IdStock { get; set; }
            }

            DescriptionValidating descriptionValidating;
            public DescriptionValidating GetDescriptionValidating
            {
                get
                {
                    if (descriptionValidating == null)
                        descriptionValidating = new DescriptionValidating();
                    return descriptionValidating;
                }
            }
            /// <summary>
            /// The first of several classes that share CodeProduit, NumeroStock and
            /// PrendreDernierStockSiNull. There is no common base type, so each class is filled
            /// separately, and a change to these three must be repeated in QteValidating,
            /// CoutClick, CoutValidating, PrixValidating, EscompteValidating and EnregistrerDetail.
            /// </summary>
            public class DescriptionValidating
            {
                public string CodeProduit { get; set; }
                public string NumeroStock { get; set; }
                public bool PrendreDernierStockSiNull { get; set; }
            }

            QteValidating qteValidating;
            public QteValidating GetQteValidating
            {
                get
                {
                    if (qteValidating == null)
                        qteValidating = new QteValidating();
                    return qteValidating;
                }
            }
            /// <summary>
            /// Adds to the shared three the line id, transaction type, selected succursale id and a
            /// decimal Quantite.
            /// </summary>
            public class QteValidating
            {
                public string CodeProduit { get; set; }
                public string NumeroStock { get; set; }
                public bool PrendreDernierStockSiNull { get; set; }
                public int IdLigneTransaction { get; set; }
                public TypeDeTransaction TypeTransaction { get; set; }
                public int IdSuccursaleSelectionner { get; set; }
                public decimal Quantite { get; set; }
            }

            CoutClick coutClick;
            public CoutClick GetCoutClick
            {
                get
                {
                    if (coutClick == null)
                        coutClick = new CoutClick();
                    return coutClick;
                }
            }
            /// <summary>
            /// Holds only the shared three properties.
            /// </summary>
            public class CoutClick
            {
                public string CodeProduit { get; set; }
                public string NumeroStock { get; set; }
                public bool PrendreDernierStockSiNull { get; set; }
            }

            CoutValidating coutValidating;
            public CoutValidating GetCoutValidating
            {
                get
                {
                    if (coutValidating == null)
                        coutValidating = new CoutValidating();
                    return coutValidating;
                }
            }
            /// <summary>
            /// The shared three plus a line id; EscompteValidating below has the same four
            /// properties.
            /// </summary>
            public class CoutValidating
            {
                public string CodeProduit { get; set; }
                public string NumeroStock { get; set; }
                public bool PrendreDernierStockSiNull { get; set; }
                public int IdLigneTransaction { get; set; }
            }

            PrixValidating prixValidating;
            public PrixValidating GetPrixValidating
            {
                get
                {
                    if (prixValidating == null)
                        prixValidating = new PrixValidating();
                    return prixValidating;
                }
            }
            /// <summary>
            /// Carries Prix as a decimal beside the shared three. The DetailEnCours properties copy
            /// single values from a transaction detail instead of passing the Detail object, so
            /// they must be set one by one and are not refreshed if that detail changes.
            /// </summary>
            public class PrixValidating
            {
                public string CodeProduit { get; set; }
                public string NumeroStock { get; set; }
                public decimal Prix { get; set; }

                public bool PrendreDernierStockSiNull { get; set; }
                public int IdLigneTransaction { get; set; }
                public int IdTransaction { get; set; }
                public int IdSuccursaleTransaction { get; set; }
                public TypeDeTransaction TypeTransaction { get; set; }
                public decimal DetailEnCoursQteVendue { get; set; }
                public Transaction.Detail.TypeDeLigne DetailEnCoursTypeLigne { get; set; }
                public int DetailEnCoursIdTransactionEnsemble { get; set; }
                /// <summary>
                /// One list of EnsembleProduit.Detail and one of Transaction.Detail; both are null
                /// until assigned.
                /// </summary>
                public List<EnsembleProduit.Detail> DetailsEnsembleProduit { get; set; }
                public List<Transaction.Detail> DetailsTransactionEnsembleProduit { get; set; }
            }

            EscompteValidating escompteValidating;
            public EscompteValidating GetEscompteValidating
            {
                get
                {
                    if (escompteValidating == null)
                        escompteValidating = new EscompteValidating();
                    return escompteValidating;
                }
            }
            public class EscompteValidating
            {
                public string CodeProduit { get; set; }
                public string NumeroStock { get; set; }
                public bool PrendreDernierStockSiNull { get; set; }
                public int IdLigneTransaction { get; set; }
            }

            FournisseurValidating fournisseurValidating;
            public FournisseurValidating GetFournisseurValidating
            {
                get
                {
                    if (fournisseurValidating == null)
                        fournisseurValidating = new FournisseurValidating();
                    return fournisseurValidating;
                }
            }
            /// <summary>
            /// Takes the supplier as a single string, not an id.
            /// </summary>
            public class FournisseurValidating
            {
                public string Fournisseur { get; set; }
            }

            EnregistrerDetail enregistrerDetail;
            public EnregistrerDetail GetEnregistrerDetail
            {
                get
                {
                    if (enregistrerDetail == null)
                        enregistrerDetail = new EnregistrerDetail();
                    return enregistrerDetail;
                }
            }
            /// <summary>
            /// The largest line holder: text fields, decimal amounts, skip flags, ids, the
            /// transaction with its current detail, and several collections. Every Skip flag and
            /// ReserverIgnorer defaults to false, so each one has to be set to true explicitly.
            /// </summary>
            public class EnregistrerDetail
            {
                public string CodeProduit { get; set; }
                public string NumeroStock { get; set; }
                public string Description { get; set; }
                public string Note { get; set; }
                /// <summary>
                /// Pieces is typed as a string, not a number.
                /// </summary>
                public string Pieces { get; set; }

                public decimal Quantite { get; set; }
                public decimal Cout { get; set; }
                public decimal Prix { get; set; }
                public decimal Escompte { get; set; }
                /// <summary>
                /// TauxChange is nullable, so null stays distinct from a rate of 0; the other
                /// decimals default to 0m.
                /// </summary>
                public decimal? TauxChange { get; set; }
                public decimal PrixTotalEnsemble { get; set; }

                public bool PrendreDernierStockSiNull { get; set; }
                public bool SkipValidation { get; set; }
                public bool SkipValidationEnsemble { get; set; }
                public bool SkipValidationDetailEnsemble { get; set; }
                public bool SkipValidationDetailTransaction { get; set; }
                public bool ReserverIgnorer { get; set; }

                /// <summary>
                /// CountInvoicesClientSide is a count the caller supplies, not one computed from
                /// DetailsTransaction.
                /// </summary>
                public int CountInvoicesClientSide { get; set; }
                public int IdLigneTransaction { get; set; }
                public int IdFournisseur { get; set; }
                public int IdUM { get; set; }
                /// <summary>
                /// IdTransactionEnsembleMenuEnCours is nullable while IdEnsembleTransaction is a
                /// plain int, so only the first can mean "none" separately from 0.
                /// </summary>
                public int? IdTransactionEnsembleMenuEnCours { get; set; }
                public int IdEnsembleTransaction { get; set; }
                public int AutoriserPar { get; set; }
                public int IdSuccursaleSelectionner { get; set; }

                /// <summary>
                /// Nullable, so an unset date stays null rather than DateTime.MinValue.
                /// </summary>
                public System.DateTime? DateExpedition { get; set; }

                public Transaction Transaction { get; set; }
                public Transaction.Detail DetailTransactionEnCours { get; set; }
                /// <summary>
                /// Nullable as well, so null leaves the status unset instead of taking the enum's
                /// zero value.
                /// </summary>
                public Transaction.Detail.StatutCommande? StatutCommande { get; set; }
                public Product ProduitFournisseur { get; set; }
                public PDF? PDFStore { get; set; }
                /// <summary>
                /// Every list and the dictionary start null. QuantiteReserveParSuccursale maps int
                /// keys to decimal quantities; adding an existing key with Add throws, while
                /// assigning through the indexer overwrites the old value.
                /// </summary>
                public List<Entites.Transaction.Detail> DetailsTransaction { get; set; }
                public List<Entites.EnsembleProduit.Detail> DetailsEnsemble { get; set; }
                public List<InstallationDetaille> InstallationsDetailler { get; set; }
                public List<Entites.Transaction.Detail> LignesTransactionEnsembleDetail { get; set; }
                public List<Transaction.InventaireCamion.Detail> DetailsInventaireCamion { get; set; }
                public List<SelectionLocalisation> LocalisationsSelectionner { get; set; }
                public Dictionary<int, decimal> QuantiteReserveParSuccursale { get; set; }
            }

            UpdateShopifyID updateShopifyID;
            public UpdateShopifyID GetUpdateShopifyID
            {
                get
                {
                    if (updateShopifyID == null)
                        updateShopifyID = new UpdateShopifyID();
                    return updateShopifyID;
                }
            }
            /// <summary>
            /// Links a transaction line id to ShopifyID, a 64-bit long that can hold values beyond
            /// the int range.
            /// </summary>
            public class UpdateShopifyID
            {
                public int IdLigneTransaction { get; set; }
                public long ShopifyID { get; set; }
            }

            ReferenceValidating referenceValidating;
            public ReferenceValidating GetReferenceValidating
            {
                get
                {
                    if (referenceValidating == null)
                        referenceValidating = new ReferenceValidating();
                    return referenceValidating;
                }
            }
            /// <summary>
            /// Holds a single int Reference.
            /// </summary>
            public class ReferenceValidating
            {
                public int Reference { get; set; }
            }

            SupprimerDetail supprimerDetail;
            public SupprimerDetail GetSupprimerDetail
            {
                get
                {
                    if (supprimerDetail == null)
                        supprimerDetail = new SupprimerDetail();
                    return supprimerDetail;
                }
            }
            /// <summary>
            /// Carries the current transaction, the selected detail and the full detail list as
            /// separate references; nothing ties the selected detail to an entry of the list.
            /// SkipperValidations defaults to false.
            /// </summary>
            public class SupprimerDetail
            {
                public Transaction TransactionEnCours { get; set; }
                public Transaction.Detail DetailTransactionSelectionner { get; set; }
                public List<Transaction.Detail> DetailsTransaction { get; set; }
                public bool SkipperValidations { get; set; }
            }
            #endregion
        }
    }
}
