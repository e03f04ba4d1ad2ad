namespace RENSATIX
{
    partial class frmNouvelItem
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNouvelItem));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.lblCategorie = new System.Windows.Forms.Label();
            this.lblUM = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblMarquePrive = new System.Windows.Forms.Label();
            this.lblStyle = new System.Windows.Forms.Label();
            this.lblQteBoite = new System.Windows.Forms.Label();
            this.lblCouleur = new System.Windows.Forms.Label();
            this.lblLargeur = new System.Windows.Forms.Label();
            this.lblLongueur = new System.Windows.Forms.Label();
            this.cboCategorie = new System.Windows.Forms.ComboBox();
            this.cboUM = new System.Windows.Forms.ComboBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.txtMarquePrive = new System.Windows.Forms.TextBox();
            this.txtStyle = new System.Windows.Forms.TextBox();
            this.txtQteBoite = new System.Windows.Forms.TextBox();
            this.txtCouleur = new System.Windows.Forms.TextBox();
            this.txtLongueur = new System.Windows.Forms.TextBox();
            this.txtLargeur = new System.Windows.Forms.TextBox();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmListePrix = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtNoProduit = new System.Windows.Forms.TextBox();
            this.cmboxQteContenant = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCout = new System.Windows.Forms.TextBox();
            this.btnInventaire = new System.Windows.Forms.Button();
            this.txtPiedCarreTotal = new System.Windows.Forms.TextBox();
            this.lblPiedCarreTotal = new System.Windows.Forms.Label();
            this.chkBoiteComplete = new System.Windows.Forms.CheckBox();
            this.txtDescriptionAnglaise = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.chkProduitSansReserve = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.chkMultipleDe = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtPrix = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtNbreBoiteParPalette = new System.Windows.Forms.TextBox();
            this.txtPoid = new System.Windows.Forms.TextBox();
            this.cmbPoid = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtEpaisseur = new System.Windows.Forms.TextBox();
            this.lblCUP = new System.Windows.Forms.Label();
            this.txtCup = new System.Windows.Forms.TextBox();
            this.lblCategorieProduitFournisseur = new System.Windows.Forms.Label();
            this.txtMultipleDe = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtPrixDetail = new System.Windows.Forms.TextBox();
            this.txtEscompte = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cmbImportateurOuAgent = new System.Windows.Forms.ComboBox();
            this.label41 = new System.Windows.Forms.Label();
            this.cmbFabricant = new System.Windows.Forms.ComboBox();
            this.label39 = new System.Windows.Forms.Label();
            this.cmbPays = new System.Windows.Forms.ComboBox();
            this.label40 = new System.Windows.Forms.Label();
            this.cmbTypeVente = new System.Windows.Forms.ComboBox();
            this.label38 = new System.Windows.Forms.Label();
            this.cmbEmplacementPlancher = new System.Windows.Forms.ComboBox();
            this.label37 = new System.Windows.Forms.Label();
            this.dgvMinimum = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColSuccursale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteARecommande = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIdSuccursale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtPDSF = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtCouvrance = new System.Windows.Forms.TextBox();
            this.label55 = new System.Windows.Forms.Label();
            this.txtFacteurMultipleProcede = new System.Windows.Forms.TextBox();
            this.btnHelpFacteurMultipleProcedes = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMinimum)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1034, 28);
            this.qRibbonCaption1.TabIndex = 33;
            this.qRibbonCaption1.Text = "Nouveau produit";
            // 
            // lblCategorie
            // 
            this.lblCategorie.AutoSize = true;
            this.lblCategorie.Location = new System.Drawing.Point(25, 109);
            this.lblCategorie.Name = "lblCategorie";
            this.lblCategorie.Size = new System.Drawing.Size(60, 15);
            this.lblCategorie.TabIndex = 34;
            this.lblCategorie.Text = "Catégorie";
            // 
            // lblUM
            // 
            this.lblUM.AutoSize = true;
            this.lblUM.Location = new System.Drawing.Point(287, 110);
            this.lblUM.Name = "lblUM";
            this.lblUM.Size = new System.Drawing.Size(98, 15);
            this.lblUM.TabIndex = 35;
            this.lblUM.Text = "Unité de mesure";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(25, 217);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(69, 15);
            this.lblDescription.TabIndex = 36;
            this.lblDescription.Text = "Description";
            // 
            // lblMarquePrive
            // 
            this.lblMarquePrive.AutoSize = true;
            this.lblMarquePrive.Location = new System.Drawing.Point(25, 395);
            this.lblMarquePrive.Name = "lblMarquePrive";
            this.lblMarquePrive.Size = new System.Drawing.Size(86, 15);
            this.lblMarquePrive.TabIndex = 37;
            this.lblMarquePrive.Text = "Marque privée";
            // 
            // lblStyle
            // 
            this.lblStyle.AutoSize = true;
            this.lblStyle.Location = new System.Drawing.Point(25, 339);
            this.lblStyle.Name = "lblStyle";
            this.lblStyle.Size = new System.Drawing.Size(33, 15);
            this.lblStyle.TabIndex = 38;
            this.lblStyle.Text = "Style";
            // 
            // lblQteBoite
            // 
            this.lblQteBoite.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQteBoite.Location = new System.Drawing.Point(538, 234);
            this.lblQteBoite.Name = "lblQteBoite";
            this.lblQteBoite.Size = new System.Drawing.Size(81, 34);
            this.lblQteBoite.TabIndex = 39;
            this.lblQteBoite.Text = "Nbre d'unité / Emballage";
            // 
            // lblCouleur
            // 
            this.lblCouleur.AutoSize = true;
            this.lblCouleur.Location = new System.Drawing.Point(287, 340);
            this.lblCouleur.Name = "lblCouleur";
            this.lblCouleur.Size = new System.Drawing.Size(50, 15);
            this.lblCouleur.TabIndex = 41;
            this.lblCouleur.Text = "Couleur";
            // 
            // lblLargeur
            // 
            this.lblLargeur.AutoSize = true;
            this.lblLargeur.Location = new System.Drawing.Point(745, 338);
            this.lblLargeur.Name = "lblLargeur";
            this.lblLargeur.Size = new System.Drawing.Size(50, 15);
            this.lblLargeur.TabIndex = 43;
            this.lblLargeur.Text = "Largeur";
            this.lblLargeur.TextChanged += new System.EventHandler(this.txtLargeur_TextChanged);
            // 
            // lblLongueur
            // 
            this.lblLongueur.AutoSize = true;
            this.lblLongueur.Location = new System.Drawing.Point(538, 338);
            this.lblLongueur.Name = "lblLongueur";
            this.lblLongueur.Size = new System.Drawing.Size(60, 15);
            this.lblLongueur.TabIndex = 44;
            this.lblLongueur.Text = "Longueur";
            // 
            // cboCategorie
            // 
            this.cboCategorie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCategorie.DropDownWidth = 300;
            this.cboCategorie.FormattingEnabled = true;
            this.cboCategorie.Location = new System.Drawing.Point(121, 105);
            this.cboCategorie.Name = "cboCategorie";
            this.cboCategorie.Size = new System.Drawing.Size(144, 23);
            this.cboCategorie.TabIndex = 1;
            this.cboCategorie.SelectedIndexChanged += new System.EventHandler(this.cboCategorie_SelectedIndexChanged_1);
            // 
            // cboUM
            // 
            this.cboUM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUM.FormattingEnabled = true;
            this.cboUM.Location = new System.Drawing.Point(391, 105);
            this.cboUM.Name = "cboUM";
            this.cboUM.Size = new System.Drawing.Size(116, 23);
            this.cboUM.TabIndex = 2;
            this.cboUM.SelectedIndexChanged += new System.EventHandler(this.cboUM_SelectedIndexChanged);
            // 
            // txtDescription
            // 
            this.txtDescription.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDescription.Location = new System.Drawing.Point(121, 214);
            this.txtDescription.MaxLength = 300;
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(386, 55);
            this.txtDescription.TabIndex = 7;
            // 
            // txtMarquePrive
            // 
            this.txtMarquePrive.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMarquePrive.Location = new System.Drawing.Point(121, 390);
            this.txtMarquePrive.MaxLength = 300;
            this.txtMarquePrive.Name = "txtMarquePrive";
            this.txtMarquePrive.Size = new System.Drawing.Size(386, 21);
            this.txtMarquePrive.TabIndex = 12;
            // 
            // txtStyle
            // 
            this.txtStyle.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtStyle.Location = new System.Drawing.Point(121, 336);
            this.txtStyle.Name = "txtStyle";
            this.txtStyle.Size = new System.Drawing.Size(144, 21);
            this.txtStyle.TabIndex = 9;
            this.txtStyle.Validating += new System.ComponentModel.CancelEventHandler(this.txtStyle_Validating);
            // 
            // txtQteBoite
            // 
            this.txtQteBoite.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtQteBoite.Location = new System.Drawing.Point(638, 241);
            this.txtQteBoite.Name = "txtQteBoite";
            this.txtQteBoite.Size = new System.Drawing.Size(60, 21);
            this.txtQteBoite.TabIndex = 13;
            this.txtQteBoite.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCouleur
            // 
            this.txtCouleur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCouleur.Location = new System.Drawing.Point(391, 336);
            this.txtCouleur.Name = "txtCouleur";
            this.txtCouleur.Size = new System.Drawing.Size(116, 21);
            this.txtCouleur.TabIndex = 10;
            // 
            // txtLongueur
            // 
            this.txtLongueur.Location = new System.Drawing.Point(638, 336);
            this.txtLongueur.Name = "txtLongueur";
            this.txtLongueur.Size = new System.Drawing.Size(60, 21);
            this.txtLongueur.TabIndex = 17;
            this.txtLongueur.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtLargeur
            // 
            this.txtLargeur.Location = new System.Drawing.Point(805, 335);
            this.txtLargeur.Name = "txtLargeur";
            this.txtLargeur.Size = new System.Drawing.Size(60, 21);
            this.txtLargeur.TabIndex = 18;
            this.txtLargeur.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLargeur.TextChanged += new System.EventHandler(this.txtLargeur_TextChanged);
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
            this.qToolBar1.Size = new System.Drawing.Size(257, 30);
            this.qToolBar1.TabIndex = 8;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmSelectionner,
            this.qitmListePrix});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = RENSATIX.Strings.en_CA.NouvelItem.Annuler;
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmSelectionner
            // 
            this.qitmSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSelectionner.Icon")));
            this.qitmSelectionner.Title = RENSATIX.Strings.en_CA.NouvelItem.Confirmer;
            this.qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            // 
            // qitmListePrix
            // 
            this.qitmListePrix.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmListePrix.Icon")));
            this.qitmListePrix.Title = RENSATIX.Strings.en_CA.NouvelItem.ListePrix;
            this.qitmListePrix.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmListePrix_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 15);
            this.label1.TabIndex = 58;
            this.label1.Text = "No de produit";
            // 
            // txtNoProduit
            // 
            this.txtNoProduit.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNoProduit.Location = new System.Drawing.Point(121, 77);
            this.txtNoProduit.MaxLength = 40;
            this.txtNoProduit.Name = "txtNoProduit";
            this.txtNoProduit.Size = new System.Drawing.Size(116, 21);
            this.txtNoProduit.TabIndex = 0;
            this.txtNoProduit.TextChanged += new System.EventHandler(this.txtNoProduit_TextChanged);
            this.txtNoProduit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNoProduit_KeyPress);
            this.txtNoProduit.Validating += new System.ComponentModel.CancelEventHandler(this.txtNoProduit_Validating);
            // 
            // cmboxQteContenant
            // 
            this.cmboxQteContenant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboxQteContenant.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmboxQteContenant.FormattingEnabled = true;
            this.cmboxQteContenant.Location = new System.Drawing.Point(745, 241);
            this.cmboxQteContenant.Name = "cmboxQteContenant";
            this.cmboxQteContenant.Size = new System.Drawing.Size(157, 23);
            this.cmboxQteContenant.TabIndex = 14;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(25, 189);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 15);
            this.label2.TabIndex = 59;
            this.label2.Text = "Coût";
            // 
            // txtCout
            // 
            this.txtCout.Location = new System.Drawing.Point(121, 186);
            this.txtCout.Name = "txtCout";
            this.txtCout.Size = new System.Drawing.Size(144, 21);
            this.txtCout.TabIndex = 5;
            this.txtCout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCout.TextChanged += new System.EventHandler(this.txtCout_TextChanged);
            this.txtCout.Validating += new System.ComponentModel.CancelEventHandler(this.txtCout_Validating);
            // 
            // btnInventaire
            // 
            this.btnInventaire.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInventaire.FlatAppearance.BorderSize = 0;
            this.btnInventaire.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnInventaire.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInventaire.Image = RENSATIX.Properties.Resources.magnifier;
            this.btnInventaire.Location = new System.Drawing.Point(241, 76);
            this.btnInventaire.Name = "btnInventaire";
            this.btnInventaire.Size = new System.Drawing.Size(24, 23);
            this.btnInventaire.TabIndex = 60;
            this.btnInventaire.TabStop = false;
            this.btnInventaire.UseVisualStyleBackColor = true;
            this.btnInventaire.Click += new System.EventHandler(this.btnInventaire_Click);
            // 
            // txtPiedCarreTotal
            // 
            this.txtPiedCarreTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPiedCarreTotal.Location = new System.Drawing.Point(638, 271);
            this.txtPiedCarreTotal.Name = "txtPiedCarreTotal";
            this.txtPiedCarreTotal.Size = new System.Drawing.Size(60, 21);
            this.txtPiedCarreTotal.TabIndex = 15;
            this.txtPiedCarreTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPiedCarreTotal.TextChanged += new System.EventHandler(this.txtPiedCarreTotal_TextChanged);
            // 
            // lblPiedCarreTotal
            // 
            this.lblPiedCarreTotal.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.lblPiedCarreTotal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPiedCarreTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPiedCarreTotal.Location = new System.Drawing.Point(541, 271);
            this.lblPiedCarreTotal.Name = "lblPiedCarreTotal";
            this.lblPiedCarreTotal.Size = new System.Drawing.Size(79, 21);
            this.lblPiedCarreTotal.TabIndex = 62;
            this.lblPiedCarreTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkBoiteComplete
            // 
            this.chkBoiteComplete.AutoSize = true;
            this.chkBoiteComplete.Location = new System.Drawing.Point(541, 161);
            this.chkBoiteComplete.Name = "chkBoiteComplete";
            this.chkBoiteComplete.Size = new System.Drawing.Size(123, 19);
            this.chkBoiteComplete.TabIndex = 63;
            this.chkBoiteComplete.TabStop = false;
            this.chkBoiteComplete.Text = "Se vend à la boîte";
            this.chkBoiteComplete.UseVisualStyleBackColor = true;
            this.chkBoiteComplete.CheckedChanged += new System.EventHandler(this.chkBoiteComplete_CheckedChanged);
            // 
            // txtDescriptionAnglaise
            // 
            this.txtDescriptionAnglaise.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDescriptionAnglaise.Location = new System.Drawing.Point(121, 275);
            this.txtDescriptionAnglaise.MaxLength = 300;
            this.txtDescriptionAnglaise.Multiline = true;
            this.txtDescriptionAnglaise.Name = "txtDescriptionAnglaise";
            this.txtDescriptionAnglaise.Size = new System.Drawing.Size(386, 55);
            this.txtDescriptionAnglaise.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(25, 278);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(69, 32);
            this.label4.TabIndex = 65;
            this.label4.Text = "Description anglaise";
            // 
            // label23
            // 
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.label23.Location = new System.Drawing.Point(6, 80);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(21, 21);
            this.label23.TabIndex = 268;
            this.label23.Text = "*";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.label5.Location = new System.Drawing.Point(6, 217);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(21, 21);
            this.label5.TabIndex = 269;
            this.label5.Text = "*";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.label6.Location = new System.Drawing.Point(6, 110);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(21, 21);
            this.label6.TabIndex = 270;
            this.label6.Text = "*";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.label7.Location = new System.Drawing.Point(272, 110);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(16, 21);
            this.label7.TabIndex = 271;
            this.label7.Text = "*";
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.label8.Location = new System.Drawing.Point(6, 189);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(16, 21);
            this.label8.TabIndex = 272;
            this.label8.Text = "*";
            // 
            // chkProduitSansReserve
            // 
            this.chkProduitSansReserve.AutoSize = true;
            this.chkProduitSansReserve.Location = new System.Drawing.Point(745, 161);
            this.chkProduitSansReserve.Name = "chkProduitSansReserve";
            this.chkProduitSansReserve.Size = new System.Drawing.Size(137, 19);
            this.chkProduitSansReserve.TabIndex = 273;
            this.chkProduitSansReserve.TabStop = false;
            this.chkProduitSansReserve.Text = "Produit sans réserve";
            this.chkProduitSansReserve.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(118, 425);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(142, 15);
            this.label9.TabIndex = 275;
            this.label9.Text = "Minimum / Maximum";
            // 
            // chkMultipleDe
            // 
            this.chkMultipleDe.AutoSize = true;
            this.chkMultipleDe.Location = new System.Drawing.Point(541, 187);
            this.chkMultipleDe.Name = "chkMultipleDe";
            this.chkMultipleDe.Size = new System.Drawing.Size(151, 19);
            this.chkMultipleDe.TabIndex = 276;
            this.chkMultipleDe.TabStop = false;
            this.chkMultipleDe.Text = "Se vend en multiple de";
            this.chkMultipleDe.UseVisualStyleBackColor = true;
            this.chkMultipleDe.CheckedChanged += new System.EventHandler(this.chkMultipleDe_CheckedChanged);
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.label10.Location = new System.Drawing.Point(272, 189);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(16, 21);
            this.label10.TabIndex = 279;
            this.label10.Text = "*";
            // 
            // txtPrix
            // 
            this.txtPrix.Location = new System.Drawing.Point(391, 186);
            this.txtPrix.Name = "txtPrix";
            this.txtPrix.Size = new System.Drawing.Size(116, 21);
            this.txtPrix.TabIndex = 6;
            this.txtPrix.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrix.Validating += new System.ComponentModel.CancelEventHandler(this.txtPrix_Validating);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(287, 189);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(78, 15);
            this.label11.TabIndex = 278;
            this.label11.Text = "Prix de détail";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(538, 300);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 34);
            this.label3.TabIndex = 281;
            this.label3.Text = "Nbre de\r\nboîte / palette";
            // 
            // txtNbreBoiteParPalette
            // 
            this.txtNbreBoiteParPalette.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNbreBoiteParPalette.Location = new System.Drawing.Point(638, 305);
            this.txtNbreBoiteParPalette.Name = "txtNbreBoiteParPalette";
            this.txtNbreBoiteParPalette.Size = new System.Drawing.Size(60, 21);
            this.txtNbreBoiteParPalette.TabIndex = 16;
            this.txtNbreBoiteParPalette.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNbreBoiteParPalette.Validating += new System.ComponentModel.CancelEventHandler(this.txtNbreBoiteParPalette_Validating);
            // 
            // txtPoid
            // 
            this.txtPoid.Location = new System.Drawing.Point(805, 366);
            this.txtPoid.Name = "txtPoid";
            this.txtPoid.Size = new System.Drawing.Size(60, 21);
            this.txtPoid.TabIndex = 20;
            this.txtPoid.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPoid.Validating += new System.ComponentModel.CancelEventHandler(this.txtPoid_Validating);
            // 
            // cmbPoid
            // 
            this.cmbPoid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPoid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbPoid.FormattingEnabled = true;
            this.cmbPoid.Location = new System.Drawing.Point(871, 366);
            this.cmbPoid.Name = "cmbPoid";
            this.cmbPoid.Size = new System.Drawing.Size(35, 21);
            this.cmbPoid.TabIndex = 21;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new System.Drawing.Point(745, 369);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(32, 15);
            this.label24.TabIndex = 316;
            this.label24.Text = "Poid";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(538, 369);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(62, 15);
            this.label12.TabIndex = 317;
            this.label12.Text = "Épaisseur";
            // 
            // txtEpaisseur
            // 
            this.txtEpaisseur.Location = new System.Drawing.Point(638, 366);
            this.txtEpaisseur.Name = "txtEpaisseur";
            this.txtEpaisseur.Size = new System.Drawing.Size(60, 21);
            this.txtEpaisseur.TabIndex = 19;
            this.txtEpaisseur.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtEpaisseur.Validating += new System.ComponentModel.CancelEventHandler(this.txtEpaisseur_Validating);
            // 
            // lblCUP
            // 
            this.lblCUP.Location = new System.Drawing.Point(26, 359);
            this.lblCUP.Name = "lblCUP";
            this.lblCUP.Size = new System.Drawing.Size(85, 32);
            this.lblCUP.TabIndex = 319;
            this.lblCUP.Text = "CUP /\r\nCode barre";
            // 
            // txtCup
            // 
            this.txtCup.Location = new System.Drawing.Point(121, 363);
            this.txtCup.Name = "txtCup";
            this.txtCup.Size = new System.Drawing.Size(386, 21);
            this.txtCup.TabIndex = 11;
            // 
            // lblCategorieProduitFournisseur
            // 
            this.lblCategorieProduitFournisseur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCategorieProduitFournisseur.Location = new System.Drawing.Point(349, 27);
            this.lblCategorieProduitFournisseur.Name = "lblCategorieProduitFournisseur";
            this.lblCategorieProduitFournisseur.Size = new System.Drawing.Size(530, 34);
            this.lblCategorieProduitFournisseur.TabIndex = 320;
            this.lblCategorieProduitFournisseur.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCategorieProduitFournisseur.Visible = false;
            // 
            // txtMultipleDe
            // 
            this.txtMultipleDe.Enabled = false;
            this.txtMultipleDe.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMultipleDe.Location = new System.Drawing.Point(746, 186);
            this.txtMultipleDe.Name = "txtMultipleDe";
            this.txtMultipleDe.Size = new System.Drawing.Size(74, 21);
            this.txtMultipleDe.TabIndex = 13;
            this.txtMultipleDe.TabStop = false;
            this.txtMultipleDe.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMultipleDe.TextChanged += new System.EventHandler(this.txtMultipleDe_TextChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(538, 80);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(178, 15);
            this.label13.TabIndex = 321;
            this.label13.Text = "Prix unitaire dans la transaction";
            // 
            // txtPrixDetail
            // 
            this.txtPrixDetail.Location = new System.Drawing.Point(745, 78);
            this.txtPrixDetail.Name = "txtPrixDetail";
            this.txtPrixDetail.ReadOnly = true;
            this.txtPrixDetail.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtPrixDetail.Size = new System.Drawing.Size(75, 21);
            this.txtPrixDetail.TabIndex = 322;
            this.txtPrixDetail.TabStop = false;
            // 
            // txtEscompte
            // 
            this.txtEscompte.Location = new System.Drawing.Point(745, 103);
            this.txtEscompte.Name = "txtEscompte";
            this.txtEscompte.ReadOnly = true;
            this.txtEscompte.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtEscompte.Size = new System.Drawing.Size(75, 21);
            this.txtEscompte.TabIndex = 324;
            this.txtEscompte.TabStop = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(538, 105);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(168, 15);
            this.label14.TabIndex = 323;
            this.label14.Text = "Escompte dans la transaction";
            // 
            // cmbImportateurOuAgent
            // 
            this.cmbImportateurOuAgent.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbImportateurOuAgent.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbImportateurOuAgent.FormattingEnabled = true;
            this.cmbImportateurOuAgent.Location = new System.Drawing.Point(745, 527);
            this.cmbImportateurOuAgent.Name = "cmbImportateurOuAgent";
            this.cmbImportateurOuAgent.Size = new System.Drawing.Size(277, 23);
            this.cmbImportateurOuAgent.TabIndex = 27;
            // 
            // label41
            // 
            this.label41.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label41.Location = new System.Drawing.Point(538, 530);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(140, 30);
            this.label41.TabIndex = 333;
            this.label41.Text = "Importateur ou agent";
            // 
            // cmbFabricant
            // 
            this.cmbFabricant.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbFabricant.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbFabricant.FormattingEnabled = true;
            this.cmbFabricant.Location = new System.Drawing.Point(121, 134);
            this.cmbFabricant.Name = "cmbFabricant";
            this.cmbFabricant.Size = new System.Drawing.Size(386, 23);
            this.cmbFabricant.TabIndex = 3;
            this.cmbFabricant.SelectedIndexChanged += new System.EventHandler(this.cmbFabricant_SelectedIndexChanged);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label39.Location = new System.Drawing.Point(25, 137);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(58, 15);
            this.label39.TabIndex = 331;
            this.label39.Text = "Fabricant";
            // 
            // cmbPays
            // 
            this.cmbPays.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbPays.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbPays.FormattingEnabled = true;
            this.cmbPays.Location = new System.Drawing.Point(745, 498);
            this.cmbPays.Name = "cmbPays";
            this.cmbPays.Size = new System.Drawing.Size(277, 23);
            this.cmbPays.TabIndex = 26;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label40.Location = new System.Drawing.Point(538, 501);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(84, 15);
            this.label40.TabIndex = 329;
            this.label40.Text = "Pays d'origine";
            // 
            // cmbTypeVente
            // 
            this.cmbTypeVente.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbTypeVente.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbTypeVente.FormattingEnabled = true;
            this.cmbTypeVente.Location = new System.Drawing.Point(745, 469);
            this.cmbTypeVente.Name = "cmbTypeVente";
            this.cmbTypeVente.Size = new System.Drawing.Size(277, 23);
            this.cmbTypeVente.TabIndex = 25;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label38.Location = new System.Drawing.Point(538, 472);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(82, 15);
            this.label38.TabIndex = 327;
            this.label38.Text = "Type de vente";
            // 
            // cmbEmplacementPlancher
            // 
            this.cmbEmplacementPlancher.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbEmplacementPlancher.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbEmplacementPlancher.FormattingEnabled = true;
            this.cmbEmplacementPlancher.Location = new System.Drawing.Point(745, 440);
            this.cmbEmplacementPlancher.Name = "cmbEmplacementPlancher";
            this.cmbEmplacementPlancher.Size = new System.Drawing.Size(277, 23);
            this.cmbEmplacementPlancher.TabIndex = 24;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label37.Location = new System.Drawing.Point(538, 443);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(168, 15);
            this.label37.TabIndex = 325;
            this.label37.Text = "Emplacement sur le plancher";
            // 
            // dgvMinimum
            // 
            this.dgvMinimum.AllowUserToAddRows = false;
            this.dgvMinimum.AllowUserToDeleteRows = false;
            this.dgvMinimum.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvMinimum.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMinimum.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvMinimum.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvMinimum.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvMinimum.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMinimum.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvMinimum.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMinimum.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColSuccursale,
            this.ColMin,
            this.ColQteARecommande,
            this.ColIdSuccursale});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMinimum.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvMinimum.EnableHeadersVisualStyles = false;
            this.dgvMinimum.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvMinimum.Location = new System.Drawing.Point(121, 441);
            this.dgvMinimum.MultiSelect = false;
            this.dgvMinimum.Name = "dgvMinimum";
            this.dgvMinimum.RowHeadersVisible = false;
            this.dgvMinimum.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvMinimum.Size = new System.Drawing.Size(386, 141);
            this.dgvMinimum.TabIndex = 274;
            this.dgvMinimum.TabStop = false;
            this.dgvMinimum.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMinimum_CellEndEdit);
            // 
            // ColSuccursale
            // 
            this.ColSuccursale.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColSuccursale.HeaderText = RENSATIX.Strings.en_CA.ConsultationEtAjustement.Succursale;
            this.ColSuccursale.Name = "ColSuccursale";
            this.ColSuccursale.ReadOnly = true;
            this.ColSuccursale.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColMin
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColMin.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColMin.HeaderText = "Qté en inv. minimum";
            this.ColMin.Name = "ColMin";
            this.ColMin.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColMin.Width = 80;
            // 
            // ColQteARecommande
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteARecommande.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColQteARecommande.HeaderText = "Qté en inv. maximum";
            this.ColQteARecommande.Name = "ColQteARecommande";
            this.ColQteARecommande.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColIdSuccursale
            // 
            this.ColIdSuccursale.HeaderText = "IdSuccursale";
            this.ColIdSuccursale.Name = "ColIdSuccursale";
            this.ColIdSuccursale.ReadOnly = true;
            this.ColIdSuccursale.Visible = false;
            // 
            // txtPDSF
            // 
            this.txtPDSF.Location = new System.Drawing.Point(121, 161);
            this.txtPDSF.Name = "txtPDSF";
            this.txtPDSF.Size = new System.Drawing.Size(144, 21);
            this.txtPDSF.TabIndex = 4;
            this.txtPDSF.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPDSF.Validating += new System.ComponentModel.CancelEventHandler(this.txtPDSF_Validating);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(25, 164);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(39, 15);
            this.label15.TabIndex = 336;
            this.label15.Text = "PDSF";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(538, 398);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(65, 15);
            this.label16.TabIndex = 337;
            this.label16.Text = "Couvrance";
            // 
            // txtCouvrance
            // 
            this.txtCouvrance.Location = new System.Drawing.Point(638, 395);
            this.txtCouvrance.Name = "txtCouvrance";
            this.txtCouvrance.Size = new System.Drawing.Size(60, 21);
            this.txtCouvrance.TabIndex = 22;
            this.txtCouvrance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCouvrance.Validating += new System.ComponentModel.CancelEventHandler(this.txtCouvrance_Validating);
            // 
            // label55
            // 
            this.label55.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label55.Location = new System.Drawing.Point(745, 389);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(56, 32);
            this.label55.TabIndex = 339;
            this.label55.Text = "Facteur procédé";
            // 
            // txtFacteurMultipleProcede
            // 
            this.txtFacteurMultipleProcede.Location = new System.Drawing.Point(805, 395);
            this.txtFacteurMultipleProcede.Name = "txtFacteurMultipleProcede";
            this.txtFacteurMultipleProcede.Size = new System.Drawing.Size(60, 21);
            this.txtFacteurMultipleProcede.TabIndex = 23;
            this.txtFacteurMultipleProcede.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFacteurMultipleProcede.Validating += new System.ComponentModel.CancelEventHandler(this.txtFacteurMultipleProcede_Validating);
            // 
            // btnHelpFacteurMultipleProcedes
            // 
            this.btnHelpFacteurMultipleProcedes.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelpFacteurMultipleProcedes.FlatAppearance.BorderSize = 0;
            this.btnHelpFacteurMultipleProcedes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelpFacteurMultipleProcedes.Image = ((System.Drawing.Image)(resources.GetObject("btnHelpFacteurMultipleProcedes.Image")));
            this.btnHelpFacteurMultipleProcedes.Location = new System.Drawing.Point(871, 396);
            this.btnHelpFacteurMultipleProcedes.Name = "btnHelpFacteurMultipleProcedes";
            this.btnHelpFacteurMultipleProcedes.Size = new System.Drawing.Size(19, 19);
            this.btnHelpFacteurMultipleProcedes.TabIndex = 341;
            this.btnHelpFacteurMultipleProcedes.TabStop = false;
            this.btnHelpFacteurMultipleProcedes.UseVisualStyleBackColor = true;
            this.btnHelpFacteurMultipleProcedes.Click += new System.EventHandler(this.btnHelpFacteurMultipleProcedes_Click);
            // 
            // frmNouvelItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1034, 594);
            this.Controls.Add(this.btnHelpFacteurMultipleProcedes);
            this.Controls.Add(this.txtFacteurMultipleProcede);
            this.Controls.Add(this.label55);
            this.Controls.Add(this.txtCouvrance);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.txtPDSF);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.cmbImportateurOuAgent);
            this.Controls.Add(this.label41);
            this.Controls.Add(this.cmbFabricant);
            this.Controls.Add(this.label39);
            this.Controls.Add(this.cmbPays);
            this.Controls.Add(this.label40);
            this.Controls.Add(this.cmbTypeVente);
            this.Controls.Add(this.label38);
            this.Controls.Add(this.cmbEmplacementPlancher);
            this.Controls.Add(this.label37);
            this.Controls.Add(this.txtEscompte);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.txtPrixDetail);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txtMultipleDe);
            this.Controls.Add(this.lblCategorieProduitFournisseur);
            this.Controls.Add(this.lblCUP);
            this.Controls.Add(this.txtCup);
            this.Controls.Add(this.txtEpaisseur);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.txtPoid);
            this.Controls.Add(this.cmbPoid);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtNbreBoiteParPalette);
            this.Controls.Add(this.cmboxQteContenant);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.lblQteBoite);
            this.Controls.Add(this.txtPrix);
            this.Controls.Add(this.txtQteBoite);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.chkMultipleDe);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.chkProduitSansReserve);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.txtDescriptionAnglaise);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.chkBoiteComplete);
            this.Controls.Add(this.txtPiedCarreTotal);
            this.Controls.Add(this.lblPiedCarreTotal);
            this.Controls.Add(this.btnInventaire);
            this.Controls.Add(this.txtCout);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtNoProduit);
            this.Controls.Add(this.txtLargeur);
            this.Controls.Add(this.lblLargeur);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtLongueur);
            this.Controls.Add(this.txtCouleur);
            this.Controls.Add(this.txtStyle);
            this.Controls.Add(this.txtMarquePrive);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.cboUM);
            this.Controls.Add(this.cboCategorie);
            this.Controls.Add(this.lblLongueur);
            this.Controls.Add(this.lblCouleur);
            this.Controls.Add(this.lblStyle);
            this.Controls.Add(this.lblMarquePrive);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblCategorie);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.dgvMinimum);
            this.Controls.Add(this.lblUM);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "frmNouvelItem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Nouveau produit";
            this.Shown += new System.EventHandler(this.frmNouvelItem_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMinimum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.Label lblCategorie;
        private System.Windows.Forms.Label lblUM;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblMarquePrive;
        private System.Windows.Forms.Label lblStyle;
        private System.Windows.Forms.Label lblQteBoite;
        private System.Windows.Forms.Label lblCouleur;
        private System.Windows.Forms.Label lblLargeur;
        private System.Windows.Forms.Label lblLongueur;
        private System.Windows.Forms.ComboBox cboCategorie;
        private System.Windows.Forms.ComboBox cboUM;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.TextBox txtMarquePrive;
        private System.Windows.Forms.TextBox txtStyle;
        private System.Windows.Forms.TextBox txtQteBoite;
        private System.Windows.Forms.TextBox txtCouleur;
        private System.Windows.Forms.TextBox txtLongueur;
        private System.Windows.Forms.TextBox txtLargeur;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtNoProduit;
        private System.Windows.Forms.ComboBox cmboxQteContenant;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtCout;
        private System.Windows.Forms.Button btnInventaire;
        private System.Windows.Forms.TextBox txtPiedCarreTotal;
        private System.Windows.Forms.Label lblPiedCarreTotal;
        private Qios.DevSuite.Components.QToolItem qitmListePrix;
        private System.Windows.Forms.CheckBox chkBoiteComplete;
        private System.Windows.Forms.TextBox txtDescriptionAnglaise;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chkProduitSansReserve;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvMinimum;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSuccursale;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMin;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteARecommande;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIdSuccursale;
        private System.Windows.Forms.CheckBox chkMultipleDe;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtPrix;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtNbreBoiteParPalette;
        private System.Windows.Forms.TextBox txtPoid;
        private System.Windows.Forms.ComboBox cmbPoid;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtEpaisseur;
        private System.Windows.Forms.Label lblCUP;
        private System.Windows.Forms.TextBox txtCup;
        private System.Windows.Forms.Label lblCategorieProduitFournisseur;
        private System.Windows.Forms.TextBox txtMultipleDe;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtPrixDetail;
        private System.Windows.Forms.TextBox txtEscompte;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cmbImportateurOuAgent;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.ComboBox cmbFabricant;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.ComboBox cmbPays;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.ComboBox cmbTypeVente;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.ComboBox cmbEmplacementPlancher;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtPDSF;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtCouvrance;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.TextBox txtFacteurMultipleProcede;
        private System.Windows.Forms.Button btnHelpFacteurMultipleProcedes;
    }
}
