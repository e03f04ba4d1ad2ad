namespace RENSATIX
{
    partial class frmRechercheInv2
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheInv2));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBarHost1 = new Qios.DevSuite.Components.QToolBarHost();
            this.chkProduitPromotion = new System.Windows.Forms.CheckBox();
            this.btnRafraichir = new System.Windows.Forms.Button();
            this.lblSuccursale = new System.Windows.Forms.Label();
            this.cmbSuccursale = new System.Windows.Forms.ComboBox();
            this.chkAfficherProduitInactif = new System.Windows.Forms.CheckBox();
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmRechercher = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmVider = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.chkQuantites = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.Panel();
            this.cmbLocalisation = new System.Windows.Forms.ComboBox();
            this.lblLocalisation = new System.Windows.Forms.Label();
            this.cmbCategorie = new System.Windows.Forms.ComboBox();
            this.lblFournisseur = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblCategorie = new System.Windows.Forms.Label();
            this.txtFournisseur = new System.Windows.Forms.TextBox();
            this.lblLotTeinture = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.txtLongueur = new System.Windows.Forms.TextBox();
            this.txtLotDeTeinture = new System.Windows.Forms.TextBox();
            this.lblLargeur = new System.Windows.Forms.Label();
            this.txtLargeur = new System.Windows.Forms.TextBox();
            this.lblCodeProduit = new System.Windows.Forms.Label();
            this.txtNoProduit = new System.Windows.Forms.TextBox();
            this.txtNumeroStock = new System.Windows.Forms.TextBox();
            this.lblCUP = new System.Windows.Forms.Label();
            this.txtCUP = new System.Windows.Forms.TextBox();
            this.lblStyle = new System.Windows.Forms.Label();
            this.txtStyle = new System.Windows.Forms.TextBox();
            this.txtCouleur = new System.Windows.Forms.TextBox();
            this.lblCouleur = new System.Windows.Forms.Label();
            this.lblNumeroStock = new System.Windows.Forms.Label();
            this.lblLongueur = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lstViewStock = new System.Windows.Forms.ListView();
            this.ColStock = new System.Windows.Forms.ColumnHeader();
            this.ColLotTeinture = new System.Windows.Forms.ColumnHeader();
            this.ColLocalisation = new System.Windows.Forms.ColumnHeader();
            this.ColEnMainStock = new System.Windows.Forms.ColumnHeader();
            this.ColReserveStock = new System.Windows.Forms.ColumnHeader();
            this.ColEnComm = new System.Windows.Forms.ColumnHeader();
            this.ColDisponibleStock = new System.Windows.Forms.ColumnHeader();
            this.ColQteNonExp = new System.Windows.Forms.ColumnHeader();
            this.ColPrix = new System.Windows.Forms.ColumnHeader();
            this.ColPrixPromo = new System.Windows.Forms.ColumnHeader();
            this.ColFournisseur = new System.Windows.Forms.ColumnHeader();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lstViewProduit = new RENSATIX.CustomCtrl.CustomLstView();
            this.ColEnLigne = new System.Windows.Forms.ColumnHeader();
            this.ColProduit = new System.Windows.Forms.ColumnHeader();
            this.ColDescription = new System.Windows.Forms.ColumnHeader();
            this.ColEnMain = new System.Windows.Forms.ColumnHeader();
            this.ColReserve = new System.Windows.Forms.ColumnHeader();
            this.ColEnCommande = new System.Windows.Forms.ColumnHeader();
            this.ColDisponible = new System.Windows.Forms.ColumnHeader();
            this.ColCategorie = new System.Windows.Forms.ColumnHeader();
            this.ColUm = new System.Windows.Forms.ColumnHeader();
            this.ColStyle = new System.Windows.Forms.ColumnHeader();
            this.ColCouleur = new System.Windows.Forms.ColumnHeader();
            this.ColDimension = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qToolBarHost1)).BeginInit();
            this.qToolBarHost1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1212, 28);
            this.qRibbonCaption1.TabIndex = 134;
            this.qRibbonCaption1.Text = "Recherche dans l\'inventaire";
            // 
            // qToolBarHost1
            // 
            this.qToolBarHost1.Controls.Add(this.chkProduitPromotion);
            this.qToolBarHost1.Controls.Add(this.btnRafraichir);
            this.qToolBarHost1.Controls.Add(this.lblSuccursale);
            this.qToolBarHost1.Controls.Add(this.cmbSuccursale);
            this.qToolBarHost1.Controls.Add(this.chkAfficherProduitInactif);
            this.qToolBarHost1.Controls.Add(this.qToolBar2);
            this.qToolBarHost1.Controls.Add(this.qToolBar1);
            this.qToolBarHost1.Controls.Add(this.chkQuantites);
            this.qToolBarHost1.Dock = System.Windows.Forms.DockStyle.Top;
            this.qToolBarHost1.Location = new System.Drawing.Point(0, 28);
            this.qToolBarHost1.Name = "qToolBarHost1";
            this.qToolBarHost1.PersistGuid = new System.Guid("73d53519-2296-414b-a85b-ae3aab67c017");
            this.qToolBarHost1.Size = new System.Drawing.Size(1212, 34);
            this.qToolBarHost1.TabIndex = 135;
            this.qToolBarHost1.Text = "qToolBarHost1";
            // 
            // chkProduitPromotion
            // 
            this.chkProduitPromotion.AutoSize = true;
            this.chkProduitPromotion.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.chkProduitPromotion.Location = new System.Drawing.Point(971, 0);
            this.chkProduitPromotion.Name = "chkProduitPromotion";
            this.chkProduitPromotion.Size = new System.Drawing.Size(208, 19);
            this.chkProduitPromotion.TabIndex = 155;
            this.chkProduitPromotion.TabStop = false;
            this.chkProduitPromotion.Text = "Afficher les produits en promotion";
            this.chkProduitPromotion.UseVisualStyleBackColor = true;
            this.chkProduitPromotion.CheckedChanged += new System.EventHandler(this.chkProduitPromotion_CheckedChanged);
            // 
            // btnRafraichir
            // 
            this.btnRafraichir.BackColor = System.Drawing.Color.Transparent;
            this.btnRafraichir.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRafraichir.FlatAppearance.BorderSize = 0;
            this.btnRafraichir.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ControlDark;
            this.btnRafraichir.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnRafraichir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRafraichir.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnRafraichir.Image = ((System.Drawing.Image)(resources.GetObject("btnRafraichir.Image")));
            this.btnRafraichir.Location = new System.Drawing.Point(1109, 0);
            this.btnRafraichir.Name = "btnRafraichir";
            this.btnRafraichir.Size = new System.Drawing.Size(100, 37);
            this.btnRafraichir.TabIndex = 154;
            this.btnRafraichir.TabStop = false;
            this.btnRafraichir.Text = "Rafraîchir";
            this.btnRafraichir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRafraichir.UseVisualStyleBackColor = false;
            this.btnRafraichir.Visible = false;
            this.btnRafraichir.Click += new System.EventHandler(this.btnRafraichir_Click);
            // 
            // lblSuccursale
            // 
            this.lblSuccursale.AutoSize = true;
            this.lblSuccursale.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSuccursale.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblSuccursale.Location = new System.Drawing.Point(425, 14);
            this.lblSuccursale.Name = "lblSuccursale";
            this.lblSuccursale.Size = new System.Drawing.Size(68, 15);
            this.lblSuccursale.TabIndex = 153;
            this.lblSuccursale.Text = "Succursale";
            // 
            // cmbSuccursale
            // 
            this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursale.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSuccursale.FormattingEnabled = true;
            this.cmbSuccursale.Location = new System.Drawing.Point(499, 10);
            this.cmbSuccursale.Name = "cmbSuccursale";
            this.cmbSuccursale.Size = new System.Drawing.Size(189, 23);
            this.cmbSuccursale.TabIndex = 152;
            this.cmbSuccursale.TabStop = false;
            this.cmbSuccursale.SelectedIndexChanged += new System.EventHandler(this.cmbSuccursale_SelectedIndexChanged);
            // 
            // chkAfficherProduitInactif
            // 
            this.chkAfficherProduitInactif.AutoSize = true;
            this.chkAfficherProduitInactif.Checked = true;
            this.chkAfficherProduitInactif.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAfficherProduitInactif.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAfficherProduitInactif.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.chkAfficherProduitInactif.Location = new System.Drawing.Point(743, 18);
            this.chkAfficherProduitInactif.Name = "chkAfficherProduitInactif";
            this.chkAfficherProduitInactif.Size = new System.Drawing.Size(172, 19);
            this.chkAfficherProduitInactif.TabIndex = 151;
            this.chkAfficherProduitInactif.TabStop = false;
            this.chkAfficherProduitInactif.Text = global::RENSATIX.Strings.en_CA.RechercheInventaire.IgnorerProdInactif;
            this.chkAfficherProduitInactif.UseVisualStyleBackColor = true;
            // 
            // qToolBar2
            // 
            this.qToolBar2.Location = new System.Drawing.Point(254, 2);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("26a12f34-26f2-477a-a8aa-ed5cff044705");
            this.qToolBar2.RequestedPosition = 254;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(112, 30);
            this.qToolBar2.TabIndex = 10;
            this.qToolBar2.Text = "qToolBar2";
            this.qToolBar2.ToolBarIndex = 1;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmRechercher});
            // 
            // qitmRechercher
            // 
            this.qitmRechercher.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmRechercher.Icon")));
            this.qitmRechercher.Title = "Rechercher";
            this.qitmRechercher.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmRechercher_MenuItemActivated);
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
            this.qToolBar1.Size = new System.Drawing.Size(250, 30);
            this.qToolBar1.TabIndex = 9;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmVider,
            this.qitmImprimer});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmVider
            // 
            this.qitmVider.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmVider.Icon")));
            this.qitmVider.Title = "Vider l\'écran";
            this.qitmVider.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmVider_MenuItemActivated);
            // 
            // qitmImprimer
            // 
            this.qitmImprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImprimer.Icon")));
            this.qitmImprimer.Title = "Imprimer";
            this.qitmImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImprimer_MenuItemActivated);
            // 
            // chkQuantites
            // 
            this.chkQuantites.AutoSize = true;
            this.chkQuantites.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkQuantites.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.chkQuantites.Location = new System.Drawing.Point(743, 0);
            this.chkQuantites.Name = "chkQuantites";
            this.chkQuantites.Size = new System.Drawing.Size(219, 19);
            this.chkQuantites.TabIndex = 150;
            this.chkQuantites.TabStop = false;
            this.chkQuantites.Text = global::RENSATIX.Strings.en_CA.RechercheInventaire.AvecQteDispo;
            this.chkQuantites.UseVisualStyleBackColor = true;
            this.chkQuantites.CheckedChanged += new System.EventHandler(this.chkQuantites_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbLocalisation);
            this.groupBox1.Controls.Add(this.lblLocalisation);
            this.groupBox1.Controls.Add(this.cmbCategorie);
            this.groupBox1.Controls.Add(this.lblFournisseur);
            this.groupBox1.Controls.Add(this.pictureBox2);
            this.groupBox1.Controls.Add(this.lblCategorie);
            this.groupBox1.Controls.Add(this.txtFournisseur);
            this.groupBox1.Controls.Add(this.lblLotTeinture);
            this.groupBox1.Controls.Add(this.txtDescription);
            this.groupBox1.Controls.Add(this.txtLongueur);
            this.groupBox1.Controls.Add(this.txtLotDeTeinture);
            this.groupBox1.Controls.Add(this.lblLargeur);
            this.groupBox1.Controls.Add(this.txtLargeur);
            this.groupBox1.Controls.Add(this.lblCodeProduit);
            this.groupBox1.Controls.Add(this.txtNoProduit);
            this.groupBox1.Controls.Add(this.txtNumeroStock);
            this.groupBox1.Controls.Add(this.lblCUP);
            this.groupBox1.Controls.Add(this.txtCUP);
            this.groupBox1.Controls.Add(this.lblStyle);
            this.groupBox1.Controls.Add(this.txtStyle);
            this.groupBox1.Controls.Add(this.txtCouleur);
            this.groupBox1.Controls.Add(this.lblCouleur);
            this.groupBox1.Controls.Add(this.lblNumeroStock);
            this.groupBox1.Controls.Add(this.lblLongueur);
            this.groupBox1.Controls.Add(this.lblDescription);
            this.groupBox1.Location = new System.Drawing.Point(12, 68);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1188, 100);
            this.groupBox1.TabIndex = 148;
            // 
            // cmbLocalisation
            // 
            this.cmbLocalisation.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbLocalisation.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbLocalisation.FormattingEnabled = true;
            this.cmbLocalisation.Location = new System.Drawing.Point(794, 66);
            this.cmbLocalisation.Name = "cmbLocalisation";
            this.cmbLocalisation.Size = new System.Drawing.Size(193, 23);
            this.cmbLocalisation.TabIndex = 6;
            this.cmbLocalisation.SelectedIndexChanged += new System.EventHandler(this.cmbLocalisation_SelectedIndexChanged);
            // 
            // lblLocalisation
            // 
            this.lblLocalisation.AutoSize = true;
            this.lblLocalisation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLocalisation.Location = new System.Drawing.Point(728, 70);
            this.lblLocalisation.Name = "lblLocalisation";
            this.lblLocalisation.Size = new System.Drawing.Size(63, 13);
            this.lblLocalisation.TabIndex = 118;
            this.lblLocalisation.Text = "Localisation";
            // 
            // cmbCategorie
            // 
            this.cmbCategorie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategorie.FormattingEnabled = true;
            this.cmbCategorie.Location = new System.Drawing.Point(416, 66);
            this.cmbCategorie.Name = "cmbCategorie";
            this.cmbCategorie.Size = new System.Drawing.Size(298, 23);
            this.cmbCategorie.TabIndex = 5;
            this.cmbCategorie.SelectedIndexChanged += new System.EventHandler(this.cmbCategorie_SelectedIndexChanged);
            // 
            // lblFournisseur
            // 
            this.lblFournisseur.AutoSize = true;
            this.lblFournisseur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFournisseur.Location = new System.Drawing.Point(307, 19);
            this.lblFournisseur.Name = "lblFournisseur";
            this.lblFournisseur.Size = new System.Drawing.Size(72, 15);
            this.lblFournisseur.TabIndex = 115;
            this.lblFournisseur.Text = "Fournisseur";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(687, 18);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(30, 20);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 117;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // lblCategorie
            // 
            this.lblCategorie.AutoSize = true;
            this.lblCategorie.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCategorie.Location = new System.Drawing.Point(307, 67);
            this.lblCategorie.Name = "lblCategorie";
            this.lblCategorie.Size = new System.Drawing.Size(60, 15);
            this.lblCategorie.TabIndex = 114;
            this.lblCategorie.Text = "Catégorie";
            // 
            // txtFournisseur
            // 
            this.txtFournisseur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFournisseur.Location = new System.Drawing.Point(416, 18);
            this.txtFournisseur.Name = "txtFournisseur";
            this.txtFournisseur.Size = new System.Drawing.Size(271, 21);
            this.txtFournisseur.TabIndex = 3;
            this.txtFournisseur.Validating += new System.ComponentModel.CancelEventHandler(this.txtFournisseur_Validating);
            // 
            // lblLotTeinture
            // 
            this.lblLotTeinture.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLotTeinture.Location = new System.Drawing.Point(995, 64);
            this.lblLotTeinture.Name = "lblLotTeinture";
            this.lblLotTeinture.Size = new System.Drawing.Size(62, 33);
            this.lblLotTeinture.TabIndex = 39;
            this.lblLotTeinture.Text = "Lot de teinture";
            // 
            // txtDescription
            // 
            this.txtDescription.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDescription.Location = new System.Drawing.Point(103, 16);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(193, 21);
            this.txtDescription.TabIndex = 0;
            this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
            // 
            // txtLongueur
            // 
            this.txtLongueur.Location = new System.Drawing.Point(1063, 18);
            this.txtLongueur.Name = "txtLongueur";
            this.txtLongueur.Size = new System.Drawing.Size(119, 21);
            this.txtLongueur.TabIndex = 10;
            this.txtLongueur.TextChanged += new System.EventHandler(this.txtLongueur_TextChanged);
            // 
            // txtLotDeTeinture
            // 
            this.txtLotDeTeinture.BackColor = System.Drawing.SystemColors.Window;
            this.txtLotDeTeinture.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLotDeTeinture.Location = new System.Drawing.Point(1063, 66);
            this.txtLotDeTeinture.Name = "txtLotDeTeinture";
            this.txtLotDeTeinture.Size = new System.Drawing.Size(119, 21);
            this.txtLotDeTeinture.TabIndex = 12;
            this.txtLotDeTeinture.TextChanged += new System.EventHandler(this.txtLotDeTeinture_TextChanged);
            // 
            // lblLargeur
            // 
            this.lblLargeur.AutoSize = true;
            this.lblLargeur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLargeur.Location = new System.Drawing.Point(995, 44);
            this.lblLargeur.Name = "lblLargeur";
            this.lblLargeur.Size = new System.Drawing.Size(50, 15);
            this.lblLargeur.TabIndex = 33;
            this.lblLargeur.Text = "Largeur";
            // 
            // txtLargeur
            // 
            this.txtLargeur.Location = new System.Drawing.Point(1063, 42);
            this.txtLargeur.Name = "txtLargeur";
            this.txtLargeur.Size = new System.Drawing.Size(119, 21);
            this.txtLargeur.TabIndex = 11;
            this.txtLargeur.TextChanged += new System.EventHandler(this.txtLargeur_TextChanged);
            // 
            // lblCodeProduit
            // 
            this.lblCodeProduit.AutoSize = true;
            this.lblCodeProduit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodeProduit.Location = new System.Drawing.Point(6, 44);
            this.lblCodeProduit.Name = "lblCodeProduit";
            this.lblCodeProduit.Size = new System.Drawing.Size(94, 15);
            this.lblCodeProduit.TabIndex = 3;
            this.lblCodeProduit.Text = "Code de produit";
            // 
            // txtNoProduit
            // 
            this.txtNoProduit.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNoProduit.Location = new System.Drawing.Point(103, 42);
            this.txtNoProduit.Name = "txtNoProduit";
            this.txtNoProduit.Size = new System.Drawing.Size(193, 21);
            this.txtNoProduit.TabIndex = 1;
            this.txtNoProduit.TextChanged += new System.EventHandler(this.txtNoProduit_TextChanged);
            // 
            // txtNumeroStock
            // 
            this.txtNumeroStock.Location = new System.Drawing.Point(103, 66);
            this.txtNumeroStock.Name = "txtNumeroStock";
            this.txtNumeroStock.Size = new System.Drawing.Size(193, 21);
            this.txtNumeroStock.TabIndex = 2;
            this.txtNumeroStock.TextChanged += new System.EventHandler(this.txtNumeroStock_TextChanged);
            // 
            // lblCUP
            // 
            this.lblCUP.AutoSize = true;
            this.lblCUP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCUP.Location = new System.Drawing.Point(307, 44);
            this.lblCUP.Name = "lblCUP";
            this.lblCUP.Size = new System.Drawing.Size(32, 15);
            this.lblCUP.TabIndex = 17;
            this.lblCUP.Text = "CUP";
            // 
            // txtCUP
            // 
            this.txtCUP.Location = new System.Drawing.Point(416, 42);
            this.txtCUP.Name = "txtCUP";
            this.txtCUP.Size = new System.Drawing.Size(298, 21);
            this.txtCUP.TabIndex = 4;
            this.txtCUP.TextChanged += new System.EventHandler(this.txtCUP_TextChanged);
            // 
            // lblStyle
            // 
            this.lblStyle.AutoSize = true;
            this.lblStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStyle.Location = new System.Drawing.Point(728, 19);
            this.lblStyle.Name = "lblStyle";
            this.lblStyle.Size = new System.Drawing.Size(33, 15);
            this.lblStyle.TabIndex = 23;
            this.lblStyle.Text = "Style";
            // 
            // txtStyle
            // 
            this.txtStyle.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtStyle.Location = new System.Drawing.Point(794, 18);
            this.txtStyle.Name = "txtStyle";
            this.txtStyle.Size = new System.Drawing.Size(193, 21);
            this.txtStyle.TabIndex = 7;
            this.txtStyle.TextChanged += new System.EventHandler(this.txtStyle_TextChanged);
            // 
            // txtCouleur
            // 
            this.txtCouleur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCouleur.Location = new System.Drawing.Point(794, 42);
            this.txtCouleur.Name = "txtCouleur";
            this.txtCouleur.Size = new System.Drawing.Size(193, 21);
            this.txtCouleur.TabIndex = 8;
            this.txtCouleur.TextChanged += new System.EventHandler(this.txtCouleur_TextChanged);
            // 
            // lblCouleur
            // 
            this.lblCouleur.AutoSize = true;
            this.lblCouleur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCouleur.Location = new System.Drawing.Point(728, 44);
            this.lblCouleur.Name = "lblCouleur";
            this.lblCouleur.Size = new System.Drawing.Size(50, 15);
            this.lblCouleur.TabIndex = 25;
            this.lblCouleur.Text = "Couleur";
            // 
            // lblNumeroStock
            // 
            this.lblNumeroStock.AutoSize = true;
            this.lblNumeroStock.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumeroStock.Location = new System.Drawing.Point(6, 67);
            this.lblNumeroStock.Name = "lblNumeroStock";
            this.lblNumeroStock.Size = new System.Drawing.Size(100, 15);
            this.lblNumeroStock.TabIndex = 15;
            this.lblNumeroStock.Text = "Numéro de stock";
            // 
            // lblLongueur
            // 
            this.lblLongueur.AutoSize = true;
            this.lblLongueur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLongueur.Location = new System.Drawing.Point(994, 19);
            this.lblLongueur.Name = "lblLongueur";
            this.lblLongueur.Size = new System.Drawing.Size(60, 15);
            this.lblLongueur.TabIndex = 32;
            this.lblLongueur.Text = "Longueur";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(8, 19);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(59, 15);
            this.lblDescription.TabIndex = 34;
            this.lblDescription.Text = "Mots clés";
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lstViewStock
            // 
            this.lstViewStock.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstViewStock.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColStock,
            this.ColLotTeinture,
            this.ColLocalisation,
            this.ColEnMainStock,
            this.ColReserveStock,
            this.ColEnComm,
            this.ColDisponibleStock,
            this.ColQteNonExp,
            this.ColPrix,
            this.ColPrixPromo,
            this.ColFournisseur});
            this.lstViewStock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstViewStock.FullRowSelect = true;
            this.lstViewStock.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstViewStock.HideSelection = false;
            this.lstViewStock.Location = new System.Drawing.Point(0, 0);
            this.lstViewStock.MultiSelect = false;
            this.lstViewStock.Name = "lstViewStock";
            this.lstViewStock.OwnerDraw = true;
            this.lstViewStock.ShowItemToolTips = true;
            this.lstViewStock.Size = new System.Drawing.Size(1188, 292);
            this.lstViewStock.TabIndex = 153;
            this.lstViewStock.TabStop = false;
            this.lstViewStock.UseCompatibleStateImageBehavior = false;
            this.lstViewStock.View = System.Windows.Forms.View.Details;
            this.lstViewStock.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstViewStock_KeyDown);
            this.lstViewStock.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstViewStock_MouseDoubleClick);
            // 
            // ColStock
            // 
            this.ColStock.Text = "Stock";
            this.ColStock.Width = 110;
            // 
            // ColLotTeinture
            // 
            this.ColLotTeinture.Text = "Lot de teinture";
            this.ColLotTeinture.Width = 110;
            // 
            // ColLocalisation
            // 
            this.ColLocalisation.Text = "Localisation";
            this.ColLocalisation.Width = 140;
            // 
            // ColEnMainStock
            // 
            this.ColEnMainStock.Text = "En main";
            this.ColEnMainStock.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColEnMainStock.Width = 80;
            // 
            // ColReserveStock
            // 
            this.ColReserveStock.Text = "Réservé";
            this.ColReserveStock.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColReserveStock.Width = 80;
            // 
            // ColEnComm
            // 
            this.ColEnComm.Text = "Commandé";
            this.ColEnComm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColEnComm.Width = 80;
            // 
            // ColDisponibleStock
            // 
            this.ColDisponibleStock.Text = "Disponible";
            this.ColDisponibleStock.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColDisponibleStock.Width = 80;
            // 
            // ColQteNonExp
            // 
            this.ColQteNonExp.Text = "Qté non expédiée";
            this.ColQteNonExp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColQteNonExp.Width = 120;
            // 
            // ColPrix
            // 
            this.ColPrix.Text = "Prix";
            this.ColPrix.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColPrix.Width = 85;
            // 
            // ColPrixPromo
            // 
            this.ColPrixPromo.Text = "Prix promo";
            this.ColPrixPromo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColPrixPromo.Width = 85;
            // 
            // ColFournisseur
            // 
            this.ColFournisseur.Text = "Fournisseur";
            this.ColFournisseur.Width = 400;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.splitContainer1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.splitContainer1.Location = new System.Drawing.Point(12, 174);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.splitContainer1.Panel1.Controls.Add(this.lstViewProduit);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.splitContainer1.Panel2.Controls.Add(this.lstViewStock);
            this.splitContainer1.Size = new System.Drawing.Size(1188, 587);
            this.splitContainer1.SplitterDistance = 291;
            this.splitContainer1.TabIndex = 154;
            this.splitContainer1.TabStop = false;
            // 
            // lstViewProduit
            // 
            this.lstViewProduit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstViewProduit.CheckBoxes = true;
            this.lstViewProduit.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColEnLigne,
            this.ColProduit,
            this.ColDescription,
            this.ColEnMain,
            this.ColReserve,
            this.ColEnCommande,
            this.ColDisponible,
            this.ColCategorie,
            this.ColUm,
            this.ColStyle,
            this.ColCouleur,
            this.ColDimension});
            this.lstViewProduit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstViewProduit.FullRowSelect = true;
            this.lstViewProduit.HideSelection = false;
            this.lstViewProduit.Location = new System.Drawing.Point(0, 0);
            this.lstViewProduit.MultiSelect = false;
            this.lstViewProduit.Name = "lstViewProduit";
            this.lstViewProduit.OwnerDraw = true;
            this.lstViewProduit.ShowItemToolTips = true;
            this.lstViewProduit.Size = new System.Drawing.Size(1188, 291);
            this.lstViewProduit.TabIndex = 152;
            this.lstViewProduit.TabStop = false;
            this.lstViewProduit.UseCompatibleStateImageBehavior = false;
            this.lstViewProduit.View = System.Windows.Forms.View.Details;
            this.lstViewProduit.VirtualMode = true;
            this.lstViewProduit.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstViewProduit_ColumnClick);
            this.lstViewProduit.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.lstViewProduit_RetrieveVirtualItem);
            this.lstViewProduit.SelectedIndexChanged += new System.EventHandler(this.lstViewProduit_SelectedIndexChanged);
            this.lstViewProduit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstViewProduit_KeyDown);
            this.lstViewProduit.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstViewProduit_MouseDoubleClick);
            // 
            // ColEnLigne
            // 
            this.ColEnLigne.Text = "En ligne";
            this.ColEnLigne.Width = 55;
            // 
            // ColProduit
            // 
            this.ColProduit.Text = "Produit";
            this.ColProduit.Width = 120;
            // 
            // ColDescription
            // 
            this.ColDescription.Text = "Description / Marque privée";
            this.ColDescription.Width = 230;
            // 
            // ColEnMain
            // 
            this.ColEnMain.Text = "En main";
            this.ColEnMain.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColEnMain.Width = 80;
            // 
            // ColReserve
            // 
            this.ColReserve.Text = "Réservé";
            this.ColReserve.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColReserve.Width = 80;
            // 
            // ColEnCommande
            // 
            this.ColEnCommande.Text = "Commandé";
            this.ColEnCommande.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColEnCommande.Width = 80;
            // 
            // ColDisponible
            // 
            this.ColDisponible.Text = "Disponible";
            this.ColDisponible.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColDisponible.Width = 80;
            // 
            // ColCategorie
            // 
            this.ColCategorie.Text = "Catégorie";
            this.ColCategorie.Width = 120;
            // 
            // ColUm
            // 
            this.ColUm.Text = "UM";
            this.ColUm.Width = 80;
            // 
            // ColStyle
            // 
            this.ColStyle.Text = "Style";
            this.ColStyle.Width = 80;
            // 
            // ColCouleur
            // 
            this.ColCouleur.Text = "Couleur";
            this.ColCouleur.Width = 80;
            // 
            // ColDimension
            // 
            this.ColDimension.Text = "Dimension";
            this.ColDimension.Width = 80;
            // 
            // frmRechercheInv2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1212, 773);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.qToolBarHost1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.splitContainer1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRechercheInv2";
            this.Text = "Recherche dans l\'inventaire";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.frmRechercheInv2_Shown);
            this.SizeChanged += new System.EventHandler(this.frmRechercheInv2_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qToolBarHost1)).EndInit();
            this.qToolBarHost1.ResumeLayout(false);
            this.qToolBarHost1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBarHost qToolBarHost1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmVider;
        private System.Windows.Forms.ComboBox cmbSuccursale;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmRechercher;
        private System.Windows.Forms.CheckBox chkQuantites;
        private System.Windows.Forms.Label lblSuccursale;
        private System.Windows.Forms.CheckBox chkAfficherProduitInactif;
        private System.Windows.Forms.Panel groupBox1;
        private System.Windows.Forms.ComboBox cmbLocalisation;
        private System.Windows.Forms.Label lblLocalisation;
        private System.Windows.Forms.ComboBox cmbCategorie;
        private System.Windows.Forms.Label lblFournisseur;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lblCategorie;
        private System.Windows.Forms.TextBox txtFournisseur;
        private System.Windows.Forms.Label lblLotTeinture;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.TextBox txtLongueur;
        private System.Windows.Forms.TextBox txtLotDeTeinture;
        private System.Windows.Forms.Label lblLargeur;
        private System.Windows.Forms.TextBox txtLargeur;
        private System.Windows.Forms.Label lblCodeProduit;
        private System.Windows.Forms.TextBox txtNoProduit;
        private System.Windows.Forms.TextBox txtNumeroStock;
        private System.Windows.Forms.Label lblCUP;
        private System.Windows.Forms.TextBox txtCUP;
        private System.Windows.Forms.Label lblStyle;
        private System.Windows.Forms.TextBox txtStyle;
        private System.Windows.Forms.TextBox txtCouleur;
        private System.Windows.Forms.Label lblCouleur;
        private System.Windows.Forms.Label lblNumeroStock;
        private System.Windows.Forms.Label lblLongueur;
        private System.Windows.Forms.Label lblDescription;
        private CustomCtrl.CustomLstView lstViewProduit;
        private System.Windows.Forms.ColumnHeader ColProduit;
        private System.Windows.Forms.ColumnHeader ColDescription;
        private System.Windows.Forms.ColumnHeader ColEnMain;
        private System.Windows.Forms.ColumnHeader ColReserve;
        private System.Windows.Forms.ColumnHeader ColEnCommande;
        private System.Windows.Forms.ColumnHeader ColDisponible;
        private System.Windows.Forms.ColumnHeader ColCategorie;
        private System.Windows.Forms.ColumnHeader ColUm;
        private System.Windows.Forms.ColumnHeader ColStyle;
        private System.Windows.Forms.ColumnHeader ColCouleur;
        private System.Windows.Forms.ColumnHeader ColDimension;
        private System.Windows.Forms.ListView lstViewStock;
        private System.Windows.Forms.ColumnHeader ColStock;
        private System.Windows.Forms.ColumnHeader ColLotTeinture;
        private System.Windows.Forms.ColumnHeader ColLocalisation;
        private System.Windows.Forms.ColumnHeader ColEnMainStock;
        private System.Windows.Forms.ColumnHeader ColReserveStock;
        private System.Windows.Forms.ColumnHeader ColEnComm;
        private System.Windows.Forms.ColumnHeader ColDisponibleStock;
        private System.Windows.Forms.ColumnHeader ColPrix;
        private System.Windows.Forms.ColumnHeader ColFournisseur;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Qios.DevSuite.Components.QToolItem qitmImprimer;
        private System.Windows.Forms.Button btnRafraichir;
        private System.Windows.Forms.ColumnHeader ColEnLigne;
        private System.Windows.Forms.ColumnHeader ColQteNonExp;
        private System.Windows.Forms.CheckBox chkProduitPromotion;
        private System.Windows.Forms.ColumnHeader ColPrixPromo;
    }
}
