/*
 * Groups the payloads of Response.Facturation into one nested class per step, each a plain set of
 * settable entity references, lists, flags and amounts with no behaviour beyond default values.
 * Facturation keeps one private field per payload and exposes it through a get-only property that
 * builds the object on first read and returns that same object afterwards, so whatever one caller
 * writes is what the next caller reads from the same Facturation. No call order is required and no
 * getter returns null, but every List, Dictionary and array property inside a payload is null
 * until assigned. Only two payloads set defaults in a constructor: EnregistrerDetail turns all of
 * its Validation flags on, and AfficherTransaction turns on one flag.
 */
using Interfaces.Entites;
using System;
using System.Collections.Generic;

namespace Interfaces.Http
{
    public partial class Response
    {
        /// <summary>
        /// Inside Response the bare names Client, Parametre and Produit bind to the sibling nested
        /// classes Response.Client, Response.Parametre and Response.Produit, so every entity type
        /// below is written with its full Interfaces.Entites or Interfaces.Comptabilite prefix to
        /// reach the real entity instead of the wrapper.
        /// </summary>
        public class Facturation
        {
            /// <summary>
            /// Backing fields for the getters below; each stays null until its getter is first
            /// read, and no member of this class ever assigns null back, so once built a payload
            /// lasts as long as this Facturation.
            /// </summary>
            private OpenEmptyTransaction openEmptyTransaction;
            private ClientValidating clientValidating;
            private VendeurValidating vendeurValidating;
            private CalculerTotal calculerTotal;
            private ValidationEnregistrerTransaction validationEnregistrerTransaction;
            private EnregistrerTransaction enregistrerTransaction;
            private RemplirTblNoteMessage remplirTblNoteMessage;
            private InfoClient infoClient;
            private RemplirTblPaiement remplirTblPaiement;
            private ProduitValidating produitValidating;
            private EstUneInstallationDetailler estUneInstallationDetailler;
            private RechercherProduitClick rechercherProduitClick;
            private ValiderProduit validerProduit;
            private DernierStockPourProduit dernierStockPourProduit;
            private SelectionnerStockSuccursaleDisponibleChargement selectionnerStockSuccursaleDisponibleChargement;
            private SelectionnerStockSuccursaleDisponibleSelectionner selectionnerStockSuccursaleDisponibleSelectionner;
            private ChargerTabInventaire chargerTabInventaire;
            private ValiderProduitEnsemble validerProduitEnsemble;
            private ChangerQteApresCommClick changerQteApresCommClick;
            private ReserverLaDifferenceClickValidation reserverLaDifferenceClickValidation;
            private MnuModifierApresAvoirCommanderClick mnuModifierApresAvoirCommanderClick;
            private DescriptionValidating descriptionValidating;
            private QteValidating qteValidating;
            private ReserverAutreSuccursale reserverAutreSuccursale;
            private CoutClick coutClick;
            private CoutValidating coutValidating;
            private PrixValidating prixValidating;
            private EscompteValidating escompteValidating;
            private FournisseurValidating fournisseurValidating;
            private RechercherPieces rechercherPieces;
            private EnregistrerDetail enregistrerDetail;
            private VerifierPourReserveIgnorer verifierPourReserveIgnorer;
            private VerifierPourSelectionLoc verifierPourSelectionLoc;
            private VerifierPourQuantiteInsuffisante verifierPourQuantiteInsuffisante;
            private DgvEnsembleProduitCellContentClick dgvEnsembleProduitCellContentClick;
            private OpenExistingTransaction openExistingTransaction;
            private AfficherTransaction afficherTransaction;
            private RemplirTblDetail remplirTblDetail;
            private ReferenceValidating referenceValidating;
            private SupprimerDetail supprimerDetail;

            #region Constructeur

