using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Windows.Forms;
namespace RENSATIX.Comptabilite
{
    partial class frmClient
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmClient));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar3 = new Qios.DevSuite.Components.QToolBar();
            this.qitmPremier = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmPrecedent = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSuivant = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmDernier = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmSupprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmChangerCode = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtNumero = new System.Windows.Forms.TextBox();
            this.btnRechercherClient = new System.Windows.Forms.Button();
            this.txtNom = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPrenom = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAdresse = new System.Windows.Forms.RichTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtVille = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbPays = new System.Windows.Forms.ComboBox();
            this.cmbProvince = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtCodePostal = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtCleTri = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbTypeClient = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbLangue = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbTypeVente = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.chkActif = new System.Windows.Forms.CheckBox();
            this.txtCourriel = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtSiteWeb = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label23 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.imageContextMenuPJ = new System.Windows.Forms.ImageList(this.components);
            this.imageListPJExtension = new System.Windows.Forms.ImageList(this.components);
            this.imageList4 = new System.Windows.Forms.ImageList(this.components);
            this.imageList5 = new System.Windows.Forms.ImageList(this.components);
            this.labTextType = new System.Windows.Forms.Label();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.imageList3 = new System.Windows.Forms.ImageList(this.components);
            this.tipReply = new System.Windows.Forms.ToolTip(this.components);
            this.btnReplyEmail = new System.Windows.Forms.Button();
            this.tipForward = new System.Windows.Forms.ToolTip(this.components);
            this.btnForwardEmail = new System.Windows.Forms.Button();
            this.label56 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.tipReplyAll = new System.Windows.Forms.ToolTip(this.components);
            this.btnReplyAll = new System.Windows.Forms.Button();
            this.qToolBar4 = new Qios.DevSuite.Components.QToolBar();
            this.qitmConsulterEtatDeCompte = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar5 = new Qios.DevSuite.Components.QToolBar();
            this.qitmNouvelleTransaction = new Qios.DevSuite.Components.QToolItem(this.components);
            this.btnOpenWebSite = new System.Windows.Forms.Button();
            this.btnEnvoyerCourrielClient = new System.Windows.Forms.Button();
            this.labTypeTransaction = new System.Windows.Forms.Label();
            this.customTabCtrl1 = new RENSATIX.CustomCtrl.CustomTabCtrl();
            this.tabFacturation = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.lblChangementBanniere = new System.Windows.Forms.Label();
            this.btnHelpCompteTransporteur = new System.Windows.Forms.Button();
            this.label72 = new System.Windows.Forms.Label();
            this.customPanel3 = new RENSATIX.Flickering.CustomPanel();
            this.rdnEnvoiePoste = new System.Windows.Forms.RadioButton();
            this.rdnEnvoieFax = new System.Windows.Forms.RadioButton();
            this.rdnEnvoieCourriel = new System.Windows.Forms.RadioButton();
            this.label71 = new System.Windows.Forms.Label();
            this.txtCompteTransporteur = new System.Windows.Forms.TextBox();
            this.label62 = new System.Windows.Forms.Label();
            this.cmbBanniere = new System.Windows.Forms.ComboBox();
            this.pnlBenjMoore = new RENSATIX.Flickering.CustomPanel();
            this.txtNumeroDos = new System.Windows.Forms.TextBox();
            this.label194 = new System.Windows.Forms.Label();
            this.btnInfoNumeroDos = new System.Windows.Forms.Button();
            this.lblClientDepuis = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.customPanel4 = new RENSATIX.Flickering.CustomPanel();
            this.rdnNePasImprimerCodeProduit = new System.Windows.Forms.RadioButton();
            this.rdnImprimerCodeProduit = new System.Windows.Forms.RadioButton();
            this.chkDesactiverSuivis = new System.Windows.Forms.CheckBox();
            this.txtNEQ = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.txtRetenue = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.chkDesactiverCourriel = new System.Windows.Forms.CheckBox();
            this.txtLimiteCredit = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.lblCredit = new System.Windows.Forms.Label();
            this.cmbCredit = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.chkAppliquerRabaisClient = new System.Windows.Forms.CheckBox();
            this.chkCompteACharge = new System.Windows.Forms.CheckBox();
            this.lblFacturerA = new System.Windows.Forms.Label();
            this.btnRechercherFacturerA = new System.Windows.Forms.Button();
            this.txtFacturerA = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.lblVendeur = new System.Windows.Forms.Label();
            this.btnRechercherVendeur = new System.Windows.Forms.Button();
            this.txtVendeur = new System.Windows.Forms.TextBox();
            this.cmbRecevable = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.lblTermePaiement = new System.Windows.Forms.Label();
            this.lblGroupeTaxe = new System.Windows.Forms.Label();
            this.cmbTermePaiement = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.cmbGroupeTaxe = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.pnlFacturationEDI = new RENSATIX.Flickering.CustomPanel();
            this.btnHelpFacturationCentralise = new System.Windows.Forms.Button();
            this.rdnDirecte = new System.Windows.Forms.RadioButton();
            this.rdnCentraliser = new System.Windows.Forms.RadioButton();
            this.btnHelpCompteMarchand = new System.Windows.Forms.Button();
            this.label73 = new System.Windows.Forms.Label();
            this.txtCompteMarchand = new System.Windows.Forms.TextBox();
            this.label69 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label95 = new System.Windows.Forms.Label();
            this.tabContact = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.btnReinitialiserContact = new System.Windows.Forms.Button();
            this.btnEnregistrerContact = new System.Windows.Forms.Button();
            this.dgvContacts = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColNom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTelephone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPoste = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCourriel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimerContact = new System.Windows.Forms.DataGridViewImageColumn();
            this.label45 = new System.Windows.Forms.Label();
            this.cmbTypeContact = new System.Windows.Forms.ComboBox();
            this.label44 = new System.Windows.Forms.Label();
            this.txtCourrielContact = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.txtPosteContact = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.txtTelephoneContact = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.txtNomContact = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.lblNouveauContact = new System.Windows.Forms.Label();
            this.tabNote = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.panelLead = new RENSATIX.Flickering.CustomPanel();
            this.cmbProvenance = new System.Windows.Forms.ComboBox();
            this.labelProvenance = new System.Windows.Forms.Label();
            this.labUsager = new System.Windows.Forms.Label();
            this.labDate = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.cmbLeadType = new System.Windows.Forms.ComboBox();
            this.dgvCategories = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.splitMessContainer = new System.Windows.Forms.SplitContainer();
            this.txtFiltrerSuivis = new System.Windows.Forms.TextBox();
            this.dgvNotesShow = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColDateUsager = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPieceJointe = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColFact = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColDelete = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColDateHeure = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateFin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLieu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColParticipants = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatutRV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatutNoteText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColModif = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatutNote = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColModifie = new System.Windows.Forms.DataGridViewImageColumn();
            this.tabExemption = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dgvExemptionTaxes = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColTaxe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTaux = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDevise = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNumeroExemption = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimerTaxe = new System.Windows.Forms.DataGridViewImageColumn();
            this.btnEnregistrerExemption = new System.Windows.Forms.Button();
            this.txtNumeroExemption = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.lblTaxe = new System.Windows.Forms.Label();
            this.btnRechercherTaxe = new System.Windows.Forms.Button();
            this.txtTaxe = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.tabLstNotes = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dgvNotesUpdate = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColDetails = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCategorie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateModif = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateRequise = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabRappels = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.btnAjouterRappelLieTransaction = new System.Windows.Forms.Label();
            this.btnAjouterRappel = new System.Windows.Forms.Label();
            this.dgvRappels = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateRappel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRappel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDestinataireRappel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTypeRappel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabAppelsService = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.cmbStatutASE = new System.Windows.Forms.ComboBox();
            this.txtDateOuvertureASE = new System.Windows.Forms.TextBox();
            this.txtDateSuiviASE = new System.Windows.Forms.TextBox();
            this.txtRepresentantASE = new System.Windows.Forms.TextBox();
            this.txtFournisseurASE = new System.Windows.Forms.TextBox();
            this.txtTypeASE = new System.Windows.Forms.TextBox();
            this.txtRefASE = new System.Windows.Forms.TextBox();
            this.txtDescriptionASE = new System.Windows.Forms.TextBox();
            this.txtNumeroASE = new System.Windows.Forms.TextBox();
            this.dgvAppelService = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColNumeroAS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescriptionAS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatutAS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColReferenceASE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTypeAS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFournisseur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRepresentant = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateSuivi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateAS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabTransactionsAct = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.label46 = new System.Windows.Forms.Label();
            this.cmbStatutSearch = new System.Windows.Forms.ComboBox();
            this.cmbCategorieSearch = new System.Windows.Forms.ComboBox();
            this.txtDateRappelSearch = new System.Windows.Forms.TextBox();
            this.txtDateModifSearch = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.cmbTypeAct = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.txtSearchRefTransac = new System.Windows.Forms.TextBox();
            this.dgvLstTransactions = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColDetailsTransac = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCategorieTransac = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatutTransac = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateModifTransac = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateRappelTransac = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dtpDateAffichage = new ControlesRensatix.ChoixDate();
            this.tabHistoriqueCourriels = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.cmbContacts = new System.Windows.Forms.ComboBox();
            this.btnMessageInfo = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.pBArrow = new System.Windows.Forms.PictureBox();
            this.cmbFiltre = new System.Windows.Forms.ComboBox();
            this.label47 = new System.Windows.Forms.Label();
            this.cmbEnvoyerRecu = new System.Windows.Forms.ComboBox();
            this.txtEmailFiltres = new System.Windows.Forms.TextBox();
            this.customPanel1 = new RENSATIX.Flickering.CustomPanel();
            this.customPanel2 = new RENSATIX.Flickering.CustomPanel();
            this.label52 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.labelDate = new System.Windows.Forms.Label();
            this.labelFrom = new System.Windows.Forms.Label();
            this.labelSubject = new System.Windows.Forms.Label();
            this.tabTransactionEnCours = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.txtLivreATransac = new System.Windows.Forms.TextBox();
            this.txtVendeurTransac = new System.Windows.Forms.TextBox();
            this.txtDateFactureTransac = new System.Windows.Forms.TextBox();
            this.txtFactureTransac = new System.Windows.Forms.TextBox();
            this.txtDateTransac = new System.Windows.Forms.TextBox();
            this.txtReferenceTransac = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.Panel();
            this.rbTous = new System.Windows.Forms.RadioButton();
            this.rbFacture = new System.Windows.Forms.RadioButton();
            this.rbBonVente = new System.Windows.Forms.RadioButton();
            this.rbSoumission = new System.Windows.Forms.RadioButton();
            this.nudDernierMois = new System.Windows.Forms.NumericUpDown();
            this.lblDerniersMois = new System.Windows.Forms.Label();
            this.lblAfficherLes = new System.Windows.Forms.Label();
            this.dgvTransactions = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColReferenceTransac = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateTransac = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColVendeur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTypeTransac = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLivreA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabNotes = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.btnReinitialiserNote = new System.Windows.Forms.Button();
            this.btnAjouterPieceJointe = new System.Windows.Forms.Button();
            this.label51 = new System.Windows.Forms.Label();
            this.btnEnregistrerNote = new System.Windows.Forms.Button();
            this.chkAffNoteFacturation = new System.Windows.Forms.CheckBox();
            this.dgvNotesPasCRM = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColTitreNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCorpsNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimerNote = new System.Windows.Forms.DataGridViewImageColumn();
            this.label53 = new System.Windows.Forms.Label();
            this.txtCorpsNote = new System.Windows.Forms.RichTextBox();
            this.txtTitreNote = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.lblNouvelleNote = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.tabMarchands = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.pnlVenteEnLigneMarchand = new RENSATIX.Flickering.CustomPanel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.txtNomMarchandEnLigne = new System.Windows.Forms.TextBox();
            this.label80 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label79 = new System.Windows.Forms.Label();
            this.label78 = new System.Windows.Forms.Label();
            this.label77 = new System.Windows.Forms.Label();
            this.label76 = new System.Windows.Forms.Label();
            this.txtUrlPerso = new System.Windows.Forms.TextBox();
            this.label75 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.pnlConfigMarchand = new RENSATIX.Flickering.CustomPanel();
            this.label61 = new System.Windows.Forms.Label();
            this.pnlClientAcomba = new RENSATIX.Flickering.CustomPanel();
            this.label60 = new System.Windows.Forms.Label();
            this.txtNumeroAcomba = new System.Windows.Forms.TextBox();
            this.btnInfoClientAcomba = new System.Windows.Forms.Button();
            this.label58 = new System.Windows.Forms.Label();
            this.clientRensatix = new System.Windows.Forms.CheckBox();
            this.pnlClientRensatix = new RENSATIX.Flickering.CustomPanel();
            this.btnDemarrerUneNouvelleMAJ = new Qios.DevSuite.Components.QButton();
            this.btnExclureFournisseur = new Qios.DevSuite.Components.QButton();
            this.btnSendKeyEmailByAppRegroupement = new System.Windows.Forms.Button();
            this.txtCleActivationRegroupement = new System.Windows.Forms.TextBox();
            this.label59 = new System.Windows.Forms.Label();
            this.btnInfoClientRensatix = new System.Windows.Forms.Button();
            this.clientAcomba = new System.Windows.Forms.CheckBox();
            this.tabTransport = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.lblNouvelleEntenteTransport = new System.Windows.Forms.Label();
            this.btnReinitialiserEntente = new System.Windows.Forms.Button();
            this.btnEnregistrerEntenteTransport = new System.Windows.Forms.Button();
            this.dgvEntenteTransport = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColTypeEntenteTransport = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTransporteur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEntenteTransport = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColModePmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFraisTransport = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEntenteTransportDefaut = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColSupprimerEntenteTransport = new System.Windows.Forms.DataGridViewImageColumn();
            this.pnlFraisTransport = new RENSATIX.Flickering.CustomPanel();
            this.label70 = new System.Windows.Forms.Label();
            this.lblConfigurerFraisTransport = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.rdnCueillette = new System.Windows.Forms.RadioButton();
            this.rdnLivraison = new System.Windows.Forms.RadioButton();
            this.lblTransporteur = new System.Windows.Forms.Label();
            this.txtChargeTransport = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.cmbModePaiementTransport = new System.Windows.Forms.ComboBox();
            this.label64 = new System.Windows.Forms.Label();
            this.cmbFrequenceTransport = new System.Windows.Forms.ComboBox();
            this.btnRechercherTransporteur = new System.Windows.Forms.Button();
            this.txtTransporteur = new System.Windows.Forms.TextBox();
            this.label63 = new System.Windows.Forms.Label();
            this.tabAdresseExpedition = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.btnMsgHelpDefautAdrExpedition = new System.Windows.Forms.Button();
            this.chkAdresseExpeditionDefaut = new System.Windows.Forms.CheckBox();
            this.cmbProvinceExpedition = new System.Windows.Forms.ComboBox();
            this.lblProvinceExpedition = new System.Windows.Forms.Label();
            this.cmbPaysExpedition = new System.Windows.Forms.ComboBox();
            this.lblPaysExpedition = new System.Windows.Forms.Label();
            this.txtCodePostalExpedition = new System.Windows.Forms.TextBox();
            this.btnReinitialiserChampExpedition = new System.Windows.Forms.Button();
            this.btnEnregistrerAdresseExpedition = new System.Windows.Forms.Button();
            this.dgvAdresseExpedition = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColAdresseExpedition = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDefautExpedition = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColSupprimerAdresseExpedition = new System.Windows.Forms.DataGridViewImageColumn();
            this.lblAdrExistanteExpedition = new System.Windows.Forms.Label();
            this.lblCodePostalExpedition = new System.Windows.Forms.Label();
            this.txtVilleExpedition = new System.Windows.Forms.TextBox();
            this.lblVilleExpedition = new System.Windows.Forms.Label();
            this.txtAdresseExpedition = new System.Windows.Forms.TextBox();
            this.lblAdresseExpedtion = new System.Windows.Forms.Label();
            this.label86 = new System.Windows.Forms.Label();
            this.lblNouvelleAdrExpedition = new System.Windows.Forms.Label();
            this.label88 = new System.Windows.Forms.Label();
            this.label89 = new System.Windows.Forms.Label();
            this.label90 = new System.Windows.Forms.Label();
            this.label91 = new System.Windows.Forms.Label();
            this.tabEntenteDePrix = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.btnNouvelleEntente = new Qios.DevSuite.Components.QButton();
            this.dgvEntenteDePrix = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColEntenteDePrix = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateEntenteDePrix = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColValideJusquauEntenteDePrix = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabCatalogueProduit = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.pnlCategoriesOptions = new RENSATIX.Flickering.CustomPanel();
            this.lblCatalogueCategories = new System.Windows.Forms.Label();
            this.lstBoxCategories = new System.Windows.Forms.CheckedListBox();
            this.pnlRepresentantVentes = new RENSATIX.Flickering.CustomPanel();
            this.lblInfoRepresentant = new System.Windows.Forms.Label();
            this.lblRepresentantTelephone = new System.Windows.Forms.Label();
            this.lblCourrielRepresentant = new System.Windows.Forms.Label();
            this.lblRepresentantNom = new System.Windows.Forms.Label();
            this.pnlCatalogueProduit = new RENSATIX.Flickering.CustomPanel();
            this.lblInfoCleActivation = new System.Windows.Forms.Label();
            this.lblCleActive = new System.Windows.Forms.Label();
            this.lblCleActivation = new System.Windows.Forms.Label();
            this.txtCleActivation = new System.Windows.Forms.TextBox();
            this.lblCleNonActive = new System.Windows.Forms.Label();
            this.btnSendKeyEmailByApp = new System.Windows.Forms.Button();
            this.btnSendKeyEmail = new System.Windows.Forms.Button();
            this.tabEntenteReferencement = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.btnInfoRistourneReferent = new System.Windows.Forms.Button();
            this.lblPC = new System.Windows.Forms.Label();
            this.label87 = new System.Windows.Forms.Label();
            this.txtReferencementPrct = new System.Windows.Forms.TextBox();
            this.customTabCtrl2 = new RENSATIX.CustomCtrl.CustomTabCtrl();
            this.tabEntenteParProduit = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.label84 = new System.Windows.Forms.Label();
            this.qToolBar6 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAjouterProduit = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolItem1 = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrerReferencementProduit = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.qitmEnregistrerRistourneProduit = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.qitmRetirerProduitsEntente = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.dgvEntenteProduits = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescriptionProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCategorieProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCout = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrixRegulier = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColReferencement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRistourne = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.txtProduitFiltre = new Qios.DevSuite.Components.QInputBox();
            this.lblEnregistrementProduit = new System.Windows.Forms.Label();
            this.tabEntenteParCategorie = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.label94 = new System.Windows.Forms.Label();
            this.label85 = new System.Windows.Forms.Label();
            this.qToolBar7 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAjouterCategorie = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolItem4 = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrerReferencementCategorie = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.qitmEnregistrerRistourneCategorie = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.qitmRetirerEntenteCategorie = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.dgvEntenteCategorie = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColCodeCategorie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescriptionCategorie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColReferencementCategorie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRistourneCategorie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionnerCategorie = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.lblEnregistrementCategorie = new System.Windows.Forms.Label();
            this.label81 = new System.Windows.Forms.Label();
            this.dtpDateEntente = new ControlesRensatix.ChoixDate();
            this.label82 = new System.Windows.Forms.Label();
            this.label83 = new System.Windows.Forms.Label();
            this.dtpValideJusquau = new ControlesRensatix.ChoixDate();
            this.customPanel5 = new RENSATIX.Flickering.CustomPanel();
            this.btnInfoRistourneClient = new System.Windows.Forms.Button();
            this.label93 = new System.Windows.Forms.Label();
            this.label92 = new System.Windows.Forms.Label();
            this.txtRistournePrct = new System.Windows.Forms.TextBox();
            this.chkRistourneFacture = new System.Windows.Forms.CheckBox();
            this.dgvTelephones = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColTypePhone = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColNumeroPhone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPostePhone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimerPhone = new System.Windows.Forms.DataGridViewImageColumn();
            this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customTabCtrl1)).BeginInit();
            this.customTabCtrl1.SuspendLayout();
            this.tabFacturation.SuspendLayout();
            this.customPanel3.SuspendLayout();
            this.pnlBenjMoore.SuspendLayout();
            this.customPanel4.SuspendLayout();
            this.pnlFacturationEDI.SuspendLayout();
            this.tabContact.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvContacts)).BeginInit();
            this.tabNote.SuspendLayout();
            this.panelLead.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCategories)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitMessContainer)).BeginInit();
            this.splitMessContainer.Panel2.SuspendLayout();
            this.splitMessContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNotesShow)).BeginInit();
            this.tabExemption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExemptionTaxes)).BeginInit();
            this.tabLstNotes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNotesUpdate)).BeginInit();
            this.tabRappels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRappels)).BeginInit();
            this.tabAppelsService.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAppelService)).BeginInit();
            this.tabTransactionsAct.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLstTransactions)).BeginInit();
            this.tabHistoriqueCourriels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pBArrow)).BeginInit();
            this.customPanel1.SuspendLayout();
            this.customPanel2.SuspendLayout();
            this.tabTransactionEnCours.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDernierMois)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransactions)).BeginInit();
            this.tabNotes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNotesPasCRM)).BeginInit();
            this.tabMarchands.SuspendLayout();
            this.pnlVenteEnLigneMarchand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlConfigMarchand.SuspendLayout();
            this.pnlClientAcomba.SuspendLayout();
            this.pnlClientRensatix.SuspendLayout();
            this.tabTransport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEntenteTransport)).BeginInit();
            this.pnlFraisTransport.SuspendLayout();
            this.tabAdresseExpedition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAdresseExpedition)).BeginInit();
            this.tabEntenteDePrix.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEntenteDePrix)).BeginInit();
            this.tabCatalogueProduit.SuspendLayout();
            this.pnlCategoriesOptions.SuspendLayout();
            this.pnlRepresentantVentes.SuspendLayout();
            this.pnlCatalogueProduit.SuspendLayout();
            this.tabEntenteReferencement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customTabCtrl2)).BeginInit();
            this.customTabCtrl2.SuspendLayout();
            this.tabEntenteParProduit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEntenteProduits)).BeginInit();
            this.tabEntenteParCategorie.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEntenteCategorie)).BeginInit();
            this.customPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTelephones)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1238, 28);
            this.qRibbonCaption1.TabIndex = 40;
            this.qRibbonCaption1.Text = "Client";
            // 
            // qToolBar3
            // 
            this.qToolBar3.Configuration.CanClose = false;
            this.qToolBar3.Configuration.CanCustomize = false;
            this.qToolBar3.Configuration.CanMove = false;
            this.qToolBar3.Configuration.MinimumItemHeight = 28;
            this.qToolBar3.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.qToolBar3.Location = new System.Drawing.Point(806, 27);
            this.qToolBar3.Name = "qToolBar3";
            this.qToolBar3.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar3.RequestedPosition = Qios.DevSuite.Components.QMenuContainerPosition.Right;
            this.qToolBar3.RowIndex = 0;
            this.qToolBar3.Size = new System.Drawing.Size(101, 30);
            this.qToolBar3.TabIndex = 43;
            this.qToolBar3.TabStop = false;
            this.qToolBar3.Text = "Outils";
            this.qToolBar3.ToolBarIndex = 0;
            this.qToolBar3.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmPremier,
            this.qitmPrecedent,
            this.qitmSuivant,
            this.qitmDernier});
            // 
            // qitmPremier
            // 
            this.qitmPremier.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPremier.Icon")));
            this.qitmPremier.Title = "";
            this.qitmPremier.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmPremier_MenuItemActivated);
            // 
            // qitmPrecedent
            // 
            this.qitmPrecedent.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPrecedent.Icon")));
            this.qitmPrecedent.Title = "";
            this.qitmPrecedent.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmPrecedent_MenuItemActivated);
            // 
            // qitmSuivant
            // 
            this.qitmSuivant.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSuivant.Icon")));
            this.qitmSuivant.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSuivant_MenuItemActivated);
            // 
            // qitmDernier
            // 
            this.qitmDernier.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmDernier.Icon")));
            this.qitmDernier.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmDernier_MenuItemActivated);
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(254, 27);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = Qios.DevSuite.Components.QMenuContainerPosition.Right;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(238, 30);
            this.qToolBar2.TabIndex = 42;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmSupprimer,
            this.qitmChangerCode});
            // 
            // qitmSupprimer
            // 
            this.qitmSupprimer.Enabled = false;
            this.qitmSupprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSupprimer.Icon")));
            this.qitmSupprimer.Title = "Supprimer";
            this.qitmSupprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSupprimer_MenuItemActivated);
            // 
            // qitmChangerCode
            // 
            this.qitmChangerCode.Enabled = false;
            this.qitmChangerCode.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmChangerCode.Icon")));
            this.qitmChangerCode.Title = "Changer de numéro";
            this.qitmChangerCode.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmChangerCode_MenuItemActivated);
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-3, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = Qios.DevSuite.Components.QMenuContainerPosition.Right;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(254, 30);
            this.qToolBar1.TabIndex = 41;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmViderEcran,
            this.qitmEnregistrer});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmViderEcran
            // 
            this.qitmViderEcran.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderEcran.Icon")));
            this.qitmViderEcran.Title = "Vider écran";
            this.qitmViderEcran.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Enabled = false;
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = "Enregistrer";
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 79);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 15);
            this.label1.TabIndex = 44;
            this.label1.Text = "Numéro";
            // 
            // txtNumero
            // 
            this.txtNumero.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNumero.Location = new System.Drawing.Point(110, 76);
            this.txtNumero.MaxLength = 45;
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(100, 21);
            this.txtNumero.TabIndex = 0;
            this.txtNumero.TextChanged += new System.EventHandler(this.txtNumero_TextChanged);
            this.txtNumero.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNumero_KeyDown);
            this.txtNumero.Validating += new System.ComponentModel.CancelEventHandler(this.txtNumero_Validating);
            // 
            // btnRechercherClient
            // 
            this.btnRechercherClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherClient.FlatAppearance.BorderSize = 0;
            this.btnRechercherClient.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherClient.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherClient.Location = new System.Drawing.Point(216, 75);
            this.btnRechercherClient.Name = "btnRechercherClient";
            this.btnRechercherClient.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherClient.TabIndex = 46;
            this.btnRechercherClient.TabStop = false;
            this.btnRechercherClient.UseVisualStyleBackColor = true;
            this.btnRechercherClient.Click += new System.EventHandler(this.btnRechercherClient_Click);
            // 
            // txtNom
            // 
            this.txtNom.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNom.Location = new System.Drawing.Point(110, 133);
            this.txtNom.MaxLength = 245;
            this.txtNom.Name = "txtNom";
            this.txtNom.Size = new System.Drawing.Size(300, 21);
            this.txtNom.TabIndex = 3;
            this.txtNom.TextChanged += new System.EventHandler(this.txtNom_TextChanged);
            this.txtNom.Validating += new System.ComponentModel.CancelEventHandler(this.txtNom_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 136);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 15);
            this.label2.TabIndex = 47;
            this.label2.Text = "Nom";
            // 
            // txtPrenom
            // 
            this.txtPrenom.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPrenom.Location = new System.Drawing.Point(110, 160);
            this.txtPrenom.MaxLength = 245;
            this.txtPrenom.Name = "txtPrenom";
            this.txtPrenom.Size = new System.Drawing.Size(300, 21);
            this.txtPrenom.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 163);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 15);
            this.label3.TabIndex = 49;
            this.label3.Text = "Prénom";
            // 
            // txtAdresse
            // 
            this.txtAdresse.Location = new System.Drawing.Point(110, 187);
            this.txtAdresse.MaxLength = 500;
            this.txtAdresse.Name = "txtAdresse";
            this.txtAdresse.Size = new System.Drawing.Size(300, 42);
            this.txtAdresse.TabIndex = 5;
            this.txtAdresse.Text = "";
            this.txtAdresse.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAdresse_KeyDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(22, 190);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(51, 15);
            this.label4.TabIndex = 51;
            this.label4.Text = "Adresse";
            // 
            // txtVille
            // 
            this.txtVille.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtVille.Location = new System.Drawing.Point(110, 235);
            this.txtVille.MaxLength = 245;
            this.txtVille.Name = "txtVille";
            this.txtVille.Size = new System.Drawing.Size(300, 21);
            this.txtVille.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(22, 238);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(30, 15);
            this.label5.TabIndex = 53;
            this.label5.Text = "Ville";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(22, 265);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 15);
            this.label6.TabIndex = 55;
            this.label6.Text = "Pays";
            // 
            // cmbPays
            // 
            this.cmbPays.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbPays.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbPays.FormattingEnabled = true;
            this.cmbPays.Location = new System.Drawing.Point(110, 262);
            this.cmbPays.Name = "cmbPays";
            this.cmbPays.Size = new System.Drawing.Size(300, 23);
            this.cmbPays.TabIndex = 7;
            // 
            // cmbProvince
            // 
            this.cmbProvince.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbProvince.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbProvince.FormattingEnabled = true;
            this.cmbProvince.Location = new System.Drawing.Point(110, 291);
            this.cmbProvince.Name = "cmbProvince";
            this.cmbProvince.Size = new System.Drawing.Size(300, 23);
            this.cmbProvince.TabIndex = 8;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(22, 294);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(84, 15);
            this.label7.TabIndex = 126;
            this.label7.Text = "Province / État";
            // 
            // txtCodePostal
            // 
            this.txtCodePostal.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCodePostal.Location = new System.Drawing.Point(110, 320);
            this.txtCodePostal.MaxLength = 7;
            this.txtCodePostal.Name = "txtCodePostal";
            this.txtCodePostal.Size = new System.Drawing.Size(100, 21);
            this.txtCodePostal.TabIndex = 9;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(22, 323);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(72, 15);
            this.label8.TabIndex = 128;
            this.label8.Text = "Code postal";
            // 
            // txtCleTri
            // 
            this.txtCleTri.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCleTri.Location = new System.Drawing.Point(293, 320);
            this.txtCleTri.MaxLength = 245;
            this.txtCleTri.Name = "txtCleTri";
            this.txtCleTri.Size = new System.Drawing.Size(117, 21);
            this.txtCleTri.TabIndex = 10;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(232, 323);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(55, 15);
            this.label9.TabIndex = 130;
            this.label9.Text = "Clé de tri";
            // 
            // cmbTypeClient
            // 
            this.cmbTypeClient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeClient.FormattingEnabled = true;
            this.cmbTypeClient.Location = new System.Drawing.Point(110, 103);
            this.cmbTypeClient.Name = "cmbTypeClient";
            this.cmbTypeClient.Size = new System.Drawing.Size(100, 23);
            this.cmbTypeClient.TabIndex = 1;
            this.cmbTypeClient.SelectedIndexChanged += new System.EventHandler(this.cmbTypeClient_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(22, 106);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(82, 15);
            this.label10.TabIndex = 132;
            this.label10.Text = "Type de client";
            // 
            // cmbLangue
            // 
            this.cmbLangue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLangue.FormattingEnabled = true;
            this.cmbLangue.Location = new System.Drawing.Point(293, 103);
            this.cmbLangue.Name = "cmbLangue";
            this.cmbLangue.Size = new System.Drawing.Size(117, 23);
            this.cmbLangue.TabIndex = 2;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(232, 106);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(49, 15);
            this.label11.TabIndex = 134;
            this.label11.Text = "Langue";
            // 
            // cmbTypeVente
            // 
            this.cmbTypeVente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeVente.FormattingEnabled = true;
            this.cmbTypeVente.Location = new System.Drawing.Point(110, 401);
            this.cmbTypeVente.Name = "cmbTypeVente";
            this.cmbTypeVente.Size = new System.Drawing.Size(300, 23);
            this.cmbTypeVente.TabIndex = 13;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(22, 404);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(82, 15);
            this.label12.TabIndex = 136;
            this.label12.Text = "Type de vente";
            // 
            // chkActif
            // 
            this.chkActif.AutoSize = true;
            this.chkActif.Checked = true;
            this.chkActif.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkActif.Location = new System.Drawing.Point(362, 78);
            this.chkActif.Name = "chkActif";
            this.chkActif.Size = new System.Drawing.Size(48, 19);
            this.chkActif.TabIndex = 138;
            this.chkActif.TabStop = false;
            this.chkActif.Text = "Actif";
            this.chkActif.UseVisualStyleBackColor = true;
            // 
            // txtCourriel
            // 
            this.txtCourriel.Location = new System.Drawing.Point(110, 347);
            this.txtCourriel.MaxLength = 245;
            this.txtCourriel.Name = "txtCourriel";
            this.txtCourriel.Size = new System.Drawing.Size(271, 21);
            this.txtCourriel.TabIndex = 11;
            this.txtCourriel.TextChanged += new System.EventHandler(this.txtCourriel_TextChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(22, 350);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(50, 15);
            this.label13.TabIndex = 139;
            this.label13.Text = "Courriel";
            // 
            // txtSiteWeb
            // 
            this.txtSiteWeb.Location = new System.Drawing.Point(110, 374);
            this.txtSiteWeb.MaxLength = 245;
            this.txtSiteWeb.Name = "txtSiteWeb";
            this.txtSiteWeb.Size = new System.Drawing.Size(271, 21);
            this.txtSiteWeb.TabIndex = 12;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(22, 377);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(54, 15);
            this.label14.TabIndex = 141;
            this.label14.Text = "Site web";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(22, 471);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(72, 15);
            this.label15.TabIndex = 143;
            this.label15.Text = "Téléphones";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "money.ico");
            this.imageList1.Images.SetKeyName(1, "money_delete.ico");
            this.imageList1.Images.SetKeyName(2, "participation_rate.ico");
            this.imageList1.Images.SetKeyName(3, "page_link.ico");
            this.imageList1.Images.SetKeyName(4, "Usagers.ico");
            // 
            // label23
            // 
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label23.Location = new System.Drawing.Point(7, 80);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(20, 17);
            this.label23.TabIndex = 269;
            this.label23.Text = "*";
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label16.Location = new System.Drawing.Point(7, 137);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(20, 17);
            this.label16.TabIndex = 270;
            this.label16.Text = "*";
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label17.Location = new System.Drawing.Point(7, 191);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(20, 17);
            this.label17.TabIndex = 271;
            this.label17.Text = "*";
            // 
            // label18
            // 
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label18.Location = new System.Drawing.Point(7, 239);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(20, 17);
            this.label18.TabIndex = 272;
            this.label18.Text = "*";
            // 
            // label19
            // 
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label19.Location = new System.Drawing.Point(7, 324);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(20, 17);
            this.label19.TabIndex = 273;
            this.label19.Text = "*";
            // 
            // imageContextMenuPJ
            // 
            this.imageContextMenuPJ.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageContextMenuPJ.ImageStream")));
            this.imageContextMenuPJ.TransparentColor = System.Drawing.Color.Transparent;
            this.imageContextMenuPJ.Images.SetKeyName(0, "folder.png");
            this.imageContextMenuPJ.Images.SetKeyName(1, "supprimer.png");
            // 
            // imageListPJExtension
            // 
            this.imageListPJExtension.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListPJExtension.ImageStream")));
            this.imageListPJExtension.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListPJExtension.Images.SetKeyName(0, ".7z");
            this.imageListPJExtension.Images.SetKeyName(1, ".doc");
            this.imageListPJExtension.Images.SetKeyName(2, ".eml");
            this.imageListPJExtension.Images.SetKeyName(3, ".gz");
            this.imageListPJExtension.Images.SetKeyName(4, ".htm");
            this.imageListPJExtension.Images.SetKeyName(5, ".html");
            this.imageListPJExtension.Images.SetKeyName(6, ".jpeg");
            this.imageListPJExtension.Images.SetKeyName(7, ".jpg");
            this.imageListPJExtension.Images.SetKeyName(8, ".lnk");
            this.imageListPJExtension.Images.SetKeyName(9, ".pdf");
            this.imageListPJExtension.Images.SetKeyName(10, ".png");
            this.imageListPJExtension.Images.SetKeyName(11, ".pst");
            this.imageListPJExtension.Images.SetKeyName(12, ".rar");
            this.imageListPJExtension.Images.SetKeyName(13, ".rtf");
            this.imageListPJExtension.Images.SetKeyName(14, ".ttf");
            this.imageListPJExtension.Images.SetKeyName(15, ".txt");
            this.imageListPJExtension.Images.SetKeyName(16, ".wps");
            this.imageListPJExtension.Images.SetKeyName(17, ".xls");
            this.imageListPJExtension.Images.SetKeyName(18, ".zip");
            // 
            // imageList4
            // 
            this.imageList4.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList4.ImageStream")));
            this.imageList4.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList4.Images.SetKeyName(0, "folder.png");
            this.imageList4.Images.SetKeyName(1, "supprimer.png");
            // 
            // imageList5
            // 
            this.imageList5.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList5.ImageStream")));
            this.imageList5.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList5.Images.SetKeyName(0, ".7z");
            this.imageList5.Images.SetKeyName(1, ".doc");
            this.imageList5.Images.SetKeyName(2, ".eml");
            this.imageList5.Images.SetKeyName(3, ".gz");
            this.imageList5.Images.SetKeyName(4, ".htm");
            this.imageList5.Images.SetKeyName(5, ".html");
            this.imageList5.Images.SetKeyName(6, ".jpeg");
            this.imageList5.Images.SetKeyName(7, ".jpg");
            this.imageList5.Images.SetKeyName(8, ".lnk");
            this.imageList5.Images.SetKeyName(9, ".pdf");
            this.imageList5.Images.SetKeyName(10, ".png");
            this.imageList5.Images.SetKeyName(11, ".pst");
            this.imageList5.Images.SetKeyName(12, ".rar");
            this.imageList5.Images.SetKeyName(13, ".rtf");
            this.imageList5.Images.SetKeyName(14, ".ttf");
            this.imageList5.Images.SetKeyName(15, ".txt");
            this.imageList5.Images.SetKeyName(16, ".wps");

            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
        }
    }
}
