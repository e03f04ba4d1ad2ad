namespace RENSATIX
{
    public partial class frmBonDeCommande : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBonDeCommande));
            System.Windows.Forms.DataGridViewCellStyle dgvInventaireCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvInventaireCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvInventaireCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvInventaireCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvInventaireCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvInventaireCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvInventaireCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvInventaireCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvEntenteCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvEntenteCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvEntenteCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvEntenteCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvEntenteCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvEntenteCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvEntenteCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvEntentePrixCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvEntentePrixCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvEntentePrixCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvEntentePrixCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvEntentePrixCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvItemCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvItemCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvItemCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvItemCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvItemCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvItemCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvItemCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvItemCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvItemCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvItemCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvItemCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvItemCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvItemCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvItemCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dgvItemCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            qToolBarHost1 = new Qios.DevSuite.Components.QToolBarHost();
            customPanel1 = new RENSATIX.Flickering.CustomPanel();
            qToolBar = new Qios.DevSuite.Components.QToolBar();
            qitmPremier = new Qios.DevSuite.Components.QToolItem(components);
            qitmPrecedent = new Qios.DevSuite.Components.QToolItem(components);
            qitmSuivant = new Qios.DevSuite.Components.QToolItem(components);
            qitmDernier = new Qios.DevSuite.Components.QToolItem(components);
            qToolBar3 = new Qios.DevSuite.Components.QToolBar();
            qToolActivite = new Qios.DevSuite.Components.QToolItem(components);
            qToolProchainSuivi = new Qios.DevSuite.Components.QToolItem(components);
            qitmFloatingWindow = new Qios.DevSuite.Components.QToolItem(components);
            qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            qImprimer = new Qios.DevSuite.Components.QToolItem(components);
            qEnvoyerCourriel = new Qios.DevSuite.Components.QToolItem(components);
            qitmSynchroniserFournisseur = new Qios.DevSuite.Components.QToolItem(components);
            qtbEchImprimer = new Qios.DevSuite.Components.QToolBar();
            qImporterLigne = new Qios.DevSuite.Components.QToolItem(components);
            qImporter = new Qios.DevSuite.Components.QToolItem(components);
            qitmRapport = new Qios.DevSuite.Components.QToolItem(components);
            qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            qitmQuitter = new Qios.DevSuite.Components.QToolItem(components);
            qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(components);
            qitmCommanderTout = new Qios.DevSuite.Components.QMenuItem(components);
            qitmAnnuler = new Qios.DevSuite.Components.QToolItem(components);
            lblIdCommande = new System.Windows.Forms.Label();
            pictureBox6 = new System.Windows.Forms.PictureBox();
            lblNoCommande = new System.Windows.Forms.Label();
            txtNo = new System.Windows.Forms.TextBox();
            txtTransport = new System.Windows.Forms.TextBox();
            lblProvisionTransportTotal = new System.Windows.Forms.Label();
            txtTotalTaxe1 = new System.Windows.Forms.TextBox();
            lblTotalTaxe1 = new System.Windows.Forms.Label();
            txtSousTotal = new System.Windows.Forms.TextBox();
            lblSousTotal = new System.Windows.Forms.Label();
            txtTotalTaxe2 = new System.Windows.Forms.TextBox();
            lblTotalTaxe2 = new System.Windows.Forms.Label();
            txtTotal = new System.Windows.Forms.TextBox();
            lblTotalTotal = new System.Windows.Forms.Label();
            lblCoutTransport = new System.Windows.Forms.Label();
            txtFraisFixe = new System.Windows.Forms.TextBox();
            panSomme = new System.Windows.Forms.Panel();
            groupBox2 = new System.Windows.Forms.Panel();
            txtCouvrance = new System.Windows.Forms.TextBox();
            lblCouvrance = new System.Windows.Forms.Label();
            txtEpaisseur = new System.Windows.Forms.TextBox();
            lblEpaisseur = new System.Windows.Forms.Label();
            btnEnregistrementSupplementaire = new System.Windows.Forms.Button();
            txtMultipleDe = new System.Windows.Forms.TextBox();
            btnViderChampsDetails = new System.Windows.Forms.Button();
            btnAjouterItem = new System.Windows.Forms.Button();
            lblDeviseCout = new System.Windows.Forms.Label();
            lblDevisePrixReg = new System.Windows.Forms.Label();
            lblDeviseProvision = new System.Windows.Forms.Label();
            txtPoid = new System.Windows.Forms.TextBox();
            cmbPoid = new System.Windows.Forms.ComboBox();
            label24 = new System.Windows.Forms.Label();
            lblUM = new System.Windows.Forms.Label();
            lblMsgCommandeConvertie = new System.Windows.Forms.Label();
            txtNbreBoiteParPalette = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            txtQtePrBoite = new System.Windows.Forms.TextBox();
            cmbModeLivraison = new System.Windows.Forms.ComboBox();
            cmboxUMesure = new System.Windows.Forms.ComboBox();
            lblNbrUnite = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            chkAvisera = new System.Windows.Forms.CheckBox();
            txtPiedCarreTotal = new System.Windows.Forms.TextBox();
            lblPiedCarreTotal = new System.Windows.Forms.Label();
            chkBoiteComplete = new System.Windows.Forms.CheckBox();
            chkBackOrder = new System.Windows.Forms.CheckBox();
            txtLargeur = new System.Windows.Forms.TextBox();
            txtCouleur = new System.Windows.Forms.TextBox();
            txtStyle = new System.Windows.Forms.TextBox();
            txtLongueur = new System.Windows.Forms.TextBox();
            lblLargeur = new System.Windows.Forms.Label();
            lblLongueur = new System.Windows.Forms.Label();
            lblStyle = new System.Windows.Forms.Label();
            lblCouleur = new System.Windows.Forms.Label();
            cmboxCategorie = new System.Windows.Forms.ComboBox();
            txtCommande = new System.Windows.Forms.TextBox();
            txtCout = new System.Windows.Forms.TextBox();
            lblCategories = new System.Windows.Forms.Label();
            txtPrixVente = new System.Windows.Forms.TextBox();
            lblFournisseurProduit = new System.Windows.Forms.Label();
            lblCoutProduit = new System.Windows.Forms.Label();
            lblNoFournisseur = new System.Windows.Forms.Label();
            lblProvisionTransport = new System.Windows.Forms.Label();
            cmboxUVente = new System.Windows.Forms.ComboBox();
            lblPrixDetail = new System.Windows.Forms.Label();
            lblReceptionPrevueLe = new System.Windows.Forms.Label();
            txtFraisTransport = new System.Windows.Forms.TextBox();
            lblEtiquette = new System.Windows.Forms.Label();
            lblCommande = new System.Windows.Forms.Label();
            txtEtiquette = new System.Windows.Forms.TextBox();
            lblDescription = new System.Windows.Forms.Label();
            lblUniteMesure = new System.Windows.Forms.Label();
            lblCodeProduit = new System.Windows.Forms.Label();
            chdDateReception = new ControlesRensatix.ChoixDate();
            txtDescription = new System.Windows.Forms.TextBox();
            txtProduit = new System.Windows.Forms.TextBox();
            btnRechercheProduit = new System.Windows.Forms.PictureBox();
            chkResChezFourn = new System.Windows.Forms.CheckBox();
            lblMSRP = new System.Windows.Forms.Label();
            lblQteDisponibleFournisseur = new System.Windows.Forms.Label();
            chkMultipleDe = new System.Windows.Forms.CheckBox();
            lblFournisseurTelephone = new System.Windows.Forms.Label();
            lblTelephone = new System.Windows.Forms.Label();
            lblAdresse = new System.Windows.Forms.Label();
            lblFournisseurAdr = new System.Windows.Forms.Label();
            lblNoFourn = new System.Windows.Forms.Label();
            lblNom = new System.Windows.Forms.Label();
            btnFrmRecherche = new System.Windows.Forms.PictureBox();
            lblFournisseurWeb = new System.Windows.Forms.Label();
            lblCourriel = new System.Windows.Forms.Label();
            lblFournisseurTelecopieur = new System.Windows.Forms.Label();
            txtFournisseur = new System.Windows.Forms.TextBox();
            lblTelecopieur = new System.Windows.Forms.Label();
            lblFournisseurRessource = new System.Windows.Forms.Label();
            lblPersRess = new System.Windows.Forms.Label();
            lblNomFournisseur = new System.Windows.Forms.Label();
            imgList = new System.Windows.Forms.ImageList(components);
            tltpBoutons = new System.Windows.Forms.ToolTip(components);
            qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
            mnuRepeterCommande = new System.Windows.Forms.ToolStripMenuItem();
            mnuModifierSurcharge = new System.Windows.Forms.ToolStripMenuItem();
            mnuProfitabilite = new System.Windows.Forms.ToolStripMenuItem();
            mnuDiviserLaCommande = new System.Windows.Forms.ToolStripMenuItem();
            lblTransportNegocier = new System.Windows.Forms.Label();
            grpRappel = new System.Windows.Forms.GroupBox();
            lblCommentaireRappel = new System.Windows.Forms.Label();
            txtCommentaireRappel = new System.Windows.Forms.RichTextBox();
            cmbDateRappel = new System.Windows.Forms.ComboBox();
            dtpRappel = new ControlesRensatix.ChoixDate();
            lblDateRappel = new System.Windows.Forms.Label();
            lblSelonDateApprox = new System.Windows.Forms.Label();
            lblDescriptionFraisFixe = new System.Windows.Forms.Label();
            lblEnregistre = new System.Windows.Forms.Label();
            lblDeviseSousTotal = new System.Windows.Forms.Label();
            lblDeviseCoutTransport = new System.Windows.Forms.Label();
            lblDeviseProvisionTotal = new System.Windows.Forms.Label();
            lblDeviseTotal = new System.Windows.Forms.Label();
            btnDeviseEtrangere = new System.Windows.Forms.Button();
            btnDeviseDefault = new System.Windows.Forms.Button();
            contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(components);
            btnEnregistrerEtGenererNouveauStock = new System.Windows.Forms.ToolStripMenuItem();
            btnEnregistrerDansStockExistant = new System.Windows.Forms.ToolStripMenuItem();
            customTabCtrl2 = new RENSATIX.CustomCtrl.CustomTabCtrl();
            tabInventaire = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            dgvInventaire = new RENSATIX.CustomCtrl.CustomDataGridView();
            colonneEmplacement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colonneQuantite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colonneReserve = new System.Windows.Forms.DataGridViewTextBoxColumn();
            QteCommandee = new System.Windows.Forms.DataGridViewTextBoxColumn();
            disponible = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colonneMinimum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColMaximum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tabProvisionTransport = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            dgvEntente = new RENSATIX.CustomCtrl.CustomDataGridView();
            ColDescrip = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColUnite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColFixe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColFrequence = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tabEntentePrix = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            txtPrixNetPerso = new System.Windows.Forms.TextBox();
            label15 = new System.Windows.Forms.Label();
            txtEscompteSuppPerso = new System.Windows.Forms.TextBox();
            label14 = new System.Windows.Forms.Label();
            txtEscomptePerso = new System.Windows.Forms.TextBox();
            label13 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            txtDateDernierPrixPayer = new System.Windows.Forms.TextBox();
            label10 = new System.Windows.Forms.Label();
            txtDernierPrixPayer = new System.Windows.Forms.TextBox();
            label9 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            dgvEntentePrix = new RENSATIX.CustomCtrl.CustomDataGridView();
            ColCategorieEntentePrix = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColFabricant = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColEscompteSurPDSF = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColEscompteSupplementaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dgvItem = new RENSATIX.CustomCtrl.CustomDataGridView();
            ColLigne = new System.Windows.Forms.DataGridViewTextBoxColumn();
            sequence = new System.Windows.Forms.DataGridViewTextBoxColumn();
            produit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColDateReq = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColModeLiv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ACommander = new System.Windows.Forms.DataGridViewTextBoxColumn();
            qteCommande = new System.Windows.Forms.DataGridViewTextBoxColumn();
            qteRecu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            um = new System.Windows.Forms.DataGridViewTextBoxColumn();
            cout = new System.Windows.Forms.DataGridViewTextBoxColumn();
            fraisTransport = new System.Windows.Forms.DataGridViewTextBoxColumn();
            total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            supprimer = new System.Windows.Forms.DataGridViewImageColumn();
            customTabCtrl1 = new RENSATIX.CustomCtrl.CustomTabCtrl();
            tabDetail = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            lblConfigurerAdresseExpedition = new System.Windows.Forms.Label();
            cmbAdresseExpedition = new System.Windows.Forms.ComboBox();
            label5 = new System.Windows.Forms.Label();
            chkParPortail = new System.Windows.Forms.CheckBox();
            txtStatutCommande = new System.Windows.Forms.Label();
            txtPrepose = new System.Windows.Forms.TextBox();
            lblPrepose = new System.Windows.Forms.Label();
            lblSuccursaleALivrer = new System.Windows.Forms.Label();
            txtFacture = new System.Windows.Forms.TextBox();
            lblReference = new System.Windows.Forms.Label();
            lblVendeur = new System.Windows.Forms.Label();
            lblUsager = new System.Windows.Forms.Label();
            lblCommentaire = new System.Windows.Forms.Label();
            txtVendeur = new System.Windows.Forms.TextBox();
            lblUsagerDetail = new System.Windows.Forms.Label();
            btnAfficherUsager = new System.Windows.Forms.PictureBox();
            cmboxSuccursaleActive = new System.Windows.Forms.ComboBox();
            lblNomVendeur = new System.Windows.Forms.Label();
            lblDateCommande = new System.Windows.Forms.Label();
            chkParCourriel = new System.Windows.Forms.CheckBox();
            txtDateCommande = new System.Windows.Forms.TextBox();
            chkParTelephone = new System.Windows.Forms.CheckBox();
            chkCommandeConfirme = new System.Windows.Forms.CheckBox();
            txtCommentaire = new System.Windows.Forms.RichTextBox();
            lblStatutCommande = new System.Windows.Forms.Label();
            label23 = new System.Windows.Forms.Label();
            tabDetailSuite = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            txtCommentaireExpedition = new System.Windows.Forms.TextBox();
            label6 = new System.Windows.Forms.Label();
            txtAdresseLivraison3 = new System.Windows.Forms.TextBox();
            txtAdresseLivraison2 = new System.Windows.Forms.TextBox();
            txtAdresseLivraison = new System.Windows.Forms.TextBox();
            cmbAdresseLivraison = new System.Windows.Forms.ComboBox();
            label2 = new System.Windows.Forms.Label();
            tabDevise = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            txtTauxChange = new System.Windows.Forms.TextBox();
            lblTauxChange = new System.Windows.Forms.Label();
            lblExplicatifTauxChange = new System.Windows.Forms.Label();
            btnTauxActuel = new Qios.DevSuite.Components.QButton();
            cmbDevise = new System.Windows.Forms.ComboBox();
            label4 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            pnlMessageCoutProduit = new RENSATIX.Flickering.CustomPanel();
            label7 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(qToolBarHost1)).BeginInit();
            qToolBarHost1.SuspendLayout();
            customPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox6)).BeginInit();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(btnRechercheProduit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnFrmRecherche)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(qRibbonCaption1)).BeginInit();
            contextMenuStrip1.SuspendLayout();
            grpRappel.SuspendLayout();
            contextMenuStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(customTabCtrl2)).BeginInit();
            customTabCtrl2.SuspendLayout();
            tabInventaire.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvInventaire).BeginInit();
            tabProvisionTransport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvEntente).BeginInit();
            tabEntentePrix.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvEntentePrix).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)customTabCtrl1).BeginInit();
            customTabCtrl1.SuspendLayout();
            tabDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)btnAfficherUsager).BeginInit();
            tabDetailSuite.SuspendLayout();
            tabDevise.SuspendLayout();
            pnlMessageCoutProduit.SuspendLayout();
            SuspendLayout();
            // 
            // qToolBarHost1
            // 
            qToolBarHost1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            qToolBarHost1.Controls.Add(customPanel1);
            qToolBarHost1.Controls.Add(qToolBar3);
            qToolBarHost1.Controls.Add(qToolBar2);
            qToolBarHost1.Controls.Add(qtbEchImprimer);
            qToolBarHost1.Controls.Add(qToolBar1);
            qToolBarHost1.Location = new System.Drawing.Point(-5, 26);
            qToolBarHost1.Name = "qToolBarHost1";
            qToolBarHost1.PersistGuid = new System.Guid("9668f0cb-64c1-40a7-ab3b-457e47b969cb");
            qToolBarHost1.Size = new System.Drawing.Size(1270, 34);
            qToolBarHost1.TabIndex = 16;
            qToolBarHost1.Text = "qToolBarHost1";
            // 
            // customPanel1
            // 
            customPanel1.Controls.Add(qToolBar);
            customPanel1.Location = new System.Drawing.Point(1163, 0);
            customPanel1.Name = "customPanel1";
            customPanel1.Size = new System.Drawing.Size(112, 37);
            customPanel1.TabIndex = 220;
            // 
            // qToolBar
            // 
            qToolBar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            qToolBar.Configuration.CanClose = false;
            qToolBar.Configuration.CanCustomize = false;
            qToolBar.Configuration.CanFloat = false;
            qToolBar.Configuration.CanMove = false;
            qToolBar.Location = new System.Drawing.Point(3, 2);
            qToolBar.Name = "qToolBar";
            qToolBar.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            qToolBar.RequestedPosition = 1169;
            qToolBar.RowIndex = 0;
            qToolBar.Size = new System.Drawing.Size(102, 28);
            qToolBar.TabIndex = 209;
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
            // qToolBar3
            // 
            qToolBar3.Configuration.CanClose = false;
            qToolBar3.Configuration.CanCustomize = false;
            qToolBar3.Configuration.CanFloat = false;
            qToolBar3.Configuration.CanMove = false;
            qToolBar3.Location = new System.Drawing.Point(885, 2);
            qToolBar3.Name = "qToolBar3";
            qToolBar3.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            qToolBar3.RequestedPosition = 885;
            qToolBar3.RowIndex = 0;
            qToolBar3.Size = new System.Drawing.Size(206, 30);
            qToolBar3.TabIndex = 210;
            qToolBar3.Text = "Outils";
            qToolBar3.ToolBarIndex = 3;
            qToolBar3.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] { qToolActivite, qToolProchainSuivi, qitmFloatingWindow });
            // 
            // qToolActivite
            // 
            qToolActivite.Enabled = false;
            qToolActivite.Icon = (System.Drawing.Icon)resources.GetObject("qToolActivite.Icon");
            qToolActivite.Title = "Activités";
            qToolActivite.MenuItemActivated += qToolActivite_MenuItemActivated;
            // 
            // qToolProchainSuivi
            // 
            qToolProchainSuivi.Icon = (System.Drawing.Icon)resources.GetObject("qToolProchainSuivi.Icon");
            qToolProchainSuivi.Title = "Prochain suivi";
            qToolProchainSuivi.Visible = false;
            qToolProchainSuivi.MenuItemActivated += qToolProchainSuivi_MenuItemActivated;
            // 
            // qitmFloatingWindow
            // 
            qitmFloatingWindow.Icon = (System.Drawing.Icon)resources.GetObject("qitmFloatingWindow.Icon");
            qitmFloatingWindow.Title = "Fenêtre flottante";
            qitmFloatingWindow.MenuItemActivated += qitmFloatingWindow_MenuItemActivated;
            // 
            // qToolBar2
            // 
            qToolBar2.Configuration.CanClose = false;
            qToolBar2.Configuration.CanCustomize = false;
            qToolBar2.Configuration.CanFloat = false;
            qToolBar2.Configuration.CanMove = false;
            qToolBar2.Location = new System.Drawing.Point(275, 2);
            qToolBar2.Name = "qToolBar2";
            qToolBar2.PersistGuid = new System.Guid("1b8f556a-5962-4b19-945a-0b91bbff478f");
            qToolBar2.RequestedPosition = 275;
            qToolBar2.RowIndex = 0;
            qToolBar2.Size = new System.Drawing.Size(337, 30);
            qToolBar2.TabIndex = 32;
            qToolBar2.ToolBarIndex = 1;
            qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] { qImprimer, qEnvoyerCourriel, qitmSynchroniserFournisseur });
            // 
            // qImprimer
            // 
            qImprimer.Icon = (System.Drawing.Icon)resources.GetObject("qImprimer.Icon");
            qImprimer.Title = Strings.en_CA.BonCommande.Imprimer;
            qImprimer.MenuItemActivated += qImprimer_MenuItemActivated;
            // 
            // qEnvoyerCourriel
            // 
            qEnvoyerCourriel.Icon = (System.Drawing.Icon)resources.GetObject("qEnvoyerCourriel.Icon");
            qEnvoyerCourriel.Title = Strings.en_CA.BonCommande.Courriel;
            qEnvoyerCourriel.MenuItemActivated += qEnvoyerCourriel_MenuItemActivated;
            // 
            // qitmSynchroniserFournisseur
            // 
            qitmSynchroniserFournisseur.Enabled = false;
            qitmSynchroniserFournisseur.Icon = (System.Drawing.Icon)resources.GetObject("qitmSynchroniserFournisseur.Icon");
            qitmSynchroniserFournisseur.Title = "Synchroniser au fournisseur";
            qitmSynchroniserFournisseur.ToolTip = "Synchroniser la commande au fournisseur";
            qitmSynchroniserFournisseur.MenuItemActivated += qitmSynchroniserFournisseur_MenuItemActivated;
            // 
            // qtbEchImprimer
            // 
            qtbEchImprimer.Configuration.CanClose = false;
            qtbEchImprimer.Configuration.CanCustomize = false;
            qtbEchImprimer.Configuration.CanFloat = false;
            qtbEchImprimer.Configuration.CanMove = false;
            qtbEchImprimer.Location = new System.Drawing.Point(614, 2);
            qtbEchImprimer.Name = "qtbEchImprimer";
            qtbEchImprimer.PersistGuid = new System.Guid("1b8f556a-5962-4b19-945a-0b91bbff478f");
            qtbEchImprimer.RequestedPosition = 614;
            qtbEchImprimer.RowIndex = 0;
            qtbEchImprimer.Size = new System.Drawing.Size(269, 30);
            qtbEchImprimer.TabIndex = 31;
            qtbEchImprimer.ToolBarIndex = 2;
            qtbEchImprimer.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] { qImporterLigne, qImporter, qitmRapport });
            // 
            // qImporterLigne
            // 
            qImporterLigne.Enabled = false;
            qImporterLigne.Icon = (System.Drawing.Icon)resources.GetObject("qImporterLigne.Icon");
            qImporterLigne.Title = "Importer du BV";
            qImporterLigne.MenuItemActivated += qImporterLigne_MenuItemActivated;
            // 
            // qImporter
            // 
            qImporter.Enabled = false;
            qImporter.Icon = (System.Drawing.Icon)resources.GetObject("qImporter.Icon");
            qImporter.Title = Strings.en_CA.BonCommande.Importer;
            qImporter.MenuItemActivated += qImporterQteMin_MenuItemActivated;
            // 
            // qitmRapport
            // 
            qitmRapport.Icon = (System.Drawing.Icon)resources.GetObject("qitmRapport.Icon");
            qitmRapport.Title = "Rapport";
            qitmRapport.MenuItemActivated += qitmRapport_MenuItemActivated;
            // 
            // qToolBar1
            // 
            qToolBar1.Configuration.CanClose = false;
            qToolBar1.Configuration.CanCustomize = false;
            qToolBar1.Configuration.CanMove = false;
            qToolBar1.Location = new System.Drawing.Point(2, 2);
            qToolBar1.Name = "qToolBar1";
            qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            qToolBar1.RequestedPosition = 2;
            qToolBar1.RowIndex = 0;
            qToolBar1.Size = new System.Drawing.Size(271, 30);
            qToolBar1.TabIndex = 8;
            qToolBar1.Text = "Outils";
            qToolBar1.ToolBarIndex = 0;
            qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] { qitmQuitter, qitmEnregistrer, qitmAnnuler });
            // 
            // qitmQuitter
            // 
            qitmQuitter.Icon = (System.Drawing.Icon)resources.GetObject("qitmQuitter.Icon");
            qitmQuitter.Title = Strings.en_CA.BonCommande.Fermer;
            qitmQuitter.MenuItemActivated += qitmQuitter_MenuItemActivated;
            // 
            // qitmEnregistrer
            // 
            qitmEnregistrer.Icon = (System.Drawing.Icon)resources.GetObject("qitmEnregistrer.Icon");
            qitmEnregistrer.MenuItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] { qitmCommanderTout });
            qitmEnregistrer.Title = Strings.en_CA.BonCommande.Enregistrer;
            qitmEnregistrer.MenuItemActivated += qitmEnregistrer_MenuItemActivated;
            // 
            // qitmCommanderTout
            // 
            qitmCommanderTout.Title = "Enregistrer && Commander tout";
            qitmCommanderTout.MenuItemActivated += qitmCommanderTout_MenuItemActivated;
            // 
            // qitmAnnuler
            // 
            qitmAnnuler.Icon = (System.Drawing.Icon)resources.GetObject("qitmAnnuler.Icon");
            qitmAnnuler.Title = Strings.en_CA.BonCommande.ViderEcran;
            qitmAnnuler.MenuItemActivated += qitmAnnuler_MenuItemActivated;
            // 
            // lblIdCommande
            // 
            lblIdCommande.AutoSize = true;
            lblIdCommande.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblIdCommande.Location = new System.Drawing.Point(511, 64);
            lblIdCommande.Name = "lblIdCommande";
            lblIdCommande.Size = new System.Drawing.Size(0, 20);
            lblIdCommande.TabIndex = 210;
            lblIdCommande.Click += lblIdCommande_Click;
            // 
            // pictureBox6
            // 
            pictureBox6.BackColor = System.Drawing.Color.Transparent;
            pictureBox6.Cursor = System.Windows.Forms.Cursors.Hand;
            pictureBox6.Image = (System.Drawing.Image)resources.GetObject("pictureBox6.Image");
            pictureBox6.Location = new System.Drawing.Point(251, 68);
            pictureBox6.Name = "pictureBox6";
            pictureBox6.Size = new System.Drawing.Size(35, 23);
            pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pictureBox6.TabIndex = 208;
            pictureBox6.TabStop = false;
            pictureBox6.Click += pictureBox6_Click;
            // 
            // lblNoCommande
            // 
            lblNoCommande.AutoSize = true;
            lblNoCommande.BackColor = System.Drawing.Color.Transparent;
            lblNoCommande.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblNoCommande.ForeColor = System.Drawing.Color.Black;
            lblNoCommande.Location = new System.Drawing.Point(9, 72);
            lblNoCommande.Name = "lblNoCommande";
            lblNoCommande.Size = new System.Drawing.Size(105, 13);
            lblNoCommande.TabIndex = 187;
            lblNoCommande.Text = "No de commande";
            // 
            // txtNo
            // 
            txtNo.Location = new System.Drawing.Point(117, 68);
            txtNo.Name = "txtNo";
            txtNo.Size = new System.Drawing.Size(128, 21);
            txtNo.TabIndex = 0;
            txtNo.TabStop = false;
            txtNo.KeyDown += txtNo_KeyDown;
            txtNo.Validating += txtNo_Validating;
            // 
            // txtTransport
            // 
            txtTransport.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            txtTransport.Location = new System.Drawing.Point(1144, 432);
            txtTransport.Name = "txtTransport";
            txtTransport.ReadOnly = true;
            txtTransport.Size = new System.Drawing.Size(80, 21);
            txtTransport.TabIndex = 154;
            txtTransport.TabStop = false;
            txtTransport.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblProvisionTransportTotal
            // 
            lblProvisionTransportTotal.Location = new System.Drawing.Point(1057, 426);
            lblProvisionTransportTotal.Name = "lblProvisionTransportTotal";
            lblProvisionTransportTotal.Size = new System.Drawing.Size(91, 34);
            lblProvisionTransportTotal.TabIndex = 153;
            lblProvisionTransportTotal.Text = "Provision de transport";
            // 
            // txtTotalTaxe1
            // 
            txtTotalTaxe1.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            txtTotalTaxe1.Location = new System.Drawing.Point(1144, 490);
            txtTotalTaxe1.Name = "txtTotalTaxe1";
            txtTotalTaxe1.ReadOnly = true;
            txtTotalTaxe1.Size = new System.Drawing.Size(80, 21);
            txtTotalTaxe1.TabIndex = 152;
            txtTotalTaxe1.TabStop = false;
            txtTotalTaxe1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTotalTaxe1
            // 
            lblTotalTaxe1.AutoSize = true;
            lblTotalTaxe1.Location = new System.Drawing.Point(1057, 493);
            lblTotalTaxe1.Name = "lblTotalTaxe1";
            lblTotalTaxe1.Size = new System.Drawing.Size(39, 15);
            lblTotalTaxe1.TabIndex = 151;
            lblTotalTaxe1.Text = "T.P.S.";
            // 
            // txtSousTotal
            // 
            txtSousTotal.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            txtSousTotal.Location = new System.Drawing.Point(1144, 359);
            txtSousTotal.Name = "txtSousTotal";
            txtSousTotal.ReadOnly = true;
            txtSousTotal.Size = new System.Drawing.Size(80, 21);
            txtSousTotal.TabIndex = 150;
            txtSousTotal.TabStop = false;
            txtSousTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblSousTotal
            // 
            lblSousTotal.AutoSize = true;
            lblSousTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblSousTotal.Location = new System.Drawing.Point(1057, 362);
            lblSousTotal.Name = "lblSousTotal";
            lblSousTotal.Size = new System.Drawing.Size(64, 13);
            lblSousTotal.TabIndex = 149;
            lblSousTotal.Text = "Sous-total";
            // 
            // txtTotalTaxe2
            // 
            txtTotalTaxe2.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            txtTotalTaxe2.Location = new System.Drawing.Point(1144, 526);
            txtTotalTaxe2.Name = "txtTotalTaxe2";
            txtTotalTaxe2.ReadOnly = true;
            txtTotalTaxe2.Size = new System.Drawing.Size(80, 21);
            txtTotalTaxe2.TabIndex = 158;
            txtTotalTaxe2.TabStop = false;
            txtTotalTaxe2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTotalTaxe2
            // 
            lblTotalTaxe2.AutoSize = true;
            lblTotalTaxe2.Location = new System.Drawing.Point(1057, 529);
            lblTotalTaxe2.Name = "lblTotalTaxe2";
            lblTotalTaxe2.Size = new System.Drawing.Size(38, 15);
            lblTotalTaxe2.TabIndex = 157;
            lblTotalTaxe2.Text = "T.V.P.";
            // 
            // txtTotal
            // 
            txtTotal.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            txtTotal.Location = new System.Drawing.Point(1144, 562);
            txtTotal.Name = "txtTotal";
            txtTotal.ReadOnly = true;
            txtTotal.Size = new System.Drawing.Size(80, 21);
            txtTotal.TabIndex = 156;
            txtTotal.TabStop = false;
            txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTotalTotal
            // 
            lblTotalTotal.AutoSize = true;
            lblTotalTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblTotalTotal.Location = new System.Drawing.Point(1057, 566);
            lblTotalTotal.Name = "lblTotalTotal";
            lblTotalTotal.Size = new System.Drawing.Size(36, 13);
            lblTotalTotal.TabIndex = 155;
            lblTotalTotal.Text = "Total";
            // 
            // lblCoutTransport
            // 
            lblCoutTransport.Location = new System.Drawing.Point(1057, 390);
            lblCoutTransport.Name = "lblCoutTransport";
            lblCoutTransport.Size = new System.Drawing.Size(91, 30);
            lblCoutTransport.TabIndex = 214;
            lblCoutTransport.Text = "Coût de transport";
            // 
            // txtFraisFixe
            // 
            txtFraisFixe.Location = new System.Drawing.Point(1144, 396);
            txtFraisFixe.Name = "txtFraisFixe";
            txtFraisFixe.Size = new System.Drawing.Size(80, 21);
            txtFraisFixe.TabIndex = 213;
            txtFraisFixe.TabStop = false;
            txtFraisFixe.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtFraisFixe.Validating += txtFraisFixe_Validating;
            // 
            // panSomme
            // 
            panSomme.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            panSomme.BackColor = System.Drawing.Color.White;
            panSomme.Location = new System.Drawing.Point(1061, 472);
            panSomme.Name = "panSomme";
            panSomme.Size = new System.Drawing.Size(190, 1);
            panSomme.TabIndex = 159;
            // 
            // groupBox2
            // 
            groupBox2.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            groupBox2.Controls.Add(txtCouvrance);
            groupBox2.Controls.Add(lblCouvrance);
            groupBox2.Controls.Add(txtEpaisseur);
            groupBox2.Controls.Add(lblEpaisseur);
            groupBox2.Controls.Add(btnEnregistrementSupplementaire);
            groupBox2.Controls.Add(txtMultipleDe);
            groupBox2.Controls.Add(btnViderChampsDetails);
            groupBox2.Controls.Add(btnAjouterItem);
            groupBox2.Controls.Add(lblDeviseCout);
            groupBox2.Controls.Add(lblDevisePrixReg);
            groupBox2.Controls.Add(lblDeviseProvision);
            groupBox2.Controls.Add(txtPoid);
            groupBox2.Controls.Add(cmbPoid);
            groupBox2.Controls.Add(label24);
            groupBox2.Controls.Add(lblUM);
            groupBox2.Controls.Add(lblMsgCommandeConvertie);
            groupBox2.Controls.Add(txtNbreBoiteParPalette);
            groupBox2.Controls.Add(label3);
            groupBox2.Controls.Add(txtQtePrBoite);
            groupBox2.Controls.Add(cmbModeLivraison);
            groupBox2.Controls.Add(cmboxUMesure);
            groupBox2.Controls.Add(lblNbrUnite);
            groupBox2.Controls.Add(label1);
            groupBox2.Controls.Add(chkAvisera);
            groupBox2.Controls.Add(txtPiedCarreTotal);
            groupBox2.Controls.Add(lblPiedCarreTotal);
            groupBox2.Controls.Add(chkBoiteComplete);
            groupBox2.Controls.Add(chkBackOrder);
            groupBox2.Controls.Add(txtLargeur);
            groupBox2.Controls.Add(txtCouleur);
            groupBox2.Controls.Add(txtStyle);
            groupBox2.Controls.Add(txtLongueur);
            groupBox2.Controls.Add(lblLargeur);
            groupBox2.Controls.Add(lblLongueur);
            groupBox2.Controls.Add(lblStyle);
            groupBox2.Controls.Add(lblCouleur);
            groupBox2.Controls.Add(cmboxCategorie);
            groupBox2.Controls.Add(txtCommande);
            groupBox2.Controls.Add(txtCout);
            groupBox2.Controls.Add(lblCategories);
            groupBox2.Controls.Add(txtPrixVente);
            groupBox2.Controls.Add(lblFournisseurProduit);
            groupBox2.Controls.Add(lblCoutProduit);
            groupBox2.Controls.Add(lblNoFournisseur);
            groupBox2.Controls.Add(lblProvisionTransport);
            groupBox2.Controls.Add(cmboxUVente);
            groupBox2.Controls.Add(lblPrixDetail);
            groupBox2.Controls.Add(lblReceptionPrevueLe);
            groupBox2.Controls.Add(txtFraisTransport);
            groupBox2.Controls.Add(lblEtiquette);
            groupBox2.Controls.Add(lblCommande);
            groupBox2.Controls.Add(txtEtiquette);
            groupBox2.Controls.Add(lblDescription);
            groupBox2.Controls.Add(lblUniteMesure);
            groupBox2.Controls.Add(lblCodeProduit);
            groupBox2.Controls.Add(chdDateReception);
            groupBox2.Controls.Add(txtDescription);
            groupBox2.Controls.Add(txtProduit);
            groupBox2.Controls.Add(btnRechercheProduit);
            groupBox2.Controls.Add(chkResChezFourn);
            groupBox2.Controls.Add(lblMSRP);
            groupBox2.Controls.Add(lblQteDisponibleFournisseur);
            groupBox2.Controls.Add(chkMultipleDe);
            groupBox2.Enabled = false;
            groupBox2.Location = new System.Drawing.Point(3, 328);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(823, 271);
            groupBox2.TabIndex = 8;
            // 
            // txtCouvrance
            // 
            txtCouvrance.Location = new System.Drawing.Point(226, 245);
            txtCouvrance.Name = "txtCouvrance";
            txtCouvrance.Size = new System.Drawing.Size(47, 21);
            txtCouvrance.TabIndex = 21;
            txtCouvrance.TabStop = false;
            txtCouvrance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblCouvrance
            // 
            lblCouvrance.AutoSize = true;
            lblCouvrance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblCouvrance.Location = new System.Drawing.Point(222, 229);
            lblCouvrance.Name = "lblCouvrance";
            lblCouvrance.Size = new System.Drawing.Size(65, 15);
            lblCouvrance.TabIndex = 323;
            lblCouvrance.Text = "Couvrance";
            // 
            // txtEpaisseur
            // 
            txtEpaisseur.Location = new System.Drawing.Point(166, 245);
            txtEpaisseur.Name = "txtEpaisseur";
            txtEpaisseur.Size = new System.Drawing.Size(47, 21);
            txtEpaisseur.TabIndex = 20;
            txtEpaisseur.TabStop = false;
            txtEpaisseur.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblEpaisseur
            // 
            lblEpaisseur.AutoSize = true;
            lblEpaisseur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblEpaisseur.Location = new System.Drawing.Point(160, 229);
            lblEpaisseur.Name = "lblEpaisseur";
            lblEpaisseur.Size = new System.Drawing.Size(62, 15);
            lblEpaisseur.TabIndex = 321;
            lblEpaisseur.Text = "Épaisseur";
            // 
            // btnEnregistrementSupplementaire
            // 
            btnEnregistrementSupplementaire.Cursor = System.Windows.Forms.Cursors.Hand;
            btnEnregistrementSupplementaire.FlatAppearance.BorderSize = 0;
            btnEnregistrementSupplementaire.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnEnregistrementSupplementaire.Image = (System.Drawing.Image)resources.GetObject("btnEnregistrementSupplementaire.Image");
            btnEnregistrementSupplementaire.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnEnregistrementSupplementaire.Location = new System.Drawing.Point(798, 247);
            btnEnregistrementSupplementaire.Name = "btnEnregistrementSupplementaire";
            btnEnregistrementSupplementaire.Size = new System.Drawing.Size(23, 23);
            btnEnregistrementSupplementaire.TabIndex = 319;
            btnEnregistrementSupplementaire.TabStop = false;
            btnEnregistrementSupplementaire.UseVisualStyleBackColor = true;
            btnEnregistrementSupplementaire.Visible = false;
            btnEnregistrementSupplementaire.Click += btnEnregistrementSupplementaire_Click;
            // 
            // txtMultipleDe
            // 
            txtMultipleDe.Enabled = false;
            txtMultipleDe.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtMultipleDe.Location = new System.Drawing.Point(540, 245);
            txtMultipleDe.Name = "txtMultipleDe";
            txtMultipleDe.Size = new System.Drawing.Size(72, 21);
            txtMultipleDe.TabIndex = 28;
            txtMultipleDe.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtMultipleDe.TextChanged += txtMultipleDe_TextChanged;
            txtMultipleDe.Validating += txtMultipleDe_Validating;
            // 
            // btnViderChampsDetails
            // 
            btnViderChampsDetails.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            btnViderChampsDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            btnViderChampsDetails.Cursor = System.Windows.Forms.Cursors.Hand;
            btnViderChampsDetails.FlatAppearance.BorderSize = 0;
            btnViderChampsDetails.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnViderChampsDetails.Image = Properties.Resources.Undo;
            btnViderChampsDetails.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnViderChampsDetails.Location = new System.Drawing.Point(710, 228);
            btnViderChampsDetails.Name = "btnViderChampsDetails";
            btnViderChampsDetails.Size = new System.Drawing.Size(40, 40);
            btnViderChampsDetails.TabIndex = 4;
            btnViderChampsDetails.TabStop = false;
            btnViderChampsDetails.UseVisualStyleBackColor = false;
            btnViderChampsDetails.Click += btnViderChampsDetails_Click;
            btnViderChampsDetails.KeyDown += btnViderChampsDetails_KeyDown;
            // 
            // btnAjouterItem
            // 
            btnAjouterItem.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            btnAjouterItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            btnAjouterItem.Cursor = System.Windows.Forms.Cursors.Hand;
            btnAjouterItem.FlatAppearance.BorderSize = 0;
            btnAjouterItem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnAjouterItem.Image = Properties.Resources.disk;
            btnAjouterItem.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnAjouterItem.Location = new System.Drawing.Point(756, 228);
            btnAjouterItem.Name = "btnAjouterItem";
            btnAjouterItem.Size = new System.Drawing.Size(40, 40);
            btnAjouterItem.TabIndex = 30;
            btnAjouterItem.UseVisualStyleBackColor = false;
            btnAjouterItem.Click += btnAjouterItem_Click;
            // 
            // lblDeviseCout
            // 
            lblDeviseCout.AutoSize = true;
            lblDeviseCout.Location = new System.Drawing.Point(789, 39);
            lblDeviseCout.Name = "lblDeviseCout";
            lblDeviseCout.Size = new System.Drawing.Size(33, 15);
            lblDeviseCout.TabIndex = 316;
            lblDeviseCout.Text = "USD";
            lblDeviseCout.Visible = false;
            // 
            // lblDevisePrixReg
            // 
            lblDevisePrixReg.AutoSize = true;
            lblDevisePrixReg.Location = new System.Drawing.Point(789, 97);
            lblDevisePrixReg.Name = "lblDevisePrixReg";
            lblDevisePrixReg.Size = new System.Drawing.Size(33, 15);
            lblDevisePrixReg.TabIndex = 315;
            lblDevisePrixReg.Text = "USD";
            lblDevisePrixReg.Visible = false;
            // 
            // lblDeviseProvision
            // 
            lblDeviseProvision.AutoSize = true;
            lblDeviseProvision.Location = new System.Drawing.Point(637, 97);
            lblDeviseProvision.Name = "lblDeviseProvision";
            lblDeviseProvision.Size = new System.Drawing.Size(33, 15);
            lblDeviseProvision.TabIndex = 314;
            lblDeviseProvision.Text = "USD";
            lblDeviseProvision.Visible = false;
            // 
            // txtPoid
            // 
            txtPoid.Location = new System.Drawing.Point(292, 245);
            txtPoid.Name = "txtPoid";
            txtPoid.Size = new System.Drawing.Size(41, 21);
            txtPoid.TabIndex = 22;
            txtPoid.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtPoid.Validating += txtPoid_Validating;
            // 
            // cmbPoid
            // 
            cmbPoid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbPoid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cmbPoid.FormattingEnabled = true;
            cmbPoid.Location = new System.Drawing.Point(335, 245);
            cmbPoid.Name = "cmbPoid";
            cmbPoid.Size = new System.Drawing.Size(35, 21);
            cmbPoid.TabIndex = 23;
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label24.Location = new System.Drawing.Point(289, 229);
            label24.Name = "label24";
            label24.Size = new System.Drawing.Size(38, 15);
            label24.TabIndex = 313;
            label24.Text = "Poids";
            // 
            // lblUM
            // 
            lblUM.AutoSize = true;
            lblUM.Location = new System.Drawing.Point(640, 39);
            lblUM.Name = "lblUM";
            lblUM.Size = new System.Drawing.Size(0, 15);
            lblUM.TabIndex = 234;
            // 
            // lblMsgCommandeConvertie
            // 
            lblMsgCommandeConvertie.AutoSize = true;
            lblMsgCommandeConvertie.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblMsgCommandeConvertie.ForeColor = System.Drawing.Color.DarkRed;
            lblMsgCommandeConvertie.Location = new System.Drawing.Point(388, 1);
            lblMsgCommandeConvertie.Name = "lblMsgCommandeConvertie";
            lblMsgCommandeConvertie.Size = new System.Drawing.Size(399, 17);
            lblMsgCommandeConvertie.TabIndex = 233;
            lblMsgCommandeConvertie.Text = "Ce produit est convertie en mètre carré à l'impression";
            lblMsgCommandeConvertie.Visible = false;
            // 
            // txtNbreBoiteParPalette
            // 
            txtNbreBoiteParPalette.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtNbreBoiteParPalette.Location = new System.Drawing.Point(292, 195);
            txtNbreBoiteParPalette.Name = "txtNbreBoiteParPalette";
            txtNbreBoiteParPalette.Size = new System.Drawing.Size(60, 21);
            txtNbreBoiteParPalette.TabIndex = 16;
            txtNbreBoiteParPalette.TabStop = false;
            txtNbreBoiteParPalette.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtNbreBoiteParPalette.Validating += txtNbreBoiteParPalette_Validating;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label3.Location = new System.Drawing.Point(289, 180);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(110, 15);
            label3.TabIndex = 231;
            label3.Text = "Nbre boîte / palette";
            // 
            // txtQtePrBoite
            // 
            txtQtePrBoite.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtQtePrBoite.Location = new System.Drawing.Point(292, 149);
            txtQtePrBoite.Name = "txtQtePrBoite";
            txtQtePrBoite.Size = new System.Drawing.Size(60, 21);
            txtQtePrBoite.TabIndex = 12;
            txtQtePrBoite.TabStop = false;
            txtQtePrBoite.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtQtePrBoite.KeyDown += txtQtePrBoite_KeyDown;
            txtQtePrBoite.Validating += txtQtePrBoite_Validating;
            // 
            // cmbModeLivraison
            // 
            cmbModeLivraison.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbModeLivraison.FormattingEnabled = true;
            cmbModeLivraison.Location = new System.Drawing.Point(540, 195);
            cmbModeLivraison.Name = "cmbModeLivraison";
            cmbModeLivraison.Size = new System.Drawing.Size(248, 23);
            cmbModeLivraison.TabIndex = 29;
            cmbModeLivraison.SelectedIndexChanged += cmbModeLivraison_SelectedIndexChanged;
            // 
            // cmboxUMesure
            // 
            cmboxUMesure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmboxUMesure.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cmboxUMesure.FormattingEnabled = true;
            cmboxUMesure.Location = new System.Drawing.Point(358, 149);
            cmboxUMesure.Name = "cmboxUMesure";
            cmboxUMesure.Size = new System.Drawing.Size(164, 23);
            cmboxUMesure.TabIndex = 13;
            cmboxUMesure.TabStop = false;
            cmboxUMesure.KeyDown += cmboxUMesure_KeyDown_1;
            // 
            // lblNbrUnite
            // 
            lblNbrUnite.AutoSize = true;
            lblNbrUnite.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblNbrUnite.Location = new System.Drawing.Point(289, 133);
            lblNbrUnite.Name = "lblNbrUnite";
            lblNbrUnite.Size = new System.Drawing.Size(143, 15);
            lblNbrUnite.TabIndex = 187;
            lblNbrUnite.Text = "Nbre d'unité / Emballage";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label1.Location = new System.Drawing.Point(537, 180);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(104, 15);
            label1.TabIndex = 228;
            label1.Text = "Mode de livraison";
            // 
            // chkAvisera
            // 
            chkAvisera.AutoSize = true;
            chkAvisera.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chkAvisera.Location = new System.Drawing.Point(692, 119);
            chkAvisera.Name = "chkAvisera";
            chkAvisera.Size = new System.Drawing.Size(65, 19);
            chkAvisera.TabIndex = 227;
            chkAvisera.TabStop = false;
            chkAvisera.Text = "Avisera";
            chkAvisera.UseVisualStyleBackColor = true;
            chkAvisera.CheckedChanged += chkAvisera_CheckedChanged;
            // 
            // txtPiedCarreTotal
            // 
            txtPiedCarreTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtPiedCarreTotal.Location = new System.Drawing.Point(452, 195);
            txtPiedCarreTotal.Name = "txtPiedCarreTotal";
            txtPiedCarreTotal.Size = new System.Drawing.Size(70, 21);
            txtPiedCarreTotal.TabIndex = 17;
            txtPiedCarreTotal.TabStop = false;
            txtPiedCarreTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtPiedCarreTotal.TextChanged += txtPiedCarreTotal_TextChanged;
            txtPiedCarreTotal.Validating += txtPiedCarreTotal_Validating;
            // 
            // lblPiedCarreTotal
            // 
            lblPiedCarreTotal.AutoSize = true;
            lblPiedCarreTotal.BackColor = System.Drawing.Color.Transparent;
            lblPiedCarreTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblPiedCarreTotal.Location = new System.Drawing.Point(449, 180);
            lblPiedCarreTotal.Name = "lblPiedCarreTotal";
            lblPiedCarreTotal.Size = new System.Drawing.Size(0, 15);
            lblPiedCarreTotal.TabIndex = 226;
            lblPiedCarreTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkBoiteComplete
            // 
            chkBoiteComplete.AutoSize = true;
            chkBoiteComplete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chkBoiteComplete.Location = new System.Drawing.Point(385, 227);
            chkBoiteComplete.Name = "chkBoiteComplete";
            chkBoiteComplete.Size = new System.Drawing.Size(123, 19);
            chkBoiteComplete.TabIndex = 226;
            chkBoiteComplete.TabStop = false;
            chkBoiteComplete.Text = Strings.en_CA.BonCommande.VendBoite;
            chkBoiteComplete.UseVisualStyleBackColor = true;
            chkBoiteComplete.CheckedChanged += chkBoiteComplete_CheckedChanged;
            // 
            // chkBackOrder
            // 
            chkBackOrder.AutoSize = true;
            chkBackOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chkBackOrder.Location = new System.Drawing.Point(692, 140);
            chkBackOrder.Name = "chkBackOrder";
            chkBackOrder.Size = new System.Drawing.Size(84, 19);
            chkBackOrder.TabIndex = 223;
            chkBackOrder.TabStop = false;
            chkBackOrder.Text = Strings.en_CA.BonCommande.BackOrder;
            chkBackOrder.UseVisualStyleBackColor = true;
            chkBackOrder.CheckedChanged += chkBackOrder_CheckedChanged;
            // 
            // txtLargeur
            // 
            txtLargeur.Location = new System.Drawing.Point(84, 245);
            txtLargeur.Name = "txtLargeur";
            txtLargeur.Size = new System.Drawing.Size(62, 21);
            txtLargeur.TabIndex = 19;
            txtLargeur.TabStop = false;
            txtLargeur.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtLargeur.TextChanged += txtLargeur_TextChanged;
            txtLargeur.KeyDown += txtLargeur_KeyDown;
            // 
            // txtCouleur
            // 
            txtCouleur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtCouleur.Location = new System.Drawing.Point(166, 195);
            txtCouleur.MinimumSize = new System.Drawing.Size(108, 21);
            txtCouleur.Name = "txtCouleur";
            txtCouleur.Size = new System.Drawing.Size(108, 21);
            txtCouleur.TabIndex = 15;
            txtCouleur.TabStop = false;
            txtCouleur.KeyDown += txtCouleur_KeyDown;
            // 
            // txtStyle
            // 
            txtStyle.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtStyle.Location = new System.Drawing.Point(166, 149);
            txtStyle.MinimumSize = new System.Drawing.Size(108, 21);
            txtStyle.Name = "txtStyle";
            txtStyle.Size = new System.Drawing.Size(108, 21);
            txtStyle.TabIndex = 11;
            txtStyle.TabStop = false;
            txtStyle.KeyDown += txtStyle_KeyDown;
            // 
            // txtLongueur
            // 
            txtLongueur.Location = new System.Drawing.Point(8, 245);
            txtLongueur.MinimumSize = new System.Drawing.Size(4, 21);
            txtLongueur.Name = "txtLongueur";
            txtLongueur.Size = new System.Drawing.Size(62, 21);
            txtLongueur.TabIndex = 18;
            txtLongueur.TabStop = false;
            txtLongueur.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtLongueur.KeyDown += txtLongueur_KeyDown;
            // 
            // lblLargeur
            // 
            lblLargeur.AutoSize = true;
            lblLargeur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblLargeur.Location = new System.Drawing.Point(80, 229);
            lblLargeur.Name = "lblLargeur";
            lblLargeur.Size = new System.Drawing.Size(50, 15);
            lblLargeur.TabIndex = 220;
            lblLargeur.Text = "Largeur";
            // 
            // lblLongueur
            // 
            lblLongueur.AutoSize = true;
            lblLongueur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblLongueur.Location = new System.Drawing.Point(6, 229);
            lblLongueur.Name = "lblLongueur";
            lblLongueur.Size = new System.Drawing.Size(60, 15);
            lblLongueur.TabIndex = 218;
            lblLongueur.Text = "Longueur";
            // 
            // lblStyle
            // 
            lblStyle.AutoSize = true;
            lblStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblStyle.Location = new System.Drawing.Point(162, 133);
            lblStyle.Name = "lblStyle";
            lblStyle.Size = new System.Drawing.Size(33, 15);
            lblStyle.TabIndex = 222;
            lblStyle.Text = "Style";
            // 
            // lblCouleur
            // 
            lblCouleur.AutoSize = true;
            lblCouleur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblCouleur.Location = new System.Drawing.Point(163, 180);
            lblCouleur.Name = "lblCouleur";
            lblCouleur.Size = new System.Drawing.Size(50, 15);
            lblCouleur.TabIndex = 220;
            lblCouleur.Text = "Couleur";
            // 
            // cmboxCategorie
            // 
            cmboxCategorie.BackColor = System.Drawing.SystemColors.Window;
            cmboxCategorie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmboxCategorie.Enabled = false;
            cmboxCategorie.FormattingEnabled = true;
            cmboxCategorie.Location = new System.Drawing.Point(8, 149);
            cmboxCategorie.Name = "cmboxCategorie";
            cmboxCategorie.Size = new System.Drawing.Size(138, 23);
            cmboxCategorie.TabIndex = 10;
            cmboxCategorie.TabStop = false;
            cmboxCategorie.KeyDown += cmboxCategorie_KeyDown;
            // 
            // txtCommande
            // 
            txtCommande.Location = new System.Drawing.Point(540, 36);
            txtCommande.MinimumSize = new System.Drawing.Size(97, 20);
            txtCommande.Name = "txtCommande";
            txtCommande.Size = new System.Drawing.Size(97, 21);
            txtCommande.TabIndex = 24;
            txtCommande.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtCommande.Validating += txtCommande_Validating;
            // 
            // txtCout
            // 
            txtCout.Location = new System.Drawing.Point(692, 36);
            txtCout.Name = "txtCout";
            txtCout.Size = new System.Drawing.Size(97, 21);
            txtCout.TabIndex = 25;
            txtCout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtCout.Validating += txtCout_Validating;
            // 
            // lblCategories
            // 
            lblCategories.AutoSize = true;
            lblCategories.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblCategories.Location = new System.Drawing.Point(6, 133);
            lblCategories.Name = "lblCategories";
            lblCategories.Size = new System.Drawing.Size(66, 15);
            lblCategories.TabIndex = 215;
            lblCategories.Text = "Catégories";
            // 
            // txtPrixVente
            // 
            txtPrixVente.Location = new System.Drawing.Point(692, 94);
            txtPrixVente.Name = "txtPrixVente";
            txtPrixVente.Size = new System.Drawing.Size(97, 21);
            txtPrixVente.TabIndex = 27;
            txtPrixVente.TabStop = false;
            txtPrixVente.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtPrixVente.Validating += txtPrixVente_Validating;
            // 
            // lblFournisseurProduit
            // 
            lblFournisseurProduit.BackColor = System.Drawing.Color.FromArgb(215, 219, 224);
            lblFournisseurProduit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            lblFournisseurProduit.ForeColor = System.Drawing.SystemColors.HotTrack;
            lblFournisseurProduit.Location = new System.Drawing.Point(8, 94);
            lblFournisseurProduit.Name = "lblFournisseurProduit";
            lblFournisseurProduit.Size = new System.Drawing.Size(150, 21);
            lblFournisseurProduit.TabIndex = 214;
            lblFournisseurProduit.Validating += lblFournisseurProduit_Validating;
            // 
            // lblCoutProduit
            // 
            lblCoutProduit.AutoSize = true;
            lblCoutProduit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblCoutProduit.Location = new System.Drawing.Point(690, 21);
            lblCoutProduit.Name = "lblCoutProduit";
            lblCoutProduit.Size = new System.Drawing.Size(90, 15);
            lblCoutProduit.TabIndex = 192;
            lblCoutProduit.Text = "Coût du produit";
            // 
            // lblNoFournisseur
            // 
            lblNoFournisseur.AutoSize = true;
            lblNoFournisseur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblNoFournisseur.Location = new System.Drawing.Point(6, 79);
            lblNoFournisseur.Name = "lblNoFournisseur";
            lblNoFournisseur.Size = new System.Drawing.Size(104, 15);
            lblNoFournisseur.TabIndex = 213;
            lblNoFournisseur.Text = "No du fournisseur";
            // 
            // lblProvisionTransport
            // 
            lblProvisionTransport.AutoSize = true;
            lblProvisionTransport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblProvisionTransport.Location = new System.Drawing.Point(537, 78);
            lblProvisionTransport.Name = "lblProvisionTransport";
            lblProvisionTransport.Size = new System.Drawing.Size(125, 15);
            lblProvisionTransport.TabIndex = 207;
            lblProvisionTransport.Text = "Provision de transport";
            // 
            // cmboxUVente
            // 
            cmboxUVente.BackColor = System.Drawing.SystemColors.Window;
            cmboxUVente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmboxUVente.FormattingEnabled = true;
            cmboxUVente.Location = new System.Drawing.Point(8, 195);
            cmboxUVente.Name = "cmboxUVente";
            cmboxUVente.Size = new System.Drawing.Size(138, 23);
            cmboxUVente.TabIndex = 14;
            cmboxUVente.TabStop = false;
            cmboxUVente.SelectedIndexChanged += cmboxUVente_SelectedIndexChanged;
            cmboxUVente.KeyDown += cmboxUMesure_KeyDown;
            // 
            // lblPrixDetail
            // 
            lblPrixDetail.AutoSize = true;
            lblPrixDetail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblPrixDetail.Location = new System.Drawing.Point(690, 78);
            lblPrixDetail.Name = "lblPrixDetail";
            lblPrixDetail.Size = new System.Drawing.Size(102, 15);
            lblPrixDetail.TabIndex = 194;
            lblPrixDetail.Text = "Prix de détail rég.";
            // 
            // lblReceptionPrevueLe
            // 
            lblReceptionPrevueLe.AutoSize = true;
            lblReceptionPrevueLe.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblReceptionPrevueLe.Location = new System.Drawing.Point(537, 133);
            lblReceptionPrevueLe.Name = "lblReceptionPrevueLe";
            lblReceptionPrevueLe.Size = new System.Drawing.Size(116, 15);
            lblReceptionPrevueLe.TabIndex = 198;
            lblReceptionPrevueLe.Text = "Réception prévue le";
            // 
            // txtFraisTransport
            // 
            txtFraisTransport.Location = new System.Drawing.Point(540, 94);
            txtFraisTransport.Name = "txtFraisTransport";
            txtFraisTransport.Size = new System.Drawing.Size(97, 21);
            txtFraisTransport.TabIndex = 26;
            txtFraisTransport.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtFraisTransport.Validating += txtFraisTransport_Validating;
            // 
            // lblEtiquette
            // 
            lblEtiquette.AutoSize = true;
            lblEtiquette.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblEtiquette.Location = new System.Drawing.Point(163, 79);
            lblEtiquette.Name = "lblEtiquette";
            lblEtiquette.Size = new System.Drawing.Size(55, 15);
            lblEtiquette.TabIndex = 197;
            lblEtiquette.Text = "Étiquette";
            // 
            // lblCommande
            // 
            lblCommande.AutoSize = true;
            lblCommande.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblCommande.Location = new System.Drawing.Point(537, 21);
            lblCommande.Name = "lblCommande";
            lblCommande.Size = new System.Drawing.Size(72, 15);
            lblCommande.TabIndex = 202;
            lblCommande.Text = "Commandé";
            lblCommande.Click += lblCommande_Click;
            // 
            // txtEtiquette
            // 
            txtEtiquette.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtEtiquette.Location = new System.Drawing.Point(166, 94);
            txtEtiquette.Name = "txtEtiquette";
            txtEtiquette.Size = new System.Drawing.Size(356, 21);
            txtEtiquette.TabIndex = 9;
            txtEtiquette.TabStop = false;
            txtEtiquette.KeyDown += txtEtiquette_KeyDown;
            // 
            // lblDescription
            // 
            lblDescription.AutoSize = true;
            lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblDescription.Location = new System.Drawing.Point(163, 21);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new System.Drawing.Size(69, 15);
            lblDescription.TabIndex = 186;
            lblDescription.Text = "Description";
            lblDescription.Click += lblDescription_Click;
            // 
            // lblUniteMesure
            // 
            lblUniteMesure.AutoSize = true;
            lblUniteMesure.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblUniteMesure.Location = new System.Drawing.Point(6, 180);
            lblUniteMesure.Name = "lblUniteMesure";
            lblUniteMesure.Size = new System.Drawing.Size(98, 15);
            lblUniteMesure.TabIndex = 185;
            lblUniteMesure.Text = "Unité de mesure";
            // 
            // lblCodeProduit
            // 
            lblCodeProduit.AutoSize = true;
            lblCodeProduit.Cursor = System.Windows.Forms.Cursors.Default;
            lblCodeProduit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblCodeProduit.ForeColor = System.Drawing.SystemColors.ControlText;
            lblCodeProduit.Location = new System.Drawing.Point(6, 21);
            lblCodeProduit.Name = "lblCodeProduit";
            lblCodeProduit.Size = new System.Drawing.Size(94, 15);
            lblCodeProduit.TabIndex = 184;
            lblCodeProduit.Text = "Code de produit";
            // 
            // chdDateReception
            // 
            chdDateReception.CalendrierOuvert = false;
            chdDateReception.Date = new System.DateTime(0L);
            chdDateReception.DateSaisie = null;
            chdDateReception.DateTexte = null;
            chdDateReception.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            chdDateReception.FormatAfficheDate = null;
            chdDateReception.Location = new System.Drawing.Point(540, 149);
            chdDateReception.Margin = new System.Windows.Forms.Padding(4);
            chdDateReception.MinimumSize = new System.Drawing.Size(31, 31);
            chdDateReception.Name = "chdDateReception";
            chdDateReception.Size = new System.Drawing.Size(120, 31);
            chdDateReception.TabIndex = 28;
            chdDateReception.DateValide += chdDateReception_DateValide;
            chdDateReception.Validating += chdDateReception_Validating;
            // 
            // txtDescription
            // 
            txtDescription.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtDescription.Location = new System.Drawing.Point(166, 36);
            txtDescription.Name = "txtDescription";
            txtDescription.Size = new System.Drawing.Size(356, 21);
            txtDescription.TabIndex = 8;
            txtDescription.EnabledChanged += txtDescription_EnabledChanged;
            txtDescription.TextChanged += txtDescription_TextChanged;
            txtDescription.KeyDown += txtDescription_KeyDown;
            // 
            // txtProduit
            // 
            txtProduit.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtProduit.Location = new System.Drawing.Point(8, 36);
            txtProduit.Name = "txtProduit";
            txtProduit.Size = new System.Drawing.Size(115, 21);
            txtProduit.TabIndex = 7;
            txtProduit.TextChanged += txtProduit_TextChanged;
            txtProduit.KeyDown += txtProduit_KeyDown;
            txtProduit.KeyPress += txtProduit_KeyPress;
            txtProduit.Validating += txtProduit_Validating;
            // 
            // btnRechercheProduit
            // 
            btnRechercheProduit.BackColor = System.Drawing.Color.Transparent;
            btnRechercheProduit.Cursor = System.Windows.Forms.Cursors.Hand;
            btnRechercheProduit.Image = (System.Drawing.Image)resources.GetObject("btnRechercheProduit.Image");
            btnRechercheProduit.Location = new System.Drawing.Point(131, 36);
            btnRechercheProduit.Name = "btnRechercheProduit";
            btnRechercheProduit.Size = new System.Drawing.Size(28, 23);
            btnRechercheProduit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            btnRechercheProduit.TabIndex = 174;
            btnRechercheProduit.TabStop = false;
            btnRechercheProduit.Click += btnRechercheProduit_Click;
            // 
            // chkResChezFourn
            // 
            chkResChezFourn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chkResChezFourn.Location = new System.Drawing.Point(692, 158);
            chkResChezFourn.Name = "chkResChezFourn";
            chkResChezFourn.Size = new System.Drawing.Size(118, 35);
            chkResChezFourn.TabIndex = 229;
            chkResChezFourn.TabStop = false;
            chkResChezFourn.Text = "Réservé chez le fournisseur";
            chkResChezFourn.UseVisualStyleBackColor = true;
            chkResChezFourn.CheckedChanged += chkResChezFourn_CheckedChanged;
            // 
            // lblMSRP
            // 
            lblMSRP.AutoSize = true;
            lblMSRP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblMSRP.ForeColor = System.Drawing.Color.DarkRed;
            lblMSRP.Location = new System.Drawing.Point(690, 59);
            lblMSRP.Name = "lblMSRP";
            lblMSRP.Size = new System.Drawing.Size(51, 15);
            lblMSRP.TabIndex = 318;
            lblMSRP.Text = "MRSP:";
            lblMSRP.Visible = false;
            // 
            // lblQteDisponibleFournisseur
            // 
            lblQteDisponibleFournisseur.AutoSize = true;
            lblQteDisponibleFournisseur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblQteDisponibleFournisseur.ForeColor = System.Drawing.Color.DarkRed;
            lblQteDisponibleFournisseur.Location = new System.Drawing.Point(537, 59);
            lblQteDisponibleFournisseur.Name = "lblQteDisponibleFournisseur";
            lblQteDisponibleFournisseur.Size = new System.Drawing.Size(40, 15);
            lblQteDisponibleFournisseur.TabIndex = 317;
            lblQteDisponibleFournisseur.Text = "Disp:";
            lblQteDisponibleFournisseur.Visible = false;
            // 
            // chkMultipleDe
            // 
            chkMultipleDe.AutoSize = true;
            chkMultipleDe.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chkMultipleDe.Location = new System.Drawing.Point(385, 247);
            chkMultipleDe.Name = "chkMultipleDe";
            chkMultipleDe.Size = new System.Drawing.Size(151, 19);
            chkMultipleDe.TabIndex = 230;
            chkMultipleDe.TabStop = false;
            chkMultipleDe.Text = "Se vend en multiple de";
            chkMultipleDe.UseVisualStyleBackColor = true;
            chkMultipleDe.CheckedChanged += chkMultipleDe_CheckedChanged;
            // 
            // lblFournisseurTelephone
            // 
            lblFournisseurTelephone.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            lblFournisseurTelephone.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            lblFournisseurTelephone.ForeColor = System.Drawing.SystemColors.HotTrack;
            lblFournisseurTelephone.Location = new System.Drawing.Point(117, 254);
            lblFournisseurTelephone.Name = "lblFournisseurTelephone";
            lblFournisseurTelephone.Size = new System.Drawing.Size(169, 18);
            lblFournisseurTelephone.TabIndex = 216;
            // 
            // lblTelephone
            // 
            lblTelephone.AutoSize = true;
            lblTelephone.Location = new System.Drawing.Point(9, 255);
            lblTelephone.Name = "lblTelephone";
            lblTelephone.Size = new System.Drawing.Size(66, 15);
            lblTelephone.TabIndex = 217;
            lblTelephone.Text = "Téléphone";
            // 
            // lblAdresse
            // 
            lblAdresse.AutoSize = true;
            lblAdresse.Location = new System.Drawing.Point(9, 190);
            lblAdresse.Name = "lblAdresse";
            lblAdresse.Size = new System.Drawing.Size(51, 15);
            lblAdresse.TabIndex = 214;
            lblAdresse.Text = "Adresse";
            // 
            // lblFournisseurAdr
            // 
            lblFournisseurAdr.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            lblFournisseurAdr.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            lblFournisseurAdr.ForeColor = System.Drawing.SystemColors.HotTrack;
            lblFournisseurAdr.Location = new System.Drawing.Point(117, 190);
            lblFournisseurAdr.Name = "lblFournisseurAdr";
            lblFournisseurAdr.Size = new System.Drawing.Size(169, 60);
            lblFournisseurAdr.TabIndex = 215;
            // 
            // lblNoFourn
            // 
            lblNoFourn.AutoSize = true;
            lblNoFourn.Location = new System.Drawing.Point(9, 119);
            lblNoFourn.Name = "lblNoFourn";
            lblNoFourn.Size = new System.Drawing.Size(104, 15);
            lblNoFourn.TabIndex = 213;
            lblNoFourn.Text = "No du fournisseur";
            // 
            // lblNom
            // 
            lblNom.AutoSize = true;
            lblNom.Location = new System.Drawing.Point(9, 144);
            lblNom.Name = "lblNom";
            lblNom.Size = new System.Drawing.Size(34, 15);
            lblNom.TabIndex = 212;
            lblNom.Text = "Nom";
            // 
            // btnFrmRecherche
            // 
            btnFrmRecherche.BackColor = System.Drawing.Color.Transparent;
            btnFrmRecherche.Cursor = System.Windows.Forms.Cursors.Hand;
            btnFrmRecherche.Image = (System.Drawing.Image)resources.GetObject("btnFrmRecherche.Image");
            btnFrmRecherche.Location = new System.Drawing.Point(251, 116);
            btnFrmRecherche.Name = "btnFrmRecherche";
            btnFrmRecherche.Size = new System.Drawing.Size(35, 23);
            btnFrmRecherche.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            btnFrmRecherche.TabIndex = 211;
            btnFrmRecherche.TabStop = false;
            btnFrmRecherche.Click += btnFrmRecherche_Click;
            // 
            // lblFournisseurWeb
            // 
            lblFournisseurWeb.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            lblFournisseurWeb.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            lblFournisseurWeb.ForeColor = System.Drawing.SystemColors.HotTrack;
            lblFournisseurWeb.Location = new System.Drawing.Point(117, 298);
            lblFournisseurWeb.Name = "lblFournisseurWeb";
            lblFournisseurWeb.Size = new System.Drawing.Size(169, 18);
            lblFournisseurWeb.TabIndex = 6;
            // 
            // lblCourriel
            // 
            lblCourriel.AutoSize = true;
            lblCourriel.Location = new System.Drawing.Point(9, 299);
            lblCourriel.Name = "lblCourriel";
            lblCourriel.Size = new System.Drawing.Size(50, 15);
            lblCourriel.TabIndex = 8;
            lblCourriel.Text = "Courriel";
            // 
            // lblFournisseurTelecopieur
            // 
            lblFournisseurTelecopieur.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            lblFournisseurTelecopieur.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            lblFournisseurTelecopieur.ForeColor = System.Drawing.SystemColors.HotTrack;
            lblFournisseurTelecopieur.Location = new System.Drawing.Point(117, 276);
            lblFournisseurTelecopieur.Name = "lblFournisseurTelecopieur";
            lblFournisseurTelecopieur.Size = new System.Drawing.Size(169, 18);
            lblFournisseurTelecopieur.TabIndex = 5;
            // 
            // txtFournisseur
            // 
            txtFournisseur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtFournisseur.Location = new System.Drawing.Point(117, 116);
            txtFournisseur.Name = "txtFournisseur";
            txtFournisseur.Size = new System.Drawing.Size(128, 21);
            txtFournisseur.TabIndex = 0;
            txtFournisseur.TextChanged += txtFournisseur_TextChanged;
            txtFournisseur.KeyDown += txtFournisseur_KeyDown;
            txtFournisseur.Validating += txtFournisseur_Validating;
            // 
            // lblTelecopieur
            // 
            lblTelecopieur.AutoSize = true;
            lblTelecopieur.Location = new System.Drawing.Point(9, 279);
            lblTelecopieur.Name = "lblTelecopieur";
            lblTelecopieur.Size = new System.Drawing.Size(27, 15);
            lblTelecopieur.TabIndex = 6;
            lblTelecopieur.Text = "Fax";
            // 
            // lblFournisseurRessource
            // 
            lblFournisseurRessource.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            lblFournisseurRessource.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            lblFournisseurRessource.ForeColor = System.Drawing.SystemColors.HotTrack;
            lblFournisseurRessource.Location = new System.Drawing.Point(117, 167);
            lblFournisseurRessource.Name = "lblFournisseurRessource";
            lblFournisseurRessource.Size = new System.Drawing.Size(169, 18);
            lblFournisseurRessource.TabIndex = 2;
            // 
            // lblPersRess
            // 
            lblPersRess.AutoSize = true;
            lblPersRess.Location = new System.Drawing.Point(9, 167);
            lblPersRess.Name = "lblPersRess";
            lblPersRess.Size = new System.Drawing.Size(64, 15);
            lblPersRess.TabIndex = 0;
            lblPersRess.Text = "Pers. ress.";
            // 
            // lblNomFournisseur
            // 
            lblNomFournisseur.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            lblNomFournisseur.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            lblNomFournisseur.ForeColor = System.Drawing.SystemColors.HotTrack;
            lblNomFournisseur.Location = new System.Drawing.Point(117, 144);
            lblNomFournisseur.Name = "lblNomFournisseur";
            lblNomFournisseur.Size = new System.Drawing.Size(169, 18);
            lblNomFournisseur.TabIndex = 1;
            // 
            // imgList
            // 
            imgList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imgList.ImageStream");
            imgList.TransparentColor = System.Drawing.Color.Transparent;
            imgList.Images.SetKeyName(0, "shop");
            imgList.Images.SetKeyName(1, "localisation");
            // 
            // tltpBoutons
            // 
            tltpBoutons.AutoPopDelay = 5000;
            tltpBoutons.InitialDelay = 50;
            tltpBoutons.ReshowDelay = 10;
            // 
            // qRibbonCaption1
            // 
            qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            qRibbonCaption1.Name = "qRibbonCaption1";
            qRibbonCaption1.Size = new System.Drawing.Size(1271, 28);
            qRibbonCaption1.TabIndex = 32;
            qRibbonCaption1.Text = null;
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuRepeterCommande, mnuModifierSurcharge, mnuProfitabilite, mnuDiviserLaCommande });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new System.Drawing.Size(225, 108);
            // 
            // mnuRepeterCommande
            // 
            mnuRepeterCommande.Image = (System.Drawing.Image)resources.GetObject("mnuRepeterCommande.Image");
            mnuRepeterCommande.Name = "mnuRepeterCommande";
            mnuRepeterCommande.Size = new System.Drawing.Size(224, 26);
            mnuRepeterCommande.Text = "Répéter la commande";
            mnuRepeterCommande.Click += mnuRepeterCommande_Click;
            // 
            // mnuModifierSurcharge
            // 
            mnuModifierSurcharge.Image = Properties.Resources.pencil;
            mnuModifierSurcharge.Name = "mnuModifierSurcharge";
            mnuModifierSurcharge.Size = new System.Drawing.Size(224, 26);
            mnuModifierSurcharge.Text = "Modifier la surcharge";
            mnuModifierSurcharge.Click += mnuModifierSurcharge_Click;
            // 
            // mnuProfitabilite
            // 
            mnuProfitabilite.Image = (System.Drawing.Image)resources.GetObject("mnuProfitabilite.Image");
            mnuProfitabilite.Name = "mnuProfitabilite";
            mnuProfitabilite.Size = new System.Drawing.Size(224, 26);
            mnuProfitabilite.Text = "Profitabilité";
            mnuProfitabilite.Click += mnuProfitabilite_Click;
            // 
            // mnuDiviserLaCommande
            // 
            mnuDiviserLaCommande.Image = (System.Drawing.Image)resources.GetObject("mnuDiviserLaCommande.Image");
            mnuDiviserLaCommande.Name = "mnuDiviserLaCommande";
            mnuDiviserLaCommande.Size = new System.Drawing.Size(224, 26);
            mnuDiviserLaCommande.Text = "Diviser la ligne commandée";
            mnuDiviserLaCommande.Click += mnuDiviserLaCommande_Click;
            // 
            // lblTransportNegocier
            // 
            lblTransportNegocier.BackColor = System.Drawing.Color.Transparent;
            lblTransportNegocier.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblTransportNegocier.ForeColor = System.Drawing.Color.Firebrick;
            lblTransportNegocier.Location = new System.Drawing.Point(824, 355);
            lblTransportNegocier.Name = "lblTransportNegocier";
            lblTransportNegocier.Size = new System.Drawing.Size(226, 227);
            lblTransportNegocier.TabIndex = 215;
            lblTransportNegocier.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // grpRappel
            // 
            grpRappel.Controls.Add(lblCommentaireRappel);
            grpRappel.Controls.Add(txtCommentaireRappel);
            grpRappel.Controls.Add(cmbDateRappel);
            grpRappel.Controls.Add(dtpRappel);
            grpRappel.Controls.Add(lblDateRappel);
            grpRappel.Controls.Add(lblSelonDateApprox);
            grpRappel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            grpRappel.Location = new System.Drawing.Point(831, 328);
            grpRappel.Name = "grpRappel";
            grpRappel.Size = new System.Drawing.Size(226, 249);
            grpRappel.TabIndex = 216;
            grpRappel.TabStop = false;
            grpRappel.Text = "Rappel";
            grpRappel.Visible = false;
            grpRappel.VisibleChanged += grpRappel_VisibleChanged;
            // 
            // lblCommentaireRappel
            // 
            lblCommentaireRappel.AutoSize = true;
            lblCommentaireRappel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblCommentaireRappel.Location = new System.Drawing.Point(8, 142);
            lblCommentaireRappel.Name = "lblCommentaireRappel";
            lblCommentaireRappel.Size = new System.Drawing.Size(82, 15);
            lblCommentaireRappel.TabIndex = 199;
            lblCommentaireRappel.Text = "Commentaire";
            // 
            // txtCommentaireRappel
            // 
            txtCommentaireRappel.Location = new System.Drawing.Point(12, 160);
            txtCommentaireRappel.MaxLength = 255;
            txtCommentaireRappel.Name = "txtCommentaireRappel";
            txtCommentaireRappel.Size = new System.Drawing.Size(207, 80);
            txtCommentaireRappel.TabIndex = 3;
            txtCommentaireRappel.TabStop = false;
            txtCommentaireRappel.Text = "";
            // 
            // cmbDateRappel
            // 
            cmbDateRappel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbDateRappel.FormattingEnabled = true;
            cmbDateRappel.Location = new System.Drawing.Point(12, 45);
            cmbDateRappel.Name = "cmbDateRappel";
            cmbDateRappel.Size = new System.Drawing.Size(207, 23);
            cmbDateRappel.TabIndex = 2;
            cmbDateRappel.TabStop = false;
            cmbDateRappel.SelectedIndexChanged += cmbDateRappel_SelectedIndexChanged;
            // 
            // dtpRappel
            // 
            dtpRappel.CalendrierOuvert = false;
            dtpRappel.Date = new System.DateTime(2015, 7, 6, 0, 0, 0, 0);
            dtpRappel.DateSaisie = null;
            dtpRappel.DateTexte = null;
            dtpRappel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dtpRappel.FormatAfficheDate = "";
            dtpRappel.Location = new System.Drawing.Point(12, 97);
            dtpRappel.Margin = new System.Windows.Forms.Padding(4);
            dtpRappel.MinimumSize = new System.Drawing.Size(27, 27);
            dtpRappel.Name = "dtpRappel";
            dtpRappel.Size = new System.Drawing.Size(208, 27);
            dtpRappel.TabIndex = 1;
            dtpRappel.TabStop = false;
            // 
            // lblDateRappel
            // 
            lblDateRappel.AutoSize = true;
            lblDateRappel.Location = new System.Drawing.Point(8, 77);
            lblDateRappel.Name = "lblDateRappel";
            lblDateRappel.Size = new System.Drawing.Size(88, 15);
            lblDateRappel.TabIndex = 0;
            lblDateRappel.Text = "Date de rappel";
            // 
            // lblSelonDateApprox
            // 
            lblSelonDateApprox.AutoSize = true;
            lblSelonDateApprox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            lblSelonDateApprox.Location = new System.Drawing.Point(8, 31);
            lblSelonDateApprox.Name = "lblSelonDateApprox";
            lblSelonDateApprox.Size = new System.Drawing.Size(137, 13);
            lblSelonDateApprox.TabIndex = 200;
            lblSelonDateApprox.Text = "Selon la date approximative";
            // 
            // lblDescriptionFraisFixe
            // 
            lblDescriptionFraisFixe.AutoSize = true;
            lblDescriptionFraisFixe.Location = new System.Drawing.Point(846, 330);
            lblDescriptionFraisFixe.Name = "lblDescriptionFraisFixe";
            lblDescriptionFraisFixe.Size = new System.Drawing.Size(0, 15);
            lblDescriptionFraisFixe.TabIndex = 211;
            // 
            // lblEnregistre
            // 
            lblEnregistre.AutoSize = true;
            lblEnregistre.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            lblEnregistre.Location = new System.Drawing.Point(823, 580);
            lblEnregistre.Name = "lblEnregistre";
            lblEnregistre.Size = new System.Drawing.Size(76, 19);
            lblEnregistre.TabIndex = 219;
            lblEnregistre.Text = "Enregistré";
            lblEnregistre.Visible = false;
            // 
            // lblDeviseSousTotal
            // 
            lblDeviseSousTotal.AutoSize = true;
            lblDeviseSousTotal.Location = new System.Drawing.Point(1230, 362);
            lblDeviseSousTotal.Name = "lblDeviseSousTotal";
            lblDeviseSousTotal.Size = new System.Drawing.Size(33, 15);
            lblDeviseSousTotal.TabIndex = 221;
            lblDeviseSousTotal.Text = "USD";
            lblDeviseSousTotal.Visible = false;
            // 
            // lblDeviseCoutTransport
            // 
            lblDeviseCoutTransport.AutoSize = true;
            lblDeviseCoutTransport.Location = new System.Drawing.Point(1230, 399);
            lblDeviseCoutTransport.Name = "lblDeviseCoutTransport";
            lblDeviseCoutTransport.Size = new System.Drawing.Size(33, 15);
            lblDeviseCoutTransport.TabIndex = 222;
            lblDeviseCoutTransport.Text = "USD";
            lblDeviseCoutTransport.Visible = false;
            // 
            // lblDeviseProvisionTotal
            // 
            lblDeviseProvisionTotal.AutoSize = true;
            lblDeviseProvisionTotal.Location = new System.Drawing.Point(1230, 435);
            lblDeviseProvisionTotal.Name = "lblDeviseProvisionTotal";
            lblDeviseProvisionTotal.Size = new System.Drawing.Size(33, 15);
            lblDeviseProvisionTotal.TabIndex = 223;
            lblDeviseProvisionTotal.Text = "USD";
            lblDeviseProvisionTotal.Visible = false;
            // 
            // lblDeviseTotal
            // 
            lblDeviseTotal.AutoSize = true;
            lblDeviseTotal.Location = new System.Drawing.Point(1230, 565);
            lblDeviseTotal.Name = "lblDeviseTotal";
            lblDeviseTotal.Size = new System.Drawing.Size(33, 15);
            lblDeviseTotal.TabIndex = 224;
            lblDeviseTotal.Text = "USD";
            lblDeviseTotal.Visible = false;
            // 
            // btnDeviseEtrangere
            // 
            btnDeviseEtrangere.BackColor = System.Drawing.SystemColors.Highlight;
            btnDeviseEtrangere.Cursor = System.Windows.Forms.Cursors.Hand;
            btnDeviseEtrangere.FlatAppearance.BorderColor = System.Drawing.SystemColors.HotTrack;
            btnDeviseEtrangere.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnDeviseEtrangere.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnDeviseEtrangere.Location = new System.Drawing.Point(1113, 328);
            btnDeviseEtrangere.Name = "btnDeviseEtrangere";
            btnDeviseEtrangere.Size = new System.Drawing.Size(75, 23);
            btnDeviseEtrangere.TabIndex = 225;
            btnDeviseEtrangere.Text = "USD";
            btnDeviseEtrangere.UseVisualStyleBackColor = false;
            btnDeviseEtrangere.Visible = false;
            btnDeviseEtrangere.Click += btnDeviseEtrangere_Click;
            // 
            // btnDeviseDefault
            // 
            btnDeviseDefault.BackColor = System.Drawing.SystemColors.ButtonShadow;
            btnDeviseDefault.Cursor = System.Windows.Forms.Cursors.Hand;
            btnDeviseDefault.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            btnDeviseDefault.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnDeviseDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnDeviseDefault.Location = new System.Drawing.Point(1188, 328);
            btnDeviseDefault.Name = "btnDeviseDefault";
            btnDeviseDefault.Size = new System.Drawing.Size(75, 23);
            btnDeviseDefault.TabIndex = 226;
            btnDeviseDefault.Text = "CAD";
            btnDeviseDefault.UseVisualStyleBackColor = false;
            btnDeviseDefault.Visible = false;
            btnDeviseDefault.Click += btnDeviseDefault_Click;
            // 
            // contextMenuStrip2
            // 
            contextMenuStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
            contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { btnEnregistrerEtGenererNouveauStock, btnEnregistrerDansStockExistant });
            contextMenuStrip2.Name = "contextMenuStrip1";
            contextMenuStrip2.Size = new System.Drawing.Size(285, 48);
            // 
            // btnEnregistrerEtGenererNouveauStock
            // 
            btnEnregistrerEtGenererNouveauStock.Image = (System.Drawing.Image)resources.GetObject("btnEnregistrerEtGenererNouveauStock.Image");
            btnEnregistrerEtGenererNouveauStock.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            btnEnregistrerEtGenererNouveauStock.Name = "btnEnregistrerEtGenererNouveauStock";
            btnEnregistrerEtGenererNouveauStock.Size = new System.Drawing.Size(284, 22);
            btnEnregistrerEtGenererNouveauStock.Text = "Enregistrer && Générer un nouveau stock";
            btnEnregistrerEtGenererNouveauStock.Click += btnEnregistrerEtGenererNouveauStock_Click;
            // 
            // btnEnregistrerDansStockExistant
            // 
            btnEnregistrerDansStockExistant.Image = (System.Drawing.Image)resources.GetObject("btnEnregistrerDansStockExistant.Image");
            btnEnregistrerDansStockExistant.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            btnEnregistrerDansStockExistant.Name = "btnEnregistrerDansStockExistant";
            btnEnregistrerDansStockExistant.Size = new System.Drawing.Size(284, 22);
            btnEnregistrerDansStockExistant.Text = "Enregister dans un stock existant";
            btnEnregistrerDansStockExistant.Click += btnEnregistrerDansStockExistant_Click;
            // 
            // customTabCtrl2
            // 
            customTabCtrl2.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            customTabCtrl2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            customTabCtrl2.BeforeTouchSize = new System.Drawing.Size(436, 258);
            customTabCtrl2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            customTabCtrl2.BorderWidth = 3;
            customTabCtrl2.CloseButtonForeColor = System.Drawing.Color.Empty;
            customTabCtrl2.CloseButtonHoverForeColor = System.Drawing.Color.Empty;
            customTabCtrl2.CloseButtonPressedForeColor = System.Drawing.Color.Empty;
            customTabCtrl2.Controls.Add(tabInventaire);
            customTabCtrl2.Controls.Add(tabProvisionTransport);
            customTabCtrl2.Controls.Add(tabEntentePrix);
            customTabCtrl2.FocusOnTabClick = false;
            customTabCtrl2.InactiveTabColor = System.Drawing.Color.Transparent;
            customTabCtrl2.Location = new System.Drawing.Point(827, 64);
            customTabCtrl2.Name = "customTabCtrl2";
            customTabCtrl2.Size = new System.Drawing.Size(436, 258);
            customTabCtrl2.TabIndex = 228;
            customTabCtrl2.TabPanelBackColor = System.Drawing.Color.Transparent;
            customTabCtrl2.TabStop = false;
            customTabCtrl2.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            customTabCtrl2.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // tabInventaire
            // 
            tabInventaire.Controls.Add(dgvInventaire);
            tabInventaire.Image = null;
            tabInventaire.ImageSize = new System.Drawing.Size(16, 16);
            tabInventaire.Location = new System.Drawing.Point(0, 23);
            tabInventaire.Name = "tabInventaire";
            tabInventaire.ShowCloseButton = true;
            tabInventaire.Size = new System.Drawing.Size(436, 235);
            tabInventaire.TabIndex = 1;
            tabInventaire.Text = "Inventaire";
            tabInventaire.ThemesEnabled = false;
            // 
            // dgvInventaire
            // 
            dgvInventaire.AllowUserToAddRows = false;
            dgvInventaire.AllowUserToDeleteRows = false;
            dgvInventaire.AllowUserToResizeRows = false;
            dgvInventaireCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dgvInventaire.AlternatingRowsDefaultCellStyle = dgvInventaireCellStyle1;
            dgvInventaire.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dgvInventaire.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dgvInventaire.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            dgvInventaire.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dgvInventaire.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dgvInventaireCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dgvInventaireCellStyle2.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dgvInventaireCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dgvInventaireCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dgvInventaireCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dgvInventaireCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dgvInventaireCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvInventaire.ColumnHeadersDefaultCellStyle = dgvInventaireCellStyle2;
            dgvInventaire.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvInventaire.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colonneEmplacement, colonneQuantite, colonneReserve, QteCommandee, disponible, colonneMinimum, ColMaximum });
            dgvInventaireCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dgvInventaireCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dgvInventaireCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dgvInventaireCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dgvInventaireCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dgvInventaireCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dgvInventaireCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvInventaire.DefaultCellStyle = dgvInventaireCellStyle3;
            dgvInventaire.EnableHeadersVisualStyles = false;
            dgvInventaire.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            dgvInventaire.Location = new System.Drawing.Point(7, 7);
            dgvInventaire.MultiSelect = false;
            dgvInventaire.Name = "dgvInventaire";
            dgvInventaire.ReadOnly = true;
            dgvInventaire.RowHeadersVisible = false;
            dgvInventaire.RowHeadersWidth = 51;
            dgvInventaire.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvInventaire.Size = new System.Drawing.Size(424, 223);
            dgvInventaire.TabIndex = 44;
            dgvInventaire.TabStop = false;
            dgvInventaire.CellClick += dgvInventaire_CellClick;
            // 
            // colonneEmplacement
            // 
            colonneEmplacement.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            colonneEmplacement.FillWeight = 28F;
            colonneEmplacement.HeaderText = Strings.en_CA.BonCommande.Localisation;
            colonneEmplacement.MinimumWidth = 6;
            colonneEmplacement.Name = "colonneEmplacement";
            colonneEmplacement.ReadOnly = true;
            // 
            // colonneQuantite
            // 
            colonneQuantite.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dgvInventaireCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dgvInventaireCellStyle4.Format = "N2";
            dgvInventaireCellStyle4.NullValue = null;
            colonneQuantite.DefaultCellStyle = dgvInventaireCellStyle4;
            colonneQuantite.FillWeight = 12F;
            colonneQuantite.HeaderText = Strings.en_CA.BonCommande.EnMain;
            colonneQuantite.MinimumWidth = 6;
            colonneQuantite.Name = "colonneQuantite";
            colonneQuantite.ReadOnly = true;
            // 
            // colonneReserve
            // 
            colonneReserve.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dgvInventaireCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dgvInventaireCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
            dgvInventaireCellStyle5.ForeColor = System.Drawing.SystemColors.HotTrack;
            dgvInventaireCellStyle5.Format = "N2";
            dgvInventaireCellStyle5.NullValue = null;
            colonneReserve.DefaultCellStyle = dgvInventaireCellStyle5;
            colonneReserve.FillWeight = 12F;
            colonneReserve.HeaderText = Strings.en_CA.BonCommande.Reserve;
            colonneReserve.MinimumWidth = 6;
            colonneReserve.Name = "colonneReserve";
            colonneReserve.ReadOnly = true;
            // 
            // QteCommandee
            // 
            QteCommandee.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dgvInventaireCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
            dgvInventaireCellStyle6.ForeColor = System.Drawing.SystemColors.HotTrack;
            QteCommandee.DefaultCellStyle = dgvInventaireCellStyle6;
            QteCommandee.FillWeight = 12F;
            QteCommandee.HeaderText = Strings.en_CA.BonCommande.EnComm;
            QteCommandee.MinimumWidth = 6;
            QteCommandee.Name = "QteCommandee";
            QteCommandee.ReadOnly = true;
            // 
            // disponible
            // 
            disponible.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            disponible.FillWeight = 12F;
            disponible.HeaderText = Strings.en_CA.BonCommande.Disponible;
            disponible.MinimumWidth = 6;
            disponible.Name = "disponible";
            disponible.ReadOnly = true;
            // 
            // colonneMinimum
            // 
            colonneMinimum.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dgvInventaireCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dgvInventaireCellStyle7.Format = "N2";
            dgvInventaireCellStyle7.NullValue = null;
            colonneMinimum.DefaultCellStyle = dgvInventaireCellStyle7;
            colonneMinimum.FillWeight = 12F;
            colonneMinimum.HeaderText = Strings.en_CA.BonCommande.Minimum;
            colonneMinimum.MinimumWidth = 6;
            colonneMinimum.Name = "colonneMinimum";
            colonneMinimum.ReadOnly = true;
            // 
            // ColMaximum
            // 
            ColMaximum.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dgvInventaireCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            ColMaximum.DefaultCellStyle = dgvInventaireCellStyle8;
            ColMaximum.FillWeight = 12F;
            ColMaximum.HeaderText = "Maximum";
            ColMaximum.MinimumWidth = 6;
            ColMaximum.Name = "ColMaximum";
            ColMaximum.ReadOnly = true;
            // 
            // tabProvisionTransport
            // 
            tabProvisionTransport.Controls.Add(dgvEntente);
            tabProvisionTransport.Image = null;
            tabProvisionTransport.ImageSize = new System.Drawing.Size(16, 16);
            tabProvisionTransport.Location = new System.Drawing.Point(0, 23);
            tabProvisionTransport.Name = "tabProvisionTransport";
            tabProvisionTransport.ShowCloseButton = true;
            tabProvisionTransport.Size = new System.Drawing.Size(436, 235);
            tabProvisionTransport.TabIndex = 3;
            tabProvisionTransport.Text = "Provision de transport";
            tabProvisionTransport.ThemesEnabled = false;
            // 
            // dgvEntente
            // 
            dgvEntente.AllowUserToAddRows = false;
            dgvEntente.AllowUserToDeleteRows = false;
            dgvEntente.AllowUserToResizeRows = false;
            dgvEntenteCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dgvEntente.AlternatingRowsDefaultCellStyle = dgvEntenteCellStyle1;
            dgvEntente.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dgvEntente.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dgvEntente.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            dgvEntente.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dgvEntente.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dgvEntenteCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dgvEntenteCellStyle2.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dgvEntenteCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dgvEntenteCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dgvEntenteCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dgvEntenteCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dgvEntenteCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvEntente.ColumnHeadersDefaultCellStyle = dgvEntenteCellStyle2;
            dgvEntente.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvEntente.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { ColDescrip, ColUnite, ColFixe, ColFrequence });
            dgvEntenteCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dgvEntenteCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dgvEntenteCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dgvEntenteCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dgvEntenteCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dgvEntenteCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dgvEntenteCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvEntente.DefaultCellStyle = dgvEntenteCellStyle3;
            dgvEntente.EnableHeadersVisualStyles = false;
            dgvEntente.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            dgvEntente.Location = new System.Drawing.Point(7, 7);
            dgvEntente.MultiSelect = false;
            dgvEntente.Name = "dgvEntente";
            dgvEntente.ReadOnly = true;
            dgvEntente.RowHeadersVisible = false;
            dgvEntente.RowHeadersWidth = 51;
            dgvEntente.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvEntente.Size = new System.Drawing.Size(424, 223);
            dgvEntente.TabIndex = 212;
            dgvEntente.TabStop = false;
            dgvEntente.VirtualMode = true;
            dgvEntente.CellValueNeeded += dgvEntente_CellValueNeeded;
            // 
            // ColDescrip
            // 
            ColDescrip.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dgvEntenteCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            ColDescrip.DefaultCellStyle = dgvEntenteCellStyle4;
            ColDescrip.FillWeight = 35F;
            ColDescrip.HeaderText = Strings.en_CA.BonCommande.Description;
            ColDescrip.MinimumWidth = 6;
            ColDescrip.Name = "ColDescrip";
            ColDescrip.ReadOnly = true;
            // 
            // ColUnite
            // 
            ColUnite.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dgvEntenteCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            ColUnite.DefaultCellStyle = dgvEntenteCellStyle5;
            ColUnite.FillWeight = 15F;
            ColUnite.HeaderText = "Provision unitaire";
            ColUnite.MinimumWidth = 6;
            ColUnite.Name = "ColUnite";
            ColUnite.ReadOnly = true;
            // 
            // ColFixe
            // 
            ColFixe.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dgvEntenteCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            ColFixe.DefaultCellStyle = dgvEntenteCellStyle6;
            ColFixe.FillWeight = 15F;
            ColFixe.HeaderText = "Entente";
            ColFixe.MinimumWidth = 6;
            ColFixe.Name = "ColFixe";
            ColFixe.ReadOnly = true;
            // 
            // ColFrequence
            // 
            ColFrequence.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dgvEntenteCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            ColFrequence.DefaultCellStyle = dgvEntenteCellStyle7;
            ColFrequence.FillWeight = 35F;
            ColFrequence.HeaderText = Strings.en_CA.BonCommande.Frequence;
            ColFrequence.MinimumWidth = 6;
            ColFrequence.Name = "ColFrequence";
            ColFrequence.ReadOnly = true;
            // 
            // tabEntentePrix
            // 
            tabEntentePrix.Controls.Add(txtPrixNetPerso);
            tabEntentePrix.Controls.Add(label15);
            tabEntentePrix.Controls.Add(txtEscompteSuppPerso);
            tabEntentePrix.Controls.Add(label14);
            tabEntentePrix.Controls.Add(txtEscomptePerso);
            tabEntentePrix.Controls.Add(label13);
            tabEntentePrix.Controls.Add(label11);
            tabEntentePrix.Controls.Add(txtDateDernierPrixPayer);
            tabEntentePrix.Controls.Add(label10);
            tabEntentePrix.Controls.Add(txtDernierPrixPayer);
            tabEntentePrix.Controls.Add(label9);
            tabEntentePrix.Controls.Add(label8);
            tabEntentePrix.Controls.Add(dgvEntentePrix);
            tabEntentePrix.Image = null;
            tabEntentePrix.ImageSize = new System.Drawing.Size(16, 16);
            tabEntentePrix.Location = new System.Drawing.Point(0, 23);
            tabEntentePrix.Name = "tabEntentePrix";
            tabEntentePrix.ShowCloseButton = true;
            tabEntentePrix.Size = new System.Drawing.Size(436, 235);
            tabEntentePrix.TabIndex = 2;
            tabEntentePrix.Text = "Entente de prix";
            tabEntentePrix.ThemesEnabled = false;
            // 
            // txtPrixNetPerso
            // 
            txtPrixNetPerso.ForeColor = System.Drawing.Color.Red;
            txtPrixNetPerso.Location = new System.Drawing.Point(371, 208);
            txtPrixNetPerso.Name = "txtPrixNetPerso";
            txtPrixNetPerso.ReadOnly = true;
            txtPrixNetPerso.Size = new System.Drawing.Size(60, 21);
            txtPrixNetPerso.TabIndex = 199;
            txtPrixNetPerso.TabStop = false;
            txtPrixNetPerso.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.BackColor = System.Drawing.Color.Transparent;
            label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label15.ForeColor = System.Drawing.Color.Black;
            label15.Location = new System.Drawing.Point(320, 213);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(42, 13);
            label15.TabIndex = 198;
            label15.Text = "Prix net";
            // 
            // txtEscompteSuppPerso
            // 
            txtEscompteSuppPerso.ForeColor = System.Drawing.Color.Red;
            txtEscompteSuppPerso.Location = new System.Drawing.Point(371, 185);
            txtEscompteSuppPerso.Name = "txtEscompteSuppPerso";
            txtEscompteSuppPerso.ReadOnly = true;
            txtEscompteSuppPerso.Size = new System.Drawing.Size(60, 21);
            txtEscompteSuppPerso.TabIndex = 197;
            txtEscompteSuppPerso.TabStop = false;
            txtEscompteSuppPerso.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.BackColor = System.Drawing.Color.Transparent;
            label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label14.ForeColor = System.Drawing.Color.Black;
            label14.Location = new System.Drawing.Point(320, 190);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(53, 13);
            label14.TabIndex = 196;
            label14.Text = "Esc. Add.";
            // 
            // txtEscomptePerso
            // 
            txtEscomptePerso.ForeColor = System.Drawing.Color.Red;
            txtEscomptePerso.Location = new System.Drawing.Point(253, 185);
            txtEscomptePerso.Name = "txtEscomptePerso";
            txtEscomptePerso.ReadOnly = true;
            txtEscomptePerso.Size = new System.Drawing.Size(60, 21);
            txtEscomptePerso.TabIndex = 195;
            txtEscomptePerso.TabStop = false;
            txtEscomptePerso.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.BackColor = System.Drawing.Color.Transparent;
            label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label13.ForeColor = System.Drawing.Color.Black;
            label13.Location = new System.Drawing.Point(224, 190);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(28, 13);
            label13.TabIndex = 194;
            label13.Text = "Esc.";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.BackColor = System.Drawing.Color.Transparent;
            label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label11.ForeColor = System.Drawing.Color.Black;
            label11.Location = new System.Drawing.Point(219, 168);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(175, 13);
            label11.TabIndex = 193;
            label11.Text = "Entente de prix personnalisée";
            // 
            // txtDateDernierPrixPayer
            // 
            txtDateDernierPrixPayer.Location = new System.Drawing.Point(128, 209);
            txtDateDernierPrixPayer.Name = "txtDateDernierPrixPayer";
            txtDateDernierPrixPayer.ReadOnly = true;
            txtDateDernierPrixPayer.Size = new System.Drawing.Size(75, 21);
            txtDateDernierPrixPayer.TabIndex = 192;
            txtDateDernierPrixPayer.TabStop = false;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.BackColor = System.Drawing.Color.Transparent;
            label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label10.ForeColor = System.Drawing.Color.Black;
            label10.Location = new System.Drawing.Point(16, 214);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(110, 13);
            label10.TabIndex = 191;
            label10.Text = "Date dernier prix payé";
            // 
            // txtDernierPrixPayer
            // 
            txtDernierPrixPayer.Location = new System.Drawing.Point(128, 185);
            txtDernierPrixPayer.Name = "txtDernierPrixPayer";
            txtDernierPrixPayer.ReadOnly = true;
            txtDernierPrixPayer.Size = new System.Drawing.Size(75, 21);
            txtDernierPrixPayer.TabIndex = 190;
            txtDernierPrixPayer.TabStop = false;
            txtDernierPrixPayer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.BackColor = System.Drawing.Color.Transparent;
            label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label9.ForeColor = System.Drawing.Color.Black;
            label9.Location = new System.Drawing.Point(16, 190);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(86, 13);
            label9.TabIndex = 189;
            label9.Text = "Dernier prix payé";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.BackColor = System.Drawing.Color.Transparent;
            label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label8.ForeColor = System.Drawing.Color.Black;
            label8.Location = new System.Drawing.Point(4, 167);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(116, 13);
            label8.TabIndex = 188;
            label8.Text = "Produit sélectionné";
            // 
            // dgvEntentePrix
            // 
            dgvEntentePrix.AllowUserToAddRows = false;
            dgvEntentePrix.AllowUserToDeleteRows = false;
            dgvEntentePrix.AllowUserToResizeRows = false;
            dgvEntentePrixCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dgvEntentePrix.AlternatingRowsDefaultCellStyle = dgvEntentePrixCellStyle1;
            dgvEntentePrix.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dgvEntentePrix.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dgvEntentePrix.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            dgvEntentePrix.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dgvEntentePrix.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dgvEntentePrixCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dgvEntentePrixCellStyle2.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dgvEntentePrixCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dgvEntentePrixCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dgvEntentePrixCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dgvEntentePrixCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dgvEntentePrixCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvEntentePrix.ColumnHeadersDefaultCellStyle = dgvEntentePrixCellStyle2;
            dgvEntentePrix.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvEntentePrix.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { ColCategorieEntentePrix, ColFabricant, ColEscompteSurPDSF, ColEscompteSupplementaire });
            dgvEntentePrixCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dgvEntentePrixCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dgvEntentePrixCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dgvEntentePrixCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dgvEntentePrixCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dgvEntentePrixCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dgvEntentePrixCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvEntentePrix.DefaultCellStyle = dgvEntentePrixCellStyle3;
            dgvEntentePrix.EnableHeadersVisualStyles = false;
            dgvEntentePrix.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            dgvEntentePrix.Location = new System.Drawing.Point(7, 7);
            dgvEntentePrix.MultiSelect = false;
            dgvEntentePrix.Name = "dgvEntentePrix";
            dgvEntentePrix.ReadOnly = true;
            dgvEntentePrix.RowHeadersVisible = false;
            dgvEntentePrix.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvEntentePrix.Size = new System.Drawing.Size(424, 146);
            dgvEntentePrix.TabIndex = 0;
            dgvEntentePrix.TabStop = false;
            dgvEntentePrix.VirtualMode = true;
            dgvEntentePrix.CellValueNeeded += dgvEntentePrix_CellValueNeeded;
            // 
            // ColCategorieEntentePrix
            // 
            ColCategorieEntentePrix.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            ColCategorieEntentePrix.FillWeight = 35F;
            ColCategorieEntentePrix.HeaderText = "Catégorie";
            ColCategorieEntentePrix.Name = "ColCategorieEntentePrix";
            ColCategorieEntentePrix.ReadOnly = true;
            // 
            // ColFabricant
            // 
            ColFabricant.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            ColFabricant.FillWeight = 35F;
            ColFabricant.HeaderText = "Fabricant";
            ColFabricant.Name = "ColFabricant";
            ColFabricant.ReadOnly = true;
            // 
            // ColEscompteSurPDSF
            // 
            ColEscompteSurPDSF.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dgvEntentePrixCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            ColEscompteSurPDSF.DefaultCellStyle = dgvEntentePrixCellStyle4;
            ColEscompteSurPDSF.FillWeight = 15F;
            ColEscompteSurPDSF.HeaderText = "Escompte sur PDSF";
            ColEscompteSurPDSF.Name = "ColEscompteSurPDSF";
            ColEscompteSurPDSF.ReadOnly = true;
            // 
            // ColEscompteSupplementaire
            // 
            ColEscompteSupplementaire.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dgvEntentePrixCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            ColEscompteSupplementaire.DefaultCellStyle = dgvEntentePrixCellStyle5;
            ColEscompteSupplementaire.FillWeight = 15F;
            ColEscompteSupplementaire.HeaderText = "Escompte supplémentaire";
            ColEscompteSupplementaire.Name = "ColEscompteSupplementaire";
            ColEscompteSupplementaire.ReadOnly = true;
            // 
            // dgvItem
            // 
            dgvItem.AllowUserToAddRows = false;
            dgvItem.AllowUserToDeleteRows = false;
            dgvItem.AllowUserToResizeRows = false;
            dgvItemCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dgvItem.AlternatingRowsDefaultCellStyle = dgvItemCellStyle1;
            dgvItem.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dgvItem.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dgvItem.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            dgvItem.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dgvItem.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dgvItemCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dgvItemCellStyle2.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dgvItemCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dgvItemCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dgvItemCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dgvItemCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dgvItemCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvItem.ColumnHeadersDefaultCellStyle = dgvItemCellStyle2;
            dgvItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { ColLigne, sequence, produit, description, ColDateReq, ColModeLiv, ACommander, qteCommande, qteRecu, um, cout, fraisTransport, total, supprimer });
            dgvItemCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dgvItemCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dgvItemCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dgvItemCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dgvItemCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dgvItemCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dgvItemCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dgvItem.DefaultCellStyle = dgvItemCellStyle3;
            dgvItem.Enabled = false;
            dgvItem.EnableHeadersVisualStyles = false;
            dgvItem.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            dgvItem.Location = new System.Drawing.Point(3, 606);
            dgvItem.MultiSelect = false;
            dgvItem.Name = "dgvItem";
            dgvItem.RowHeadersVisible = false;
            dgvItem.RowHeadersWidth = 51;
            dgvItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvItem.Size = new System.Drawing.Size(1249, 282);
            dgvItem.TabIndex = 45;
            dgvItem.TabStop = false;
            dgvItem.VirtualMode = true;
            dgvItem.CellClick += dgvItem_CellClick;
            dgvItem.CellEndEdit += dgvItem_CellEndEdit;
            dgvItem.CellFormatting += dgvItem_CellFormatting;
            dgvItem.CellMouseClick += dgvItem_CellMouseClick;
            dgvItem.CellValueNeeded += dgvItem_CellValueNeeded;
            dgvItem.DoubleClick += dgvItem_DoubleClick;
            // 
            // ColLigne
            // 
            ColLigne.HeaderText = "Ligne";
            ColLigne.Name = "ColLigne";
            ColLigne.ReadOnly = true;
            ColLigne.Width = 30;
            // 
            // sequence
            // 
            sequence.HeaderText = "Ref";
            sequence.MinimumWidth = 6;
            sequence.Name = "sequence";
            sequence.ReadOnly = true;
            sequence.Width = 70;
            // 
            // produit
            // 
            dgvItemCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
            dgvItemCellStyle4.ForeColor = System.Drawing.SystemColors.HotTrack;
            dgvItemCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            produit.DefaultCellStyle = dgvItemCellStyle4;
            produit.HeaderText = "Produit/Stock";
            produit.MinimumWidth = 6;
            produit.Name = "produit";
            produit.ReadOnly = true;
            produit.Width = 125;
            // 
            // description
            // 
            description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dgvItemCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            description.DefaultCellStyle = dgvItemCellStyle5;
            description.HeaderText = Strings.en_CA.BonCommande.Description;
            description.MinimumWidth = 6;
            description.Name = "description";
            description.ReadOnly = true;
            // 
            // ColDateReq
            // 
            dgvItemCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            ColDateReq.DefaultCellStyle = dgvItemCellStyle6;
            ColDateReq.HeaderText = "Statut / Date requise / Prévue le";
            ColDateReq.MinimumWidth = 6;
            ColDateReq.Name = "ColDateReq";
            ColDateReq.ReadOnly = true;
            ColDateReq.Width = 110;
            // 
            // ColModeLiv
            // 
            dgvItemCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            ColModeLiv.DefaultCellStyle = dgvItemCellStyle7;
            ColModeLiv.HeaderText = "Mode livraison";
            ColModeLiv.MinimumWidth = 6;
            ColModeLiv.Name = "ColModeLiv";
            ColModeLiv.ReadOnly = true;
            ColModeLiv.Width = 125;
            // 
            // ACommander
            // 
            dgvItemCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dgvItemCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            ACommander.DefaultCellStyle = dgvItemCellStyle8;
            ACommander.HeaderText = Strings.en_CA.BonCommande.AComm;
            ACommander.MinimumWidth = 6;
            ACommander.Name = "ACommander";
            ACommander.ReadOnly = true;
            ACommander.Width = 70;
            // 
            // qteCommande
            // 
            dgvItemCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dgvItemCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            qteCommande.DefaultCellStyle = dgvItemCellStyle9;
            qteCommande.HeaderText = Strings.en_CA.BonCommande.QteComm;
            qteCommande.MinimumWidth = 6;
            qteCommande.Name = "qteCommande";
            qteCommande.ReadOnly = true;
            qteCommande.Width = 70;
            // 
            // qteRecu
            // 
            dgvItemCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dgvItemCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            qteRecu.DefaultCellStyle = dgvItemCellStyle10;
            qteRecu.HeaderText = Strings.en_CA.BonCommande.QteRecue;
            qteRecu.MinimumWidth = 6;
            qteRecu.Name = "qteRecu";
            qteRecu.ReadOnly = true;
            qteRecu.Width = 70;
            // 
            // um
            // 
            dgvItemCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dgvItemCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            um.DefaultCellStyle = dgvItemCellStyle11;
            um.HeaderText = Strings.en_CA.BonCommande.UM;
            um.MinimumWidth = 6;
            um.Name = "um";
            um.ReadOnly = true;
            um.Width = 50;
            // 
            // cout
            // 
            dgvItemCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dgvItemCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            cout.DefaultCellStyle = dgvItemCellStyle12;
            cout.HeaderText = Strings.en_CA.BonCommande.CoutProduit;
            cout.MinimumWidth = 6;
            cout.Name = "cout";
            cout.ReadOnly = true;
            cout.Width = 70;
            // 
            // fraisTransport
            // 
            dgvItemCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dgvItemCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            fraisTransport.DefaultCellStyle = dgvItemCellStyle13;
            fraisTransport.HeaderText = Strings.en_CA.BonCommande.FraisTransport;
            fraisTransport.MinimumWidth = 6;
            fraisTransport.Name = "fraisTransport";
            fraisTransport.ReadOnly = true;
            fraisTransport.Width = 70;
            // 
            // total
            // 
            dgvItemCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dgvItemCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            total.DefaultCellStyle = dgvItemCellStyle14;
            total.HeaderText = Strings.en_CA.BonCommande.Total;
            total.MinimumWidth = 6;
            total.Name = "total";
            total.ReadOnly = true;
            total.Width = 70;
            // 
            // supprimer
            // 
            dgvItemCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dgvItemCellStyle15.NullValue = null;
            dgvItemCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            supprimer.DefaultCellStyle = dgvItemCellStyle15;
            supprimer.HeaderText = "";
            supprimer.MinimumWidth = 6;
            supprimer.Name = "supprimer";
            supprimer.ReadOnly = true;
            supprimer.Width = 30;
            // 
            // customTabCtrl1
            // 
            customTabCtrl1.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            customTabCtrl1.BeforeTouchSize = new System.Drawing.Size(509, 258);
            customTabCtrl1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            customTabCtrl1.BorderWidth = 3;
            customTabCtrl1.CloseButtonForeColor = System.Drawing.Color.Empty;
            customTabCtrl1.CloseButtonHoverForeColor = System.Drawing.Color.Empty;
            customTabCtrl1.CloseButtonPressedForeColor = System.Drawing.Color.Empty;
            customTabCtrl1.Controls.Add(tabDetail);
            customTabCtrl1.Controls.Add(tabDetailSuite);
            customTabCtrl1.Controls.Add(tabDevise);
            customTabCtrl1.FocusOnTabClick = false;
            customTabCtrl1.InactiveTabColor = System.Drawing.Color.Transparent;
            customTabCtrl1.Location = new System.Drawing.Point(298, 64);
            customTabCtrl1.Name = "customTabCtrl1";
            customTabCtrl1.Size = new System.Drawing.Size(509, 258);
            customTabCtrl1.TabIndex = 220;
            customTabCtrl1.TabPanelBackColor = System.Drawing.Color.Transparent;
            customTabCtrl1.TabStop = false;
            customTabCtrl1.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            customTabCtrl1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // tabDetail
            // 
            tabDetail.Controls.Add(lblConfigurerAdresseExpedition);
            tabDetail.Controls.Add(cmbAdresseExpedition);
            tabDetail.Controls.Add(label5);
            tabDetail.Controls.Add(chkParPortail);
            tabDetail.Controls.Add(txtStatutCommande);
            tabDetail.Controls.Add(txtPrepose);
            tabDetail.Controls.Add(lblPrepose);
            tabDetail.Controls.Add(lblSuccursaleALivrer);
            tabDetail.Controls.Add(txtFacture);
            tabDetail.Controls.Add(lblReference);
            tabDetail.Controls.Add(lblVendeur);
            tabDetail.Controls.Add(lblUsager);
            tabDetail.Controls.Add(lblCommentaire);
            tabDetail.Controls.Add(txtVendeur);
            tabDetail.Controls.Add(lblUsagerDetail);
            tabDetail.Controls.Add(btnAfficherUsager);
            tabDetail.Controls.Add(cmboxSuccursaleActive);
            tabDetail.Controls.Add(lblNomVendeur);
            tabDetail.Controls.Add(lblDateCommande);
            tabDetail.Controls.Add(chkParCourriel);
            tabDetail.Controls.Add(txtDateCommande);
            tabDetail.Controls.Add(chkParTelephone);
            tabDetail.Controls.Add(chkCommandeConfirme);
            tabDetail.Controls.Add(txtCommentaire);
            tabDetail.Controls.Add(lblStatutCommande);
            tabDetail.Controls.Add(label23);
            tabDetail.Image = null;
            tabDetail.ImageSize = new System.Drawing.Size(16, 16);
            tabDetail.Location = new System.Drawing.Point(0, 23);
            tabDetail.Name = "tabDetail";
            tabDetail.ShowCloseButton = true;
            tabDetail.Size = new System.Drawing.Size(509, 235);
            tabDetail.TabIndex = 1;
            tabDetail.Text = "Détail";
            tabDetail.ThemesEnabled = false;
            // 
            // lblConfigurerAdresseExpedition
            // 
            lblConfigurerAdresseExpedition.AutoSize = true;
            lblConfigurerAdresseExpedition.Cursor = System.Windows.Forms.Cursors.Hand;
            lblConfigurerAdresseExpedition.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
            lblConfigurerAdresseExpedition.ForeColor = System.Drawing.SystemColors.HotTrack;
            lblConfigurerAdresseExpedition.Location = new System.Drawing.Point(10, 50);
            lblConfigurerAdresseExpedition.Name = "lblConfigurerAdresseExpedition";
            lblConfigurerAdresseExpedition.Size = new System.Drawing.Size(215, 15);
            lblConfigurerAdresseExpedition.TabIndex = 308;
            lblConfigurerAdresseExpedition.Text = "Configurer l'adresse de livraison";
            lblConfigurerAdresseExpedition.Visible = false;
            lblConfigurerAdresseExpedition.Click += lblConfigurerAdresseExpedition_Click;
            // 
            // cmbAdresseExpedition
            // 
            cmbAdresseExpedition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbAdresseExpedition.DropDownWidth = 300;
            cmbAdresseExpedition.FormattingEnabled = true;
            cmbAdresseExpedition.Location = new System.Drawing.Point(11, 24);
            cmbAdresseExpedition.Name = "cmbAdresseExpedition";
            cmbAdresseExpedition.Size = new System.Drawing.Size(213, 23);
            cmbAdresseExpedition.TabIndex = 222;
            cmbAdresseExpedition.SelectedIndexChanged += cmbAdresseExpedition_SelectedIndexChanged;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(10, 5);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(109, 15);
            label5.TabIndex = 223;
            label5.Text = "Mode d'expédition";
            // 
            // chkParPortail
            // 
            chkParPortail.AutoSize = true;
            chkParPortail.Location = new System.Drawing.Point(348, 44);
            chkParPortail.Name = "chkParPortail";
            chkParPortail.Size = new System.Drawing.Size(82, 19);
            chkParPortail.TabIndex = 221;
            chkParPortail.TabStop = false;
            chkParPortail.Text = "Par portail";
            chkParPortail.UseVisualStyleBackColor = true;
            chkParPortail.CheckedChanged += chkParPortail_CheckedChanged;
            // 
            // txtStatutCommande
            // 
            txtStatutCommande.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            txtStatutCommande.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            txtStatutCommande.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtStatutCommande.ForeColor = System.Drawing.SystemColors.HotTrack;
            txtStatutCommande.Location = new System.Drawing.Point(241, 16);
            txtStatutCommande.Name = "txtStatutCommande";
            txtStatutCommande.Padding = new System.Windows.Forms.Padding(3);
            txtStatutCommande.Size = new System.Drawing.Size(101, 46);
            txtStatutCommande.TabIndex = 220;
            txtStatutCommande.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            txtStatutCommande.Visible = false;
            // 
            // txtPrepose
            // 
            txtPrepose.Location = new System.Drawing.Point(9, 132);
            txtPrepose.Name = "txtPrepose";
            txtPrepose.Size = new System.Drawing.Size(105, 21);
            txtPrepose.TabIndex = 4;
            // 
            // lblPrepose
            // 
            lblPrepose.AutoSize = true;
            lblPrepose.Location = new System.Drawing.Point(10, 115);
            lblPrepose.Name = "lblPrepose";
            lblPrepose.Size = new System.Drawing.Size(53, 15);
            lblPrepose.TabIndex = 191;
            lblPrepose.Text = "Préposé";
            // 
            // lblSuccursaleALivrer
            // 
            lblSuccursaleALivrer.AutoSize = true;
            lblSuccursaleALivrer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblSuccursaleALivrer.Location = new System.Drawing.Point(10, 73);
            lblSuccursaleALivrer.Name = "lblSuccursaleALivrer";
            lblSuccursaleALivrer.Size = new System.Drawing.Size(203, 13);
            lblSuccursaleALivrer.TabIndex = 195;
            lblSuccursaleALivrer.Text = "Succursale de réception de la commande";
            lblSuccursaleALivrer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtFacture
            // 
            txtFacture.Location = new System.Drawing.Point(124, 132);
            txtFacture.Name = "txtFacture";
            txtFacture.Size = new System.Drawing.Size(100, 21);
            txtFacture.TabIndex = 5;
            // 
            // lblReference
            // 
            lblReference.AutoSize = true;
            lblReference.Location = new System.Drawing.Point(121, 115);
            lblReference.Name = "lblReference";
            lblReference.Size = new System.Drawing.Size(64, 15);
            lblReference.TabIndex = 199;
            lblReference.Text = "Référence";
            // 
            // lblVendeur
            // 
            lblVendeur.AutoSize = true;
            lblVendeur.Location = new System.Drawing.Point(238, 73);
            lblVendeur.Name = "lblVendeur";
            lblVendeur.Size = new System.Drawing.Size(53, 15);
            lblVendeur.TabIndex = 200;
            lblVendeur.Text = "Vendeur";
            // 
            // lblUsager
            // 
            lblUsager.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            lblUsager.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            lblUsager.ForeColor = System.Drawing.SystemColors.HotTrack;
            lblUsager.Location = new System.Drawing.Point(241, 132);
            lblUsager.Name = "lblUsager";
            lblUsager.Padding = new System.Windows.Forms.Padding(3);
            lblUsager.Size = new System.Drawing.Size(101, 21);
            lblUsager.TabIndex = 201;
            // 
            // lblCommentaire
            // 
            lblCommentaire.AutoSize = true;
            lblCommentaire.Location = new System.Drawing.Point(10, 156);
            lblCommentaire.Name = "lblCommentaire";
            lblCommentaire.Size = new System.Drawing.Size(82, 15);
            lblCommentaire.TabIndex = 203;
            lblCommentaire.Text = "Commentaire";
            // 
            // txtVendeur
            // 
            txtVendeur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtVendeur.Location = new System.Drawing.Point(241, 88);
            txtVendeur.Name = "txtVendeur";
            txtVendeur.Size = new System.Drawing.Size(101, 21);
            txtVendeur.TabIndex = 2;
            txtVendeur.KeyDown += txtVendeur_KeyDown;
            txtVendeur.Validating += txtVendeur_Validating;
            // 
            // lblUsagerDetail
            // 
            lblUsagerDetail.AutoSize = true;
            lblUsagerDetail.Location = new System.Drawing.Point(238, 115);
            lblUsagerDetail.Name = "lblUsagerDetail";
            lblUsagerDetail.Size = new System.Drawing.Size(47, 15);
            lblUsagerDetail.TabIndex = 207;
            lblUsagerDetail.Text = "Usager";
            // 
            // btnAfficherUsager
            // 
            btnAfficherUsager.BackColor = System.Drawing.Color.Transparent;
            btnAfficherUsager.Cursor = System.Windows.Forms.Cursors.Hand;
            btnAfficherUsager.Image = (System.Drawing.Image)resources.GetObject("btnAfficherUsager.Image");
            btnAfficherUsager.Location = new System.Drawing.Point(348, 88);
            btnAfficherUsager.Name = "btnAfficherUsager";
            btnAfficherUsager.Size = new System.Drawing.Size(28, 23);
            btnAfficherUsager.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            btnAfficherUsager.TabIndex = 212;
            btnAfficherUsager.TabStop = false;
            btnAfficherUsager.Click += btnAfficherUsager_Click;
            // 
            // cmboxSuccursaleActive
            // 
            cmboxSuccursaleActive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmboxSuccursaleActive.FormattingEnabled = true;
            cmboxSuccursaleActive.Location = new System.Drawing.Point(11, 88);
            cmboxSuccursaleActive.Name = "cmboxSuccursaleActive";
            cmboxSuccursaleActive.Size = new System.Drawing.Size(213, 23);
            cmboxSuccursaleActive.TabIndex = 3;
            cmboxSuccursaleActive.SelectedIndexChanged += cmboxSuccursaleActive_SelectedIndexChanged;
            // 
            // lblNomVendeur
            // 
            lblNomVendeur.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            lblNomVendeur.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            lblNomVendeur.ForeColor = System.Drawing.SystemColors.HotTrack;
            lblNomVendeur.Location = new System.Drawing.Point(382, 88);
            lblNomVendeur.Name = "lblNomVendeur";
            lblNomVendeur.Padding = new System.Windows.Forms.Padding(3);
            lblNomVendeur.Size = new System.Drawing.Size(124, 21);
            lblNomVendeur.TabIndex = 213;
            // 
            // lblDateCommande
            // 
            lblDateCommande.AutoSize = true;
            lblDateCommande.Location = new System.Drawing.Point(381, 115);
            lblDateCommande.Name = "lblDateCommande";
            lblDateCommande.Size = new System.Drawing.Size(116, 15);
            lblDateCommande.TabIndex = 214;
            lblDateCommande.Text = "Date de commande";
            // 
            // chkParCourriel
            // 
            chkParCourriel.AutoSize = true;
            chkParCourriel.Location = new System.Drawing.Point(348, 4);
            chkParCourriel.Name = "chkParCourriel";
            chkParCourriel.Size = new System.Drawing.Size(130, 19);
            chkParCourriel.TabIndex = 217;
            chkParCourriel.TabStop = false;
            chkParCourriel.Text = "Envoyé par courriel";
            chkParCourriel.UseVisualStyleBackColor = true;
            chkParCourriel.CheckedChanged += chkParCourriel_CheckedChanged;
            // 
            // txtDateCommande
            // 
            txtDateCommande.Location = new System.Drawing.Point(382, 132);
            txtDateCommande.Name = "txtDateCommande";
            txtDateCommande.ReadOnly = true;
            txtDateCommande.Size = new System.Drawing.Size(124, 21);
            txtDateCommande.TabIndex = 215;
            txtDateCommande.TabStop = false;
            // 
            // chkParTelephone
            // 
            chkParTelephone.AutoSize = true;
            chkParTelephone.Location = new System.Drawing.Point(348, 24);
            chkParTelephone.Name = "chkParTelephone";
            chkParTelephone.Size = new System.Drawing.Size(128, 19);
            chkParTelephone.TabIndex = 218;
            chkParTelephone.TabStop = false;
            chkParTelephone.Text = "Par téléphone / fax";
            chkParTelephone.UseVisualStyleBackColor = true;
            chkParTelephone.CheckedChanged += chkParTelephone_CheckedChanged;
            // 
            // chkCommandeConfirme
            // 
            chkCommandeConfirme.AutoSize = true;
            chkCommandeConfirme.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chkCommandeConfirme.Location = new System.Drawing.Point(348, 63);
            chkCommandeConfirme.Name = "chkCommandeConfirme";
            chkCommandeConfirme.Size = new System.Drawing.Size(149, 19);
            chkCommandeConfirme.TabIndex = 217;
            chkCommandeConfirme.TabStop = false;
            chkCommandeConfirme.Text = Strings.en_CA.BonCommande.CommandeConfirme;
            chkCommandeConfirme.UseVisualStyleBackColor = true;
            chkCommandeConfirme.CheckedChanged += chkCommandeConfirme_CheckedChanged;
            // 
            // txtCommentaire
            // 
            txtCommentaire.Location = new System.Drawing.Point(9, 171);
            txtCommentaire.Name = "txtCommentaire";
            txtCommentaire.Size = new System.Drawing.Size(488, 58);
            txtCommentaire.TabIndex = 6;
            txtCommentaire.Text = "";
            // 
            // lblStatutCommande
            // 
            lblStatutCommande.AutoSize = true;
            lblStatutCommande.Location = new System.Drawing.Point(238, 1);
            lblStatutCommande.Name = "lblStatutCommande";
            lblStatutCommande.Size = new System.Drawing.Size(38, 15);
            lblStatutCommande.TabIndex = 219;
            lblStatutCommande.Text = "Statut";
            lblStatutCommande.Visible = false;
            // 
            // label23
            // 
            label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label23.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            label23.Location = new System.Drawing.Point(-5, 5);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(20, 17);
            label23.TabIndex = 307;
            label23.Text = "*";
            // 
            // tabDetailSuite
            // 
            tabDetailSuite.Controls.Add(txtCommentaireExpedition);
            tabDetailSuite.Controls.Add(label6);
            tabDetailSuite.Controls.Add(txtAdresseLivraison3);
            tabDetailSuite.Controls.Add(txtAdresseLivraison2);
            tabDetailSuite.Controls.Add(txtAdresseLivraison);
            tabDetailSuite.Controls.Add(cmbAdresseLivraison);
            tabDetailSuite.Controls.Add(label2);
            tabDetailSuite.Image = null;
            tabDetailSuite.ImageSize = new System.Drawing.Size(16, 16);
            tabDetailSuite.Location = new System.Drawing.Point(0, 23);
            tabDetailSuite.Name = "tabDetailSuite";
            tabDetailSuite.ShowCloseButton = true;
            tabDetailSuite.Size = new System.Drawing.Size(509, 235);
            tabDetailSuite.TabIndex = 3;
            tabDetailSuite.Text = "Détail (suite...)";
            tabDetailSuite.ThemesEnabled = false;
            // 
            // txtCommentaireExpedition
            // 
            txtCommentaireExpedition.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtCommentaireExpedition.Location = new System.Drawing.Point(11, 165);
            txtCommentaireExpedition.MaxLength = 245;
            txtCommentaireExpedition.Name = "txtCommentaireExpedition";
            txtCommentaireExpedition.Size = new System.Drawing.Size(487, 21);
            txtCommentaireExpedition.TabIndex = 222;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(8, 146);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(152, 15);
            label6.TabIndex = 221;
            label6.Text = "Commentaire d'expédition";
            // 
            // txtAdresseLivraison3
            // 
            txtAdresseLivraison3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtAdresseLivraison3.Location = new System.Drawing.Point(11, 103);
            txtAdresseLivraison3.MaxLength = 255;
            txtAdresseLivraison3.Name = "txtAdresseLivraison3";
            txtAdresseLivraison3.Size = new System.Drawing.Size(487, 21);
            txtAdresseLivraison3.TabIndex = 219;
            // 
            // txtAdresseLivraison2
            // 
            txtAdresseLivraison2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtAdresseLivraison2.Location = new System.Drawing.Point(11, 79);
            txtAdresseLivraison2.MaxLength = 255;
            txtAdresseLivraison2.Name = "txtAdresseLivraison2";
            txtAdresseLivraison2.Size = new System.Drawing.Size(487, 21);
            txtAdresseLivraison2.TabIndex = 218;
            // 
            // txtAdresseLivraison
            // 
            txtAdresseLivraison.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtAdresseLivraison.Location = new System.Drawing.Point(11, 55);
            txtAdresseLivraison.MaxLength = 255;
            txtAdresseLivraison.Name = "txtAdresseLivraison";
            txtAdresseLivraison.Size = new System.Drawing.Size(487, 21);
            txtAdresseLivraison.TabIndex = 217;
            txtAdresseLivraison.TextChanged += txtAdresseLivraison_TextChanged;
            // 
            // cmbAdresseLivraison
            // 
            cmbAdresseLivraison.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbAdresseLivraison.FormattingEnabled = true;
            cmbAdresseLivraison.Location = new System.Drawing.Point(146, 29);
            cmbAdresseLivraison.Name = "cmbAdresseLivraison";
            cmbAdresseLivraison.Size = new System.Drawing.Size(351, 21);
            cmbAdresseLivraison.TabIndex = 1;
            cmbAdresseLivraison.SelectedIndexChanged += cmbAdresseLivraison_SelectedIndexChanged;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(8, 32);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(116, 15);
            label2.TabIndex = 216;
            label2.Text = "Adresse de livraison";
            // 
            // tabDevise
            // 
            tabDevise.Controls.Add(txtTauxChange);
            tabDevise.Controls.Add(lblTauxChange);
            tabDevise.Controls.Add(lblExplicatifTauxChange);
            tabDevise.Controls.Add(btnTauxActuel);
            tabDevise.Controls.Add(cmbDevise);
            tabDevise.Controls.Add(label4);
            tabDevise.Controls.Add(label12);
            tabDevise.Image = null;
            tabDevise.ImageSize = new System.Drawing.Size(16, 16);
            tabDevise.Location = new System.Drawing.Point(0, 23);
            tabDevise.Name = "tabDevise";
            tabDevise.ShowCloseButton = true;
            tabDevise.Size = new System.Drawing.Size(509, 235);
            tabDevise.TabIndex = 2;
            tabDevise.TabVisible = false;
            tabDevise.Text = "Devise";
            tabDevise.ThemesEnabled = false;
            // 
            // txtTauxChange
            // 
            txtTauxChange.BackColor = System.Drawing.SystemColors.Window;
            txtTauxChange.ForeColor = System.Drawing.SystemColors.ControlText;
            txtTauxChange.Location = new System.Drawing.Point(109, 57);
            txtTauxChange.Name = "txtTauxChange";
            txtTauxChange.Size = new System.Drawing.Size(117, 21);
            txtTauxChange.TabIndex = 106;
            txtTauxChange.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtTauxChange.Visible = false;
            txtTauxChange.Validating += txtTauxChange_Validating;
            // 
            // lblTauxChange
            // 
            lblTauxChange.AutoSize = true;
            lblTauxChange.Location = new System.Drawing.Point(8, 60);
            lblTauxChange.Name = "lblTauxChange";
            lblTauxChange.Size = new System.Drawing.Size(95, 15);
            lblTauxChange.TabIndex = 107;
            lblTauxChange.Text = "Taux de change";
            lblTauxChange.Visible = false;
            // 
            // lblExplicatifTauxChange
            // 
            lblExplicatifTauxChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblExplicatifTauxChange.Location = new System.Drawing.Point(106, 83);
            lblExplicatifTauxChange.Name = "lblExplicatifTauxChange";
            lblExplicatifTauxChange.Size = new System.Drawing.Size(218, 26);
            lblExplicatifTauxChange.TabIndex = 108;
            // 
            // btnTauxActuel
            // 
            btnTauxActuel.Image = null;
            btnTauxActuel.Location = new System.Drawing.Point(11, 85);
            btnTauxActuel.Name = "btnTauxActuel";
            btnTauxActuel.Size = new System.Drawing.Size(70, 21);
            btnTauxActuel.TabIndex = 109;
            btnTauxActuel.TabStop = false;
            btnTauxActuel.Text = "Taux actuel";
            btnTauxActuel.Visible = false;
            btnTauxActuel.Click += btnTauxActuel_Click;
            // 
            // cmbDevise
            // 
            cmbDevise.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbDevise.FormattingEnabled = true;
            cmbDevise.Location = new System.Drawing.Point(109, 28);
            cmbDevise.Name = "cmbDevise";
            cmbDevise.Size = new System.Drawing.Size(117, 21);
            cmbDevise.TabIndex = 1;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(8, 31);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(44, 15);
            label4.TabIndex = 0;
            label4.Text = "Devise";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label12.ForeColor = System.Drawing.Color.DarkRed;
            label12.Location = new System.Drawing.Point(-1, 62);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(15, 20);
            label12.TabIndex = 110;
            label12.Text = "*";
            label12.Visible = false;
            // 
            // pnlMessageCoutProduit
            // 
            pnlMessageCoutProduit.Controls.Add(label7);
            pnlMessageCoutProduit.Location = new System.Drawing.Point(827, 322);
            pnlMessageCoutProduit.Name = "pnlMessageCoutProduit";
            pnlMessageCoutProduit.Size = new System.Drawing.Size(230, 269);
            pnlMessageCoutProduit.TabIndex = 227;
            pnlMessageCoutProduit.Visible = false;
            // 
            // label7
            // 
            label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label7.ForeColor = System.Drawing.Color.Red;
            label7.Location = new System.Drawing.Point(4, 7);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(220, 88);
            label7.TabIndex = 234;
            label7.Text = "Le coût du produit a été mis à jour avec le coût du catalogue de produits du fournisseur";
            // 
            // frmBonDeCommande
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1271, 894);
            Controls.Add(customTabCtrl2);
            Controls.Add(btnDeviseDefault);
            Controls.Add(btnDeviseEtrangere);
            Controls.Add(lblDeviseTotal);
            Controls.Add(lblDeviseProvisionTotal);
            Controls.Add(lblDeviseCoutTransport);
            Controls.Add(lblDeviseSousTotal);
            Controls.Add(lblFournisseurTelephone);
            Controls.Add(txtFraisFixe);
            Controls.Add(panSomme);
            Controls.Add(lblSousTotal);
            Controls.Add(lblTelephone);
            Controls.Add(txtTotalTaxe2);
            Controls.Add(txtTotal);
            Controls.Add(lblAdresse);
            Controls.Add(lblTotalTaxe2);
            Controls.Add(lblFournisseurAdr);
            Controls.Add(lblTotalTotal);
            Controls.Add(lblNoFourn);
            Controls.Add(txtSousTotal);
            Controls.Add(lblEnregistre);
            Controls.Add(lblTotalTaxe1);
            Controls.Add(lblNom);
            Controls.Add(txtTransport);
            Controls.Add(txtTotalTaxe1);
            Controls.Add(btnFrmRecherche);
            Controls.Add(lblFournisseurWeb);
            Controls.Add(lblCourriel);
            Controls.Add(lblFournisseurTelecopieur);
            Controls.Add(txtFournisseur);
            Controls.Add(lblDescriptionFraisFixe);
            Controls.Add(lblTelecopieur);
            Controls.Add(lblFournisseurRessource);
            Controls.Add(lblPersRess);
            Controls.Add(lblNomFournisseur);
            Controls.Add(lblIdCommande);
            Controls.Add(pictureBox6);
            Controls.Add(qRibbonCaption1);
            Controls.Add(lblNoCommande);
            Controls.Add(txtNo);
            Controls.Add(groupBox2);
            Controls.Add(qToolBarHost1);
            Controls.Add(grpRappel);
            Controls.Add(lblTransportNegocier);
            Controls.Add(dgvItem);
            Controls.Add(customTabCtrl1);
            Controls.Add(lblCoutTransport);
            Controls.Add(lblProvisionTransportTotal);
            Controls.Add(pnlMessageCoutProduit);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "frmBonDeCommande";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            FormClosing += frmBonDeCommande_FormClosing;
            Shown += frmBonDeCommande_Shown;
            ((System.ComponentModel.ISupportInitialize)(qToolBarHost1)).EndInit();
            qToolBarHost1.ResumeLayout(false);
            customPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pictureBox6)).EndInit();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(btnRechercheProduit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnFrmRecherche)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(qRibbonCaption1)).EndInit();
            contextMenuStrip1.ResumeLayout(false);
            grpRappel.ResumeLayout(false);
            grpRappel.PerformLayout();
            contextMenuStrip2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(customTabCtrl2)).EndInit();
            customTabCtrl2.ResumeLayout(false);
            tabInventaire.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvInventaire).EndInit();
            tabProvisionTransport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvEntente).EndInit();
            tabEntentePrix.ResumeLayout(false);
            tabEntentePrix.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvEntentePrix).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)customTabCtrl1).EndInit();
            customTabCtrl1.ResumeLayout(false);
            tabDetail.ResumeLayout(false);
            tabDetail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)btnAfficherUsager).EndInit();
            tabDetailSuite.ResumeLayout(false);
            tabDetailSuite.PerformLayout();
            tabDevise.ResumeLayout(false);
            tabDevise.PerformLayout();
            pnlMessageCoutProduit.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