            /// <summary>
            /// First read builds an empty OpenEmptyTransaction and stores it; every later read
            /// returns that stored object rather than a new one.
            /// </summary>
            public OpenEmptyTransaction GetOpenEmptyTransaction
            {
                get
                {
                    // The null test is the only thing that separates the first read from later
                    // ones, so it passes exactly once per Facturation instance.
                    if (openEmptyTransaction == null)
                    {
                        openEmptyTransaction = new OpenEmptyTransaction();
                    }

                    return openEmptyTransaction;
                }
            }
            /// <summary>
            /// No setter exists, so callers cannot swap in their own ClientValidating; they can
            /// only change the properties of the shared one.
            /// </summary>
            public ClientValidating GetClientValidating
            {
                get
                {
                    if (clientValidating == null)
                    {
                        clientValidating = new ClientValidating();
                    }

                    return clientValidating;
                }
            }
            /// <summary>
            /// A caller wanting a blank VendeurValidating gets none from here: a second read
            /// returns the object with whatever an earlier caller left in it.
            /// </summary>
            public VendeurValidating GetVendeurValidating
            {
                get
                {
                    if (vendeurValidating == null)
                    {
                        vendeurValidating = new VendeurValidating();
                    }

                    return vendeurValidating;
                }
            }
            /// <summary>
            /// Example: read GetCalculerTotal, set Paye to 12.50, read GetCalculerTotal again, and
            /// Paye is still 12.50 because the same object comes back.
            /// </summary>
            public CalculerTotal GetCalculerTotal
            {
                get
                {
                    if (calculerTotal == null)
                    {
                        calculerTotal = new CalculerTotal();
                    }

                    return calculerTotal;
                }
            }
            /// <summary>
            /// Same create-once rule for the payload that carries client, seller, redirection user,
            /// sale types and parameters.
            /// </summary>
            public ValidationEnregistrerTransaction GetValidationEnregistrerTransaction
            {
                get
                {
                    if (validationEnregistrerTransaction == null)
                    {
                        validationEnregistrerTransaction = new ValidationEnregistrerTransaction();
                    }

                    return validationEnregistrerTransaction;
                }
            }
            /// <summary>
            /// Returns the shared EnregistrerTransaction, whose Paiements list is null until a
            /// caller assigns it.
            /// </summary>
            public EnregistrerTransaction GetEnregistrerTransaction
            {
                get
                {
                    if (enregistrerTransaction == null)
                    {
                        enregistrerTransaction = new EnregistrerTransaction();
                    }

                    return enregistrerTransaction;
                }
            }
            /// <summary>
            /// The lists of the returned RemplirTblNoteMessage start null, so reading one before it
            /// is assigned and iterating it throws NullReferenceException.
            /// </summary>
            public RemplirTblNoteMessage GetRemplirTblNoteMessage
            {
                get
                {
                    if (remplirTblNoteMessage == null)
                    {
                        remplirTblNoteMessage = new RemplirTblNoteMessage();
                    }

                    return remplirTblNoteMessage;
                }
            }
            /// <summary>
            /// Getter order here does not follow field order; each getter touches only its own
            /// field, so the order has no effect.
            /// </summary>
            public RemplirTblPaiement GetRemplirTblPaiement
            {
                get
                {
                    if (remplirTblPaiement == null)
                    {
                        remplirTblPaiement = new RemplirTblPaiement();
                    }

                    return remplirTblPaiement;
                }
            }
            /// <summary>
            /// Shared InfoClient for this Facturation; its Telephones and Exemptions lists are null
            /// until set.
            /// </summary>
            public InfoClient GetInfoClient
            {
                get
                {
                    if (infoClient == null)
                    {
                        infoClient = new InfoClient();
                    }

                    return infoClient;
                }
            }
            /// <summary>
            /// Builds the ProduitValidating on demand; its three Boolean flags read false until
            /// assigned.
            /// </summary>
            public ProduitValidating GetProduitValidating
            {
                get
                {
                    if (produitValidating == null)
                    {
                        produitValidating = new ProduitValidating();
                    }

                    return produitValidating;
                }
            }
            /// <summary>
            /// Returns the holder of a single bool Result, which reads false on a freshly built
            /// instance.
            /// </summary>
            public EstUneInstallationDetailler GetEstUneInstallationDetailler
            {
                get
                {
                    if (estUneInstallationDetailler == null)
                    {
                        estUneInstallationDetailler = new EstUneInstallationDetailler();
                    }

                    return estUneInstallationDetailler;
                }
            }
            /// <summary>
            /// Lazy access to the RechercherProduitClick bundle of product, stock, measure,
            /// supplier and category.
            /// </summary>
            public RechercherProduitClick GetRechercherProduitClick
            {
                get
                {
                    if (rechercherProduitClick == null)
                    {
                        rechercherProduitClick = new RechercherProduitClick();
                    }

                    return rechercherProduitClick;
                }
            }
            /// <summary>
            /// Returns the shared ValiderProduit, the widest product payload here, with three
            /// inventory structs and two price-agreement lists.
            /// </summary>
            public ValiderProduit GetValiderProduit
            {
                get
                {
                    if (validerProduit == null)
                    {
                        validerProduit = new ValiderProduit();
                    }

                    return validerProduit;
                }
            }
            /// <summary>
            /// Holder of a single Stock reference, built on first read.
            /// </summary>
            public DernierStockPourProduit GetDernierStockPourProduit
            {
                get
                {
                    if (dernierStockPourProduit == null)
                    {
                        dernierStockPourProduit = new DernierStockPourProduit();
                    }

                    return dernierStockPourProduit;
                }
            }
            /// <summary>
            /// Returns the loading payload whose StocksDisponibleParSucc dictionary is null until a
            /// caller builds and assigns it.
            /// </summary>
            public SelectionnerStockSuccursaleDisponibleChargement GetSelectionnerStockSuccursaleDisponibleChargement
            {
                get
                {
                    if (selectionnerStockSuccursaleDisponibleChargement == null)
                    {
                        selectionnerStockSuccursaleDisponibleChargement = new SelectionnerStockSuccursaleDisponibleChargement();
                    }

                    return selectionnerStockSuccursaleDisponibleChargement;
                }
            }
            /// <summary>
            /// Holder of one selected stock; created on demand like its siblings.
            /// </summary>
            public SelectionnerStockSuccursaleDisponibleSelectionner GetSelectionnerStockSuccursaleDisponibleSelectionner
            {
                get
                {
                    if (selectionnerStockSuccursaleDisponibleSelectionner == null)
                    {
                        selectionnerStockSuccursaleDisponibleSelectionner = new SelectionnerStockSuccursaleDisponibleSelectionner();
                    }

                    return selectionnerStockSuccursaleDisponibleSelectionner;
                }
            }
            /// <summary>
            /// Lazy access to ChargerTabInventaire, which carries both a Stock and a DernierStock
            /// as two separate properties.
            /// </summary>
            public ChargerTabInventaire GetChargerTabInventaire
            {
                get
                {
                    if (chargerTabInventaire == null)
                    {
                        chargerTabInventaire = new ChargerTabInventaire();
                    }

                    return chargerTabInventaire;
                }
            }
            /// <summary>
            /// Returns the shared ValiderProduitEnsemble; its Details list holds that class's own
            /// nested Detail type.
            /// </summary>
            public ValiderProduitEnsemble GetValiderProduitEnsemble
            {
                get
                {
                    if (validerProduitEnsemble == null)
                    {
                        validerProduitEnsemble = new ValiderProduitEnsemble();
                    }

                    return validerProduitEnsemble;
                }
            }
            /// <summary>
            /// Builds the ChangerQteApresCommClick payload once per Facturation.
            /// </summary>
            public ChangerQteApresCommClick GetChangerQteApresCommClick
            {
                get
                {
                    if (changerQteApresCommClick == null)
                    {
                        changerQteApresCommClick = new ChangerQteApresCommClick();
                    }

                    return changerQteApresCommClick;
                }
            }
            /// <summary>
            /// Holder of one inventory struct and one measure, built on first read.
            /// </summary>
            public ReserverLaDifferenceClickValidation GetReserverLaDifferenceClickValidation
            {
                get
                {
                    if (reserverLaDifferenceClickValidation == null)
                    {
                        reserverLaDifferenceClickValidation = new ReserverLaDifferenceClickValidation();
                    }

                    return reserverLaDifferenceClickValidation;
                }
            }
            /// <summary>
            /// Returns the smallest product payload, product plus stock only.
            /// </summary>
            public MnuModifierApresAvoirCommanderClick GetMnuModifierApresAvoirCommanderClick
            {
                get
                {
                    if (mnuModifierApresAvoirCommanderClick == null)
                    {
                        mnuModifierApresAvoirCommanderClick = new MnuModifierApresAvoirCommanderClick();
                    }

                    return mnuModifierApresAvoirCommanderClick;
                }
            }
            /// <summary>
            /// Lazy access to DescriptionValidating, which has only product, stock and category.
            /// </summary>
            public DescriptionValidating GetDescriptionValidating
            {
                get
                {
                    if (descriptionValidating == null)
                    {
                        descriptionValidating = new DescriptionValidating();
                    }

                    return descriptionValidating;
                }
            }
            /// <summary>
            /// Returns the shared QteValidating, which holds a list of active branches and three
            /// separate inventory structs.
            /// </summary>
            public QteValidating GetQteValidating
            {
                get
                {
                    if (qteValidating == null)
                    {
                        qteValidating = new QteValidating();
                    }

                    return qteValidating;
                }
            }
            /// <summary>
            /// Builds ReserverAutreSuccursale on demand; its per-branch dictionary is null until
            /// assigned.
            /// </summary>
            public ReserverAutreSuccursale GetReserverAutreSuccursale
            {
                get
                {
                    if (reserverAutreSuccursale == null)
                    {
                        reserverAutreSuccursale = new ReserverAutreSuccursale();
                    }

                    return reserverAutreSuccursale;
                }
            }
            /// <summary>
            /// Same create-once rule for the CoutClick bundle.
            /// </summary>
            public CoutClick GetCoutClick
            {
                get
                {
                    if (coutClick == null)
                    {
                        coutClick = new CoutClick();
                    }

                    return coutClick;
                }
            }
            /// <summary>
            /// Returns the shared CoutValidating; its TotauxParIdLigneTransaction array is null
            /// until assigned.
            /// </summary>
            public CoutValidating GetCoutValidating
            {
                get
                {
                    if (coutValidating == null)
                    {
                        coutValidating = new CoutValidating();
                    }

                    return coutValidating;
                }
            }
            /// <summary>
            /// Lazy access to PrixValidating, which adds ensemble details and an adjustment product
            /// to the usual entities.
            /// </summary>
            public PrixValidating GetPrixValidating
            {
                get
                {
                    if (prixValidating == null)
                    {
                        prixValidating = new PrixValidating();
                    }

                    return prixValidating;
                }
            }
            /// <summary>
            /// Returns the shared EscompteValidating.
            /// </summary>
            public EscompteValidating GetEscompteValidating
            {
                get
                {
                    if (escompteValidating == null)
                    {
                        escompteValidating = new EscompteValidating();
                    }

                    return escompteValidating;
                }
            }
            /// <summary>
            /// Holder of one supplier reference, built on first read.
            /// </summary>
            public FournisseurValidating GetFournisseurValidating
            {
                get
                {
                    if (fournisseurValidating == null)
                    {
                        fournisseurValidating = new FournisseurValidating();
                    }

                    return fournisseurValidating;
                }
            }
            /// <summary>
            /// Returns RechercherPieces, whose Pieces list is null until a caller fills it.
            /// </summary>
            public RechercherPieces GetRechercherPieces
            {
                get
                {
                    if (rechercherPieces == null)
                    {
                        rechercherPieces = new RechercherPieces();
                    }

                    return rechercherPieces;
                }
            }
            /// <summary>
            /// Builds EnregistrerDetail through its constructor, so the instance handed out here
            /// already has every Validation flag set to true.
            /// </summary>
            public EnregistrerDetail GetEnregistrerDetail
            {
                get
                {
                    if (enregistrerDetail == null)
                    {
                        enregistrerDetail = new EnregistrerDetail();
                    }

                    return enregistrerDetail;
                }
            }
            /// <summary>
            /// Lazy access to VerifierPourReserveIgnorer.
            /// </summary>
            public VerifierPourReserveIgnorer GetVerifierPourReserveIgnorer
            {
                get
                {
                    if (verifierPourReserveIgnorer == null)
                    {
                        verifierPourReserveIgnorer = new VerifierPourReserveIgnorer();
                    }

                    return verifierPourReserveIgnorer;
                }
            }
            /// <summary>
            /// Returns the shared VerifierPourSelectionLoc, whose int counter starts at 0.
            /// </summary>
            public VerifierPourSelectionLoc GetVerifierPourSelectionLoc
            {
                get
                {
                    if (verifierPourSelectionLoc == null)
                    {
                        verifierPourSelectionLoc = new VerifierPourSelectionLoc();
                    }

                    return verifierPourSelectionLoc;
                }
            }
            /// <summary>
            /// Same create-once rule for VerifierPourQuantiteInsuffisante.
            /// </summary>
            public VerifierPourQuantiteInsuffisante GetVerifierPourQuantiteInsuffisante
            {
                get
                {
                    if (verifierPourQuantiteInsuffisante == null)
                    {
                        verifierPourQuantiteInsuffisante = new VerifierPourQuantiteInsuffisante();
                    }

                    return verifierPourQuantiteInsuffisante;
                }
            }
            /// <summary>
            /// Returns the shared DgvEnsembleProduitCellContentClick, whose Localisations list is
            /// null until set.
            /// </summary>
            public DgvEnsembleProduitCellContentClick GetDgvEnsembleProduitCellContentClick
            {
                get
                {
                    if (dgvEnsembleProduitCellContentClick == null)
                    {
                        dgvEnsembleProduitCellContentClick = new DgvEnsembleProduitCellContentClick();
                    }

                    return dgvEnsembleProduitCellContentClick;
                }
            }
            /// <summary>
            /// Builds OpenExistingTransaction on first read; it mirrors OpenEmptyTransaction but
            /// carries a Transaction instead of a Client.
            /// </summary>
            public OpenExistingTransaction GetOpenExistingTransaction
            {
                get
                {
                    if (openExistingTransaction == null)
                    {
                        openExistingTransaction = new OpenExistingTransaction();
                    }

                    return openExistingTransaction;
                }
            }
            /// <summary>
            /// Builds AfficherTransaction through its constructor, so
            /// ValidationDivisionNonAutoriser is already true on the returned object.
            /// </summary>
            public AfficherTransaction GetAfficherTransaction
            {
                get
                {
                    if (afficherTransaction == null)
                    {
                        afficherTransaction = new AfficherTransaction();
                    }

                    return afficherTransaction;
                }
            }
            /// <summary>
            /// Lazy access to RemplirTblDetail and its three detail lists.
            /// </summary>
            public RemplirTblDetail GetRemplirTblDetail
            {
                get
                {
                    if (remplirTblDetail == null)
                    {
                        remplirTblDetail = new RemplirTblDetail();
                    }

                    return remplirTblDetail;
                }
            }
            /// <summary>
            /// Holder of one Transaction reference, built on first read.
            /// </summary>
            public ReferenceValidating GetReferenceValidating
            {
                get
                {
                    if (referenceValidating == null)
                    {
                        referenceValidating = new ReferenceValidating();
                    }

                    return referenceValidating;
                }
            }
            /// <summary>
            /// Returns the shared SupprimerDetail, whose flags all read false on a new instance
            /// because it has no constructor.
            /// </summary>
            public SupprimerDetail GetSupprimerDetail
            {
                get
                {
                    if (supprimerDetail == null)
                    {
                        supprimerDetail = new SupprimerDetail();
                    }

                    return supprimerDetail;
                }
            }
            #endregion Constructeur

