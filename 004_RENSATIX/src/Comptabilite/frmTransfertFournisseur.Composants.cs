/*
 * Lays out the supplier ledger-transfer form: toolbars, a period or date choice, and four
 * read-only grids with filter boxes above them.
 */
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;


namespace RENSATIX.Comptabilite
{
    public partial class frmTransfertFournisseur : QRibbonForm
    {
        /// <summary>
        /// The grids run in virtual mode, so their cell values come from the CellValueNeeded
        /// handlers wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RENSATIX.Comptabilite.frmTransfertFournisseur));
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
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmConsulter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmTransferer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmTransfererSeulementFacture = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.qitmTransfererSeulementPaiement = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.proBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmArchive = new Qios.DevSuite.Components.QToolItem(this.components);
            this.lblEtLesFactures = new System.Windows.Forms.Label();
            this.dtpInscription = new ControlesRensatix.ChoixDate();
            this.lblToutesFacturesSaisies = new System.Windows.Forms.Label();
            this.rdnTransfererSelonDate = new System.Windows.Forms.RadioButton();
            this.lblPeriode = new System.Windows.Forms.Label();
            this.cmbPeriode = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbExercice = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.rdnTransfererSelonPeriode = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdnEcritureSommaire = new System.Windows.Forms.RadioButton();
            this.rdnEcritureDetaille = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.lblPayable = new System.Windows.Forms.Label();
            this.cmbSuccursale = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.customTabCtrl1 = new RENSATIX.CustomCtrl.CustomTabCtrl();
            this.tabListeFactures = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.cmbTypeFacture = new System.Windows.Forms.ComboBox();
            this.cmbDeviseFacture = new System.Windows.Forms.ComboBox();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.txtTaxe2 = new System.Windows.Forms.TextBox();
            this.txtTaxe1 = new System.Windows.Forms.TextBox();
            this.txtEscompte = new System.Windows.Forms.TextBox();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.txtSousTotal = new System.Windows.Forms.TextBox();
            this.txtFournisseurFacture = new System.Windows.Forms.TextBox();
            this.txtReferenceFacture = new System.Windows.Forms.TextBox();
            this.txtDateFacture = new System.Windows.Forms.TextBox();
            this.txtFacture = new System.Windows.Forms.TextBox();
            this.cmbPayableFacture = new System.Windows.Forms.ComboBox();
            this.dgvFactures = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColPayableFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTypeFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNumeroFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColReferenceFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFournisseurFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSousTotalFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTransportFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEscompteFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTPSFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTVPFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTotalFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDeviseFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label5 = new System.Windows.Forms.Label();
            this.btnImprimerListeFactures = new System.Windows.Forms.Button();
            this.tabListePaiements = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.txtUsagerPaiement = new System.Windows.Forms.TextBox();
            this.cmbModePaiement = new System.Windows.Forms.ComboBox();
            this.cmbDevisePaiement = new System.Windows.Forms.ComboBox();
            this.txtEscomptePaiement = new System.Windows.Forms.TextBox();
            this.txtMontantPaiement = new System.Windows.Forms.TextBox();
            this.txtDatePayePaiement = new System.Windows.Forms.TextBox();
            this.txtFacturePaiement = new System.Windows.Forms.TextBox();
            this.txtFournisseurPaiement = new System.Windows.Forms.TextBox();
            this.txtNumeroPaiement = new System.Windows.Forms.TextBox();
            this.cmbTypePaiement = new System.Windows.Forms.ComboBox();
            this.cmbPayablePaiement = new System.Windows.Forms.ComboBox();
            this.dgvPaiements = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColPayablePaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTypePaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNumeroPaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFournisseurPaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFacturePaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDatePayePaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMontantPaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEscomptePaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDevisePaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColModePaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUsagerPaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label6 = new System.Windows.Forms.Label();
            this.btnImprimerListePaiements = new System.Windows.Forms.Button();
            this.tabInscriptions = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.btnImprimerInscriptions = new System.Windows.Forms.Button();
            this.cmbDeviseInscription = new System.Windows.Forms.ComboBox();
            this.txtMontantInscription = new System.Windows.Forms.TextBox();
            this.txtCompteInscription = new System.Windows.Forms.TextBox();
            this.txtNumeroCompteInscription = new System.Windows.Forms.TextBox();
            this.txtFournisseurInscription = new System.Windows.Forms.TextBox();
            this.txtDateInscription = new System.Windows.Forms.TextBox();
            this.txtNumeroInscription = new System.Windows.Forms.TextBox();
            this.cmbTypeInscription = new System.Windows.Forms.ComboBox();
            this.cmbPayableInscription = new System.Windows.Forms.ComboBox();
            this.chkInclureGainsPertes = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkInclurePaiementDepot = new System.Windows.Forms.CheckBox();
            this.chkInclureFactureCredit = new System.Windows.Forms.CheckBox();
            this.dgvInscriptions = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColPayableInscription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTypeInscription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNumeroInscription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateInscription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFournisseurInscription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNumeroCompteInscription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCompteInscription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMontantInscription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDeviseInscription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label8 = new System.Windows.Forms.Label();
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
            ((System.ComponentModel.ISupportInitialize)(this.proBar.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customTabCtrl1)).BeginInit();
            this.customTabCtrl1.SuspendLayout();
            this.tabListeFactures.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFactures)).BeginInit();
            this.tabListePaiements.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaiements)).BeginInit();
            this.tabInscriptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInscriptions)).BeginInit();
            this.tabGrandLivre.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGrandLivre)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1094, 28);
            this.qRibbonCaption1.TabIndex = 38;
            this.qRibbonCaption1.Text = "Transfert au grand livre - Fournisseur";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-2, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = Qios.DevSuite.Components.QMenuStripPosition.Left;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(331, 30);
            this.qToolBar1.TabIndex = 39;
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
            // proBar
            // 
            this.proBar.Location = new System.Drawing.Point(335, 34);
            this.proBar.Name = "proBar";
            this.proBar.Properties.EndColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.proBar.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            this.proBar.Properties.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.proBar.Properties.Step = 1;
            this.proBar.Size = new System.Drawing.Size(374, 18);
            this.proBar.TabIndex = 317;
            this.proBar.Visible = false;
            // 
            // qToolBar2
            // 
            this.qToolBar2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(997, 27);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = Qios.DevSuite.Components.QMenuStripPosition.Left;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(85, 30);
            this.qToolBar2.TabIndex = 319;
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
            // lblEtLesFactures
            // 
            this.lblEtLesFactures.Location = new System.Drawing.Point(13, 115);
            this.lblEtLesFactures.Name = "lblEtLesFactures";
            this.lblEtLesFactures.Size = new System.Drawing.Size(249, 32);
            this.lblEtLesFactures.TabIndex = 322;
            this.lblEtLesFactures.Text = "et les inscriptions inférieures à cette date seront transférées au grand livre";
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
            // lblToutesFacturesSaisies
            // 
            this.lblToutesFacturesSaisies.AutoSize = true;
            this.lblToutesFacturesSaisies.Location = new System.Drawing.Point(12, 71);
            this.lblToutesFacturesSaisies.Name = "lblToutesFacturesSaisies";
            this.lblToutesFacturesSaisies.Size = new System.Drawing.Size(230, 15);
            this.lblToutesFacturesSaisies.TabIndex = 321;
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
            this.rdnTransfererSelonDate.TabIndex = 329;
            this.rdnTransfererSelonDate.Text = "Transférer selon la date de l\'inscription dans la période appropriée";
            this.rdnTransfererSelonDate.CheckedChanged += new System.EventHandler(this.rdnTransfererSelonDate_CheckedChanged);
            // 
            // lblPeriode
            // 
            this.lblPeriode.AutoSize = true;
            this.lblPeriode.Location = new System.Drawing.Point(471, 156);
            this.lblPeriode.Name = "lblPeriode";
            this.lblPeriode.Size = new System.Drawing.Size(0, 15);
            this.lblPeriode.TabIndex = 328;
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
            this.label3.TabIndex = 327;
            this.label3.Text = "Période";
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
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(345, 127);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 15);
            this.label2.TabIndex = 326;
            this.label2.Text = "Exercice";
            // 
            // rdnTransfererSelonPeriode
            // 
            this.rdnTransfererSelonPeriode.AutoSize = true;
            this.rdnTransfererSelonPeriode.Checked = true;
            this.rdnTransfererSelonPeriode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdnTransfererSelonPeriode.Location = new System.Drawing.Point(316, 95);
            this.rdnTransfererSelonPeriode.Name = "rdnTransfererSelonPeriode";
            this.rdnTransfererSelonPeriode.Size = new System.Drawing.Size(213, 19);
            this.rdnTransfererSelonPeriode.TabIndex = 325;
            this.rdnTransfererSelonPeriode.TabStop = true;
            this.rdnTransfererSelonPeriode.Text = "Transférer dans la période désirée";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdnEcritureSommaire);
            this.panel1.Controls.Add(this.rdnEcritureDetaille);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(751, 70);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(343, 106);
            this.panel1.TabIndex = 330;
            // 
            // rdnEcritureSommaire
            // 
            this.rdnEcritureSommaire.Checked = true;
            this.rdnEcritureSommaire.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdnEcritureSommaire.Location = new System.Drawing.Point(24, 25);
            this.rdnEcritureSommaire.Name = "rdnEcritureSommaire";
            this.rdnEcritureSommaire.Size = new System.Drawing.Size(316, 35);
            this.rdnEcritureSommaire.TabIndex = 315;
            this.rdnEcritureSommaire.TabStop = true;
            this.rdnEcritureSommaire.Text = "Écriture sommaire (1 écriture par payable incluant les totaux par compte de grand " +
    "livre)";
            this.rdnEcritureSommaire.CheckedChanged += new System.EventHandler(this.rdnEcritureSommaire_CheckedChanged_1);
            // 
            // rdnEcritureDetaille
            // 
            this.rdnEcritureDetaille.AutoSize = true;
            this.rdnEcritureDetaille.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdnEcritureDetaille.Location = new System.Drawing.Point(24, 66);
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
            // lblPayable
            // 
            this.lblPayable.AutoSize = true;
            this.lblPayable.Location = new System.Drawing.Point(709, 35);
            this.lblPayable.Name = "lblPayable";
            this.lblPayable.Size = new System.Drawing.Size(0, 15);
            this.lblPayable.TabIndex = 332;
            // 
            // cmbSuccursale
            // 
            this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursale.FormattingEnabled = true;
            this.cmbSuccursale.Location = new System.Drawing.Point(826, 32);
            this.cmbSuccursale.Name = "cmbSuccursale";
            this.cmbSuccursale.Size = new System.Drawing.Size(165, 23);
            this.cmbSuccursale.TabIndex = 334;
            this.cmbSuccursale.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(719, 35);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(101, 15);
            this.label9.TabIndex = 333;
            this.label9.Text = "Succ. du transfert";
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
            this.customTabCtrl1.Controls.Add(this.tabListeFactures);
            this.customTabCtrl1.Controls.Add(this.tabListePaiements);
            this.customTabCtrl1.Controls.Add(this.tabInscriptions);
            this.customTabCtrl1.Controls.Add(this.tabGrandLivre);
            this.customTabCtrl1.FocusOnTabClick = false;
            this.customTabCtrl1.InactiveTabColor = System.Drawing.Color.Transparent;
            this.customTabCtrl1.Location = new System.Drawing.Point(16, 182);
            this.customTabCtrl1.Name = "customTabCtrl1";
            this.customTabCtrl1.Size = new System.Drawing.Size(1066, 400);
            this.customTabCtrl1.TabIndex = 331;
            this.customTabCtrl1.TabPanelBackColor = System.Drawing.Color.Transparent;
            this.customTabCtrl1.TabStop = false;
            this.customTabCtrl1.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.customTabCtrl1.TextAlignment = System.Drawing.StringAlignment.Near;
            this.customTabCtrl1.SelectedIndexChanged += new System.EventHandler(this.customTabCtrl1_SelectedIndexChanged);
            // 
            // tabListeFactures
            // 
            this.tabListeFactures.Controls.Add(this.cmbTypeFacture);
            this.tabListeFactures.Controls.Add(this.cmbDeviseFacture);
            this.tabListeFactures.Controls.Add(this.txtTotal);
            this.tabListeFactures.Controls.Add(this.txtTaxe2);
            this.tabListeFactures.Controls.Add(this.txtTaxe1);
            this.tabListeFactures.Controls.Add(this.txtEscompte);
            this.tabListeFactures.Controls.Add(this.txtTransport);
            this.tabListeFactures.Controls.Add(this.txtSousTotal);
            this.tabListeFactures.Controls.Add(this.txtFournisseurFacture);
            this.tabListeFactures.Controls.Add(this.txtReferenceFacture);
            this.tabListeFactures.Controls.Add(this.txtDateFacture);
            this.tabListeFactures.Controls.Add(this.txtFacture);
            this.tabListeFactures.Controls.Add(this.cmbPayableFacture);
            this.tabListeFactures.Controls.Add(this.dgvFactures);
            this.tabListeFactures.Controls.Add(this.label5);
            this.tabListeFactures.Controls.Add(this.btnImprimerListeFactures);
            this.tabListeFactures.Image = null;
            this.tabListeFactures.ImageSize = new System.Drawing.Size(16, 16);
            this.tabListeFactures.Location = new System.Drawing.Point(0, 23);
            this.tabListeFactures.Name = "tabListeFactures";
            this.tabListeFactures.ShowCloseButton = true;
            this.tabListeFactures.Size = new System.Drawing.Size(1066, 377);
            this.tabListeFactures.TabIndex = 1;
            this.tabListeFactures.Text = "Liste des factures";
            this.tabListeFactures.ThemesEnabled = false;
            // 
            // cmbTypeFacture
            // 
            this.cmbTypeFacture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeFacture.FormattingEnabled = true;
            this.cmbTypeFacture.Location = new System.Drawing.Point(74, 14);
            this.cmbTypeFacture.Name = "cmbTypeFacture";
            this.cmbTypeFacture.Size = new System.Drawing.Size(78, 23);
            this.cmbTypeFacture.TabIndex = 4;
            // 
            // cmbDeviseFacture
            // 
            this.cmbDeviseFacture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeviseFacture.FormattingEnabled = true;
            this.cmbDeviseFacture.Location = new System.Drawing.Point(1005, 14);
            this.cmbDeviseFacture.Name = "cmbDeviseFacture";
            this.cmbDeviseFacture.Size = new System.Drawing.Size(61, 23);
            this.cmbDeviseFacture.TabIndex = 15;
            // 
            // txtTotal
            // 
            this.txtTotal.Location = new System.Drawing.Point(925, 16);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Size = new System.Drawing.Size(78, 21);
            this.txtTotal.TabIndex = 14;
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTaxe2
            // 
            this.txtTaxe2.Location = new System.Drawing.Point(845, 16);
            this.txtTaxe2.Name = "txtTaxe2";
            this.txtTaxe2.Size = new System.Drawing.Size(77, 21);
            this.txtTaxe2.TabIndex = 13;
            this.txtTaxe2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTaxe1
            // 
            this.txtTaxe1.Location = new System.Drawing.Point(766, 16);
            this.txtTaxe1.Name = "txtTaxe1";
            this.txtTaxe1.Size = new System.Drawing.Size(76, 21);
            this.txtTaxe1.TabIndex = 12;
            this.txtTaxe1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtEscompte
            // 
            this.txtEscompte.Location = new System.Drawing.Point(685, 16);
            this.txtEscompte.Name = "txtEscompte";
            this.txtEscompte.Size = new System.Drawing.Size(79, 21);
            this.txtEscompte.TabIndex = 11;
            this.txtEscompte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTransport
            // 
            this.txtTransport.Location = new System.Drawing.Point(605, 16);
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Size = new System.Drawing.Size(78, 21);
            this.txtTransport.TabIndex = 10;
            this.txtTransport.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtSousTotal
            // 
            this.txtSousTotal.Location = new System.Drawing.Point(525, 16);
            this.txtSousTotal.Name = "txtSousTotal";
            this.txtSousTotal.Size = new System.Drawing.Size(78, 21);
            this.txtSousTotal.TabIndex = 9;
            this.txtSousTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtFournisseurFacture
            // 
            this.txtFournisseurFacture.Location = new System.Drawing.Point(374, 16);
            this.txtFournisseurFacture.Name = "txtFournisseurFacture";
            this.txtFournisseurFacture.Size = new System.Drawing.Size(149, 21);
            this.txtFournisseurFacture.TabIndex = 8;
            // 
            // txtReferenceFacture
            // 
            this.txtReferenceFacture.Location = new System.Drawing.Point(304, 16);
            this.txtReferenceFacture.Name = "txtReferenceFacture";
            this.txtReferenceFacture.Size = new System.Drawing.Size(68, 21);
            this.txtReferenceFacture.TabIndex = 7;
            // 
            // txtDateFacture
            // 
            this.txtDateFacture.Location = new System.Drawing.Point(224, 16);
            this.txtDateFacture.Name = "txtDateFacture";
            this.txtDateFacture.Size = new System.Drawing.Size(78, 21);
            this.txtDateFacture.TabIndex = 6;
            // 
            // txtFacture
            // 
            this.txtFacture.Location = new System.Drawing.Point(154, 16);
            this.txtFacture.Name = "txtFacture";
            this.txtFacture.Size = new System.Drawing.Size(68, 21);
            this.txtFacture.TabIndex = 5;
            // 
            // cmbPayableFacture
            // 
            this.cmbPayableFacture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPayableFacture.FormattingEnabled = true;
            this.cmbPayableFacture.Location = new System.Drawing.Point(0, 14);
            this.cmbPayableFacture.Name = "cmbPayableFacture";
            this.cmbPayableFacture.Size = new System.Drawing.Size(72, 23);
            this.cmbPayableFacture.TabIndex = 3;
            // 
            // dgvFactures
            // 
            this.dgvFactures.AllowUserToAddRows = false;
            this.dgvFactures.AllowUserToDeleteRows = false;
            this.dgvFactures.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvFactures.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFactures.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvFactures.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvFactures.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvFactures.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvFactures.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFactures.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvFactures.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFactures.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColPayableFacture,
            this.ColTypeFacture,
            this.ColNumeroFacture,
            this.ColDateFacture,
            this.ColReferenceFacture,
            this.ColFournisseurFacture,
            this.ColSousTotalFacture,
            this.ColTransportFacture,
            this.ColEscompteFacture,
            this.ColTPSFacture,
            this.ColTVPFacture,
            this.ColTotalFacture,
            this.ColDeviseFacture});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFactures.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvFactures.EnableHeadersVisualStyles = false;
            this.dgvFactures.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvFactures.Location = new System.Drawing.Point(0, 39);
            this.dgvFactures.MultiSelect = false;
            this.dgvFactures.Name = "dgvFactures";
            this.dgvFactures.ReadOnly = true;
            this.dgvFactures.RowHeadersVisible = false;
            this.dgvFactures.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFactures.Size = new System.Drawing.Size(1066, 175);
            this.dgvFactures.TabIndex = 1;
            this.dgvFactures.TabStop = false;
            this.dgvFactures.VirtualMode = true;
            this.dgvFactures.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFactures_CellClick);
            this.dgvFactures.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvFactures_CellFormatting);
            this.dgvFactures.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvFactures_CellValueNeeded);
            this.dgvFactures.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvFactures_ColumnHeaderMouseClick);
            // 
            // ColPayableFacture
            // 
            this.ColPayableFacture.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColPayableFacture.FillWeight = 25F;
            this.ColPayableFacture.HeaderText = "Payable";
            this.ColPayableFacture.Name = "ColPayableFacture";
            this.ColPayableFacture.ReadOnly = true;
            // 
            // ColTypeFacture
            // 
            this.ColTypeFacture.HeaderText = "Type";
            this.ColTypeFacture.Name = "ColTypeFacture";
            this.ColTypeFacture.ReadOnly = true;
            this.ColTypeFacture.Width = 80;
            // 
            // ColNumeroFacture
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColNumeroFacture.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColNumeroFacture.HeaderText = "Facture";
            this.ColNumeroFacture.Name = "ColNumeroFacture";
            this.ColNumeroFacture.ReadOnly = true;
            this.ColNumeroFacture.Width = 70;
            // 
            // ColDateFacture
            // 
            this.ColDateFacture.HeaderText = "Date";
            this.ColDateFacture.Name = "ColDateFacture";
            this.ColDateFacture.ReadOnly = true;
            this.ColDateFacture.Width = 80;
            // 
            // ColReferenceFacture
            // 
            this.ColReferenceFacture.HeaderText = "Référence";
            this.ColReferenceFacture.Name = "ColReferenceFacture";
            this.ColReferenceFacture.ReadOnly = true;
            this.ColReferenceFacture.Width = 70;
            // 
            // ColFournisseurFacture
            // 
            this.ColFournisseurFacture.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColFournisseurFacture.FillWeight = 50F;
            this.ColFournisseurFacture.HeaderText = "Fournisseur";
            this.ColFournisseurFacture.Name = "ColFournisseurFacture";
            this.ColFournisseurFacture.ReadOnly = true;
            // 
            // ColSousTotalFacture
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColSousTotalFacture.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColSousTotalFacture.HeaderText = "Sous-total";
            this.ColSousTotalFacture.Name = "ColSousTotalFacture";
            this.ColSousTotalFacture.ReadOnly = true;
            this.ColSousTotalFacture.Width = 80;
            // 
            // ColTransportFacture
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTransportFacture.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColTransportFacture.HeaderText = "Transport & Frais de retour";
            this.ColTransportFacture.Name = "ColTransportFacture";
            this.ColTransportFacture.ReadOnly = true;
            this.ColTransportFacture.Width = 80;
            // 
            // ColEscompteFacture
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColEscompteFacture.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColEscompteFacture.HeaderText = "Escompte";
            this.ColEscompteFacture.Name = "ColEscompteFacture";
            this.ColEscompteFacture.ReadOnly = true;
            this.ColEscompteFacture.Width = 80;
            // 
            // ColTPSFacture
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTPSFacture.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColTPSFacture.HeaderText = "TPS";
            this.ColTPSFacture.Name = "ColTPSFacture";
            this.ColTPSFacture.ReadOnly = true;
            this.ColTPSFacture.Width = 80;
            // 
            // ColTVPFacture
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTVPFacture.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColTVPFacture.HeaderText = "TVP";
            this.ColTVPFacture.Name = "ColTVPFacture";
            this.ColTVPFacture.ReadOnly = true;
            this.ColTVPFacture.Width = 80;
            // 
            // ColTotalFacture
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTotalFacture.DefaultCellStyle = dataGridViewCellStyle10;
            this.ColTotalFacture.HeaderText = "Total";
            this.ColTotalFacture.Name = "ColTotalFacture";
            this.ColTotalFacture.ReadOnly = true;
            this.ColTotalFacture.Width = 80;
            // 
            // ColDeviseFacture
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColDeviseFacture.DefaultCellStyle = dataGridViewCellStyle11;
            this.ColDeviseFacture.HeaderText = "Devise";
            this.ColDeviseFacture.Name = "ColDeviseFacture";
            this.ColDeviseFacture.ReadOnly = true;
            this.ColDeviseFacture.Width = 60;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(230, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 13);
            this.label5.TabIndex = 48;
            this.label5.Text = "(AAAAMMJJ)";
            // 
            // btnImprimerListeFactures
            // 
            this.btnImprimerListeFactures.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnImprimerListeFactures.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImprimerListeFactures.FlatAppearance.BorderSize = 0;
            this.btnImprimerListeFactures.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImprimerListeFactures.Image = ((System.Drawing.Image)(resources.GetObject("btnImprimerListeFactures.Image")));
            this.btnImprimerListeFactures.Location = new System.Drawing.Point(1040, -1);
            this.btnImprimerListeFactures.Name = "btnImprimerListeFactures";
            this.btnImprimerListeFactures.Size = new System.Drawing.Size(23, 23);
            this.btnImprimerListeFactures.TabIndex = 49;
            this.btnImprimerListeFactures.TabStop = false;
            this.btnImprimerListeFactures.UseVisualStyleBackColor = true;
            this.btnImprimerListeFactures.Click += new System.EventHandler(this.btnImprimerListeFactures_Click);
            // 
            // tabListePaiements
            // 
            this.tabListePaiements.Controls.Add(this.txtUsagerPaiement);
            this.tabListePaiements.Controls.Add(this.cmbModePaiement);
            this.tabListePaiements.Controls.Add(this.cmbDevisePaiement);
            this.tabListePaiements.Controls.Add(this.txtEscomptePaiement);
            this.tabListePaiements.Controls.Add(this.txtMontantPaiement);
            this.tabListePaiements.Controls.Add(this.txtDatePayePaiement);
            this.tabListePaiements.Controls.Add(this.txtFacturePaiement);
            this.tabListePaiements.Controls.Add(this.txtFournisseurPaiement);
            this.tabListePaiements.Controls.Add(this.txtNumeroPaiement);
            this.tabListePaiements.Controls.Add(this.cmbTypePaiement);
            this.tabListePaiements.Controls.Add(this.cmbPayablePaiement);
            this.tabListePaiements.Controls.Add(this.dgvPaiements);
            this.tabListePaiements.Controls.Add(this.label6);
            this.tabListePaiements.Controls.Add(this.btnImprimerListePaiements);
            this.tabListePaiements.Image = null;
            this.tabListePaiements.ImageSize = new System.Drawing.Size(16, 16);
            this.tabListePaiements.Location = new System.Drawing.Point(0, 23);
            this.tabListePaiements.Name = "tabListePaiements";
            this.tabListePaiements.ShowCloseButton = true;
            this.tabListePaiements.Size = new System.Drawing.Size(1066, 377);
            this.tabListePaiements.TabIndex = 2;
            this.tabListePaiements.Text = "Liste des paiements";
            this.tabListePaiements.ThemesEnabled = false;
            // 
            // txtUsagerPaiement
            // 
            this.txtUsagerPaiement.Location = new System.Drawing.Point(968, 16);
            this.txtUsagerPaiement.Name = "txtUsagerPaiement";
            this.txtUsagerPaiement.Size = new System.Drawing.Size(98, 21);
            this.txtUsagerPaiement.TabIndex = 26;
            // 
            // cmbModePaiement
            // 
            this.cmbModePaiement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModePaiement.FormattingEnabled = true;
            this.cmbModePaiement.Location = new System.Drawing.Point(871, 14);
            this.cmbModePaiement.Name = "cmbModePaiement";
            this.cmbModePaiement.Size = new System.Drawing.Size(94, 23);
            this.cmbModePaiement.TabIndex = 25;
            // 
            // cmbDevisePaiement
            // 
            this.cmbDevisePaiement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDevisePaiement.FormattingEnabled = true;
            this.cmbDevisePaiement.Location = new System.Drawing.Point(811, 14);
            this.cmbDevisePaiement.Name = "cmbDevisePaiement";
            this.cmbDevisePaiement.Size = new System.Drawing.Size(58, 23);
            this.cmbDevisePaiement.TabIndex = 24;
            // 
            // txtEscomptePaiement
            // 
            this.txtEscomptePaiement.Location = new System.Drawing.Point(711, 16);
            this.txtEscomptePaiement.Name = "txtEscomptePaiement";
            this.txtEscomptePaiement.Size = new System.Drawing.Size(98, 21);
            this.txtEscomptePaiement.TabIndex = 23;
            this.txtEscomptePaiement.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMontantPaiement
            // 
            this.txtMontantPaiement.Location = new System.Drawing.Point(611, 16);
            this.txtMontantPaiement.Name = "txtMontantPaiement";
            this.txtMontantPaiement.Size = new System.Drawing.Size(98, 21);
            this.txtMontantPaiement.TabIndex = 22;
            this.txtMontantPaiement.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtDatePayePaiement
            // 
            this.txtDatePayePaiement.Location = new System.Drawing.Point(531, 16);
            this.txtDatePayePaiement.Name = "txtDatePayePaiement";
            this.txtDatePayePaiement.Size = new System.Drawing.Size(78, 21);
            this.txtDatePayePaiement.TabIndex = 21;
            // 
            // txtFacturePaiement
            // 
            this.txtFacturePaiement.Location = new System.Drawing.Point(461, 16);
            this.txtFacturePaiement.Name = "txtFacturePaiement";
            this.txtFacturePaiement.Size = new System.Drawing.Size(68, 21);
            this.txtFacturePaiement.TabIndex = 20;
            // 
            // txtFournisseurPaiement
            // 
            this.txtFournisseurPaiement.Location = new System.Drawing.Point(266, 16);
            this.txtFournisseurPaiement.Name = "txtFournisseurPaiement";
            this.txtFournisseurPaiement.Size = new System.Drawing.Size(193, 21);
            this.txtFournisseurPaiement.TabIndex = 19;
            // 
            // txtNumeroPaiement
            // 
            this.txtNumeroPaiement.Location = new System.Drawing.Point(196, 16);
            this.txtNumeroPaiement.Name = "txtNumeroPaiement";
            this.txtNumeroPaiement.Size = new System.Drawing.Size(68, 21);
            this.txtNumeroPaiement.TabIndex = 18;
            // 
            // cmbTypePaiement
            // 
            this.cmbTypePaiement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypePaiement.FormattingEnabled = true;
            this.cmbTypePaiement.Location = new System.Drawing.Point(96, 14);
            this.cmbTypePaiement.Name = "cmbTypePaiement";
            this.cmbTypePaiement.Size = new System.Drawing.Size(98, 23);
            this.cmbTypePaiement.TabIndex = 17;
            // 
            // cmbPayablePaiement
            // 
            this.cmbPayablePaiement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPayablePaiement.FormattingEnabled = true;
            this.cmbPayablePaiement.Location = new System.Drawing.Point(0, 14);
            this.cmbPayablePaiement.Name = "cmbPayablePaiement";
            this.cmbPayablePaiement.Size = new System.Drawing.Size(94, 23);
            this.cmbPayablePaiement.TabIndex = 16;
            // 
            // dgvPaiements
            // 
            this.dgvPaiements.AllowUserToAddRows = false;
            this.dgvPaiements.AllowUserToDeleteRows = false;
            this.dgvPaiements.AllowUserToResizeRows = false;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvPaiements.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle12;
            this.dgvPaiements.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPaiements.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvPaiements.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPaiements.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPaiements.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPaiements.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.dgvPaiements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPaiements.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColPayablePaiement,
            this.ColTypePaiement,
            this.ColNumeroPaiement,
            this.ColFournisseurPaiement,
            this.ColFacturePaiement,
            this.ColDatePayePaiement,
            this.ColMontantPaiement,
            this.ColEscomptePaiement,
            this.ColDevisePaiement,
            this.ColModePaiement,
            this.ColUsagerPaiement});
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPaiements.DefaultCellStyle = dataGridViewCellStyle14;
            this.dgvPaiements.EnableHeadersVisualStyles = false;
            this.dgvPaiements.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPaiements.Location = new System.Drawing.Point(0, 39);
            this.dgvPaiements.MultiSelect = false;
            this.dgvPaiements.Name = "dgvPaiements";
            this.dgvPaiements.ReadOnly = true;
            this.dgvPaiements.RowHeadersVisible = false;
            this.dgvPaiements.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPaiements.Size = new System.Drawing.Size(1066, 189);
            this.dgvPaiements.TabIndex = 1;
            this.dgvPaiements.TabStop = false;
            this.dgvPaiements.VirtualMode = true;
            this.dgvPaiements.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPaiements_CellClick);
            this.dgvPaiements.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvPaiements_CellFormatting);
            this.dgvPaiements.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvPaiements_CellValueNeeded);
            this.dgvPaiements.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvPaiements_ColumnHeaderMouseClick);
            // 
            // ColPayablePaiement
            // 
            this.ColPayablePaiement.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColPayablePaiement.DefaultCellStyle = dataGridViewCellStyle15;
            this.ColPayablePaiement.FillWeight = 20F;
            this.ColPayablePaiement.HeaderText = "Payable";
            this.ColPayablePaiement.Name = "ColPayablePaiement";
            this.ColPayablePaiement.ReadOnly = true;
            // 
            // ColTypePaiement
            // 
            this.ColTypePaiement.HeaderText = "Type";
            this.ColTypePaiement.Name = "ColTypePaiement";
            this.ColTypePaiement.ReadOnly = true;
            // 
            // ColNumeroPaiement
            // 
            dataGridViewCellStyle16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle16.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColNumeroPaiement.DefaultCellStyle = dataGridViewCellStyle16;
            this.ColNumeroPaiement.HeaderText = "Numéro";
            this.ColNumeroPaiement.Name = "ColNumeroPaiement";
            this.ColNumeroPaiement.ReadOnly = true;
            this.ColNumeroPaiement.Width = 70;
            // 
            // ColFournisseurPaiement
            // 
            this.ColFournisseurPaiement.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColFournisseurPaiement.FillWeight = 40F;
            this.ColFournisseurPaiement.HeaderText = "Fournisseur";
            this.ColFournisseurPaiement.Name = "ColFournisseurPaiement";
            this.ColFournisseurPaiement.ReadOnly = true;
            // 
            // ColFacturePaiement
            // 
            this.ColFacturePaiement.HeaderText = "Facture";
            this.ColFacturePaiement.Name = "ColFacturePaiement";
            this.ColFacturePaiement.ReadOnly = true;
            this.ColFacturePaiement.Width = 70;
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
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColMontantPaiement.DefaultCellStyle = dataGridViewCellStyle17;
            this.ColMontantPaiement.HeaderText = "Montant pmt";
            this.ColMontantPaiement.Name = "ColMontantPaiement";
            this.ColMontantPaiement.ReadOnly = true;
            // 
            // ColEscomptePaiement
            // 
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColEscomptePaiement.DefaultCellStyle = dataGridViewCellStyle18;
            this.ColEscomptePaiement.HeaderText = "Escompte pmt";
            this.ColEscomptePaiement.Name = "ColEscomptePaiement";
            this.ColEscomptePaiement.ReadOnly = true;
            // 
            // ColDevisePaiement
            // 
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColDevisePaiement.DefaultCellStyle = dataGridViewCellStyle19;
            this.ColDevisePaiement.HeaderText = "Devise";
            this.ColDevisePaiement.Name = "ColDevisePaiement";
            this.ColDevisePaiement.ReadOnly = true;
            this.ColDevisePaiement.Width = 60;
            // 
            // ColModePaiement
            // 
            this.ColModePaiement.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle20.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColModePaiement.DefaultCellStyle = dataGridViewCellStyle20;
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
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(536, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(69, 13);
            this.label6.TabIndex = 48;
            this.label6.Text = "(AAAAMMJJ)";
            // 
            // btnImprimerListePaiements
            // 
            this.btnImprimerListePaiements.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnImprimerListePaiements.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImprimerListePaiements.FlatAppearance.BorderSize = 0;
            this.btnImprimerListePaiements.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImprimerListePaiements.Image = ((System.Drawing.Image)(resources.GetObject("btnImprimerListePaiements.Image")));
            this.btnImprimerListePaiements.Location = new System.Drawing.Point(1040, -1);
            this.btnImprimerListePaiements.Name = "btnImprimerListePaiements";
            this.btnImprimerListePaiements.Size = new System.Drawing.Size(23, 23);
            this.btnImprimerListePaiements.TabIndex = 49;
            this.btnImprimerListePaiements.TabStop = false;
            this.btnImprimerListePaiements.UseVisualStyleBackColor = true;
            this.btnImprimerListePaiements.Click += new System.EventHandler(this.btnImprimerListePaiements_Click);
            // 
            // tabInscriptions
            // 
            this.tabInscriptions.Controls.Add(this.btnImprimerInscriptions);
            this.tabInscriptions.Controls.Add(this.cmbDeviseInscription);
            this.tabInscriptions.Controls.Add(this.txtMontantInscription);
            this.tabInscriptions.Controls.Add(this.txtCompteInscription);
            this.tabInscriptions.Controls.Add(this.txtNumeroCompteInscription);
            this.tabInscriptions.Controls.Add(this.txtFournisseurInscription);
            this.tabInscriptions.Controls.Add(this.txtDateInscription);
            this.tabInscriptions.Controls.Add(this.txtNumeroInscription);
            this.tabInscriptions.Controls.Add(this.cmbTypeInscription);
            this.tabInscriptions.Controls.Add(this.cmbPayableInscription);
            this.tabInscriptions.Controls.Add(this.chkInclureGainsPertes);
            this.tabInscriptions.Controls.Add(this.label4);
            this.tabInscriptions.Controls.Add(this.chkInclurePaiementDepot);
            this.tabInscriptions.Controls.Add(this.chkInclureFactureCredit);
            this.tabInscriptions.Controls.Add(this.dgvInscriptions);
            this.tabInscriptions.Controls.Add(this.label8);
            this.tabInscriptions.Image = null;
            this.tabInscriptions.ImageSize = new System.Drawing.Size(16, 16);
            this.tabInscriptions.Location = new System.Drawing.Point(0, 23);
            this.tabInscriptions.Name = "tabInscriptions";
            this.tabInscriptions.ShowCloseButton = true;
            this.tabInscriptions.Size = new System.Drawing.Size(1066, 377);
            this.tabInscriptions.TabIndex = 3;
            this.tabInscriptions.Text = "Inscriptions";
            this.tabInscriptions.ThemesEnabled = false;
            // 
            // btnImprimerInscriptions
            // 
            this.btnImprimerInscriptions.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnImprimerInscriptions.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImprimerInscriptions.FlatAppearance.BorderSize = 0;
            this.btnImprimerInscriptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImprimerInscriptions.Image = ((System.Drawing.Image)(resources.GetObject("btnImprimerInscriptions.Image")));
            this.btnImprimerInscriptions.Location = new System.Drawing.Point(1040, -1);
            this.btnImprimerInscriptions.Name = "btnImprimerInscriptions";
            this.btnImprimerInscriptions.Size = new System.Drawing.Size(23, 23);
            this.btnImprimerInscriptions.TabIndex = 49;
            this.btnImprimerInscriptions.TabStop = false;
            this.btnImprimerInscriptions.UseVisualStyleBackColor = true;
            this.btnImprimerInscriptions.Click += new System.EventHandler(this.btnImprimerInscriptions_Click);
            // 
            // cmbDeviseInscription
            // 
            this.cmbDeviseInscription.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeviseInscription.FormattingEnabled = true;
            this.cmbDeviseInscription.Location = new System.Drawing.Point(1005, 28);
            this.cmbDeviseInscription.Name = "cmbDeviseInscription";
            this.cmbDeviseInscription.Size = new System.Drawing.Size(61, 23);
            this.cmbDeviseInscription.TabIndex = 35;
            // 
            // txtMontantInscription
            // 
            this.txtMontantInscription.Location = new System.Drawing.Point(905, 30);
            this.txtMontantInscription.Name = "txtMontantInscription";
            this.txtMontantInscription.Size = new System.Drawing.Size(98, 21);
            this.txtMontantInscription.TabIndex = 34;
            this.txtMontantInscription.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCompteInscription
            // 
            this.txtCompteInscription.Location = new System.Drawing.Point(732, 30);
            this.txtCompteInscription.Name = "txtCompteInscription";
            this.txtCompteInscription.Size = new System.Drawing.Size(170, 21);
            this.txtCompteInscription.TabIndex = 33;
            // 
            // txtNumeroCompteInscription
            // 
            this.txtNumeroCompteInscription.Location = new System.Drawing.Point(632, 30);
            this.txtNumeroCompteInscription.Name = "txtNumeroCompteInscription";
            this.txtNumeroCompteInscription.Size = new System.Drawing.Size(98, 21);
            this.txtNumeroCompteInscription.TabIndex = 32;
            // 
            // txtFournisseurInscription
            // 
            this.txtFournisseurInscription.Location = new System.Drawing.Point(402, 30);
            this.txtFournisseurInscription.Name = "txtFournisseurInscription";
            this.txtFournisseurInscription.Size = new System.Drawing.Size(228, 21);
            this.txtFournisseurInscription.TabIndex = 31;
            // 
            // txtDateInscription
            // 
            this.txtDateInscription.Location = new System.Drawing.Point(323, 30);
            this.txtDateInscription.Name = "txtDateInscription";
            this.txtDateInscription.Size = new System.Drawing.Size(76, 21);
            this.txtDateInscription.TabIndex = 30;
            // 
            // txtNumeroInscription
            // 
            this.txtNumeroInscription.Location = new System.Drawing.Point(252, 30);
            this.txtNumeroInscription.Name = "txtNumeroInscription";
            this.txtNumeroInscription.Size = new System.Drawing.Size(68, 21);
            this.txtNumeroInscription.TabIndex = 29;
            // 
            // cmbTypeInscription
            // 
            this.cmbTypeInscription.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeInscription.FormattingEnabled = true;
            this.cmbTypeInscription.Location = new System.Drawing.Point(172, 28);
            this.cmbTypeInscription.Name = "cmbTypeInscription";
            this.cmbTypeInscription.Size = new System.Drawing.Size(77, 23);
            this.cmbTypeInscription.TabIndex = 28;
            // 
            // cmbPayableInscription
            // 
            this.cmbPayableInscription.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPayableInscription.FormattingEnabled = true;
            this.cmbPayableInscription.Location = new System.Drawing.Point(0, 28);
            this.cmbPayableInscription.Name = "cmbPayableInscription";
            this.cmbPayableInscription.Size = new System.Drawing.Size(169, 23);
            this.cmbPayableInscription.TabIndex = 27;
            // 
            // chkInclureGainsPertes
            // 
            this.chkInclureGainsPertes.AutoSize = true;
            this.chkInclureGainsPertes.Location = new System.Drawing.Point(373, 3);
            this.chkInclureGainsPertes.Name = "chkInclureGainsPertes";
            this.chkInclureGainsPertes.Size = new System.Drawing.Size(214, 19);
            this.chkInclureGainsPertes.TabIndex = 12;
            this.chkInclureGainsPertes.TabStop = false;
            this.chkInclureGainsPertes.Text = "Gains && Pertes sur taux de change";
            this.chkInclureGainsPertes.UseVisualStyleBackColor = true;
            this.chkInclureGainsPertes.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(5, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 15);
            this.label4.TabIndex = 11;
            this.label4.Text = "Inscriptions :";
            // 
            // chkInclurePaiementDepot
            // 
            this.chkInclurePaiementDepot.AutoSize = true;
            this.chkInclurePaiementDepot.Location = new System.Drawing.Point(229, 3);
            this.chkInclurePaiementDepot.Name = "chkInclurePaiementDepot";
            this.chkInclurePaiementDepot.Size = new System.Drawing.Size(138, 19);
            this.chkInclurePaiementDepot.TabIndex = 9;
            this.chkInclurePaiementDepot.TabStop = false;
            this.chkInclurePaiementDepot.Text = "Paiements && Dépôts";
            this.chkInclurePaiementDepot.UseVisualStyleBackColor = true;
            // 
            // chkInclureFactureCredit
            // 
            this.chkInclureFactureCredit.AutoSize = true;
            this.chkInclureFactureCredit.Location = new System.Drawing.Point(98, 3);
            this.chkInclureFactureCredit.Name = "chkInclureFactureCredit";
            this.chkInclureFactureCredit.Size = new System.Drawing.Size(125, 19);
            this.chkInclureFactureCredit.TabIndex = 8;
            this.chkInclureFactureCredit.TabStop = false;
            this.chkInclureFactureCredit.Text = "Factures && Crédits";
            this.chkInclureFactureCredit.UseVisualStyleBackColor = true;
            // 
            // dgvInscriptions
            // 
            this.dgvInscriptions.AllowUserToAddRows = false;
            this.dgvInscriptions.AllowUserToDeleteRows = false;
            this.dgvInscriptions.AllowUserToResizeRows = false;
            dataGridViewCellStyle21.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvInscriptions.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle21;
            this.dgvInscriptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvInscriptions.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvInscriptions.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvInscriptions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvInscriptions.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle22.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle22.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle22.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle22.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle22.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvInscriptions.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle22;
            this.dgvInscriptions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInscriptions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColPayableInscription,
            this.ColTypeInscription,
            this.ColNumeroInscription,
            this.ColDateInscription,
            this.ColFournisseurInscription,
            this.ColNumeroCompteInscription,
            this.ColCompteInscription,
            this.ColMontantInscription,
            this.ColDeviseInscription});
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle23.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle23.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle23.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle23.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle23.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvInscriptions.DefaultCellStyle = dataGridViewCellStyle23;
            this.dgvInscriptions.EnableHeadersVisualStyles = false;
            this.dgvInscriptions.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvInscriptions.Location = new System.Drawing.Point(0, 52);
            this.dgvInscriptions.MultiSelect = false;
            this.dgvInscriptions.Name = "dgvInscriptions";
            this.dgvInscriptions.ReadOnly = true;
            this.dgvInscriptions.RowHeadersVisible = false;
            this.dgvInscriptions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvInscriptions.Size = new System.Drawing.Size(1066, 78);
            this.dgvInscriptions.TabIndex = 1;
            this.dgvInscriptions.TabStop = false;
            this.dgvInscriptions.VirtualMode = true;
            this.dgvInscriptions.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvInscriptions_CellClick);
            this.dgvInscriptions.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvInscriptions_CellValueNeeded);
            this.dgvInscriptions.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvInscriptions_ColumnHeaderMouseClick);
            // 
            // ColPayableInscription
            // 
            this.ColPayableInscription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColPayableInscription.FillWeight = 30F;
            this.ColPayableInscription.HeaderText = "Payable";
            this.ColPayableInscription.Name = "ColPayableInscription";
            this.ColPayableInscription.ReadOnly = true;
            // 
            // ColTypeInscription
            // 
            this.ColTypeInscription.HeaderText = "Type";
            this.ColTypeInscription.Name = "ColTypeInscription";
            this.ColTypeInscription.ReadOnly = true;
            this.ColTypeInscription.Width = 80;
            // 
            // ColNumeroInscription
            // 
            dataGridViewCellStyle24.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle24.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColNumeroInscription.DefaultCellStyle = dataGridViewCellStyle24;
            this.ColNumeroInscription.HeaderText = "Numéro";
            this.ColNumeroInscription.Name = "ColNumeroInscription";
            this.ColNumeroInscription.ReadOnly = true;
            this.ColNumeroInscription.Width = 70;
            // 
            // ColDateInscription
            // 
            this.ColDateInscription.HeaderText = "Date";
            this.ColDateInscription.Name = "ColDateInscription";
            this.ColDateInscription.ReadOnly = true;
            this.ColDateInscription.Width = 80;
            // 
            // ColFournisseurInscription
            // 
            this.ColFournisseurInscription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColFournisseurInscription.FillWeight = 40F;
            this.ColFournisseurInscription.HeaderText = "Fournisseur";
            this.ColFournisseurInscription.Name = "ColFournisseurInscription";
            this.ColFournisseurInscription.ReadOnly = true;
            // 
            // ColNumeroCompteInscription
            // 
            this.ColNumeroCompteInscription.HeaderText = "No compte";
            this.ColNumeroCompteInscription.Name = "ColNumeroCompteInscription";
            this.ColNumeroCompteInscription.ReadOnly = true;
            this.ColNumeroCompteInscription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColCompteInscription
            // 
            this.ColCompteInscription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColCompteInscription.FillWeight = 30F;
            this.ColCompteInscription.HeaderText = "Compte";
            this.ColCompteInscription.Name = "ColCompteInscription";
            this.ColCompteInscription.ReadOnly = true;
            this.ColCompteInscription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColMontantInscription
            // 
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColMontantInscription.DefaultCellStyle = dataGridViewCellStyle25;
            this.ColMontantInscription.HeaderText = "Montant";
            this.ColMontantInscription.Name = "ColMontantInscription";
            this.ColMontantInscription.ReadOnly = true;
            this.ColMontantInscription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColDeviseInscription
            // 
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColDeviseInscription.DefaultCellStyle = dataGridViewCellStyle26;
            this.ColDeviseInscription.HeaderText = "Devise";
            this.ColDeviseInscription.Name = "ColDeviseInscription";
            this.ColDeviseInscription.ReadOnly = true;
            this.ColDeviseInscription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColDeviseInscription.Width = 60;
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(328, 19);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(69, 13);
            this.label8.TabIndex = 48;
            this.label8.Text = "(AAAAMMJJ)";
            // 
            // tabGrandLivre
            // 
            this.tabGrandLivre.Controls.Add(this.btnImprimerGrandLivre);
            this.tabGrandLivre.Controls.Add(this.dgvGrandLivre);
            this.tabGrandLivre.Image = null;
            this.tabGrandLivre.ImageSize = new System.Drawing.Size(16, 16);
            this.tabGrandLivre.Location = new System.Drawing.Point(0, 23);
            this.tabGrandLivre.Name = "tabGrandLivre";
            this.tabGrandLivre.ShowCloseButton = true;
            this.tabGrandLivre.Size = new System.Drawing.Size(1066, 377);
            this.tabGrandLivre.TabIndex = 4;
            this.tabGrandLivre.Text = "Grand livre";
            this.tabGrandLivre.ThemesEnabled = false;
            // 
            // btnImprimerGrandLivre
            // 
            this.btnImprimerGrandLivre.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnImprimerGrandLivre.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImprimerGrandLivre.FlatAppearance.BorderSize = 0;
            this.btnImprimerGrandLivre.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImprimerGrandLivre.Image = ((System.Drawing.Image)(resources.GetObject("btnImprimerGrandLivre.Image")));
            this.btnImprimerGrandLivre.Location = new System.Drawing.Point(1040, 10);
            this.btnImprimerGrandLivre.Name = "btnImprimerGrandLivre";
            this.btnImprimerGrandLivre.Size = new System.Drawing.Size(23, 23);
            this.btnImprimerGrandLivre.TabIndex = 3;
            this.btnImprimerGrandLivre.TabStop = false;
            this.btnImprimerGrandLivre.UseVisualStyleBackColor = true;
            this.btnImprimerGrandLivre.Click += new System.EventHandler(this.btnImprimerGrandLivre_Click);
            // 
            // dgvGrandLivre
            // 
            this.dgvGrandLivre.AllowUserToAddRows = false;
            this.dgvGrandLivre.AllowUserToDeleteRows = false;
            this.dgvGrandLivre.AllowUserToResizeRows = false;
            dataGridViewCellStyle27.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvGrandLivre.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle27;
            this.dgvGrandLivre.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvGrandLivre.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvGrandLivre.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvGrandLivre.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvGrandLivre.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle28.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle28.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle28.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle28.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle28.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvGrandLivre.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle28;
            this.dgvGrandLivre.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGrandLivre.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColCompteGL,
            this.ColDescriptionGL,
            this.ColDeviseEtrangere,
            this.ColDebitGL,
            this.ColCreditGL,
            this.ColDeviseGL});
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle29.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle29.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle29.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle29.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle29.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle29.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvGrandLivre.DefaultCellStyle = dataGridViewCellStyle29;
            this.dgvGrandLivre.EnableHeadersVisualStyles = false;
            this.dgvGrandLivre.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvGrandLivre.Location = new System.Drawing.Point(0, 39);
            this.dgvGrandLivre.MultiSelect = false;
            this.dgvGrandLivre.Name = "dgvGrandLivre";
            this.dgvGrandLivre.ReadOnly = true;
            this.dgvGrandLivre.RowHeadersVisible = false;
            this.dgvGrandLivre.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGrandLivre.Size = new System.Drawing.Size(1066, 101);
            this.dgvGrandLivre.TabIndex = 1;
            this.dgvGrandLivre.TabStop = false;
            this.dgvGrandLivre.VirtualMode = true;
            this.dgvGrandLivre.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGrandLivre_CellClick);
            this.dgvGrandLivre.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvGrandLivre_CellFormatting);
            this.dgvGrandLivre.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvGrandLivre_CellValueNeeded);
            // 
            // ColCompteGL
            // 
            dataGridViewCellStyle30.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle30.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColCompteGL.DefaultCellStyle = dataGridViewCellStyle30;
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
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColDeviseEtrangere.DefaultCellStyle = dataGridViewCellStyle31;
            this.ColDeviseEtrangere.HeaderText = "Devise étrangère";
            this.ColDeviseEtrangere.Name = "ColDeviseEtrangere";
            this.ColDeviseEtrangere.ReadOnly = true;
            this.ColDeviseEtrangere.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColDeviseEtrangere.Width = 160;
            // 
            // ColDebitGL
            // 
            dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColDebitGL.DefaultCellStyle = dataGridViewCellStyle32;
            this.ColDebitGL.HeaderText = "Débit";
            this.ColDebitGL.Name = "ColDebitGL";
            this.ColDebitGL.ReadOnly = true;
            this.ColDebitGL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColDebitGL.Width = 160;
            // 
            // ColCreditGL
            // 
            dataGridViewCellStyle33.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColCreditGL.DefaultCellStyle = dataGridViewCellStyle33;
            this.ColCreditGL.HeaderText = "Crédit";
            this.ColCreditGL.Name = "ColCreditGL";
            this.ColCreditGL.ReadOnly = true;
            this.ColCreditGL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColCreditGL.Width = 160;
            // 
            // ColDeviseGL
            // 
            dataGridViewCellStyle34.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColDeviseGL.DefaultCellStyle = dataGridViewCellStyle34;
            this.ColDeviseGL.HeaderText = "Devise";
            this.ColDeviseGL.Name = "ColDeviseGL";
            this.ColDeviseGL.ReadOnly = true;
            this.ColDeviseGL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColDeviseGL.Width = 60;
            // 
            // frmTransfertFournisseur
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1094, 594);
            this.Controls.Add(this.cmbSuccursale);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.lblPayable);
            this.Controls.Add(this.customTabCtrl1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.rdnTransfererSelonDate);
            this.Controls.Add(this.lblPeriode);
            this.Controls.Add(this.cmbPeriode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbExercice);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.rdnTransfererSelonPeriode);
            this.Controls.Add(this.lblEtLesFactures);
            this.Controls.Add(this.dtpInscription);
            this.Controls.Add(this.lblToutesFacturesSaisies);
            this.Controls.Add(this.proBar);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qToolBar2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTransfertFournisseur";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Transfert au grand livre - Fournisseur";
            this.Shown += new System.EventHandler(this.frmTransfertFournisseur_Shown);
            this.SizeChanged += new System.EventHandler(this.frmTransfertFournisseur_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proBar.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customTabCtrl1)).EndInit();
            this.customTabCtrl1.ResumeLayout(false);
            this.tabListeFactures.ResumeLayout(false);
            this.tabListeFactures.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFactures)).EndInit();
            this.tabListePaiements.ResumeLayout(false);
            this.tabListePaiements.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaiements)).EndInit();
            this.tabInscriptions.ResumeLayout(false);
            this.tabInscriptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInscriptions)).EndInit();
            this.tabGrandLivre.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGrandLivre)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
