using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Version = RENSATIX.Entites.Version;
using System.Net.NetworkInformation;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.CRM;
using RENSATIX.CustomCtrl;
using System.ServiceModel.Channels;
using StringBuilder = System.Text.StringBuilder;
using Syncfusion.Windows.Forms;
using System.Security.Principal;
using ClosedXML.Excel;
using Google.Apis.Storage.v1;
using Google.Cloud.Storage.V1;
using DevExpress.XtraEditors;
using Syncfusion.Shared;
using RENSATIX.Comptabilite;

namespace RENSATIX.Comptabilite
{
    public partial class frmClient : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Client currently shown in the form. Every list field below holds data for this one
        /// client, so they must be reloaded or cleared together whenever it changes.
        /// </summary>
        Client clientEnCours;
        Client.Activite ActiviteEnCours;
        List<Client.Activite> lstActivitesBleu;
        /// <summary>
        /// These arrays are declared without a size. They must be allocated before any index is
        /// used, or the first access throws a NullReferenceException.
        /// </summary>
        bool[] isFilled;
        bool[] activiteAvenir;
        bool[] activitePresent;
        bool[] activitePasser;
        List<Client.Telephone> lstTelephonesEnCours;
        List<Client.Exemption> lstExemptionsEnCours;
        List<Client.Note> lstNoteEnCours;
        List<Client.Note> lstNoteCategories;
        List<Client.Activite> lstRappelsEnCours;
        List<Client.Activite> lstActivitesEnCours;
        List<Client.Activite> lstActivitesTransac;
        List<Usager> lstUsagers;
        List<RENSATIX.Entites.Transaction.VmAppelService> lstAppelService;
        List<VmHistoriqueCourriel> lstHistoriqueCourriels;
        List<VmHistoriqueCourriel> lstHistoriqueCourrielsObtenus;
        VmHistoriqueCourriel htr;
        List< VmHistoriqueCourriel.PieceJointe> lstPjsGlobal;
        Client.Note noteEnCours;
        /// <summary>
        /// Starts false, so activity-related behaviour stays off until something turns it on.
        /// </summary>
        bool enableActivite = false;
        List<Client.Contact> lstContactsEnCours;
        Client.Contact contactEnCours;
        List<Client.AdresseExpedition> lstadressesExpeditionEnCours;
        Client.AdresseExpedition adresseExpeditionEnCours;
        /// <summary>
        /// Starts false on a fresh form. Code that asks about unsaved changes sees nothing pending
        /// until this flag is set.
        /// </summary>
        bool isModify = false;

        #region [Variables]
#if false // déjà déclaré dans frmClient.Enumerations.cs
        /// <summary>
        /// Choices for what the form does once a save has gone through. Keep the members in this
        /// order if any code stores or compares them by their underlying value, since reordering
        /// changes those numbers.
        /// </summary>
        public enum ActionApresEnregistrement
        {
            Fermer,
            ViderEcran,
            AfficherClient,
            AfficherPremier,
            AfficherSuivant,
            AfficherPrecedent,
            AfficherDernier,
        }
#endif

        /// <summary>
        /// Defaults to clearing the screen, so a save leaves the form empty unless something sets
        /// another action first.
        /// </summary>
        private ActionApresEnregistrement actionApresEnregistrement = ActionApresEnregistrement.aucun;

        Font bfont;
        Font fNote;
        Font notesGenerales;

        bool rappelClicked;

        int currentCategory;
        int currentStatut;
        int currentType;
        int currentIdType;
        bool completeClicked;
        bool nouvelactiviteClicked;
        bool changeStatut;
        int referenceTransaction;
        Font itemCheck;

        /// <summary>
        /// Starts true and is meant to tell the first selection apart from later ones. Clear it
        /// after the first one, or every selection is treated as the first.
        /// </summary>
        bool premiereSelection = true;

        /// <summary>
        /// Null means no activity date has been chosen. Readers must check HasValue before using
        /// Value, or an InvalidOperationException is thrown.
        /// </summary>
        DateTime? dateActivite = null;