            #region Class
            /// <summary>
            /// Carries product, stock and category entities, a Transaction.Detail in DetailEnCours
            /// and a StructPriorite value; it has no constructor, so all of them start at their
            /// type defaults.
            /// </summary>
            public class ChangerQteApresCommClick
            {
                public Interfaces.Entites.Produit Produit { get; set; }
                public Interfaces.Entites.Stock Stock { get; set; }
                public Interfaces.Entites.Categorie Categorie { get; set; }

                public Interfaces.Entites.Transaction.Detail DetailEnCours { get; set; }

                /// <summary>
                /// StructPriorite comes from the Interfaces.Entites.Structs container; whether it
                /// is a struct or a class decides whether an unset value is null.
                /// </summary>
                public Interfaces.Entites.Structs.StructPriorite Priorite { get; set; }
            }

            /// <summary>
            /// Holds two separate accounting Client properties, ClientOriginal and Client; nothing
            /// here copies one into the other, so each must be assigned on its own.
            /// </summary>
            public class ClientValidating
            {
                public Interfaces.Comptabilite.Client ClientOriginal { get; set; }
                public Interfaces.Comptabilite.Client Client { get; set; }

                /// <summary>
                /// This is the entity Parametre, not the Response.Parametre wrapper that the bare
                /// name would reach inside Response.
                /// </summary>
                public Interfaces.Entites.Parametre Parametre { get; set; }

