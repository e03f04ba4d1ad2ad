namespace RENSATIX.Comptabilite
{
    partial class frmTransfertClient
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTransfertClient));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle33 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle34 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle35 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle36 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle37 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle38 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle39 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle40 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle41 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle42 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle43 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle44 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmConsulter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmTransferer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmTransfererSeulementFacture = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.qitmTransfererSeulementPaiement = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.rdnTransfererSelonPeriode = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbExercice = new System.Windows.Forms.ComboBox();
            this.cmbPeriode = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblPeriode = new System.Windows.Forms.Label();
            this.lblEtLesFactures = new System.Windows.Forms.Label();
            this.lblToutesFacturesSaisies = new System.Windows.Forms.Label();
            this.rdnTransfererSelonDate = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdnEcritureSommaire = new System.Windows.Forms.RadioButton();
            this.rdnEcritureDetaille = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.proBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.lblRecevable = new System.Windows.Forms.Label();
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmArchive = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dtpInscription = new ControlesRensatix.ChoixDate();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbSuccursale = new System.Windows.Forms.ComboBox();
            this.chkTotalPaiementParJour = new System.Windows.Forms.CheckBox();
            this.customTabCtrl1 = new RENSATIX.CustomCtrl.CustomTabCtrl();
            this.tabInscriptions = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.cmbTypeVente = new System.Windows.Forms.ComboBox();
            this.cmbDeviseLstFactures = new System.Windows.Forms.ComboBox();
            this.txtTotalLstFactures = new System.Windows.Forms.TextBox();
            this.txtTVPLstFactures = new System.Windows.Forms.TextBox();
            this.txtTPSLstFactures = new System.Windows.Forms.TextBox();
            this.txtSousTotalLstFactures = new System.Windows.Forms.TextBox();
            this.txtVendeurLstFactures = new System.Windows.Forms.TextBox();
            this.txtClientLstFactures = new System.Windows.Forms.TextBox();
            this.txtReferenceLstFactures = new System.Windows.Forms.TextBox();
            this.txtDateLstFactures = new System.Windows.Forms.TextBox();
            this.txtFactureLstFactures = new System.Windows.Forms.TextBox();
            this.cmbTypeLstFactures = new System.Windows.Forms.ComboBox();
            this.cmbRecevableLstFactures = new System.Windows.Forms.ComboBox();
            this.dgvInscriptions = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColRecevableInscription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTypeInscription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNumeroInscriptions = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateInscription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColReferenceInscription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColClientInscription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColVendeurInscription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSousTotalInscription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTPSInscription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTVPInscription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTypeVente = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProfit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDeviseInscription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnImprimerListeFactures = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.tabJournalVentes = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.cmbDeviseJournalVente = new System.Windows.Forms.ComboBox();
            this.txtAchatMtnJournalVente = new System.Windows.Forms.TextBox();
            this.txtAchatJournalVente = new System.Windows.Forms.TextBox();
            this.txtVenteMtnJournalVente = new System.Windows.Forms.TextBox();
            this.txtVenteJournalVente = new System.Windows.Forms.TextBox();
            this.txtStockJournalVente = new System.Windows.Forms.TextBox();
            this.txtProduitJournalVente = new System.Windows.Forms.TextBox();
            this.txtFactureJournalVente = new System.Windows.Forms.TextBox();
            this.cmbCategorieJournalVente = new System.Windows.Forms.ComboBox();
            this.cmbRecevableJournalVente = new System.Windows.Forms.ComboBox();
            this.btnImprimerJournalVente = new System.Windows.Forms.Button();
            this.dgvJournalVente = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColRecevableJournal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCategorieJournal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFactureJournal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProduitJournal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStockJournal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCompteVenteJournal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMtnVenteJournal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCompteAchatJournal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMtnAchatJournal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMajorationJournal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProfitBruteJournal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDeviseJournal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPaiements = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.dgvPaiements = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColRecevablePaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTypePaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFacturePaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColReferencePaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateRefPaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNumeroClientPaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColClientPaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDatePayePaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMontantPaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDevisePaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColModePaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUsagerPaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnImprimerListePaiements = new System.Windows.Forms.Button();
            this.cmbRecevableLstPaiements = new System.Windows.Forms.ComboBox();
            this.cmbTypeLstPaiements = new System.Windows.Forms.ComboBox();
            this.txtFactureLstPaiements = new System.Windows.Forms.TextBox();
            this.txtReferenceLstPaiements = new System.Windows.Forms.TextBox();
            this.txtDateRefLstPaiements = new System.Windows.Forms.TextBox();
            this.txtClientLstPaiements = new System.Windows.Forms.TextBox();
            this.txtDatePayeLstPaiements = new System.Windows.Forms.TextBox();
            this.txtMontantLstPaiements = new System.Windows.Forms.TextBox();
            this.cmbDeviseLstPaiements = new System.Windows.Forms.ComboBox();
            this.cmbModePaiementLstPaiements = new System.Windows.Forms.ComboBox();
            this.txtUsagerLstPaiements = new System.Windows.Forms.TextBox();
            this.txtNumeroClientPaiement = new System.Windows.Forms.TextBox();
            this.tabInscriptionsGL = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.label8 = new System.Windows.Forms.Label();
            this.dgvInscriptionsGL = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColRecevableInscriptionGL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTypeInscriptionGL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNumeroInscriptionGL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNumeroFactureInscriptionGL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateInscriptionGL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColClientInscriptionGL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNumeroCompteInscriptionGL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCompteInscriptionGL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMontantInscriptionGL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDeviseInscriptionGL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnImprimerInscriptions = new System.Windows.Forms.Button();
            this.chkInclureGainsPertes = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkInclureReglementEscompte = new System.Windows.Forms.CheckBox();
            this.chkInclureInscriptionPaiement = new System.Windows.Forms.CheckBox();
            this.chkInclureInscriptionTransaction = new System.Windows.Forms.CheckBox();
            this.cmbRecevableInscription = new System.Windows.Forms.ComboBox();
            this.cmbTypeInscription = new System.Windows.Forms.ComboBox();
            this.txtNumeroInscription = new System.Windows.Forms.TextBox();
            this.txtFactureInscription = new System.Windows.Forms.TextBox();
            this.txtDateInscription = new System.Windows.Forms.TextBox();
            this.txtClientInscription = new System.Windows.Forms.TextBox();
            this.txtNoCompteInscription = new System.Windows.Forms.TextBox();
            this.txtCompteInscription = new System.Windows.Forms.TextBox();
            this.txtMontantInscription = new System.Windows.Forms.TextBox();
            this.cmbDeviseInscription = new System.Windows.Forms.ComboBox();
            this.tabGrandLivre = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.btnImprimerGrandLivre = new System.Windows.Forms.Button();
            this.dgvGrandLivre = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColCompteGL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescriptionGL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDeviseEtrangere = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDebitGL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCreditGL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDeviseGL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customTabCtrl1)).BeginInit();
            this.customTabCtrl1.SuspendLayout();
            this.tabInscriptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInscriptions)).BeginInit();
            this.tabJournalVentes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvJournalVente)).BeginInit();
            this.tabPaiements.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaiements)).BeginInit();
            this.tabInscriptionsGL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInscriptionsGL)).BeginInit();
            this.tabGrandLivre.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGrandLivre)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1094, 28);
            this.qRibbonCaption1.TabIndex = 37;
            this.qRibbonCaption1.Text = "Transfert au grand livre - Client";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-2, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(322, 30);
            this.qToolBar1.TabIndex = 38;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmConsulter,
            this.qitmTransferer});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmConsulter
            // 
            this.qitmConsulter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmConsulter.Icon")));
            this.qitmConsulter.Title = "Rapport";
            this.qitmConsulter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmConsulter_MenuItemActivated);
            // 
            // qitmTransferer
            // 
            this.qitmTransferer.Enabled = false;
            this.qitmTransferer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmTransferer.Icon")));
            this.qitmTransferer.MenuItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmTransfererSeulementFacture,
            this.qitmTransfererSeulementPaiement});
            this.qitmTransferer.Title = "Transférer au grand livre";
            this.qitmTransferer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmTransferer_MenuItemActivated);
            // 
            // qitmTransfererSeulementFacture
            // 
            this.qitmTransfererSeulementFacture.Title = "Transférer seulement les factures";
            this.qitmTransfererSeulementFacture.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmTransfererSeulementFacture_MenuItemActivated);
            // 
            // qitmTransfererSeulementPaiement
            // 
            this.qitmTransfererSeulementPaiement.Title = "Transférer seulement les paiements";
            this.qitmTransfererSeulementPaiement.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmTransfererSeulementPaiement_MenuItemActivated);
            // 
            // rdnTransfererSelonPeriode
            // 
            this.rdnTransfererSelonPeriode.AutoSize = true;
            this.rdnTransfererSelonPeriode.Checked = true;
            this.rdnTransfererSelonPeriode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdnTransfererSelonPeriode.Location = new System.Drawing.Point(316, 95);
            this.rdnTransfererSelonPeriode.Name = "rdnTransfererSelonPeriode";
            this.rdnTransfererSelonPeriode.Size = new System.Drawing.Size(213, 19);
            this.rdnTransfererSelonPeriode.TabIndex = 39;
            this.rdnTransfererSelonPeriode.TabStop = true;
            this.rdnTransfererSelonPeriode.Text = "Transférer dans la période désirée";
            this.rdnTransfererSelonPeriode.CheckedChanged += new System.EventHandler(this.rdnTransfererSelonPeriode_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(345, 127);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 15);
            this.label2.TabIndex = 40;
            this.label2.Text = "Exercice";
            // 
            // cmbExercice
            // 
            this.cmbExercice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExercice.FormattingEnabled = true;
            this.cmbExercice.Location = new System.Drawing.Point(405, 124);
            this.cmbExercice.Name = "cmbExercice";
            this.cmbExercice.Size = new System.Drawing.Size(200, 23);
            this.cmbExercice.TabIndex = 0;
            this.cmbExercice.SelectedIndexChanged += new System.EventHandler(this.cmbExercice_SelectedIndexChanged);
            // 
            // cmbPeriode
            // 
            this.cmbPeriode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPeriode.FormattingEnabled = true;
            this.cmbPeriode.Location = new System.Drawing.Point(405, 153);
            this.cmbPeriode.Name = "cmbPeriode";
            this.cmbPeriode.Size = new System.Drawing.Size(60, 23);
            this.cmbPeriode.TabIndex = 1;
            this.cmbPeriode.SelectedIndexChanged += new System.EventHandler(this.cmbPeriode_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(345, 156);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 15);
            this.label3.TabIndex = 42;
            this.label3.Text = "Période";
            // 
            // lblPeriode
            // 
            this.lblPeriode.AutoSize = true;
            this.lblPeriode.Location = new System.Drawing.Point(471, 156);
            this.lblPeriode.Name = "lblPeriode";
            this.lblPeriode.Size = new System.Drawing.Size(0, 15);
            this.lblPeriode.TabIndex = 44;
            // 
            // lblEtLesFactures
            // 
            this.lblEtLesFactures.Location = new System.Drawing.Point(13, 111);
            this.lblEtLesFactures.Name = "lblEtLesFactures";
            this.lblEtLesFactures.Size = new System.Drawing.Size(249, 32);
            this.lblEtLesFactures.TabIndex = 312;
            this.lblEtLesFactures.Text = "et les inscriptions inférieures à cette date seront transférées au grand livre";
            // 
            // lblToutesFacturesSaisies
            // 
            this.lblToutesFacturesSaisies.AutoSize = true;
            this.lblToutesFacturesSaisies.Location = new System.Drawing.Point(12, 71);
            this.lblToutesFacturesSaisies.Name = "lblToutesFacturesSaisies";
            this.lblToutesFacturesSaisies.Size = new System.Drawing.Size(230, 15);
            this.lblToutesFacturesSaisies.TabIndex = 310;
            this.lblToutesFacturesSaisies.Text = "Toutes les inscriptions saisies en date du";
            // 
            // rdnTransfererSelonDate
            // 
            this.rdnTransfererSelonDate.AutoSize = true;
            this.rdnTransfererSelonDate.Enabled = false;
            this.rdnTransfererSelonDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdnTransfererSelonDate.Location = new System.Drawing.Point(316, 70);
            this.rdnTransfererSelonDate.Name = "rdnTransfererSelonDate";
            this.rdnTransfererSelonDate.Size = new System.Drawing.Size(387, 19);
            this.rdnTransfererSelonDate.TabIndex = 313;
            this.rdnTransfererSelonDate.Text = "Transférer selon la date de l\'inscription dans la période appropriée";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdnEcritureDetaille);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.rdnEcritureSommaire);
            this.panel1.Location = new System.Drawing.Point(751, 70);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(343, 90);
            this.panel1.TabIndex = 314;
            // 
            // rdnEcritureSommaire
            // 
            this.rdnEcritureSommaire.Checked = true;
            this.rdnEcritureSommaire.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdnEcritureSommaire.Location = new System.Drawing.Point(24, 20);
            this.rdnEcritureSommaire.Name = "rdnEcritureSommaire";
            this.rdnEcritureSommaire.Size = new System.Drawing.Size(316, 52);
            this.rdnEcritureSommaire.TabIndex = 315;
            this.rdnEcritureSommaire.TabStop = true;
            this.rdnEcritureSommaire.Text = "Écriture sommaire (1 écriture par recevable incluant les totaux par compte de grand" +
    " livre)";
            this.rdnEcritureSommaire.CheckedChanged += new System.EventHandler(this.rdnEcritureSommaire_CheckedChanged);
            // 
            // rdnEcritureDetaille
            // 
            this.rdnEcritureDetaille.AutoSize = true;
            this.rdnEcritureDetaille.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdnEcritureDetaille.Location = new System.Drawing.Point(24, 70);
            this.rdnEcritureDetaille.Name = "rdnEcritureDetaille";
            this.rdnEcritureDetaille.Size = new System.Drawing.Size(263, 19);
            this.rdnEcritureDetaille.TabIndex = 314;
            this.rdnEcritureDetaille.Text = "Écriture détaillée (1 écriture par transaction)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(7, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(151, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Type d\'écriture généré";
            // 
            // proBar
            // 
            this.proBar.Location = new System.Drawing.Point(333, 34);
            this.proBar.Name = "proBar";
            this.proBar.Properties.EndColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.proBar.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            this.proBar.Properties.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.proBar.Properties.Step = 1;
            this.proBar.Size = new System.Drawing.Size(380, 18);
            this.proBar.TabIndex = 316;
            this.proBar.Visible = false;
            // 
            // lblRecevable
            // 
            this.lblRecevable.AutoSize = true;
            this.lblRecevable.Location = new System.Drawing.Point(730, 35);
            this.lblRecevable.Name = "lblRecevable";
            this.lblRecevable.Size = new System.Drawing.Size(0, 15);
            this.lblRecevable.TabIndex = 317;
            // 
            // qToolBar2
            // 
            this.qToolBar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(997, 27);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(85, 30);
            this.qToolBar2.TabIndex = 318;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmArchive});
            // 
            // qitmArchive
            // 
            this.qitmArchive.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmArchive.Icon")));
            this.qitmArchive.Title = "Archive";
            this.qitmArchive.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmArchive_MenuItemActivated);
            // 
            // dtpInscription
            // 
            this.dtpInscription.CalendrierOuvert = false;
            this.dtpInscription.Date = new System.DateTime(2016, 3, 29, 0, 0, 0, 0);
            this.dtpInscription.DateSaisie = null;
            this.dtpInscription.DateTexte = null;
            this.dtpInscription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpInscription.FormatAfficheDate = null;
            this.dtpInscription.Location = new System.Drawing.Point(16, 89);
            this.dtpInscription.MinimumSize = new System.Drawing.Size(23, 23);
            this.dtpInscription.Name = "dtpInscription";
            this.dtpInscription.Size = new System.Drawing.Size(205, 23);
            this.dtpInscription.TabIndex = 2;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(719, 35);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(101, 15);
            this.label9.TabIndex = 319;
            this.label9.Text = "Succ. du transfert";
            // 
            // cmbSuccursale
            // 
            this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursale.FormattingEnabled = true;
            this.cmbSuccursale.Location = new System.Drawing.Point(826, 32);
            this.cmbSuccursale.Name = "cmbSuccursale";
            this.cmbSuccursale.Size = new System.Drawing.Size(165, 23);
            this.cmbSuccursale.TabIndex = 320;
            this.cmbSuccursale.TabStop = false;
            // 
            // chkTotalPaiementParJour
            // 
            this.chkTotalPaiementParJour.AutoSize = true;
            this.chkTotalPaiementParJour.Location = new System.Drawing.Point(15, 152);
            this.chkTotalPaiementParJour.Name = "chkTotalPaiementParJour";
            this.chkTotalPaiementParJour.Size = new System.Drawing.Size(196, 19);
            this.chkTotalPaiementParJour.TabIndex = 321;
            this.chkTotalPaiementParJour.Text = "Grouper les paiements par jour";
            this.chkTotalPaiementParJour.UseVisualStyleBackColor = true;
            this.chkTotalPaiementParJour.Visible = false;
            // 
            // customTabCtrl1
            // 
            this.customTabCtrl1.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.customTabCtrl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.customTabCtrl1.BeforeTouchSize = new System.Drawing.Size(1066, 400);
            this.customTabCtrl1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.customTabCtrl1.BorderWidth = 3;
            this.customTabCtrl1.CloseButtonForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl1.CloseButtonHoverForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl1.CloseButtonPressedForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl1.Controls.Add(this.tabInscriptions);
            this.customTabCtrl1.Controls.Add(this.tabJournalVentes);
            this.customTabCtrl1.Controls.Add(this.tabPaiements);
            this.customTabCtrl1.Controls.Add(this.tabInscriptionsGL);
            this.customTabCtrl1.Controls.Add(this.tabGrandLivre);
            this.customTabCtrl1.FocusOnTabClick = false;
            this.customTabCtrl1.InactiveTabColor = System.Drawing.Color.Transparent;
            this.customTabCtrl1.Location = new System.Drawing.Point(16, 182);
            this.customTabCtrl1.Name = "customTabCtrl1";
            this.customTabCtrl1.Size = new System.Drawing.Size(1066, 400);
            this.customTabCtrl1.TabIndex = 315;
            this.customTabCtrl1.TabPanelBackColor = System.Drawing.Color.Transparent;
            this.customTabCtrl1.TabStop = false;
            this.customTabCtrl1.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.customTabCtrl1.TextAlignment = System.Drawing.StringAlignment.Near;
            this.customTabCtrl1.SelectedIndexChanged += new System.EventHandler(this.customTabCtrl1_SelectedIndexChanged);
            // 
            // tabInscriptions
            // 
            this.tabInscriptions.Controls.Add(this.cmbTypeVente);
            this.tabInscriptions.Controls.Add(this.cmbDeviseLstFactures);
            this.tabInscriptions.Controls.Add(this.txtTotalLstFactures);
            this.tabInscriptions.Controls.Add(this.txtTVPLstFactures);
            this.tabInscriptions.Controls.Add(this.txtTPSLstFactures);
            this.tabInscriptions.Controls.Add(this.txtSousTotalLstFactures);
            this.tabInscriptions.Controls.Add(this.txtVendeurLstFactures);
            this.tabInscriptions.Controls.Add(this.txtClientLstFactures);
            this.tabInscriptions.Controls.Add(this.txtReferenceLstFactures);
            this.tabInscriptions.Controls.Add(this.txtDateLstFactures);
            this.tabInscriptions.Controls.Add(this.txtFactureLstFactures);
            this.tabInscriptions.Controls.Add(this.cmbTypeLstFactures);
            this.tabInscriptions.Controls.Add(this.cmbRecevableLstFactures);
            this.tabInscriptions.Controls.Add(this.dgvInscriptions);
            this.tabInscriptions.Controls.Add(this.btnImprimerListeFactures);
            this.tabInscriptions.Controls.Add(this.label5);
            this.tabInscriptions.Image = null;
            this.tabInscriptions.ImageSize = new System.Drawing.Size(16, 16);
            this.tabInscriptions.Location = new System.Drawing.Point(0, 23);
            this.tabInscriptions.Name = "tabInscriptions";
            this.tabInscriptions.ShowCloseButton = true;
            this.tabInscriptions.Size = new System.Drawing.Size(1066, 377);
            this.tabInscriptions.TabIndex = 1;
            this.tabInscriptions.Text = "Liste des factures";
            this.tabInscriptions.ThemesEnabled = false;
            // 
            // cmbTypeVente
            // 
            this.cmbTypeVente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeVente.FormattingEnabled = true;
            this.cmbTypeVente.Location = new System.Drawing.Point(946, 16);
            this.cmbTypeVente.Name = "cmbTypeVente";
            this.cmbTypeVente.Size = new System.Drawing.Size(59, 23);
            this.cmbTypeVente.TabIndex = 11;
            // 
            // cmbDeviseLstFactures
            // 
            this.cmbDeviseLstFactures.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeviseLstFactures.FormattingEnabled = true;
            this.cmbDeviseLstFactures.Location = new System.Drawing.Point(1005, 15);
            this.cmbDeviseLstFactures.Name = "cmbDeviseLstFactures";
            this.cmbDeviseLstFactures.Size = new System.Drawing.Size(59, 23);
            this.cmbDeviseLstFactures.TabIndex = 12;
            // 
            // txtTotalLstFactures
            // 
            this.txtTotalLstFactures.Location = new System.Drawing.Point(847, 17);
            this.txtTotalLstFactures.Name = "txtTotalLstFactures";
            this.txtTotalLstFactures.Size = new System.Drawing.Size(98, 21);
            this.txtTotalLstFactures.TabIndex = 10;
            this.txtTotalLstFactures.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTVPLstFactures
            // 
            this.txtTVPLstFactures.Location = new System.Drawing.Point(743, 17);
            this.txtTVPLstFactures.Name = "txtTVPLstFactures";
            this.txtTVPLstFactures.Size = new System.Drawing.Size(98, 21);
            this.txtTVPLstFactures.TabIndex = 9;
            this.txtTVPLstFactures.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTPSLstFactures
            // 
            this.txtTPSLstFactures.Location = new System.Drawing.Point(639, 17);
            this.txtTPSLstFactures.Name = "txtTPSLstFactures";
            this.txtTPSLstFactures.Size = new System.Drawing.Size(98, 21);
            this.txtTPSLstFactures.TabIndex = 8;
            this.txtTPSLstFactures.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtSousTotalLstFactures
            // 
            this.txtSousTotalLstFactures.Location = new System.Drawing.Point(535, 17);
            this.txtSousTotalLstFactures.Name = "txtSousTotalLstFactures";
            this.txtSousTotalLstFactures.Size = new System.Drawing.Size(98, 21);
            this.txtSousTotalLstFactures.TabIndex = 7;
            this.txtSousTotalLstFactures.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtVendeurLstFactures
            // 
            this.txtVendeurLstFactures.Location = new System.Drawing.Point(455, 17);
            this.txtVendeurLstFactures.Name = "txtVendeurLstFactures";
            this.txtVendeurLstFactures.Size = new System.Drawing.Size(74, 21);
            this.txtVendeurLstFactures.TabIndex = 6;
            // 
            // txtClientLstFactures
            // 
            this.txtClientLstFactures.Location = new System.Drawing.Point(376, 17);
            this.txtClientLstFactures.Name = "txtClientLstFactures";
            this.txtClientLstFactures.Size = new System.Drawing.Size(73, 21);
            this.txtClientLstFactures.TabIndex = 5;
            // 
            // txtReferenceLstFactures
            // 
            this.txtReferenceLstFactures.Location = new System.Drawing.Point(306, 17);
            this.txtReferenceLstFactures.Name = "txtReferenceLstFactures";
            this.txtReferenceLstFactures.Size = new System.Drawing.Size(68, 21);
            this.txtReferenceLstFactures.TabIndex = 4;
            // 
            // txtDateLstFactures
            // 
            this.txtDateLstFactures.Location = new System.Drawing.Point(226, 17);
            this.txtDateLstFactures.Name = "txtDateLstFactures";
            this.txtDateLstFactures.Size = new System.Drawing.Size(78, 21);
            this.txtDateLstFactures.TabIndex = 3;
            // 
            // txtFactureLstFactures
            // 
            this.txtFactureLstFactures.Location = new System.Drawing.Point(156, 17);
            this.txtFactureLstFactures.Name = "txtFactureLstFactures";
            this.txtFactureLstFactures.Size = new System.Drawing.Size(68, 21);
            this.txtFactureLstFactures.TabIndex = 2;
            // 
            // cmbTypeLstFactures
            // 
            this.cmbTypeLstFactures.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeLstFactures.FormattingEnabled = true;
            this.cmbTypeLstFactures.Location = new System.Drawing.Point(76, 15);
            this.cmbTypeLstFactures.Name = "cmbTypeLstFactures";
            this.cmbTypeLstFactures.Size = new System.Drawing.Size(78, 23);
            this.cmbTypeLstFactures.TabIndex = 1;
            // 
            // cmbRecevableLstFactures
            // 
            this.cmbRecevableLstFactures.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRecevableLstFactures.FormattingEnabled = true;
            this.cmbRecevableLstFactures.Location = new System.Drawing.Point(0, 15);
            this.cmbRecevableLstFactures.Name = "cmbRecevableLstFactures";
            this.cmbRecevableLstFactures.Size = new System.Drawing.Size(74, 23);
            this.cmbRecevableLstFactures.TabIndex = 0;
            // 
            // dgvInscriptions
            // 
            this.dgvInscriptions.AllowUserToAddRows = false;
            this.dgvInscriptions.AllowUserToDeleteRows = false;
            this.dgvInscriptions.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvInscriptions.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvInscriptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvInscriptions.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvInscriptions.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvInscriptions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvInscriptions.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvInscriptions.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvInscriptions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInscriptions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColRecevableInscription,
            this.ColTypeInscription,
            this.ColNumeroInscriptions,
            this.ColDateInscription,
            this.ColReferenceInscription,
            this.ColClientInscription,
            this.ColVendeurInscription,
            this.ColSousTotalInscription,
            this.ColTPSInscription,
            this.ColTVPInscription,
            this.ColTotal,
            this.ColTypeVente,
            this.ColProfit,
            this.ColDeviseInscription});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvInscriptions.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvInscriptions.EnableHeadersVisualStyles = false;
            this.dgvInscriptions.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvInscriptions.Location = new System.Drawing.Point(0, 39);
            this.dgvInscriptions.MultiSelect = false;
            this.dgvInscriptions.Name = "dgvInscriptions";
            this.dgvInscriptions.ReadOnly = true;
            this.dgvInscriptions.RowHeadersVisible = false;
            this.dgvInscriptions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvInscriptions.Size = new System.Drawing.Size(1066, 0);
            this.dgvInscriptions.TabIndex = 0;
            this.dgvInscriptions.TabStop = false;
            this.dgvInscriptions.VirtualMode = true;
            this.dgvInscriptions.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvInscriptions_CellClick);
            this.dgvInscriptions.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvInscriptions_CellFormatting);
            this.dgvInscriptions.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvInscriptions_CellValueNeeded);
            this.dgvInscriptions.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvInscriptions_ColumnHeaderMouseClick);
            // 
            // ColRecevableInscription
            // 
            this.ColRecevableInscription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColRecevableInscription.FillWeight = 25F;
            this.ColRecevableInscription.HeaderText = "Recevable";
            this.ColRecevableInscription.Name = "ColRecevableInscription";
            this.ColRecevableInscription.ReadOnly = true;
            // 
            // ColTypeInscription
            // 
            this.ColTypeInscription.HeaderText = "Type";
            this.ColTypeInscription.Name = "ColTypeInscription";
            this.ColTypeInscription.ReadOnly = true;
            this.ColTypeInscription.Width = 80;
            // 
            // ColNumeroInscriptions
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColNumeroInscriptions.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColNumeroInscriptions.HeaderText = "Facture";
            this.ColNumeroInscriptions.Name = "ColNumeroInscriptions";
            this.ColNumeroInscriptions.ReadOnly = true;
            this.ColNumeroInscriptions.Width = 70;
            // 
            // ColDateInscription
            // 
            this.ColDateInscription.HeaderText = "Date";
            this.ColDateInscription.Name = "ColDateInscription";
            this.ColDateInscription.ReadOnly = true;
            this.ColDateInscription.Width = 80;
            // 
            // ColReferenceInscription
            // 
            this.ColReferenceInscription.HeaderText = "Référence";
            this.ColReferenceInscription.Name = "ColReferenceInscription";
            this.ColReferenceInscription.ReadOnly = true;
            this.ColReferenceInscription.Width = 70;
            // 
            // ColClientInscription
            // 
            this.ColClientInscription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColClientInscription.FillWeight = 35F;
            this.ColClientInscription.HeaderText = "Client";
            this.ColClientInscription.Name = "ColClientInscription";
            this.ColClientInscription.ReadOnly = true;
            // 
            // ColVendeurInscription
            // 
            this.ColVendeurInscription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColVendeurInscription.FillWeight = 25F;
            this.ColVendeurInscription.HeaderText = "Vendeur";
            this.ColVendeurInscription.Name = "ColVendeurInscription";
            this.ColVendeurInscription.ReadOnly = true;
            // 
            // ColSousTotalInscription
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColSousTotalInscription.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColSousTotalInscription.HeaderText = "Sous-total";
            this.ColSousTotalInscription.Name = "ColSousTotalInscription";
            this.ColSousTotalInscription.ReadOnly = true;
            // 
            // ColTPSInscription
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTPSInscription.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColTPSInscription.HeaderText = "TPS";
            this.ColTPSInscription.Name = "ColTPSInscription";
            this.ColTPSInscription.ReadOnly = true;
            // 
            // ColTVPInscription
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTVPInscription.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColTVPInscription.HeaderText = "TVP";
            this.ColTVPInscription.Name = "ColTVPInscription";
            this.ColTVPInscription.ReadOnly = true;
            // 
            // ColTotal
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTotal.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColTotal.HeaderText = "Total";
            this.ColTotal.Name = "ColTotal";
            this.ColTotal.ReadOnly = true;
            // 
            // ColTypeVente
            // 
            this.ColTypeVente.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColTypeVente.FillWeight = 15F;
            this.ColTypeVente.HeaderText = "Type de vente";
            this.ColTypeVente.Name = "ColTypeVente";
            this.ColTypeVente.ReadOnly = true;
            // 
            // ColProfit
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColProfit.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColProfit.HeaderText = "Profit";
            this.ColProfit.Name = "ColProfit";
            this.ColProfit.ReadOnly = true;
            this.ColProfit.Width = 60;
            // 
            // ColDeviseInscription
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColDeviseInscription.DefaultCellStyle = dataGridViewCellStyle10;
            this.ColDeviseInscription.HeaderText = "Devise";
            this.ColDeviseInscription.Name = "ColDeviseInscription";
            this.ColDeviseInscription.ReadOnly = true;
            this.ColDeviseInscription.Width = 60;
            // 
            // btnImprimerListeFactures
            // 
            this.btnImprimerListeFactures.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImprimerListeFactures.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImprimerListeFactures.FlatAppearance.BorderSize = 0;
            this.btnImprimerListeFactures.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImprimerListeFactures.Image = ((System.Drawing.Image)(resources.GetObject("btnImprimerListeFactures.Image")));
            this.btnImprimerListeFactures.Location = new System.Drawing.Point(1040, -1);
            this.btnImprimerListeFactures.Name = "btnImprimerListeFactures";
            this.btnImprimerListeFactures.Size = new System.Drawing.Size(23, 23);
            this.btnImprimerListeFactures.TabIndex = 1;
            this.btnImprimerListeFactures.TabStop = false;
            this.btnImprimerListeFactures.UseVisualStyleBackColor = true;
            this.btnImprimerListeFactures.Click += new System.EventHandler(this.btnImprimerListeFactures_Click);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(230, 6);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 13);
            this.label5.TabIndex = 47;
            this.label5.Text = "(AAAAMMJJ)";
            // 
            // tabJournalVentes
            // 
            this.tabJournalVentes.Controls.Add(this.cmbDeviseJournalVente);
            this.tabJournalVentes.Controls.Add(this.txtAchatMtnJournalVente);
            this.tabJournalVentes.Controls.Add(this.txtAchatJournalVente);
            this.tabJournalVentes.Controls.Add(this.txtVenteMtnJournalVente);
            this.tabJournalVentes.Controls.Add(this.txtVenteJournalVente);
            this.tabJournalVentes.Controls.Add(this.txtStockJournalVente);
            this.tabJournalVentes.Controls.Add(this.txtProduitJournalVente);
            this.tabJournalVentes.Controls.Add(this.txtFactureJournalVente);
            this.tabJournalVentes.Controls.Add(this.cmbCategorieJournalVente);
            this.tabJournalVentes.Controls.Add(this.cmbRecevableJournalVente);
            this.tabJournalVentes.Controls.Add(this.btnImprimerJournalVente);
            this.tabJournalVentes.Controls.Add(this.dgvJournalVente);
            this.tabJournalVentes.Image = null;
            this.tabJournalVentes.ImageSize = new System.Drawing.Size(16, 16);
            this.tabJournalVentes.Location = new System.Drawing.Point(0, 23);
            this.tabJournalVentes.Name = "tabJournalVentes";
            this.tabJournalVentes.ShowCloseButton = true;
            this.tabJournalVentes.Size = new System.Drawing.Size(1066, 377);
            this.tabJournalVentes.TabIndex = 3;
            this.tabJournalVentes.Text = "Journal des ventes";
            this.tabJournalVentes.ThemesEnabled = false;
            // 
            // cmbDeviseJournalVente
            // 
            this.cmbDeviseJournalVente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeviseJournalVente.FormattingEnabled = true;
            this.cmbDeviseJournalVente.Location = new System.Drawing.Point(1005, 15);
            this.cmbDeviseJournalVente.Name = "cmbDeviseJournalVente";
            this.cmbDeviseJournalVente.Size = new System.Drawing.Size(59, 23);
            this.cmbDeviseJournalVente.TabIndex = 9;
            // 
            // txtAchatMtnJournalVente
            // 
            this.txtAchatMtnJournalVente.Location = new System.Drawing.Point(785, 17);
            this.txtAchatMtnJournalVente.Name = "txtAchatMtnJournalVente";
            this.txtAchatMtnJournalVente.Size = new System.Drawing.Size(100, 21);
            this.txtAchatMtnJournalVente.TabIndex = 8;
            this.txtAchatMtnJournalVente.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtAchatJournalVente
            // 
            this.txtAchatJournalVente.Location = new System.Drawing.Point(715, 17);
            this.txtAchatJournalVente.Name = "txtAchatJournalVente";
            this.txtAchatJournalVente.Size = new System.Drawing.Size(68, 21);
            this.txtAchatJournalVente.TabIndex = 7;
            // 
            // txtVenteMtnJournalVente
            // 
            this.txtVenteMtnJournalVente.Location = new System.Drawing.Point(615, 17);
            this.txtVenteMtnJournalVente.Name = "txtVenteMtnJournalVente";
            this.txtVenteMtnJournalVente.Size = new System.Drawing.Size(98, 21);
            this.txtVenteMtnJournalVente.TabIndex = 6;
            this.txtVenteMtnJournalVente.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtVenteJournalVente
            // 
            this.txtVenteJournalVente.Location = new System.Drawing.Point(545, 17);
            this.txtVenteJournalVente.Name = "txtVenteJournalVente";
            this.txtVenteJournalVente.Size = new System.Drawing.Size(68, 21);
            this.txtVenteJournalVente.TabIndex = 5;
            // 
            // txtStockJournalVente
            // 
            this.txtStockJournalVente.Location = new System.Drawing.Point(476, 17);
            this.txtStockJournalVente.Name = "txtStockJournalVente";
            this.txtStockJournalVente.Size = new System.Drawing.Size(67, 21);
            this.txtStockJournalVente.TabIndex = 4;
            // 
            // txtProduitJournalVente
            // 
            this.txtProduitJournalVente.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtProduitJournalVente.Location = new System.Drawing.Point(353, 17);
            this.txtProduitJournalVente.Name = "txtProduitJournalVente";
            this.txtProduitJournalVente.Size = new System.Drawing.Size(121, 21);
            this.txtProduitJournalVente.TabIndex = 3;
            // 
            // txtFactureJournalVente
            // 
            this.txtFactureJournalVente.Location = new System.Drawing.Point(283, 17);
            this.txtFactureJournalVente.Name = "txtFactureJournalVente";
            this.txtFactureJournalVente.Size = new System.Drawing.Size(68, 21);
            this.txtFactureJournalVente.TabIndex = 2;
            // 
            // cmbCategorieJournalVente
            // 
            this.cmbCategorieJournalVente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategorieJournalVente.FormattingEnabled = true;
            this.cmbCategorieJournalVente.Location = new System.Drawing.Point(121, 15);
            this.cmbCategorieJournalVente.Name = "cmbCategorieJournalVente";
            this.cmbCategorieJournalVente.Size = new System.Drawing.Size(160, 23);
            this.cmbCategorieJournalVente.TabIndex = 1;
            // 
            // cmbRecevableJournalVente
            // 
            this.cmbRecevableJournalVente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRecevableJournalVente.FormattingEnabled = true;
            this.cmbRecevableJournalVente.Location = new System.Drawing.Point(0, 15);
            this.cmbRecevableJournalVente.Name = "cmbRecevableJournalVente";
            this.cmbRecevableJournalVente.Size = new System.Drawing.Size(119, 23);
            this.cmbRecevableJournalVente.TabIndex = 0;
            // 
            // btnImprimerJournalVente
            // 
            this.btnImprimerJournalVente.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImprimerJournalVente.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImprimerJournalVente.FlatAppearance.BorderSize = 0;
            this.btnImprimerJournalVente.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImprimerJournalVente.Image = ((System.Drawing.Image)(resources.GetObject("btnImprimerJournalVente.Image")));
            this.btnImprimerJournalVente.Location = new System.Drawing.Point(1040, -1);
            this.btnImprimerJournalVente.Name = "btnImprimerJournalVente";
            this.btnImprimerJournalVente.Size = new System.Drawing.Size(23, 23);
            this.btnImprimerJournalVente.TabIndex = 2;
            this.btnImprimerJournalVente.TabStop = false;
            this.btnImprimerJournalVente.UseVisualStyleBackColor = true;
            this.btnImprimerJournalVente.Click += new System.EventHandler(this.btnImprimerJournalVente_Click);
            // 
            // dgvJournalVente
            // 
            this.dgvJournalVente.AllowUserToAddRows = false;
            this.dgvJournalVente.AllowUserToDeleteRows = false;
            this.dgvJournalVente.AllowUserToResizeRows = false;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvJournalVente.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle11;
            this.dgvJournalVente.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvJournalVente.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvJournalVente.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvJournalVente.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvJournalVente.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvJournalVente.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle12;
            this.dgvJournalVente.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvJournalVente.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColRecevableJournal,
            this.ColCategorieJournal,
            this.ColFactureJournal,
            this.ColProduitJournal,
            this.ColStockJournal,
            this.ColCompteVenteJournal,
            this.ColMtnVenteJournal,
            this.ColCompteAchatJournal,
            this.ColMtnAchatJournal,
            this.ColMajorationJournal,
            this.ColProfitBruteJournal,
            this.ColDeviseJournal});
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvJournalVente.DefaultCellStyle = dataGridViewCellStyle13;
            this.dgvJournalVente.EnableHeadersVisualStyles = false;
            this.dgvJournalVente.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvJournalVente.Location = new System.Drawing.Point(0, 39);
            this.dgvJournalVente.MultiSelect = false;
            this.dgvJournalVente.Name = "dgvJournalVente";
            this.dgvJournalVente.ReadOnly = true;
            this.dgvJournalVente.RowHeadersVisible = false;
            this.dgvJournalVente.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvJournalVente.Size = new System.Drawing.Size(1066, 0);
            this.dgvJournalVente.TabIndex = 1;
            this.dgvJournalVente.TabStop = false;
            this.dgvJournalVente.VirtualMode = true;
            this.dgvJournalVente.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvJournalVente_CellClick);
            this.dgvJournalVente.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvJournalVente_CellFormatting);
            this.dgvJournalVente.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvJournalVente_CellValueNeeded);
            this.dgvJournalVente.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvJournalVente_ColumnHeaderMouseClick);
            // 
            // ColRecevableJournal
            // 
            this.ColRecevableJournal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColRecevableJournal.FillWeight = 30F;
            this.ColRecevableJournal.HeaderText = "Recevable";
            this.ColRecevableJournal.Name = "ColRecevableJournal";
            this.ColRecevableJournal.ReadOnly = true;
            this.ColRecevableJournal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColCategorieJournal
            // 
            this.ColCategorieJournal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColCategorieJournal.FillWeight = 40F;
            this.ColCategorieJournal.HeaderText = "Catégorie";
            this.ColCategorieJournal.Name = "ColCategorieJournal";
            this.ColCategorieJournal.ReadOnly = true;
            // 
            // ColFactureJournal
            // 
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColFactureJournal.DefaultCellStyle = dataGridViewCellStyle14;
            this.ColFactureJournal.HeaderText = "Facture";
            this.ColFactureJournal.Name = "ColFactureJournal";
            this.ColFactureJournal.ReadOnly = true;
            this.ColFactureJournal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColFactureJournal.Width = 70;
            // 
            // ColProduitJournal
            // 
            this.ColProduitJournal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColProduitJournal.FillWeight = 30F;
            this.ColProduitJournal.HeaderText = "Produit";
            this.ColProduitJournal.Name = "ColProduitJournal";
            this.ColProduitJournal.ReadOnly = true;
            this.ColProduitJournal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColStockJournal
            // 
            this.ColStockJournal.HeaderText = "Stock";
            this.ColStockJournal.Name = "ColStockJournal";
            this.ColStockJournal.ReadOnly = true;
            this.ColStockJournal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColStockJournal.Width = 70;
            // 
            // ColCompteVenteJournal
            // 
            this.ColCompteVenteJournal.HeaderText = "Vente";
            this.ColCompteVenteJournal.Name = "ColCompteVenteJournal";
            this.ColCompteVenteJournal.ReadOnly = true;
            this.ColCompteVenteJournal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColCompteVenteJournal.Width = 70;
            // 
            // ColMtnVenteJournal
            // 
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColMtnVenteJournal.DefaultCellStyle = dataGridViewCellStyle15;
            this.ColMtnVenteJournal.HeaderText = "Vente - Montant";
            this.ColMtnVenteJournal.Name = "ColMtnVenteJournal";
            this.ColMtnVenteJournal.ReadOnly = true;
            this.ColMtnVenteJournal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColCompteAchatJournal
            // 
            this.ColCompteAchatJournal.HeaderText = "Achat";
            this.ColCompteAchatJournal.Name = "ColCompteAchatJournal";
            this.ColCompteAchatJournal.ReadOnly = true;
            this.ColCompteAchatJournal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColCompteAchatJournal.Width = 70;
            // 
            // ColMtnAchatJournal
            // 
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColMtnAchatJournal.DefaultCellStyle = dataGridViewCellStyle16;
            this.ColMtnAchatJournal.HeaderText = "Achat - Montant";
            this.ColMtnAchatJournal.Name = "ColMtnAchatJournal";
            this.ColMtnAchatJournal.ReadOnly = true;
            this.ColMtnAchatJournal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColMajorationJournal
            // 
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColMajorationJournal.DefaultCellStyle = dataGridViewCellStyle17;
            this.ColMajorationJournal.HeaderText = "Maj.";
            this.ColMajorationJournal.Name = "ColMajorationJournal";
            this.ColMajorationJournal.ReadOnly = true;
            this.ColMajorationJournal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColMajorationJournal.Width = 60;
            // 
            // ColProfitBruteJournal
            // 
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColProfitBruteJournal.DefaultCellStyle = dataGridViewCellStyle18;
            this.ColProfitBruteJournal.HeaderText = "P. brute";
            this.ColProfitBruteJournal.Name = "ColProfitBruteJournal";
            this.ColProfitBruteJournal.ReadOnly = true;
            this.ColProfitBruteJournal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColProfitBruteJournal.Width = 60;
            // 
            // ColDeviseJournal
            // 
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColDeviseJournal.DefaultCellStyle = dataGridViewCellStyle19;
            this.ColDeviseJournal.HeaderText = "Devise";
            this.ColDeviseJournal.Name = "ColDeviseJournal";
            this.ColDeviseJournal.ReadOnly = true;
            this.ColDeviseJournal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColDeviseJournal.Width = 60;
            // 
            // tabPaiements
            // 
            this.tabPaiements.Controls.Add(this.txtNumeroClientPaiement);
            this.tabPaiements.Controls.Add(this.txtUsagerLstPaiements);
            this.tabPaiements.Controls.Add(this.cmbModePaiementLstPaiements);
            this.tabPaiements.Controls.Add(this.cmbDeviseLstPaiements);
            this.tabPaiements.Controls.Add(this.txtMontantLstPaiements);
            this.tabPaiements.Controls.Add(this.txtDatePayeLstPaiements);
            this.tabPaiements.Controls.Add(this.txtClientLstPaiements);
            this.tabPaiements.Controls.Add(this.txtDateRefLstPaiements);
            this.tabPaiements.Controls.Add(this.txtReferenceLstPaiements);
            this.tabPaiements.Controls.Add(this.txtFactureLstPaiements);
            this.tabPaiements.Controls.Add(this.cmbTypeLstPaiements);
            this.tabPaiements.Controls.Add(this.cmbRecevableLstPaiements);
            this.tabPaiements.Controls.Add(this.btnImprimerListePaiements);
            this.tabPaiements.Controls.Add(this.dgvPaiements);
            this.tabPaiements.Controls.Add(this.label6);
            this.tabPaiements.Controls.Add(this.label7);
            this.tabPaiements.Image = null;
            this.tabPaiements.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPaiements.Location = new System.Drawing.Point(0, 23);
            this.tabPaiements.Name = "tabPaiements";
            this.tabPaiements.ShowCloseButton = true;
            this.tabPaiements.Size = new System.Drawing.Size(1066, 377);
            this.tabPaiements.TabIndex = 4;
            this.tabPaiements.Text = "Liste des paiements";
            this.tabPaiements.ThemesEnabled = false;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(665, 6);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(69, 13);
            this.label7.TabIndex = 48;
            this.label7.Text = "(AAAAMMJJ)";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(328, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(69, 13);
            this.label6.TabIndex = 47;
            this.label6.Text = "(AAAAMMJJ)";
            // 
            // dgvPaiements
            // 
            this.dgvPaiements.AllowUserToAddRows = false;
            this.dgvPaiements.AllowUserToDeleteRows = false;
            this.dgvPaiements.AllowUserToResizeRows = false;
            dataGridViewCellStyle20.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvPaiements.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle20;
            this.dgvPaiements.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPaiements.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvPaiements.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPaiements.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPaiements.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle21.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle21.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle21.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle21.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle21.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPaiements.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle21;
            this.dgvPaiements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPaiements.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColRecevablePaiement,
            this.ColTypePaiement,
            this.ColFacturePaiement,
            this.ColReferencePaiement,
            this.ColDateRefPaiement,
            this.ColNumeroClientPaiement,
            this.ColClientPaiement,
            this.ColDatePayePaiement,
            this.ColMontantPaiement,
            this.ColDevisePaiement,
            this.ColModePaiement,
            this.ColUsagerPaiement});
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle22.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle22.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle22.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle22.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle22.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle22.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPaiements.DefaultCellStyle = dataGridViewCellStyle22;
            this.dgvPaiements.EnableHeadersVisualStyles = false;
            this.dgvPaiements.GridColor = System.Drawing.SystemColors.Window;
            this.dgvPaiements.Location = new System.Drawing.Point(0, 39);
            this.dgvPaiements.MultiSelect = false;
            this.dgvPaiements.Name = "dgvPaiements";
            this.dgvPaiements.ReadOnly = true;
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle23.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle23.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle23.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle23.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle23.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPaiements.RowHeadersDefaultCellStyle = dataGridViewCellStyle23;
            this.dgvPaiements.RowHeadersVisible = false;
            this.dgvPaiements.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPaiements.Size = new System.Drawing.Size(1066, 0);
            this.dgvPaiements.TabIndex = 0;
            this.dgvPaiements.TabStop = false;
            this.dgvPaiements.VirtualMode = true;
            this.dgvPaiements.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPaiements_CellClick);
            this.dgvPaiements.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvPaiements_CellFormatting);
            this.dgvPaiements.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvPaiements_CellValueNeeded);
            this.dgvPaiements.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvPaiements_ColumnHeaderMouseClick);
            // 
            // ColRecevablePaiement
            // 
            this.ColRecevablePaiement.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle24.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColRecevablePaiement.DefaultCellStyle = dataGridViewCellStyle24;
            this.ColRecevablePaiement.FillWeight = 20F;
            this.ColRecevablePaiement.HeaderText = "Recevable";
            this.ColRecevablePaiement.Name = "ColRecevablePaiement";
            this.ColRecevablePaiement.ReadOnly = true;
            // 
            // ColTypePaiement
            // 
            dataGridViewCellStyle25.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle25.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColTypePaiement.DefaultCellStyle = dataGridViewCellStyle25;
            this.ColTypePaiement.HeaderText = "Type";
            this.ColTypePaiement.Name = "ColTypePaiement";
            this.ColTypePaiement.ReadOnly = true;
            // 
            // ColFacturePaiement
            // 
            this.ColFacturePaiement.HeaderText = "Facture";
            this.ColFacturePaiement.Name = "ColFacturePaiement";
            this.ColFacturePaiement.ReadOnly = true;
            this.ColFacturePaiement.Width = 70;
            // 
            // ColReferencePaiement
            // 
            dataGridViewCellStyle26.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle26.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColReferencePaiement.DefaultCellStyle = dataGridViewCellStyle26;
            this.ColReferencePaiement.HeaderText = "Référence";
            this.ColReferencePaiement.Name = "ColReferencePaiement";
            this.ColReferencePaiement.ReadOnly = true;
            this.ColReferencePaiement.Width = 70;
            // 
            // ColDateRefPaiement
            // 
            this.ColDateRefPaiement.HeaderText = "Date transac.";
            this.ColDateRefPaiement.Name = "ColDateRefPaiement";
            this.ColDateRefPaiement.ReadOnly = true;
            this.ColDateRefPaiement.Width = 80;
            // 
            // ColNumeroClientPaiement
            // 
            this.ColNumeroClientPaiement.HeaderText = "# Client";
            this.ColNumeroClientPaiement.Name = "ColNumeroClientPaiement";
            this.ColNumeroClientPaiement.ReadOnly = true;
            this.ColNumeroClientPaiement.Width = 90;
            // 
            // ColClientPaiement
            // 
            this.ColClientPaiement.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColClientPaiement.FillWeight = 40F;
            this.ColClientPaiement.HeaderText = "Client";
            this.ColClientPaiement.Name = "ColClientPaiement";
            this.ColClientPaiement.ReadOnly = true;
            // 
            // ColDatePayePaiement
            // 
            this.ColDatePayePaiement.HeaderText = "Date payé";
            this.ColDatePayePaiement.Name = "ColDatePayePaiement";
            this.ColDatePayePaiement.ReadOnly = true;
            this.ColDatePayePaiement.Width = 80;
            // 
            // ColMontantPaiement
            // 
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle27.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColMontantPaiement.DefaultCellStyle = dataGridViewCellStyle27;
            this.ColMontantPaiement.HeaderText = "Montant pmt";
            this.ColMontantPaiement.Name = "ColMontantPaiement";
            this.ColMontantPaiement.ReadOnly = true;
            // 
            // ColDevisePaiement
            // 
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColDevisePaiement.DefaultCellStyle = dataGridViewCellStyle28;
            this.ColDevisePaiement.HeaderText = "Devise";
            this.ColDevisePaiement.Name = "ColDevisePaiement";
            this.ColDevisePaiement.ReadOnly = true;
            this.ColDevisePaiement.Width = 60;
            // 
            // ColModePaiement
            // 
            this.ColModePaiement.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle29.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColModePaiement.DefaultCellStyle = dataGridViewCellStyle29;
            this.ColModePaiement.FillWeight = 20F;
            this.ColModePaiement.HeaderText = "Mode de pmt";
            this.ColModePaiement.Name = "ColModePaiement";
            this.ColModePaiement.ReadOnly = true;
            // 
            // ColUsagerPaiement
            // 
            this.ColUsagerPaiement.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColUsagerPaiement.FillWeight = 20F;
            this.ColUsagerPaiement.HeaderText = "Usager";
            this.ColUsagerPaiement.Name = "ColUsagerPaiement";
            this.ColUsagerPaiement.ReadOnly = true;
            // 
            // btnImprimerListePaiements
            // 
            this.btnImprimerListePaiements.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImprimerListePaiements.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImprimerListePaiements.FlatAppearance.BorderSize = 0;
            this.btnImprimerListePaiements.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImprimerListePaiements.Image = ((System.Drawing.Image)(resources.GetObject("btnImprimerListePaiements.Image")));
            this.btnImprimerListePaiements.Location = new System.Drawing.Point(1040, -1);
            this.btnImprimerListePaiements.Name = "btnImprimerListePaiements";
            this.btnImprimerListePaiements.Size = new System.Drawing.Size(23, 23);
            this.btnImprimerListePaiements.TabIndex = 2;
            this.btnImprimerListePaiements.TabStop = false;
            this.btnImprimerListePaiements.UseVisualStyleBackColor = true;
            this.btnImprimerListePaiements.Click += new System.EventHandler(this.btnImprimerListePaiements_Click);
            // 
            // cmbRecevableLstPaiements
            // 
            this.cmbRecevableLstPaiements.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRecevableLstPaiements.FormattingEnabled = true;
            this.cmbRecevableLstPaiements.Location = new System.Drawing.Point(0, 15);
            this.cmbRecevableLstPaiements.Name = "cmbRecevableLstPaiements";
            this.cmbRecevableLstPaiements.Size = new System.Drawing.Size(80, 23);
            this.cmbRecevableLstPaiements.TabIndex = 0;
            // 
            // cmbTypeLstPaiements
            // 
            this.cmbTypeLstPaiements.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeLstPaiements.FormattingEnabled = true;
            this.cmbTypeLstPaiements.Location = new System.Drawing.Point(84, 15);
            this.cmbTypeLstPaiements.Name = "cmbTypeLstPaiements";
            this.cmbTypeLstPaiements.Size = new System.Drawing.Size(97, 23);
            this.cmbTypeLstPaiements.TabIndex = 1;
            // 
            // txtFactureLstPaiements
            // 
            this.txtFactureLstPaiements.Location = new System.Drawing.Point(183, 17);
            this.txtFactureLstPaiements.Name = "txtFactureLstPaiements";
            this.txtFactureLstPaiements.Size = new System.Drawing.Size(68, 21);
            this.txtFactureLstPaiements.TabIndex = 2;
            // 
            // txtReferenceLstPaiements
            // 
            this.txtReferenceLstPaiements.Location = new System.Drawing.Point(253, 17);
            this.txtReferenceLstPaiements.Name = "txtReferenceLstPaiements";
            this.txtReferenceLstPaiements.Size = new System.Drawing.Size(68, 21);
            this.txtReferenceLstPaiements.TabIndex = 3;
            // 
            // txtDateRefLstPaiements
            // 
            this.txtDateRefLstPaiements.Location = new System.Drawing.Point(323, 17);
            this.txtDateRefLstPaiements.Name = "txtDateRefLstPaiements";
            this.txtDateRefLstPaiements.Size = new System.Drawing.Size(78, 21);
            this.txtDateRefLstPaiements.TabIndex = 4;
            // 
            // txtClientLstPaiements
            // 
            this.txtClientLstPaiements.Location = new System.Drawing.Point(493, 17);
            this.txtClientLstPaiements.Name = "txtClientLstPaiements";
            this.txtClientLstPaiements.Size = new System.Drawing.Size(166, 21);
            this.txtClientLstPaiements.TabIndex = 6;
            // 
            // txtDatePayeLstPaiements
            // 
            this.txtDatePayeLstPaiements.Location = new System.Drawing.Point(661, 17);
            this.txtDatePayeLstPaiements.Name = "txtDatePayeLstPaiements";
            this.txtDatePayeLstPaiements.Size = new System.Drawing.Size(78, 21);
            this.txtDatePayeLstPaiements.TabIndex = 7;
            // 
            // txtMontantLstPaiements
            // 
            this.txtMontantLstPaiements.Location = new System.Drawing.Point(740, 17);
            this.txtMontantLstPaiements.Name = "txtMontantLstPaiements";
            this.txtMontantLstPaiements.Size = new System.Drawing.Size(98, 21);
            this.txtMontantLstPaiements.TabIndex = 8;
            this.txtMontantLstPaiements.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cmbDeviseLstPaiements
            // 
            this.cmbDeviseLstPaiements.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeviseLstPaiements.FormattingEnabled = true;
            this.cmbDeviseLstPaiements.Location = new System.Drawing.Point(839, 15);
            this.cmbDeviseLstPaiements.Name = "cmbDeviseLstPaiements";
            this.cmbDeviseLstPaiements.Size = new System.Drawing.Size(58, 23);
            this.cmbDeviseLstPaiements.TabIndex = 9;
            // 
            // cmbModePaiementLstPaiements
            // 
            this.cmbModePaiementLstPaiements.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModePaiementLstPaiements.FormattingEnabled = true;
            this.cmbModePaiementLstPaiements.Location = new System.Drawing.Point(899, 15);
            this.cmbModePaiementLstPaiements.Name = "cmbModePaiementLstPaiements";
            this.cmbModePaiementLstPaiements.Size = new System.Drawing.Size(76, 23);
            this.cmbModePaiementLstPaiements.TabIndex = 10;
            // 
            // txtUsagerLstPaiements
            // 
            this.txtUsagerLstPaiements.Location = new System.Drawing.Point(981, 17);
            this.txtUsagerLstPaiements.Name = "txtUsagerLstPaiements";
            this.txtUsagerLstPaiements.Size = new System.Drawing.Size(81, 21);
            this.txtUsagerLstPaiements.TabIndex = 11;
            // 
            // txtNumeroClientPaiement
            // 
            this.txtNumeroClientPaiement.Location = new System.Drawing.Point(403, 17);
            this.txtNumeroClientPaiement.Name = "txtNumeroClientPaiement";
            this.txtNumeroClientPaiement.Size = new System.Drawing.Size(84, 21);
            this.txtNumeroClientPaiement.TabIndex = 5;
            // 
            // tabInscriptionsGL
            // 
            this.tabInscriptionsGL.Controls.Add(this.cmbDeviseInscription);
            this.tabInscriptionsGL.Controls.Add(this.txtMontantInscription);
            this.tabInscriptionsGL.Controls.Add(this.txtCompteInscription);
            this.tabInscriptionsGL.Controls.Add(this.txtNoCompteInscription);
            this.tabInscriptionsGL.Controls.Add(this.txtClientInscription);
            this.tabInscriptionsGL.Controls.Add(this.txtDateInscription);
            this.tabInscriptionsGL.Controls.Add(this.txtFactureInscription);
            this.tabInscriptionsGL.Controls.Add(this.txtNumeroInscription);
            this.tabInscriptionsGL.Controls.Add(this.cmbTypeInscription);
            this.tabInscriptionsGL.Controls.Add(this.cmbRecevableInscription);
            this.tabInscriptionsGL.Controls.Add(this.chkInclureGainsPertes);
            this.tabInscriptionsGL.Controls.Add(this.label4);
            this.tabInscriptionsGL.Controls.Add(this.chkInclureReglementEscompte);
            this.tabInscriptionsGL.Controls.Add(this.chkInclureInscriptionPaiement);
            this.tabInscriptionsGL.Controls.Add(this.chkInclureInscriptionTransaction);
            this.tabInscriptionsGL.Controls.Add(this.btnImprimerInscriptions);
            this.tabInscriptionsGL.Controls.Add(this.dgvInscriptionsGL);
            this.tabInscriptionsGL.Controls.Add(this.label8);
            this.tabInscriptionsGL.Image = null;
            this.tabInscriptionsGL.ImageSize = new System.Drawing.Size(16, 16);
            this.tabInscriptionsGL.Location = new System.Drawing.Point(0, 23);
            this.tabInscriptionsGL.Name = "tabInscriptionsGL";
            this.tabInscriptionsGL.ShowCloseButton = true;
            this.tabInscriptionsGL.Size = new System.Drawing.Size(1066, 377);
            this.tabInscriptionsGL.TabIndex = 2;
            this.tabInscriptionsGL.Text = "Inscriptions";
            this.tabInscriptionsGL.ThemesEnabled = false;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(376, 19);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(69, 13);
            this.label8.TabIndex = 47;
            this.label8.Text = "(AAAAMMJJ)";
            // 
            // dgvInscriptionsGL
            // 
            this.dgvInscriptionsGL.AllowUserToAddRows = false;
            this.dgvInscriptionsGL.AllowUserToDeleteRows = false;
            this.dgvInscriptionsGL.AllowUserToResizeRows = false;
            dataGridViewCellStyle30.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvInscriptionsGL.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle30;
            this.dgvInscriptionsGL.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvInscriptionsGL.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvInscriptionsGL.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvInscriptionsGL.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvInscriptionsGL.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle31.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle31.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle31.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle31.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle31.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle31.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvInscriptionsGL.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle31;
            this.dgvInscriptionsGL.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInscriptionsGL.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColRecevableInscriptionGL,
            this.ColTypeInscriptionGL,
            this.ColNumeroInscriptionGL,
            this.ColNumeroFactureInscriptionGL,
            this.ColDateInscriptionGL,
            this.ColClientInscriptionGL,
            this.ColNumeroCompteInscriptionGL,
            this.ColCompteInscriptionGL,
            this.ColMontantInscriptionGL,
            this.ColDeviseInscriptionGL});
            dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle32.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle32.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle32.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle32.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle32.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle32.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvInscriptionsGL.DefaultCellStyle = dataGridViewCellStyle32;
            this.dgvInscriptionsGL.EnableHeadersVisualStyles = false;
            this.dgvInscriptionsGL.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvInscriptionsGL.Location = new System.Drawing.Point(0, 52);
            this.dgvInscriptionsGL.MultiSelect = false;
            this.dgvInscriptionsGL.Name = "dgvInscriptionsGL";
            this.dgvInscriptionsGL.ReadOnly = true;
            this.dgvInscriptionsGL.RowHeadersVisible = false;
            this.dgvInscriptionsGL.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvInscriptionsGL.Size = new System.Drawing.Size(1066, 0);
            this.dgvInscriptionsGL.TabIndex = 0;
            this.dgvInscriptionsGL.TabStop = false;
            this.dgvInscriptionsGL.VirtualMode = true;
            this.dgvInscriptionsGL.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvInscriptionsGL_CellClick);
            this.dgvInscriptionsGL.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvInscriptionsGL_CellValueNeeded);
            this.dgvInscriptionsGL.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvInscriptionsGL_ColumnHeaderMouseClick);
            // 
            // ColRecevableInscriptionGL
            // 
            this.ColRecevableInscriptionGL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColRecevableInscriptionGL.FillWeight = 30F;
            this.ColRecevableInscriptionGL.HeaderText = "Recevable";
            this.ColRecevableInscriptionGL.Name = "ColRecevableInscriptionGL";
            this.ColRecevableInscriptionGL.ReadOnly = true;
            // 
            // ColTypeInscriptionGL
            // 
            this.ColTypeInscriptionGL.HeaderText = "Type";
            this.ColTypeInscriptionGL.Name = "ColTypeInscriptionGL";
            this.ColTypeInscriptionGL.ReadOnly = true;
            this.ColTypeInscriptionGL.Width = 80;
            // 
            // ColNumeroInscriptionGL
            // 
            dataGridViewCellStyle33.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle33.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColNumeroInscriptionGL.DefaultCellStyle = dataGridViewCellStyle33;
            this.ColNumeroInscriptionGL.HeaderText = "Numéro";
            this.ColNumeroInscriptionGL.Name = "ColNumeroInscriptionGL";
            this.ColNumeroInscriptionGL.ReadOnly = true;
            this.ColNumeroInscriptionGL.Width = 70;
            // 
            // ColNumeroFactureInscriptionGL
            // 
            dataGridViewCellStyle34.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle34.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColNumeroFactureInscriptionGL.DefaultCellStyle = dataGridViewCellStyle34;
            this.ColNumeroFactureInscriptionGL.HeaderText = "Facture";
            this.ColNumeroFactureInscriptionGL.Name = "ColNumeroFactureInscriptionGL";
            this.ColNumeroFactureInscriptionGL.ReadOnly = true;
            this.ColNumeroFactureInscriptionGL.Width = 70;
            // 
            // ColDateInscriptionGL
            // 
            this.ColDateInscriptionGL.HeaderText = "Date";
            this.ColDateInscriptionGL.Name = "ColDateInscriptionGL";
            this.ColDateInscriptionGL.ReadOnly = true;
            this.ColDateInscriptionGL.Width = 80;
            // 
            // ColClientInscriptionGL
            // 
            this.ColClientInscriptionGL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColClientInscriptionGL.FillWeight = 40F;
            this.ColClientInscriptionGL.HeaderText = "Client";
            this.ColClientInscriptionGL.Name = "ColClientInscriptionGL";
            this.ColClientInscriptionGL.ReadOnly = true;
            // 
            // ColNumeroCompteInscriptionGL
            // 
            this.ColNumeroCompteInscriptionGL.HeaderText = "No compte";
            this.ColNumeroCompteInscriptionGL.Name = "ColNumeroCompteInscriptionGL";
            this.ColNumeroCompteInscriptionGL.ReadOnly = true;
            this.ColNumeroCompteInscriptionGL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColCompteInscriptionGL
            // 
            this.ColCompteInscriptionGL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColCompteInscriptionGL.FillWeight = 30F;
            this.ColCompteInscriptionGL.HeaderText = "Compte";
            this.ColCompteInscriptionGL.Name = "ColCompteInscriptionGL";
            this.ColCompteInscriptionGL.ReadOnly = true;
            this.ColCompteInscriptionGL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColMontantInscriptionGL
            // 
            dataGridViewCellStyle35.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColMontantInscriptionGL.DefaultCellStyle = dataGridViewCellStyle35;
            this.ColMontantInscriptionGL.HeaderText = "Montant";
            this.ColMontantInscriptionGL.Name = "ColMontantInscriptionGL";
            this.ColMontantInscriptionGL.ReadOnly = true;
            this.ColMontantInscriptionGL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColDeviseInscriptionGL
            // 
            dataGridViewCellStyle36.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColDeviseInscriptionGL.DefaultCellStyle = dataGridViewCellStyle36;
            this.ColDeviseInscriptionGL.HeaderText = "Devise";
            this.ColDeviseInscriptionGL.Name = "ColDeviseInscriptionGL";
            this.ColDeviseInscriptionGL.ReadOnly = true;
            this.ColDeviseInscriptionGL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColDeviseInscriptionGL.Width = 60;
            // 
            // btnImprimerInscriptions
            // 
            this.btnImprimerInscriptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImprimerInscriptions.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImprimerInscriptions.FlatAppearance.BorderSize = 0;
            this.btnImprimerInscriptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImprimerInscriptions.Image = ((System.Drawing.Image)(resources.GetObject("btnImprimerInscriptions.Image")));
            this.btnImprimerInscriptions.Location = new System.Drawing.Point(1040, -1);
            this.btnImprimerInscriptions.Name = "btnImprimerInscriptions";
            this.btnImprimerInscriptions.Size = new System.Drawing.Size(23, 23);
            this.btnImprimerInscriptions.TabIndex = 2;
            this.btnImprimerInscriptions.TabStop = false;
            this.btnImprimerInscriptions.UseVisualStyleBackColor = true;
            this.btnImprimerInscriptions.Click += new System.EventHandler(this.btnImprimerInscriptions_Click);
            // 
            // chkInclureGainsPertes
            // 
            this.chkInclureGainsPertes.AutoSize = true;
            this.chkInclureGainsPertes.Location = new System.Drawing.Point(708, 1);
            this.chkInclureGainsPertes.Name = "chkInclureGainsPertes";
            this.chkInclureGainsPertes.Size = new System.Drawing.Size(214, 19);
            this.chkInclureGainsPertes.TabIndex = 7;
            this.chkInclureGainsPertes.TabStop = false;
            this.chkInclureGainsPertes.Text = "Gains && Pertes sur taux de change";
            this.chkInclureGainsPertes.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(3, 2);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 15);
            this.label4.TabIndex = 6;
            this.label4.Text = "Inscriptions :";
            // 
            // chkInclureReglementEscompte
            // 
            this.chkInclureReglementEscompte.AutoSize = true;
            this.chkInclureReglementEscompte.Location = new System.Drawing.Point(506, 1);
            this.chkInclureReglementEscompte.Name = "chkInclureReglementEscompte";
            this.chkInclureReglementEscompte.Size = new System.Drawing.Size(196, 19);
            this.chkInclureReglementEscompte.TabIndex = 5;
            this.chkInclureReglementEscompte.TabStop = false;
            this.chkInclureReglementEscompte.Text = "Règlements && Écarts de caisse";
            this.chkInclureReglementEscompte.UseVisualStyleBackColor = true;
            // 
            // chkInclureInscriptionPaiement
            // 
            this.chkInclureInscriptionPaiement.AutoSize = true;
            this.chkInclureInscriptionPaiement.Location = new System.Drawing.Point(198, 1);
            this.chkInclureInscriptionPaiement.Name = "chkInclureInscriptionPaiement";
            this.chkInclureInscriptionPaiement.Size = new System.Drawing.Size(302, 19);
            this.chkInclureInscriptionPaiement.TabIndex = 4;
            this.chkInclureInscriptionPaiement.TabStop = false;
            this.chkInclureInscriptionPaiement.Text = "Paiements, Dépôts && Escomptes prompt paiement";
            this.chkInclureInscriptionPaiement.UseVisualStyleBackColor = true;
            // 
            // chkInclureInscriptionTransaction
            // 
            this.chkInclureInscriptionTransaction.AutoSize = true;
            this.chkInclureInscriptionTransaction.Location = new System.Drawing.Point(96, 1);
            this.chkInclureInscriptionTransaction.Name = "chkInclureInscriptionTransaction";
            this.chkInclureInscriptionTransaction.Size = new System.Drawing.Size(96, 19);
            this.chkInclureInscriptionTransaction.TabIndex = 3;
            this.chkInclureInscriptionTransaction.TabStop = false;
            this.chkInclureInscriptionTransaction.Text = "Transactions";
            this.chkInclureInscriptionTransaction.UseVisualStyleBackColor = true;
            // 
            // cmbRecevableInscription
            // 
            this.cmbRecevableInscription.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRecevableInscription.FormattingEnabled = true;
            this.cmbRecevableInscription.Location = new System.Drawing.Point(0, 28);
            this.cmbRecevableInscription.Name = "cmbRecevableInscription";
            this.cmbRecevableInscription.Size = new System.Drawing.Size(149, 23);
            this.cmbRecevableInscription.TabIndex = 0;
            // 
            // cmbTypeInscription
            // 
            this.cmbTypeInscription.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeInscription.FormattingEnabled = true;
            this.cmbTypeInscription.Location = new System.Drawing.Point(151, 28);
            this.cmbTypeInscription.Name = "cmbTypeInscription";
            this.cmbTypeInscription.Size = new System.Drawing.Size(79, 23);
            this.cmbTypeInscription.TabIndex = 1;
            // 
            // txtNumeroInscription
            // 
            this.txtNumeroInscription.Location = new System.Drawing.Point(232, 30);
            this.txtNumeroInscription.Name = "txtNumeroInscription";
            this.txtNumeroInscription.Size = new System.Drawing.Size(67, 21);
            this.txtNumeroInscription.TabIndex = 2;
            // 
            // txtFactureInscription
            // 
            this.txtFactureInscription.Location = new System.Drawing.Point(301, 30);
            this.txtFactureInscription.Name = "txtFactureInscription";
            this.txtFactureInscription.Size = new System.Drawing.Size(68, 21);
            this.txtFactureInscription.TabIndex = 3;
            // 
            // txtDateInscription
            // 
            this.txtDateInscription.Location = new System.Drawing.Point(371, 30);
            this.txtDateInscription.Name = "txtDateInscription";
            this.txtDateInscription.Size = new System.Drawing.Size(78, 21);
            this.txtDateInscription.TabIndex = 4;
            // 
            // txtClientInscription
            // 
            this.txtClientInscription.Location = new System.Drawing.Point(451, 30);
            this.txtClientInscription.Name = "txtClientInscription";
            this.txtClientInscription.Size = new System.Drawing.Size(200, 21);
            this.txtClientInscription.TabIndex = 5;
            // 
            // txtNoCompteInscription
            // 
            this.txtNoCompteInscription.Location = new System.Drawing.Point(653, 30);
            this.txtNoCompteInscription.Name = "txtNoCompteInscription";
            this.txtNoCompteInscription.Size = new System.Drawing.Size(98, 21);
            this.txtNoCompteInscription.TabIndex = 6;
            // 
            // txtCompteInscription
            // 
            this.txtCompteInscription.Location = new System.Drawing.Point(753, 30);
            this.txtCompteInscription.Name = "txtCompteInscription";
            this.txtCompteInscription.Size = new System.Drawing.Size(150, 21);
            this.txtCompteInscription.TabIndex = 7;
            // 
            // txtMontantInscription
            // 
            this.txtMontantInscription.Location = new System.Drawing.Point(905, 30);
            this.txtMontantInscription.Name = "txtMontantInscription";
            this.txtMontantInscription.Size = new System.Drawing.Size(98, 21);
            this.txtMontantInscription.TabIndex = 8;
            this.txtMontantInscription.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cmbDeviseInscription
            // 
            this.cmbDeviseInscription.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeviseInscription.FormattingEnabled = true;
            this.cmbDeviseInscription.Location = new System.Drawing.Point(1005, 28);
            this.cmbDeviseInscription.Name = "cmbDeviseInscription";
            this.cmbDeviseInscription.Size = new System.Drawing.Size(58, 23);
            this.cmbDeviseInscription.TabIndex = 9;
            // 
            // tabGrandLivre
            // 
            this.tabGrandLivre.Controls.Add(this.dgvGrandLivre);
            this.tabGrandLivre.Controls.Add(this.btnImprimerGrandLivre);
            this.tabGrandLivre.Image = null;
            this.tabGrandLivre.ImageSize = new System.Drawing.Size(16, 16);
            this.tabGrandLivre.Location = new System.Drawing.Point(0, 23);
            this.tabGrandLivre.Name = "tabGrandLivre";
            this.tabGrandLivre.ShowCloseButton = true;
            this.tabGrandLivre.Size = new System.Drawing.Size(1066, 377);
            this.tabGrandLivre.TabIndex = 5;
            this.tabGrandLivre.Text = "Grand livre";
            this.tabGrandLivre.ThemesEnabled = false;
            // 
            // btnImprimerGrandLivre
            // 
            this.btnImprimerGrandLivre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImprimerGrandLivre.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImprimerGrandLivre.FlatAppearance.BorderSize = 0;
            this.btnImprimerGrandLivre.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImprimerGrandLivre.Image = ((System.Drawing.Image)(resources.GetObject("btnImprimerGrandLivre.Image")));
            this.btnImprimerGrandLivre.Location = new System.Drawing.Point(1040, 10);
            this.btnImprimerGrandLivre.Name = "btnImprimerGrandLivre";
            this.btnImprimerGrandLivre.Size = new System.Drawing.Size(23, 23);
            this.btnImprimerGrandLivre.TabIndex = 2;
            this.btnImprimerGrandLivre.TabStop = false;
            this.btnImprimerGrandLivre.UseVisualStyleBackColor = true;
            this.btnImprimerGrandLivre.Click += new System.EventHandler(this.btnImprimerGrandLivre_Click);
            // 
            // dgvGrandLivre
            // 
            this.dgvGrandLivre.AllowUserToAddRows = false;
            this.dgvGrandLivre.AllowUserToDeleteRows = false;
            this.dgvGrandLivre.AllowUserToResizeRows = false;
            dataGridViewCellStyle37.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvGrandLivre.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle37;
            this.dgvGrandLivre.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvGrandLivre.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvGrandLivre.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvGrandLivre.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvGrandLivre.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle38.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle38.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle38.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle38.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle38.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle38.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle38.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvGrandLivre.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle38;
            this.dgvGrandLivre.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGrandLivre.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColCompteGL,
            this.ColDescriptionGL,
            this.ColDeviseEtrangere,
            this.ColDebitGL,
            this.ColCreditGL,
            this.ColDeviseGL});
            dataGridViewCellStyle39.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle39.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle39.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle39.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle39.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle39.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle39.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvGrandLivre.DefaultCellStyle = dataGridViewCellStyle39;
            this.dgvGrandLivre.EnableHeadersVisualStyles = false;
            this.dgvGrandLivre.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvGrandLivre.Location = new System.Drawing.Point(0, 39);
            this.dgvGrandLivre.MultiSelect = false;
            this.dgvGrandLivre.Name = "dgvGrandLivre";
            this.dgvGrandLivre.ReadOnly = true;
            this.dgvGrandLivre.RowHeadersVisible = false;
            this.dgvGrandLivre.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGrandLivre.Size = new System.Drawing.Size(1066, 0);
            this.dgvGrandLivre.TabIndex = 0;
            this.dgvGrandLivre.TabStop = false;
            this.dgvGrandLivre.VirtualMode = true;
            this.dgvGrandLivre.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGrandLivre_CellClick);
            this.dgvGrandLivre.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvGrandLivre_CellFormatting);
            this.dgvGrandLivre.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvGrandLivre_CellValueNeeded);
            // 
            // ColCompteGL
            // 
            dataGridViewCellStyle40.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle40.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColCompteGL.DefaultCellStyle = dataGridViewCellStyle40;
            this.ColCompteGL.HeaderText = "Compte";
            this.ColCompteGL.Name = "ColCompteGL";
            this.ColCompteGL.ReadOnly = true;
            this.ColCompteGL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColCompteGL.Width = 160;
            // 
            // ColDescriptionGL
            // 
            this.ColDescriptionGL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescriptionGL.HeaderText = "Description";
            this.ColDescriptionGL.Name = "ColDescriptionGL";
            this.ColDescriptionGL.ReadOnly = true;
            this.ColDescriptionGL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColDeviseEtrangere
            // 
            dataGridViewCellStyle41.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColDeviseEtrangere.DefaultCellStyle = dataGridViewCellStyle41;
            this.ColDeviseEtrangere.HeaderText = "Devise étrangère";
            this.ColDeviseEtrangere.Name = "ColDeviseEtrangere";
            this.ColDeviseEtrangere.ReadOnly = true;
            this.ColDeviseEtrangere.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColDeviseEtrangere.Width = 160;
            // 
            // ColDebitGL
            // 
            dataGridViewCellStyle42.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColDebitGL.DefaultCellStyle = dataGridViewCellStyle42;
            this.ColDebitGL.HeaderText = "Débit";
            this.ColDebitGL.Name = "ColDebitGL";
            this.ColDebitGL.ReadOnly = true;
            this.ColDebitGL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColDebitGL.Width = 160;
            // 
            // ColCreditGL
            // 
            dataGridViewCellStyle43.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColCreditGL.DefaultCellStyle = dataGridViewCellStyle43;
            this.ColCreditGL.HeaderText = "Crédit";
            this.ColCreditGL.Name = "ColCreditGL";
            this.ColCreditGL.ReadOnly = true;
            this.ColCreditGL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColCreditGL.Width = 160;
            // 
            // ColDeviseGL
            // 
            dataGridViewCellStyle44.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColDeviseGL.DefaultCellStyle = dataGridViewCellStyle44;
            this.ColDeviseGL.HeaderText = "Devise";
            this.ColDeviseGL.Name = "ColDeviseGL";
            this.ColDeviseGL.ReadOnly = true;
            this.ColDeviseGL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColDeviseGL.Width = 60;
            // 
            // frmTransfertClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1094, 594);
            this.Controls.Add(this.chkTotalPaiementParJour);
            this.Controls.Add(this.cmbSuccursale);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.lblRecevable);
            this.Controls.Add(this.proBar);
            this.Controls.Add(this.customTabCtrl1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.rdnTransfererSelonDate);
            this.Controls.Add(this.lblEtLesFactures);
            this.Controls.Add(this.dtpInscription);
            this.Controls.Add(this.lblToutesFacturesSaisies);
            this.Controls.Add(this.lblPeriode);
            this.Controls.Add(this.cmbPeriode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbExercice);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.rdnTransfererSelonPeriode);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qToolBar2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTransfertClient";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Transfert au grand livre - Client";
            this.Shown += new System.EventHandler(this.frmTransfertClient_Shown);
            this.SizeChanged += new System.EventHandler(this.frmTransfertClient_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customTabCtrl1)).EndInit();
            this.customTabCtrl1.ResumeLayout(false);
            this.tabInscriptions.ResumeLayout(false);
            this.tabInscriptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInscriptions)).EndInit();
            this.tabJournalVentes.ResumeLayout(false);
            this.tabJournalVentes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvJournalVente)).EndInit();
            this.tabPaiements.ResumeLayout(false);
            this.tabPaiements.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaiements)).EndInit();
            this.tabInscriptionsGL.ResumeLayout(false);
            this.tabInscriptionsGL.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInscriptionsGL)).EndInit();
            this.tabGrandLivre.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGrandLivre)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmTransferer;
        private Qios.DevSuite.Components.QMenuItem qitmTransfererSeulementFacture;
        private Qios.DevSuite.Components.QMenuItem qitmTransfererSeulementPaiement;
        private Qios.DevSuite.Components.QToolItem qitmConsulter;
        private System.Windows.Forms.RadioButton rdnTransfererSelonPeriode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbExercice;
        private System.Windows.Forms.ComboBox cmbPeriode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblPeriode;
        private System.Windows.Forms.Label lblEtLesFactures;
        private System.Windows.Forms.Label lblToutesFacturesSaisies;
        private System.Windows.Forms.RadioButton rdnTransfererSelonDate;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rdnEcritureSommaire;
        private System.Windows.Forms.RadioButton rdnEcritureDetaille;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.ProgressBarControl proBar;
        private System.Windows.Forms.Label lblRecevable;
        private ControlesRensatix.ChoixDate dtpInscription;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmArchive;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmbSuccursale;
        private System.Windows.Forms.CheckBox chkTotalPaiementParJour;
        private RENSATIX.CustomCtrl.CustomTabCtrl customTabCtrl1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabInscriptions;
        private System.Windows.Forms.ComboBox cmbTypeVente;
        private System.Windows.Forms.ComboBox cmbDeviseLstFactures;
        private System.Windows.Forms.TextBox txtTotalLstFactures;
        private System.Windows.Forms.TextBox txtTVPLstFactures;
        private System.Windows.Forms.TextBox txtTPSLstFactures;
        private System.Windows.Forms.TextBox txtSousTotalLstFactures;
        private System.Windows.Forms.TextBox txtVendeurLstFactures;
        private System.Windows.Forms.TextBox txtClientLstFactures;
        private System.Windows.Forms.TextBox txtReferenceLstFactures;
        private System.Windows.Forms.TextBox txtDateLstFactures;
        private System.Windows.Forms.TextBox txtFactureLstFactures;
        private System.Windows.Forms.ComboBox cmbTypeLstFactures;
        private System.Windows.Forms.ComboBox cmbRecevableLstFactures;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvInscriptions;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRecevableInscription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTypeInscription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumeroInscriptions;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateInscription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColReferenceInscription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColClientInscription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColVendeurInscription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSousTotalInscription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTPSInscription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTVPInscription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTypeVente;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProfit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDeviseInscription;
        private System.Windows.Forms.Button btnImprimerListeFactures;
        private System.Windows.Forms.Label label5;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabJournalVentes;
        private System.Windows.Forms.ComboBox cmbDeviseJournalVente;
        private System.Windows.Forms.TextBox txtAchatMtnJournalVente;
        private System.Windows.Forms.TextBox txtAchatJournalVente;
        private System.Windows.Forms.TextBox txtVenteMtnJournalVente;
        private System.Windows.Forms.TextBox txtVenteJournalVente;
        private System.Windows.Forms.TextBox txtStockJournalVente;
        private System.Windows.Forms.TextBox txtProduitJournalVente;
        private System.Windows.Forms.TextBox txtFactureJournalVente;
        private System.Windows.Forms.ComboBox cmbCategorieJournalVente;
        private System.Windows.Forms.ComboBox cmbRecevableJournalVente;
        private System.Windows.Forms.Button btnImprimerJournalVente;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvJournalVente;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRecevableJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCategorieJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFactureJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduitJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStockJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCompteVenteJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMtnVenteJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCompteAchatJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMtnAchatJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMajorationJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProfitBruteJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDeviseJournal;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPaiements;
        private System.Windows.Forms.TextBox txtNumeroClientPaiement;
        private System.Windows.Forms.TextBox txtUsagerLstPaiements;
        private System.Windows.Forms.ComboBox cmbModePaiementLstPaiements;
        private System.Windows.Forms.ComboBox cmbDeviseLstPaiements;
        private System.Windows.Forms.TextBox txtMontantLstPaiements;
        private System.Windows.Forms.TextBox txtDatePayeLstPaiements;
        private System.Windows.Forms.TextBox txtClientLstPaiements;
        private System.Windows.Forms.TextBox txtDateRefLstPaiements;
        private System.Windows.Forms.TextBox txtReferenceLstPaiements;
        private System.Windows.Forms.TextBox txtFactureLstPaiements;
        private System.Windows.Forms.ComboBox cmbTypeLstPaiements;
        private System.Windows.Forms.ComboBox cmbRecevableLstPaiements;
        private System.Windows.Forms.Button btnImprimerListePaiements;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvPaiements;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRecevablePaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTypePaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFacturePaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColReferencePaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateRefPaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumeroClientPaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColClientPaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDatePayePaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMontantPaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDevisePaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColModePaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUsagerPaiement;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabInscriptionsGL;
        private System.Windows.Forms.ComboBox cmbDeviseInscription;
        private System.Windows.Forms.TextBox txtMontantInscription;
        private System.Windows.Forms.TextBox txtCompteInscription;
        private System.Windows.Forms.TextBox txtNoCompteInscription;
        private System.Windows.Forms.TextBox txtClientInscription;
        private System.Windows.Forms.TextBox txtDateInscription;
        private System.Windows.Forms.TextBox txtFactureInscription;
        private System.Windows.Forms.TextBox txtNumeroInscription;
        private System.Windows.Forms.ComboBox cmbTypeInscription;
        private System.Windows.Forms.ComboBox cmbRecevableInscription;
        private System.Windows.Forms.CheckBox chkInclureGainsPertes;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkInclureReglementEscompte;
        private System.Windows.Forms.CheckBox chkInclureInscriptionPaiement;
        private System.Windows.Forms.CheckBox chkInclureInscriptionTransaction;
        private System.Windows.Forms.Button btnImprimerInscriptions;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvInscriptionsGL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRecevableInscriptionGL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTypeInscriptionGL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumeroInscriptionGL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumeroFactureInscriptionGL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateInscriptionGL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColClientInscriptionGL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumeroCompteInscriptionGL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCompteInscriptionGL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMontantInscriptionGL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDeviseInscriptionGL;
        private System.Windows.Forms.Label label8;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabGrandLivre;
        private System.Windows.Forms.Button btnImprimerGrandLivre;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvGrandLivre;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCompteGL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescriptionGL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDeviseEtrangere;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDebitGL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCreditGL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDeviseGL;
    }
}
