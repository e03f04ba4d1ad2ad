namespace RENSATIX.Comptabilite
{
    partial class frmInscriptionClient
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInscriptionClient));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar3 = new Qios.DevSuite.Components.QToolBar();
            this.qitmPremier = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmPrecedent = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSuivant = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmDernier = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmSupprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmRenverser = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.btnRechercherEcriture = new System.Windows.Forms.Button();
            this.txtNumero = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnRechercherClient = new System.Windows.Forms.Button();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnRechercherFactureA = new System.Windows.Forms.Button();
            this.txtFactureA = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpDate = new ControlesRensatix.ChoixDate();
            this.lblClient = new System.Windows.Forms.Label();
            this.lblFactureA = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.RichTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbRecevable = new System.Windows.Forms.ComboBox();
            this.btnTauxActuel = new Qios.DevSuite.Components.QButton();
            this.lblExplicatifTauxChange = new System.Windows.Forms.Label();
            this.txtTauxChange = new System.Windows.Forms.TextBox();
            this.lblTauxChange = new System.Windows.Forms.Label();
            this.btnAjouterLigne = new System.Windows.Forms.Button();
            this.btnReinitialiserLigne = new System.Windows.Forms.Button();
            this.txtCredit = new System.Windows.Forms.TextBox();
            this.lblCredit = new System.Windows.Forms.Label();
            this.txtDebit = new System.Windows.Forms.TextBox();
            this.lblDebit = new System.Windows.Forms.Label();
            this.lblDescriptionCompte = new System.Windows.Forms.TextBox();
            this.btnRechercherCompte = new System.Windows.Forms.Button();
            this.txtCompte = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbTermePaiement = new System.Windows.Forms.ComboBox();
            this.lblTermePaiement = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblFacture = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.qToolBar5 = new Qios.DevSuite.Components.QToolBar();
            this.qitmImprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvEcritures = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColCompte = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDebit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCredit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDeviseDefaut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimer = new System.Windows.Forms.DataGridViewImageColumn();
            this.btnExtraireTaxe = new Qios.DevSuite.Components.QButton();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbSuccursale = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEcritures)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1094, 28);
            this.qRibbonCaption1.TabIndex = 42;
            this.qRibbonCaption1.Text = "Inscription client";
            // 
            // qToolBar3
            // 
            this.qToolBar3.Configuration.CanClose = false;
            this.qToolBar3.Configuration.CanCustomize = false;
            this.qToolBar3.Configuration.CanMove = false;
            this.qToolBar3.Configuration.MinimumItemHeight = 28;
            this.qToolBar3.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.qToolBar3.Location = new System.Drawing.Point(552, 27);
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
            this.qToolBar2.Location = new System.Drawing.Point(256, 27);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(181, 30);
            this.qToolBar2.TabIndex = 48;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmSupprimer,
            this.qitmRenverser});
            // 
            // qitmSupprimer
            // 
            this.qitmSupprimer.Enabled = false;
            this.qitmSupprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSupprimer.Icon")));
            this.qitmSupprimer.Title = "Supprimer";
            this.qitmSupprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSupprimer_MenuItemActivated);
            // 
            // qitmRenverser
            // 
            this.qitmRenverser.Enabled = false;
            this.qitmRenverser.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmRenverser.Icon")));
            this.qitmRenverser.Title = "Renverser";
            this.qitmRenverser.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmRenverser_MenuItemActivated);
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-4, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(254, 30);
            this.qToolBar1.TabIndex = 47;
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
            // btnRechercherEcriture
            // 
            this.btnRechercherEcriture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherEcriture.FlatAppearance.BorderSize = 0;
            this.btnRechercherEcriture.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherEcriture.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherEcriture.Location = new System.Drawing.Point(195, 74);
            this.btnRechercherEcriture.Name = "btnRechercherEcriture";
            this.btnRechercherEcriture.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherEcriture.TabIndex = 52;
            this.btnRechercherEcriture.TabStop = false;
            this.btnRechercherEcriture.UseVisualStyleBackColor = true;
            this.btnRechercherEcriture.Click += new System.EventHandler(this.btnRechercherEcriture_Click);
            // 
            // txtNumero
            // 
            this.txtNumero.Location = new System.Drawing.Point(89, 75);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(100, 21);
            this.txtNumero.TabIndex = 0;
            this.txtNumero.TextChanged += new System.EventHandler(this.txtNumero_TextChanged);
            this.txtNumero.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumero_KeyPress);
            this.txtNumero.Validating += new System.ComponentModel.CancelEventHandler(this.txtNumero_Validating);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 15);
            this.label1.TabIndex = 51;
            this.label1.Text = "Transaction";
            // 
            // btnRechercherClient
            // 
            this.btnRechercherClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherClient.FlatAppearance.BorderSize = 0;
            this.btnRechercherClient.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherClient.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherClient.Location = new System.Drawing.Point(195, 101);
            this.btnRechercherClient.Name = "btnRechercherClient";
            this.btnRechercherClient.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherClient.TabIndex = 55;
            this.btnRechercherClient.TabStop = false;
            this.btnRechercherClient.UseVisualStyleBackColor = true;
            this.btnRechercherClient.Click += new System.EventHandler(this.btnRechercherClient_Click);
            // 
            // txtClient
            // 
            this.txtClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtClient.Location = new System.Drawing.Point(89, 102);
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(100, 21);
            this.txtClient.TabIndex = 1;
            this.txtClient.Validating += new System.ComponentModel.CancelEventHandler(this.txtClient_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 105);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 15);
            this.label2.TabIndex = 54;
            this.label2.Text = "Client";
            // 
            // btnRechercherFactureA
            // 
            this.btnRechercherFactureA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherFactureA.FlatAppearance.BorderSize = 0;
            this.btnRechercherFactureA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherFactureA.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherFactureA.Location = new System.Drawing.Point(195, 128);
            this.btnRechercherFactureA.Name = "btnRechercherFactureA";
            this.btnRechercherFactureA.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherFactureA.TabIndex = 58;
            this.btnRechercherFactureA.TabStop = false;
            this.btnRechercherFactureA.UseVisualStyleBackColor = true;
            this.btnRechercherFactureA.Click += new System.EventHandler(this.btnRechercherFactureA_Click);
            // 
            // txtFactureA
            // 
            this.txtFactureA.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFactureA.Location = new System.Drawing.Point(89, 129);
            this.txtFactureA.Name = "txtFactureA";
            this.txtFactureA.Size = new System.Drawing.Size(100, 21);
            this.txtFactureA.TabIndex = 2;
            this.txtFactureA.Validating += new System.ComponentModel.CancelEventHandler(this.txtFactureA_Validating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 132);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 15);
            this.label3.TabIndex = 57;
            this.label3.Text = "Facturé à";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(253, 78);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 15);
            this.label4.TabIndex = 59;
            this.label4.Text = "Date";
            // 
            // dtpDate
            // 
            this.dtpDate.CalendrierOuvert = false;
            this.dtpDate.Date = new System.DateTime(2018, 3, 5, 0, 0, 0, 0);
            this.dtpDate.DateSaisie = null;
            this.dtpDate.DateTexte = null;
            this.dtpDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpDate.FormatAfficheDate = null;
            this.dtpDate.Location = new System.Drawing.Point(292, 75);
            this.dtpDate.MinimumSize = new System.Drawing.Size(23, 23);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(171, 23);
            this.dtpDate.TabIndex = 4;
            // 
            // lblClient
            // 
            this.lblClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblClient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblClient.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblClient.Location = new System.Drawing.Point(256, 102);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(207, 21);
            this.lblClient.TabIndex = 67;
            this.lblClient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFactureA
            // 
            this.lblFactureA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblFactureA.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFactureA.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblFactureA.Location = new System.Drawing.Point(256, 129);
            this.lblFactureA.Name = "lblFactureA";
            this.lblFactureA.Size = new System.Drawing.Size(207, 21);
            this.lblFactureA.TabIndex = 68;
            this.lblFactureA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(747, 75);
            this.txtDescription.MaxLength = 1000;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(335, 102);
            this.txtDescription.TabIndex = 7;
            this.txtDescription.Text = "";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(744, 60);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 15);
            this.label5.TabIndex = 70;
            this.label5.Text = "Description";
            // 
            // cmbRecevable
            // 
            this.cmbRecevable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRecevable.FormattingEnabled = true;
            this.cmbRecevable.Location = new System.Drawing.Point(504, 75);
            this.cmbRecevable.Name = "cmbRecevable";
            this.cmbRecevable.Size = new System.Drawing.Size(215, 23);
            this.cmbRecevable.TabIndex = 5;
            // 
            // btnTauxActuel
            // 
            this.btnTauxActuel.Image = null;
            this.btnTauxActuel.Location = new System.Drawing.Point(506, 129);
            this.btnTauxActuel.Name = "btnTauxActuel";
            this.btnTauxActuel.Size = new System.Drawing.Size(70, 21);
            this.btnTauxActuel.TabIndex = 75;
            this.btnTauxActuel.TabStop = false;
            this.btnTauxActuel.Text = "Taux actuel";
            this.btnTauxActuel.Visible = false;
            this.btnTauxActuel.Click += new System.EventHandler(this.btnTauxActuel_Click);
            // 
            // lblExplicatifTauxChange
            // 
            this.lblExplicatifTauxChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExplicatifTauxChange.Location = new System.Drawing.Point(940, 31);
            this.lblExplicatifTauxChange.Name = "lblExplicatifTauxChange";
            this.lblExplicatifTauxChange.Size = new System.Drawing.Size(142, 26);
            this.lblExplicatifTauxChange.TabIndex = 74;
            // 
            // txtTauxChange
            // 
            this.txtTauxChange.BackColor = System.Drawing.SystemColors.Window;
            this.txtTauxChange.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtTauxChange.Location = new System.Drawing.Point(602, 101);
            this.txtTauxChange.Name = "txtTauxChange";
            this.txtTauxChange.Size = new System.Drawing.Size(117, 21);
            this.txtTauxChange.TabIndex = 6;
            this.txtTauxChange.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTauxChange.Visible = false;
            this.txtTauxChange.Validating += new System.ComponentModel.CancelEventHandler(this.txtTauxChange_Validating);
            // 
            // lblTauxChange
            // 
            this.lblTauxChange.AutoSize = true;
            this.lblTauxChange.Location = new System.Drawing.Point(503, 105);
            this.lblTauxChange.Name = "lblTauxChange";
            this.lblTauxChange.Size = new System.Drawing.Size(95, 15);
            this.lblTauxChange.TabIndex = 73;
            this.lblTauxChange.Text = "Taux de change";
            this.lblTauxChange.Visible = false;
            // 
            // btnAjouterLigne
            // 
            this.btnAjouterLigne.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAjouterLigne.FlatAppearance.BorderSize = 0;
            this.btnAjouterLigne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAjouterLigne.Image = global::RENSATIX.Properties.Resources.add;
            this.btnAjouterLigne.Location = new System.Drawing.Point(983, 205);
            this.btnAjouterLigne.Name = "btnAjouterLigne";
            this.btnAjouterLigne.Size = new System.Drawing.Size(23, 23);
            this.btnAjouterLigne.TabIndex = 12;
            this.btnAjouterLigne.UseVisualStyleBackColor = true;
            this.btnAjouterLigne.Click += new System.EventHandler(this.btnAjouterLigne_Click);
            // 
            // btnReinitialiserLigne
            // 
            this.btnReinitialiserLigne.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReinitialiserLigne.FlatAppearance.BorderSize = 0;
            this.btnReinitialiserLigne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReinitialiserLigne.Image = global::RENSATIX.Properties.Resources.Undo___petit1;
            this.btnReinitialiserLigne.Location = new System.Drawing.Point(954, 205);
            this.btnReinitialiserLigne.Name = "btnReinitialiserLigne";
            this.btnReinitialiserLigne.Size = new System.Drawing.Size(23, 23);
            this.btnReinitialiserLigne.TabIndex = 86;
            this.btnReinitialiserLigne.TabStop = false;
            this.btnReinitialiserLigne.UseVisualStyleBackColor = true;
            this.btnReinitialiserLigne.Click += new System.EventHandler(this.btnReinitialiserLigne_Click);
            // 
            // txtCredit
            // 
            this.txtCredit.Location = new System.Drawing.Point(867, 206);
            this.txtCredit.Name = "txtCredit";
            this.txtCredit.Size = new System.Drawing.Size(80, 21);
            this.txtCredit.TabIndex = 11;
            this.txtCredit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCredit.Validating += new System.ComponentModel.CancelEventHandler(this.txtCredit_Validating);
            // 
            // lblCredit
            // 
            this.lblCredit.AutoSize = true;
            this.lblCredit.Location = new System.Drawing.Point(772, 209);
            this.lblCredit.Name = "lblCredit";
            this.lblCredit.Size = new System.Drawing.Size(39, 15);
            this.lblCredit.TabIndex = 85;
            this.lblCredit.Text = "Crédit";
            // 
            // txtDebit
            // 
            this.txtDebit.Location = new System.Drawing.Point(686, 206);
            this.txtDebit.Name = "txtDebit";
            this.txtDebit.Size = new System.Drawing.Size(80, 21);
            this.txtDebit.TabIndex = 10;
            this.txtDebit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDebit.Validating += new System.ComponentModel.CancelEventHandler(this.txtDebit_Validating);
            // 
            // lblDebit
            // 
            this.lblDebit.AutoSize = true;
            this.lblDebit.Location = new System.Drawing.Point(592, 209);
            this.lblDebit.Name = "lblDebit";
            this.lblDebit.Size = new System.Drawing.Size(36, 15);
            this.lblDebit.TabIndex = 84;
            this.lblDebit.Text = "Débit";
            // 
            // lblDescriptionCompte
            // 
            this.lblDescriptionCompte.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.lblDescriptionCompte.Location = new System.Drawing.Point(256, 206);
            this.lblDescriptionCompte.MaxLength = 500;
            this.lblDescriptionCompte.Name = "lblDescriptionCompte";
            this.lblDescriptionCompte.Size = new System.Drawing.Size(328, 21);
            this.lblDescriptionCompte.TabIndex = 9;
            this.lblDescriptionCompte.TextChanged += new System.EventHandler(this.lblDescriptionCompte_TextChanged);
            // 
            // btnRechercherCompte
            // 
            this.btnRechercherCompte.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherCompte.FlatAppearance.BorderSize = 0;
            this.btnRechercherCompte.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherCompte.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherCompte.Location = new System.Drawing.Point(195, 205);
            this.btnRechercherCompte.Name = "btnRechercherCompte";
            this.btnRechercherCompte.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherCompte.TabIndex = 82;
            this.btnRechercherCompte.TabStop = false;
            this.btnRechercherCompte.UseVisualStyleBackColor = true;
            this.btnRechercherCompte.Click += new System.EventHandler(this.btnRechercherCompte_Click);
            // 
            // txtCompte
            // 
            this.txtCompte.Location = new System.Drawing.Point(89, 206);
            this.txtCompte.Name = "txtCompte";
            this.txtCompte.Size = new System.Drawing.Size(100, 21);
            this.txtCompte.TabIndex = 8;
            this.txtCompte.TextChanged += new System.EventHandler(this.txtCompte_TextChanged);
            this.txtCompte.Validating += new System.ComponentModel.CancelEventHandler(this.txtCompte_Validating);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 209);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(50, 15);
            this.label6.TabIndex = 81;
            this.label6.Text = "Compte";
            // 
            // cmbTermePaiement
            // 
            this.cmbTermePaiement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTermePaiement.FormattingEnabled = true;
            this.cmbTermePaiement.Location = new System.Drawing.Point(89, 156);
            this.cmbTermePaiement.Name = "cmbTermePaiement";
            this.cmbTermePaiement.Size = new System.Drawing.Size(100, 23);
            this.cmbTermePaiement.TabIndex = 3;
            // 
            // lblTermePaiement
            // 
            this.lblTermePaiement.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblTermePaiement.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTermePaiement.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTermePaiement.Location = new System.Drawing.Point(256, 156);
            this.lblTermePaiement.Name = "lblTermePaiement";
            this.lblTermePaiement.Size = new System.Drawing.Size(207, 21);
            this.lblTermePaiement.TabIndex = 88;
            this.lblTermePaiement.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(12, 151);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(68, 31);
            this.label8.TabIndex = 89;
            this.label8.Text = "Terme de paiement";
            // 
            // lblFacture
            // 
            this.lblFacture.AutoSize = true;
            this.lblFacture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFacture.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFacture.Location = new System.Drawing.Point(599, 133);
            this.lblFacture.Name = "lblFacture";
            this.lblFacture.Size = new System.Drawing.Size(0, 15);
            this.lblFacture.TabIndex = 90;
            this.lblFacture.Click += new System.EventHandler(this.lblFacture_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.DarkRed;
            this.label9.Location = new System.Drawing.Point(1, 106);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(15, 20);
            this.label9.TabIndex = 92;
            this.label9.Text = "*";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.DarkRed;
            this.label10.Location = new System.Drawing.Point(1, 133);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(15, 20);
            this.label10.TabIndex = 93;
            this.label10.Text = "*";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.DarkRed;
            this.label11.Location = new System.Drawing.Point(242, 79);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(15, 20);
            this.label11.TabIndex = 94;
            this.label11.Text = "*";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.DarkRed;
            this.label12.Location = new System.Drawing.Point(494, 106);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(15, 20);
            this.label12.TabIndex = 95;
            this.label12.Text = "*";
            this.label12.Visible = false;
            // 
            // qToolBar5
            // 
            this.qToolBar5.Configuration.CanClose = false;
            this.qToolBar5.Configuration.CanCustomize = false;
            this.qToolBar5.Configuration.CanMove = false;
            this.qToolBar5.Configuration.MinimumItemHeight = 28;
            this.qToolBar5.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.qToolBar5.Location = new System.Drawing.Point(443, 27);
            this.qToolBar5.Name = "qToolBar5";
            this.qToolBar5.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar5.RequestedPosition = 2;
            this.qToolBar5.RowIndex = 0;
            this.qToolBar5.Size = new System.Drawing.Size(103, 30);
            this.qToolBar5.TabIndex = 149;
            this.qToolBar5.TabStop = false;
            this.qToolBar5.Text = "Outils";
            this.qToolBar5.ToolBarIndex = 0;
            this.qToolBar5.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmImprimer});
            // 
            // qitmImprimer
            // 
            this.qitmImprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImprimer.Icon")));
            this.qitmImprimer.Title = "Imprimer";
            this.qitmImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImprimer_MenuItemActivated);
            // 
            // dgvEcritures
            // 
            this.dgvEcritures.AllowUserToAddRows = false;
            this.dgvEcritures.AllowUserToDeleteRows = false;
            this.dgvEcritures.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvEcritures.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvEcritures.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvEcritures.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEcritures.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvEcritures.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEcritures.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvEcritures.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEcritures.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColCompte,
            this.ColDescription,
            this.ColDebit,
            this.ColCredit,
            this.ColDeviseDefaut,
            this.ColSupprimer});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEcritures.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvEcritures.EnableHeadersVisualStyles = false;
            this.dgvEcritures.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEcritures.Location = new System.Drawing.Point(10, 230);
            this.dgvEcritures.MultiSelect = false;
            this.dgvEcritures.Name = "dgvEcritures";
            this.dgvEcritures.ReadOnly = true;
            this.dgvEcritures.RowHeadersVisible = false;
            this.dgvEcritures.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvEcritures.Size = new System.Drawing.Size(1072, 352);
            this.dgvEcritures.TabIndex = 76;
            this.dgvEcritures.TabStop = false;
            this.dgvEcritures.VirtualMode = true;
            this.dgvEcritures.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEcritures_CellClick);
            this.dgvEcritures.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEcritures_CellDoubleClick);
            this.dgvEcritures.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvEcritures_CellFormatting);
            this.dgvEcritures.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvEcritures_CellValueNeeded);
            this.dgvEcritures.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvEcritures_DataError);
            // 
            // ColCompte
            // 
            this.ColCompte.HeaderText = "Compte";
            this.ColCompte.Name = "ColCompte";
            this.ColCompte.ReadOnly = true;
            this.ColCompte.Width = 240;
            // 
            // ColDescription
            // 
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            this.ColDescription.Width = 340;
            // 
            // ColDebit
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColDebit.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColDebit.HeaderText = "Débit";
            this.ColDebit.Name = "ColDebit";
            this.ColDebit.ReadOnly = true;
            this.ColDebit.Width = 180;
            // 
            // ColCredit
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColCredit.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColCredit.HeaderText = "Crédit";
            this.ColCredit.Name = "ColCredit";
            this.ColCredit.ReadOnly = true;
            this.ColCredit.Width = 180;
            // 
            // ColDeviseDefaut
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColDeviseDefaut.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColDeviseDefaut.HeaderText = "";
            this.ColDeviseDefaut.Name = "ColDeviseDefaut";
            this.ColDeviseDefaut.ReadOnly = true;
            this.ColDeviseDefaut.Visible = false;
            // 
            // ColSupprimer
            // 
            this.ColSupprimer.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.NullValue = resources.GetObject("dataGridViewCellStyle13.NullValue");
            dataGridViewCellStyle7.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.ColSupprimer.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColSupprimer.HeaderText = "";
            this.ColSupprimer.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimer.Name = "ColSupprimer";
            this.ColSupprimer.ReadOnly = true;
            // 
            // btnExtraireTaxe
            // 
            this.btnExtraireTaxe.Image = null;
            this.btnExtraireTaxe.Location = new System.Drawing.Point(1012, 205);
            this.btnExtraireTaxe.Name = "btnExtraireTaxe";
            this.btnExtraireTaxe.Size = new System.Drawing.Size(79, 23);
            this.btnExtraireTaxe.TabIndex = 150;
            this.btnExtraireTaxe.TabStop = false;
            this.btnExtraireTaxe.Text = "Extraire taxes";
            this.btnExtraireTaxe.Click += new System.EventHandler(this.btnExtraireTaxe_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(503, 159);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(68, 15);
            this.label7.TabIndex = 151;
            this.label7.Text = "Succursale";
            this.label7.Visible = false;
            // 
            // cmbSuccursale
            // 
            this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursale.FormattingEnabled = true;
            this.cmbSuccursale.Location = new System.Drawing.Point(602, 156);
            this.cmbSuccursale.Name = "cmbSuccursale";
            this.cmbSuccursale.Size = new System.Drawing.Size(117, 23);
            this.cmbSuccursale.TabIndex = 152;
            this.cmbSuccursale.Visible = false;
            // 
            // frmInscriptionClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1094, 594);
            this.Controls.Add(this.cmbSuccursale);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnExtraireTaxe);
            this.Controls.Add(this.lblFacture);
            this.Controls.Add(this.lblTermePaiement);
            this.Controls.Add(this.cmbTermePaiement);
            this.Controls.Add(this.dgvEcritures);
            this.Controls.Add(this.btnAjouterLigne);
            this.Controls.Add(this.btnReinitialiserLigne);
            this.Controls.Add(this.txtCredit);
            this.Controls.Add(this.lblCredit);
            this.Controls.Add(this.txtDebit);
            this.Controls.Add(this.lblDebit);
            this.Controls.Add(this.lblDescriptionCompte);
            this.Controls.Add(this.btnRechercherCompte);
            this.Controls.Add(this.txtCompte);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnTauxActuel);
            this.Controls.Add(this.lblExplicatifTauxChange);
            this.Controls.Add(this.txtTauxChange);
            this.Controls.Add(this.lblTauxChange);
            this.Controls.Add(this.cmbRecevable);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblFactureA);
            this.Controls.Add(this.lblClient);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnRechercherFactureA);
            this.Controls.Add(this.txtFactureA);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnRechercherClient);
            this.Controls.Add(this.txtClient);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnRechercherEcriture);
            this.Controls.Add(this.txtNumero);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar3);
            this.Controls.Add(this.qToolBar2);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.qToolBar5);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmInscriptionClient";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Inscription client";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmInscriptionClient_FormClosing);
            this.Shown += new System.EventHandler(this.frmInscriptionClient_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEcritures)).EndInit();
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
        private Qios.DevSuite.Components.QToolItem qitmRenverser;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private System.Windows.Forms.Button btnRechercherEcriture;
        private System.Windows.Forms.TextBox txtNumero;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnRechercherClient;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnRechercherFactureA;
        private System.Windows.Forms.TextBox txtFactureA;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private ControlesRensatix.ChoixDate dtpDate;
        private System.Windows.Forms.Label lblClient;
        private System.Windows.Forms.Label lblFactureA;
        private System.Windows.Forms.RichTextBox txtDescription;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbRecevable;
        private Qios.DevSuite.Components.QButton btnTauxActuel;
        private System.Windows.Forms.Label lblExplicatifTauxChange;
        private System.Windows.Forms.TextBox txtTauxChange;
        private System.Windows.Forms.Label lblTauxChange;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvEcritures;
        private System.Windows.Forms.Button btnAjouterLigne;
        private System.Windows.Forms.Button btnReinitialiserLigne;
        private System.Windows.Forms.TextBox txtCredit;
        private System.Windows.Forms.Label lblCredit;
        private System.Windows.Forms.TextBox txtDebit;
        private System.Windows.Forms.Label lblDebit;
        private System.Windows.Forms.TextBox lblDescriptionCompte;
        private System.Windows.Forms.Button btnRechercherCompte;
        private System.Windows.Forms.TextBox txtCompte;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbTermePaiement;
        private System.Windows.Forms.Label lblTermePaiement;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblFacture;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCompte;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDebit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCredit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDeviseDefaut;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimer;
        private Qios.DevSuite.Components.QToolBar qToolBar5;
        private Qios.DevSuite.Components.QToolItem qitmImprimer;
        private Qios.DevSuite.Components.QButton btnExtraireTaxe;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbSuccursale;
    }
}