                /// <summary>
                /// Three division lists with three different element types: Entites.Division,
                /// Usager.Division and Comptabilite.Client.Division; all three are null until
                /// assigned, not empty.
                /// </summary>
                public List<Interfaces.Entites.Division> Divisions { get; set; }
                public List<Interfaces.Entites.Usager.Division> DivisionsParUsager { get; set; }
                public List<Interfaces.Comptabilite.Client.Division> DivisionsParClient { get; set; }

                /// <summary>
                /// Plain int, so it reads 0 until set, and a reader cannot tell an unset count from
                /// a real zero.
                /// </summary>
                public int NombreDeFactures { get; set; }
            }

            /// <summary>
            /// Same first three members as DescriptionValidating and CoutValidating plus an
            /// EnsembleProduit, but a separate type, so filling one of them does not fill the
            /// others.
            /// </summary>
            public class CoutClick
            {
                public Interfaces.Entites.Produit Produit { get; set; }
                public Interfaces.Entites.Stock Stock { get; set; }
                public Interfaces.Entites.Categorie Categorie { get; set; }

                public Interfaces.Entites.EnsembleProduit Ensemble { get; set; }
            }

            /// <summary>
            /// Adds two decimal amounts, a Boolean and a decimal array to the usual product, stock
            /// and category trio.
            /// </summary>
            public class CoutValidating
            {
                public Interfaces.Entites.Produit Produit { get; set; }
                public Interfaces.Entites.Stock Stock { get; set; }
                public Interfaces.Entites.Categorie Categorie { get; set; }

                /// <summary>
                /// Both amounts are decimal and default to 0m.
                /// </summary>
                public decimal MontantInstallationComptabiliser { get; set; }
                public decimal MontantOctroyerPOFournisseur { get; set; }

                /// <summary>
                /// Boolean is System.Boolean, the same type as bool, made available by the using
                /// System directive.
                /// </summary>
                public Boolean IsCoutGeler { get; set; }
                /// <summary>
                /// An array reference that is null until assigned; this class neither sizes nor
                /// fills it, so its length and index meaning are set entirely by whoever assigns
                /// it.
                /// </summary>
                public decimal[] TotauxParIdLigneTransaction { get; set; }
            }

            /// <summary>
            /// Only the product, stock and category trio; no amounts or flags.
            /// </summary>
            public class DescriptionValidating
            {
                public Interfaces.Entites.Produit Produit { get; set; }
                public Interfaces.Entites.Stock Stock { get; set; }
                public Interfaces.Entites.Categorie Categorie { get; set; }
            }

            /// <summary>
            /// The largest payload: twenty-two Validation flags, the line context they go with,
            /// error fields, and a lazily built VenteEnLigne sub-payload.
            /// </summary>
            public class EnregistrerDetail
            {
                /// <summary>
                /// The constructor below sets every Validation flag to true, so a new instance
                /// reports each check as passed until some code sets that flag to false.
                /// </summary>
                public bool ValidationTransactionAJour { get; set; }
                public bool ValidationCrediterProduit { get; set; }
                public bool ValidationEscomptePositive { get; set; }
                public bool ValidationUMObligatoire { get; set; }
                public bool ValidationFournisseurObligatoire { get; set; }
                public bool ValidationPrixAuthoriser { get; set; }
                public bool ValidationPeriodeInexistante { get; set; }
                public bool ValidationQuantiteAZero { get; set; }
                public bool ValidationCategorieSansGL { get; set; }
                public bool ValidationPrixInferieurForfaitaire { get; set; }
                public bool ValidationTauxChangeManquant { get; set; }
                public bool ValidationEnsembleQuantiteAZero { get; set; }
                public bool ValidationAutoriserCrediterFactureDirecte { get; set; }
                public bool ValidationEnsembleVide { get; set; }
                public bool ValidationMontantInstallationComptabiliser { get; set; }
                public bool ValidationCoutGeler { get; set; }
                public bool ValidationMontantOctroyerPOFournisseur { get; set; }
                public bool ValidationQuantiteInferieureAExpedier { get; set; }
                public bool ValidationQuantiteNegative { get; set; }
                public bool ValidationModifierQuantiteApresFactureDirecte { get; set; }
                public bool ValidationModifierQuantiteApresCommande { get; set; }
                public bool ValidationQuantiteAAjouterDansEnsemble { get; set; }

                /// <summary>
                /// Nouveau defaults to false and IdDevise to 0; the constructor touches neither.
                /// </summary>
                public Boolean Nouveau { get; set; }
                public int IdDevise { get; set; }
                /// <summary>
                /// ProduitEnErreur starts null and MontantEnErreur 0m; they are separate from the
                /// flags, so a flag turning false does not fill them.
                /// </summary>
                public string ProduitEnErreur { get; set; }
                public decimal MontantEnErreur { get; set; }

                /// <summary>
                /// Accounting Client written out in full, because the bare Client would bind to
                /// Response.Client here.
                /// </summary>
                public Interfaces.Comptabilite.Client Client { get; set; }
                public Interfaces.Entites.Transaction.Detail DetailEnCours { get; set; }
                public Interfaces.Entites.Categorie Categorie { get; set; }
                /// <summary>
                /// Entites.EnsembleProduit and Entites.Transaction.EnsembleProduit are two distinct
                /// classes held side by side.
                /// </summary>
                public Interfaces.Entites.EnsembleProduit EnsembleProduit { get; set; }
                public Interfaces.Entites.Transaction.EnsembleProduit TransactionEnsemble { get; set; }
                /// <summary>
                /// Both lists hold EnsembleProduit.Detail items, not Transaction.Detail, although
                /// the second name mentions transaction lines.
                /// </summary>
                public List<Interfaces.Entites.EnsembleProduit.Detail> DetailsEnsemble { get; set; }
                public List<Interfaces.Entites.EnsembleProduit.Detail> LignesTransactionEnsembleDetail { get; set; }

                /// <summary>
                /// List of Transaction.Facture, null until assigned.
                /// </summary>
                public List<Interfaces.Entites.Transaction.Facture> Factures { get; set; }

                /// <summary>
                /// Same unsized, unfilled decimal array as in CoutValidating, but a separate
                /// property on a separate object.
                /// </summary>
                public decimal[] TotauxParIdLigneTransaction { get; set; }