        bool changerActivite;
        /// <summary>
        /// Starts at zero before any note status is picked.
        /// </summary>
        int statutNote = 0;

        bool rappelChanged;
        /// <summary>
        /// Starts false, so the list of users for a reminder counts as unchanged until it is
        /// edited.
        /// </summary>
        bool rappelUsagersChanged = false;
        /// <summary>
        /// Starts true, so the transactions tab is shown by default.
        /// </summary>
        bool afficherTabTransac = true;

        bool textChangedNumero = false;

        bool dateChangeOnpop;

        List<string> lstCaptionStatut;

        bool PJnoteEnCours;
        string stringPJ;
        /// <summary>
        /// Created once with the form and reused for its whole lifetime. Tables added to it stay
        /// there unless they are removed, so adding a table with a name already present throws.
        /// </summary>
        DataSet dataset = new DataSet();
        DataTable dtContacts;
        /// <summary>
        /// The default is descending order.
        /// </summary>
        bool ordreCroissant = false; //false = order descending / true = ordre ascending

        /// <summary>
        /// Indique dans quel module subtil le client est concerné
        /// </summary>
        Module moduleEnCours;

        List<RENSATIX.Entites.Transaction> lstTransactionsEnCours;
        bool crmActif = false;

        #endregion [Variables]

        #region [Membres]
        /// <summary>
        /// Public and starts as an empty string rather than null, so callers can read it without a
        /// null check before any order reference is set.
        /// </summary>
        public string referenceCommande = "";
        #endregion [Membres]

        /// <summary>
        /// Created empty when the form is built, so it can be enumerated before any contacts are
        /// loaded.
        /// </summary>
        List<Client.Contact> lstContacts = new List<Client.Contact>();
        bool regroupementactif;

        /// <summary>
        /// A nullable value. Null means no value has been chosen yet, so read it through HasValue
        /// or GetValueOrDefault.
        /// </summary>
        Constructeur? constructeurEnCours;

        #region [ Entente de produits ]

        List<Client.EntenteReferencement.EntenteProduit> lstEntenteProduits;
        List<Client.EntenteReferencement.EntenteCategorie> lstEntenteCategories;
        List<Client.EntenteTransport.VM> ententes;
        Client.EntenteTransport.VM ententeEnCours;

        /// <summary>
        /// These two flags start false. Each is meant to show that a save for its own grid,
        /// products or categories, is in progress. Keep them separate so that one save does not
        /// block the other.
        /// </summary>
        bool enregistrement_produit_encours = false;
        bool enregistrement_categorie_encours = false;

        /// <summary>
        /// Typed as object so that any value can serve as the marker for the product or category
        /// save in progress. Compare these by reference, not by content.
        /// </summary>
        object token_produit;
        object token_categorie;

        #endregion

        CommandeEnLigne commandeEnLigne;

        /// <summary>
        /// Public and starts empty. An empty string means no client number has been selected, so
        /// callers must test for emptiness, not for null.
        /// </summary>
        public string NumeroClientSelectionne = "";

        Color gray;

