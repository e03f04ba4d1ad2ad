/*
 * Defines the fields and constructor of a ribbon window that edits one client's record. The fields
 * hold text boxes for connection details, numeric spinners for licence and service counts, module
 * check boxes, date pickers, combo boxes, a history grid and Qios toolbars with their items.
 * Alongside the controls are two plain state fields: a modification flag that starts false and a
 * list typed to Historique records. The constructor fixes the startup order: InitializeComponent
 * runs first, and Chargement only runs after it has returned.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using Qios.DevSuite.Components;
using Syncfusion.Windows.Forms;
using DevExpress.XtraRichEdit.Commands;
using System.IO;
using Syncfusion.Windows.Forms.Tools;
using DevExpress.XtraBars;
using DevExpress.XtraScheduler.Timeline;
using Microsoft.VisualBasic.Devices;
using System.Security.Cryptography;
using Google.Cloud.Storage.V1;
using System.Windows;
using static Google.Cloud.Storage.V1.UrlSigner;
using static System.Net.WebRequestMethods;
using File = System.IO.File;
using System.Security.Policy;
using System.Media;
using System.ComponentModel;
using Microsoft.Identity.Client;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data.Linq.Helpers;

namespace RENSATIX
{
    public partial class frmControleRensatix : QRibbonForm
    {
        /// <summary>
        /// Starts false, so a freshly constructed form counts as unmodified until some code sets
        /// the flag.
        /// </summary>
        private bool isModify = false;
        /// <summary>
        /// Has no initializer, so it is null until a list is assigned; any access to its members
        /// before then throws NullReferenceException.
        /// </summary>
        private List<Comptabilite.Client.ControleRensatix.Historique> historiques;
        /// <summary>
        /// Every field from here down to components is typed to a WinForms, Qios, DevExpress,
        /// Syncfusion or RENSATIX UI class and has no initializer, so each one stays null until
        /// something assigns it.
        /// </summary>
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        /// <summary>
        /// Control fields use fully qualified names, so they resolve to the System.Windows.Forms
        /// types even though System.Windows is also imported.
        /// </summary>
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.Button btnRechercherClient;
        private System.Windows.Forms.Label lblClient;
        private System.Windows.Forms.Label lblClient2;
        private System.Windows.Forms.Label lblClient3;
        private System.Windows.Forms.Label lblClient4;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblStartRDPProcess;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtAdresseIPRDP;
        private System.Windows.Forms.TextBox txtUsernameRDP;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtPasswordRDP;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtPasswordVPN;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtUsernameVPN;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtAdresseIPVPN;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtPasswordAnyDesk;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtNumeroAnyDesk;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label13;
        /// <summary>
        /// A RichTextBox exposes both Text and Rtf; reading Text drops the formatting, while Rtf
        /// keeps it as RTF markup.
        /// </summary>
        private System.Windows.Forms.RichTextBox txtInstructionsConnexion;
        private System.Windows.Forms.ToolTip toolTip1;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonPiecesJointeNotes;
        /// <summary>
        /// An ImageList serves images by index or key, so whatever refers to these images must use
        /// positions or keys that exist in the list.
        /// </summary>
        private System.Windows.Forms.ImageList imageContextMenuPJ;
        private System.Windows.Forms.ImageList imageListPJExtension;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup pgeGroupPiecesJointeNotes;
        private System.Windows.Forms.Button btnAjouterPieceJointe;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label17;
        /// <summary>
        /// NumericUpDown.Value is a decimal, so using it as an integer count needs a conversion.
        /// Setting Value outside Minimum and Maximum throws ArgumentOutOfRangeException. For
        /// example, with the default range of 0 to 100, assigning 150 throws instead of being
        /// clamped.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numLicenceRensatix;
        private System.Windows.Forms.NumericUpDown numLicenceMobile;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.CheckBox chkGestionRensatixActif;
        private System.Windows.Forms.CheckBox chkComptabiliteActif;
        private System.Windows.Forms.CheckBox chkApplicationMobileActif;
        private System.Windows.Forms.CheckBox chkBoutiqueEnLigneActif;
        private System.Windows.Forms.CheckBox chkCRMActif;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label lblClientDepuis;
        private System.Windows.Forms.Label lblDernierPaiement;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.CheckBox chkNePaiePlusFraisService;
        private System.Windows.Forms.Label lblDateDernierPaiement;
        private System.Windows.Forms.Label lblDerniereConnexion;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label lblVersionBaseDonnees;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label lblVersionClient;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        /// <summary>
        /// When nothing is selected in a ComboBox, SelectedIndex is -1 and SelectedItem is null, so
        /// code that reads this box must handle the case where nothing was chosen.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbRegroupement;
        private System.Windows.Forms.Label lblDataPath;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label lblApplicationPath;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.ComboBox cmbEnvironnement;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox txtNomVPN;
        private System.Windows.Forms.ComboBox cmbPlatforme;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label25;
        /// <summary>
        /// A DateTimePicker's Value is never null; it always holds a DateTime. A date that is meant
        /// to be empty can only be shown through Checked when ShowCheckBox is enabled, so reading
        /// Value alone cannot tell an unset date apart from a set one.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtpDemoInstallee;
        private System.Windows.Forms.DateTimePicker dtpCompagnieInstallee;
        private System.Windows.Forms.Label lblNbreCompagnies;
        private System.Windows.Forms.Label label29;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmContacts;
        private Qios.DevSuite.Components.QToolBar qToolBar7;
        private Qios.DevSuite.Components.QToolItem qToolNote;
        private Qios.DevSuite.Components.QToolItem qToolActiviteUp;
        private Qios.DevSuite.Components.QToolItem qToolRDV;
        private Qios.DevSuite.Components.QToolItem qToolProchainSuivi;
        private Qios.DevSuite.Components.QToolBar qToolBar3;
        private Qios.DevSuite.Components.QToolItem qitmRapports;
        private System.Windows.Forms.DateTimePicker dtpLancementOfficiel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkCatalogueProduitDetaillant;
        private System.Windows.Forms.NumericUpDown numDBCloud;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.NumericUpDown numHebergementWeb;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.NumericUpDown numHebergementComplet;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.NumericUpDown numStorage;
        private System.Windows.Forms.Label label37;
        private Qios.DevSuite.Components.QToolBar qToolBar5;
        private Qios.DevSuite.Components.QToolItem qitmVentes;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.NumericUpDown numHebergementNomade;
        private System.Windows.Forms.CheckBox chkCRMAbonnement;
        private System.Windows.Forms.ComboBox cmbTypeClient;
        private System.Windows.Forms.Label label41;
        private Qios.DevSuite.Components.QToolItem qToolCourrielEnMasse;
        private RENSATIX.CustomCtrl.CustomTabCtrl customTabCtrl1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabControle;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabArchive;
        private System.Windows.Forms.ComboBox cmbTypeClient2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numProprietaireDeLicence;
        private System.Windows.Forms.Label lblProprietaireDeLicence;
        private System.Windows.Forms.NumericUpDown numLicenceNomade;
        private System.Windows.Forms.Label lblLicenceNomade;
        private System.Windows.Forms.NumericUpDown numLicenceLite;
        private System.Windows.Forms.Label lblLicenceLite;
        private System.Windows.Forms.NumericUpDown numLicenceComplete;
        private System.Windows.Forms.Label lblLicenceComplete;
        private System.Windows.Forms.Label lblLicences;
        private System.Windows.Forms.Label lblModules;
        private System.Windows.Forms.CheckBox chkModuleInventaireCamion;
        private System.Windows.Forms.CheckBox chkModuleCRM;
        private System.Windows.Forms.NumericUpDown numEasypost;
        private System.Windows.Forms.Label lblEasypost;
        private System.Windows.Forms.NumericUpDown numPOS;
        private System.Windows.Forms.Label lblPOS;
        private System.Windows.Forms.CheckBox chkPasserelleAcomba;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.CheckBox chkSynchroProduitsAuxMarchands;
        private System.Windows.Forms.ComboBox cmbRegroupement2;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.CheckBox chkEstLeSiegeSocial;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label45;
        private RENSATIX.Flickering.CustomPanel pnlModulesRegroupement;
        private RENSATIX.Flickering.CustomPanel pnlFacturerAuSiegeSocial;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.CheckBox chkFacturerAuSiegeSocialSynchroProduitsMarchand;
        private System.Windows.Forms.CheckBox chkFacturerAuSiegeSocialPasserelleAcomba;
        private System.Windows.Forms.CheckBox chkSynchronisationShopifyRegroupement;
        private System.Windows.Forms.CheckBox chkAccesCatalogueFournisseur;
        private System.Windows.Forms.CheckBox chkAccesMobileAnnuel;
        private System.Windows.Forms.CheckBox chkSynchroShopifyMultiCanaux;
        private System.Windows.Forms.NumericUpDown numShopifyStandardSuccAddi;
        private System.Windows.Forms.Label lblShopifyStandardSuccAddi;
        private System.Windows.Forms.CheckBox chkSynchroShopifyStandard;
        private System.Windows.Forms.CheckBox chkFacturerAuSiegeSocialSynchroShopify;
        private System.Windows.Forms.Label lblFinePrintLimiteStorageCloud;
        private System.Windows.Forms.Label lblGig;
        private System.Windows.Forms.NumericUpDown numStorageCloud;
        private System.Windows.Forms.Label lblLimiteStorageCloud;
        private System.Windows.Forms.DateTimePicker dtpGoLive;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.DateTimePicker dtpCieOfficielleInstaller;
        private System.Windows.Forms.DateTimePicker dtpCieDemoInstaller;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.ComboBox cmbTypeCommerceAuDetail;
        private System.Windows.Forms.Label label50;
        private Qios.DevSuite.Components.QToolItem qitmListeDePrix;
        private Qios.DevSuite.Components.QMenuItem qitmConsulterTransaction;
        private Qios.DevSuite.Components.QMenuItem qitmConsulterEtatDeCompte;
        private Qios.DevSuite.Components.QMenuItem qitmNouvelleTransaction;
        private System.Windows.Forms.CheckBox chkCatalogueProduitDistributeur;
        private System.Windows.Forms.CheckBox chkFourniCatalogueFournisseur;
        private System.Windows.Forms.TextBox txtClePartage;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.NumericUpDown numCieMax;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.CheckBox chkClientBeta;
        private System.Windows.Forms.NumericUpDown numLicenceProprietaireEnBanque;
        private System.Windows.Forms.Label lblLicenceProprietaireEnBanque;
        private Qios.DevSuite.Components.QMenuItem qitmStatistiques;
        private Qios.DevSuite.Components.QMenuItem qitmListeDesClients;
        private Qios.DevSuite.Components.QMenuItem qitmLancementOfficiel;
        private RENSATIX.Flickering.CustomPanel pnlBoutonsClients;
        private Qios.DevSuite.Components.QToolItem qitmGenererFacturationAnnuelle;
        private Qios.DevSuite.Components.QToolBar qToolBar4;
        private System.Windows.Forms.Label lblInstance;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Button btnEditInstance;
        private RENSATIX.Flickering.CustomPanel pnlInstance;
        private System.Windows.Forms.ComboBox cmbNouvelleInstance;
        private System.Windows.Forms.Label label54;
        private Qios.DevSuite.Components.QToolBar qToolBar6;
        private Qios.DevSuite.Components.QToolItem qitmGestionCompagnies;
        private Qios.DevSuite.Components.QToolBar qToolBar8;
        private Qios.DevSuite.Components.QToolItem qitmLicences;
        private Qios.DevSuite.Components.QMenuItem qitmComparatifInstances;
        private System.Windows.Forms.CheckBox chkShopifyCentraliserBureauChef;
        private System.Windows.Forms.CheckBox chkShopifyCentraliser;
        private System.Windows.Forms.Button btnMsgHelpShopifyCentraliser;
        private System.Windows.Forms.CheckBox chkShopifyCentraliserFacturerAuBF;
        private System.Windows.Forms.CheckBox chkShopifyCentraliserSuccAdd;
        private System.Windows.Forms.ComboBox cmbDBShopifyCentraliserBF;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.ComboBox cmbTerminalPaiement;
        private System.Windows.Forms.Button btnRechercheResponsableFormation02;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.TextBox txtResponsableFormation02;
        private System.Windows.Forms.Button btnRechercheResponsableFormation;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.TextBox txtResponsableFormation;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Button btnRechercheRessource02;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.TextBox txtRessourceAssistanceDepart02;
        private System.Windows.Forms.Button btnRechercheRessource;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.TextBox txtRessourceAssistanceDepart;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Button btnRechercheRessource03;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.TextBox txtRessourceAssistanceDepart03;
        private System.Windows.Forms.CheckBox chkForcerFacturationAnnuelle;
        private System.Windows.Forms.Button btnMsgHelpForcerFactAnn;
        private System.Windows.Forms.CheckBox chkPartageCatalogueInterCie;
        private System.Windows.Forms.CheckBox chkCatalogueEnConsultation;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabHistorique;
        /// <summary>
        /// The three columns below are DataGridViewTextBoxColumn, so each timestamp, change and
        /// user cell is shown as text, whatever object is stored in it.
        /// </summary>
        private RENSATIX.CustomCtrl.CustomDataGridView dgvHistorique;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTimestamp;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColChangement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUsager;
        private System.Windows.Forms.CheckBox chkPrelevementMensuel;
        private System.Windows.Forms.Button btnMsgHelpFactMensuelRegroupement;
        private System.Windows.Forms.CheckBox chkFactMensuelModuleRegroupement;
        private System.Windows.Forms.Label lblLicenceSousTraitant;
        private System.Windows.Forms.NumericUpDown numLicenceSousTraitant;
        private Qios.DevSuite.Components.QToolBar qToolBar9;
        private Qios.DevSuite.Components.QToolItem qitmCourrielAccessRensatixSousTraitant;
        private System.Windows.Forms.CheckBox chkNeGerePasInventaire;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.NumericUpDown numLicenceNomadePonctuelle;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.NumericUpDown numFabrication;
        private System.Windows.Forms.Label lblFabrication;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Label lblLicencesNomadeSimultanees;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Label label68;
        /// <summary>
        /// The explicit null matches the default for a reference field, so any code that disposes
        /// through this container must check for null first.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The two calls run in a fixed order. Chargement runs only after InitializeComponent has
        /// returned, so it sees whatever state InitializeComponent leaves in the control fields.
        /// </summary>
        public frmControleRensatix()
        {
            InitializeComponent();

            // Any exception thrown here escapes the constructor, so the caller that creates the
            // form receives it and never gets a form instance.
            Chargement();
        }
    }
}