                /// <summary>
                /// Assigns true to all twenty-two Validation properties, checked one by one against
                /// the declarations above; the assignment order differs from the declaration order,
                /// which has no effect because each flag is independent. Example: new
                /// EnregistrerDetail().ValidationCoutGeler is true while Nouveau is false.
                /// </summary>
                public EnregistrerDetail()
                {
                    this.ValidationCrediterProduit = true;
                    this.ValidationTransactionAJour = true;
                    this.ValidationEscomptePositive = true;
                    this.ValidationUMObligatoire = true;
                    this.ValidationFournisseurObligatoire = true;
                    this.ValidationPrixAuthoriser = true;
                    this.ValidationPeriodeInexistante = true;
                    this.ValidationQuantiteAZero = true;
                    this.ValidationCategorieSansGL = true;
                    this.ValidationPrixInferieurForfaitaire = true;
                    this.ValidationTauxChangeManquant = true;
                    this.ValidationEnsembleQuantiteAZero = true;
                    this.ValidationAutoriserCrediterFactureDirecte = true;
                    this.ValidationEnsembleVide = true;
                    this.ValidationMontantInstallationComptabiliser = true;
                    this.ValidationMontantOctroyerPOFournisseur = true;
                    this.ValidationCoutGeler = true;
                    this.ValidationQuantiteInferieureAExpedier = true;
                    this.ValidationQuantiteNegative = true;
                    this.ValidationModifierQuantiteApresFactureDirecte = true;
                    this.ValidationModifierQuantiteApresCommande = true;
                    this.ValidationQuantiteAAjouterDansEnsemble = true;
                }

                /// <summary>
                /// Backing field for GetVenteEnLigne; it belongs to one EnregistrerDetail instance,
                /// not to Facturation.
                /// </summary>
                private VenteEnLigne venteEnLigne;
                /// <summary>
                /// The VenteEnLigne sub-object is built on first read and reused, so it lives as
                /// long as this EnregistrerDetail, which itself lives as long as its Facturation.
                /// </summary>
                public VenteEnLigne GetVenteEnLigne
                {
                    get
                    {
                        if (venteEnLigne == null)
                        {
                            venteEnLigne = new VenteEnLigne();
                        }

                        return venteEnLigne;
                    }
                }

                /// <summary>
                /// Sub-payload with product, a Stock and a separate DernierStock, a currency, and
                /// three Shopify identifiers.
                /// </summary>
                public class VenteEnLigne
                {
                    public Interfaces.Entites.Produit Produit { get; set; }
                    public Interfaces.Entites.Stock Stock { get; set; }
                    public Interfaces.Entites.Stock DernierStock { get; set; }
                    public Interfaces.Comptabilite.Devise Devise { get; set; }

                    /// <summary>
                    /// The Shopify identifiers are 64-bit longs defaulting to 0, so 0 is
                    /// indistinguishable from not set.
                    /// </summary>
                    public long ShopifyVariantID { get; set; }
                    public long ShopifyProductID { get; set; }
                    public long ShopifyDetailTransactionID { get; set; }

                }

            }

            /// <summary>
            /// Same members as CoutValidating except MontantOctroyerPOFournisseur; a separate type,
            /// so filling one does not fill the other.
            /// </summary>
            public class EscompteValidating
            {
                public Interfaces.Entites.Produit Produit { get; set; }
                public Interfaces.Entites.Stock Stock { get; set; }
                public Interfaces.Entites.Categorie Categorie { get; set; }

                public decimal MontantInstallationComptabiliser { get; set; }
                public Boolean IsCoutGeler { get; set; }
                public decimal[] TotauxParIdLigneTransaction { get; set; }
            }

            /// <summary>
            /// A single supplier reference from Interfaces.Comptabilite.
            /// </summary>
            public class FournisseurValidating
            {
                public Interfaces.Comptabilite.Fournisseur Fournisseur { get; set; }
            }

            /// <summary>
            /// Product and stock only; unlike most siblings it has no category.
            /// </summary>
            public class MnuModifierApresAvoirCommanderClick
            {
                public Interfaces.Entites.Produit Produit { get; set; }
                public Interfaces.Entites.Stock Stock { get; set; }
            }

            /// <summary>
            /// Product, stock, category and ensemble entities, the entity parameters, two ensemble
            /// detail lists and an adjustment product, plus the same amount, Boolean and array trio
            /// as CoutValidating.
            /// </summary>
            public class PrixValidating
            {
                public Interfaces.Entites.Produit Produit { get; set; }
                public Interfaces.Entites.Stock Stock { get; set; }
                public Interfaces.Entites.Categorie Categorie { get; set; }
                public Interfaces.Entites.EnsembleProduit Ensemble { get; set; }

                public Interfaces.Entites.Parametre Param { get; set; }
                /// <summary>
                /// DetailsEnsembleProduit holds EnsembleProduit.Detail and
                /// DetailsTransactionEnsembleProduit holds Transaction.Detail: the same word Detail
                /// names two different classes.
                /// </summary>
                public List<Interfaces.Entites.EnsembleProduit.Detail> DetailsEnsembleProduit { get; set; }
                public List<Interfaces.Entites.Transaction.Detail> DetailsTransactionEnsembleProduit { get; set; }
                /// <summary>
                /// The adjustment product is a full entity, but its stock is only the int
                /// IdStockAjustementEnsemble, which defaults to 0; QteValidating holds a full
                /// StockAjustementEnsemble entity instead.
                /// </summary>
                public Interfaces.Entites.Produit ProduitAjustementEnsemble { get; set; }

                public int IdStockAjustementEnsemble { get; set; }

                public decimal MontantInstallationComptabiliser { get; set; }
                public Boolean IsCoutGeler { get; set; }
                public decimal[] TotauxParIdLigneTransaction { get; set; }
            }

            /// <summary>
            /// Product, stock and ensemble entities, the POS parameters, the product's category,
            /// ensemble details and three Boolean flags.
            /// </summary>
            public class ProduitValidating
            {
                public Interfaces.Entites.Produit Produit { get; set; }
                public Interfaces.Entites.Stock Stock { get; set; }
                public Interfaces.Entites.EnsembleProduit EnsembleProduit { get; set; }

                /// <summary>
                /// Parametre.POS is a nested type of the entity Parametre, not of
                /// Response.Parametre.
                /// </summary>
                public Interfaces.Entites.Parametre.POS ParametrePOS { get; set; }
                public Interfaces.Entites.Categorie CategorieDuProduit { get; set; }

                public List<Interfaces.Entites.EnsembleProduit.Detail> EnsembleDetails { get; set; }
                /// <summary>
                /// Three independent Boolean flags, all false by default; the class does not link
                /// EstEntierementNonTaxable and EstEntierementTaxable to each other.
                /// </summary>
                public Boolean EstEntierementNonTaxable { get; set; }
                public Boolean EstEntierementTaxable { get; set; }
                public Boolean EstDetailler { get; set; }
            }

            /// <summary>
            /// Quantity payload: the usual entities, an adjustment product and stock, the active
            /// branches, three inventory structs, amounts, an array and two counters.
            /// </summary>
            public class QteValidating
            {
                public Interfaces.Entites.Produit Produit { get; set; }
                public Interfaces.Entites.Stock Stock { get; set; }
                public Interfaces.Entites.Categorie Categorie { get; set; }
                public Interfaces.Entites.EnsembleProduit Ensemble { get; set; }

