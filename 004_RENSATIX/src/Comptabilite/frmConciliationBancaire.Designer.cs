namespace RENSATIX.Comptabilite
{
    partial class frmConciliationBancaire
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConciliationBancaire));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar3 = new Qios.DevSuite.Components.QToolBar();
            this.qitmPremier = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmPrecedent = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSuivant = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmDernier = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmSupprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.btnRechercherConciliation = new System.Windows.Forms.Button();
            this.txtNumero = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnRechercherCompteBancaire = new System.Windows.Forms.Button();
            this.txtCompteBancaire = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSoldeReleve = new System.Windows.Forms.TextBox();
            this.lblCompteBancaire = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
            this.dtpDate = new ControlesRensatix.ChoixDate();
            this.txtDepot = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.qtoolbar4 = new Qios.DevSuite.Components.QToolBar();
            this.qitmMasquerLignesCochees = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvEcriture = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNumero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCheque = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDebit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCredit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.qToolBar5 = new Qios.DevSuite.Components.QToolBar();
            this.qitmRafraichir = new Qios.DevSuite.Components.QToolItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEcriture)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(920, 28);
            this.qRibbonCaption1.TabIndex = 42;
            this.qRibbonCaption1.Text = "Conciliation bancaire";
            // 
            // qToolBar3
            // 
            this.qToolBar3.Configuration.CanClose = false;
            this.qToolBar3.Configuration.CanCustomize = false;
            this.qToolBar3.Configuration.CanMove = false;
            this.qToolBar3.Configuration.MinimumItemHeight = 28;
            this.qToolBar3.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.qToolBar3.Location = new System.Drawing.Point(545, 27);
            this.qToolBar3.Name = "qToolBar3";
            this.qToolBar3.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar3.RequestedPosition = 2;
            this.qToolBar3.RowIndex = 0;
            this.qToolBar3.Size = new System.Drawing.Size(101, 30);
            this.qToolBar3.TabIndex = 49;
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
            this.qToolBar2.Location = new System.Drawing.Point(438, 27);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(101, 30);
            this.qToolBar2.TabIndex = 48;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmSupprimer});
            // 
            // qitmSupprimer
            // 
            this.qitmSupprimer.Enabled = false;
            this.qitmSupprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSupprimer.Icon")));
            this.qitmSupprimer.Title = "Supprimer";
            this.qitmSupprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSupprimer_MenuItemActivated);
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
            this.qToolBar1.Size = new System.Drawing.Size(327, 30);
            this.qToolBar1.TabIndex = 47;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmViderEcran,
            this.qitmEnregistrer,
            this.qitmImprimer});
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
            // qitmImprimer
            // 
            this.qitmImprimer.Enabled = false;
            this.qitmImprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImprimer.Icon")));
            this.qitmImprimer.Title = "Imprimer";
            this.qitmImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImprimer_MenuItemActivated);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 108);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 15);
            this.label4.TabIndex = 77;
            this.label4.Text = "Date";
            // 
            // btnRechercherConciliation
            // 
            this.btnRechercherConciliation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherConciliation.FlatAppearance.BorderSize = 0;
            this.btnRechercherConciliation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherConciliation.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherConciliation.Location = new System.Drawing.Point(204, 76);
            this.btnRechercherConciliation.Name = "btnRechercherConciliation";
            this.btnRechercherConciliation.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherConciliation.TabIndex = 76;
            this.btnRechercherConciliation.TabStop = false;
            this.btnRechercherConciliation.UseVisualStyleBackColor = true;
            this.btnRechercherConciliation.Click += new System.EventHandler(this.btnRechercherConciliation_Click);
            // 
            // txtNumero
            // 
            this.txtNumero.Location = new System.Drawing.Point(98, 77);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(100, 21);
            this.txtNumero.TabIndex = 4;
            this.txtNumero.TextChanged += new System.EventHandler(this.txtNumero_TextChanged);
            this.txtNumero.Validating += new System.ComponentModel.CancelEventHandler(this.txtNumero_Validating);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 15);
            this.label1.TabIndex = 75;
            this.label1.Text = "Conciliation";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.DarkRed;
            this.label6.Location = new System.Drawing.Point(1, 110);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(15, 20);
            this.label6.TabIndex = 78;
            this.label6.Text = "*";
            // 
            // btnRechercherCompteBancaire
            // 
            this.btnRechercherCompteBancaire.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherCompteBancaire.FlatAppearance.BorderSize = 0;
            this.btnRechercherCompteBancaire.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherCompteBancaire.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherCompteBancaire.Location = new System.Drawing.Point(559, 76);
            this.btnRechercherCompteBancaire.Name = "btnRechercherCompteBancaire";
            this.btnRechercherCompteBancaire.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherCompteBancaire.TabIndex = 81;
            this.btnRechercherCompteBancaire.TabStop = false;
            this.btnRechercherCompteBancaire.UseVisualStyleBackColor = true;
            this.btnRechercherCompteBancaire.Click += new System.EventHandler(this.btnRechercherCompteBancaire_Click);
            // 
            // txtCompteBancaire
            // 
            this.txtCompteBancaire.Location = new System.Drawing.Point(453, 77);
            this.txtCompteBancaire.Name = "txtCompteBancaire";
            this.txtCompteBancaire.Size = new System.Drawing.Size(100, 21);
            this.txtCompteBancaire.TabIndex = 1;
            this.txtCompteBancaire.TextChanged += new System.EventHandler(this.txtCompteBancaire_TextChanged);
            this.txtCompteBancaire.Validating += new System.ComponentModel.CancelEventHandler(this.txtCompteBancaire_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(288, 78);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 15);
            this.label2.TabIndex = 80;
            this.label2.Text = "Compte bancaire";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(622, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(176, 15);
            this.label3.TabIndex = 82;
            this.label3.Text = "Solde de fin du relevé bancaire";
            // 
            // txtSoldeReleve
            // 
            this.txtSoldeReleve.Location = new System.Drawing.Point(805, 77);
            this.txtSoldeReleve.Name = "txtSoldeReleve";
            this.txtSoldeReleve.Size = new System.Drawing.Size(100, 21);
            this.txtSoldeReleve.TabIndex = 2;
            this.txtSoldeReleve.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSoldeReleve.Validating += new System.ComponentModel.CancelEventHandler(this.txtSoldeReleve_Validating);
            // 
            // lblCompteBancaire
            // 
            this.lblCompteBancaire.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblCompteBancaire.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompteBancaire.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCompteBancaire.Location = new System.Drawing.Point(282, 105);
            this.lblCompteBancaire.Name = "lblCompteBancaire";
            this.lblCompteBancaire.Size = new System.Drawing.Size(300, 21);
            this.lblCompteBancaire.TabIndex = 84;
            this.lblCompteBancaire.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.DarkRed;
            this.label5.Location = new System.Drawing.Point(278, 80);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(15, 20);
            this.label5.TabIndex = 85;
            this.label5.Text = "*";
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // dtpDate
            // 
            this.dtpDate.CalendrierOuvert = false;
            this.dtpDate.Date = new System.DateTime(2018, 2, 23, 0, 0, 0, 0);
            this.dtpDate.DateSaisie = null;
            this.dtpDate.DateTexte = null;
            this.dtpDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpDate.FormatAfficheDate = null;
            this.dtpDate.Location = new System.Drawing.Point(98, 105);
            this.dtpDate.MinimumSize = new System.Drawing.Size(23, 23);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(130, 23);
            this.dtpDate.TabIndex = 0;
            // 
            // txtDepot
            // 
            this.txtDepot.Location = new System.Drawing.Point(805, 105);
            this.txtDepot.Name = "txtDepot";
            this.txtDepot.Size = new System.Drawing.Size(100, 21);
            this.txtDepot.TabIndex = 3;
            this.txtDepot.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDepot.Validating += new System.ComponentModel.CancelEventHandler(this.txtDepot_Validating);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(622, 106);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(134, 15);
            this.label7.TabIndex = 87;
            this.label7.Text = "Dépôt en circulation ($)";
            // 
            // qtoolbar4
            // 
            this.qtoolbar4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.qtoolbar4.Configuration.CanClose = false;
            this.qtoolbar4.Configuration.CanCustomize = false;
            this.qtoolbar4.Configuration.CanMove = false;
            this.qtoolbar4.Location = new System.Drawing.Point(712, 27);
            this.qtoolbar4.Name = "qtoolbar4";
            this.qtoolbar4.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtoolbar4.RequestedPosition = 2;
            this.qtoolbar4.RowIndex = 0;
            this.qtoolbar4.Size = new System.Drawing.Size(193, 30);
            this.qtoolbar4.TabIndex = 88;
            this.qtoolbar4.TabStop = false;
            this.qtoolbar4.Text = "Outils";
            this.qtoolbar4.ToolBarIndex = 0;
            this.qtoolbar4.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmMasquerLignesCochees});
            // 
            // qitmMasquerLignesCochees
            // 
            this.qitmMasquerLignesCochees.Title = "Masquer les lignes cochées";
            this.qitmMasquerLignesCochees.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmMasquerLignesCochees_MenuItemActivated);
            // 
            // dgvEcriture
            // 
            this.dgvEcriture.AllowUserToAddRows = false;
            this.dgvEcriture.AllowUserToDeleteRows = false;
            this.dgvEcriture.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvEcriture.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvEcriture.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvEcriture.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvEcriture.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEcriture.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvEcriture.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEcriture.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvEcriture.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEcriture.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColType,
            this.ColDate,
            this.ColNumero,
            this.ColCheque,
            this.ColDescription,
            this.ColDebit,
            this.ColCredit,
            this.ColSelectionner});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEcriture.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvEcriture.EnableHeadersVisualStyles = false;
            this.dgvEcriture.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEcriture.Location = new System.Drawing.Point(15, 134);
            this.dgvEcriture.MultiSelect = false;
            this.dgvEcriture.Name = "dgvEcriture";
            this.dgvEcriture.RowHeadersVisible = false;
            this.dgvEcriture.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvEcriture.Size = new System.Drawing.Size(890, 588);
            this.dgvEcriture.TabIndex = 0;
            this.dgvEcriture.TabStop = false;
            this.dgvEcriture.VirtualMode = true;
            this.dgvEcriture.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEcriture_CellClick);
            this.dgvEcriture.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEcriture_CellContentClick);
            this.dgvEcriture.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvEcriture_CellPainting);
            this.dgvEcriture.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvEcriture_CellValueNeeded);
            this.dgvEcriture.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvEcriture_CellValuePushed);
            this.dgvEcriture.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvEcriture_ColumnHeaderMouseClick);
            this.dgvEcriture.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvEcriture_ColumnHeaderMouseDoubleClick);
            // 
            // ColType
            // 
            this.ColType.HeaderText = "Type";
            this.ColType.Name = "ColType";
            this.ColType.ReadOnly = true;
            // 
            // ColDate
            // 
            this.ColDate.HeaderText = "Date";
            this.ColDate.Name = "ColDate";
            this.ColDate.ReadOnly = true;
            this.ColDate.Width = 90;
            // 
            // ColNumero
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColNumero.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColNumero.HeaderText = "Numéro";
            this.ColNumero.Name = "ColNumero";
            this.ColNumero.ReadOnly = true;
            this.ColNumero.Width = 80;
            // 
            // ColCheque
            // 
            this.ColCheque.HeaderText = "Chèque";
            this.ColCheque.Name = "ColCheque";
            this.ColCheque.ReadOnly = true;
            this.ColCheque.Width = 80;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // ColDebit
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColDebit.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColDebit.HeaderText = "Débit";
            this.ColDebit.Name = "ColDebit";
            this.ColDebit.ReadOnly = true;
            // 
            // ColCredit
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColCredit.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColCredit.HeaderText = "Crédit";
            this.ColCredit.Name = "ColCredit";
            this.ColCredit.ReadOnly = true;
            // 
            // ColSelectionner
            // 
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColSelectionner.Width = 30;
            // 
            // qToolBar5
            // 
            this.qToolBar5.Configuration.CanClose = false;
            this.qToolBar5.Configuration.CanCustomize = false;
            this.qToolBar5.Configuration.CanMove = false;
            this.qToolBar5.Location = new System.Drawing.Point(331, 27);
            this.qToolBar5.Name = "qToolBar5";
            this.qToolBar5.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar5.RequestedPosition = 2;
            this.qToolBar5.RowIndex = 0;
            this.qToolBar5.Size = new System.Drawing.Size(101, 30);
            this.qToolBar5.TabIndex = 89;
            this.qToolBar5.TabStop = false;
            this.qToolBar5.Text = "Outils";
            this.qToolBar5.ToolBarIndex = 0;
            this.qToolBar5.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmRafraichir});
            // 
            // qitmRafraichir
            // 
            this.qitmRafraichir.Enabled = false;
            this.qitmRafraichir.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmRafraichir.Icon")));
            this.qitmRafraichir.Title = "Rafraîchir";
            this.qitmRafraichir.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmRafraichir_MenuItemActivated);
            // 
            // frmConciliationBancaire
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(920, 734);
            this.Controls.Add(this.txtDepot);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.dgvEcriture);
            this.Controls.Add(this.lblCompteBancaire);
            this.Controls.Add(this.txtSoldeReleve);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnRechercherCompteBancaire);
            this.Controls.Add(this.txtCompteBancaire);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnRechercherConciliation);
            this.Controls.Add(this.txtNumero);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar3);
            this.Controls.Add(this.qToolBar2);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.qtoolbar4);
            this.Controls.Add(this.qToolBar5);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmConciliationBancaire";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Conciliation bancaire";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmConciliationBancaire_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEcriture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar3;
        private Qios.DevSuite.Components.QToolItem qitmPremier;
        private Qios.DevSuite.Components.QToolItem qitmPrecedent;
        private Qios.DevSuite.Components.QToolItem qitmSuivant;
        private Qios.DevSuite.Components.QToolItem qitmDernier;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmSupprimer;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private ControlesRensatix.ChoixDate dtpDate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnRechercherConciliation;
        private System.Windows.Forms.TextBox txtNumero;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnRechercherCompteBancaire;
        private System.Windows.Forms.TextBox txtCompteBancaire;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtSoldeReleve;
        private System.Windows.Forms.Label lblCompteBancaire;
        private System.Windows.Forms.Label label5;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvEcriture;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumero;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCheque;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDebit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCredit;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionner;
        private System.Windows.Forms.ImageList imgColumnHeader;
        private System.Windows.Forms.TextBox txtDepot;
        private System.Windows.Forms.Label label7;
        private Qios.DevSuite.Components.QToolItem qitmImprimer;
        private Qios.DevSuite.Components.QToolBar qtoolbar4;
        private Qios.DevSuite.Components.QToolItem qitmMasquerLignesCochees;
        private Qios.DevSuite.Components.QToolBar qToolBar5;
        private Qios.DevSuite.Components.QToolItem qitmRafraichir;
    }
}
