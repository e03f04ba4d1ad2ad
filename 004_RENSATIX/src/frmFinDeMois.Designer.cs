namespace RENSATIX
{
    partial class frmFinDeMois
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFinDeMois));
            this.qcMenu = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBarHost1 = new Qios.DevSuite.Components.QToolBarHost();
            this.lblMois = new System.Windows.Forms.Label();
            this.cbxMois = new System.Windows.Forms.ComboBox();
            this.btnBloquer = new System.Windows.Forms.Button();
            this.btnVerifier = new System.Windows.Forms.Button();
            this.btnListeFacture = new System.Windows.Forms.Button();
            this.btnjournalVentes = new System.Windows.Forms.Button();
            this.btnMAJFactures = new System.Windows.Forms.Button();
            this.btnMAJPaiements = new System.Windows.Forms.Button();
            this.btnListesPaiements = new System.Windows.Forms.Button();
            this.btnEvaluationInventaire = new System.Windows.Forms.Button();
            this.btnDebloquer = new System.Windows.Forms.Button();
            this.chkFactureBloquee = new System.Windows.Forms.CheckBox();
            this.chkVericationDates = new System.Windows.Forms.CheckBox();
            this.chkTransactions = new System.Windows.Forms.CheckBox();
            this.chkListeFactures = new System.Windows.Forms.CheckBox();
            this.chkPaiements = new System.Windows.Forms.CheckBox();
            this.chkJournalVentes = new System.Windows.Forms.CheckBox();
            this.chkMAJFactures = new System.Windows.Forms.CheckBox();
            this.chkListePaiement = new System.Windows.Forms.CheckBox();
            this.chkMAJPaiement = new System.Windows.Forms.CheckBox();
            this.chkFactureDebloquee = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.cmbSuccursale = new System.Windows.Forms.ComboBox();
            this.lblSuccursales = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblTousLesPaiements = new System.Windows.Forms.Label();
            this.dtpDatePaiements = new ControlesRensatix.ChoixDate();
            this.lblEtLesPaiements = new System.Windows.Forms.Label();
            this.lblEtLesFactures = new System.Windows.Forms.Label();
            this.dtpFacture = new ControlesRensatix.ChoixDate();
            this.lblToutesFacturesSaisies = new System.Windows.Forms.Label();
            this.chkAffJourParPage = new System.Windows.Forms.CheckBox();
            this.rdnOrderByRefInvoice = new System.Windows.Forms.RadioButton();
            this.rdnOrderByDateInvoice = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rdnOrderByRefPayment = new System.Windows.Forms.RadioButton();
            this.rdnOrderByDatePayment = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.qcMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qToolBarHost1)).BeginInit();
            this.qToolBarHost1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // qcMenu
            // 
            this.qcMenu.Configuration.IconConfiguration.Visible = Qios.DevSuite.Components.QTristateBool.True;
            this.qcMenu.Location = new System.Drawing.Point(0, 0);
            this.qcMenu.Name = "qcMenu";
            this.qcMenu.Size = new System.Drawing.Size(665, 23);
            this.qcMenu.TabIndex = 15;
            this.qcMenu.Text = RENSATIX.Strings.en_CA.ComptabiliteMisesAJour.MiseAJourDesVentes;
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(2, 2);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(84, 30);
            this.qToolBar1.TabIndex = 8;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = RENSATIX.Strings.en_CA.ComptabiliteMisesAJour.Quitter;
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qToolBarHost1
            // 
            this.qToolBarHost1.Controls.Add(this.qToolBar1);
            this.qToolBarHost1.Dock = System.Windows.Forms.DockStyle.Top;
            this.qToolBarHost1.Location = new System.Drawing.Point(0, 23);
            this.qToolBarHost1.Name = "qToolBarHost1";
            this.qToolBarHost1.PersistGuid = new System.Guid("9668f0cb-64c1-40a7-ab3b-457e47b969cb");
            this.qToolBarHost1.Size = new System.Drawing.Size(665, 34);
            this.qToolBarHost1.TabIndex = 16;
            this.qToolBarHost1.Text = "qToolBarHost1";
            // 
            // lblMois
            // 
            this.lblMois.AutoSize = true;
            this.lblMois.BackColor = System.Drawing.Color.Transparent;
            this.lblMois.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMois.Location = new System.Drawing.Point(429, 74);
            this.lblMois.Name = "lblMois";
            this.lblMois.Size = new System.Drawing.Size(34, 15);
            this.lblMois.TabIndex = 10;
            this.lblMois.Text = "Mois";
            // 
            // cbxMois
            // 
            this.cbxMois.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMois.FormattingEnabled = true;
            this.cbxMois.Location = new System.Drawing.Point(481, 73);
            this.cbxMois.Name = "cbxMois";
            this.cbxMois.Size = new System.Drawing.Size(140, 23);
            this.cbxMois.TabIndex = 9;
            // 
            // btnBloquer
            // 
            this.btnBloquer.BackColor = System.Drawing.Color.Transparent;
            this.btnBloquer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBloquer.FlatAppearance.BorderSize = 0;
            this.btnBloquer.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnBloquer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBloquer.Image = ((System.Drawing.Image)(resources.GetObject("btnBloquer.Image")));
            this.btnBloquer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBloquer.Location = new System.Drawing.Point(34, 127);
            this.btnBloquer.Name = "btnBloquer";
            this.btnBloquer.Size = new System.Drawing.Size(222, 48);
            this.btnBloquer.TabIndex = 273;
            this.btnBloquer.TabStop = false;
            this.btnBloquer.Text = RENSATIX.Strings.en_CA.ComptabiliteMisesAJour.BloquerLaFacturation;
            this.btnBloquer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBloquer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnBloquer.UseVisualStyleBackColor = false;
            this.btnBloquer.Click += new System.EventHandler(this.btnBloquer_Click);
            // 
            // btnVerifier
            // 
            this.btnVerifier.BackColor = System.Drawing.Color.Transparent;
            this.btnVerifier.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVerifier.FlatAppearance.BorderSize = 0;
            this.btnVerifier.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnVerifier.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVerifier.Image = ((System.Drawing.Image)(resources.GetObject("btnVerifier.Image")));
            this.btnVerifier.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVerifier.Location = new System.Drawing.Point(404, 127);
            this.btnVerifier.Name = "btnVerifier";
            this.btnVerifier.Size = new System.Drawing.Size(222, 48);
            this.btnVerifier.TabIndex = 274;
            this.btnVerifier.TabStop = false;
            this.btnVerifier.Text = RENSATIX.Strings.en_CA.ComptabiliteMisesAJour.VérificationDesDates;
            this.btnVerifier.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnVerifier.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnVerifier.UseVisualStyleBackColor = false;
            this.btnVerifier.Click += new System.EventHandler(this.btnVerifier_Click);
            // 
            // btnListeFacture
            // 
            this.btnListeFacture.BackColor = System.Drawing.Color.Transparent;
            this.btnListeFacture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnListeFacture.FlatAppearance.BorderSize = 0;
            this.btnListeFacture.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnListeFacture.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnListeFacture.Image = ((System.Drawing.Image)(resources.GetObject("btnListeFacture.Image")));
            this.btnListeFacture.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnListeFacture.Location = new System.Drawing.Point(404, 189);
            this.btnListeFacture.Name = "btnListeFacture";
            this.btnListeFacture.Size = new System.Drawing.Size(152, 48);
            this.btnListeFacture.TabIndex = 276;
            this.btnListeFacture.TabStop = false;
            this.btnListeFacture.Text = RENSATIX.Strings.en_CA.ComptabiliteMisesAJour.ListeDesFactures;
            this.btnListeFacture.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnListeFacture.UseVisualStyleBackColor = false;
            this.btnListeFacture.Click += new System.EventHandler(this.btnListeFacture_Click);
            // 
            // btnjournalVentes
            // 
            this.btnjournalVentes.BackColor = System.Drawing.Color.Transparent;
            this.btnjournalVentes.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnjournalVentes.FlatAppearance.BorderSize = 0;
            this.btnjournalVentes.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnjournalVentes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnjournalVentes.Image = ((System.Drawing.Image)(resources.GetObject("btnjournalVentes.Image")));
            this.btnjournalVentes.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnjournalVentes.Location = new System.Drawing.Point(404, 306);
            this.btnjournalVentes.Name = "btnjournalVentes";
            this.btnjournalVentes.Size = new System.Drawing.Size(183, 48);
            this.btnjournalVentes.TabIndex = 277;
            this.btnjournalVentes.TabStop = false;
            this.btnjournalVentes.Text = RENSATIX.Strings.en_CA.ComptabiliteMisesAJour.JournalDesVentes;
            this.btnjournalVentes.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnjournalVentes.UseVisualStyleBackColor = false;
            this.btnjournalVentes.Click += new System.EventHandler(this.btnjournalVentes_Click);
            // 
            // btnMAJFactures
            // 
            this.btnMAJFactures.BackColor = System.Drawing.Color.Transparent;
            this.btnMAJFactures.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMAJFactures.FlatAppearance.BorderSize = 0;
            this.btnMAJFactures.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnMAJFactures.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMAJFactures.Image = ((System.Drawing.Image)(resources.GetObject("btnMAJFactures.Image")));
            this.btnMAJFactures.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMAJFactures.Location = new System.Drawing.Point(404, 348);
            this.btnMAJFactures.Name = "btnMAJFactures";
            this.btnMAJFactures.Size = new System.Drawing.Size(183, 48);
            this.btnMAJFactures.TabIndex = 278;
            this.btnMAJFactures.TabStop = false;
            this.btnMAJFactures.Text = RENSATIX.Strings.en_CA.ComptabiliteMisesAJour.MiseAJourDesFactures;
            this.btnMAJFactures.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnMAJFactures.UseVisualStyleBackColor = false;
            this.btnMAJFactures.Click += new System.EventHandler(this.btnMAJFactures_Click);
            // 
            // btnMAJPaiements
            // 
            this.btnMAJPaiements.BackColor = System.Drawing.Color.Transparent;
            this.btnMAJPaiements.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMAJPaiements.FlatAppearance.BorderSize = 0;
            this.btnMAJPaiements.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnMAJPaiements.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMAJPaiements.Image = ((System.Drawing.Image)(resources.GetObject("btnMAJPaiements.Image")));
            this.btnMAJPaiements.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMAJPaiements.Location = new System.Drawing.Point(404, 525);
            this.btnMAJPaiements.Name = "btnMAJPaiements";
            this.btnMAJPaiements.Size = new System.Drawing.Size(246, 37);
            this.btnMAJPaiements.TabIndex = 281;
            this.btnMAJPaiements.TabStop = false;
            this.btnMAJPaiements.Text = "Mise a jour des paiements et dépôts";
            this.btnMAJPaiements.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnMAJPaiements.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnMAJPaiements.UseVisualStyleBackColor = false;
            this.btnMAJPaiements.Click += new System.EventHandler(this.btnMAJPaiements_Click);
            // 
            // btnListesPaiements
            // 
            this.btnListesPaiements.BackColor = System.Drawing.Color.Transparent;
            this.btnListesPaiements.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnListesPaiements.FlatAppearance.BorderSize = 0;
            this.btnListesPaiements.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnListesPaiements.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnListesPaiements.Image = ((System.Drawing.Image)(resources.GetObject("btnListesPaiements.Image")));
            this.btnListesPaiements.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnListesPaiements.Location = new System.Drawing.Point(404, 403);
            this.btnListesPaiements.Name = "btnListesPaiements";
            this.btnListesPaiements.Size = new System.Drawing.Size(224, 37);
            this.btnListesPaiements.TabIndex = 280;
            this.btnListesPaiements.TabStop = false;
            this.btnListesPaiements.Text = "Liste des paiements et dépôts";
            this.btnListesPaiements.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnListesPaiements.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnListesPaiements.UseVisualStyleBackColor = false;
            this.btnListesPaiements.Click += new System.EventHandler(this.btnListesPaiements_Click);
            // 
            // btnEvaluationInventaire
            // 
            this.btnEvaluationInventaire.BackColor = System.Drawing.Color.Transparent;
            this.btnEvaluationInventaire.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEvaluationInventaire.FlatAppearance.BorderSize = 0;
            this.btnEvaluationInventaire.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnEvaluationInventaire.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEvaluationInventaire.Image = ((System.Drawing.Image)(resources.GetObject("btnEvaluationInventaire.Image")));
            this.btnEvaluationInventaire.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEvaluationInventaire.Location = new System.Drawing.Point(404, 576);
            this.btnEvaluationInventaire.Name = "btnEvaluationInventaire";
            this.btnEvaluationInventaire.Size = new System.Drawing.Size(250, 52);
            this.btnEvaluationInventaire.TabIndex = 284;
            this.btnEvaluationInventaire.TabStop = false;
            this.btnEvaluationInventaire.Text = RENSATIX.Strings.en_CA.ComptabiliteMisesAJour.RapportDevaluation;
            this.btnEvaluationInventaire.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnEvaluationInventaire.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEvaluationInventaire.UseVisualStyleBackColor = false;
            this.btnEvaluationInventaire.Visible = false;
            this.btnEvaluationInventaire.Click += new System.EventHandler(this.btnEvaluation_Click);
            // 
            // btnDebloquer
            // 
            this.btnDebloquer.BackColor = System.Drawing.Color.Transparent;
            this.btnDebloquer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDebloquer.FlatAppearance.BorderSize = 0;
            this.btnDebloquer.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnDebloquer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDebloquer.Image = ((System.Drawing.Image)(resources.GetObject("btnDebloquer.Image")));
            this.btnDebloquer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDebloquer.Location = new System.Drawing.Point(34, 578);
            this.btnDebloquer.Name = "btnDebloquer";
            this.btnDebloquer.Size = new System.Drawing.Size(245, 50);
            this.btnDebloquer.TabIndex = 282;
            this.btnDebloquer.TabStop = false;
            this.btnDebloquer.Text = RENSATIX.Strings.en_CA.ComptabiliteMisesAJour.DébloquerLaFacturation;
            this.btnDebloquer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDebloquer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDebloquer.UseVisualStyleBackColor = false;
            this.btnDebloquer.Click += new System.EventHandler(this.btnDebloquer_Click);
            // 
            // chkFactureBloquee
            // 
            this.chkFactureBloquee.AutoCheck = false;
            this.chkFactureBloquee.AutoSize = true;
            this.chkFactureBloquee.Location = new System.Drawing.Point(9, 146);
            this.chkFactureBloquee.Name = "chkFactureBloquee";
            this.chkFactureBloquee.Size = new System.Drawing.Size(15, 14);
            this.chkFactureBloquee.TabIndex = 287;
            this.chkFactureBloquee.UseVisualStyleBackColor = true;
            // 
            // chkVericationDates
            // 
            this.chkVericationDates.AutoCheck = false;
            this.chkVericationDates.AutoSize = true;
            this.chkVericationDates.Location = new System.Drawing.Point(379, 146);
            this.chkVericationDates.Name = "chkVericationDates";
            this.chkVericationDates.Size = new System.Drawing.Size(15, 14);
            this.chkVericationDates.TabIndex = 288;
            this.chkVericationDates.UseVisualStyleBackColor = true;
            // 
            // chkTransactions
            // 
            this.chkTransactions.AutoCheck = false;
            this.chkTransactions.AutoSize = true;
            this.chkTransactions.Location = new System.Drawing.Point(9, 210);
            this.chkTransactions.Name = "chkTransactions";
            this.chkTransactions.Size = new System.Drawing.Size(211, 19);
            this.chkTransactions.TabIndex = 289;
            this.chkTransactions.Text = RENSATIX.Strings.en_CA.ComptabiliteMisesAJour.MiseAJourTransactionClient;
            this.chkTransactions.UseVisualStyleBackColor = true;
            // 
            // chkListeFactures
            // 
            this.chkListeFactures.AutoCheck = false;
            this.chkListeFactures.AutoSize = true;
            this.chkListeFactures.Location = new System.Drawing.Point(379, 210);
            this.chkListeFactures.Name = "chkListeFactures";
            this.chkListeFactures.Size = new System.Drawing.Size(15, 14);
            this.chkListeFactures.TabIndex = 290;
            this.chkListeFactures.UseVisualStyleBackColor = true;
            // 
            // chkPaiements
            // 
            this.chkPaiements.AutoCheck = false;
            this.chkPaiements.AutoSize = true;
            this.chkPaiements.Location = new System.Drawing.Point(9, 413);
            this.chkPaiements.Name = "chkPaiements";
            this.chkPaiements.Size = new System.Drawing.Size(247, 19);
            this.chkPaiements.TabIndex = 291;
            this.chkPaiements.Text = "Mise a jour des paiements et des dépôts";
            this.chkPaiements.UseVisualStyleBackColor = true;
            // 
            // chkJournalVentes
            // 
            this.chkJournalVentes.AutoCheck = false;
            this.chkJournalVentes.AutoSize = true;
            this.chkJournalVentes.Location = new System.Drawing.Point(379, 323);
            this.chkJournalVentes.Name = "chkJournalVentes";
            this.chkJournalVentes.Size = new System.Drawing.Size(15, 14);
            this.chkJournalVentes.TabIndex = 291;
            this.chkJournalVentes.UseVisualStyleBackColor = true;
            // 
            // chkMAJFactures
            // 
            this.chkMAJFactures.AutoCheck = false;
            this.chkMAJFactures.AutoSize = true;
            this.chkMAJFactures.Location = new System.Drawing.Point(379, 368);
            this.chkMAJFactures.Name = "chkMAJFactures";
            this.chkMAJFactures.Size = new System.Drawing.Size(15, 14);
            this.chkMAJFactures.TabIndex = 292;
            this.chkMAJFactures.UseVisualStyleBackColor = true;
            this.chkMAJFactures.CheckedChanged += new System.EventHandler(this.chkMAJFactures_CheckedChanged);
            // 
            // chkListePaiement
            // 
            this.chkListePaiement.AutoCheck = false;
            this.chkListePaiement.AutoSize = true;
            this.chkListePaiement.Location = new System.Drawing.Point(379, 418);
            this.chkListePaiement.Name = "chkListePaiement";
            this.chkListePaiement.Size = new System.Drawing.Size(15, 14);
            this.chkListePaiement.TabIndex = 293;
            this.chkListePaiement.UseVisualStyleBackColor = true;
            // 
            // chkMAJPaiement
            // 
            this.chkMAJPaiement.AutoCheck = false;
            this.chkMAJPaiement.AutoSize = true;
            this.chkMAJPaiement.Location = new System.Drawing.Point(379, 540);
            this.chkMAJPaiement.Name = "chkMAJPaiement";
            this.chkMAJPaiement.Size = new System.Drawing.Size(15, 14);
            this.chkMAJPaiement.TabIndex = 294;
            this.chkMAJPaiement.UseVisualStyleBackColor = true;
            this.chkMAJPaiement.CheckedChanged += new System.EventHandler(this.chkMAJPaiement_CheckedChanged);
            // 
            // chkFactureDebloquee
            // 
            this.chkFactureDebloquee.AutoCheck = false;
            this.chkFactureDebloquee.AutoSize = true;
            this.chkFactureDebloquee.Checked = true;
            this.chkFactureDebloquee.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFactureDebloquee.Location = new System.Drawing.Point(9, 600);
            this.chkFactureDebloquee.Name = "chkFactureDebloquee";
            this.chkFactureDebloquee.Size = new System.Drawing.Size(15, 14);
            this.chkFactureDebloquee.TabIndex = 295;
            this.chkFactureDebloquee.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Location = new System.Drawing.Point(9, 178);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(640, 4);
            this.pictureBox1.TabIndex = 298;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox2.Location = new System.Drawing.Point(14, 400);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(640, 4);
            this.pictureBox2.TabIndex = 299;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox3.Location = new System.Drawing.Point(14, 565);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(640, 4);
            this.pictureBox3.TabIndex = 300;
            this.pictureBox3.TabStop = false;
            // 
            // cmbSuccursale
            // 
            this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursale.FormattingEnabled = true;
            this.cmbSuccursale.Location = new System.Drawing.Point(96, 73);
            this.cmbSuccursale.Name = "cmbSuccursale";
            this.cmbSuccursale.Size = new System.Drawing.Size(243, 23);
            this.cmbSuccursale.TabIndex = 302;
            this.cmbSuccursale.TabStop = false;
            // 
            // lblSuccursales
            // 
            this.lblSuccursales.AutoSize = true;
            this.lblSuccursales.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblSuccursales.Location = new System.Drawing.Point(9, 74);
            this.lblSuccursales.Name = "lblSuccursales";
            this.lblSuccursales.Size = new System.Drawing.Size(74, 15);
            this.lblSuccursales.TabIndex = 301;
            this.lblSuccursales.Text = "Succursales";
            this.lblSuccursales.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(9, 102);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(617, 23);
            this.lblMessage.TabIndex = 303;
            // 
            // lblTousLesPaiements
            // 
            this.lblTousLesPaiements.AutoSize = true;
            this.lblTousLesPaiements.Location = new System.Drawing.Point(30, 449);
            this.lblTousLesPaiements.Name = "lblTousLesPaiements";
            this.lblTousLesPaiements.Size = new System.Drawing.Size(249, 15);
            this.lblTousLesPaiements.TabIndex = 304;
            this.lblTousLesPaiements.Text = "Tous les paiements/dépôts saisis en date du";
            // 
            // dtpDatePaiements
            // 
            this.dtpDatePaiements.CalendrierOuvert = false;
            this.dtpDatePaiements.Date = new System.DateTime(2016, 3, 29, 0, 0, 0, 0);
            this.dtpDatePaiements.DateSaisie = null;
            this.dtpDatePaiements.DateTexte = null;
            this.dtpDatePaiements.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpDatePaiements.FormatAfficheDate = null;
            this.dtpDatePaiements.Location = new System.Drawing.Point(34, 467);
            this.dtpDatePaiements.MinimumSize = new System.Drawing.Size(23, 23);
            this.dtpDatePaiements.Name = "dtpDatePaiements";
            this.dtpDatePaiements.Size = new System.Drawing.Size(205, 23);
            this.dtpDatePaiements.TabIndex = 305;
            this.dtpDatePaiements.DateValide += new System.EventHandler(this.dtpDatePaiements_DateValide);
            // 
            // lblEtLesPaiements
            // 
            this.lblEtLesPaiements.Location = new System.Drawing.Point(31, 493);
            this.lblEtLesPaiements.Name = "lblEtLesPaiements";
            this.lblEtLesPaiements.Size = new System.Drawing.Size(249, 32);
            this.lblEtLesPaiements.TabIndex = 306;
            this.lblEtLesPaiements.Text = "et les paiements/dépôts inférieurs à cette date seront transférés vers AcombaX";
            // 
            // lblEtLesFactures
            // 
            this.lblEtLesFactures.Location = new System.Drawing.Point(30, 281);
            this.lblEtLesFactures.Name = "lblEtLesFactures";
            this.lblEtLesFactures.Size = new System.Drawing.Size(249, 32);
            this.lblEtLesFactures.TabIndex = 309;
            this.lblEtLesFactures.Text = "et les factures inférieures à cette date seront transférées vers AcombaX";
            // 
            // dtpFacture
            // 
            this.dtpFacture.CalendrierOuvert = false;
            this.dtpFacture.Date = new System.DateTime(2016, 3, 29, 0, 0, 0, 0);
            this.dtpFacture.DateSaisie = null;
            this.dtpFacture.DateTexte = null;
            this.dtpFacture.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpFacture.FormatAfficheDate = null;
            this.dtpFacture.Location = new System.Drawing.Point(33, 255);
            this.dtpFacture.MinimumSize = new System.Drawing.Size(23, 23);
            this.dtpFacture.Name = "dtpFacture";
            this.dtpFacture.Size = new System.Drawing.Size(205, 23);
            this.dtpFacture.TabIndex = 308;
            // 
            // lblToutesFacturesSaisies
            // 
            this.lblToutesFacturesSaisies.AutoSize = true;
            this.lblToutesFacturesSaisies.Location = new System.Drawing.Point(29, 237);
            this.lblToutesFacturesSaisies.Name = "lblToutesFacturesSaisies";
            this.lblToutesFacturesSaisies.Size = new System.Drawing.Size(211, 15);
            this.lblToutesFacturesSaisies.TabIndex = 307;
            this.lblToutesFacturesSaisies.Text = "Toutes les factures saisies en date du";
            // 
            // chkAffJourParPage
            // 
            this.chkAffJourParPage.AutoSize = true;
            this.chkAffJourParPage.Location = new System.Drawing.Point(461, 440);
            this.chkAffJourParPage.Name = "chkAffJourParPage";
            this.chkAffJourParPage.Size = new System.Drawing.Size(187, 19);
            this.chkAffJourParPage.TabIndex = 310;
            this.chkAffJourParPage.TabStop = false;
            this.chkAffJourParPage.Text = "Afficher une journée par page";
            this.chkAffJourParPage.UseVisualStyleBackColor = true;
            // 
            // rdnOrderByRefInvoice
            // 
            this.rdnOrderByRefInvoice.AutoSize = true;
            this.rdnOrderByRefInvoice.Checked = true;
            this.rdnOrderByRefInvoice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdnOrderByRefInvoice.Location = new System.Drawing.Point(21, 23);
            this.rdnOrderByRefInvoice.Name = "rdnOrderByRefInvoice";
            this.rdnOrderByRefInvoice.Size = new System.Drawing.Size(82, 19);
            this.rdnOrderByRefInvoice.TabIndex = 312;
            this.rdnOrderByRefInvoice.TabStop = true;
            this.rdnOrderByRefInvoice.Text = "Référence";
            this.rdnOrderByRefInvoice.UseVisualStyleBackColor = true;
            // 
            // rdnOrderByDateInvoice
            // 
            this.rdnOrderByDateInvoice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdnOrderByDateInvoice.Location = new System.Drawing.Point(109, 15);
            this.rdnOrderByDateInvoice.Name = "rdnOrderByDateInvoice";
            this.rdnOrderByDateInvoice.Size = new System.Drawing.Size(118, 34);
            this.rdnOrderByDateInvoice.TabIndex = 313;
            this.rdnOrderByDateInvoice.Text = "Date de facture, nom de client";
            this.rdnOrderByDateInvoice.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdnOrderByRefInvoice);
            this.groupBox1.Controls.Add(this.rdnOrderByDateInvoice);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(411, 237);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(244, 52);
            this.groupBox1.TabIndex = 314;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Trié par";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rdnOrderByRefPayment);
            this.groupBox2.Controls.Add(this.rdnOrderByDatePayment);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(411, 465);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(244, 52);
            this.groupBox2.TabIndex = 315;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Trié par";
            // 
            // rdnOrderByRefPayment
            // 
            this.rdnOrderByRefPayment.AutoSize = true;
            this.rdnOrderByRefPayment.Checked = true;
            this.rdnOrderByRefPayment.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdnOrderByRefPayment.Location = new System.Drawing.Point(21, 23);
            this.rdnOrderByRefPayment.Name = "rdnOrderByRefPayment";
            this.rdnOrderByRefPayment.Size = new System.Drawing.Size(82, 19);
            this.rdnOrderByRefPayment.TabIndex = 312;
            this.rdnOrderByRefPayment.TabStop = true;
            this.rdnOrderByRefPayment.Text = "Référence";
            this.rdnOrderByRefPayment.UseVisualStyleBackColor = true;
            // 
            // rdnOrderByDatePayment
            // 
            this.rdnOrderByDatePayment.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdnOrderByDatePayment.Location = new System.Drawing.Point(109, 15);
            this.rdnOrderByDatePayment.Name = "rdnOrderByDatePayment";
            this.rdnOrderByDatePayment.Size = new System.Drawing.Size(126, 34);
            this.rdnOrderByDatePayment.TabIndex = 313;
            this.rdnOrderByDatePayment.Text = "Date de paiement, nom de client";
            this.rdnOrderByDatePayment.UseVisualStyleBackColor = true;
            // 
            // frmFinDeMois
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(665, 630);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.chkAffJourParPage);
            this.Controls.Add(this.lblEtLesFactures);
            this.Controls.Add(this.dtpFacture);
            this.Controls.Add(this.lblToutesFacturesSaisies);
            this.Controls.Add(this.lblEtLesPaiements);
            this.Controls.Add(this.dtpDatePaiements);
            this.Controls.Add(this.lblTousLesPaiements);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblMois);
            this.Controls.Add(this.cmbSuccursale);
            this.Controls.Add(this.cbxMois);
            this.Controls.Add(this.lblSuccursales);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.chkFactureDebloquee);
            this.Controls.Add(this.chkMAJPaiement);
            this.Controls.Add(this.chkListePaiement);
            this.Controls.Add(this.chkMAJFactures);
            this.Controls.Add(this.chkJournalVentes);
            this.Controls.Add(this.chkPaiements);
            this.Controls.Add(this.chkListeFactures);
            this.Controls.Add(this.chkTransactions);
            this.Controls.Add(this.chkVericationDates);
            this.Controls.Add(this.chkFactureBloquee);
            this.Controls.Add(this.btnEvaluationInventaire);
            this.Controls.Add(this.btnDebloquer);
            this.Controls.Add(this.btnMAJPaiements);
            this.Controls.Add(this.btnListesPaiements);
            this.Controls.Add(this.btnMAJFactures);
            this.Controls.Add(this.btnjournalVentes);
            this.Controls.Add(this.btnListeFacture);
            this.Controls.Add(this.btnVerifier);
            this.Controls.Add(this.btnBloquer);
            this.Controls.Add(this.qToolBarHost1);
            this.Controls.Add(this.qcMenu);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.Name = "frmFinDeMois";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mise à jour des ventes/des paiements";
            this.Load += new System.EventHandler(this.frmFinDeMois_Load);
            ((System.ComponentModel.ISupportInitialize)(this.qcMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qToolBarHost1)).EndInit();
            this.qToolBarHost1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qcMenu;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolBarHost qToolBarHost1;
        private System.Windows.Forms.Button btnBloquer;
        private System.Windows.Forms.Button btnListeFacture;
        private System.Windows.Forms.Button btnjournalVentes;
        private System.Windows.Forms.Button btnMAJFactures;
        private System.Windows.Forms.Button btnMAJPaiements;
        private System.Windows.Forms.Button btnListesPaiements;
        private System.Windows.Forms.Button btnEvaluationInventaire;
        private System.Windows.Forms.Button btnDebloquer;
        private System.Windows.Forms.CheckBox chkFactureBloquee;
        private System.Windows.Forms.CheckBox chkTransactions;
        private System.Windows.Forms.CheckBox chkListeFactures;
        private System.Windows.Forms.CheckBox chkPaiements;
        private System.Windows.Forms.CheckBox chkJournalVentes;
        private System.Windows.Forms.CheckBox chkMAJFactures;
        private System.Windows.Forms.CheckBox chkListePaiement;
        private System.Windows.Forms.CheckBox chkMAJPaiement;
        private System.Windows.Forms.CheckBox chkFactureDebloquee;
        private System.Windows.Forms.Label lblMois;
        private System.Windows.Forms.ComboBox cbxMois;
        private System.Windows.Forms.Button btnVerifier;
        public System.Windows.Forms.CheckBox chkVericationDates;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.ComboBox cmbSuccursale;
        private System.Windows.Forms.Label lblSuccursales;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label lblTousLesPaiements;
        private ControlesRensatix.ChoixDate dtpDatePaiements;
        private System.Windows.Forms.Label lblEtLesPaiements;
        private System.Windows.Forms.Label lblEtLesFactures;
        private ControlesRensatix.ChoixDate dtpFacture;
        private System.Windows.Forms.Label lblToutesFacturesSaisies;
        private System.Windows.Forms.CheckBox chkAffJourParPage;
        private System.Windows.Forms.RadioButton rdnOrderByRefInvoice;
        private System.Windows.Forms.RadioButton rdnOrderByDateInvoice;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rdnOrderByRefPayment;
        private System.Windows.Forms.RadioButton rdnOrderByDatePayment;
    }
}