                public Interfaces.Entites.Parametre Param { get; set; }
                public Interfaces.Entites.Produit ProduitAjustementEnsemble { get; set; }
                public Interfaces.Entites.Stock StockAjustementEnsemble { get; set; }

                /// <summary>
                /// List of active Succursale entities, null until assigned.
                /// </summary>
                public List<Interfaces.Entites.Succursale> SuccursalesActive { get; set; }
                /// <summary>
                /// Three separate StructInventaire properties; the class gives them no
                /// relationship, so each must be filled on its own.
                /// </summary>
                public Interfaces.Entites.Structs.StructInventaire InventaireParStock { get; set; }
                public Interfaces.Entites.Structs.StructInventaire InventaireParStockEtSucc { get; set; }
                public Interfaces.Entites.Structs.StructInventaire InventaireParStockEtSuccExclureReserveEnCommande { get; set; }

                public decimal MontantInstallationComptabiliser { get; set; }
                public decimal MontantOctroyerPOFournisseur { get; set; }
                public Boolean IsCoutGeler { get; set; }
                public decimal[] TotauxParIdLigneTransaction { get; set; }

                /// <summary>
                /// QteEnCommande is a decimal and CueilletteEtLocStckCount an int; both default to
                /// zero.
                /// </summary>
                public decimal QteEnCommande { get; set; }
                public int CueilletteEtLocStckCount { get; set; }
            }

            /// <summary>
            /// Two separate Usager references and a list of Equipe members, the list null until
            /// set.
            /// </summary>
            public class VendeurValidating
            {
                public Interfaces.Entites.Usager Vendeur { get; set; }
                public Interfaces.Entites.Usager VendeurOriginal { get; set; }

                public List<Interfaces.Entites.Equipe> MembresEquipe { get; set; }
            }

            /// <summary>
            /// Product, stock, measure, supplier and category entities for a product search.
            /// </summary>
            public class RechercherProduitClick
            {
                public Interfaces.Entites.Produit Produit { get; set; }
                public Interfaces.Entites.Stock Stock { get; set; }
                public Interfaces.Entites.Mesure Mesure { get; set; }
                public Interfaces.Comptabilite.Fournisseur Fournisseur { get; set; }
                public Interfaces.Entites.Categorie Categorie { get; set; }
            }

            /// <summary>
            /// One inventory struct and one measure held in UM.
            /// </summary>
            public class ReserverLaDifferenceClickValidation
            {
                public Interfaces.Entites.Structs.StructInventaire InventaireParProduit { get; set; }
                public Interfaces.Entites.Mesure UM { get; set; }
            }

            /// <summary>
            /// Nine bool flags that, unlike EnregistrerDetail's, start false because there is no
            /// constructor, so a new instance reads false on every flag.
            /// </summary>
            public class SupprimerDetail
            {
                public bool MontantInstallationPayer { get; set; }
                public bool DetailFlaggerDansPayable { get; set; }
                public bool PrixInferieurAFacturerForfaitaire { get; set; }
                public bool LigneEnTraitement { get; set; }
                public bool FaitPartieDuneCommande { get; set; }
                public bool LigneRetourIntrouvable { get; set; }
                public bool ImpossibleAnnulerRetour { get; set; }
                public bool ContientRetourMarchandise { get; set; }
                public bool TransfererEnFacture { get; set; }
                /// <summary>
                /// DescriptionProduitValidation is null until set and MontantInferieureAForfaitaire
                /// is 0m.
                /// </summary>
                public string DescriptionProduitValidation { get; set; }

                public decimal MontantInferieureAForfaitaire { get; set; }
            }

            /// <summary>
            /// Client, seller, redirection user, project, invoice and registration, five lists,
            /// three flags and a division string.
            /// </summary>
            public class AfficherTransaction
            {
                public Interfaces.Comptabilite.Client Client { get; set; }
                public Interfaces.Entites.Usager Vendeur { get; set; }
                public Interfaces.Entites.Usager UsagerDesRedirections { get; set; }
                public Interfaces.Entites.ProjetContracteur Projet { get; set; }
                public Interfaces.Entites.Transaction.Facture Facture { get; set; }
                public Interfaces.Comptabilite.Client.InscriptionClient InscriptionClient { get; set; }

                /// <summary>
                /// Five lists, each null until assigned.
                /// </summary>
                public List<Interfaces.Entites.Transaction.Facture> Factures { get; set; }
                public List<Interfaces.Entites.Transaction.Paiement> PaiementsParTransac { get; set; }
                public List<Interfaces.Entites.Transaction.Extra> TransactionsExtra { get; set; }
                public List<Interfaces.Entites.Transaction.VmAppelService> AppelsService { get; set; }
                public List<Interfaces.Entites.Note_PJ> NotesPJs { get; set; }
                public bool ValidationDivisionNonAutoriser { get; set; }
                public bool EstTransfererAuGrandLivre { get; set; }
                public bool OutilConceptionEstGenerer { get; set; }
                public string DivisionDeLaTransaction { get; set; }

                /// <summary>
                /// Sets only ValidationDivisionNonAutoriser to true; EstTransfererAuGrandLivre and
                /// OutilConceptionEstGenerer keep their default false.
                /// </summary>
                public AfficherTransaction()
                {
                    this.ValidationDivisionNonAutoriser = true;
                }
            }

            /// <summary>
            /// A StructTotaux value and the decimal Paye, which defaults to 0m.
            /// </summary>
            public class CalculerTotal
            {
                public Interfaces.Entites.Structs.StructTotaux Totaux { get; set; }
                public decimal Paye { get; set; }
            }

            /// <summary>
            /// Entities plus price-agreement lists, locations, branches and priorities;
            /// InventaireParStockEtSucc here is a Dictionary keyed by int, unlike the single struct
            /// of that name in QteValidating and ValiderProduit.
            /// </summary>
            public class ChargerTabInventaire
            {
                public Interfaces.Entites.Produit Produit { get; set; }
                public Interfaces.Entites.Stock Stock { get; set; }
                public Interfaces.Entites.Stock DernierStock { get; set; }
                public Interfaces.Entites.Mesure UM { get; set; }
                public Interfaces.Entites.Categorie Categorie { get; set; }
                public Interfaces.Comptabilite.Client Client { get; set; }
                public List<Interfaces.Entites.EntentePrixClient.Client> EntentesParProduit { get; set; }
                public List<Interfaces.Entites.EntentePrixClient.Categorie> EntentesParCategorie { get; set; }
                public List<Interfaces.Entites.LocalisationStock> LocalisationsStock { get; set; }
                public List<Interfaces.Entites.Succursale> SuccursalesActive { get; set; }
                public List<Interfaces.Entites.Transaction.Priorite> Priorites { get; set; }
                public Interfaces.Entites.Structs.StructInventaire InventaireParStock { get; set; }
                public Dictionary<int, Interfaces.Entites.Structs.StructInventaire> InventaireParStockEtSucc { get; set; }
            }

