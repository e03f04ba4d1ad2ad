/*
 * Builds the order report form: four tabbed grids, each with supplier filters and a Generate
 * button.
 */
using System;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmRapportCommande2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Layout is suspended before setup and resumed at the end, so each container lays out
        /// once.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RENSATIX.frmRapportCommande2));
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
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qFermer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qImprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmBlEmis = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmCommander = new Qios.DevSuite.Components.QToolItem(this.components);
            this.cmbSuccursale = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
            this.qTabControl1 = new RENSATIX.CustomCtrl.CustomTabCtrl();
            this.qtabBackOrder = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.chkAffTousProduitSansReserve = new System.Windows.Forms.CheckBox();
            this.chkAffProduitAvecMin = new System.Windows.Forms.CheckBox();
            this.chkAffModeReservation2 = new System.Windows.Forms.CheckBox();
            this.chkAffSansDateReq = new System.Windows.Forms.CheckBox();
            this.dgvProduitBO = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColProduitBO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescriptionBO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDisponibleBO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEnMainBO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColReserveBO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEnCommBO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFournisseurBO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateReqBO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColBVConnexeBO = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColACommandeBO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.btnGenererBO = new Qios.DevSuite.Components.QButton();
            this.lblFournisseurBO = new System.Windows.Forms.Label();
            this.btnRechercherFournBO = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFournisseurBO = new System.Windows.Forms.TextBox();
            this.qtabMinMax = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.chkAffListeCompleteMin = new System.Windows.Forms.CheckBox();
            this.rdQteDispo = new System.Windows.Forms.RadioButton();
            this.rdQteEnMain = new System.Windows.Forms.RadioButton();
            this.btnGenererMin = new Qios.DevSuite.Components.QButton();
            this.dgvProduitMin = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColProduitMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescriptionMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEnMainMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColResMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEnCommMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDispoMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFournisseurMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSuccursaleMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColBvConnexeMin = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColACommMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionnerMin = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.lblFournisseurMin = new System.Windows.Forms.Label();
            this.btnRechercherFournMin = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtFournisseurMin = new System.Windows.Forms.TextBox();
            this.qtabEnCommande = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.lblTotalCommande = new System.Windows.Forms.Label();
            this.btnGenererProduitEnCommande = new Qios.DevSuite.Components.QButton();
            this.cmbModeLivraison = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbStatut = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lblDescriptionEnCommande = new System.Windows.Forms.Label();
            this.grpReception = new System.Windows.Forms.GroupBox();
            this.dtpReceptionAu = new ControlesRensatix.ChoixDate();
            this.lblAu = new System.Windows.Forms.Label();
            this.dtpReceptionDu = new ControlesRensatix.ChoixDate();
            this.lblDu = new System.Windows.Forms.Label();
            this.btnRechercherProduitEnComm = new System.Windows.Forms.Button();
            this.txtProduitEnCommande = new System.Windows.Forms.TextBox();
            this.lblProduit = new System.Windows.Forms.Label();
            this.dgvProdEnComm = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColNoCommande2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFournisseur2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRefFourn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrevueLe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCommande = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRecue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColArecevoir = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateCommande = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColModeLiv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblFournEnCommande = new System.Windows.Forms.Label();
            this.cmdRechercherFournEnCommande = new System.Windows.Forms.Button();
            this.txtFournEnCommande = new System.Windows.Forms.TextBox();
            this.lblFournisseurProduits = new System.Windows.Forms.Label();
            this.lblExclueTx = new System.Windows.Forms.Label();
            this.qtabCommandesNonConfirmees = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.btnGenererCommandeNonConfirme = new Qios.DevSuite.Components.QButton();
            this.dgvCommandeNonConfirme = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColIdCommande = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNoCommande = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateCommandeNC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateReceptionPrevue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFournisseur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUsager = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSuccALivrer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCommentaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnNCRechercherCommande = new System.Windows.Forms.Button();
            this.lblNCFournisseur = new System.Windows.Forms.Label();
            this.btnNCRechercherFournisseur = new System.Windows.Forms.Button();
            this.txtNCFournisseur = new System.Windows.Forms.TextBox();
            this.lblFournisseurCommandes = new System.Windows.Forms.Label();
            this.txtNCNoCommande = new System.Windows.Forms.TextBox();
            this.lblNoCommande = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.qTabControl1)).BeginInit();
            this.qTabControl1.SuspendLayout();
            this.qtabBackOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduitBO)).BeginInit();
            this.qtabMinMax.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduitMin)).BeginInit();
            this.qtabEnCommande.SuspendLayout();
            this.grpReception.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProdEnComm)).BeginInit();
            this.qtabCommandesNonConfirmees.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCommandeNonConfirme)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1238, 28);
            this.qRibbonCaption1.TabIndex = 287;
            this.qRibbonCaption1.Text = "Rapport des commandes";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Location = new System.Drawing.Point(-3, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("a44e8968-85bd-492e-a4bd-fa1dfcddadc9");
            this.qToolBar1.Size = new System.Drawing.Size(594, 30);
            this.qToolBar1.TabIndex = 288;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qFermer,
            this.qImprimer,
            this.qitmBlEmis,
            this.qitmCommander});
            // 
            // qFermer
            // 
            this.qFermer.Icon = ((System.Drawing.Icon)(resources.GetObject("qFermer.Icon")));
            this.qFermer.Title = RENSATIX.Strings.en_CA.RapportCommande.Fermer;
            this.qFermer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qFermer_MenuItemActivated);
            // 
            // qImprimer
            // 
            this.qImprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qImprimer.Icon")));
            this.qImprimer.Title = RENSATIX.Strings.en_CA.RapportCommande.Imprimer;
            this.qImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qImprimer_MenuItemActivated);
            // 
            // qitmBlEmis
            // 
            this.qitmBlEmis.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmBlEmis.Icon")));
            this.qitmBlEmis.Title = "Bons de livraison émis, préparés et partiellement expédiés";
            this.qitmBlEmis.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmBlEmis_MenuItemActivated);
            // 
            // qitmCommander
            // 
            this.qitmCommander.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmCommander.Icon")));
            this.qitmCommander.Title = "Commander";
            this.qitmCommander.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmCommander_MenuItemActivated);
            // 
            // cmbSuccursale
            // 
            this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursale.FormattingEnabled = true;
            this.cmbSuccursale.Location = new System.Drawing.Point(1066, 35);
            this.cmbSuccursale.Name = "cmbSuccursale";
            this.cmbSuccursale.Size = new System.Drawing.Size(160, 23);
            this.cmbSuccursale.TabIndex = 290;
            this.cmbSuccursale.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(992, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 15);
            this.label1.TabIndex = 291;
            this.label1.Text = "Succursale";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(597, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(136, 54);
            this.groupBox1.TabIndex = 292;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Légende";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(20, 35);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(103, 15);
            this.label7.TabIndex = 1;
            this.label7.Text = "Quantité réservée";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.DarkRed;
            this.label6.Location = new System.Drawing.Point(20, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(96, 15);
            this.label6.TabIndex = 0;
            this.label6.Text = "Quantité vendue";
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // qTabControl1
            // 
            this.qTabControl1.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.qTabControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.qTabControl1.BeforeTouchSize = new System.Drawing.Size(1214, 658);
            this.qTabControl1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.qTabControl1.BorderWidth = 3;
            this.qTabControl1.Controls.Add(this.qtabBackOrder);
            this.qTabControl1.Controls.Add(this.qtabMinMax);
            this.qTabControl1.Controls.Add(this.qtabEnCommande);
            this.qTabControl1.Controls.Add(this.qtabCommandesNonConfirmees);
            this.qTabControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.qTabControl1.FocusOnTabClick = false;
            this.qTabControl1.InactiveTabColor = System.Drawing.Color.Transparent;
            this.qTabControl1.Location = new System.Drawing.Point(12, 64);
            this.qTabControl1.Name = "qTabControl1";
            this.qTabControl1.Size = new System.Drawing.Size(1214, 658);
            this.qTabControl1.TabIndex = 289;
            this.qTabControl1.TabPanelBackColor = System.Drawing.Color.Transparent;
            this.qTabControl1.TabStop = false;
            this.qTabControl1.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.qTabControl1.Text = "qTabControl1";
            this.qTabControl1.TextAlignment = System.Drawing.StringAlignment.Near;
            this.qTabControl1.SelectedIndexChanging += new Syncfusion.Windows.Forms.Tools.SelectedIndexChangingEventHandler(this.qTabControl1_SelectedIndexChanging);
            // 
            // qtabBackOrder
            // 
            this.qtabBackOrder.Controls.Add(this.chkAffTousProduitSansReserve);
            this.qtabBackOrder.Controls.Add(this.chkAffProduitAvecMin);
            this.qtabBackOrder.Controls.Add(this.chkAffModeReservation2);
            this.qtabBackOrder.Controls.Add(this.chkAffSansDateReq);
            this.qtabBackOrder.Controls.Add(this.dgvProduitBO);
            this.qtabBackOrder.Controls.Add(this.btnGenererBO);
            this.qtabBackOrder.Controls.Add(this.lblFournisseurBO);
            this.qtabBackOrder.Controls.Add(this.btnRechercherFournBO);
            this.qtabBackOrder.Controls.Add(this.label2);
            this.qtabBackOrder.Controls.Add(this.txtFournisseurBO);
            this.qtabBackOrder.Image = null;
            this.qtabBackOrder.ImageSize = new System.Drawing.Size(16, 16);
            this.qtabBackOrder.Location = new System.Drawing.Point(0, 23);
            this.qtabBackOrder.Name = "qtabBackOrder";
            this.qtabBackOrder.ShowCloseButton = true;
            this.qtabBackOrder.Size = new System.Drawing.Size(1214, 635);
            this.qtabBackOrder.TabIndex = 1;
            this.qtabBackOrder.Text = "Backorder";
            this.qtabBackOrder.ThemesEnabled = false;
            // 
            // chkAffTousProduitSansReserve
            // 
            this.chkAffTousProduitSansReserve.AutoSize = true;
            this.chkAffTousProduitSansReserve.Location = new System.Drawing.Point(277, 65);
            this.chkAffTousProduitSansReserve.Name = "chkAffTousProduitSansReserve";
            this.chkAffTousProduitSansReserve.Size = new System.Drawing.Size(334, 19);
            this.chkAffTousProduitSansReserve.TabIndex = 304;
            this.chkAffTousProduitSansReserve.TabStop = false;
            this.chkAffTousProduitSansReserve.Text = "Afficher tous les produits cochés « Produit sans réserve »";
            this.chkAffTousProduitSansReserve.UseVisualStyleBackColor = true;
            // 
            // chkAffProduitAvecMin
            // 
            this.chkAffProduitAvecMin.AutoSize = true;
            this.chkAffProduitAvecMin.Location = new System.Drawing.Point(277, 44);
            this.chkAffProduitAvecMin.Name = "chkAffProduitAvecMin";
            this.chkAffProduitAvecMin.Size = new System.Drawing.Size(240, 19);
            this.chkAffProduitAvecMin.TabIndex = 303;
            this.chkAffProduitAvecMin.TabStop = false;
            this.chkAffProduitAvecMin.Text = "Afficher les produits avec des min / max";
            this.chkAffProduitAvecMin.UseVisualStyleBackColor = true;
            // 
            // chkAffModeReservation2
            // 
            this.chkAffModeReservation2.AutoSize = true;
            this.chkAffModeReservation2.Location = new System.Drawing.Point(277, 23);
            this.chkAffModeReservation2.Name = "chkAffModeReservation2";
            this.chkAffModeReservation2.Size = new System.Drawing.Size(275, 19);
            this.chkAffModeReservation2.TabIndex = 7;
            this.chkAffModeReservation2.TabStop = false;
            this.chkAffModeReservation2.Text = "Afficher les backorder réservant la qté disponible (Mode rés. #2)";
            this.chkAffModeReservation2.UseVisualStyleBackColor = true;
            // 
            // chkAffSansDateReq
            // 
            this.chkAffSansDateReq.AutoSize = true;
            this.chkAffSansDateReq.Location = new System.Drawing.Point(277, 3);
            this.chkAffSansDateReq.Name = "chkAffSansDateReq";
            this.chkAffSansDateReq.Size = new System.Drawing.Size(243, 19);
            this.chkAffSansDateReq.TabIndex = 6;
            this.chkAffSansDateReq.TabStop = false;
            this.chkAffSansDateReq.Text = "Afficher les backorder sans date requise";
            this.chkAffSansDateReq.UseVisualStyleBackColor = true;
            // 
            // dgvProduitBO
            // 
            this.dgvProduitBO.AllowUserToAddRows = false;
            this.dgvProduitBO.AllowUserToDeleteRows = false;
            this.dgvProduitBO.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvProduitBO.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProduitBO.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvProduitBO.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvProduitBO.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProduitBO.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvProduitBO.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProduitBO.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvProduitBO.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProduitBO.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColProduitBO,
            this.ColDescriptionBO,
            this.ColDisponibleBO,
            this.ColEnMainBO,
            this.ColReserveBO,
            this.ColEnCommBO,
            this.ColFournisseurBO,
            this.ColDateReqBO,
            this.ColBVConnexeBO,
            this.ColACommandeBO,
            this.ColSelectionner});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProduitBO.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvProduitBO.EnableHeadersVisualStyles = false;
            this.dgvProduitBO.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProduitBO.Location = new System.Drawing.Point(3, 90);
            this.dgvProduitBO.MultiSelect = false;
            this.dgvProduitBO.Name = "dgvProduitBO";
            this.dgvProduitBO.RowHeadersVisible = false;
            this.dgvProduitBO.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvProduitBO.Size = new System.Drawing.Size(1208, 508);
            this.dgvProduitBO.TabIndex = 5;
            this.dgvProduitBO.TabStop = false;
            this.dgvProduitBO.VirtualMode = true;
            this.dgvProduitBO.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProduitBO_CellClick);
            this.dgvProduitBO.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProduitBO_CellContentClick);
            this.dgvProduitBO.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvProduitBO_CellFormatting);
            this.dgvProduitBO.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvProduitBO_CellPainting);
            this.dgvProduitBO.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvProduitBO_CellValueNeeded);
            this.dgvProduitBO.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvProduitBO_CellValuePushed);
            this.dgvProduitBO.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvProduitBO_ColumnHeaderMouseClick);
            this.dgvProduitBO.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvProduitBO_ColumnHeaderMouseDoubleClick);
            // 
            // ColProduitBO
            // 
            this.ColProduitBO.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColProduitBO.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColProduitBO.FillWeight = 0.25F;
            this.ColProduitBO.HeaderText = "Produit";
            this.ColProduitBO.Name = "ColProduitBO";
            this.ColProduitBO.ReadOnly = true;
            // 
            // ColDescriptionBO
            // 
            this.ColDescriptionBO.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDescriptionBO.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColDescriptionBO.FillWeight = 0.5F;
            this.ColDescriptionBO.HeaderText = "Description";
            this.ColDescriptionBO.Name = "ColDescriptionBO";
            this.ColDescriptionBO.ReadOnly = true;
            // 
            // ColDisponibleBO
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColDisponibleBO.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColDisponibleBO.HeaderText = "Disponible";
            this.ColDisponibleBO.Name = "ColDisponibleBO";
            this.ColDisponibleBO.ReadOnly = true;
            // 
            // ColEnMainBO
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColEnMainBO.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColEnMainBO.HeaderText = "En main";
            this.ColEnMainBO.Name = "ColEnMainBO";
            this.ColEnMainBO.ReadOnly = true;
            // 
            // ColReserveBO
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColReserveBO.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColReserveBO.HeaderText = "Vendue / Réservé";
            this.ColReserveBO.Name = "ColReserveBO";
            this.ColReserveBO.ReadOnly = true;
            // 
            // ColEnCommBO
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColEnCommBO.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColEnCommBO.HeaderText = "En commande";
            this.ColEnCommBO.Name = "ColEnCommBO";
            this.ColEnCommBO.ReadOnly = true;
            // 
            // ColFournisseurBO
            // 
            this.ColFournisseurBO.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColFournisseurBO.FillWeight = 0.25F;
            this.ColFournisseurBO.HeaderText = "Fournisseur";
            this.ColFournisseurBO.Name = "ColFournisseurBO";
            this.ColFournisseurBO.ReadOnly = true;
            // 
            // ColDateReqBO
            // 
            this.ColDateReqBO.HeaderText = "Date requise";
            this.ColDateReqBO.Name = "ColDateReqBO";
            this.ColDateReqBO.ReadOnly = true;
            // 
            // ColBVConnexeBO
            // 
            this.ColBVConnexeBO.HeaderText = "B.V.";
            this.ColBVConnexeBO.Image = ((System.Drawing.Image)(resources.GetObject("ColBVConnexeBO.Image")));
            this.ColBVConnexeBO.Name = "ColBVConnexeBO";
            this.ColBVConnexeBO.ReadOnly = true;
            this.ColBVConnexeBO.Width = 40;
            // 
            // ColACommandeBO
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColACommandeBO.DefaultCellStyle = dataGridViewCellStyle10;
            this.ColACommandeBO.HeaderText = "À commander";
            this.ColACommandeBO.Name = "ColACommandeBO";
            // 
            // ColSelectionner
            // 
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColSelectionner.Width = 30;
            // 
            // btnGenererBO
            // 
            this.btnGenererBO.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnGenererBO.FontScope = Qios.DevSuite.Components.QFontScope.Local;
            this.btnGenererBO.Image = null;
            this.btnGenererBO.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGenererBO.Location = new System.Drawing.Point(564, 8);
            this.btnGenererBO.Name = "btnGenererBO";
            this.btnGenererBO.Size = new System.Drawing.Size(140, 47);
            this.btnGenererBO.TabIndex = 4;
            this.btnGenererBO.Text = "Générer";
            this.btnGenererBO.Click += new System.EventHandler(this.btnGenererBO_Click);
            // 
            // lblFournisseurBO
            // 
            this.lblFournisseurBO.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblFournisseurBO.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFournisseurBO.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblFournisseurBO.Location = new System.Drawing.Point(17, 34);
            this.lblFournisseurBO.Name = "lblFournisseurBO";
            this.lblFournisseurBO.Size = new System.Drawing.Size(243, 21);
            this.lblFournisseurBO.TabIndex = 3;
            this.lblFournisseurBO.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherFournBO
            // 
            this.btnRechercherFournBO.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherFournBO.FlatAppearance.BorderSize = 0;
            this.btnRechercherFournBO.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherFournBO.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherFournBO.Location = new System.Drawing.Point(234, 8);
            this.btnRechercherFournBO.Name = "btnRechercherFournBO";
            this.btnRechercherFournBO.Size = new System.Drawing.Size(26, 23);
            this.btnRechercherFournBO.TabIndex = 2;
            this.btnRechercherFournBO.TabStop = false;
            this.btnRechercherFournBO.UseVisualStyleBackColor = true;
            this.btnRechercherFournBO.Click += new System.EventHandler(this.btnRechercherFournBO_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "Fournisseur";
            // 
            // txtFournisseurBO
            // 
            this.txtFournisseurBO.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFournisseurBO.Location = new System.Drawing.Point(88, 8);
            this.txtFournisseurBO.Name = "txtFournisseurBO";
            this.txtFournisseurBO.Size = new System.Drawing.Size(140, 21);
            this.txtFournisseurBO.TabIndex = 0;
            this.txtFournisseurBO.TextChanged += new System.EventHandler(this.txtFournisseurBO_TextChanged);
            this.txtFournisseurBO.Validating += new System.ComponentModel.CancelEventHandler(this.txtFournisseurBO_Validating);
            // 
            // qtabMinMax
            // 
            this.qtabMinMax.Controls.Add(this.chkAffListeCompleteMin);
            this.qtabMinMax.Controls.Add(this.rdQteDispo);
            this.qtabMinMax.Controls.Add(this.rdQteEnMain);
            this.qtabMinMax.Controls.Add(this.btnGenererMin);
            this.qtabMinMax.Controls.Add(this.dgvProduitMin);
            this.qtabMinMax.Controls.Add(this.lblFournisseurMin);
            this.qtabMinMax.Controls.Add(this.btnRechercherFournMin);
            this.qtabMinMax.Controls.Add(this.label4);
            this.qtabMinMax.Controls.Add(this.txtFournisseurMin);
            this.qtabMinMax.Image = null;
            this.qtabMinMax.ImageSize = new System.Drawing.Size(16, 16);
            this.qtabMinMax.Location = new System.Drawing.Point(0, 23);
            this.qtabMinMax.Name = "qtabMinMax";
            this.qtabMinMax.ShowCloseButton = true;
            this.qtabMinMax.Size = new System.Drawing.Size(1214, 635);
            this.qtabMinMax.TabIndex = 2;
            this.qtabMinMax.Text = "Minimum/Maximum";
            this.qtabMinMax.ThemesEnabled = false;
            // 
            // chkAffListeCompleteMin
            // 
            this.chkAffListeCompleteMin.AutoSize = true;
            this.chkAffListeCompleteMin.Location = new System.Drawing.Point(277, 43);
            this.chkAffListeCompleteMin.Name = "chkAffListeCompleteMin";
            this.chkAffListeCompleteMin.Size = new System.Drawing.Size(158, 19);
            this.chkAffListeCompleteMin.TabIndex = 300;
            this.chkAffListeCompleteMin.TabStop = false;
            this.chkAffListeCompleteMin.Text = "Afficher la liste complète";
            this.chkAffListeCompleteMin.UseVisualStyleBackColor = true;
            // 
            // rdQteDispo
            // 
            this.rdQteDispo.AutoSize = true;
            this.rdQteDispo.BackColor = System.Drawing.Color.Transparent;
            this.rdQteDispo.Location = new System.Drawing.Point(277, 23);
            this.rdQteDispo.Name = "rdQteDispo";
            this.rdQteDispo.Size = new System.Drawing.Size(192, 19);
            this.rdQteDispo.TabIndex = 299;
            this.rdQteDispo.Text = RENSATIX.Strings.en_CA.RapportCommande.SelonDispo;
            this.rdQteDispo.UseVisualStyleBackColor = false;
            // 
            // rdQteEnMain
            // 
            this.rdQteEnMain.AutoSize = true;
            this.rdQteEnMain.BackColor = System.Drawing.Color.Transparent;
            this.rdQteEnMain.Checked = true;
            this.rdQteEnMain.Location = new System.Drawing.Point(277, 3);
            this.rdQteEnMain.Name = "rdQteEnMain";
            this.rdQteEnMain.Size = new System.Drawing.Size(170, 19);
            this.rdQteEnMain.TabIndex = 298;
            this.rdQteEnMain.TabStop = true;
            this.rdQteEnMain.Text = RENSATIX.Strings.en_CA.RapportCommande.SelonEnMain;
            this.rdQteEnMain.UseVisualStyleBackColor = false;
            this.rdQteEnMain.CheckedChanged += new System.EventHandler(this.rdQteEnMain_CheckedChanged);
            // 
            // btnGenererMin
            // 
            this.btnGenererMin.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnGenererMin.FontScope = Qios.DevSuite.Components.QFontScope.Local;
            this.btnGenererMin.Image = null;
            this.btnGenererMin.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGenererMin.Location = new System.Drawing.Point(564, 8);
            this.btnGenererMin.Name = "btnGenererMin";
            this.btnGenererMin.Size = new System.Drawing.Size(140, 47);
            this.btnGenererMin.TabIndex = 9;
            this.btnGenererMin.Text = "Générer";
            this.btnGenererMin.Click += new System.EventHandler(this.btnGenererMin_Click);
            // 
            // dgvProduitMin
            // 
            this.dgvProduitMin.AllowUserToAddRows = false;
            this.dgvProduitMin.AllowUserToDeleteRows = false;
            this.dgvProduitMin.AllowUserToResizeRows = false;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvProduitMin.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle11;
            this.dgvProduitMin.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvProduitMin.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvProduitMin.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProduitMin.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvProduitMin.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProduitMin.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle12;
            this.dgvProduitMin.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProduitMin.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColProduitMin,
            this.ColDescriptionMin,
            this.ColMin,
            this.ColMax,
            this.ColEnMainMin,
            this.ColResMin,
            this.ColEnCommMin,
            this.ColDispoMin,
            this.ColFournisseurMin,
            this.ColSuccursaleMin,
            this.ColBvConnexeMin,
            this.ColACommMin,
            this.ColSelectionnerMin});
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProduitMin.DefaultCellStyle = dataGridViewCellStyle13;
            this.dgvProduitMin.EnableHeadersVisualStyles = false;
            this.dgvProduitMin.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProduitMin.Location = new System.Drawing.Point(3, 63);
            this.dgvProduitMin.MultiSelect = false;
            this.dgvProduitMin.Name = "dgvProduitMin";
            this.dgvProduitMin.RowHeadersVisible = false;
            this.dgvProduitMin.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvProduitMin.Size = new System.Drawing.Size(1208, 538);
            this.dgvProduitMin.TabIndex = 8;
            this.dgvProduitMin.TabStop = false;
            this.dgvProduitMin.VirtualMode = true;
            this.dgvProduitMin.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProduitMin_CellClick);
            this.dgvProduitMin.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProduitMin_CellContentClick);
            this.dgvProduitMin.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvProduitMin_CellFormatting);
            this.dgvProduitMin.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvProduitMin_CellPainting);
            this.dgvProduitMin.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvProduitMin_CellValueNeeded);
            this.dgvProduitMin.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvProduitMin_CellValuePushed);
            this.dgvProduitMin.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvProduitMin_ColumnHeaderMouseClick);
            this.dgvProduitMin.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvProduitMin_ColumnHeaderMouseDoubleClick);
            // 
            // ColProduitMin
            // 
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColProduitMin.DefaultCellStyle = dataGridViewCellStyle14;
            this.ColProduitMin.HeaderText = "Produit";
            this.ColProduitMin.Name = "ColProduitMin";
            this.ColProduitMin.ReadOnly = true;
            this.ColProduitMin.Width = 160;
            // 
            // ColDescriptionMin
            // 
            this.ColDescriptionMin.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDescriptionMin.DefaultCellStyle = dataGridViewCellStyle15;
            this.ColDescriptionMin.FillWeight = 0.5F;
            this.ColDescriptionMin.HeaderText = "Description";
            this.ColDescriptionMin.Name = "ColDescriptionMin";
            this.ColDescriptionMin.ReadOnly = true;
            // 
            // ColMin
            // 
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle16.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColMin.DefaultCellStyle = dataGridViewCellStyle16;
            this.ColMin.HeaderText = "Minimum";
            this.ColMin.Name = "ColMin";
            this.ColMin.ReadOnly = true;
            this.ColMin.Width = 90;
            // 
            // ColMax
            // 
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle17.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColMax.DefaultCellStyle = dataGridViewCellStyle17;
            this.ColMax.HeaderText = "Maximum";
            this.ColMax.Name = "ColMax";
            this.ColMax.ReadOnly = true;
            this.ColMax.Width = 90;
            // 
            // ColEnMainMin
            // 
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColEnMainMin.DefaultCellStyle = dataGridViewCellStyle18;
            this.ColEnMainMin.HeaderText = "En main";
            this.ColEnMainMin.Name = "ColEnMainMin";
            this.ColEnMainMin.ReadOnly = true;
            this.ColEnMainMin.Width = 90;
            // 
            // ColResMin
            // 
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColResMin.DefaultCellStyle = dataGridViewCellStyle19;
            this.ColResMin.HeaderText = "Vendue / Réservé";
            this.ColResMin.Name = "ColResMin";
            this.ColResMin.ReadOnly = true;
            this.ColResMin.Width = 90;
            // 
            // ColEnCommMin
            // 
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColEnCommMin.DefaultCellStyle = dataGridViewCellStyle20;
            this.ColEnCommMin.HeaderText = "En commande";
            this.ColEnCommMin.Name = "ColEnCommMin";
            this.ColEnCommMin.ReadOnly = true;
            this.ColEnCommMin.Width = 90;
            // 
            // ColDispoMin
            // 
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColDispoMin.DefaultCellStyle = dataGridViewCellStyle21;
            this.ColDispoMin.HeaderText = "Disponible";
            this.ColDispoMin.Name = "ColDispoMin";
            this.ColDispoMin.ReadOnly = true;
            this.ColDispoMin.Width = 90;
            // 
            // ColFournisseurMin
            // 
            this.ColFournisseurMin.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColFournisseurMin.FillWeight = 0.25F;
            this.ColFournisseurMin.HeaderText = "Fournisseur";
            this.ColFournisseurMin.Name = "ColFournisseurMin";
            this.ColFournisseurMin.ReadOnly = true;
            // 
            // ColSuccursaleMin
            // 
            this.ColSuccursaleMin.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColSuccursaleMin.FillWeight = 0.25F;
            this.ColSuccursaleMin.HeaderText = "Succursale";
            this.ColSuccursaleMin.Name = "ColSuccursaleMin";
            this.ColSuccursaleMin.ReadOnly = true;
            // 
            // ColBvConnexeMin
            // 
            this.ColBvConnexeMin.HeaderText = "";
            this.ColBvConnexeMin.Image = ((System.Drawing.Image)(resources.GetObject("ColBvConnexeMin.Image")));
            this.ColBvConnexeMin.Name = "ColBvConnexeMin";
            this.ColBvConnexeMin.ReadOnly = true;
            this.ColBvConnexeMin.Width = 30;
            // 
            // ColACommMin
            // 
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle22.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle22.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColACommMin.DefaultCellStyle = dataGridViewCellStyle22;
            this.ColACommMin.HeaderText = "À commander";
            this.ColACommMin.Name = "ColACommMin";
            this.ColACommMin.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColACommMin.Width = 90;
            // 
            // ColSelectionnerMin
            // 
            this.ColSelectionnerMin.HeaderText = "";
            this.ColSelectionnerMin.Name = "ColSelectionnerMin";
            this.ColSelectionnerMin.Width = 30;
            // 
            // lblFournisseurMin
            // 
            this.lblFournisseurMin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblFournisseurMin.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFournisseurMin.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblFournisseurMin.Location = new System.Drawing.Point(17, 34);
            this.lblFournisseurMin.Name = "lblFournisseurMin";
            this.lblFournisseurMin.Size = new System.Drawing.Size(243, 21);
            this.lblFournisseurMin.TabIndex = 7;
            this.lblFournisseurMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherFournMin
            // 
            this.btnRechercherFournMin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherFournMin.FlatAppearance.BorderSize = 0;
            this.btnRechercherFournMin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherFournMin.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherFournMin.Location = new System.Drawing.Point(234, 8);
            this.btnRechercherFournMin.Name = "btnRechercherFournMin";
            this.btnRechercherFournMin.Size = new System.Drawing.Size(26, 23);
            this.btnRechercherFournMin.TabIndex = 6;
            this.btnRechercherFournMin.TabStop = false;
            this.btnRechercherFournMin.UseVisualStyleBackColor = true;
            this.btnRechercherFournMin.Click += new System.EventHandler(this.btnRechercherFournMin_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 15);
            this.label4.TabIndex = 5;
            this.label4.Text = "Fournisseur";
            // 
            // txtFournisseurMin
            // 
            this.txtFournisseurMin.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFournisseurMin.Location = new System.Drawing.Point(88, 8);
            this.txtFournisseurMin.Name = "txtFournisseurMin";
            this.txtFournisseurMin.Size = new System.Drawing.Size(140, 21);
            this.txtFournisseurMin.TabIndex = 4;
            this.txtFournisseurMin.TextChanged += new System.EventHandler(this.txtFournisseurMin_TextChanged);
            this.txtFournisseurMin.Validating += new System.ComponentModel.CancelEventHandler(this.txtFournisseurMin_Validating);
            // 
            // qtabEnCommande
            // 
            this.qtabEnCommande.Controls.Add(this.lblTotalCommande);
            this.qtabEnCommande.Controls.Add(this.btnGenererProduitEnCommande);
            this.qtabEnCommande.Controls.Add(this.cmbModeLivraison);
            this.qtabEnCommande.Controls.Add(this.label3);
            this.qtabEnCommande.Controls.Add(this.cmbStatut);
            this.qtabEnCommande.Controls.Add(this.label5);
            this.qtabEnCommande.Controls.Add(this.lblDescriptionEnCommande);
            this.qtabEnCommande.Controls.Add(this.grpReception);
            this.qtabEnCommande.Controls.Add(this.btnRechercherProduitEnComm);
            this.qtabEnCommande.Controls.Add(this.txtProduitEnCommande);
            this.qtabEnCommande.Controls.Add(this.lblProduit);
            this.qtabEnCommande.Controls.Add(this.dgvProdEnComm);
            this.qtabEnCommande.Controls.Add(this.lblFournEnCommande);
            this.qtabEnCommande.Controls.Add(this.cmdRechercherFournEnCommande);
            this.qtabEnCommande.Controls.Add(this.txtFournEnCommande);
            this.qtabEnCommande.Controls.Add(this.lblFournisseurProduits);
            this.qtabEnCommande.Controls.Add(this.lblExclueTx);
            this.qtabEnCommande.Image = null;
            this.qtabEnCommande.ImageSize = new System.Drawing.Size(16, 16);
            this.qtabEnCommande.Location = new System.Drawing.Point(0, 23);
            this.qtabEnCommande.Name = "qtabEnCommande";
            this.qtabEnCommande.ShowCloseButton = true;
            this.qtabEnCommande.Size = new System.Drawing.Size(1214, 635);
            this.qtabEnCommande.TabIndex = 3;
            this.qtabEnCommande.Text = "Produits en commande";
            this.qtabEnCommande.ThemesEnabled = false;
            // 
            // lblTotalCommande
            // 
            this.lblTotalCommande.AutoSize = true;
            this.lblTotalCommande.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalCommande.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalCommande.Location = new System.Drawing.Point(14, 64);
            this.lblTotalCommande.Name = "lblTotalCommande";
            this.lblTotalCommande.Size = new System.Drawing.Size(0, 15);
            this.lblTotalCommande.TabIndex = 344;
            // 
            // btnGenererProduitEnCommande
            // 
            this.btnGenererProduitEnCommande.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnGenererProduitEnCommande.FontScope = Qios.DevSuite.Components.QFontScope.Local;
            this.btnGenererProduitEnCommande.Image = null;
            this.btnGenererProduitEnCommande.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGenererProduitEnCommande.Location = new System.Drawing.Point(564, 8);
            this.btnGenererProduitEnCommande.Name = "btnGenererProduitEnCommande";
            this.btnGenererProduitEnCommande.Size = new System.Drawing.Size(140, 47);
            this.btnGenererProduitEnCommande.TabIndex = 343;
            this.btnGenererProduitEnCommande.Text = "Générer";
            this.btnGenererProduitEnCommande.Click += new System.EventHandler(this.btnGenererProduitEnCommande_Click);
            // 
            // cmbModeLivraison
            // 
            this.cmbModeLivraison.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModeLivraison.FormattingEnabled = true;
            this.cmbModeLivraison.Location = new System.Drawing.Point(1033, 59);
            this.cmbModeLivraison.Name = "cmbModeLivraison";
            this.cmbModeLivraison.Size = new System.Drawing.Size(178, 23);
            this.cmbModeLivraison.TabIndex = 342;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(1032, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 15);
            this.label3.TabIndex = 341;
            this.label3.Text = "Mode de livraison";
            // 
            // cmbStatut
            // 
            this.cmbStatut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatut.FormattingEnabled = true;
            this.cmbStatut.Location = new System.Drawing.Point(1033, 18);
            this.cmbStatut.Name = "cmbStatut";
            this.cmbStatut.Size = new System.Drawing.Size(178, 23);
            this.cmbStatut.TabIndex = 340;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(1032, 4);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(38, 15);
            this.label5.TabIndex = 339;
            this.label5.Text = "Statut";
            // 
            // lblDescriptionEnCommande
            // 
            this.lblDescriptionEnCommande.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblDescriptionEnCommande.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDescriptionEnCommande.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblDescriptionEnCommande.Location = new System.Drawing.Point(291, 34);
            this.lblDescriptionEnCommande.Name = "lblDescriptionEnCommande";
            this.lblDescriptionEnCommande.Size = new System.Drawing.Size(224, 21);
            this.lblDescriptionEnCommande.TabIndex = 338;
            this.lblDescriptionEnCommande.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpReception
            // 
            this.grpReception.Controls.Add(this.dtpReceptionAu);
            this.grpReception.Controls.Add(this.lblAu);
            this.grpReception.Controls.Add(this.dtpReceptionDu);
            this.grpReception.Controls.Add(this.lblDu);
            this.grpReception.Location = new System.Drawing.Point(756, 8);
            this.grpReception.Name = "grpReception";
            this.grpReception.Size = new System.Drawing.Size(246, 74);
            this.grpReception.TabIndex = 337;
            this.grpReception.TabStop = false;
            this.grpReception.Text = "Réception prévue le";
            // 
            // dtpReceptionAu
            // 
            this.dtpReceptionAu.CalendrierOuvert = false;
            this.dtpReceptionAu.Date = new System.DateTime(((long)(0)));
            this.dtpReceptionAu.DateSaisie = "01010001";
            this.dtpReceptionAu.DateTexte = "1 January 0001";
            this.dtpReceptionAu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpReceptionAu.FormatAfficheDate = null;
            this.dtpReceptionAu.Location = new System.Drawing.Point(69, 45);
            this.dtpReceptionAu.MinimumSize = new System.Drawing.Size(27, 27);
            this.dtpReceptionAu.Name = "dtpReceptionAu";
            this.dtpReceptionAu.Size = new System.Drawing.Size(170, 27);
            this.dtpReceptionAu.TabIndex = 311;
            // 
            // lblAu
            // 
            this.lblAu.AutoSize = true;
            this.lblAu.BackColor = System.Drawing.Color.Transparent;
            this.lblAu.Location = new System.Drawing.Point(17, 49);
            this.lblAu.Name = "lblAu";
            this.lblAu.Size = new System.Drawing.Size(21, 15);
            this.lblAu.TabIndex = 321;
            this.lblAu.Text = "Au";
            // 
            // dtpReceptionDu
            // 
            this.dtpReceptionDu.CalendrierOuvert = false;
            this.dtpReceptionDu.Date = new System.DateTime(((long)(0)));
            this.dtpReceptionDu.DateSaisie = "01010001";
            this.dtpReceptionDu.DateTexte = "1 January 0001";
            this.dtpReceptionDu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpReceptionDu.FormatAfficheDate = null;
            this.dtpReceptionDu.Location = new System.Drawing.Point(69, 20);
            this.dtpReceptionDu.MinimumSize = new System.Drawing.Size(23, 23);
            this.dtpReceptionDu.Name = "dtpReceptionDu";
            this.dtpReceptionDu.Size = new System.Drawing.Size(170, 23);
            this.dtpReceptionDu.TabIndex = 310;
            // 
            // lblDu
            // 
            this.lblDu.AutoSize = true;
            this.lblDu.BackColor = System.Drawing.Color.Transparent;
            this.lblDu.Location = new System.Drawing.Point(17, 25);
            this.lblDu.Name = "lblDu";
            this.lblDu.Size = new System.Drawing.Size(23, 15);
            this.lblDu.TabIndex = 320;
            this.lblDu.Text = "Du";
            // 
            // btnRechercherProduitEnComm
            // 
            this.btnRechercherProduitEnComm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherProduitEnComm.FlatAppearance.BorderSize = 0;
            this.btnRechercherProduitEnComm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherProduitEnComm.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherProduitEnComm.Location = new System.Drawing.Point(489, 8);
            this.btnRechercherProduitEnComm.Name = "btnRechercherProduitEnComm";
            this.btnRechercherProduitEnComm.Size = new System.Drawing.Size(26, 23);
            this.btnRechercherProduitEnComm.TabIndex = 335;
            this.btnRechercherProduitEnComm.TabStop = false;
            this.btnRechercherProduitEnComm.UseVisualStyleBackColor = true;
            this.btnRechercherProduitEnComm.Click += new System.EventHandler(this.btnRechercherProduitEnComm_Click);
            // 
            // txtProduitEnCommande
            // 
            this.txtProduitEnCommande.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtProduitEnCommande.Location = new System.Drawing.Point(343, 8);
            this.txtProduitEnCommande.Name = "txtProduitEnCommande";
            this.txtProduitEnCommande.Size = new System.Drawing.Size(140, 21);
            this.txtProduitEnCommande.TabIndex = 328;
            this.txtProduitEnCommande.Validating += new System.ComponentModel.CancelEventHandler(this.txtProduitEnCommande_Validating);
            // 
            // lblProduit
            // 
            this.lblProduit.AutoSize = true;
            this.lblProduit.BackColor = System.Drawing.Color.Transparent;
            this.lblProduit.Location = new System.Drawing.Point(291, 11);
            this.lblProduit.Name = "lblProduit";
            this.lblProduit.Size = new System.Drawing.Size(46, 15);
            this.lblProduit.TabIndex = 336;
            this.lblProduit.Text = "Produit";
            // 
            // dgvProdEnComm
            // 
            this.dgvProdEnComm.AllowUserToAddRows = false;
            this.dgvProdEnComm.AllowUserToDeleteRows = false;
            this.dgvProdEnComm.AllowUserToResizeRows = false;
            dataGridViewCellStyle23.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvProdEnComm.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle23;
            this.dgvProdEnComm.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvProdEnComm.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvProdEnComm.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProdEnComm.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvProdEnComm.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle24.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle24.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle24.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle24.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle24.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProdEnComm.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle24;
            this.dgvProdEnComm.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProdEnComm.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNoCommande2,
            this.ColCode,
            this.ColDescription,
            this.ColFournisseur2,
            this.ColStatut,
            this.ColRefFourn,
            this.ColPrevueLe,
            this.ColCommande,
            this.ColRecue,
            this.ColArecevoir,
            this.ColDateCommande,
            this.ColModeLiv});
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle25.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle25.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle25.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle25.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle25.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle25.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProdEnComm.DefaultCellStyle = dataGridViewCellStyle25;
            this.dgvProdEnComm.EnableHeadersVisualStyles = false;
            this.dgvProdEnComm.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProdEnComm.Location = new System.Drawing.Point(6, 86);
            this.dgvProdEnComm.MultiSelect = false;
            this.dgvProdEnComm.Name = "dgvProdEnComm";
            this.dgvProdEnComm.ReadOnly = true;
            this.dgvProdEnComm.RowHeadersVisible = false;
            this.dgvProdEnComm.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProdEnComm.Size = new System.Drawing.Size(1208, 515);
            this.dgvProdEnComm.TabIndex = 334;
            this.dgvProdEnComm.TabStop = false;
            this.dgvProdEnComm.VirtualMode = true;
            this.dgvProdEnComm.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProdEnComm_CellContentClick);
            this.dgvProdEnComm.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvProdEnComm_CellValueNeeded);
            this.dgvProdEnComm.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvProdEnComm_ColumnHeaderMouseClick);
            // 
            // ColNoCommande2
            // 
            dataGridViewCellStyle26.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle26.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColNoCommande2.DefaultCellStyle = dataGridViewCellStyle26;
            this.ColNoCommande2.HeaderText = "Numéro";
            this.ColNoCommande2.Name = "ColNoCommande2";
            this.ColNoCommande2.ReadOnly = true;
            this.ColNoCommande2.Width = 80;
            // 
            // ColCode
            // 
            this.ColCode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle27.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle27.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColCode.DefaultCellStyle = dataGridViewCellStyle27;
            this.ColCode.FillWeight = 0.2F;
            this.ColCode.HeaderText = "Produit/Stock";
            this.ColCode.Name = "ColCode";
            this.ColCode.ReadOnly = true;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle28.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDescription.DefaultCellStyle = dataGridViewCellStyle28;
            this.ColDescription.FillWeight = 0.5F;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // ColFournisseur2
            // 
            this.ColFournisseur2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColFournisseur2.FillWeight = 0.3F;
            this.ColFournisseur2.HeaderText = "Fournisseur";
            this.ColFournisseur2.Name = "ColFournisseur2";
            this.ColFournisseur2.ReadOnly = true;
            // 
            // ColStatut
            // 
            this.ColStatut.HeaderText = "Statut";
            this.ColStatut.Name = "ColStatut";
            this.ColStatut.ReadOnly = true;
            this.ColStatut.Width = 80;
            // 
            // ColRefFourn
            // 
            this.ColRefFourn.HeaderText = "Réf. fourn.";
            this.ColRefFourn.Name = "ColRefFourn";
            this.ColRefFourn.ReadOnly = true;
            // 
            // ColPrevueLe
            // 
            this.ColPrevueLe.HeaderText = "Réc. prévue le";
            this.ColPrevueLe.Name = "ColPrevueLe";
            this.ColPrevueLe.ReadOnly = true;
            this.ColPrevueLe.Width = 90;
            // 
            // ColCommande
            // 
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColCommande.DefaultCellStyle = dataGridViewCellStyle29;
            this.ColCommande.HeaderText = "Commandé";
            this.ColCommande.Name = "ColCommande";
            this.ColCommande.ReadOnly = true;
            this.ColCommande.Width = 80;
            // 
            // ColRecue
            // 
            dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColRecue.DefaultCellStyle = dataGridViewCellStyle30;
            this.ColRecue.HeaderText = "Reçue";
            this.ColRecue.Name = "ColRecue";
            this.ColRecue.ReadOnly = true;
            this.ColRecue.Width = 80;
            // 
            // ColArecevoir
            // 
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColArecevoir.DefaultCellStyle = dataGridViewCellStyle31;
            this.ColArecevoir.HeaderText = "À recevoir";
            this.ColArecevoir.Name = "ColArecevoir";
            this.ColArecevoir.ReadOnly = true;
            this.ColArecevoir.Width = 80;
            // 
            // ColDateCommande
            // 
            this.ColDateCommande.HeaderText = "Date commande";
            this.ColDateCommande.Name = "ColDateCommande";
            this.ColDateCommande.ReadOnly = true;
            this.ColDateCommande.Width = 90;
            // 
            // ColModeLiv
            // 
            this.ColModeLiv.HeaderText = "Mode de livraison";
            this.ColModeLiv.Name = "ColModeLiv";
            this.ColModeLiv.ReadOnly = true;
            // 
            // lblFournEnCommande
            // 
            this.lblFournEnCommande.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblFournEnCommande.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFournEnCommande.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblFournEnCommande.Location = new System.Drawing.Point(17, 34);
            this.lblFournEnCommande.Name = "lblFournEnCommande";
            this.lblFournEnCommande.Size = new System.Drawing.Size(243, 21);
            this.lblFournEnCommande.TabIndex = 333;
            // 
            // cmdRechercherFournEnCommande
            // 
            this.cmdRechercherFournEnCommande.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdRechercherFournEnCommande.FlatAppearance.BorderSize = 0;
            this.cmdRechercherFournEnCommande.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdRechercherFournEnCommande.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.cmdRechercherFournEnCommande.Location = new System.Drawing.Point(234, 8);
            this.cmdRechercherFournEnCommande.Name = "cmdRechercherFournEnCommande";
            this.cmdRechercherFournEnCommande.Size = new System.Drawing.Size(26, 23);
            this.cmdRechercherFournEnCommande.TabIndex = 330;
            this.cmdRechercherFournEnCommande.TabStop = false;
            this.cmdRechercherFournEnCommande.UseVisualStyleBackColor = true;
            this.cmdRechercherFournEnCommande.Click += new System.EventHandler(this.cmdRechercherFournEnCommande_Click);
            // 
            // txtFournEnCommande
            // 
            this.txtFournEnCommande.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFournEnCommande.Location = new System.Drawing.Point(88, 8);
            this.txtFournEnCommande.Name = "txtFournEnCommande";
            this.txtFournEnCommande.Size = new System.Drawing.Size(140, 21);
            this.txtFournEnCommande.TabIndex = 329;
            this.txtFournEnCommande.TextChanged += new System.EventHandler(this.txtFournEnCommande_TextChanged);
            this.txtFournEnCommande.Validating += new System.ComponentModel.CancelEventHandler(this.txtFournEnCommande_Validating);
            // 
            // lblFournisseurProduits
            // 
            this.lblFournisseurProduits.AutoSize = true;
            this.lblFournisseurProduits.BackColor = System.Drawing.Color.Transparent;
            this.lblFournisseurProduits.Location = new System.Drawing.Point(14, 11);
            this.lblFournisseurProduits.Name = "lblFournisseurProduits";
            this.lblFournisseurProduits.Size = new System.Drawing.Size(72, 15);
            this.lblFournisseurProduits.TabIndex = 332;
            this.lblFournisseurProduits.Text = "Fournisseur";
            // 
            // lblExclueTx
            // 
            this.lblExclueTx.AutoSize = true;
            this.lblExclueTx.BackColor = System.Drawing.Color.Transparent;
            this.lblExclueTx.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExclueTx.Location = new System.Drawing.Point(15, 76);
            this.lblExclueTx.Name = "lblExclueTx";
            this.lblExclueTx.Size = new System.Drawing.Size(146, 12);
            this.lblExclueTx.TabIndex = 345;
            this.lblExclueTx.Text = "* Exclue taxes && Frais de transport";
            this.lblExclueTx.Visible = false;
            // 
            // qtabCommandesNonConfirmees
            // 
            this.qtabCommandesNonConfirmees.Controls.Add(this.btnGenererCommandeNonConfirme);
            this.qtabCommandesNonConfirmees.Controls.Add(this.dgvCommandeNonConfirme);
            this.qtabCommandesNonConfirmees.Controls.Add(this.btnNCRechercherCommande);
            this.qtabCommandesNonConfirmees.Controls.Add(this.lblNCFournisseur);
            this.qtabCommandesNonConfirmees.Controls.Add(this.btnNCRechercherFournisseur);
            this.qtabCommandesNonConfirmees.Controls.Add(this.txtNCFournisseur);
            this.qtabCommandesNonConfirmees.Controls.Add(this.lblFournisseurCommandes);
            this.qtabCommandesNonConfirmees.Controls.Add(this.txtNCNoCommande);
            this.qtabCommandesNonConfirmees.Controls.Add(this.lblNoCommande);
            this.qtabCommandesNonConfirmees.Image = null;
            this.qtabCommandesNonConfirmees.ImageSize = new System.Drawing.Size(16, 16);
            this.qtabCommandesNonConfirmees.Location = new System.Drawing.Point(0, 23);
            this.qtabCommandesNonConfirmees.Name = "qtabCommandesNonConfirmees";
            this.qtabCommandesNonConfirmees.ShowCloseButton = true;
            this.qtabCommandesNonConfirmees.Size = new System.Drawing.Size(1214, 635);
            this.qtabCommandesNonConfirmees.TabIndex = 4;
            this.qtabCommandesNonConfirmees.Text = "Commandes non confirmées";
            this.qtabCommandesNonConfirmees.ThemesEnabled = false;
            // 
            // btnGenererCommandeNonConfirme
            // 
            this.btnGenererCommandeNonConfirme.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnGenererCommandeNonConfirme.FontScope = Qios.DevSuite.Components.QFontScope.Local;
            this.btnGenererCommandeNonConfirme.Image = null;
            this.btnGenererCommandeNonConfirme.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGenererCommandeNonConfirme.Location = new System.Drawing.Point(564, 8);
            this.btnGenererCommandeNonConfirme.Name = "btnGenererCommandeNonConfirme";
            this.btnGenererCommandeNonConfirme.Size = new System.Drawing.Size(140, 47);
            this.btnGenererCommandeNonConfirme.TabIndex = 344;
            this.btnGenererCommandeNonConfirme.Text = "Générer";
            this.btnGenererCommandeNonConfirme.Click += new System.EventHandler(this.btnGenererCommandeNonConfirme_Click);
            // 
            // dgvCommandeNonConfirme
            // 
            this.dgvCommandeNonConfirme.AllowUserToAddRows = false;
            this.dgvCommandeNonConfirme.AllowUserToDeleteRows = false;
            this.dgvCommandeNonConfirme.AllowUserToResizeRows = false;
            dataGridViewCellStyle32.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvCommandeNonConfirme.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle32;
            this.dgvCommandeNonConfirme.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvCommandeNonConfirme.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvCommandeNonConfirme.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvCommandeNonConfirme.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvCommandeNonConfirme.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle33.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle33.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle33.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle33.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle33.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle33.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle33.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCommandeNonConfirme.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle33;
            this.dgvCommandeNonConfirme.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCommandeNonConfirme.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColIdCommande,
            this.ColNoCommande,
            this.ColDateCommandeNC,
            this.ColDateReceptionPrevue,
            this.ColFournisseur,
            this.ColUsager,
            this.ColSuccALivrer,
            this.ColCommentaire});
            dataGridViewCellStyle34.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle34.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle34.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle34.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle34.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle34.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle34.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCommandeNonConfirme.DefaultCellStyle = dataGridViewCellStyle34;
            this.dgvCommandeNonConfirme.EnableHeadersVisualStyles = false;
            this.dgvCommandeNonConfirme.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvCommandeNonConfirme.Location = new System.Drawing.Point(3, 61);
            this.dgvCommandeNonConfirme.MultiSelect = false;
            this.dgvCommandeNonConfirme.Name = "dgvCommandeNonConfirme";
            this.dgvCommandeNonConfirme.ReadOnly = true;
            this.dgvCommandeNonConfirme.RowHeadersVisible = false;
            this.dgvCommandeNonConfirme.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCommandeNonConfirme.Size = new System.Drawing.Size(1208, 540);
            this.dgvCommandeNonConfirme.TabIndex = 326;
            this.dgvCommandeNonConfirme.TabStop = false;
            this.dgvCommandeNonConfirme.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCommandeNonConfirme_CellContentClick);
            // 
            // ColIdCommande
            // 
            this.ColIdCommande.HeaderText = "IdCommande";
            this.ColIdCommande.Name = "ColIdCommande";
            this.ColIdCommande.ReadOnly = true;
            this.ColIdCommande.Visible = false;
            // 
            // ColNoCommande
            // 
            dataGridViewCellStyle35.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle35.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColNoCommande.DefaultCellStyle = dataGridViewCellStyle35;
            this.ColNoCommande.HeaderText = RENSATIX.Strings.en_CA.RapportCommande.NoCommande;
            this.ColNoCommande.Name = "ColNoCommande";
            this.ColNoCommande.ReadOnly = true;
            // 
            // ColDateCommandeNC
            // 
            this.ColDateCommandeNC.HeaderText = "Date de commande";
            this.ColDateCommandeNC.Name = "ColDateCommandeNC";
            this.ColDateCommandeNC.ReadOnly = true;
            // 
            // ColDateReceptionPrevue
            // 
            this.ColDateReceptionPrevue.HeaderText = "Réception prévue";
            this.ColDateReceptionPrevue.Name = "ColDateReceptionPrevue";
            this.ColDateReceptionPrevue.ReadOnly = true;
            // 
            // ColFournisseur
            // 
            this.ColFournisseur.HeaderText = RENSATIX.Strings.en_CA.RapportCommande.Fournisseur;
            this.ColFournisseur.Name = "ColFournisseur";
            this.ColFournisseur.ReadOnly = true;
            this.ColFournisseur.Width = 180;
            // 
            // ColUsager
            // 
            this.ColUsager.HeaderText = RENSATIX.Strings.en_CA.RapportCommande.Usager;
            this.ColUsager.Name = "ColUsager";
            this.ColUsager.ReadOnly = true;
            this.ColUsager.Width = 120;
            // 
            // ColSuccALivrer
            // 
            this.ColSuccALivrer.HeaderText = RENSATIX.Strings.en_CA.RapportCommande.SuccursaleLivrer;
            this.ColSuccALivrer.Name = "ColSuccALivrer";
            this.ColSuccALivrer.ReadOnly = true;
            this.ColSuccALivrer.Width = 140;
            // 
            // ColCommentaire
            // 
            this.ColCommentaire.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle36.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColCommentaire.DefaultCellStyle = dataGridViewCellStyle36;
            this.ColCommentaire.HeaderText = RENSATIX.Strings.en_CA.RapportCommande.Commentaire;
            this.ColCommentaire.Name = "ColCommentaire";
            this.ColCommentaire.ReadOnly = true;
            // 
            // btnNCRechercherCommande
            // 
            this.btnNCRechercherCommande.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNCRechercherCommande.FlatAppearance.BorderSize = 0;
            this.btnNCRechercherCommande.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNCRechercherCommande.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnNCRechercherCommande.Location = new System.Drawing.Point(526, 8);
            this.btnNCRechercherCommande.Name = "btnNCRechercherCommande";
            this.btnNCRechercherCommande.Size = new System.Drawing.Size(26, 23);
            this.btnNCRechercherCommande.TabIndex = 324;
            this.btnNCRechercherCommande.TabStop = false;
            this.btnNCRechercherCommande.UseVisualStyleBackColor = true;
            this.btnNCRechercherCommande.Click += new System.EventHandler(this.btnNCRechercherCommande_Click);
            // 
            // lblNCFournisseur
            // 
            this.lblNCFournisseur.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblNCFournisseur.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNCFournisseur.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNCFournisseur.Location = new System.Drawing.Point(17, 34);
            this.lblNCFournisseur.Name = "lblNCFournisseur";
            this.lblNCFournisseur.Size = new System.Drawing.Size(243, 21);
            this.lblNCFournisseur.TabIndex = 323;
            this.lblNCFournisseur.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnNCRechercherFournisseur
            // 
            this.btnNCRechercherFournisseur.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNCRechercherFournisseur.FlatAppearance.BorderSize = 0;
            this.btnNCRechercherFournisseur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNCRechercherFournisseur.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnNCRechercherFournisseur.Location = new System.Drawing.Point(234, 8);
            this.btnNCRechercherFournisseur.Name = "btnNCRechercherFournisseur";
            this.btnNCRechercherFournisseur.Size = new System.Drawing.Size(26, 23);
            this.btnNCRechercherFournisseur.TabIndex = 322;
            this.btnNCRechercherFournisseur.TabStop = false;
            this.btnNCRechercherFournisseur.UseVisualStyleBackColor = true;
            this.btnNCRechercherFournisseur.Click += new System.EventHandler(this.btnNCRechercherFournisseur_Click);
            // 
            // txtNCFournisseur
            // 
            this.txtNCFournisseur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNCFournisseur.Location = new System.Drawing.Point(88, 8);
            this.txtNCFournisseur.Name = "txtNCFournisseur";
            this.txtNCFournisseur.Size = new System.Drawing.Size(140, 21);
            this.txtNCFournisseur.TabIndex = 320;
            this.txtNCFournisseur.TextChanged += new System.EventHandler(this.txtNCFournisseur_TextChanged);
            this.txtNCFournisseur.Validating += new System.ComponentModel.CancelEventHandler(this.txtNCFournisseur_Validating);
            // 
            // lblFournisseurCommandes
            // 
            this.lblFournisseurCommandes.AutoSize = true;
            this.lblFournisseurCommandes.Location = new System.Drawing.Point(14, 11);
            this.lblFournisseurCommandes.Name = "lblFournisseurCommandes";
            this.lblFournisseurCommandes.Size = new System.Drawing.Size(72, 15);
            this.lblFournisseurCommandes.TabIndex = 321;
            this.lblFournisseurCommandes.Text = "Fournisseur";
            // 
            // txtNCNoCommande
            // 
            this.txtNCNoCommande.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNCNoCommande.Location = new System.Drawing.Point(400, 8);
            this.txtNCNoCommande.Name = "txtNCNoCommande";
            this.txtNCNoCommande.Size = new System.Drawing.Size(120, 21);
            this.txtNCNoCommande.TabIndex = 318;
            this.txtNCNoCommande.Validating += new System.ComponentModel.CancelEventHandler(this.txtNCNoCommande_Validating);
            // 
            // lblNoCommande
            // 
            this.lblNoCommande.AutoSize = true;
            this.lblNoCommande.Location = new System.Drawing.Point(291, 11);
            this.lblNoCommande.Name = "lblNoCommande";
            this.lblNoCommande.Size = new System.Drawing.Size(106, 15);
            this.lblNoCommande.TabIndex = 319;
            this.lblNoCommande.Text = "No de commande";
            // 
            // frmRapportCommande2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1238, 734);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.qTabControl1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbSuccursale);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRapportCommande2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Rapport des commandes";
            this.Shown += new System.EventHandler(this.frmRapportCommande2_Shown);
            this.Enter += new System.EventHandler(this.frmRapportCommande2_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.qTabControl1)).EndInit();
            this.qTabControl1.ResumeLayout(false);
            this.qtabBackOrder.ResumeLayout(false);
            this.qtabBackOrder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduitBO)).EndInit();
            this.qtabMinMax.ResumeLayout(false);
            this.qtabMinMax.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduitMin)).EndInit();
            this.qtabEnCommande.ResumeLayout(false);
            this.qtabEnCommande.PerformLayout();
            this.grpReception.ResumeLayout(false);
            this.grpReception.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProdEnComm)).EndInit();
            this.qtabCommandesNonConfirmees.ResumeLayout(false);
            this.qtabCommandesNonConfirmees.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCommandeNonConfirme)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
