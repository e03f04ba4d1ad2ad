namespace RENSATIX
{
    partial class frmReparation2
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReparation2));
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
            this.qrReparation = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qtbRepQuitter = new Qios.DevSuite.Components.QToolBar();
            this.qitmFermer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.lblNoReparation = new System.Windows.Forms.Label();
            this.txtReparation = new System.Windows.Forms.TextBox();
            this.txtAppelService = new System.Windows.Forms.TextBox();
            this.lblNoAppelService = new System.Windows.Forms.Label();
            this.btnRechercherReparation = new System.Windows.Forms.Button();
            this.btnRechercherAppel = new System.Windows.Forms.Button();
            this.btnRechercherFournService = new System.Windows.Forms.Button();
            this.txtFournService = new System.Windows.Forms.TextBox();
            this.lblFournService = new System.Windows.Forms.Label();
            this.btnAjouterAHoraire = new System.Windows.Forms.Button();
            this.txtLivraisonAdresse3 = new System.Windows.Forms.TextBox();
            this.txtLivraisonAdresse2 = new System.Windows.Forms.TextBox();
            this.txtLivraisonAdresse1 = new System.Windows.Forms.TextBox();
            this.lblNomAdresseLivraison = new System.Windows.Forms.Label();
            this.txtLivraisonNom = new System.Windows.Forms.TextBox();
            this.lblDetails = new System.Windows.Forms.Label();
            this.txtDetails = new System.Windows.Forms.RichTextBox();
            this.dgvProduit = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColIdProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIdStock = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIdReparationDtl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBtnRecherche = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStock = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQte = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColBranch = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDeduire = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColSupprimer = new System.Windows.Forms.DataGridViewImageColumn();
            this.btnDeduire = new System.Windows.Forms.Button();
            this.lblFournisseurService = new System.Windows.Forms.Label();
            this.dgvHoraire = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColDateReparation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qrReparation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHoraire)).BeginInit();
            this.SuspendLayout();
            // 
            // qrReparation
            // 
            this.qrReparation.Location = new System.Drawing.Point(0, 0);
            this.qrReparation.Name = "qrReparation";
            this.qrReparation.Size = new System.Drawing.Size(1132, 28);
            this.qrReparation.TabIndex = 15;
            this.qrReparation.Text = RENSATIX.Strings.en_CA.BLReparation.BlRep;
            // 
            // qtbRepQuitter
            // 
            this.qtbRepQuitter.Configuration.CanClose = false;
            this.qtbRepQuitter.Configuration.CanCustomize = false;
            this.qtbRepQuitter.Configuration.CanMove = false;
            this.qtbRepQuitter.Location = new System.Drawing.Point(-2, 28);
            this.qtbRepQuitter.Name = "qtbRepQuitter";
            this.qtbRepQuitter.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbRepQuitter.RequestedPosition = 2;
            this.qtbRepQuitter.RowIndex = 0;
            this.qtbRepQuitter.Size = new System.Drawing.Size(338, 30);
            this.qtbRepQuitter.TabIndex = 16;
            this.qtbRepQuitter.ToolBarIndex = 0;
            this.qtbRepQuitter.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmFermer,
            this.qitmEnregistrer,
            this.qitmViderEcran,
            this.qitmImprimer});
            // 
            // qitmFermer
            // 
            this.qitmFermer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFermer.Icon")));
            this.qitmFermer.Title = RENSATIX.Strings.en_CA.BLReparation.Fermer;
            this.qitmFermer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFermer_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Enabled = false;
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = RENSATIX.Strings.en_CA.BLReparation.Enregistrer;
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // qitmViderEcran
            // 
            this.qitmViderEcran.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderEcran.Icon")));
            this.qitmViderEcran.Title = "Vider l'écran";
            this.qitmViderEcran.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
            // 
            // qitmImprimer
            // 
            this.qitmImprimer.Enabled = false;
            this.qitmImprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImprimer.Icon")));
            this.qitmImprimer.Title = "Imprimer";
            this.qitmImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImprimer_MenuItemActivated);
            // 
            // lblNoReparation
            // 
            this.lblNoReparation.AutoSize = true;
            this.lblNoReparation.Location = new System.Drawing.Point(13, 111);
            this.lblNoReparation.Name = "lblNoReparation";
            this.lblNoReparation.Size = new System.Drawing.Size(99, 15);
            this.lblNoReparation.TabIndex = 17;
            this.lblNoReparation.Text = "No de réparation";
            // 
            // txtReparation
            // 
            this.txtReparation.Location = new System.Drawing.Point(157, 110);
            this.txtReparation.Name = "txtReparation";
            this.txtReparation.Size = new System.Drawing.Size(100, 21);
            this.txtReparation.TabIndex = 0;
            this.txtReparation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtReparation_KeyDown);
            this.txtReparation.Validating += new System.ComponentModel.CancelEventHandler(this.txtReparation_Validating);
            // 
            // txtAppelService
            // 
            this.txtAppelService.Location = new System.Drawing.Point(157, 137);
            this.txtAppelService.Name = "txtAppelService";
            this.txtAppelService.Size = new System.Drawing.Size(100, 21);
            this.txtAppelService.TabIndex = 1;
            this.txtAppelService.TextChanged += new System.EventHandler(this.txtAppelService_TextChanged);
            this.txtAppelService.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAppelService_KeyDown);
            this.txtAppelService.Validating += new System.ComponentModel.CancelEventHandler(this.txtAppelService_Validating);
            // 
            // lblNoAppelService
            // 
            this.lblNoAppelService.AutoSize = true;
            this.lblNoAppelService.Location = new System.Drawing.Point(13, 138);
            this.lblNoAppelService.Name = "lblNoAppelService";
            this.lblNoAppelService.Size = new System.Drawing.Size(138, 15);
            this.lblNoAppelService.TabIndex = 19;
            this.lblNoAppelService.Text = "No de l'appel de service";
            // 
            // btnRechercherReparation
            // 
            this.btnRechercherReparation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherReparation.FlatAppearance.BorderSize = 0;
            this.btnRechercherReparation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherReparation.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherReparation.Location = new System.Drawing.Point(263, 109);
            this.btnRechercherReparation.Name = "btnRechercherReparation";
            this.btnRechercherReparation.Size = new System.Drawing.Size(30, 23);
            this.btnRechercherReparation.TabIndex = 21;
            this.btnRechercherReparation.TabStop = false;
            this.btnRechercherReparation.UseVisualStyleBackColor = true;
            this.btnRechercherReparation.Click += new System.EventHandler(this.btnRechercherReparation_Click);
            // 
            // btnRechercherAppel
            // 
            this.btnRechercherAppel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherAppel.FlatAppearance.BorderSize = 0;
            this.btnRechercherAppel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherAppel.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherAppel.Location = new System.Drawing.Point(263, 136);
            this.btnRechercherAppel.Name = "btnRechercherAppel";
            this.btnRechercherAppel.Size = new System.Drawing.Size(30, 23);
            this.btnRechercherAppel.TabIndex = 22;
            this.btnRechercherAppel.TabStop = false;
            this.btnRechercherAppel.UseVisualStyleBackColor = true;
            this.btnRechercherAppel.Click += new System.EventHandler(this.btnRechercherAppel_Click);
            // 
            // btnRechercherFournService
            // 
            this.btnRechercherFournService.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherFournService.FlatAppearance.BorderSize = 0;
            this.btnRechercherFournService.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherFournService.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherFournService.Location = new System.Drawing.Point(263, 164);
            this.btnRechercherFournService.Name = "btnRechercherFournService";
            this.btnRechercherFournService.Size = new System.Drawing.Size(30, 23);
            this.btnRechercherFournService.TabIndex = 25;
            this.btnRechercherFournService.TabStop = false;
            this.btnRechercherFournService.UseVisualStyleBackColor = true;
            this.btnRechercherFournService.Click += new System.EventHandler(this.btnRechercherFournService_Click);
            // 
            // txtFournService
            // 
            this.txtFournService.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFournService.Location = new System.Drawing.Point(157, 165);
            this.txtFournService.Name = "txtFournService";
            this.txtFournService.Size = new System.Drawing.Size(100, 21);
            this.txtFournService.TabIndex = 2;
            this.txtFournService.TextChanged += new System.EventHandler(this.txtFournService_TextChanged);
            this.txtFournService.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFournService_KeyDown);
            this.txtFournService.Validating += new System.ComponentModel.CancelEventHandler(this.txtFournService_Validating);
            // 
            // lblFournService
            // 
            this.lblFournService.AutoSize = true;
            this.lblFournService.Location = new System.Drawing.Point(13, 166);
            this.lblFournService.Name = "lblFournService";
            this.lblFournService.Size = new System.Drawing.Size(130, 15);
            this.lblFournService.TabIndex = 23;
            this.lblFournService.Text = "Fournisseur de service";
            // 
            // btnAjouterAHoraire
            // 
            this.btnAjouterAHoraire.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAjouterAHoraire.FlatAppearance.BorderSize = 0;
            this.btnAjouterAHoraire.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAjouterAHoraire.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAjouterAHoraire.Image = ((System.Drawing.Image)(resources.GetObject("btnAjouterAHoraire.Image")));
            this.btnAjouterAHoraire.Location = new System.Drawing.Point(777, 80);
            this.btnAjouterAHoraire.Name = "btnAjouterAHoraire";
            this.btnAjouterAHoraire.Size = new System.Drawing.Size(175, 41);
            this.btnAjouterAHoraire.TabIndex = 3;
            this.btnAjouterAHoraire.Text = "Ajouter à l'horaire";
            this.btnAjouterAHoraire.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAjouterAHoraire.UseVisualStyleBackColor = true;
            this.btnAjouterAHoraire.Visible = false;
            this.btnAjouterAHoraire.Click += new System.EventHandler(this.btnAjouterAHoraire_Click);
            // 
            // txtLivraisonAdresse3
            // 
            this.txtLivraisonAdresse3.Location = new System.Drawing.Point(352, 189);
            this.txtLivraisonAdresse3.Name = "txtLivraisonAdresse3";
            this.txtLivraisonAdresse3.ReadOnly = true;
            this.txtLivraisonAdresse3.Size = new System.Drawing.Size(319, 21);
            this.txtLivraisonAdresse3.TabIndex = 8;
            this.txtLivraisonAdresse3.TabStop = false;
            // 
            // txtLivraisonAdresse2
            // 
            this.txtLivraisonAdresse2.Location = new System.Drawing.Point(352, 162);
            this.txtLivraisonAdresse2.Name = "txtLivraisonAdresse2";
            this.txtLivraisonAdresse2.ReadOnly = true;
            this.txtLivraisonAdresse2.Size = new System.Drawing.Size(319, 21);
            this.txtLivraisonAdresse2.TabIndex = 7;
            this.txtLivraisonAdresse2.TabStop = false;
            // 
            // txtLivraisonAdresse1
            // 
            this.txtLivraisonAdresse1.Location = new System.Drawing.Point(352, 134);
            this.txtLivraisonAdresse1.Name = "txtLivraisonAdresse1";
            this.txtLivraisonAdresse1.ReadOnly = true;
            this.txtLivraisonAdresse1.Size = new System.Drawing.Size(319, 21);
            this.txtLivraisonAdresse1.TabIndex = 6;
            this.txtLivraisonAdresse1.TabStop = false;
            // 
            // lblNomAdresseLivraison
            // 
            this.lblNomAdresseLivraison.AutoSize = true;
            this.lblNomAdresseLivraison.Location = new System.Drawing.Point(349, 80);
            this.lblNomAdresseLivraison.Name = "lblNomAdresseLivraison";
            this.lblNomAdresseLivraison.Size = new System.Drawing.Size(159, 15);
            this.lblNomAdresseLivraison.TabIndex = 49;
            this.lblNomAdresseLivraison.Text = "Nom et adresse de livraison";
            // 
            // txtLivraisonNom
            // 
            this.txtLivraisonNom.Location = new System.Drawing.Point(352, 106);
            this.txtLivraisonNom.Name = "txtLivraisonNom";
            this.txtLivraisonNom.ReadOnly = true;
            this.txtLivraisonNom.Size = new System.Drawing.Size(319, 21);
            this.txtLivraisonNom.TabIndex = 5;
            this.txtLivraisonNom.TabStop = false;
            // 
            // lblDetails
            // 
            this.lblDetails.AutoSize = true;
            this.lblDetails.Location = new System.Drawing.Point(13, 215);
            this.lblDetails.Name = "lblDetails";
            this.lblDetails.Size = new System.Drawing.Size(45, 15);
            this.lblDetails.TabIndex = 50;
            this.lblDetails.Text = "Détails";
            // 
            // txtDetails
            // 
            this.txtDetails.Location = new System.Drawing.Point(16, 230);
            this.txtDetails.MaxLength = 2000;
            this.txtDetails.Name = "txtDetails";
            this.txtDetails.Size = new System.Drawing.Size(655, 40);
            this.txtDetails.TabIndex = 4;
            this.txtDetails.Text = "";
            this.txtDetails.TextChanged += new System.EventHandler(this.txtDetails_TextChanged);
            // 
            // dgvProduit
            // 
            this.dgvProduit.AllowUserToDeleteRows = false;
            this.dgvProduit.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvProduit.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProduit.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvProduit.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProduit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvProduit.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProduit.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvProduit.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProduit.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColIdProduit,
            this.ColIdStock,
            this.ColIdReparationDtl,
            this.colBtnRecherche,
            this.ColProduit,
            this.ColStock,
            this.ColDescription,
            this.ColUm,
            this.ColQte,
            this.ColBranch,
            this.ColDeduire,
            this.ColSupprimer});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProduit.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvProduit.EnableHeadersVisualStyles = false;
            this.dgvProduit.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProduit.Location = new System.Drawing.Point(15, 276);
            this.dgvProduit.MultiSelect = false;
            this.dgvProduit.Name = "dgvProduit";
            this.dgvProduit.RowHeadersVisible = false;
            this.dgvProduit.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvProduit.Size = new System.Drawing.Size(1105, 322);
            this.dgvProduit.TabIndex = 52;
            this.dgvProduit.TabStop = false;
            this.dgvProduit.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProduit_CellClick);
            this.dgvProduit.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProduit_CellEndEdit);
            this.dgvProduit.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvProduit_RowsAdded);
            // 
            // ColIdProduit
            // 
            this.ColIdProduit.HeaderText = "IdProduit";
            this.ColIdProduit.Name = "ColIdProduit";
            this.ColIdProduit.ReadOnly = true;
            this.ColIdProduit.Visible = false;
            // 
            // ColIdStock
            // 
            this.ColIdStock.HeaderText = "IdStock";
            this.ColIdStock.Name = "ColIdStock";
            this.ColIdStock.ReadOnly = true;
            this.ColIdStock.Visible = false;
            // 
            // ColIdReparationDtl
            // 
            this.ColIdReparationDtl.HeaderText = "IdReparationDtl";
            this.ColIdReparationDtl.Name = "ColIdReparationDtl";
            this.ColIdReparationDtl.ReadOnly = true;
            this.ColIdReparationDtl.Visible = false;
            // 
            // colBtnRecherche
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = null;
            this.colBtnRecherche.DefaultCellStyle = dataGridViewCellStyle4;
            this.colBtnRecherche.HeaderText = "";
            this.colBtnRecherche.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.colBtnRecherche.Name = "colBtnRecherche";
            this.colBtnRecherche.ReadOnly = true;
            this.colBtnRecherche.Width = 30;
            // 
            // ColProduit
            // 
            this.ColProduit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.ColProduit.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColProduit.FillWeight = 0.3F;
            this.ColProduit.HeaderText = RENSATIX.Strings.en_CA.BonDeRequisition.Produit;
            this.ColProduit.Name = "ColProduit";
            this.ColProduit.ReadOnly = true;
            // 
            // ColStock
            // 
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ColStock.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColStock.HeaderText = RENSATIX.Strings.en_CA.BonDeRequisition.Stock;
            this.ColStock.Name = "ColStock";
            this.ColStock.ReadOnly = true;
            this.ColStock.Width = 70;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDescription.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColDescription.FillWeight = 0.7F;
            this.ColDescription.HeaderText = RENSATIX.Strings.en_CA.BonDeRequisition.Description;
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // ColUm
            // 
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ColUm.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColUm.HeaderText = RENSATIX.Strings.en_CA.BonDeRequisition.UM;
            this.ColUm.Name = "ColUm";
            this.ColUm.ReadOnly = true;
            this.ColUm.Width = 60;
            // 
            // ColQte
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQte.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColQte.HeaderText = RENSATIX.Strings.en_CA.BonDeRequisition.Qte;
            this.ColQte.Name = "ColQte";
            this.ColQte.Width = 70;
            // 
            // ColBranch
            // 
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ColBranch.DefaultCellStyle = dataGridViewCellStyle10;
            this.ColBranch.HeaderText = RENSATIX.Strings.en_CA.BonDeRequisition.Succ;
            this.ColBranch.Name = "ColBranch";
            this.ColBranch.ReadOnly = true;
            this.ColBranch.Width = 140;
            // 
            // ColDeduire
            // 
            this.ColDeduire.HeaderText = RENSATIX.Strings.en_CA.BonDeRequisition.Deduire;
            this.ColDeduire.Name = "ColDeduire";
            this.ColDeduire.Width = 55;
            // 
            // ColSupprimer
            // 
            this.ColSupprimer.HeaderText = "";
            this.ColSupprimer.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimer.Name = "ColSupprimer";
            this.ColSupprimer.ReadOnly = true;
            this.ColSupprimer.Width = 30;
            // 
            // btnDeduire
            // 
            this.btnDeduire.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDeduire.FlatAppearance.BorderSize = 0;
            this.btnDeduire.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeduire.Image = global::RENSATIX.Properties.Resources.tapis;
            this.btnDeduire.Location = new System.Drawing.Point(995, 225);
            this.btnDeduire.Name = "btnDeduire";
            this.btnDeduire.Size = new System.Drawing.Size(125, 45);
            this.btnDeduire.TabIndex = 235;
            this.btnDeduire.TabStop = false;
            this.btnDeduire.Text = RENSATIX.Strings.en_CA.BLReparation.DeduireInv;
            this.btnDeduire.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDeduire.UseVisualStyleBackColor = true;
            this.btnDeduire.Click += new System.EventHandler(this.btnDeduire_Click);
            // 
            // lblFournisseurService
            // 
            this.lblFournisseurService.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.lblFournisseurService.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFournisseurService.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFournisseurService.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblFournisseurService.Location = new System.Drawing.Point(16, 189);
            this.lblFournisseurService.Name = "lblFournisseurService";
            this.lblFournisseurService.Size = new System.Drawing.Size(277, 21);
            this.lblFournisseurService.TabIndex = 236;
            // 
            // dgvHoraire
            // 
            this.dgvHoraire.AllowUserToAddRows = false;
            this.dgvHoraire.AllowUserToDeleteRows = false;
            this.dgvHoraire.AllowUserToResizeRows = false;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvHoraire.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle11;
            this.dgvHoraire.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvHoraire.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvHoraire.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvHoraire.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvHoraire.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle12;
            this.dgvHoraire.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHoraire.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColDateReparation,
            this.ColStatut});
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvHoraire.DefaultCellStyle = dataGridViewCellStyle13;
            this.dgvHoraire.EnableHeadersVisualStyles = false;
            this.dgvHoraire.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvHoraire.Location = new System.Drawing.Point(787, 134);
            this.dgvHoraire.MultiSelect = false;
            this.dgvHoraire.Name = "dgvHoraire";
            this.dgvHoraire.ReadOnly = true;
            this.dgvHoraire.RowHeadersVisible = false;
            this.dgvHoraire.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvHoraire.Size = new System.Drawing.Size(333, 76);
            this.dgvHoraire.TabIndex = 237;
            this.dgvHoraire.TabStop = false;
            // 
            // ColDateReparation
            // 
            this.ColDateReparation.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDateReparation.HeaderText = "Date de réparation";
            this.ColDateReparation.Name = "ColDateReparation";
            this.ColDateReparation.ReadOnly = true;
            // 
            // ColStatut
            // 
            this.ColStatut.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColStatut.HeaderText = "Statut";
            this.ColStatut.Name = "ColStatut";
            this.ColStatut.ReadOnly = true;
            // 
            // frmReparation2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1132, 612);
            this.Controls.Add(this.dgvHoraire);
            this.Controls.Add(this.lblFournisseurService);
            this.Controls.Add(this.btnDeduire);
            this.Controls.Add(this.dgvProduit);
            this.Controls.Add(this.txtDetails);
            this.Controls.Add(this.lblDetails);
            this.Controls.Add(this.txtLivraisonAdresse3);
            this.Controls.Add(this.txtLivraisonAdresse2);
            this.Controls.Add(this.txtLivraisonAdresse1);
            this.Controls.Add(this.btnAjouterAHoraire);
            this.Controls.Add(this.txtLivraisonNom);
            this.Controls.Add(this.lblNomAdresseLivraison);
            this.Controls.Add(this.btnRechercherFournService);
            this.Controls.Add(this.txtFournService);
            this.Controls.Add(this.lblFournService);
            this.Controls.Add(this.btnRechercherAppel);
            this.Controls.Add(this.btnRechercherReparation);
            this.Controls.Add(this.txtAppelService);
            this.Controls.Add(this.lblNoAppelService);
            this.Controls.Add(this.txtReparation);
            this.Controls.Add(this.lblNoReparation);
            this.Controls.Add(this.qtbRepQuitter);
            this.Controls.Add(this.qrReparation);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmReparation2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Bon de livraison pour réparation";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmReparation2_FormClosing);
            this.Load += new System.EventHandler(this.frmReparation2_Load);
            this.Shown += new System.EventHandler(this.frmReparation2_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qrReparation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHoraire)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qrReparation;
        private Qios.DevSuite.Components.QToolBar qtbRepQuitter;
        private Qios.DevSuite.Components.QToolItem qitmFermer;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Qios.DevSuite.Components.QToolItem qitmImprimer;
        private System.Windows.Forms.Label lblNoReparation;
        private System.Windows.Forms.TextBox txtReparation;
        private System.Windows.Forms.TextBox txtAppelService;
        private System.Windows.Forms.Label lblNoAppelService;
        private System.Windows.Forms.Button btnRechercherReparation;
        private System.Windows.Forms.Button btnRechercherAppel;
        private System.Windows.Forms.Button btnRechercherFournService;
        private System.Windows.Forms.TextBox txtFournService;
        private System.Windows.Forms.Label lblFournService;
        private System.Windows.Forms.Button btnAjouterAHoraire;
        private System.Windows.Forms.TextBox txtLivraisonAdresse3;
        private System.Windows.Forms.TextBox txtLivraisonAdresse2;
        private System.Windows.Forms.TextBox txtLivraisonAdresse1;
        private System.Windows.Forms.Label lblNomAdresseLivraison;
        private System.Windows.Forms.TextBox txtLivraisonNom;
        private System.Windows.Forms.Label lblDetails;
        private System.Windows.Forms.RichTextBox txtDetails;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvProduit;
        private System.Windows.Forms.Button btnDeduire;
        private System.Windows.Forms.Label lblFournisseurService;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvHoraire;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateReparation;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatut;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIdProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIdStock;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIdReparationDtl;
        private System.Windows.Forms.DataGridViewImageColumn colBtnRecherche;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStock;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQte;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColBranch;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColDeduire;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimer;
    }
}
