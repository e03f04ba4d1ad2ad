namespace RENSATIX
{
    partial class frmHistoriqueFacture
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHistoriqueFacture));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuit = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qVider = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qImprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.cmbFSuccursale = new System.Windows.Forms.ComboBox();
            this.lblSuccTrans = new System.Windows.Forms.Label();
            this.cmbFAction = new System.Windows.Forms.ComboBox();
            this.lblActionPoseeTrans = new System.Windows.Forms.Label();
            this.txtFLigne = new System.Windows.Forms.TextBox();
            this.lblLigne = new System.Windows.Forms.Label();
            this.btnFGenererHisto = new Qios.DevSuite.Components.QButton();
            this.btnFUsager = new System.Windows.Forms.Button();
            this.cmbFProvenance = new System.Windows.Forms.ComboBox();
            this.lblProvenanceTrans = new System.Windows.Forms.Label();
            this.txtFReference = new System.Windows.Forms.TextBox();
            this.lblRefTrans = new System.Windows.Forms.Label();
            this.txtFUsager = new System.Windows.Forms.TextBox();
            this.lblUsagerTrans = new System.Windows.Forms.Label();
            this.lblAuTrans = new System.Windows.Forms.Label();
            this.lblDuTrans = new System.Windows.Forms.Label();
            this.btnFRechercheProduit = new System.Windows.Forms.Button();
            this.txtFProduit = new System.Windows.Forms.TextBox();
            this.lblProduitStockTrans = new System.Windows.Forms.Label();
            this.dtpFAu = new ControlesRensatix.ChoixDate();
            this.dtpFDu = new ControlesRensatix.ChoixDate();
            this.dgvHistoFacture = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistoFacture)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1185, 28);
            this.qRibbonCaption1.TabIndex = 8;
            this.qRibbonCaption1.Text = "Suivi des transactions (Désuet)";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(251, 30);
            this.qToolBar1.TabIndex = 9;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuit,
            this.qVider,
            this.qImprimer});
            // 
            // qitmQuit
            // 
            this.qitmQuit.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuit.Icon")));
            this.qitmQuit.Title = RENSATIX.Strings.en_CA.RapportHistorique.Femer;
            this.qitmQuit.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuit_MenuItemActivated);
            // 
            // qVider
            // 
            this.qVider.Icon = ((System.Drawing.Icon)(resources.GetObject("qVider.Icon")));
            this.qVider.Title = RENSATIX.Strings.en_CA.RapportHistorique.ViderEcran;
            this.qVider.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qVider_MenuItemActivated);
            // 
            // qImprimer
            // 
            this.qImprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qImprimer.Icon")));
            this.qImprimer.Title = RENSATIX.Strings.en_CA.RapportHistorique.Imprimer;
            this.qImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qImprimer_MenuItemActivated);
            // 
            // cmbFSuccursale
            // 
            this.cmbFSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFSuccursale.FormattingEnabled = true;
            this.cmbFSuccursale.Location = new System.Drawing.Point(586, 140);
            this.cmbFSuccursale.Name = "cmbFSuccursale";
            this.cmbFSuccursale.Size = new System.Drawing.Size(175, 24);
            this.cmbFSuccursale.TabIndex = 48;
            // 
            // lblSuccTrans
            // 
            this.lblSuccTrans.AutoSize = true;
            this.lblSuccTrans.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.lblSuccTrans.Location = new System.Drawing.Point(583, 124);
            this.lblSuccTrans.Name = "lblSuccTrans";
            this.lblSuccTrans.Size = new System.Drawing.Size(72, 19);
            this.lblSuccTrans.TabIndex = 60;
            this.lblSuccTrans.Text = "Succursale";
            // 
            // cmbFAction
            // 
            this.cmbFAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFAction.FormattingEnabled = true;
            this.cmbFAction.Location = new System.Drawing.Point(373, 140);
            this.cmbFAction.Name = "cmbFAction";
            this.cmbFAction.Size = new System.Drawing.Size(206, 24);
            this.cmbFAction.TabIndex = 47;
            // 
            // lblActionPoseeTrans
            // 
            this.lblActionPoseeTrans.AutoSize = true;
            this.lblActionPoseeTrans.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.lblActionPoseeTrans.Location = new System.Drawing.Point(370, 124);
            this.lblActionPoseeTrans.Name = "lblActionPoseeTrans";
            this.lblActionPoseeTrans.Size = new System.Drawing.Size(88, 19);
            this.lblActionPoseeTrans.TabIndex = 59;
            this.lblActionPoseeTrans.Text = "Action posée";
            // 
            // txtFLigne
            // 
            this.txtFLigne.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFLigne.Location = new System.Drawing.Point(140, 92);
            this.txtFLigne.Name = "txtFLigne";
            this.txtFLigne.Size = new System.Drawing.Size(39, 23);
            this.txtFLigne.TabIndex = 41;
            // 
            // lblLigne
            // 
            this.lblLigne.AutoSize = true;
            this.lblLigne.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.lblLigne.Location = new System.Drawing.Point(137, 76);
            this.lblLigne.Name = "lblLigne";
            this.lblLigne.Size = new System.Drawing.Size(42, 19);
            this.lblLigne.TabIndex = 58;
            this.lblLigne.Text = "Ligne";
            // 
            // btnFGenererHisto
            // 
            this.btnFGenererHisto.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnFGenererHisto.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFGenererHisto.Image = null;
            this.btnFGenererHisto.Location = new System.Drawing.Point(767, 141);
            this.btnFGenererHisto.Name = "btnFGenererHisto";
            this.btnFGenererHisto.Size = new System.Drawing.Size(175, 23);
            this.btnFGenererHisto.TabIndex = 49;
            this.btnFGenererHisto.Text = "Générer historique";
            this.btnFGenererHisto.Click += new System.EventHandler(this.btnFGenererHisto_Click);
            // 
            // btnFUsager
            // 
            this.btnFUsager.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFUsager.FlatAppearance.BorderSize = 0;
            this.btnFUsager.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFUsager.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnFUsager.Location = new System.Drawing.Point(140, 140);
            this.btnFUsager.Name = "btnFUsager";
            this.btnFUsager.Size = new System.Drawing.Size(27, 23);
            this.btnFUsager.TabIndex = 57;
            this.btnFUsager.TabStop = false;
            this.btnFUsager.UseVisualStyleBackColor = true;
            this.btnFUsager.Click += new System.EventHandler(this.btnFUsager_Click);
            // 
            // cmbFProvenance
            // 
            this.cmbFProvenance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFProvenance.FormattingEnabled = true;
            this.cmbFProvenance.Location = new System.Drawing.Point(585, 93);
            this.cmbFProvenance.Name = "cmbFProvenance";
            this.cmbFProvenance.Size = new System.Drawing.Size(175, 24);
            this.cmbFProvenance.TabIndex = 44;
            // 
            // lblProvenanceTrans
            // 
            this.lblProvenanceTrans.AutoSize = true;
            this.lblProvenanceTrans.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.lblProvenanceTrans.Location = new System.Drawing.Point(582, 77);
            this.lblProvenanceTrans.Name = "lblProvenanceTrans";
            this.lblProvenanceTrans.Size = new System.Drawing.Size(80, 19);
            this.lblProvenanceTrans.TabIndex = 56;
            this.lblProvenanceTrans.Text = "Provenance";
            // 
            // txtFReference
            // 
            this.txtFReference.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFReference.Location = new System.Drawing.Point(14, 92);
            this.txtFReference.Name = "txtFReference";
            this.txtFReference.Size = new System.Drawing.Size(120, 23);
            this.txtFReference.TabIndex = 40;
            // 
            // lblRefTrans
            // 
            this.lblRefTrans.AutoSize = true;
            this.lblRefTrans.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.lblRefTrans.Location = new System.Drawing.Point(11, 76);
            this.lblRefTrans.Name = "lblRefTrans";
            this.lblRefTrans.Size = new System.Drawing.Size(68, 19);
            this.lblRefTrans.TabIndex = 55;
            this.lblRefTrans.Text = "Référence";
            // 
            // txtFUsager
            // 
            this.txtFUsager.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFUsager.Location = new System.Drawing.Point(14, 140);
            this.txtFUsager.Name = "txtFUsager";
            this.txtFUsager.Size = new System.Drawing.Size(120, 23);
            this.txtFUsager.TabIndex = 45;
            this.txtFUsager.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFUsager_KeyDown);
            this.txtFUsager.Validating += new System.ComponentModel.CancelEventHandler(this.txtFUsager_Validating);
            // 
            // lblUsagerTrans
            // 
            this.lblUsagerTrans.AutoSize = true;
            this.lblUsagerTrans.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.lblUsagerTrans.Location = new System.Drawing.Point(11, 124);
            this.lblUsagerTrans.Name = "lblUsagerTrans";
            this.lblUsagerTrans.Size = new System.Drawing.Size(52, 19);
            this.lblUsagerTrans.TabIndex = 54;
            this.lblUsagerTrans.Text = "Usager";
            // 
            // lblAuTrans
            // 
            this.lblAuTrans.AutoSize = true;
            this.lblAuTrans.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.lblAuTrans.Location = new System.Drawing.Point(376, 92);
            this.lblAuTrans.Name = "lblAuTrans";
            this.lblAuTrans.Size = new System.Drawing.Size(26, 19);
            this.lblAuTrans.TabIndex = 53;
            this.lblAuTrans.Text = "Au";
            // 
            // lblDuTrans
            // 
            this.lblDuTrans.AutoSize = true;
            this.lblDuTrans.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.lblDuTrans.Location = new System.Drawing.Point(188, 92);
            this.lblDuTrans.Name = "lblDuTrans";
            this.lblDuTrans.Size = new System.Drawing.Size(27, 19);
            this.lblDuTrans.TabIndex = 52;
            this.lblDuTrans.Text = "Du";
            // 
            // btnFRechercheProduit
            // 
            this.btnFRechercheProduit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFRechercheProduit.FlatAppearance.BorderSize = 0;
            this.btnFRechercheProduit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFRechercheProduit.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnFRechercheProduit.Location = new System.Drawing.Point(340, 141);
            this.btnFRechercheProduit.Name = "btnFRechercheProduit";
            this.btnFRechercheProduit.Size = new System.Drawing.Size(27, 23);
            this.btnFRechercheProduit.TabIndex = 51;
            this.btnFRechercheProduit.TabStop = false;
            this.btnFRechercheProduit.UseVisualStyleBackColor = true;
            this.btnFRechercheProduit.Click += new System.EventHandler(this.btnFRechercheProduit_Click);
            // 
            // txtFProduit
            // 
            this.txtFProduit.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFProduit.Location = new System.Drawing.Point(192, 141);
            this.txtFProduit.Name = "txtFProduit";
            this.txtFProduit.Size = new System.Drawing.Size(142, 23);
            this.txtFProduit.TabIndex = 46;
            this.txtFProduit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFProduit_KeyDown);
            this.txtFProduit.Validating += new System.ComponentModel.CancelEventHandler(this.txtFProduit_Validating);
            // 
            // lblProduitStockTrans
            // 
            this.lblProduitStockTrans.AutoSize = true;
            this.lblProduitStockTrans.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.lblProduitStockTrans.Location = new System.Drawing.Point(189, 125);
            this.lblProduitStockTrans.Name = "lblProduitStockTrans";
            this.lblProduitStockTrans.Size = new System.Drawing.Size(92, 19);
            this.lblProduitStockTrans.TabIndex = 50;
            this.lblProduitStockTrans.Text = "Produit/Stock";
            // 
            // dtpFAu
            // 
            this.dtpFAu.CalendrierOuvert = false;
            this.dtpFAu.Date = new System.DateTime(2015, 6, 17, 0, 0, 0, 0);
            this.dtpFAu.DateSaisie = null;
            this.dtpFAu.DateTexte = null;
            this.dtpFAu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpFAu.FormatAfficheDate = null;
            this.dtpFAu.Location = new System.Drawing.Point(409, 93);
            this.dtpFAu.MinimumSize = new System.Drawing.Size(27, 27);
            this.dtpFAu.Name = "dtpFAu";
            this.dtpFAu.Size = new System.Drawing.Size(170, 27);
            this.dtpFAu.TabIndex = 43;
            // 
            // dtpFDu
            // 
            this.dtpFDu.CalendrierOuvert = false;
            this.dtpFDu.Date = new System.DateTime(2015, 6, 17, 0, 0, 0, 0);
            this.dtpFDu.DateSaisie = null;
            this.dtpFDu.DateTexte = null;
            this.dtpFDu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpFDu.FormatAfficheDate = null;
            this.dtpFDu.Location = new System.Drawing.Point(221, 93);
            this.dtpFDu.MinimumSize = new System.Drawing.Size(23, 23);
            this.dtpFDu.Name = "dtpFDu";
            this.dtpFDu.Size = new System.Drawing.Size(146, 23);
            this.dtpFDu.TabIndex = 42;
            // 
            // dgvHistoFacture
            // 
            this.dgvHistoFacture.AllowUserToAddRows = false;
            this.dgvHistoFacture.AllowUserToDeleteRows = false;
            this.dgvHistoFacture.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvHistoFacture.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvHistoFacture.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvHistoFacture.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvHistoFacture.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvHistoFacture.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvHistoFacture.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvHistoFacture.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvHistoFacture.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHistoFacture.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn11,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn10,
            this.ColDescription,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn12});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvHistoFacture.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvHistoFacture.EnableHeadersVisualStyles = false;
            this.dgvHistoFacture.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvHistoFacture.Location = new System.Drawing.Point(15, 176);
            this.dgvHistoFacture.MultiSelect = false;
            this.dgvHistoFacture.Name = "dgvHistoFacture";
            this.dgvHistoFacture.ReadOnly = true;
            this.dgvHistoFacture.RowHeadersVisible = false;
            this.dgvHistoFacture.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvHistoFacture.Size = new System.Drawing.Size(1153, 602);
            this.dgvHistoFacture.TabIndex = 61;
            this.dgvHistoFacture.TabStop = false;
            this.dgvHistoFacture.VirtualMode = true;
            this.dgvHistoFacture.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvHistoFacture_CellValueNeeded);
            this.dgvHistoFacture.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvHistoFacture_ColumnHeaderMouseClick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "IdHisto";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Visible = false;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.HeaderText = RENSATIX.Strings.en_CA.RapportHistorique.Ligne;
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.Width = 50;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = RENSATIX.Strings.en_CA.RapportHistorique.Reference;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 70;
            // 
            // dataGridViewTextBoxColumn10
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn10.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTextBoxColumn10.HeaderText = RENSATIX.Strings.en_CA.RapportHistorique.Produit;
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.HeaderText = RENSATIX.Strings.en_CA.RapportHistorique.Description;
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = RENSATIX.Strings.en_CA.RapportHistorique.Date;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 110;
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewTextBoxColumn4.HeaderText = RENSATIX.Strings.en_CA.RapportHistorique.Usager;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = RENSATIX.Strings.en_CA.RapportHistorique.ActionPosee;
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Width = 160;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = RENSATIX.Strings.en_CA.RapportHistorique.Provenance;
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn7
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn7.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewTextBoxColumn7.HeaderText = RENSATIX.Strings.en_CA.RapportHistorique.Avant;
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.Width = 60;
            // 
            // dataGridViewTextBoxColumn8
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn8.DefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewTextBoxColumn8.HeaderText = RENSATIX.Strings.en_CA.RapportHistorique.Apres;
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Width = 60;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn9.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewTextBoxColumn9.HeaderText = RENSATIX.Strings.en_CA.RapportHistorique.Commentaire;
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.HeaderText = RENSATIX.Strings.en_CA.RapportHistorique.Succursale;
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            this.dataGridViewTextBoxColumn12.Width = 40;
            // 
            // frmHistoriqueFacture
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1185, 790);
            this.Controls.Add(this.dgvHistoFacture);
            this.Controls.Add(this.cmbFSuccursale);
            this.Controls.Add(this.lblSuccTrans);
            this.Controls.Add(this.cmbFAction);
            this.Controls.Add(this.lblActionPoseeTrans);
            this.Controls.Add(this.txtFLigne);
            this.Controls.Add(this.lblLigne);
            this.Controls.Add(this.btnFGenererHisto);
            this.Controls.Add(this.btnFUsager);
            this.Controls.Add(this.cmbFProvenance);
            this.Controls.Add(this.lblProvenanceTrans);
            this.Controls.Add(this.txtFReference);
            this.Controls.Add(this.lblRefTrans);
            this.Controls.Add(this.txtFUsager);
            this.Controls.Add(this.lblUsagerTrans);
            this.Controls.Add(this.lblAuTrans);
            this.Controls.Add(this.lblDuTrans);
            this.Controls.Add(this.btnFRechercheProduit);
            this.Controls.Add(this.txtFProduit);
            this.Controls.Add(this.lblProduitStockTrans);
            this.Controls.Add(this.dtpFAu);
            this.Controls.Add(this.dtpFDu);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmHistoriqueFacture";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Suivi des transactions (Désuet)";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistoFacture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuit;
        private Qios.DevSuite.Components.QToolItem qVider;
        private Qios.DevSuite.Components.QToolItem qImprimer;
        private System.Windows.Forms.ComboBox cmbFSuccursale;
        private System.Windows.Forms.Label lblSuccTrans;
        private System.Windows.Forms.ComboBox cmbFAction;
        private System.Windows.Forms.Label lblActionPoseeTrans;
        private System.Windows.Forms.TextBox txtFLigne;
        private System.Windows.Forms.Label lblLigne;
        private Qios.DevSuite.Components.QButton btnFGenererHisto;
        private System.Windows.Forms.Button btnFUsager;
        private System.Windows.Forms.ComboBox cmbFProvenance;
        private System.Windows.Forms.Label lblProvenanceTrans;
        private System.Windows.Forms.TextBox txtFReference;
        private System.Windows.Forms.Label lblRefTrans;
        private System.Windows.Forms.TextBox txtFUsager;
        private System.Windows.Forms.Label lblUsagerTrans;
        private System.Windows.Forms.Label lblAuTrans;
        private System.Windows.Forms.Label lblDuTrans;
        private System.Windows.Forms.Button btnFRechercheProduit;
        private System.Windows.Forms.TextBox txtFProduit;
        private System.Windows.Forms.Label lblProduitStockTrans;
        private ControlesRensatix.ChoixDate dtpFAu;
        private ControlesRensatix.ChoixDate dtpFDu;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvHistoFacture;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
    }
}
