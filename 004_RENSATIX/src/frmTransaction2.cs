/*
 * Builds part of a ribbon form, defined across several partial class files, whose fields hold the
 * transaction being edited and the designer controls that display it. The constructor runs in a
 * fixed order: create the controls, override some of their sizes and positions, set the demarrage
 * flag, then load the translations and the data. The fields here have no initializers except a few
 * flags and the components container, so each one holds its type's default until other code of the
 * class assigns it. Every method of the partial class reads and writes the same fields, so the
 * form's state lives here.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.Drawing.Text;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using WELMEVEX;
using ControlesRensatix;
using DevExpress.Data.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.StyleFormatConditions;
using DevExpress.XtraTab;
using Google.Apis.Storage.v1.Data;
using Microsoft.VisualBasic;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CatalalogueProduitFournisseur;
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using RENSATIX.Ensemble_produits;
using RENSATIX.Entites;
using RENSATIX.Flickering;
using RENSATIX.Services;
using Syncfusion.Windows.Forms.Tools;
using static RENSATIX.CatalalogueProduitFournisseur.CatalogueProduit;
using static RENSATIX.Comptabilite.Client;
using static RENSATIX.Entites.CommandePoseur;
using static RENSATIX.Entites.Transaction;
using static RENSATIX.Entites.Transaction.Detail;
using static RENSATIX.Entites.Transaction.Extra;
using Image = System.Drawing.Image;
using MsgBox = DevExpress.XtraEditors.XtraMessageBox;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using Transaction = RENSATIX.Entites.Transaction;
using Detail = RENSATIX.Entites.Transaction.Detail;
using EnsembleProduit = RENSATIX.Ensemble_produits.EnsembleProduit;
using Paiement = RENSATIX.Entites.Transaction.Paiement;

namespace RENSATIX
{
    /// <summary>
	/// Nom de la classe : frmTransaction2
	/// Description : Formulaire qui correspond à toutes les actions possibles en transactions
	/// Date : 2020-02-11 
	/// </summary>
    public partial class frmTransaction2 : QRibbonForm
    {
        #region ATTRIBUTS
        #region Transactions

        /// <summary>
        /// There is no initializer, so this holds its type's default until the loading code assigns
        /// it. Any code that runs before the load must allow for that default.
        /// </summary>
        Transaction transactionEnCours;
        /// <summary>
        /// This holds its type's default when the form is built. The constructor never sets it
        /// directly.
        /// </summary>
        Detail detailEnCours;
        /// <summary>
        /// This is not set from the constructor's typeTransac argument. That argument goes to
        /// Chargement instead, so the field keeps its default until code of the class assigns it.
        /// </summary>
        TypeDeTransaction typeEnCours;


        /// <summary>
        /// Both display flags start false because bool fields default to false. Nothing in the
        /// constructor changes them.
        /// </summary>
        bool AfficherTransactionEnCours;
        /// <summary>
        /// This starts false, like the flag above.
        /// </summary>
        bool AfficherTblDetailEnCours;

        /// <summary>
        /// This starts false for each new form instance. Only later code of the class can turn it
        /// on.
        /// </summary>
        bool isModify;
        /// <summary>
        /// This is false until the constructor sets it to true, just before ChargerTraduction and
        /// Chargement run. Those two calls therefore always see it true.
        /// </summary>
        bool demarrage;
        //Si le champ Mesuré, Commandé, Livré ou Facturé peuvent être modifier, cette variablen indique au code de 
        //l'événement cellule_valeurchange d'ignorer les événements
        bool reserveIgnore;
        /// <summary>
        /// Sert uniquement au modal de reservation dans la méthode "DgvInventaire_EditingControlShowing()"
        /// </summary>
        bool creditAutorise;

        //Variable qui détermine si mode retour marchandise.
        bool modeRetour;
        /// <summary>
        /// This starts false for each new form, so the permission it names is not ignored unless
        /// later code sets it.
        /// </summary>
        bool IgnorerPermissionChangementVendeur;
        //Si BV en mode travail, garde le identifiant de la transaction initiale pour ensuite remplir l'attribut TransactionLie
        int idTransacRetour;
        //Si la transaction est un bon de relevé de note construction, garde l'identifiant de la transaction de construction
        int idTransactionConstructeur;
        //Variable qui sert à réinitialiser la valeur dans MenuLigneRetirerToutGroupe.
        int autoriseParChangementVendeur;
        /// <summary>
        /// A string field with no initializer starts as null, not as an empty string. Code that
        /// compares or concatenates it must allow for null until it is assigned.
        /// </summary>
        string autorisePar;
        /// <summary>
        /// This list is null until created. Calling Add or Count on it before the loading code
        /// assigns it would throw a NullReferenceException.
        /// </summary>
        List<Detail> lstDetail;
        /// <summary>
        /// This list is null until assigned, like the other collection fields.
        /// </summary>
        List<Note_PJ> lstNotePj;
        /// <summary>
        /// Font objects hold GDI resources and implement IDisposable. None of the four fonts is
        /// created here, so each stays null until code of the class builds it.
        /// </summary>
        Font fontNoteDetail;
        Font fontNotePJ;
        /// <summary>
        /// This font is null until assigned, like the note fonts above.
        /// </summary>
        Font fontBold;
        Font fontBoldUnderLine;
        //Liste qui contient les succursales dans laquelle il y a des produits de réserve
        Dictionary<int, decimal> QteReserveParSucc;
        /// <summary>
        /// This list is null until assigned. The same holds for every List and Dictionary field of
        /// the form.
        /// </summary>
        List<Priorite> lstPriorite;
        /// <summary>
        /// This list is null until assigned.
        /// </summary>
        List<VmAppelService> lstAppelService;
        /// <summary>
        /// Its elements are typed as VM and are kept as declared.
        /// </summary>
        List<VM> lstTransacExtra;
        /// <summary>
        /// This list is null until assigned. It is a separate field from the payment grid control
        /// declared further down.
        /// </summary>
        List<Paiement> lstPaiements;
        /// <summary>
        /// This list is null until assigned.
        /// </summary>
        List<BonDeTravail> lstBonDeTravail;
        /// <summary>
        /// This list is null until assigned.
        /// </summary>
        List<InstallationDetaille> lstInstallationDetaille;
        /// <summary>
        /// The element type is the procedure type nested in Detail, reached through the Detail
        /// alias declared above.
        /// </summary>
        List<Detail.DetailProcedeFabrication> lstProcedes;
        /// <summary>
        /// The elements use the Selection type nested in frmSelectionnerLocalisation. The
        /// lstLocalisationSelectionne dictionary further down stores lists of the same type, keyed
        /// by an int.
        /// </summary>
        List<frmSelectionnerLocalisation.Selection> lstLocSelectionne;
        /// <summary>
        /// The elements use the Installations type nested in CommandePoseur, written out in full
        /// here even though a static using of CommandePoseur exists.
        /// </summary>
        List<CommandePoseur.Installations> lstCommandePoseur;
        /// <summary>
        /// This list and the next one share the element type Entites.Projet but are kept as two
        /// separate lists.
        /// </summary>
        List<Entites.Projet> lstProjetsMateriaux;
        /// <summary>
        /// This list is null until assigned, like lstProjetsMateriaux.
        /// </summary>
        List<Entites.Projet> lstProjetsInstallation;

        /// <summary>
        /// An array field starts null, and its length is fixed by whatever code allocates it.
        /// Indexing it before allocation throws a NullReferenceException, and indexing past its
        /// length throws IndexOutOfRangeException.
        /// </summary>
        bool[] isFilled;
                
        /// <summary>
        /// This array and the two after it are declared side by side with no initializer. Each is
        /// null until allocated, and each gets its own length when created.
        /// </summary>
        bool[] activiteAvenir;        
        /// <summary>
        /// This array is null until allocated.
        /// </summary>
        bool[] activitePasser;        
        /// <summary>
        /// This array is null until allocated.
        /// </summary>
        bool[] activitePresent;

        /// <summary>
        /// This list is null until assigned. currentCategory below is a plain int that starts at 0.
        /// </summary>
        List<Note> lstNoteCategories;
        /// <summary>
        /// This starts at 0, the int default, until code of the class changes it.
        /// </summary>
        int currentCategory;

        #region Modal ensemble
        /// <summary>
        /// The elements use the Detail type nested in EnsembleProduit, reached through the
        /// EnsembleProduit alias. It is a different type from the transaction Detail used by
        /// lstDetail.
        /// </summary>
        List<EnsembleProduit.Detail> lstEnsembleDetails;
        //List des transactions détails des différents ensembles de produit ouverts mais pas enregistrés
        List<Detail> lstLignesEnsembleDetail;
        //List des ID de transaction de transaction Parent Lié
        List<int> lstIdTransactionEnsembleOuvert;

        /// <summary>
        /// A decimal field starts at 0m. Amounts added to it keep exact decimal precision rather
        /// than binary floating point.
        /// </summary>
        decimal PrixTotalEnsemble;
        /// <summary>
        /// Being nullable, this starts as null rather than 0. Code can therefore tell "no value
        /// set" apart from an identifier of 0, and it must check HasValue before reading Value.
        /// </summary>
        int? idTransactionEnsembleMenuEnCours;
        /// <summary>
        /// This holds the transaction Detail type's default until assigned.
        /// </summary>
        Detail dtlCodeAjustementRetour;
        #endregion
        //Inventaire à effectuer
        List<InventaireCamion.Detail> lstInventaireCamionDtl;

        //Pdf à imprimer avec store et toile
        frmTransactionStoreToile.PDF? pdf_store;

        //Détermine si la livraison d'item à l'autre succursale sera prévu automatiquement ou non.
        //Permet à l'usager de ne rien faire pour la faire livrer.
        //Il n'est pas recommandé de s'en servir.
        //Un message s'affichera pour informer l'utilisateur de la situation
        bool IgnorerLivraisonAutomatique;
        //Permet à l'usager sélectionner une succursale différente de celle de son utilisateur 
        Dictionary<int, List<frmSelectionnerLocalisation.Selection>> lstLocalisationSelectionne;

        /// <summary>
        /// This holds its type's default until assigned. Nothing in the constructor sets it.
        /// </summary>
        Product produitFournisseur;

        /// <summary>
        /// The explicit false matches the bool default, so this flag and the next one start false
        /// on every new form.
        /// </summary>
        bool IgnorerAjustementBoite = false;
        /// <summary>
        /// This starts false for each form instance.
        /// </summary>
        bool QuestionAutreSuccursalePosee = false;
        //Le seul endroit où c'est modifié, c'est quand on coche la case pour permettre la prise de réservation dans une autre réserve
        bool PeutPrendreDansAutreSuccursale;

        //seulement utilisé pour la méthode ColorerAdresse
        string champAdresse;
        /// <summary>
        /// Like the other fonts, this is null until created elsewhere in the class.
        /// </summary>
        Font linkFont;


        /// <summary>
        /// The field has the same name as its type. Under C#'s rule for a member named like its
        /// type, the simple name CommandeEnLigne inside this class can stand for either the field
        /// or the type, depending on whether an instance or a static member is accessed.
        /// </summary>
        CommandeEnLigne CommandeEnLigne;
        #endregion

        #region Communication


        /// <summary>
        /// Contient l'identifiant du service s'il a été sélectionner dans le tableau du module Appel de service
        /// </summary>
        public int IdAppelService;

        /// <summary>
        /// Transaction qui pourrait être annulé par un brieillon d'un refus de modification de transaction
        /// </summary>
        public int IdTransactionInitiale;

        //Identifiant utilisé lors du refus de modification de transaction
        public int IdLigneTransactionSelectionne;
        //Identifiant utilisé lors du refus de modification de transaction
        public int IdLigneTransactionAChanger;

        #endregion
        #endregion

        #region CONTROLES

        /// <summary>
        /// The designer control fields below have no initializers, so every one is null until
        /// InitializeComponent runs. This is why the constructor calls it before touching any of
        /// them.
        /// </summary>
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBarHost qMenuPrincipal;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmFermer;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Qios.DevSuite.Components.QToolItem qitmImprimer;
        private Qios.DevSuite.Components.QToolItem qitmCourriel;
        private Qios.DevSuite.Components.QToolBar qToolBarSoumBV;
        private Qios.DevSuite.Components.QToolItem qitmSoumBV;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmOperationSpecial;
        private Qios.DevSuite.Components.QMenuItem qitmRetrograder;
        private Qios.DevSuite.Components.QMenuItem qitmRenverserFacture;
        private Qios.DevSuite.Components.QMenuItem qitmAnnulerTransaction;
        private Qios.DevSuite.Components.QToolItem qitmSuiviTransaction;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtReference;
        private System.Windows.Forms.Button btnRechercherTransaction;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbFacture;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// This text box is public, while the controls around it are private, so code outside the
        /// form can read or set the client field directly.
        /// </summary>
        public System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.Button btnRechercherClient;
        private System.Windows.Forms.Button btnCreerModifierClient;
        private System.Windows.Forms.Label lblNomClient;
        private System.Windows.Forms.Label lblNomVendeur;
        private System.Windows.Forms.Button btnRechercherVendeur;
        private System.Windows.Forms.TextBox txtVendeur;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblDate;
        /// <summary>
        /// The two date pickers use the ChoixDate type from ControlesRensatix, not a standard
        /// WinForms DateTimePicker.
        /// </summary>
        private ControlesRensatix.ChoixDate dtpDateTransac;
        private ControlesRensatix.ChoixDate dtpDateRequise;
        private System.Windows.Forms.Label label6;
        private Qios.DevSuite.Components.QToolBar qToolBar5;
        private Qios.DevSuite.Components.QToolItem qitmMesurer;
        private Qios.DevSuite.Components.QToolItem qitmCommander;
        private Qios.DevSuite.Components.QToolItem qitmLivrer;
        private Qios.DevSuite.Components.QToolItem qitmFacturer;
        private Qios.DevSuite.Components.QToolBar qToolBar4;
        private Qios.DevSuite.Components.QToolItem qitmHoraireTransaction;
        private Qios.DevSuite.Components.QToolBar qToolBar3;
        private Qios.DevSuite.Components.QToolItem qitmLigneVide;
        private Qios.DevSuite.Components.QToolItem qitmRafraichir;
        private System.Windows.Forms.ImageList imgListTabControl;
        /// <summary>
        /// The tab control is the custom CustomTabCtrl, while its pages are Syncfusion TabPageAdv
        /// instances.
        /// </summary>
        private RENSATIX.CustomCtrl.CustomTabCtrl tabControlAdv1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabEntete;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabClient;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabInventaire;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabActivite;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPaiement;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabAppelService;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabTransacAssociee;
        private System.Windows.Forms.TextBox txtExpedieA4;
        private System.Windows.Forms.TextBox txtExpedieA3;
        private System.Windows.Forms.TextBox txtExpedieA2;
        private System.Windows.Forms.TextBox txtExpedieA1;
        private System.Windows.Forms.TextBox txtExpediePar;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbTypeVente;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblTaxe2;
        private System.Windows.Forms.TextBox txtTotalAPayer;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtPaye;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtTaxe2;
        private System.Windows.Forms.TextBox txtTaxe1;
        private System.Windows.Forms.Label lblTaxe1;
        private System.Windows.Forms.TextBox txtSousTotal;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button btnRechercherProjet;
        private System.Windows.Forms.TextBox txtProjet;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtCommandeClient;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label17;
        private Qios.DevSuite.Components.QTextBox txtProduit;
        private System.Windows.Forms.Button btnRechercherProduit;
        private Qios.DevSuite.Components.QTextBox txtFournisseur;
        private System.Windows.Forms.Button btnEnregistrerLigneDetail;
        private System.Windows.Forms.Button btnReinitialiserLigneDetail;
        private System.Windows.Forms.Button btnSupprimerLigneDetail;
        private System.Windows.Forms.Button btnRechercherFourn;
        private Qios.DevSuite.Components.QTextBox txtPrix;
        private System.Windows.Forms.Label lblPrix;
        private Qios.DevSuite.Components.QTextBox txtCout;
        private System.Windows.Forms.Label lblCout;
        private Qios.DevSuite.Components.QTextBox txtQte;
        private System.Windows.Forms.Label lblChangerQteApresComm;
        /// <summary>
        /// The detail grid uses the custom CustomDataGridView type, as do the inventory, payment,
        /// service-call, associated-transaction, priority, category and note grids. The constructor
        /// turns on multi-row selection only for this grid.
        /// </summary>
        private RENSATIX.CustomCtrl.CustomDataGridView dgvDetail;
        private Qios.DevSuite.Components.QTextBox txtDescription;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label lblStock;
        private Qios.DevSuite.Components.QTextBox txtEscompte;
        private System.Windows.Forms.Label label24;
        private Qios.DevSuite.Components.QTextBox txtNote;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Button btnPieces;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.RichTextBox lblNoteClient;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label lblCredit;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.ComboBox lblModalitePaiement;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.ComboBox lblGroupeTaxe;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label lblTelephone;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label lblCourriel;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label lblCodePostal;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label lblProvince;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label lblVille;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label lblAdresse;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label lblPersRess;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label lblNomClient2;
        private System.Windows.Forms.Label label27;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvInventaire;
        private Qios.DevSuite.Components.QToolItem qitmProfitabilite;
        private Qios.DevSuite.Components.QToolItem qitmCommandePoseur;
        private Qios.DevSuite.Components.QToolItem qitmTransfert;
        private System.Windows.Forms.ImageList imgColumnHeader;
        private System.Windows.Forms.Label label46;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvPaiements;
        private System.Windows.Forms.Button btnEnregistrerPaiement;
        private System.Windows.Forms.ComboBox cmbModePaiement;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox txtMontantPaiement;
        private System.Windows.Forms.Label label49;
        private ControlesRensatix.ChoixDate dtpDatePaiement;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label lblTotalAPayerPaiement;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Button btnARemettre;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvAppelService;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvTransacAssoc;
        private System.Windows.Forms.Button btnRechercherTransacAssoc;
        private System.Windows.Forms.TextBox txtReferenceTransacAssoc;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Button btnFactureExtra;
        private System.Windows.Forms.Button btnBonDeVenteExtra;
        private System.Windows.Forms.ComboBox cmbSuccursale;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label lblTypeContenant;
        private System.Windows.Forms.Label lblNbreUnite;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label lblLotTeinture;
        private System.Windows.Forms.Label lblLot;
        private System.Windows.Forms.Label lblLargeur;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label lblLongueur;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.CheckBox chkAjusterMorceau;
        private System.Windows.Forms.CheckBox chkSeVendABoite;
        private System.Windows.Forms.Label lblPiedCarreTotal2;
        private System.Windows.Forms.Label lblPiedCarreTotal;
        private System.Windows.Forms.ComboBox cmbSuccursaleSelectionnee;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Button btnInfoProduit;
        private System.Windows.Forms.ListView lstExemptionTaxes;
        private System.Windows.Forms.ColumnHeader ColTaxeExemption;
        private System.Windows.Forms.ColumnHeader ColDescriptionExemption;
        private System.Windows.Forms.Label lblCompteOuvert;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox cmbUM;
        private System.Windows.Forms.ContextMenuStrip mnuCtxTblDetail;
        private System.Windows.Forms.ToolStripMenuItem mnuAjouterAuGroupe;
        private Qios.DevSuite.Components.QToolItem qitmAjouterAuGroupe;
        private Qios.DevSuite.Components.QToolItem qitmRetirerDuGroupe;
        private System.Windows.Forms.ToolStripMenuItem mnuRetirerDuGroupe;
        private System.Windows.Forms.Label lblPeriodePromotion;
        private System.Windows.Forms.Label lblPromotion;
        private System.Windows.Forms.Panel pnlInventaire;
        private System.Windows.Forms.Button btnAffPriorite;
        private System.Windows.Forms.Panel pnlPriorite;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvPriorite;
        private System.Windows.Forms.Button btnAffInventaire;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuRetourMarchandise;
        private System.Windows.Forms.ToolStripMenuItem mnuCrediterInstallation;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumeroAS;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateAS;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatutAS;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTypeAS;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescriptionAS;
        private Qios.DevSuite.Components.QMenuItem qitmAffLignesNonFact;
        private System.Windows.Forms.Button btnViderEcran;
        private System.Windows.Forms.TextBox txtTotalAPayerPaiement;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuSupprimerDtl;
        private Qios.DevSuite.Components.QMenuItem qitmCopierSoumission;
        private Qios.DevSuite.Components.QMenuItem qitmSoumissionMultiple;
        private System.Windows.Forms.Label lblPrixRegulier;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label lblRabaisClientEntente;
        private System.Windows.Forms.Label lblRabaisClient;
        private Qios.DevSuite.Components.QTextBox txtPieces;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mnuModifierPriorite;
        private System.Windows.Forms.ToolStripMenuItem mnuDiviserLigne;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.Button btnInstallationDetaille;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColOrdrePriorite;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDatePriorite;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColVendeurPriorite;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColReferencePriorite;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLignePriorite;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQtePriorite;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSituationPriorite;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSuccursalePriorite;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommandePriorite;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTransfertPriorite;
        private System.Windows.Forms.ToolStripMenuItem mnuReserveUlterieure;
        private System.Windows.Forms.TextBox txtNbrePorte;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblCodeProduit;
        private System.Windows.Forms.Label label26;
        private Qios.DevSuite.Components.QToolItem qitmImprimerRecu;
        private System.Windows.Forms.ComboBox cmbRecevable;
        private System.Windows.Forms.CheckBox chkMultipleDe;
        private System.Windows.Forms.Label lblExpediaA;
        private System.Windows.Forms.Label label56;
        private Qios.DevSuite.Components.QMenuItem qitmRemboursementPaypal;
        private System.Windows.Forms.Label lblRetenueClient;
        private System.Windows.Forms.Label label61;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabFacture;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.RichTextBox txtNoteFacture;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtRetenueFacture;
        private System.Windows.Forms.Button btnRechercherAppelService;
        private System.Windows.Forms.TextBox txtAppelService;
        private System.Windows.Forms.Label label102;
        private System.Windows.Forms.Label label18;
        private Qios.DevSuite.Components.QToolBar qToolBar7;
        private Qios.DevSuite.Components.QToolItem qToolGestionProjet;
        private Qios.DevSuite.Components.QToolItem qToolActiviteUp;
        /// <summary>
        /// This panel is of the custom flickering-related type. The constructor gives it a fixed
        /// Location of (900, 3) instead of an anchor.
        /// </summary>
        private RENSATIX.Flickering.CustomPanel customPanelTotal;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvCategories;
        private System.Windows.Forms.Label labSeparator;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvNotesShow;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabNote;
        private System.Windows.Forms.Label lblEnregistrePJ;
        private System.Windows.Forms.Button btnAjouterPieceJointe;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvNote;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTitre;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNote;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUsager;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimer;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.RichTextBox txtCorpsNote;
        private System.Windows.Forms.TextBox txtTitreNote;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Button btnEnregistrerNote;
        private Qios.DevSuite.Components.QMenuItem qitmGenererSoum;
        /// <summary>
        /// The divisions selector is a DevExpress CheckedComboBoxEdit, which allows several items
        /// to be checked at once, unlike the plain WinForms combo boxes used elsewhere on the form.
        /// </summary>
        private DevExpress.XtraEditors.CheckedComboBoxEdit cmbDivisions;
        private System.Windows.Forms.Label label62;
        private Qios.DevSuite.Components.QToolItem qToolNote;
        private Qios.DevSuite.Components.QToolItem qToolRDV;
        private Qios.DevSuite.Components.QToolItem qToolProchainSuivi;
        private RENSATIX.Flickering.CustomPanel customPanel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateUsager;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMessage;
        private System.Windows.Forms.DataGridViewImageColumn ColPieceJointe;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColFact;
        private System.Windows.Forms.DataGridViewImageColumn ColDelete;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateHeure;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateFin;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLieu;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColParticipants;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatutRV;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatutNoteText;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateNote;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColModif;
        private System.Windows.Forms.DataGridViewImageColumn ColStatutNote;
        private System.Windows.Forms.DataGridViewImageColumn ColModifie;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFacture;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDatePaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMontant;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColEscomptePaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColModePaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColVendeurPaiement;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimerPaiement;
        private Qios.DevSuite.Components.QToolItem qitmRappel;
        private System.Windows.Forms.Button btnSoumissionExtra;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColReferenceTA;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateTransacTA;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFactureTA;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateFactureTA;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColClientTA;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColVendeurTA;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTotalTA;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTypeTransacTA;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimerTA;
        private System.Windows.Forms.ToolStripMenuItem mnuAjouterDansEnsemble;
        private System.Windows.Forms.ToolStripMenuItem mnuDiminuerDansEnsemble;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.Button btnStoreToile;
        private Qios.DevSuite.Components.QButton btnEntenteDeTransport;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLocalisation;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColEnMain;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColReserve;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteComm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDisponible;
        private System.Windows.Forms.Label lblPrix3;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Label lblPrix2;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label lblPrix1;
        private System.Windows.Forms.Label label54;
        private Qios.DevSuite.Components.QToolItem qitmAvisera;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtAutorisationTelnoTor;
        private System.Windows.Forms.Label lblFactureA;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label lblBanniere;
        private System.Windows.Forms.Label label67;
        private Qios.DevSuite.Components.QMenuItem qitmPreparer;
        private Qios.DevSuite.Components.QMenuItem qitmLivraisonAuto;
        private System.Windows.Forms.ToolStripMenuItem mnuDemarreBonRetour;
        private System.Windows.Forms.ToolStripMenuItem mnuModifierApresAvoirCommander;
        private Qios.DevSuite.Components.QMenuItem qitmConfirmerCommande;
        private Qios.DevSuite.Components.QMenuItem qitmFloatingWindow;
        private RENSATIX.Flickering.CustomPanel pnlStatutCommande;
        private System.Windows.Forms.Label lblDateExpedition;
        private System.Windows.Forms.ComboBox cmbStatutCommande;
        private ControlesRensatix.ChoixDate dtpDateExpedition;
        private Qios.DevSuite.Components.QToolItem qitmCueilletteEntrepotAuto;
        private Qios.DevSuite.Components.QMenuItem qitmConsulterBonPreparation;
        private Qios.DevSuite.Components.QMenuItem qitmEnvoyerFactureShopify;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabNotifications;
        private System.Windows.Forms.Label lblNomUsagerRedirection;
        private System.Windows.Forms.Button btnUsagerRedirection;
        private System.Windows.Forms.TextBox txtUsagerRedirection;
        private System.Windows.Forms.Label lblUsagerRedirection;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.ComboBox cmbTerminalPaiement;
        private System.Windows.Forms.Label label41;
        private RENSATIX.Flickering.CustomPanel pnlPhotoPaiement;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnRechercheReferencement;
        private System.Windows.Forms.TextBox txtReferencement;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Button btnInfoReferent;
        private Qios.DevSuite.Components.QMenuItem qitmCommandePoseur2;
        private Qios.DevSuite.Components.QMenuItem qitmDemandeService;
        private System.Windows.Forms.Label lblAvantRetenue;
        private System.Windows.Forms.TextBox txtSTAvantRetenue;
        private Qios.DevSuite.Components.QMenuItem qitmSupprimerPriorite;
        private Qios.DevSuite.Components.QMenuItem qitmSupprimerLignesDetail;
        private System.Windows.Forms.Label lblPDSF;
        private System.Windows.Forms.Label label69;
        private Qios.DevSuite.Components.QMenuItem qitmStatistique;
        private Qios.DevSuite.Components.QToolItem qitmFabrication;
        private System.Windows.Forms.CheckBox chkPaiementMoto;
        private Qios.DevSuite.Components.QMenuItem qitmImportationTPL;
        private System.Windows.Forms.Button qitmOuvrirGeoLocTransaction;
        private RENSATIX.Flickering.CustomPanel customPanel2;
        private System.Windows.Forms.Label lblZoneTravailStatut;
        /// <summary>
        /// This column and the others declared after it in this block belong to the detail grid's
        /// column set. The check box columns hold boolean cell values, and the text box columns
        /// hold text.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColCommandeFS;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLigne;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteVendue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteExpedie;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteReserve;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUM;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPrixUnitaire;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColEscompte;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPrix;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTotal;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColMesurer;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColTransfert;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColCommander;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColFabrication;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColLivrer;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColFacturer;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatut;
        private Qios.DevSuite.Components.QMenuItem qitmImportationExcel;
        private Qios.DevSuite.Components.QMenuItem qitmRecalculerSurchargeAchat;
        /// <summary>
        /// This is explicitly set to null. It stays null unless InitializeComponent assigns a
        /// container to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion


        #region CONTRUCTEUR

        /// <summary>
        /// Constructeur principal du formulaire
        /// </summary>
        /// <param name="typeTransac">Type de la transaction à créer ou à modifier</param>
        /// <param name="idClient">Client associé à la transaction</param>
        /// <param name="idprojet">Projet associé à la transaction</param>
        public frmTransaction2(TypeDeTransaction typeTransac, int idClient, int idprojet = 0)
        {
            // This call must come first. Every control field is null until it runs, so each
            // statement after it that sets a Size, a Location or a property would otherwise throw
            // a NullReferenceException.
            InitializeComponent();

            //J'ai changé la taille des DGV dans design mode, mais il ne veut pas le garder
            dgvPaiements.Size = new Size(755, 169);
            // These fixed sizes are applied after InitializeComponent, so they replace whatever
            // sizes that call set. The service-call and associated-transaction grids both end up
            // 1136 pixels wide, and the priority panel ends up 1131 wide.
            dgvAppelService.Size = new Size(1136, 191);
            // This grid gets the same 1136-pixel width as the service-call grid but a shorter
            // height of 152.
            dgvTransacAssoc.Size = new Size(1136, 152);
            // This sets the size of the panel as a whole, not the priority grid inside it.
            pnlPriorite.Size = new Size(1131, 192);


            //MultiSelection de ligne de détail
            dgvDetail.MultiSelect = true;

            //Repositionnement du panel du totale car
            //la flickering empèche de le mettre en ancrage droit
            customPanelTotal.Location = new Point(900, 3);

            // Assigning a fresh, empty DataGridViewCellStyle discards any alternating-row style
            // set at design time. With an empty style, the odd rows inherit the grid's ordinary
            // row and default cell styles, so both grids draw every row the same way.
            dgvDetail.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            // This does the same reset for the inventory grid as for the detail grid above.
            dgvInventaire.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();

            // Like the other size overrides, this runs after InitializeComponent and replaces the
            // size set there.
            dgvNote.Size = new Size(685, 152);

            // A height of 1 pixel makes this label a thin horizontal strip 1132 pixels wide.
            // Changing the height would turn it back into a visible block.
            labSeparator.Size = new Size(1132, 1);
            // The note display grid is resized after InitializeComponent, like the other grids.
            dgvNotesShow.Size = new Size(1088, 160);


            // The flag is set only after all layout adjustments and right before the two loading
            // calls, so both of them run with it true.
            demarrage = true;

            // Translations load before Chargement, so the data load runs against controls whose
            // texts are already set.
            ChargerTraduction();
            // The three constructor arguments pass through unchanged. For example, new
            // frmTransaction2(type, 42) omits idprojet, so its default of 0 is used and this
            // becomes Chargement(type, 42, 0).
            Chargement(typeTransac, idClient, idprojet);
        }

        #endregion
    }
}