            /// <summary>
            /// A single Stock reference.
            /// </summary>
            public class DernierStockPourProduit
            {
                public Interfaces.Entites.Stock Stock { get; set; }
            }

            /// <summary>
            /// Transaction, parameters with their company and online sub-types, an accounting
            /// period, a payment mode and a payments list.
            /// </summary>
            public class EnregistrerTransaction
            {
                public Interfaces.Entites.Transaction Transaction { get; set; }
                public Interfaces.Entites.Parametre Parametre { get; set; }
                public Interfaces.Entites.Parametre.Compagnie ParametreCompagnie { get; set; }
                public Interfaces.Entites.Parametre.EnLigne ParametreEnLigne { get; set; }
                public Interfaces.Comptabilite.Exercice.Periode Periode { get; set; }
                public Interfaces.Comptabilite.Recevable.ModePaiement ModePmtRecevable { get; set; }

                public List<Interfaces.Entites.Transaction.Paiement> Paiements { get; set; }
                /// <summary>
                /// A bool defaulting to false.
                /// </summary>
                public bool EstTransfererAuGrandLivre { get; set; }
            }

            /// <summary>
            /// A single bool Result, so an unset payload reads false.
            /// </summary>
            public class EstUneInstallationDetailler
            {
                public bool Result { get; set; }
            }

            /// <summary>
            /// Province, banner type and banner parameters, a billed-to client, two lists, seller,
            /// note text, shipping address, transport agreement and carrier.
            /// </summary>
            public class InfoClient
            {
                public Interfaces.Comptabilite.Province Province { get; set; }
                public Interfaces.Entites.TypeEntite Banniere { get; set; }
                public Interfaces.Entites.Parametre.Banniere BanniereParam { get; set; }
                public Interfaces.Comptabilite.Client FactureA { get; set; }
                public List<Interfaces.Comptabilite.Client.Telephone> Telephones { get; set; }
                public List<Interfaces.Comptabilite.Client.Exemption> Exemptions { get; set; }
                public Interfaces.Entites.Usager Vendeur { get; set; }

                /// <summary>
                /// Plain string, null until assigned.
                /// </summary>
                public string NoteALaFacturation { get; set; }

                public Interfaces.Comptabilite.Client.AdresseExpedition AdresseExpedition { get; set; }
                public Interfaces.Comptabilite.Client.EntenteTransport EntenteTransport { get; set; }
                /// <summary>
                /// The carrier is typed as an accounting Fournisseur, the same type
                /// FournisseurValidating carries.
                /// </summary>
                public Interfaces.Comptabilite.Fournisseur Transporteur { get; set; }
            }

            /// <summary>
            /// Same lists as OpenExistingTransaction, except that it carries a Client and
            /// per-client divisions instead of a Transaction.
            /// </summary>
            public class OpenEmptyTransaction
            {
                public List<Interfaces.Comptabilite.TermePaiement> TermesPaiement { get; set; }
                public List<Interfaces.Comptabilite.Taxe.Groupe> GroupesDeTaxe { get; set; }
                public List<Interfaces.Comptabilite.Recevable> Recevables { get; set; }
                public Interfaces.Entites.Parametre Parametre { get; set; }
                public List<Interfaces.Entites.Division> Divisions { get; set; }
                public List<Interfaces.Entites.Usager.Division> DivisionsParUsager { get; set; }
                public List<Interfaces.Comptabilite.Client.Division> DivisionsParClient { get; set; }
                public Interfaces.Comptabilite.Client Client { get; set; }
            }

            /// <summary>
            /// Mirror of OpenEmptyTransaction with a Transaction in place of Client and
            /// DivisionsParClient.
            /// </summary>
            public class OpenExistingTransaction
            {
                public Interfaces.Entites.Transaction Transaction { get; set; }
                public List<Interfaces.Comptabilite.TermePaiement> TermesPaiement { get; set; }
                public List<Interfaces.Comptabilite.Taxe.Groupe> GroupesDeTaxe { get; set; }
                public List<Interfaces.Comptabilite.Recevable> Recevables { get; set; }
                public Interfaces.Entites.Parametre Parametre { get; set; }
                public List<Interfaces.Entites.Division> Divisions { get; set; }
                public List<Interfaces.Entites.Usager.Division> DivisionsParUsager { get; set; }
            }

            /// <summary>
            /// A list of TypeEntite, null until assigned.
            /// </summary>
            public class RechercherPieces
            {
                public List<Interfaces.Entites.TypeEntite> Pieces { get; set; }
            }

            /// <summary>
            /// A single Transaction reference.
            /// </summary>
            public class ReferenceValidating
            {
                public Interfaces.Entites.Transaction Transaction { get; set; }
            }

            /// <summary>
            /// Details and LignesEnsembleDetail are both Transaction.Detail lists;
            /// DetailsInventaireCamion uses the different InventaireCamion.Detail type.
            /// </summary>
            public class RemplirTblDetail
            {
                public Interfaces.Entites.Parametre Param { get; set; }
                public List<Interfaces.Entites.Transaction.Detail> Details { get; set; }
                public List<Interfaces.Entites.Transaction.Detail> LignesEnsembleDetail { get; set; }
                public List<Interfaces.Entites.Transaction.InventaireCamion.Detail> DetailsInventaireCamion { get; set; }
            }

            /// <summary>
            /// Five lists plus one Note in ProchainSuivi; four lists share the Client.Note element
            /// type and one holds Client.Activite.
            /// </summary>
            public class RemplirTblNoteMessage
            {
                public List<Interfaces.Comptabilite.Client.Activite> LstActivitesBleu { get; set; }
                public List<Interfaces.Comptabilite.Client.Note> LstNotesSignatures { get; set; }
                public List<Interfaces.Comptabilite.Client.Note> LstNoteCategories { get; set; }
                public List<Interfaces.Comptabilite.Client.Note> LstNotesGenerales { get; set; }
                public List<Interfaces.Comptabilite.Client.Note> LstSuiviUsager { get; set; }
                public Interfaces.Comptabilite.Client.Note ProchainSuivi { get; set; }
            }

            /// <summary>
            /// A payments list, null until assigned.
            /// </summary>
            public class RemplirTblPaiement
            {
                public List<Interfaces.Entites.Transaction.Paiement> Paiements { get; set; }
            }

            /// <summary>
            /// Stock and category, branch and warehouse lists, a single inventory struct, a
            /// per-branch dictionary keyed by int, and a decimal quantity defaulting to 0m.
            /// </summary>
            public class ReserverAutreSuccursale
            {
                public Interfaces.Entites.Stock Stock { get; set; }
                public Interfaces.Entites.Categorie Categorie { get; set; }

