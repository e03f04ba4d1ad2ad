namespace RENSATIX
{
    public partial class frmEntreeDesDonnees
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEntreeDesDonnees));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            qCreerLocalisation = new Qios.DevSuite.Components.QToolItem(components);
            qToolBar = new Qios.DevSuite.Components.QToolBar();
            qitmPremier = new Qios.DevSuite.Components.QToolItem(components);
            qitmPrecedent = new Qios.DevSuite.Components.QToolItem(components);
            qitmSuivant = new Qios.DevSuite.Components.QToolItem(components);
            qitmDernier = new Qios.DevSuite.Components.QToolItem(components);
            qToolBar4 = new Qios.DevSuite.Components.QToolBar();
            qitmEtiquettes = new Qios.DevSuite.Components.QToolItem(components);
            qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            qitmQuit = new Qios.DevSuite.Components.QToolItem(components);
            qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(components);
            btnViderDetail = new Qios.DevSuite.Components.QToolItem(components);
            grpChampsObligatoires = new System.Windows.Forms.Panel();
            txtDescriptionAn = new System.Windows.Forms.TextBox();
            label86 = new System.Windows.Forms.Label();
            dtpPriseInv = new ControlesRensatix.ChoixDate();
            label34 = new System.Windows.Forms.Label();
            btnRechercherFourn = new System.Windows.Forms.Button();
            btnRechercherProduit = new System.Windows.Forms.Button();
            txtFournisseur = new System.Windows.Forms.TextBox();
            lblMargeProfit = new System.Windows.Forms.Label();
            lblMargeProfit1 = new System.Windows.Forms.Label();
            lblNomFournisseur = new System.Windows.Forms.Label();
            txtEtiquette = new System.Windows.Forms.TextBox();
            chboxProduitActif = new System.Windows.Forms.CheckBox();
            lblEtquitte = new System.Windows.Forms.Label();
            lblPriseInventaire = new System.Windows.Forms.Label();
            txtPrixDetail = new System.Windows.Forms.TextBox();
            lblPrixDetail = new System.Windows.Forms.Label();
            txtCout = new System.Windows.Forms.TextBox();
            lblCout = new System.Windows.Forms.Label();
            cmboxUVente = new System.Windows.Forms.ComboBox();
            lblUniteMesure = new System.Windows.Forms.Label();
            cmboxCategorie = new System.Windows.Forms.ComboBox();
            lblCategorie = new System.Windows.Forms.Label();
            lblFournisseur = new System.Windows.Forms.Label();
            txtMarquePrive = new System.Windows.Forms.TextBox();
            lblMarquePrivee = new System.Windows.Forms.Label();
            txtDescription = new System.Windows.Forms.TextBox();
            lblDescription = new System.Windows.Forms.Label();
            txtCouleur = new System.Windows.Forms.TextBox();
            lblCouleur = new System.Windows.Forms.Label();
            txtStyle = new System.Windows.Forms.TextBox();
            lblStyle = new System.Windows.Forms.Label();
            txtCodeProduit = new System.Windows.Forms.TextBox();
            lblCodeProduit = new System.Windows.Forms.Label();
            label31 = new System.Windows.Forms.Label();
            label33 = new System.Windows.Forms.Label();
            label35 = new System.Windows.Forms.Label();
            txtLotTeinture = new System.Windows.Forms.TextBox();
            lblLotTeinture = new System.Windows.Forms.Label();
            chkBoiteComplete = new System.Windows.Forms.CheckBox();
            grpQuantite = new System.Windows.Forms.Panel();
            lblDateExpiration = new System.Windows.Forms.Label();
            dtpDateExpiration = new ControlesRensatix.ChoixDate();
            lblStock = new System.Windows.Forms.Label();
            cmbStock = new System.Windows.Forms.ComboBox();
            btnAjouterLocStck = new System.Windows.Forms.Button();
            dgvLocStck = new CustomCtrl.CustomDataGridView();
            ColIdLocStckEntree = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColIdLoc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColStock = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColLocalisation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColLotteinture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColDateExp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColQte = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColSupprimer = new System.Windows.Forms.DataGridViewImageColumn();
            txtQuantite = new System.Windows.Forms.TextBox();
            lblQuantite = new System.Windows.Forms.Label();
            cmboxLocalisation = new System.Windows.Forms.ComboBox();
            lblLocalisation = new System.Windows.Forms.Label();
            cmboxSuccursale = new System.Windows.Forms.ComboBox();
            lblSuccursale = new System.Windows.Forms.Label();
            lblInfoMode = new System.Windows.Forms.Label();
            qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            txtDateCreation = new System.Windows.Forms.TextBox();
            lblDateCreation = new System.Windows.Forms.Label();
            txtProvisionTransport = new System.Windows.Forms.TextBox();
            lblProvisionTransport = new System.Windows.Forms.Label();
            lblCUP = new System.Windows.Forms.Label();
            txtCup = new System.Windows.Forms.TextBox();
            txtLargeur = new System.Windows.Forms.TextBox();
            lblLargeur = new System.Windows.Forms.Label();
            txtLongueur = new System.Windows.Forms.TextBox();
            lblLongueur = new System.Windows.Forms.Label();
            cmboxUAchat = new System.Windows.Forms.ComboBox();
            txtQteParContenant = new System.Windows.Forms.TextBox();
            lblNbrUnite = new System.Windows.Forms.Label();
            grpImpression = new System.Windows.Forms.Panel();
            copies = new System.Windows.Forms.NumericUpDown();
            label3 = new System.Windows.Forms.Label();
            btnImprimer = new Qios.DevSuite.Components.QButton();
            label1 = new System.Windows.Forms.Label();
            cmbImprimante = new System.Windows.Forms.ComboBox();
            lblImprimante = new System.Windows.Forms.Label();
            cmbModele = new System.Windows.Forms.ComboBox();
            lblModele = new System.Windows.Forms.Label();
            rdnImpressionManuelle = new System.Windows.Forms.RadioButton();
            rdnAutomatique = new System.Windows.Forms.RadioButton();
            label32 = new System.Windows.Forms.Label();
            lblType = new System.Windows.Forms.Label();
            groupBox1 = new System.Windows.Forms.Panel();
            label13 = new System.Windows.Forms.Label();
            cmbFabricant = new System.Windows.Forms.ComboBox();
            label4 = new System.Windows.Forms.Label();
            groupBox2 = new System.Windows.Forms.GroupBox();
            txtEpaisseur = new System.Windows.Forms.TextBox();
            lblEpaisseur = new System.Windows.Forms.Label();
            txtPoid = new System.Windows.Forms.TextBox();
            cmbPoid = new System.Windows.Forms.ComboBox();
            lblPoids = new System.Windows.Forms.Label();
            txtMultipleDe = new System.Windows.Forms.TextBox();
            txtBoiteParPalette = new System.Windows.Forms.TextBox();
            chkProduitNonTaxable = new System.Windows.Forms.CheckBox();
            txtCollection = new System.Windows.Forms.TextBox();
            label36 = new System.Windows.Forms.Label();
            chkMultipleDe = new System.Windows.Forms.CheckBox();
            btnLienExterne = new System.Windows.Forms.Button();
            lblPiedCarreTotal = new System.Windows.Forms.Label();
            txtPiedCarreTotal = new System.Windows.Forms.TextBox();
            chkModifier = new System.Windows.Forms.CheckBox();
            label2 = new System.Windows.Forms.Label();
            qToolBar6 = new Qios.DevSuite.Components.QToolBar();
            qToolItem1 = new Qios.DevSuite.Components.QToolItem(components);
            grpChampsObligatoires.SuspendLayout();
            grpQuantite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvLocStck).BeginInit();
            ((System.ComponentModel.ISupportInitialize)qRibbonCaption1).BeginInit();
            grpImpression.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)copies).BeginInit();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            SuspendLayout();
            // 
            // qToolBar2
            // 
            qToolBar2.Configuration.CanClose = false;
            qToolBar2.Configuration.CanCustomize = false;
            qToolBar2.Configuration.CanFloat = false;
            qToolBar2.Configuration.CanMove = false;
            qToolBar2.Location = new System.Drawing.Point(266, 27);
            qToolBar2.Name = "qToolBar2";
            qToolBar2.PersistGuid = new System.Guid("1b8f556a-5962-4b19-945a-0b91bbff478f");
            qToolBar2.RequestedPosition = 270;
            qToolBar2.RowIndex = 0;
            qToolBar2.Size = new System.Drawing.Size(154, 30);
            qToolBar2.TabIndex = 277;
            qToolBar2.Text = "qToolBar2";
            qToolBar2.ToolBarIndex = 0;
            qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] { qCreerLocalisation });
            // 
            // qCreerLocalisation
            // 
            qCreerLocalisation.Icon = (System.Drawing.Icon)resources.GetObject("qCreerLocalisation.Icon");
            qCreerLocalisation.Title = Strings.en_CA.EntreeDesDonnees.CreerLoc;
            qCreerLocalisation.MenuItemActivated += qCreerLocalisation_MenuItemActivated;
            // 
            // qToolBar
            // 
            qToolBar.Configuration.CanClose = false;
            qToolBar.Configuration.CanCustomize = false;
            qToolBar.Configuration.CanFloat = false;
            qToolBar.Configuration.CanMove = false;
            qToolBar.Location = new System.Drawing.Point(605, 28);
            qToolBar.Name = "qToolBar";
            qToolBar.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            qToolBar.RequestedPosition = 651;
            qToolBar.RowIndex = 0;
            qToolBar.Size = new System.Drawing.Size(101, 28);
            qToolBar.TabIndex = 276;
            qToolBar.Text = "Outils";
            qToolBar.ToolBarIndex = 4;
            qToolBar.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] { qitmPremier, qitmPrecedent, qitmSuivant, qitmDernier });
            // 
            // qitmPremier
            // 
            qitmPremier.Icon = (System.Drawing.Icon)resources.GetObject("qitmPremier.Icon");
            qitmPremier.ItemType = Qios.DevSuite.Components.QToolItemType.Button;
            qitmPremier.MenuItemActivated += qitmPremier_MenuItemActivated;
            // 
            // qitmPrecedent
            // 
            qitmPrecedent.Icon = (System.Drawing.Icon)resources.GetObject("qitmPrecedent.Icon");
            qitmPrecedent.ItemType = Qios.DevSuite.Components.QToolItemType.Button;
            qitmPrecedent.MenuItemActivated += qitmPrecedent_MenuItemActivated;
            // 
            // qitmSuivant
            // 
            qitmSuivant.Icon = (System.Drawing.Icon)resources.GetObject("qitmSuivant.Icon");
            qitmSuivant.ItemType = Qios.DevSuite.Components.QToolItemType.Button;
            qitmSuivant.MenuItemActivated += qitmSuivant_MenuItemActivated;
            // 
            // qitmDernier
            // 
            qitmDernier.Icon = (System.Drawing.Icon)resources.GetObject("qitmDernier.Icon");
            qitmDernier.ItemType = Qios.DevSuite.Components.QToolItemType.Button;
            qitmDernier.MenuItemActivated += qitmDernier_MenuItemActivated;
            // 
            // qToolBar4
            // 
            qToolBar4.Configuration.CanClose = false;
            qToolBar4.Configuration.CanCustomize = false;
            qToolBar4.Configuration.CanFloat = false;
            qToolBar4.Configuration.CanMove = false;
            qToolBar4.Location = new System.Drawing.Point(852, 26);
            qToolBar4.Name = "qToolBar4";
            qToolBar4.PersistGuid = new System.Guid("1b8f556a-5962-4b19-945a-0b91bbff478f");
            qToolBar4.RequestedPosition = 549;
            qToolBar4.RowIndex = 0;
            qToolBar4.Size = new System.Drawing.Size(178, 30);
            qToolBar4.TabIndex = 275;
            qToolBar4.Text = "qToolBar4";
            qToolBar4.ToolBarIndex = 1;
            qToolBar4.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] { qitmEtiquettes });
            qToolBar4.Visible = false;
            // 
            // qitmEtiquettes
            // 
            qitmEtiquettes.Icon = (System.Drawing.Icon)resources.GetObject("qitmEtiquettes.Icon");
            qitmEtiquettes.Title = Strings.en_CA.EntreeDesDonnees.ImpEtiquetteMenu;
            qitmEtiquettes.MenuItemActivated += qitmEtiquettes_MenuItemActivated;
            // 
            // qToolBar1
            // 
            qToolBar1.Configuration.CanClose = false;
            qToolBar1.Configuration.CanCustomize = false;
            qToolBar1.Configuration.CanMove = false;
            qToolBar1.Location = new System.Drawing.Point(-2, 27);
            qToolBar1.Name = "qToolBar1";
            qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            qToolBar1.RequestedPosition = 2;
            qToolBar1.RowIndex = 0;
            qToolBar1.Size = new System.Drawing.Size(266, 30);
            qToolBar1.TabIndex = 274;
            qToolBar1.Text = "Outils";
            qToolBar1.ToolBarIndex = 0;
            qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] { qitmQuit, qitmEnregistrer, btnViderDetail });
            // 
            // qitmQuit
            // 
            qitmQuit.Icon = (System.Drawing.Icon)resources.GetObject("qitmQuit.Icon");
            qitmQuit.Title = Strings.en_CA.EntreeDesDonnees.Fermer;
            qitmQuit.MenuItemActivated += qitmQuit_MenuItemActivated;
            // 
            // qitmEnregistrer
            // 
            qitmEnregistrer.Icon = (System.Drawing.Icon)resources.GetObject("qitmEnregistrer.Icon");
            qitmEnregistrer.Title = Strings.en_CA.EntreeDesDonnees.Enregistrer;
            qitmEnregistrer.MenuItemActivated += qitmEnregistrer_MenuItemActivated;
            // 
            // btnViderDetail
            // 
            btnViderDetail.Icon = (System.Drawing.Icon)resources.GetObject("btnViderDetail.Icon");
            btnViderDetail.Title = Strings.en_CA.EntreeDesDonnees.ViderEcran;
            btnViderDetail.MenuItemActivated += btnViderDetail_MenuItemActivated;
            // 
            // grpChampsObligatoires
            // 
            grpChampsObligatoires.Controls.Add(txtDescriptionAn);
            grpChampsObligatoires.Controls.Add(label86);
            grpChampsObligatoires.Controls.Add(dtpPriseInv);
            grpChampsObligatoires.Controls.Add(label34);
            grpChampsObligatoires.Controls.Add(btnRechercherFourn);
            grpChampsObligatoires.Controls.Add(btnRechercherProduit);
            grpChampsObligatoires.Controls.Add(txtFournisseur);
            grpChampsObligatoires.Controls.Add(lblMargeProfit);
            grpChampsObligatoires.Controls.Add(lblMargeProfit1);
            grpChampsObligatoires.Controls.Add(lblNomFournisseur);
            grpChampsObligatoires.Controls.Add(txtEtiquette);
            grpChampsObligatoires.Controls.Add(chboxProduitActif);
            grpChampsObligatoires.Controls.Add(lblEtquitte);
            grpChampsObligatoires.Controls.Add(lblPriseInventaire);
            grpChampsObligatoires.Controls.Add(txtPrixDetail);
            grpChampsObligatoires.Controls.Add(lblPrixDetail);
            grpChampsObligatoires.Controls.Add(txtCout);
            grpChampsObligatoires.Controls.Add(lblCout);
            grpChampsObligatoires.Controls.Add(cmboxUVente);
            grpChampsObligatoires.Controls.Add(lblUniteMesure);
            grpChampsObligatoires.Controls.Add(cmboxCategorie);
            grpChampsObligatoires.Controls.Add(lblCategorie);
            grpChampsObligatoires.Controls.Add(lblFournisseur);
            grpChampsObligatoires.Controls.Add(txtMarquePrive);
            grpChampsObligatoires.Controls.Add(lblMarquePrivee);
            grpChampsObligatoires.Controls.Add(txtDescription);
            grpChampsObligatoires.Controls.Add(lblDescription);
            grpChampsObligatoires.Controls.Add(txtCouleur);
            grpChampsObligatoires.Controls.Add(lblCouleur);
            grpChampsObligatoires.Controls.Add(txtStyle);
            grpChampsObligatoires.Controls.Add(lblStyle);
            grpChampsObligatoires.Controls.Add(txtCodeProduit);
            grpChampsObligatoires.Controls.Add(lblCodeProduit);
            grpChampsObligatoires.Controls.Add(label31);
            grpChampsObligatoires.Controls.Add(label33);
            grpChampsObligatoires.Controls.Add(label35);
            grpChampsObligatoires.Location = new System.Drawing.Point(12, 103);
            grpChampsObligatoires.Name = "grpChampsObligatoires";
            grpChampsObligatoires.Size = new System.Drawing.Size(503, 356);
            grpChampsObligatoires.TabIndex = 0;
            // 
            // txtDescriptionAn
            // 
            txtDescriptionAn.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtDescriptionAn.Location = new System.Drawing.Point(104, 104);
            txtDescriptionAn.MaxLength = 300;
            txtDescriptionAn.Multiline = true;
            txtDescriptionAn.Name = "txtDescriptionAn";
            txtDescriptionAn.Size = new System.Drawing.Size(386, 40);
            txtDescriptionAn.TabIndex = 12;
            txtDescriptionAn.TextChanged += txtDescriptionAn_TextChanged;
            // 
            // label86
            // 
            label86.Location = new System.Drawing.Point(7, 102);
            label86.Name = "label86";
            label86.Size = new System.Drawing.Size(69, 34);
            label86.TabIndex = 312;
            label86.Text = "Description anglaise";
            // 
            // dtpPriseInv
            // 
            dtpPriseInv.CalendrierOuvert = false;
            dtpPriseInv.Date = new System.DateTime(2016, 3, 24, 0, 0, 0, 0);
            dtpPriseInv.DateSaisie = null;
            dtpPriseInv.DateTexte = null;
            dtpPriseInv.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dtpPriseInv.FormatAfficheDate = null;
            dtpPriseInv.Location = new System.Drawing.Point(365, 311);
            dtpPriseInv.Margin = new System.Windows.Forms.Padding(4);
            dtpPriseInv.MinimumSize = new System.Drawing.Size(23, 23);
            dtpPriseInv.Name = "dtpPriseInv";
            dtpPriseInv.Size = new System.Drawing.Size(125, 23);
            dtpPriseInv.TabIndex = 309;
            dtpPriseInv.TabStop = false;
            // 
            // label34
            // 
            label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label34.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            label34.Location = new System.Drawing.Point(-7, 232);
            label34.Name = "label34";
            label34.Size = new System.Drawing.Size(18, 18);
            label34.TabIndex = 286;
            label34.Text = "*";
            // 
            // btnRechercherFourn
            // 
            btnRechercherFourn.Cursor = System.Windows.Forms.Cursors.Hand;
            btnRechercherFourn.FlatAppearance.BorderSize = 0;
            btnRechercherFourn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnRechercherFourn.Image = (System.Drawing.Image)resources.GetObject("btnRechercherFourn.Image");
            btnRechercherFourn.Location = new System.Drawing.Point(230, 174);
            btnRechercherFourn.Name = "btnRechercherFourn";
            btnRechercherFourn.Size = new System.Drawing.Size(22, 23);
            btnRechercherFourn.TabIndex = 281;
            btnRechercherFourn.TabStop = false;
            btnRechercherFourn.UseVisualStyleBackColor = true;
            btnRechercherFourn.Click += btnRechercherFourn_Click;
            // 
            // btnRechercherProduit
            // 
            btnRechercherProduit.Cursor = System.Windows.Forms.Cursors.Hand;
            btnRechercherProduit.FlatAppearance.BorderSize = 0;
            btnRechercherProduit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnRechercherProduit.Image = (System.Drawing.Image)resources.GetObject("btnRechercherProduit.Image");
            btnRechercherProduit.Location = new System.Drawing.Point(230, 6);
            btnRechercherProduit.Name = "btnRechercherProduit";
            btnRechercherProduit.Size = new System.Drawing.Size(22, 23);
            btnRechercherProduit.TabIndex = 280;
            btnRechercherProduit.TabStop = false;
            btnRechercherProduit.UseVisualStyleBackColor = true;
            btnRechercherProduit.Click += btnRechercherProduit_Click;
            // 
            // txtFournisseur
            // 
            txtFournisseur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtFournisseur.Location = new System.Drawing.Point(104, 174);
            txtFournisseur.Name = "txtFournisseur";
            txtFournisseur.Size = new System.Drawing.Size(120, 21);
            txtFournisseur.TabIndex = 14;
            txtFournisseur.KeyDown += txtFournisseur_KeyDown;
            txtFournisseur.Validating += txtFournisseur_Validating;
            // 
            // lblMargeProfit
            // 
            lblMargeProfit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            lblMargeProfit.Location = new System.Drawing.Point(365, 203);
            lblMargeProfit.Name = "lblMargeProfit";
            lblMargeProfit.Size = new System.Drawing.Size(125, 20);
            lblMargeProfit.TabIndex = 283;
            lblMargeProfit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMargeProfit1
            // 
            lblMargeProfit1.AutoSize = true;
            lblMargeProfit1.Location = new System.Drawing.Point(271, 205);
            lblMargeProfit1.Name = "lblMargeProfit1";
            lblMargeProfit1.Size = new System.Drawing.Size(66, 15);
            lblMargeProfit1.TabIndex = 282;
            lblMargeProfit1.Text = "Majoration";
            // 
            // lblNomFournisseur
            // 
            lblNomFournisseur.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            lblNomFournisseur.Location = new System.Drawing.Point(261, 174);
            lblNomFournisseur.MinimumSize = new System.Drawing.Size(229, 20);
            lblNomFournisseur.Name = "lblNomFournisseur";
            lblNomFournisseur.Size = new System.Drawing.Size(229, 20);
            lblNomFournisseur.TabIndex = 270;
            lblNomFournisseur.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtEtiquette
            // 
            txtEtiquette.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtEtiquette.Location = new System.Drawing.Point(104, 256);
            txtEtiquette.Name = "txtEtiquette";
            txtEtiquette.Size = new System.Drawing.Size(386, 21);
            txtEtiquette.TabIndex = 17;
            // 
            // chboxProduitActif
            // 
            chboxProduitActif.AutoSize = true;
            chboxProduitActif.Checked = true;
            chboxProduitActif.CheckState = System.Windows.Forms.CheckState.Checked;
            chboxProduitActif.Location = new System.Drawing.Point(411, 7);
            chboxProduitActif.Name = "chboxProduitActif";
            chboxProduitActif.Size = new System.Drawing.Size(48, 19);
            chboxProduitActif.TabIndex = 269;
            chboxProduitActif.TabStop = false;
            chboxProduitActif.Text = Strings.en_CA.EntreeDesDonnees.Actif;
            chboxProduitActif.UseVisualStyleBackColor = true;
            chboxProduitActif.CheckedChanged += chboxProduitActif_CheckedChanged;
            // 
            // lblEtquitte
            // 
            lblEtquitte.AutoSize = true;
            lblEtquitte.Location = new System.Drawing.Point(7, 259);
            lblEtquitte.Name = "lblEtquitte";
            lblEtquitte.Size = new System.Drawing.Size(55, 15);
            lblEtquitte.TabIndex = 261;
            lblEtquitte.Text = "Étiquette";
            // 
            // lblPriseInventaire
            // 
            lblPriseInventaire.AutoSize = true;
            lblPriseInventaire.Location = new System.Drawing.Point(258, 311);
            lblPriseInventaire.Name = "lblPriseInventaire";
            lblPriseInventaire.Size = new System.Drawing.Size(101, 15);
            lblPriseInventaire.TabIndex = 310;
            lblPriseInventaire.Text = "Prise d'inventaire";
            // 
            // txtPrixDetail
            // 
            txtPrixDetail.Location = new System.Drawing.Point(104, 308);
            txtPrixDetail.Name = "txtPrixDetail";
            txtPrixDetail.Size = new System.Drawing.Size(100, 21);
            txtPrixDetail.TabIndex = 19;
            txtPrixDetail.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtPrixDetail.Validating += txtPrixDetail_Validating;
            // 
            // lblPrixDetail
            // 
            lblPrixDetail.AutoSize = true;
            lblPrixDetail.Location = new System.Drawing.Point(7, 311);
            lblPrixDetail.Name = "lblPrixDetail";
            lblPrixDetail.Size = new System.Drawing.Size(78, 15);
            lblPrixDetail.TabIndex = 257;
            lblPrixDetail.Text = "Prix de détail";
            // 
            // txtCout
            // 
            txtCout.Location = new System.Drawing.Point(104, 282);
            txtCout.Name = "txtCout";
            txtCout.Size = new System.Drawing.Size(100, 21);
            txtCout.TabIndex = 18;
            txtCout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtCout.TextChanged += txtCout_TextChanged;
            txtCout.Validating += txtCout_Validating;
            // 
            // lblCout
            // 
            lblCout.AutoSize = true;
            lblCout.Location = new System.Drawing.Point(7, 284);
            lblCout.Name = "lblCout";
            lblCout.Size = new System.Drawing.Size(32, 15);
            lblCout.TabIndex = 255;
            lblCout.Text = "Coût";
            // 
            // cmboxUVente
            // 
            cmboxUVente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmboxUVente.FormattingEnabled = true;
            cmboxUVente.Location = new System.Drawing.Point(104, 227);
            cmboxUVente.Name = "cmboxUVente";
            cmboxUVente.Size = new System.Drawing.Size(148, 23);
            cmboxUVente.TabIndex = 16;
            cmboxUVente.SelectedIndexChanged += cmboxUVente_SelectedIndexChanged;
            // 
            // lblUniteMesure
            // 
            lblUniteMesure.AutoSize = true;
            lblUniteMesure.Location = new System.Drawing.Point(7, 232);
            lblUniteMesure.Name = "lblUniteMesure";
            lblUniteMesure.Size = new System.Drawing.Size(98, 15);
            lblUniteMesure.TabIndex = 253;
            lblUniteMesure.Text = "Unité de mesure";
            // 
            // cmboxCategorie
            // 
            cmboxCategorie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmboxCategorie.DropDownWidth = 200;
            cmboxCategorie.Enabled = false;
            cmboxCategorie.FormattingEnabled = true;
            cmboxCategorie.Location = new System.Drawing.Point(104, 200);
            cmboxCategorie.Name = "cmboxCategorie";
            cmboxCategorie.Size = new System.Drawing.Size(148, 23);
            cmboxCategorie.TabIndex = 15;
            cmboxCategorie.SelectedIndexChanged += cmboxCategorie_SelectedIndexChanged;
            // 
            // lblCategorie
            // 
            lblCategorie.AutoSize = true;
            lblCategorie.Location = new System.Drawing.Point(7, 205);
            lblCategorie.Name = "lblCategorie";
            lblCategorie.Size = new System.Drawing.Size(60, 15);
            lblCategorie.TabIndex = 251;
            lblCategorie.Text = "Catégorie";
            // 
            // lblFournisseur
            // 
            lblFournisseur.AutoSize = true;
            lblFournisseur.Location = new System.Drawing.Point(7, 177);
            lblFournisseur.Name = "lblFournisseur";
            lblFournisseur.Size = new System.Drawing.Size(72, 15);
            lblFournisseur.TabIndex = 248;
            lblFournisseur.Text = "Fournisseur";
            // 
            // txtMarquePrive
            // 
            txtMarquePrive.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtMarquePrive.Location = new System.Drawing.Point(104, 148);
            txtMarquePrive.MaxLength = 300;
            txtMarquePrive.Name = "txtMarquePrive";
            txtMarquePrive.Size = new System.Drawing.Size(386, 21);
            txtMarquePrive.TabIndex = 13;
            txtMarquePrive.TextChanged += txtMarquePrive_TextChanged;
            // 
            // lblMarquePrivee
            // 
            lblMarquePrivee.AutoSize = true;
            lblMarquePrivee.Location = new System.Drawing.Point(7, 151);
            lblMarquePrivee.Name = "lblMarquePrivee";
            lblMarquePrivee.Size = new System.Drawing.Size(86, 15);
            lblMarquePrivee.TabIndex = 246;
            lblMarquePrivee.Text = "Marque privée";
            // 
            // txtDescription
            // 
            txtDescription.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtDescription.Location = new System.Drawing.Point(104, 58);
            txtDescription.MaxLength = 300;
            txtDescription.Multiline = true;
            txtDescription.Name = "txtDescription";
            txtDescription.Size = new System.Drawing.Size(386, 40);
            txtDescription.TabIndex = 11;
            txtDescription.TextChanged += txtDescription_TextChanged;
            // 
            // lblDescription
            // 
            lblDescription.AutoSize = true;
            lblDescription.Location = new System.Drawing.Point(7, 60);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new System.Drawing.Size(69, 15);
            lblDescription.TabIndex = 244;
            lblDescription.Text = "Description";
            // 
            // txtCouleur
            // 
            txtCouleur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtCouleur.Location = new System.Drawing.Point(332, 32);
            txtCouleur.Name = "txtCouleur";
            txtCouleur.Size = new System.Drawing.Size(158, 21);
            txtCouleur.TabIndex = 10;
            // 
            // lblCouleur
            // 
            lblCouleur.AutoSize = true;
            lblCouleur.Location = new System.Drawing.Point(271, 35);
            lblCouleur.Name = "lblCouleur";
            lblCouleur.Size = new System.Drawing.Size(50, 15);
            lblCouleur.TabIndex = 242;
            lblCouleur.Text = "Couleur";
            // 
            // txtStyle
            // 
            txtStyle.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtStyle.Location = new System.Drawing.Point(104, 32);
            txtStyle.Name = "txtStyle";
            txtStyle.Size = new System.Drawing.Size(148, 21);
            txtStyle.TabIndex = 9;
            // 
            // lblStyle
            // 
            lblStyle.AutoSize = true;
            lblStyle.Location = new System.Drawing.Point(7, 35);
            lblStyle.Name = "lblStyle";
            lblStyle.Size = new System.Drawing.Size(33, 15);
            lblStyle.TabIndex = 240;
            lblStyle.Text = "Style";
            // 
            // txtCodeProduit
            // 
            txtCodeProduit.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtCodeProduit.Location = new System.Drawing.Point(104, 6);
            txtCodeProduit.MaxLength = 40;
            txtCodeProduit.Name = "txtCodeProduit";
            txtCodeProduit.Size = new System.Drawing.Size(119, 21);
            txtCodeProduit.TabIndex = 0;
            txtCodeProduit.TextChanged += txtCodeProduit_TextChanged;
            txtCodeProduit.KeyDown += txtCodeProduit_KeyDown;
            txtCodeProduit.Validating += txtCodeProduit_Validating;
            // 
            // lblCodeProduit
            // 
            lblCodeProduit.AutoSize = true;
            lblCodeProduit.Location = new System.Drawing.Point(7, 9);
            lblCodeProduit.Name = "lblCodeProduit";
            lblCodeProduit.Size = new System.Drawing.Size(94, 15);
            lblCodeProduit.TabIndex = 238;
            lblCodeProduit.Text = "Code de produit";
            // 
            // label31
            // 
            label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label31.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            label31.Location = new System.Drawing.Point(-7, 9);
            label31.Name = "label31";
            label31.Size = new System.Drawing.Size(18, 18);
            label31.TabIndex = 284;
            label31.Text = "*";
            // 
            // label33
            // 
            label33.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label33.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            label33.Location = new System.Drawing.Point(-7, 205);
            label33.Name = "label33";
            label33.Size = new System.Drawing.Size(18, 18);
            label33.TabIndex = 285;
            label33.Text = "*";
            // 
            // label35
            // 
            label35.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label35.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            label35.Location = new System.Drawing.Point(-7, 285);
            label35.Name = "label35";
            label35.Size = new System.Drawing.Size(18, 18);
            label35.TabIndex = 287;
            label35.Text = "*";
            // 
            // txtLotTeinture
            // 
            txtLotTeinture.Location = new System.Drawing.Point(108, 35);
            txtLotTeinture.Name = "txtLotTeinture";
            txtLotTeinture.Size = new System.Drawing.Size(138, 21);
            txtLotTeinture.TabIndex = 4;
            // 
            // lblLotTeinture
            // 
            lblLotTeinture.AutoSize = true;
            lblLotTeinture.Location = new System.Drawing.Point(11, 38);
            lblLotTeinture.Name = "lblLotTeinture";
            lblLotTeinture.Size = new System.Drawing.Size(85, 15);
            lblLotTeinture.TabIndex = 259;
            lblLotTeinture.Text = "Lot de teinture";
            // 
            // chkBoiteComplete
            // 
            chkBoiteComplete.AutoSize = true;
            chkBoiteComplete.Location = new System.Drawing.Point(801, 49);
            chkBoiteComplete.Name = "chkBoiteComplete";
            chkBoiteComplete.Size = new System.Drawing.Size(123, 19);
            chkBoiteComplete.TabIndex = 288;
            chkBoiteComplete.TabStop = false;
            chkBoiteComplete.Text = Strings.en_CA.EntreeDesDonnees.VendBoite;
            chkBoiteComplete.UseVisualStyleBackColor = true;
            chkBoiteComplete.CheckedChanged += chkBoiteComplete_CheckedChanged;
            // 
            // grpQuantite
            // 
            grpQuantite.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            grpQuantite.Controls.Add(lblDateExpiration);
            grpQuantite.Controls.Add(dtpDateExpiration);
            grpQuantite.Controls.Add(lblStock);
            grpQuantite.Controls.Add(cmbStock);
            grpQuantite.Controls.Add(btnAjouterLocStck);
            grpQuantite.Controls.Add(dgvLocStck);
            grpQuantite.Controls.Add(txtQuantite);
            grpQuantite.Controls.Add(lblQuantite);
            grpQuantite.Controls.Add(cmboxLocalisation);
            grpQuantite.Controls.Add(lblLocalisation);
            grpQuantite.Controls.Add(cmboxSuccursale);
            grpQuantite.Controls.Add(lblSuccursale);
            grpQuantite.Controls.Add(txtLotTeinture);
            grpQuantite.Controls.Add(lblLotTeinture);
            grpQuantite.Enabled = false;
            grpQuantite.Location = new System.Drawing.Point(521, 103);
            grpQuantite.Name = "grpQuantite";
            grpQuantite.Size = new System.Drawing.Size(538, 236);
            grpQuantite.TabIndex = 1;
            // 
            // lblDateExpiration
            // 
            lblDateExpiration.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblDateExpiration.Location = new System.Drawing.Point(278, 30);
            lblDateExpiration.Name = "lblDateExpiration";
            lblDateExpiration.Size = new System.Drawing.Size(76, 33);
            lblDateExpiration.TabIndex = 317;
            lblDateExpiration.Text = "Date d'expiration";
            // 
            // dtpDateExpiration
            // 
            dtpDateExpiration.CalendrierOuvert = false;
            dtpDateExpiration.Date = new System.DateTime(2016, 3, 9, 0, 0, 0, 0);
            dtpDateExpiration.DateSaisie = "09032016";
            dtpDateExpiration.DateTexte = "9 March 2016";
            dtpDateExpiration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dtpDateExpiration.FormatAfficheDate = null;
            dtpDateExpiration.Location = new System.Drawing.Point(357, 35);
            dtpDateExpiration.MinimumSize = new System.Drawing.Size(23, 23);
            dtpDateExpiration.Name = "dtpDateExpiration";
            dtpDateExpiration.Size = new System.Drawing.Size(160, 23);
            dtpDateExpiration.TabIndex = 5;
            // 
            // lblStock
            // 
            lblStock.AutoSize = true;
            lblStock.Location = new System.Drawing.Point(278, 9);
            lblStock.Name = "lblStock";
            lblStock.Size = new System.Drawing.Size(37, 15);
            lblStock.TabIndex = 283;
            lblStock.Text = "Stock";
            // 
            // cmbStock
            // 
            cmbStock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbStock.FormattingEnabled = true;
            cmbStock.Location = new System.Drawing.Point(357, 6);
            cmbStock.Name = "cmbStock";
            cmbStock.Size = new System.Drawing.Size(138, 23);
            cmbStock.TabIndex = 3;
            cmbStock.SelectedIndexChanged += cmbStock_SelectedIndexChanged;
            // 
            // btnAjouterLocStck
            // 
            btnAjouterLocStck.Cursor = System.Windows.Forms.Cursors.Hand;
            btnAjouterLocStck.FlatAppearance.BorderSize = 0;
            btnAjouterLocStck.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnAjouterLocStck.Image = Properties.Resources.disk16x16;
            btnAjouterLocStck.Location = new System.Drawing.Point(496, 61);
            btnAjouterLocStck.Name = "btnAjouterLocStck";
            btnAjouterLocStck.Size = new System.Drawing.Size(23, 23);
            btnAjouterLocStck.TabIndex = 8;
            btnAjouterLocStck.UseVisualStyleBackColor = true;
            btnAjouterLocStck.Click += btnAjouterLocStck_Click;
            // 
            // dgvLocStck
            // 
            dgvLocStck.AllowUserToAddRows = false;
            dgvLocStck.AllowUserToDeleteRows = false;
            dgvLocStck.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dgvLocStck.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dgvLocStck.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dgvLocStck.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            dgvLocStck.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dgvLocStck.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvLocStck.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dgvLocStck.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvLocStck.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { ColIdLocStckEntree, ColIdLoc, ColStock, ColLocalisation, ColLotteinture, ColDateExp, ColQte, ColSupprimer });
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvLocStck.DefaultCellStyle = dataGridViewCellStyle3;
            dgvLocStck.EnableHeadersVisualStyles = false;
            dgvLocStck.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            dgvLocStck.Location = new System.Drawing.Point(12, 88);
            dgvLocStck.MultiSelect = false;
            dgvLocStck.Name = "dgvLocStck";
            dgvLocStck.RowHeadersVisible = false;
            dgvLocStck.RowHeadersWidth = 51;
            dgvLocStck.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            dgvLocStck.Size = new System.Drawing.Size(511, 142);
            dgvLocStck.TabIndex = 282;
            dgvLocStck.TabStop = false;
            dgvLocStck.CellClick += dgvLocStck_CellClick;
            dgvLocStck.CellEndEdit += dgvLocStck_CellEndEdit;
            dgvLocStck.CellEnter += dgvLocStck_CellEnter;
            // 
            // ColIdLocStckEntree
            // 
            ColIdLocStckEntree.HeaderText = "IdLocStck";
            ColIdLocStckEntree.MinimumWidth = 6;
            ColIdLocStckEntree.Name = "ColIdLocStckEntree";
            ColIdLocStckEntree.Visible = false;
            ColIdLocStckEntree.Width = 125;
            // 
            // ColIdLoc
            // 
            ColIdLoc.HeaderText = "IdLoc";
            ColIdLoc.MinimumWidth = 6;
            ColIdLoc.Name = "ColIdLoc";
            ColIdLoc.Visible = false;
            ColIdLoc.Width = 125;
            // 
            // ColStock
            // 
            ColStock.HeaderText = Strings.en_CA.EntreeDesDonnees.Stock;
            ColStock.MinimumWidth = 6;
            ColStock.Name = "ColStock";
            ColStock.ReadOnly = true;
            // 
            // ColLocalisation
            // 
            ColLocalisation.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            ColLocalisation.HeaderText = Strings.en_CA.EntreeDesDonnees.Localisation;
            ColLocalisation.MinimumWidth = 6;
            ColLocalisation.Name = "ColLocalisation";
            ColLocalisation.ReadOnly = true;
            // 
            // ColLotteinture
            // 
            ColLotteinture.HeaderText = "Lot de teinture";
            ColLotteinture.Name = "ColLotteinture";
            ColLotteinture.ReadOnly = true;
            // 
            // ColDateExp
            // 
            ColDateExp.HeaderText = "Date exp.";
            ColDateExp.Name = "ColDateExp";
            ColDateExp.ReadOnly = true;
            ColDateExp.Width = 90;
            // 
            // ColQte
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            ColQte.DefaultCellStyle = dataGridViewCellStyle4;
            ColQte.HeaderText = Strings.en_CA.EntreeDesDonnees.Quantite;
            ColQte.MinimumWidth = 6;
            ColQte.Name = "ColQte";
            // 
            // ColSupprimer
            // 
            ColSupprimer.HeaderText = "";
            ColSupprimer.Image = (System.Drawing.Image)resources.GetObject("ColSupprimer.Image");
            ColSupprimer.MinimumWidth = 6;
            ColSupprimer.Name = "ColSupprimer";
            ColSupprimer.Width = 30;
            // 
            // txtQuantite
            // 
            txtQuantite.Location = new System.Drawing.Point(357, 62);
            txtQuantite.Name = "txtQuantite";
            txtQuantite.Size = new System.Drawing.Size(138, 21);
            txtQuantite.TabIndex = 7;
            txtQuantite.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtQuantite.TextChanged += txtQuantite_TextChanged;
            txtQuantite.Validating += txtQuantite_Validating;
            // 
            // lblQuantite
            // 
            lblQuantite.AutoSize = true;
            lblQuantite.Location = new System.Drawing.Point(278, 65);
            lblQuantite.Name = "lblQuantite";
            lblQuantite.Size = new System.Drawing.Size(53, 15);
            lblQuantite.TabIndex = 281;
            lblQuantite.Text = "Quantité";
            lblQuantite.Click += lblQuantite_Click;
            // 
            // cmboxLocalisation
            // 
            cmboxLocalisation.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            cmboxLocalisation.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            cmboxLocalisation.FormattingEnabled = true;
            cmboxLocalisation.Location = new System.Drawing.Point(108, 62);
            cmboxLocalisation.Name = "cmboxLocalisation";
            cmboxLocalisation.Size = new System.Drawing.Size(138, 23);
            cmboxLocalisation.TabIndex = 6;
            cmboxLocalisation.SelectedIndexChanged += cmboxLocalisation_SelectedIndexChanged;
            cmboxLocalisation.Validating += cmboxLocalisation_Validating;
            // 
            // lblLocalisation
            // 
            lblLocalisation.AutoSize = true;
            lblLocalisation.Location = new System.Drawing.Point(10, 65);
            lblLocalisation.Name = "lblLocalisation";
            lblLocalisation.Size = new System.Drawing.Size(73, 15);
            lblLocalisation.TabIndex = 279;
            lblLocalisation.Text = "Localisation";
            // 
            // cmboxSuccursale
            // 
            cmboxSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmboxSuccursale.FormattingEnabled = true;
            cmboxSuccursale.Location = new System.Drawing.Point(108, 6);
            cmboxSuccursale.Name = "cmboxSuccursale";
            cmboxSuccursale.Size = new System.Drawing.Size(138, 23);
            cmboxSuccursale.TabIndex = 2;
            cmboxSuccursale.SelectedIndexChanged += cmboxSuccursale_SelectedIndexChanged;
            // 
            // lblSuccursale
            // 
            lblSuccursale.AutoSize = true;
            lblSuccursale.Location = new System.Drawing.Point(10, 9);
            lblSuccursale.Name = "lblSuccursale";
            lblSuccursale.Size = new System.Drawing.Size(68, 15);
            lblSuccursale.TabIndex = 277;
            lblSuccursale.Text = "Succursale";
            // 
            // lblInfoMode
            // 
            lblInfoMode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblInfoMode.BackColor = System.Drawing.Color.Chocolate;
            lblInfoMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblInfoMode.Location = new System.Drawing.Point(-43, 58);
            lblInfoMode.Name = "lblInfoMode";
            lblInfoMode.Size = new System.Drawing.Size(1158, 26);
            lblInfoMode.TabIndex = 280;
            lblInfoMode.Text = "Entrée des données";
            lblInfoMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // qRibbonCaption1
            // 
            qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            qRibbonCaption1.Name = "qRibbonCaption1";
            qRibbonCaption1.Size = new System.Drawing.Size(1071, 28);
            qRibbonCaption1.TabIndex = 281;
            qRibbonCaption1.Text = Strings.en_CA.EntreeDesDonnees.EntreDonnees;
            // 
            // txtDateCreation
            // 
            txtDateCreation.Location = new System.Drawing.Point(117, 110);
            txtDateCreation.Name = "txtDateCreation";
            txtDateCreation.ReadOnly = true;
            txtDateCreation.Size = new System.Drawing.Size(182, 21);
            txtDateCreation.TabIndex = 291;
            txtDateCreation.TabStop = false;
            // 
            // lblDateCreation
            // 
            lblDateCreation.Location = new System.Drawing.Point(8, 106);
            lblDateCreation.Name = "lblDateCreation";
            lblDateCreation.Size = new System.Drawing.Size(78, 35);
            lblDateCreation.TabIndex = 290;
            lblDateCreation.Text = "Date de création";
            // 
            // txtProvisionTransport
            // 
            txtProvisionTransport.Location = new System.Drawing.Point(117, 22);
            txtProvisionTransport.Name = "txtProvisionTransport";
            txtProvisionTransport.Size = new System.Drawing.Size(182, 21);
            txtProvisionTransport.TabIndex = 20;
            txtProvisionTransport.TabStop = false;
            txtProvisionTransport.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtProvisionTransport.Validating += txtProvisionTransport_Validating;
            // 
            // lblProvisionTransport
            // 
            lblProvisionTransport.Location = new System.Drawing.Point(8, 16);
            lblProvisionTransport.Name = "lblProvisionTransport";
            lblProvisionTransport.Size = new System.Drawing.Size(78, 32);
            lblProvisionTransport.TabIndex = 286;
            lblProvisionTransport.Text = "Provision de transport";
            // 
            // lblCUP
            // 
            lblCUP.AutoSize = true;
            lblCUP.Location = new System.Drawing.Point(9, 53);
            lblCUP.Name = "lblCUP";
            lblCUP.Size = new System.Drawing.Size(102, 15);
            lblCUP.TabIndex = 288;
            lblCUP.Text = "CUP / Code barre";
            // 
            // txtCup
            // 
            txtCup.Location = new System.Drawing.Point(117, 51);
            txtCup.Name = "txtCup";
            txtCup.Size = new System.Drawing.Size(182, 21);
            txtCup.TabIndex = 21;
            txtCup.TabStop = false;
            // 
            // txtLargeur
            // 
            txtLargeur.Location = new System.Drawing.Point(671, 50);
            txtLargeur.Name = "txtLargeur";
            txtLargeur.Size = new System.Drawing.Size(73, 21);
            txtLargeur.TabIndex = 29;
            txtLargeur.TabStop = false;
            txtLargeur.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtLargeur.Validating += txtLargeur_Validating;
            // 
            // lblLargeur
            // 
            lblLargeur.AutoSize = true;
            lblLargeur.Location = new System.Drawing.Point(581, 54);
            lblLargeur.Name = "lblLargeur";
            lblLargeur.Size = new System.Drawing.Size(50, 15);
            lblLargeur.TabIndex = 297;
            lblLargeur.Text = "Largeur";
            // 
            // txtLongueur
            // 
            txtLongueur.Location = new System.Drawing.Point(671, 22);
            txtLongueur.Name = "txtLongueur";
            txtLongueur.Size = new System.Drawing.Size(73, 21);
            txtLongueur.TabIndex = 28;
            txtLongueur.TabStop = false;
            txtLongueur.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtLongueur.Validating += txtLongueur_Validating;
            // 
            // lblLongueur
            // 
            lblLongueur.AutoSize = true;
            lblLongueur.Location = new System.Drawing.Point(581, 25);
            lblLongueur.Name = "lblLongueur";
            lblLongueur.Size = new System.Drawing.Size(60, 15);
            lblLongueur.TabIndex = 295;
            lblLongueur.Text = "Longueur";
            // 
            // cmboxUAchat
            // 
            cmboxUAchat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmboxUAchat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cmboxUAchat.FormattingEnabled = true;
            cmboxUAchat.Location = new System.Drawing.Point(90, 109);
            cmboxUAchat.Name = "cmboxUAchat";
            cmboxUAchat.Size = new System.Drawing.Size(139, 23);
            cmboxUAchat.TabIndex = 27;
            cmboxUAchat.TabStop = false;
            cmboxUAchat.SelectedIndexChanged += cmboxUAchat_SelectedIndexChanged;
            // 
            // txtQteParContenant
            // 
            txtQteParContenant.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtQteParContenant.Location = new System.Drawing.Point(122, 23);
            txtQteParContenant.Name = "txtQteParContenant";
            txtQteParContenant.Size = new System.Drawing.Size(107, 21);
            txtQteParContenant.TabIndex = 23;
            txtQteParContenant.TabStop = false;
            txtQteParContenant.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtQteParContenant.Validating += txtQteParContenant_Validating;
            // 
            // lblNbrUnite
            // 
            lblNbrUnite.AutoSize = true;
            lblNbrUnite.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblNbrUnite.Location = new System.Drawing.Point(10, 26);
            lblNbrUnite.Name = "lblNbrUnite";
            lblNbrUnite.Size = new System.Drawing.Size(74, 15);
            lblNbrUnite.TabIndex = 292;
            lblNbrUnite.Text = "Nbre d'unité";
            // 
            // grpImpression
            // 
            grpImpression.Controls.Add(copies);
            grpImpression.Controls.Add(label3);
            grpImpression.Controls.Add(btnImprimer);
            grpImpression.Controls.Add(label1);
            grpImpression.Controls.Add(cmbImprimante);
            grpImpression.Controls.Add(lblImprimante);
            grpImpression.Controls.Add(cmbModele);
            grpImpression.Controls.Add(lblModele);
            grpImpression.Controls.Add(rdnImpressionManuelle);
            grpImpression.Controls.Add(rdnAutomatique);
            grpImpression.Location = new System.Drawing.Point(521, 345);
            grpImpression.Name = "grpImpression";
            grpImpression.Size = new System.Drawing.Size(538, 114);
            grpImpression.TabIndex = 306;
            grpImpression.Text = "Impression d'étiquettes";
            // 
            // copies
            // 
            copies.Location = new System.Drawing.Point(208, 43);
            copies.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            copies.Name = "copies";
            copies.Size = new System.Drawing.Size(54, 21);
            copies.TabIndex = 243;
            copies.TabStop = false;
            copies.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(205, 24);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(108, 15);
            label3.TabIndex = 313;
            label3.Text = "Nombre de copies";
            // 
            // btnImprimer
            // 
            btnImprimer.ColorScheme.ButtonBorder.SetColor("VistaBlack", System.Drawing.SystemColors.ControlDarkDark, false);
            btnImprimer.Image = null;
            btnImprimer.Location = new System.Drawing.Point(331, 81);
            btnImprimer.Name = "btnImprimer";
            btnImprimer.Size = new System.Drawing.Size(121, 27);
            btnImprimer.TabIndex = 245;
            btnImprimer.TabStop = false;
            btnImprimer.Text = "Imprimer";
            btnImprimer.Click += btnImprimer_Click;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label1.Location = new System.Drawing.Point(7, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(138, 15);
            label1.TabIndex = 311;
            label1.Text = "Impression étiquette";
            // 
            // cmbImprimante
            // 
            cmbImprimante.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbImprimante.FormattingEnabled = true;
            cmbImprimante.Location = new System.Drawing.Point(10, 84);
            cmbImprimante.Name = "cmbImprimante";
            cmbImprimante.Size = new System.Drawing.Size(303, 23);
            cmbImprimante.TabIndex = 244;
            cmbImprimante.TabStop = false;
            // 
            // lblImprimante
            // 
            lblImprimante.AutoSize = true;
            lblImprimante.Location = new System.Drawing.Point(7, 66);
            lblImprimante.Name = "lblImprimante";
            lblImprimante.Size = new System.Drawing.Size(70, 15);
            lblImprimante.TabIndex = 243;
            lblImprimante.Text = "Imprimante";
            // 
            // cmbModele
            // 
            cmbModele.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbModele.FormattingEnabled = true;
            cmbModele.Location = new System.Drawing.Point(10, 42);
            cmbModele.Name = "cmbModele";
            cmbModele.Size = new System.Drawing.Size(192, 23);
            cmbModele.TabIndex = 242;
            cmbModele.TabStop = false;
            cmbModele.SelectedIndexChanged += cmbModele_SelectedIndexChanged;
            // 
            // lblModele
            // 
            lblModele.AutoSize = true;
            lblModele.Location = new System.Drawing.Point(7, 24);
            lblModele.Name = "lblModele";
            lblModele.Size = new System.Drawing.Size(49, 15);
            lblModele.TabIndex = 241;
            lblModele.Text = "Modèle";
            // 
            // rdnImpressionManuelle
            // 
            rdnImpressionManuelle.AutoSize = true;
            rdnImpressionManuelle.Checked = true;
            rdnImpressionManuelle.Location = new System.Drawing.Point(331, 49);
            rdnImpressionManuelle.Name = "rdnImpressionManuelle";
            rdnImpressionManuelle.Size = new System.Drawing.Size(77, 19);
            rdnImpressionManuelle.TabIndex = 240;
            rdnImpressionManuelle.TabStop = true;
            rdnImpressionManuelle.Text = Strings.en_CA.EntreeDesDonnees.Manuelle;
            rdnImpressionManuelle.UseVisualStyleBackColor = true;
            // 
            // rdnAutomatique
            // 
            rdnAutomatique.AutoSize = true;
            rdnAutomatique.Location = new System.Drawing.Point(331, 30);
            rdnAutomatique.Name = "rdnAutomatique";
            rdnAutomatique.Size = new System.Drawing.Size(94, 19);
            rdnAutomatique.TabIndex = 239;
            rdnAutomatique.Text = Strings.en_CA.EntreeDesDonnees.Automatique;
            rdnAutomatique.UseVisualStyleBackColor = true;
            // 
            // label32
            // 
            label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label32.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            label32.Location = new System.Drawing.Point(5, 163);
            label32.Name = "label32";
            label32.Size = new System.Drawing.Size(18, 18);
            label32.TabIndex = 285;
            label32.Text = "*";
            // 
            // lblType
            // 
            lblType.AutoSize = true;
            lblType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblType.Location = new System.Drawing.Point(10, 112);
            lblType.Name = "lblType";
            lblType.Size = new System.Drawing.Size(33, 15);
            lblType.TabIndex = 307;
            lblType.Text = "Type";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(label13);
            groupBox1.Controls.Add(cmbFabricant);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(groupBox2);
            groupBox1.Controls.Add(txtMultipleDe);
            groupBox1.Controls.Add(txtBoiteParPalette);
            groupBox1.Controls.Add(chkProduitNonTaxable);
            groupBox1.Controls.Add(txtCollection);
            groupBox1.Controls.Add(label36);
            groupBox1.Controls.Add(chkMultipleDe);
            groupBox1.Controls.Add(btnLienExterne);
            groupBox1.Controls.Add(chkBoiteComplete);
            groupBox1.Controls.Add(lblPiedCarreTotal);
            groupBox1.Controls.Add(txtPiedCarreTotal);
            groupBox1.Controls.Add(txtDateCreation);
            groupBox1.Controls.Add(lblDateCreation);
            groupBox1.Controls.Add(txtProvisionTransport);
            groupBox1.Controls.Add(lblProvisionTransport);
            groupBox1.Controls.Add(lblCUP);
            groupBox1.Controls.Add(txtCup);
            groupBox1.Controls.Add(lblLongueur);
            groupBox1.Controls.Add(txtLongueur);
            groupBox1.Controls.Add(lblLargeur);
            groupBox1.Controls.Add(txtLargeur);
            groupBox1.Location = new System.Drawing.Point(12, 465);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(1047, 179);
            groupBox1.TabIndex = 308;
            groupBox1.Text = "Information du produit";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(7, 144);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(58, 15);
            label13.TabIndex = 336;
            label13.Text = "Fabricant";
            // 
            // cmbFabricant
            // 
            cmbFabricant.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            cmbFabricant.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            cmbFabricant.FormattingEnabled = true;
            cmbFabricant.Location = new System.Drawing.Point(117, 140);
            cmbFabricant.Name = "cmbFabricant";
            cmbFabricant.Size = new System.Drawing.Size(182, 23);
            cmbFabricant.TabIndex = 335;
            cmbFabricant.TabStop = false;
            cmbFabricant.SelectedIndexChanged += cmbFabricant_SelectedIndexChanged;
            // 
            // label4
            // 
            label4.Location = new System.Drawing.Point(581, 110);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(84, 32);
            label4.TabIndex = 319;
            label4.Text = "Boîte / Palette";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(txtEpaisseur);
            groupBox2.Controls.Add(lblEpaisseur);
            groupBox2.Controls.Add(txtPoid);
            groupBox2.Controls.Add(cmbPoid);
            groupBox2.Controls.Add(lblPoids);
            groupBox2.Controls.Add(txtQteParContenant);
            groupBox2.Controls.Add(lblNbrUnite);
            groupBox2.Controls.Add(cmboxUAchat);
            groupBox2.Controls.Add(lblType);
            groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            groupBox2.Location = new System.Drawing.Point(305, -1);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(242, 140);
            groupBox2.TabIndex = 20;
            groupBox2.TabStop = false;
            groupBox2.Text = "Contenant";
            // 
            // txtEpaisseur
            // 
            txtEpaisseur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtEpaisseur.Location = new System.Drawing.Point(122, 51);
            txtEpaisseur.Name = "txtEpaisseur";
            txtEpaisseur.Size = new System.Drawing.Size(68, 21);
            txtEpaisseur.TabIndex = 24;
            txtEpaisseur.TabStop = false;
            txtEpaisseur.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtEpaisseur.Validating += txtEpaisseur_Validating;
            // 
            // lblEpaisseur
            // 
            lblEpaisseur.AutoSize = true;
            lblEpaisseur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblEpaisseur.Location = new System.Drawing.Point(10, 56);
            lblEpaisseur.Name = "lblEpaisseur";
            lblEpaisseur.Size = new System.Drawing.Size(53, 13);
            lblEpaisseur.TabIndex = 330;
            lblEpaisseur.Text = "Épaisseur";
            // 
            // txtPoid
            // 
            txtPoid.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtPoid.Location = new System.Drawing.Point(122, 79);
            txtPoid.Name = "txtPoid";
            txtPoid.Size = new System.Drawing.Size(68, 21);
            txtPoid.TabIndex = 25;
            txtPoid.TabStop = false;
            txtPoid.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtPoid.Validating += txtPoid_Validating;
            // 
            // cmbPoid
            // 
            cmbPoid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbPoid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cmbPoid.FormattingEnabled = true;
            cmbPoid.Location = new System.Drawing.Point(194, 79);
            cmbPoid.Name = "cmbPoid";
            cmbPoid.Size = new System.Drawing.Size(35, 21);
            cmbPoid.TabIndex = 26;
            cmbPoid.TabStop = false;
            // 
            // lblPoids
            // 
            lblPoids.AutoSize = true;
            lblPoids.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblPoids.Location = new System.Drawing.Point(10, 82);
            lblPoids.Name = "lblPoids";
            lblPoids.Size = new System.Drawing.Size(38, 15);
            lblPoids.TabIndex = 329;
            lblPoids.Text = "Poids";
            // 
            // txtMultipleDe
            // 
            txtMultipleDe.Enabled = false;
            txtMultipleDe.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtMultipleDe.Location = new System.Drawing.Point(958, 64);
            txtMultipleDe.Name = "txtMultipleDe";
            txtMultipleDe.Size = new System.Drawing.Size(78, 21);
            txtMultipleDe.TabIndex = 32;
            txtMultipleDe.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtMultipleDe.TextChanged += txtMultipleDe_TextChanged;
            txtMultipleDe.Validating += txtMultipleDe_Validating;
            // 
            // txtBoiteParPalette
            // 
            txtBoiteParPalette.Location = new System.Drawing.Point(671, 110);
            txtBoiteParPalette.Name = "txtBoiteParPalette";
            txtBoiteParPalette.Size = new System.Drawing.Size(73, 21);
            txtBoiteParPalette.TabIndex = 31;
            txtBoiteParPalette.TabStop = false;
            txtBoiteParPalette.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // chkProduitNonTaxable
            // 
            chkProduitNonTaxable.AutoSize = true;
            chkProduitNonTaxable.Location = new System.Drawing.Point(801, 22);
            chkProduitNonTaxable.Name = "chkProduitNonTaxable";
            chkProduitNonTaxable.Size = new System.Drawing.Size(132, 19);
            chkProduitNonTaxable.TabIndex = 316;
            chkProduitNonTaxable.TabStop = false;
            chkProduitNonTaxable.Text = "Produit non taxable";
            chkProduitNonTaxable.UseVisualStyleBackColor = true;
            // 
            // txtCollection
            // 
            txtCollection.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtCollection.Location = new System.Drawing.Point(117, 80);
            txtCollection.MaxLength = 60;
            txtCollection.Name = "txtCollection";
            txtCollection.Size = new System.Drawing.Size(182, 21);
            txtCollection.TabIndex = 22;
            txtCollection.TabStop = false;
            // 
            // label36
            // 
            label36.AutoSize = true;
            label36.Location = new System.Drawing.Point(8, 81);
            label36.Name = "label36";
            label36.Size = new System.Drawing.Size(61, 15);
            label36.TabIndex = 315;
            label36.Text = "Collection";
            // 
            // chkMultipleDe
            // 
            chkMultipleDe.AutoSize = true;
            chkMultipleDe.Location = new System.Drawing.Point(801, 65);
            chkMultipleDe.Name = "chkMultipleDe";
            chkMultipleDe.Size = new System.Drawing.Size(151, 19);
            chkMultipleDe.TabIndex = 311;
            chkMultipleDe.TabStop = false;
            chkMultipleDe.Text = "Se vend en multiple de";
            chkMultipleDe.UseVisualStyleBackColor = true;
            chkMultipleDe.CheckedChanged += chkMultipleDe_CheckedChanged;
            // 
            // btnLienExterne
            // 
            btnLienExterne.Cursor = System.Windows.Forms.Cursors.Hand;
            btnLienExterne.FlatAppearance.BorderSize = 0;
            btnLienExterne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnLienExterne.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnLienExterne.Image = (System.Drawing.Image)resources.GetObject("btnLienExterne.Image");
            btnLienExterne.Location = new System.Drawing.Point(801, 94);
            btnLienExterne.Name = "btnLienExterne";
            btnLienExterne.Size = new System.Drawing.Size(117, 39);
            btnLienExterne.TabIndex = 310;
            btnLienExterne.TabStop = false;
            btnLienExterne.Text = "Lien externe";
            btnLienExterne.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnLienExterne.UseVisualStyleBackColor = true;
            btnLienExterne.Click += btnLienExterne_Click;
            // 
            // lblPiedCarreTotal
            // 
            lblPiedCarreTotal.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            lblPiedCarreTotal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            lblPiedCarreTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblPiedCarreTotal.Location = new System.Drawing.Point(584, 82);
            lblPiedCarreTotal.Name = "lblPiedCarreTotal";
            lblPiedCarreTotal.Size = new System.Drawing.Size(69, 18);
            lblPiedCarreTotal.TabIndex = 308;
            // 
            // txtPiedCarreTotal
            // 
            txtPiedCarreTotal.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtPiedCarreTotal.Location = new System.Drawing.Point(671, 78);
            txtPiedCarreTotal.Name = "txtPiedCarreTotal";
            txtPiedCarreTotal.Size = new System.Drawing.Size(73, 23);
            txtPiedCarreTotal.TabIndex = 30;
            txtPiedCarreTotal.TabStop = false;
            txtPiedCarreTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtPiedCarreTotal.TextChanged += txtPiedCarreTotal_TextChanged;
            txtPiedCarreTotal.Validating += txtPiedCarreTotal_Validating;
            // 
            // chkModifier
            // 
            chkModifier.AutoSize = true;
            chkModifier.Checked = true;
            chkModifier.CheckState = System.Windows.Forms.CheckState.Checked;
            chkModifier.Location = new System.Drawing.Point(117, 450);
            chkModifier.Name = "chkModifier";
            chkModifier.Size = new System.Drawing.Size(71, 19);
            chkModifier.TabIndex = 308;
            chkModifier.TabStop = false;
            chkModifier.Text = Strings.en_CA.EntreeDesDonnees.Modifier;
            chkModifier.UseVisualStyleBackColor = true;
            chkModifier.CheckedChanged += chkModifier_CheckedChanged;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label2.Location = new System.Drawing.Point(19, 451);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(80, 15);
            label2.TabIndex = 312;
            label2.Text = "Info produit";
            // 
            // qToolBar6
            // 
            qToolBar6.Configuration.CanClose = false;
            qToolBar6.Configuration.CanCustomize = false;
            qToolBar6.Configuration.CanFloat = false;
            qToolBar6.Configuration.CanMove = false;
            qToolBar6.Configuration.ExpandOnItemClick = true;
            qToolBar6.Location = new System.Drawing.Point(422, 27);
            qToolBar6.Name = "qToolBar6";
            qToolBar6.PersistGuid = new System.Guid("1b8f556a-5962-4b19-945a-0b91bbff478f");
            qToolBar6.RequestedPosition = 263;
            qToolBar6.RowIndex = 0;
            qToolBar6.Size = new System.Drawing.Size(181, 30);
            qToolBar6.TabIndex = 317;
            qToolBar6.Text = "qToolBar6";
            qToolBar6.ToolBarIndex = 1;
            qToolBar6.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] { qToolItem1 });
            // 
            // qToolItem1
            // 
            qToolItem1.Enabled = false;
            qToolItem1.Icon = (System.Drawing.Icon)resources.GetObject("qToolItem1.Icon");
            qToolItem1.Title = "Catalogue fournisseur";
            qToolItem1.ToolTip = "Effectuez une recherche dans le catalogue de produit de vos fournisseurs";
            // 
            // frmEntreeDesDonnees
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1071, 654);
            Controls.Add(label2);
            Controls.Add(groupBox1);
            Controls.Add(label32);
            Controls.Add(grpImpression);
            Controls.Add(qRibbonCaption1);
            Controls.Add(lblInfoMode);
            Controls.Add(grpQuantite);
            Controls.Add(chkModifier);
            Controls.Add(grpChampsObligatoires);
            Controls.Add(qToolBar2);
            Controls.Add(qToolBar);
            Controls.Add(qToolBar4);
            Controls.Add(qToolBar1);
            Controls.Add(qToolBar6);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "frmEntreeDesDonnees";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Entrée des données";
            FormClosing += frmEntreDesDonnees_FormClosing;
            Load += frmEntreeDesDonnees_Load;
            Shown += frmEntreDesDonnees_Shown;
            grpChampsObligatoires.ResumeLayout(false);
            grpChampsObligatoires.PerformLayout();
            grpQuantite.ResumeLayout(false);
            grpQuantite.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvLocStck).EndInit();
            ((System.ComponentModel.ISupportInitialize)qRibbonCaption1).EndInit();
            grpImpression.ResumeLayout(false);
            grpImpression.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)copies).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