        #region [Controles]

        Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        Qios.DevSuite.Components.QToolBar qToolBar3;
        Qios.DevSuite.Components.QToolItem qitmPremier;
        Qios.DevSuite.Components.QToolItem qitmPrecedent;
        Qios.DevSuite.Components.QToolItem qitmSuivant;
        Qios.DevSuite.Components.QToolItem qitmDernier;
        Qios.DevSuite.Components.QToolBar qToolBar2;
        Qios.DevSuite.Components.QToolItem qitmSupprimer;
        Qios.DevSuite.Components.QToolItem qitmChangerCode;
        Qios.DevSuite.Components.QToolBar qToolBar1;
        Qios.DevSuite.Components.QToolItem qitmQuitter;
        Qios.DevSuite.Components.QToolItem qitmViderEcran;
        Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        Label label1;
        TextBox txtNumero;
        Button btnRechercherClient;
        TextBox txtNom;
        Label label2;
        TextBox txtPrenom;
        Label label3;
        RichTextBox txtAdresse;
        Label label4;
        TextBox txtVille;
        Label label5;
        Label label6;
        ComboBox cmbPays;
        ComboBox cmbProvince;
        Label label7;
        TextBox txtCodePostal;
        Label label8;
        TextBox txtCleTri;
        Label label9;
        ComboBox cmbTypeClient;
        Label label10;
        ComboBox cmbLangue;
        Label label11;
        ComboBox cmbTypeVente;
        Label label12;
        CheckBox chkActif;
        TextBox txtCourriel;
        Label label13;
        TextBox txtSiteWeb;
        Label label14;
        Label label15;
        CustomDataGridView dgvTelephones;
        ImageList imageList1;
        CustomTabCtrl customTabCtrl1;
        Syncfusion.Windows.Forms.Tools.TabPageAdv tabFacturation;
        Syncfusion.Windows.Forms.Tools.TabPageAdv tabContact;
        Syncfusion.Windows.Forms.Tools.TabPageAdv tabNote;
        Syncfusion.Windows.Forms.Tools.TabPageAdv tabExemption;
        Label label23;
        Label label16;
        Label label17;
        Label label18;
        Label label19;
        Label lblTermePaiement;
        Label lblGroupeTaxe;
        ComboBox cmbTermePaiement;
        Label label20;
        ComboBox cmbGroupeTaxe;
        Label label21;
        ComboBox cmbRecevable;
        Label label22;
        TextBox txtLimiteCredit;
        Label label25;
        Label lblCredit;
        ComboBox cmbCredit;
        Label label27;
        CheckBox chkAppliquerRabaisClient;
        CheckBox chkCompteACharge;
        Label lblFacturerA;
        Button btnRechercherFacturerA;
        TextBox txtFacturerA;
        Label label26;
        Label lblVendeur;
        Button btnRechercherVendeur;
        TextBox txtVendeur;
        Label label24;
        Button btnRechercherTaxe;
        TextBox txtTaxe;
        Label label28;
        Label lblTaxe;
        Button btnEnregistrerExemption;
        TextBox txtNumeroExemption;
        Label label29;
        CustomDataGridView dgvExemptionTaxes;
        Label label30;
        Label label31;
        Label lblNouveauContact;
        ComboBox cmbTypeContact;
        Label label44;
        TextBox txtCourrielContact;
        Label label43;
        TextBox txtPosteContact;
        Label label42;
        TextBox txtTelephoneContact;
        Label label41;
        TextBox txtNomContact;
        Label label38;
        Label label39;
        Label label45;
        CustomDataGridView dgvContacts;
        Button btnEnregistrerContact;
        Button btnReinitialiserContact;
        CheckBox chkDesactiverCourriel;
        TextBox txtRetenue;
        Label label32;
        TextBox txtNEQ;
        Label label37;
        Syncfusion.Windows.Forms.Tools.TabPageAdv tabRappels;
        Syncfusion.Windows.Forms.Tools.TabPageAdv tabAppelsService;
        CustomDataGridView dgvRappels;
        Syncfusion.Windows.Forms.Tools.TabPageAdv tabLstNotes;
        Label btnAjouterRappel;
        Label btnAjouterRappelLieTransaction;
        CustomDataGridView dgvAppelService;
        Syncfusion.Windows.Forms.Tools.TabPageAdv tabTransactionsAct;
        Syncfusion.Windows.Forms.Tools.TabPageAdv tabHistoriqueCourriels;
        DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        DevExpress.XtraBars.BarCheckItem chkAjouterSuivi;
        DevExpress.XtraBars.BarCheckItem chkAjouterNote;
        DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        DevExpress.XtraBars.BarEditItem dtpDateRappelSuivisNotes;
        DevExpress.XtraBars.BarCheckItem chkAfficherFacturation;
        DevExpress.XtraBars.BarButtonItem qitmPieceJointeNotes;
        DevExpress.XtraBars.BarButtonItem qitmEnregistrerSuivisNotes;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;
        MemoEdit txtMessageNote;
        DevExpress.XtraBars.Ribbon.RibbonControl ribbonPiecesJointeNotes;
        DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup pgeGroupPiecesJointeNotes;
        ImageList imageListPJExtension;
        ImageList imageContextMenuPJ;
        CustomDataGridView dgvNotesUpdate;
        DevExpress.XtraBars.BarButtonItem barButtonItem1;
        DevExpress.XtraBars.BarButtonItem qtimDateDuJou;
        DevExpress.XtraBars.BarButtonItem barButtonItem3;
        DevExpress.XtraBars.BarButtonItem barButtonItem4;
        DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repBarRappelComboBox;
        DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit2;
        DevExpress.XtraBars.BarListItem barStatut;
        DevExpress.XtraBars.BarButtonItem qtimEnvoyerCourriel;
        SplitContainer splitMessContainer;
        CustomDataGridView dgvNotesShow;
        CustomDataGridView dgvCategories;
        Label label33;
        TextBox txtSearchRefTransac;
        CustomDataGridView dgvLstTransactions;
        DataGridViewTextBoxColumn ColDetails;
        DataGridViewTextBoxColumn ColCategorie;
        DataGridViewTextBoxColumn ColStatut;
        DataGridViewTextBoxColumn ColDateModif;
        DataGridViewTextBoxColumn ColDateRequise;
        Label label34;
        ComboBox cmbTypeAct;
        Label labTextType;
        DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit repositoryItemTimeEdit1;
        DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit repositoryItemTimeEdit2;
        DevExpress.XtraBars.BarEditItem barRappelUsagers;
        DevExpress.XtraBars.BarButtonItem btnAjouterRDV;
        RENSATIX.Flickering.CustomPanel panelLead;
        MemoEdit txtMessageLead;
        Label label35;
        ComboBox cmbLeadType;
        Label labUsager;
        Label labDate;
        Label label36;
        ComboBox cmbProvenance;
        Label labelProvenance;
        DevExpress.Utils.WorkspaceManager workspaceManager1;
        DevExpress.XtraBars.BarCheckItem barCheckItem1;
        DevExpress.XtraBars.BarCheckItem barActiviteGenerales;
        DevExpress.XtraBars.BarCheckItem barTransaction;
        DevExpress.XtraBars.BarStaticItem barStaticTransaction;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        DevExpress.XtraBars.BarEditItem barRappel;
        ComboBox cmbStatutSearch;
        ComboBox cmbCategorieSearch;
        TextBox txtDateRappelSearch;
        TextBox txtDateModifSearch;
        DataGridViewTextBoxColumn ColReference;
        DataGridViewTextBoxColumn ColDateRappel;
        DataGridViewTextBoxColumn ColRappel;
        DataGridViewTextBoxColumn ColDestinataireRappel;
        DataGridViewTextBoxColumn ColTypeRappel;
        Label label46;
        ControlesRensatix.ChoixDate dtpDateAffichage;
        DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox6;
        DevExpress.XtraBars.BarListItem barCategorieSuivi;
        CheckBox chkDesactiverSuivis;
        SplitContainer splitContainer1;
        DevExpress.XtraGrid.GridControl gridControl1;
        DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView advBandedGridView1;
        DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand3;
        DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn1;
        DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colName;
        DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colSubject;
        DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2;
        DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colImage;
        DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDate;
        DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem1;
        DevExpress.XtraLayout.SimpleSeparator simpleSeparator1;
        ImageList imageList2;
        ImageList imageList3;
        RENSATIX.Flickering.CustomPanel customPanel1;
        Label labelSubject;
        RENSATIX.Flickering.CustomPanel customPanel2;
        Label labelDate;
        Label labelFrom;
        PictureEdit pePhoto;
        DevExpress.XtraBars.Ribbon.RibbonControl pgePieceJointeEmail;
        ImageList imageList4;
        ImageList imageList5;
        DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage3;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup pgeGroupePieceJointeEmail;
        TextBox txtEmailFiltres;
        ComboBox cmbEnvoyerRecu;
        Label label47;
        ComboBox cmbFiltre;
        PictureBox pBArrow;
        Label label49;
        DataGridViewTextBoxColumn ColNumeroAS;
        DataGridViewTextBoxColumn ColDescriptionAS;
        DataGridViewTextBoxColumn ColStatutAS;
        DataGridViewTextBoxColumn ColReferenceASE;
        DataGridViewTextBoxColumn ColTypeAS;
        DataGridViewTextBoxColumn ColFournisseur;
        DataGridViewTextBoxColumn ColRepresentant;
        DataGridViewTextBoxColumn ColDateSuivi;
        DataGridViewTextBoxColumn ColDateAS;
        TextBox txtNumeroASE;
        TextBox txtFournisseurASE;
        TextBox txtTypeASE;
        TextBox txtRefASE;
        TextBox txtDescriptionASE;
        TextBox txtDateOuvertureASE;
        TextBox txtDateSuiviASE;
        TextBox txtRepresentantASE;
        Syncfusion.Windows.Forms.Tools.TabPageAdv tabTransactionEnCours;
        CustomDataGridView dgvTransactions;
        DataGridViewTextBoxColumn ColReferenceTransac;
        DataGridViewTextBoxColumn ColDateTransac;
        DataGridViewTextBoxColumn ColFacture;
        DataGridViewTextBoxColumn ColDateFacture;
        DataGridViewTextBoxColumn ColVendeur;
        DataGridViewTextBoxColumn ColTotal;
        DataGridViewTextBoxColumn ColTypeTransac;
        DataGridViewTextBoxColumn ColLivreA;
        NumericUpDown nudDernierMois;
        Label lblDerniersMois;
        Label lblAfficherLes;
        Panel groupBox1;
        RadioButton rbTous;
        RadioButton rbFacture;
        RadioButton rbBonVente;
        RadioButton rbSoumission;
        TextBox txtLivreATransac;
        TextBox txtVendeurTransac;
        TextBox txtDateFactureTransac;
        TextBox txtFactureTransac;
        TextBox txtDateTransac;
        TextBox txtReferenceTransac;
        ComboBox cmbStatutASE;
        RENSATIX.Flickering.CustomPanel customPanel4;
        RadioButton rdnNePasImprimerCodeProduit;
        RadioButton rdnImprimerCodeProduit;
        Label label50;
        Button button1;
        Label label40;
        Label label52;
        Label lblClientDepuis;
        Label label48;
        Syncfusion.Windows.Forms.Tools.TabPageAdv tabNotes;
        Button btnReinitialiserNote;
        Button btnAjouterPieceJointe;
        Label label51;
        Button btnEnregistrerNote;
        CheckBox chkAffNoteFacturation;
        CustomDataGridView dgvNotesPasCRM;
        DataGridViewTextBoxColumn ColTitreNote;
        DataGridViewTextBoxColumn ColCorpsNote;
        DataGridViewImageColumn ColSupprimerNote;
        Label label53;
        RichTextBox txtCorpsNote;
        TextBox txtTitreNote;
        Label label54;
        Label lblNouvelleNote;
        Label label55;
        MemoEdit lblBlankCopy;
        MemoEdit lblCopyConforme;
        MemoEdit lblDestinataires;
        Button btnMessageInfo;
        DevExpress.XtraRichEdit.RichEditControl richEditHtml;
        Button btnForwardEmail;
        Button btnReplyEmail;
        ToolTip tipForward;
        ToolTip tipReply;
        CheckedComboBoxEdit cmbDivisions;
        Label label56;
        Label label57;
        ComboBox cmbContacts;
        Button btnReplyAll;
        ToolTip tipReplyAll;
        DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        DevExpress.XtraBars.BarEditItem barUsagerDestination;
        DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit btnRechercheUsagerDestination;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu1;
        Syncfusion.Windows.Forms.Tools.TabPageAdv tabMarchands;
        RENSATIX.Flickering.CustomPanel pnlConfigMarchand;
        Label label61;
        RENSATIX.Flickering.CustomPanel pnlClientAcomba;
        Label label60;
        TextBox txtNumeroAcomba;
        Button btnInfoClientAcomba;
        Label label58;
        CheckBox clientRensatix;
        RENSATIX.Flickering.CustomPanel pnlClientRensatix;
        Label label59;
        Button btnInfoClientRensatix;
        CheckBox clientAcomba;
        Qios.DevSuite.Components.QToolBar qToolBar4;
        Qios.DevSuite.Components.QToolItem qitmConsulterEtatDeCompte;
        RENSATIX.Flickering.CustomPanel pnlBenjMoore;
        TextBox txtNumeroDos;
        Label label194;
        Button btnInfoNumeroDos;
        DataGridViewTextBoxColumn ColDetailsTransac;
        DataGridViewTextBoxColumn ColCategorieTransac;
        DataGridViewTextBoxColumn ColStatutTransac;
        DataGridViewTextBoxColumn ColDateModifTransac;
        DataGridViewTextBoxColumn ColDateRappelTransac;
        Qios.DevSuite.Components.QToolBar qToolBar5;
        Qios.DevSuite.Components.QToolItem qitmNouvelleTransaction;
        Button btnOpenWebSite;
        TextBox txtFiltrerSuivis;
        Button btnEnvoyerCourrielClient;
        Label label62;
        ComboBox cmbBanniere;
        Syncfusion.Windows.Forms.Tools.TabPageAdv tabTransport;
        Button btnRechercherTransporteur;
        TextBox txtTransporteur;
        Label label63;
        TextBox txtChargeTransport;
        Label label66;
        Label label65;
        ComboBox cmbModePaiementTransport;
        Label label64;
        ComboBox cmbFrequenceTransport;
        Label lblTransporteur;
        RadioButton rdnCueillette;
        RadioButton rdnLivraison;
        Label labTypeTransaction;
        RENSATIX.Flickering.CustomPanel pnlFraisTransport;
        Label label67;
        Label label70;
        Label lblConfigurerFraisTransport;
        Label label68;
        Label label72;
        RENSATIX.Flickering.CustomPanel customPanel3;
        RadioButton rdnEnvoiePoste;
        RadioButton rdnEnvoieFax;
        RadioButton rdnEnvoieCourriel;
        Label label71;
        Label label69;
        TextBox txtCompteTransporteur;
        TextBox txtCompteMarchand;
        Button btnHelpCompteTransporteur;
        Button btnHelpCompteMarchand;
        Button btnHelpFacturationCentralise;
        RENSATIX.Flickering.CustomPanel pnlFacturationEDI;
        RadioButton rdnDirecte;
        RadioButton rdnCentraliser;
        Label label73;
        RENSATIX.Flickering.CustomPanel pnlVenteEnLigneMarchand;
        Label label74;
        TextBox txtUrlPerso;
        Label label75;
        PictureBox pictureBox3;
        PictureBox pictureBox2;
        PictureBox pictureBox1;
        Label label79;
        Label label78;
        Label label77;
        Label label76;
        DataGridViewComboBoxColumn ColTypePhone;
        DataGridViewTextBoxColumn ColNumeroPhone;
        DataGridViewTextBoxColumn ColPostePhone;
        DataGridViewImageColumn ColSupprimerPhone;
        Syncfusion.Windows.Forms.Tools.TabPageAdv tabAdresseExpedition;
        ComboBox cmbProvinceExpedition;
        Label lblProvinceExpedition;
        ComboBox cmbPaysExpedition;
        Label lblPaysExpedition;
        TextBox txtCodePostalExpedition;
        Button btnReinitialiserChampExpedition;
        Button btnEnregistrerAdresseExpedition;
        CustomDataGridView dgvAdresseExpedition;
        Label lblAdrExistanteExpedition;
        Label lblCodePostalExpedition;
        TextBox txtVilleExpedition;
        Label lblVilleExpedition;
        TextBox txtAdresseExpedition;
        Label lblAdresseExpedtion;
        Label label86;
        Label lblNouvelleAdrExpedition;
        Label label88;
        Label label89;
        Label label90;
        Label label91;
        Button btnMsgHelpDefautAdrExpedition;
        CheckBox chkAdresseExpeditionDefaut;
        DataGridViewTextBoxColumn ColAdresseExpedition;
        DataGridViewCheckBoxColumn ColDefautExpedition;
        DataGridViewImageColumn ColSupprimerAdresseExpedition;
        DataGridViewTextBoxColumn ColDateUsager;
        DataGridViewTextBoxColumn ColMessage;
        DataGridViewImageColumn ColPieceJointe;
        DataGridViewCheckBoxColumn ColFact;
        DataGridViewImageColumn ColDelete;
        DataGridViewTextBoxColumn ColDateHeure;
        DataGridViewTextBoxColumn ColDateFin;
        DataGridViewTextBoxColumn ColLieu;
        DataGridViewTextBoxColumn ColParticipants;
        DataGridViewTextBoxColumn ColStatutRV;
        DataGridViewTextBoxColumn ColStatutNoteText;
        DataGridViewTextBoxColumn ColDateNote;
        DataGridViewTextBoxColumn ColModif;
        DataGridViewImageColumn ColStatutNote;
        DataGridViewImageColumn ColModifie;
        Syncfusion.Windows.Forms.Tools.TabPageAdv tabCatalogueProduit;
        Label lblCleNonActive;
        TextBox txtCleActivation;
        Label lblCleActivation;
        Label lblInfoCleActivation;
        Label lblCleActive;
        Label lblRepresentantTelephone;
        Label lblInfoRepresentant;
        Label lblRepresentantNom;
        Label lblCourrielRepresentant;
        RENSATIX.Flickering.CustomPanel pnlRepresentantVentes;
        Button btnSendKeyEmail;
        RENSATIX.Flickering.CustomPanel pnlCatalogueProduit;
        TextBox txtNomMarchandEnLigne;
        Label label80;
        Syncfusion.Windows.Forms.Tools.TabPageAdv tabEntenteDePrix;
        CustomDataGridView dgvEntenteDePrix;
        DataGridViewTextBoxColumn ColEntenteDePrix;
        DataGridViewTextBoxColumn ColDateEntenteDePrix;
        DataGridViewTextBoxColumn ColValideJusquauEntenteDePrix;
        Qios.DevSuite.Components.QButton btnNouvelleEntente;
        RENSATIX.Flickering.CustomPanel pnlCategoriesOptions;
        Label lblCatalogueCategories;
        CheckedListBox lstBoxCategories;
        DataGridViewTextBoxColumn ColNom;
        DataGridViewTextBoxColumn ColTelephone;
        DataGridViewTextBoxColumn ColPoste;
        DataGridViewTextBoxColumn ColCourriel;
        DataGridViewTextBoxColumn ColType;
        DataGridViewImageColumn ColSupprimerContact;
        DataGridViewTextBoxColumn ColTaxe;
        DataGridViewTextBoxColumn ColDescription;
        DataGridViewTextBoxColumn ColTaux;
        DataGridViewTextBoxColumn ColDevise;
        DataGridViewTextBoxColumn ColNumeroExemption;
        DataGridViewImageColumn ColSupprimerTaxe;
        PictureBox pictureBox4;
        Button btnSendKeyEmailByApp;
        Syncfusion.Windows.Forms.Tools.TabPageAdv tabEntenteReferencement;
        ControlesRensatix.ChoixDate dtpValideJusquau;
        Label label81;
        ControlesRensatix.ChoixDate dtpDateEntente;
        Label label82;
        Label label83;
        CheckBox chkRistourneFacture;
        CustomTabCtrl customTabCtrl2;
        Syncfusion.Windows.Forms.Tools.TabPageAdv tabEntenteParProduit;
        Label label84;
        Qios.DevSuite.Components.QToolBar qToolBar6;
        Qios.DevSuite.Components.QToolItem qitmAjouterProduit;
        Qios.DevSuite.Components.QToolItem qToolItem1;
        Qios.DevSuite.Components.QMenuItem qitmEnregistrerRistourneProduit;
        Qios.DevSuite.Components.QMenuItem qitmRetirerProduitsEntente;
        CustomDataGridView dgvEntenteProduits;
        Qios.DevSuite.Components.QInputBox txtProduitFiltre;
        Label lblEnregistrementProduit;
        Syncfusion.Windows.Forms.Tools.TabPageAdv tabEntenteParCategorie;
        Label label85;
        Qios.DevSuite.Components.QToolBar qToolBar7;
        Qios.DevSuite.Components.QToolItem qitmAjouterCategorie;
        Qios.DevSuite.Components.QToolItem qToolItem4;
        Qios.DevSuite.Components.QMenuItem qitmEnregistrerRistourneCategorie;
        Qios.DevSuite.Components.QMenuItem qitmRetirerEntenteCategorie;
        CustomDataGridView dgvEntenteCategorie;
        Label lblEnregistrementCategorie;
        ImageList imgColumnHeader;
        Qios.DevSuite.Components.QMenuItem qitmEnregistrerReferencementProduit;
        Qios.DevSuite.Components.QMenuItem qitmEnregistrerReferencementCategorie;
        Label label87;
        TextBox txtReferencementPrct;
        Label lblPC;
        RENSATIX.Flickering.CustomPanel customPanel5;
        Label label93;
        Label label92;
        TextBox txtRistournePrct;
        Label label94;
        DataGridViewTextBoxColumn ColProduit;
        DataGridViewTextBoxColumn ColDescriptionProduit;
        DataGridViewTextBoxColumn ColCategorieProduit;
        DataGridViewTextBoxColumn ColCout;
        DataGridViewTextBoxColumn ColPrixRegulier;
        DataGridViewTextBoxColumn ColReferencement;
        DataGridViewTextBoxColumn ColRistourne;
        DataGridViewCheckBoxColumn ColSelectionner;
        DataGridViewTextBoxColumn ColCodeCategorie;
        DataGridViewTextBoxColumn ColDescriptionCategorie;
        DataGridViewTextBoxColumn ColReferencementCategorie;
        DataGridViewTextBoxColumn ColRistourneCategorie;
        DataGridViewCheckBoxColumn ColSelectionnerCategorie;
        Button btnInfoRistourneReferent;
        Button btnInfoRistourneClient;
        Label lblChangementBanniere;
        TextBox txtCleActivationRegroupement;
        Button btnSendKeyEmailByAppRegroupement;
        Qios.DevSuite.Components.QButton btnExclureFournisseur;
        Qios.DevSuite.Components.QButton btnDemarrerUneNouvelleMAJ;
        CustomDataGridView dgvEntenteTransport;
        DataGridViewTextBoxColumn ColTypeEntenteTransport;
        DataGridViewTextBoxColumn ColTransporteur;
        DataGridViewTextBoxColumn ColEntenteTransport;
        DataGridViewTextBoxColumn ColModePmt;
        DataGridViewTextBoxColumn ColFraisTransport;
        DataGridViewCheckBoxColumn ColEntenteTransportDefaut;
        DataGridViewImageColumn ColSupprimerEntenteTransport;
        Button btnReinitialiserEntente;
        Button btnEnregistrerEntenteTransport;
        Label lblNouvelleEntenteTransport;
        Label label95;

        #endregion [Controles]

    }
}