                public List<Interfaces.Entites.Succursale> SuccursalesActive { get; set; }
                public List<Interfaces.Entites.Succursale.EntrepotDesservi> EntrepotsDesservi { get; set; }
                public Interfaces.Entites.Structs.StructInventaire InventaireParStockEtSucc { get; set; }
                public Dictionary<int, Interfaces.Entites.Structs.StructInventaire> InventairesParSucc { get; set; }
                public decimal QuantiteDispoEntrepotDesservi { get; set; }
            }

            /// <summary>
            /// Client, two users, sale types, parameters and a Boolean defaulting to false.
            /// </summary>
            public class ValidationEnregistrerTransaction
            {
                public Interfaces.Comptabilite.Client Client { get; set; }
                public Interfaces.Entites.Usager Vendeur { get; set; }
                public Interfaces.Entites.Usager UsagerRedirection { get; set; }

                public List<Interfaces.Entites.TypeEntite> TypesDeVente { get; set; }

                public Interfaces.Entites.Parametre Parametre { get; set; }

                public Boolean IsEntirelyPrepared { get; set; }
            }

            /// <summary>
            /// The widest product payload: category, parameters, two separate Stock references,
            /// client, supplier, price agreements, product info, three inventory structs and
            /// priorities.
            /// </summary>
            public class ValiderProduit
            {
                public Interfaces.Entites.Categorie Categorie { get; set; }
                public Interfaces.Entites.Parametre Param { get; set; }
                public Interfaces.Entites.Stock DernierStock { get; set; }
                public Interfaces.Entites.Stock StockOriginal { get; set; }
                public Interfaces.Comptabilite.Client Client { get; set; }
                public Interfaces.Comptabilite.Fournisseur Fournisseur { get; set; }

                public List<Interfaces.Entites.EntentePrixClient.Client> EntentesParProduit { get; set; }
                public List<Interfaces.Entites.EntentePrixClient.Categorie> EntentesParCategorie { get; set; }
                public Interfaces.Entites.Structs.StructInfoProduit InfoProduit { get; set; }

                public Interfaces.Entites.Structs.StructInventaire InventaireParProduit { get; set; }
                public Interfaces.Entites.Structs.StructInventaire InventaireParStock { get; set; }
                public Interfaces.Entites.Structs.StructInventaire InventaireParStockEtSucc { get; set; }

                public List<Interfaces.Entites.Transaction.Priorite> PrioritesParStock { get; set; }

                /// <summary>
                /// AfficherSelection and EstDetailler default to false and IdSuccursaleSelectionner
                /// to 0.
                /// </summary>
                public bool AfficherSelection { get; set; }
                public bool EstDetailler { get; set; }
                public int IdSuccursaleSelectionner { get; set; }
            }

            /// <summary>
            /// Ensemble id, client, parameters and a list of per-component entries.
            /// </summary>
            public class ValiderProduitEnsemble
            {
                public int IdEnsemble { get; set; }
                public Interfaces.Comptabilite.Client Client { get; set; }
                public Interfaces.Entites.Parametre Param { get; set; }
                /// <summary>
                /// The bare name Detail binds to the nested class declared just below, not to
                /// Transaction.Detail or EnsembleProduit.Detail.
                /// </summary>
                public List<Detail> Details { get; set; }

                /// <summary>
                /// One entry per component: its entities, two inventory structs, product info,
                /// price agreements, a selection flag and a selected branch id.
                /// </summary>
                public class Detail
                {
                    public Interfaces.Entites.Produit Produit { get; set; }
                    public Interfaces.Entites.Stock Stock { get; set; }
                    public Interfaces.Entites.Categorie Categorie { get; set; }

                    public Interfaces.Entites.Structs.StructInventaire InventaireParProduit { get; set; }
                    public Interfaces.Entites.Structs.StructInventaire InventaireParProduitEtSucc { get; set; }
                    public Interfaces.Entites.Structs.StructInfoProduit InfoProduit { get; set; }
                    public List<Interfaces.Entites.EntentePrixClient.Client> EntentesParProduit { get; set; }
                    public List<Interfaces.Entites.EntentePrixClient.Categorie> EntentesParCategorie { get; set; }
                    public bool AfficherSelection { get; set; }
                    public int IdSuccursaleSelectionner { get; set; }
                }
            }

            /// <summary>
            /// A measure, active branches, a dictionary from an int key to lists of inventory
            /// structs, and a flat list of the same struct type.
            /// </summary>
            public class SelectionnerStockSuccursaleDisponibleChargement
            {
                public Interfaces.Entites.Mesure UM { get; set; }
                public List<Interfaces.Entites.Succursale> Succursales_active { get; set; }
                public Dictionary<int, List<Interfaces.Entites.Structs.StructInventaire>> StocksDisponibleParSucc { get; set; }
                public List<Interfaces.Entites.Structs.StructInventaire> StocksDisponible { get; set; }
            }

            /// <summary>
            /// The selected Stock.
            /// </summary>
            public class SelectionnerStockSuccursaleDisponibleSelectionner
            {
                public Interfaces.Entites.Stock StockSelectionner { get; set; }
            }

            /// <summary>
            /// Product, category and stock entities plus a Localisation list, null until assigned.
            /// </summary>
            public class DgvEnsembleProduitCellContentClick
            {
                public Interfaces.Entites.Produit Produit { get; set; }
                public Interfaces.Entites.Categorie Categorie { get; set; }
                public Interfaces.Entites.Stock Stock { get; set; }

                public List<Interfaces.Entites.Localisation> Localisations { get; set; }
            }

            /// <summary>
            /// Product, category and stock plus one inventory struct.
            /// </summary>
            public class VerifierPourReserveIgnorer
            {
                public Interfaces.Entites.Produit Produit { get; set; }
                public Interfaces.Entites.Categorie Categorie { get; set; }
                public Interfaces.Entites.Stock Stock { get; set; }
                public Interfaces.Entites.Structs.StructInventaire InventaireParStockSucc { get; set; }
            }

            /// <summary>
            /// Product, category and stock plus an int count defaulting to 0.
            /// </summary>
            public class VerifierPourSelectionLoc
            {
                public Interfaces.Entites.Produit Produit { get; set; }
                public Interfaces.Entites.Categorie Categorie { get; set; }
                public Interfaces.Entites.Stock Stock { get; set; }

                public int CountCueilletteEtLocStock { get; set; }
            }

            /// <summary>
            /// Product, category and stock, a transaction line, one inventory struct and a list of
            /// Transaction.Detail.Statut values.
            /// </summary>
            public class VerifierPourQuantiteInsuffisante
            {
                public Interfaces.Entites.Produit Produit { get; set; }
                public Interfaces.Entites.Categorie Categorie { get; set; }
                public Interfaces.Entites.Stock Stock { get; set; }
                public Interfaces.Entites.Transaction.Detail DetailTransaction { get; set; }
                public Interfaces.Entites.Structs.StructInventaire InventaireParStockEtSucc { get; set; }
                public List<Interfaces.Entites.Transaction.Detail.Statut> Status { get; set; }
            }

            #endregion Class
        }
    }
}
