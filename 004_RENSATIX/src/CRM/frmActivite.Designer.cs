namespace RENSATIX.CRM
{
    partial class frmActivite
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmActivite));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmFermer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmRafraichir = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.lblClient = new System.Windows.Forms.Label();
            this.lblUsager = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnRechercherClient = new System.Windows.Forms.Button();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnRechercherUsager = new System.Windows.Forms.Button();
            this.txtUsager = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chxDateDu = new ControlesRensatix.ChoixDate();
            this.chxDateAu = new ControlesRensatix.ChoixDate();
            this.rdnBonVente = new System.Windows.Forms.RadioButton();
            this.rdnSoumission = new System.Windows.Forms.RadioButton();
            this.rdnTous = new System.Windows.Forms.RadioButton();
            this.cmbCategorie = new System.Windows.Forms.ComboBox();
            this.cmbStatut = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnRechercherRef = new System.Windows.Forms.Button();
            this.txtReference = new System.Windows.Forms.TextBox();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.chkActiviteComplete = new System.Windows.Forms.CheckBox();
            this.dgvActivites = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColRetard = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRedGreen = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateRequise = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColClient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDetails = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTransaction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCategorie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUsager = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label6 = new System.Windows.Forms.Label();
            this.pnlDate = new RENSATIX.Flickering.CustomPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.cmbSuccursale = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.qToolBar4 = new Qios.DevSuite.Components.QToolBar();
            this.qitmPlusFiltre = new Qios.DevSuite.Components.QToolItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActivites)).BeginInit();
            this.pnlDate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.SuspendLayout();
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-1, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(255, 30);
            this.qToolBar1.TabIndex = 36;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmFermer,
            this.qitmViderEcran,
            this.qitmRafraichir});
            // 
            // qitmFermer
            // 
            this.qitmFermer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFermer.Icon")));
            this.qitmFermer.Title = global::RENSATIX.Strings.en_CA.ListeDesTransactions.Fermer;
            this.qitmFermer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFermer_MenuItemActivated);
            // 
            // qitmViderEcran
            // 
            this.qitmViderEcran.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderEcran.Icon")));
            this.qitmViderEcran.Title = global::RENSATIX.Strings.en_CA.ListeDesTransactions.ViderEcran;
            this.qitmViderEcran.ToolTip = "";
            this.qitmViderEcran.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
            // 
            // qitmRafraichir
            // 
            this.qitmRafraichir.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmRafraichir.Icon")));
            this.qitmRafraichir.Title = "Rafraîchir";
            this.qitmRafraichir.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmRafraichir_MenuItemActivated);
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1238, 28);
            this.qRibbonCaption1.TabIndex = 37;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = " Tableau de bord des activités";
            // 
            // lblClient
            // 
            this.lblClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblClient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblClient.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblClient.Location = new System.Drawing.Point(193, 68);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(282, 21);
            this.lblClient.TabIndex = 65;
            this.lblClient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblUsager
            // 
            this.lblUsager.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblUsager.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblUsager.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblUsager.Location = new System.Drawing.Point(193, 97);
            this.lblUsager.Name = "lblUsager";
            this.lblUsager.Size = new System.Drawing.Size(282, 21);
            this.lblUsager.TabIndex = 64;
            this.lblUsager.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 38);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(21, 15);
            this.label4.TabIndex = 63;
            this.label4.Text = "Au";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 15);
            this.label3.TabIndex = 62;
            this.label3.Text = "Du";
            // 
            // btnRechercherClient
            // 
            this.btnRechercherClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherClient.FlatAppearance.BorderSize = 0;
            this.btnRechercherClient.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherClient.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherClient.Location = new System.Drawing.Point(164, 67);
            this.btnRechercherClient.Name = "btnRechercherClient";
            this.btnRechercherClient.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherClient.TabIndex = 61;
            this.btnRechercherClient.TabStop = false;
            this.btnRechercherClient.UseVisualStyleBackColor = true;
            this.btnRechercherClient.Click += new System.EventHandler(this.btnRechercherClient_Click);
            // 
            // txtClient
            // 
            this.txtClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtClient.Location = new System.Drawing.Point(62, 68);
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(96, 21);
            this.txtClient.TabIndex = 55;
            this.txtClient.Validating += new System.ComponentModel.CancelEventHandler(this.txtClient_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 15);
            this.label2.TabIndex = 60;
            this.label2.Text = "Client";
            // 
            // btnRechercherUsager
            // 
            this.btnRechercherUsager.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherUsager.FlatAppearance.BorderSize = 0;
            this.btnRechercherUsager.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherUsager.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherUsager.Location = new System.Drawing.Point(164, 96);
            this.btnRechercherUsager.Name = "btnRechercherUsager";
            this.btnRechercherUsager.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherUsager.TabIndex = 59;
            this.btnRechercherUsager.TabStop = false;
            this.btnRechercherUsager.UseVisualStyleBackColor = true;
            this.btnRechercherUsager.Click += new System.EventHandler(this.btnRechercherUsager_Click);
            // 
            // txtUsager
            // 
            this.txtUsager.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtUsager.Location = new System.Drawing.Point(62, 97);
            this.txtUsager.Name = "txtUsager";
            this.txtUsager.Size = new System.Drawing.Size(96, 21);
            this.txtUsager.TabIndex = 54;
            this.txtUsager.Validating += new System.ComponentModel.CancelEventHandler(this.txtUsager_Validating);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 100);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 15);
            this.label1.TabIndex = 58;
            this.label1.Text = "Usager";
            // 
            // chxDateDu
            // 
            this.chxDateDu.CalendrierOuvert = false;
            this.chxDateDu.Date = new System.DateTime(2019, 6, 20, 0, 0, 0, 0);
            this.chxDateDu.DateSaisie = null;
            this.chxDateDu.DateTexte = null;
            this.chxDateDu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chxDateDu.FormatAfficheDate = null;
            this.chxDateDu.Location = new System.Drawing.Point(46, 7);
            this.chxDateDu.MinimumSize = new System.Drawing.Size(23, 23);
            this.chxDateDu.Name = "chxDateDu";
            this.chxDateDu.Size = new System.Drawing.Size(140, 23);
            this.chxDateDu.TabIndex = 67;
            this.chxDateDu.DateValide += new System.EventHandler(this.chxDateDu_DateValide);
            this.chxDateDu.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chxDateDu_KeyDown);
            this.chxDateDu.Validating += new System.ComponentModel.CancelEventHandler(this.chxDateDu_Validating);
            // 
            // chxDateAu
            // 
            this.chxDateAu.CalendrierOuvert = false;
            this.chxDateAu.Date = new System.DateTime(2019, 6, 20, 0, 0, 0, 0);
            this.chxDateAu.DateSaisie = null;
            this.chxDateAu.DateTexte = null;
            this.chxDateAu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chxDateAu.FormatAfficheDate = null;
            this.chxDateAu.Location = new System.Drawing.Point(46, 36);
            this.chxDateAu.MinimumSize = new System.Drawing.Size(27, 27);
            this.chxDateAu.Name = "chxDateAu";
            this.chxDateAu.Size = new System.Drawing.Size(140, 27);
            this.chxDateAu.TabIndex = 68;
            this.chxDateAu.DateValide += new System.EventHandler(this.chxDateAu_DateValide);
            this.chxDateAu.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chxDateAu_KeyDown);
            this.chxDateAu.Validating += new System.ComponentModel.CancelEventHandler(this.chxDateAu_Validating);
            // 
            // rdnBonVente
            // 
            this.rdnBonVente.AutoSize = true;
            this.rdnBonVente.Location = new System.Drawing.Point(650, 97);
            this.rdnBonVente.Name = "rdnBonVente";
            this.rdnBonVente.Size = new System.Drawing.Size(96, 19);
            this.rdnBonVente.TabIndex = 70;
            this.rdnBonVente.Text = "Bon de vente";
            this.rdnBonVente.UseVisualStyleBackColor = true;
            this.rdnBonVente.Click += new System.EventHandler(this.rdnBonVente_Click);
            // 
            // rdnSoumission
            // 
            this.rdnSoumission.AutoSize = true;
            this.rdnSoumission.Location = new System.Drawing.Point(554, 97);
            this.rdnSoumission.Name = "rdnSoumission";
            this.rdnSoumission.Size = new System.Drawing.Size(90, 19);
            this.rdnSoumission.TabIndex = 69;
            this.rdnSoumission.Text = "Soumission";
            this.rdnSoumission.UseVisualStyleBackColor = true;
            this.rdnSoumission.Click += new System.EventHandler(this.rdnSoumission_Click);
            // 
            // rdnTous
            // 
            this.rdnTous.AutoSize = true;
            this.rdnTous.Checked = true;
            this.rdnTous.Location = new System.Drawing.Point(496, 97);
            this.rdnTous.Name = "rdnTous";
            this.rdnTous.Size = new System.Drawing.Size(52, 19);
            this.rdnTous.TabIndex = 71;
            this.rdnTous.TabStop = true;
            this.rdnTous.Text = "Tous";
            this.rdnTous.UseVisualStyleBackColor = true;
            this.rdnTous.Click += new System.EventHandler(this.rdnTous_Click);
            // 
            // cmbCategorie
            // 
            this.cmbCategorie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategorie.FormattingEnabled = true;
            this.cmbCategorie.Location = new System.Drawing.Point(1001, 148);
            this.cmbCategorie.Name = "cmbCategorie";
            this.cmbCategorie.Size = new System.Drawing.Size(99, 23);
            this.cmbCategorie.TabIndex = 74;
            this.cmbCategorie.SelectedIndexChanged += new System.EventHandler(this.cmbCategorie_SelectedIndexChanged);
            // 
            // cmbStatut
            // 
            this.cmbStatut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatut.DropDownWidth = 155;
            this.cmbStatut.FormattingEnabled = true;
            this.cmbStatut.Location = new System.Drawing.Point(108, 148);
            this.cmbStatut.Name = "cmbStatut";
            this.cmbStatut.Size = new System.Drawing.Size(116, 23);
            this.cmbStatut.TabIndex = 75;
            this.cmbStatut.SelectedIndexChanged += new System.EventHandler(this.cmbStatut_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(495, 71);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 15);
            this.label5.TabIndex = 76;
            this.label5.Text = "Référence";
            // 
            // btnRechercherRef
            // 
            this.btnRechercherRef.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherRef.FlatAppearance.BorderSize = 0;
            this.btnRechercherRef.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherRef.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherRef.Location = new System.Drawing.Point(667, 67);
            this.btnRechercherRef.Name = "btnRechercherRef";
            this.btnRechercherRef.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherRef.TabIndex = 78;
            this.btnRechercherRef.TabStop = false;
            this.btnRechercherRef.UseVisualStyleBackColor = true;
            this.btnRechercherRef.Click += new System.EventHandler(this.btnRechercherRef_Click);
            // 
            // txtReference
            // 
            this.txtReference.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtReference.Location = new System.Drawing.Point(565, 68);
            this.txtReference.Name = "txtReference";
            this.txtReference.Size = new System.Drawing.Size(96, 21);
            this.txtReference.TabIndex = 77;
            this.txtReference.Validating += new System.ComponentModel.CancelEventHandler(this.txtReference_Validating);
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.DropDownWidth = 150;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new System.Drawing.Point(881, 148);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(116, 23);
            this.cmbType.TabIndex = 79;
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
            // 
            // chkActiviteComplete
            // 
            this.chkActiviteComplete.Location = new System.Drawing.Point(795, 83);
            this.chkActiviteComplete.Name = "chkActiviteComplete";
            this.chkActiviteComplete.Size = new System.Drawing.Size(231, 36);
            this.chkActiviteComplete.TabIndex = 81;
            this.chkActiviteComplete.Text = "Ne pas afficher les activités complétées et aucune action requise\r\n";
            this.chkActiviteComplete.UseVisualStyleBackColor = true;
            this.chkActiviteComplete.CheckedChanged += new System.EventHandler(this.chkActiviteComplete_CheckedChanged);
            // 
            // dgvActivites
            // 
            this.dgvActivites.AllowUserToAddRows = false;
            this.dgvActivites.AllowUserToDeleteRows = false;
            this.dgvActivites.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvActivites.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvActivites.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvActivites.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvActivites.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvActivites.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvActivites.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvActivites.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvActivites.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvActivites.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColRetard,
            this.ColRedGreen,
            this.ColStatut,
            this.ColDateRequise,
            this.ColClient,
            this.ColDetails,
            this.ColReference,
            this.ColTransaction,
            this.ColCategorie,
            this.ColUsager});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvActivites.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvActivites.EnableHeadersVisualStyles = false;
            this.dgvActivites.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvActivites.Location = new System.Drawing.Point(8, 173);
            this.dgvActivites.MultiSelect = false;
            this.dgvActivites.Name = "dgvActivites";
            this.dgvActivites.RowHeadersVisible = false;
            this.dgvActivites.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvActivites.Size = new System.Drawing.Size(1224, 554);
            this.dgvActivites.TabIndex = 66;
            this.dgvActivites.TabStop = false;
            this.dgvActivites.VirtualMode = true;
            this.dgvActivites.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvActivites_CellClick);
            this.dgvActivites.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvActivites_CellDoubleClick);
            this.dgvActivites.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvActivites_CellFormatting);
            this.dgvActivites.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvActivites_CellValueNeeded);
            this.dgvActivites.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvActivites_ColumnHeaderMouseClick);
            // 
            // ColRetard
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Red;
            this.ColRetard.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColRetard.HeaderText = "Retard";
            this.ColRetard.Name = "ColRetard";
            this.ColRetard.ReadOnly = true;
            this.ColRetard.Width = 80;
            // 
            // ColRedGreen
            // 
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColRedGreen.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColRedGreen.HeaderText = "";
            this.ColRedGreen.Name = "ColRedGreen";
            this.ColRedGreen.ReadOnly = true;
            this.ColRedGreen.Width = 20;
            // 
            // ColStatut
            // 
            this.ColStatut.HeaderText = "Statut";
            this.ColStatut.Name = "ColStatut";
            this.ColStatut.ReadOnly = true;
            this.ColStatut.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColStatut.Width = 120;
            // 
            // ColDateRequise
            // 
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColDateRequise.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColDateRequise.HeaderText = "Date activité";
            this.ColDateRequise.Name = "ColDateRequise";
            this.ColDateRequise.ReadOnly = true;
            this.ColDateRequise.Width = 90;
            // 
            // ColClient
            // 
            this.ColClient.FillWeight = 0.25F;
            this.ColClient.HeaderText = "Client / Fournisseur";
            this.ColClient.Name = "ColClient";
            this.ColClient.ReadOnly = true;
            this.ColClient.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColClient.Width = 190;
            // 
            // ColDetails
            // 
            this.ColDetails.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDetails.FillWeight = 1050F;
            this.ColDetails.HeaderText = "Détails";
            this.ColDetails.Name = "ColDetails";
            this.ColDetails.ReadOnly = true;
            // 
            // ColReference
            // 
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColReference.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColReference.HeaderText = "Réf.";
            this.ColReference.Name = "ColReference";
            this.ColReference.ReadOnly = true;
            this.ColReference.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColReference.Width = 70;
            // 
            // ColTransaction
            // 
            this.ColTransaction.HeaderText = "Type";
            this.ColTransaction.Name = "ColTransaction";
            this.ColTransaction.ReadOnly = true;
            this.ColTransaction.Width = 120;
            // 
            // ColCategorie
            // 
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColCategorie.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColCategorie.HeaderText = "Catégorie";
            this.ColCategorie.Name = "ColCategorie";
            this.ColCategorie.ReadOnly = true;
            // 
            // ColUsager
            // 
            this.ColUsager.FillWeight = 0.25F;
            this.ColUsager.HeaderText = "Usager";
            this.ColUsager.Name = "ColUsager";
            this.ColUsager.ReadOnly = true;
            this.ColUsager.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColUsager.Width = 130;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label6.Location = new System.Drawing.Point(5, 131);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(1227, 2);
            this.label6.TabIndex = 82;
            // 
            // pnlDate
            // 
            this.pnlDate.Controls.Add(this.chxDateDu);
            this.pnlDate.Controls.Add(this.label3);
            this.pnlDate.Controls.Add(this.label4);
            this.pnlDate.Controls.Add(this.chxDateAu);
            this.pnlDate.Location = new System.Drawing.Point(1036, 64);
            this.pnlDate.Name = "pnlDate";
            this.pnlDate.Size = new System.Drawing.Size(190, 64);
            this.pnlDate.TabIndex = 83;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Red;
            this.pictureBox1.Location = new System.Drawing.Point(272, 32);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(21, 22);
            this.pictureBox1.TabIndex = 84;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Yellow;
            this.pictureBox2.Location = new System.Drawing.Point(394, 33);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(21, 22);
            this.pictureBox2.TabIndex = 85;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Green;
            this.pictureBox3.Location = new System.Drawing.Point(516, 33);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(21, 22);
            this.pictureBox3.TabIndex = 86;
            this.pictureBox3.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(300, 35);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 15);
            this.label7.TabIndex = 87;
            this.label7.Text = "Dû aujourd'hui";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(421, 36);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(57, 15);
            this.label8.TabIndex = 88;
            this.label8.Text = "En retard";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(543, 36);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(43, 15);
            this.label9.TabIndex = 89;
            this.label9.Text = "À venir";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(664, 35);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(190, 15);
            this.label10.TabIndex = 91;
            this.label10.Text = "Complété / aucune action requise";
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.pictureBox4.Location = new System.Drawing.Point(638, 32);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(21, 22);
            this.pictureBox4.TabIndex = 90;
            this.pictureBox4.TabStop = false;
            // 
            // cmbSuccursale
            // 
            this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursale.FormattingEnabled = true;
            this.cmbSuccursale.Location = new System.Drawing.Point(838, 56);
            this.cmbSuccursale.Name = "cmbSuccursale";
            this.cmbSuccursale.Size = new System.Drawing.Size(180, 23);
            this.cmbSuccursale.TabIndex = 298;
            this.cmbSuccursale.TabStop = false;
            this.cmbSuccursale.SelectedIndexChanged += new System.EventHandler(this.cmbSuccursale_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(764, 59);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(68, 15);
            this.label11.TabIndex = 297;
            this.label11.Text = "Succursale";
            // 
            // qToolBar4
            // 
            this.qToolBar4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.qToolBar4.Configuration.CanClose = false;
            this.qToolBar4.Configuration.CanCustomize = false;
            this.qToolBar4.Configuration.CanMove = false;
            this.qToolBar4.Location = new System.Drawing.Point(1135, 27);
            this.qToolBar4.Name = "qToolBar4";
            this.qToolBar4.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar4.RequestedPosition = 2;
            this.qToolBar4.RowIndex = 0;
            this.qToolBar4.Size = new System.Drawing.Size(100, 30);
            this.qToolBar4.TabIndex = 299;
            this.qToolBar4.Text = "Outils";
            this.qToolBar4.ToolBarIndex = 0;
            this.qToolBar4.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmPlusFiltre});
            // 
            // qitmPlusFiltre
            // 
            this.qitmPlusFiltre.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPlusFiltre.Icon")));
            this.qitmPlusFiltre.Title = "Extra filtre";
            this.qitmPlusFiltre.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmPlusFiltre_MenuItemActivated);
            // 
            // frmActivite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1238, 734);
            this.Controls.Add(this.cmbSuccursale);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pnlDate);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.chkActiviteComplete);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.btnRechercherRef);
            this.Controls.Add(this.txtReference);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbStatut);
            this.Controls.Add(this.cmbCategorie);
            this.Controls.Add(this.rdnTous);
            this.Controls.Add(this.rdnBonVente);
            this.Controls.Add(this.rdnSoumission);
            this.Controls.Add(this.dgvActivites);
            this.Controls.Add(this.lblClient);
            this.Controls.Add(this.lblUsager);
            this.Controls.Add(this.btnRechercherClient);
            this.Controls.Add(this.txtClient);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnRechercherUsager);
            this.Controls.Add(this.txtUsager);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qToolBar4);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmActivite";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " Tableau de bord des activités";
            this.SizeChanged += new System.EventHandler(this.frmActivite_SizeChanged);
            this.Enter += new System.EventHandler(this.frmActivite_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActivites)).EndInit();
            this.pnlDate.ResumeLayout(false);
            this.pnlDate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmFermer;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.Label lblClient;
        private System.Windows.Forms.Label lblUsager;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnRechercherClient;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnRechercherUsager;
        private System.Windows.Forms.TextBox txtUsager;
        private System.Windows.Forms.Label label1;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvActivites;
        private ControlesRensatix.ChoixDate chxDateDu;
        private ControlesRensatix.ChoixDate chxDateAu;
        private System.Windows.Forms.RadioButton rdnBonVente;
        private System.Windows.Forms.RadioButton rdnSoumission;
        private System.Windows.Forms.RadioButton rdnTous;
        private System.Windows.Forms.ComboBox cmbCategorie;
        private System.Windows.Forms.ComboBox cmbStatut;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnRechercherRef;
        private System.Windows.Forms.TextBox txtReference;
        private System.Windows.Forms.ComboBox cmbType;
        private Qios.DevSuite.Components.QToolItem qitmRafraichir;
        private System.Windows.Forms.CheckBox chkActiviteComplete;
        private System.Windows.Forms.Label label6;
        private RENSATIX.Flickering.CustomPanel pnlDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRetard;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRedGreen;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatut;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateRequise;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColClient;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDetails;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColReference;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTransaction;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCategorie;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUsager;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.ComboBox cmbSuccursale;
        private System.Windows.Forms.Label label11;
        private Qios.DevSuite.Components.QToolBar qToolBar4;
        private Qios.DevSuite.Components.QToolItem qitmPlusFiltre;
    }
}
