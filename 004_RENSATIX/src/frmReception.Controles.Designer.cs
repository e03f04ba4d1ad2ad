// Bloc Designer de frmReception (manquant) : les contrôles que le code utilise, créés, disposés simplement et reliés à leurs gestionnaires.
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using RENSATIX.CustomCtrl;

namespace RENSATIX
{
    partial class frmReception
    {
        private static T C<T>(T c, Control parent, string name, int x, int y, int w, int h, string text = null) where T : Control
        {
            c.Name = name; c.Location = new Point(x, y); c.Size = new Size(w, h);
            if (text != null) c.Text = text;
            if (c is DataGridView g) g.AllowUserToAddRows = false;
            parent?.Controls.Add(c);
            return c;
        }

        private static T Col<T>(T c, DataGridView g, string name, string header) where T : DataGridViewColumn
        {
            c.Name = name; c.HeaderText = header;
            g?.Columns.Add(c);
            return c;
        }

        private static void Cols(DataGridView g, params string[] noms) { foreach (var n in noms) g.Columns.Add(n, n); }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SuspendLayout();
            toolTip1 = new ToolTip(components);
            contextMenuStrip1 = new ContextMenuStrip(components);
            contextMenuStrip1.Name = "contextMenuStrip1";
            qToolBar4 = C(new QToolBar(), this, "qToolBar4", 0, 28, 300, 25);
            qitmEtiquettes = new QToolItem(components);
            qitmEtiquettes.Title = "Étiquettes";
            qToolBar4.Items.Add(qitmEtiquettes);
            qImprimer = new QToolItem(components);
            qImprimer.Title = "Imprimer";
            qToolBar4.Items.Add(qImprimer);
            qToolBar1 = C(new QToolBar(), this, "qToolBar1", 200, 28, 300, 25);
            qitmQuit = new QToolItem(components);
            qitmQuit.Title = "Quitter";
            qToolBar1.Items.Add(qitmQuit);
            qitmVider = new QToolItem(components);
            qitmVider.Title = "Vider l'écran";
            qToolBar1.Items.Add(qitmVider);
            qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            Controls.Add(qRibbonCaption1);
            // En-tête : chaque libellé devant sa valeur.
            lblBonCommande = C(new Label(), this, "lblBonCommande", 8, 63, 110, 18, "Bon de commande");
            txtNoCommande = C(new TextBox(), this, "txtNoCommande", 120, 60, 110, 21);
            btnRechercherCommande = C(new Button(), this, "btnRechercherCommande", 234, 59, 26, 23, "...");
            lblNo = C(new Label(), this, "lblNo", 266, 63, 100, 18);
            lblNoTransfert = C(new Label(), this, "lblNoTransfert", 380, 63, 90, 18, "No transfert");
            txtNoTransfert = C(new TextBox(), this, "txtNoTransfert", 472, 60, 110, 21);
            btnRechercherTransfert = C(new Button(), this, "btnRechercherTransfert", 586, 59, 26, 23, "...");
            lblFournEntete = C(new Label(), this, "lblFournEntete", 620, 63, 130, 18, "Fournisseur");
            lblNomFournisseur = C(new Label(), this, "lblNomFournisseur", 752, 63, 400, 18);
            lblDateEntete = C(new Label(), this, "lblDateEntete", 8, 89, 110, 18, "Date");
            lblDateCommande = C(new Label(), this, "lblDateCommande", 120, 89, 160, 18);
            lblReferenceEntete = C(new Label(), this, "lblReferenceEntete", 290, 89, 80, 18, "Référence");
            lblReference = C(new Label(), this, "lblReference", 372, 89, 200, 18);
            lblVendeurEntete = C(new Label(), this, "lblVendeurEntete", 620, 89, 130, 18, "Vendeur");
            lblVendeur = C(new Label(), this, "lblVendeur", 752, 89, 200, 18);
            lblPreposeEntete = C(new Label(), this, "lblPreposeEntete", 8, 111, 110, 18, "Préposé");
            lblPrepose = C(new Label(), this, "lblPrepose", 120, 111, 160, 18);
            lblUsagerEntete = C(new Label(), this, "lblUsagerEntete", 290, 111, 80, 18, "Usager");
            lblUsager = C(new Label(), this, "lblUsager", 372, 111, 200, 18);
            lblLieuCommandeEntete = C(new Label(), this, "lblLieuCommandeEntete", 620, 111, 130, 18, "Lieu de la commande");
            lblLieuDeCommande = C(new Label(), this, "lblLieuDeCommande", 752, 111, 200, 18);
            lblCommentaireEntete = C(new Label(), this, "lblCommentaireEntete", 8, 133, 110, 18, "Commentaire");
            lblCommentaireCommande = C(new RichTextBox(), this, "lblCommentaireCommande", 120, 133, 580, 36);
            // À gauche, les lignes de la commande ; à droite, le produit de la ligne choisie et sa réception.
            dgvItem = C(new CustomDataGridView(), this, "dgvItem", 8, 176, 560, 290);
            dgvItem.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            ColId = Col(new DataGridViewTextBoxColumn(), dgvItem, "ColId", "Id");
            ligne = Col(new DataGridViewTextBoxColumn(), dgvItem, "ligne", "Réf.");
            produit = Col(new DataGridViewTextBoxColumn(), dgvItem, "produit", "Produit");
            ColDescrip = Col(new DataGridViewTextBoxColumn(), dgvItem, "ColDescrip", "Description");
            colSuccRes = Col(new DataGridViewTextBoxColumn(), dgvItem, "colSuccRes", "Succ. réservée");
            ColLoc = Col(new DataGridViewTextBoxColumn(), dgvItem, "ColLoc", "Localisation");
            commande = Col(new DataGridViewTextBoxColumn(), dgvItem, "commande", "Commandé");
            recu = Col(new DataGridViewTextBoxColumn(), dgvItem, "recu", "Reçu");
            ColARecevoir = Col(new DataGridViewTextBoxColumn(), dgvItem, "ColARecevoir", "À recevoir");
            cout = Col(new DataGridViewTextBoxColumn(), dgvItem, "cout", "Coûtant");
            ColSupprimer = Col(new DataGridViewImageColumn(), dgvItem, "ColSupprimer", "");
            grpInfoProduit = C(new GroupBox(), this, "grpInfoProduit", 578, 176, 574, 612, "Information sur le produit");
            lblNoStockEntete = C(new Label(), grpInfoProduit, "lblNoStockEntete", 6, 20, 100, 18, "No de stock");
            lblNoStock = C(new Label(), grpInfoProduit, "lblNoStock", 110, 20, 170, 18);
            lblLigneEntete = C(new Label(), grpInfoProduit, "lblLigneEntete", 290, 20, 100, 18, "Ligne");
            lblLigne = C(new Label(), grpInfoProduit, "lblLigne", 394, 20, 170, 18);
            lblCodeEntete = C(new Label(), grpInfoProduit, "lblCodeEntete", 6, 42, 100, 18, "Code");
            lblCode = C(new Label(), grpInfoProduit, "lblCode", 110, 42, 170, 18);
            lblMarquePriveeEntete = C(new Label(), grpInfoProduit, "lblMarquePriveeEntete", 290, 42, 100, 18, "Réception prévue");
            lblDateReceptionPrevue = C(new Label(), grpInfoProduit, "lblDateReceptionPrevue", 394, 42, 170, 18);
            lblDescriptionEntete = C(new Label(), grpInfoProduit, "lblDescriptionEntete", 6, 64, 100, 18, "Description");
            lblDescription = C(new Label(), grpInfoProduit, "lblDescription", 110, 64, 454, 18);
            lblPrixVenteEntete = C(new Label(), grpInfoProduit, "lblPrixVenteEntete", 6, 86, 100, 18, "Prix suggéré");
            lblPrixVenteSugg = C(new Label(), grpInfoProduit, "lblPrixVenteSugg", 110, 86, 170, 18);
            lblPrixPromoEntete = C(new Label(), grpInfoProduit, "lblPrixPromoEntete", 290, 86, 100, 18, "Prix promo");
            lblPrixPromo = C(new Label(), grpInfoProduit, "lblPrixPromo", 394, 86, 170, 18);
            lblLongueurEntete = C(new Label(), grpInfoProduit, "lblLongueurEntete", 6, 108, 100, 18, "Longueur");
            lblLongueur = C(new Label(), grpInfoProduit, "lblLongueur", 110, 108, 170, 18);
            lblLargeurEntete = C(new Label(), grpInfoProduit, "lblLargeurEntete", 290, 108, 100, 18, "Largeur");
            lblLargeur = C(new Label(), grpInfoProduit, "lblLargeur", 394, 108, 170, 18);
            lblEpaisseurEntete = C(new Label(), grpInfoProduit, "lblEpaisseurEntete", 6, 130, 100, 18, "Épaisseur");
            lblEpaisseur = C(new Label(), grpInfoProduit, "lblEpaisseur", 110, 130, 170, 18);
            lblNbreUniteEntete = C(new Label(), grpInfoProduit, "lblNbreUniteEntete", 290, 130, 100, 18, "Nombre d'unités");
            lblQteParContenant = C(new Label(), grpInfoProduit, "lblQteParContenant", 394, 130, 170, 18);
            lblUniteMesureEntete = C(new Label(), grpInfoProduit, "lblUniteMesureEntete", 6, 152, 100, 18, "Unité de mesure");
            lblUAchat = C(new Label(), grpInfoProduit, "lblUAchat", 110, 152, 84, 18);
            lblUVente = C(new Label(), grpInfoProduit, "lblUVente", 196, 152, 84, 18);
            lblQteCommandee = C(new Label(), grpInfoProduit, "lblQteCommandee", 290, 152, 100, 18, "Qté commandée");
            lblQteCommande = C(new Label(), grpInfoProduit, "lblQteCommande", 394, 152, 170, 18);
            lblQtePlaceeEntete = C(new Label(), grpInfoProduit, "lblQtePlaceeEntete", 6, 174, 100, 18, "Qté placée");
            lblQtePlace = C(new Label(), grpInfoProduit, "lblQtePlace", 110, 174, 170, 18);
            lblTotalRecuEntete = C(new Label(), grpInfoProduit, "lblTotalRecuEntete", 290, 174, 100, 18, "Total reçu");
            lblTotalRecu = C(new Label(), grpInfoProduit, "lblTotalRecu", 394, 174, 170, 18);
            lblQteRecue = C(new Label(), grpInfoProduit, "lblQteRecue", 6, 201, 100, 18, "Qté reçue");
            txtQteRecu = C(new TextBox(), grpInfoProduit, "txtQteRecu", 110, 198, 110, 21);
            lblSuccursaleRecue = C(new Label(), grpInfoProduit, "lblSuccursaleRecue", 290, 201, 100, 18, "Succursale reçue");
            cmbSuccursale = C(new ComboBox(), grpInfoProduit, "cmbSuccursale", 394, 198, 170, 21);
            lblQteAPlacer = C(new Label(), grpInfoProduit, "lblQteAPlacer", 6, 228, 100, 18, "Qté à placer");
            txtQuantite = C(new TextBox(), grpInfoProduit, "txtQuantite", 110, 225, 110, 21);
            lblLocalisation = C(new Label(), grpInfoProduit, "lblLocalisation", 290, 228, 100, 18, "Localisation");
            cmboxLocalisation = C(new ComboBox(), grpInfoProduit, "cmboxLocalisation", 394, 225, 170, 21);
            lblCout = C(new Label(), grpInfoProduit, "lblCout", 6, 255, 100, 18, "Coût");
            txtCout = C(new TextBox(), grpInfoProduit, "txtCout", 110, 252, 110, 21);
            lblDeviseCout = C(new Label(), grpInfoProduit, "lblDeviseCout", 224, 255, 56, 18);
            lblProvisionTransport = C(new Label(), grpInfoProduit, "lblProvisionTransport", 284, 255, 118, 18, "Provision transport");
            txtFraisTransport = C(new TextBox(), grpInfoProduit, "txtFraisTransport", 404, 252, 100, 21);
            lblDeviseProvision = C(new Label(), grpInfoProduit, "lblDeviseProvision", 508, 255, 56, 18);
            lblLotTeinture = C(new Label(), grpInfoProduit, "lblLotTeinture", 6, 282, 100, 18, "Lot de teinture");
            txtLotTeinture = C(new TextBox(), grpInfoProduit, "txtLotTeinture", 110, 279, 170, 21);
            lblEtiquette = C(new Label(), grpInfoProduit, "lblEtiquette", 290, 282, 100, 18, "Étiquette");
            txtEtiquette = C(new TextBox(), grpInfoProduit, "txtEtiquette", 394, 279, 170, 21);
            chkboxReceptionFinale = C(new CheckBox(), grpInfoProduit, "chkboxReceptionFinale", 6, 308, 200, 20, "Réception finale");
            cmdViderChampsDetails = C(new Button(), grpInfoProduit, "cmdViderChampsDetails", 290, 306, 100, 23, "Vider");
            cmdValiderItem = C(new Button(), grpInfoProduit, "cmdValiderItem", 394, 306, 100, 23, "Valider");
            lblInventaire = C(new Label(), grpInfoProduit, "lblInventaire", 6, 338, 130, 18, "Inventaire");
            dgvInventaire = C(new CustomDataGridView(), grpInfoProduit, "dgvInventaire", 6, 358, 560, 120);
            colonneEmplacement = Col(new DataGridViewTextBoxColumn(), dgvInventaire, "colonneEmplacement", "Emplacement");
            colonneQuantite = Col(new DataGridViewTextBoxColumn(), dgvInventaire, "colonneQuantite", "Quantité");
            colonneReserve = Col(new DataGridViewTextBoxColumn(), dgvInventaire, "colonneReserve", "Réservé");
            colonneMinimum = Col(new DataGridViewTextBoxColumn(), dgvInventaire, "colonneMinimum", "Minimum");
            QteCommandee = Col(new DataGridViewTextBoxColumn(), dgvInventaire, "QteCommandee", "Qté commandée");
            disponible = Col(new DataGridViewTextBoxColumn(), dgvInventaire, "disponible", "Disponible");
            lblLivraison = C(new Label(), grpInfoProduit, "lblLivraison", 6, 486, 130, 18, "Bon de préparation");
            lblRefLivraison = C(new Label(), grpInfoProduit, "lblRefLivraison", 142, 486, 300, 18);
            dgvLivraison = C(new CustomDataGridView(), grpInfoProduit, "dgvLivraison", 6, 506, 560, 100);
            dgvLivraison.VirtualMode = true;
            ColNumLivraison = Col(new DataGridViewTextBoxColumn(), dgvLivraison, "ColNumLivraison", "Numéro");
            dataGridViewTextBoxColumn1 = Col(new DataGridViewTextBoxColumn(), dgvLivraison, "dataGridViewTextBoxColumn1", "Localisation");
            dataGridViewTextBoxColumn2 = Col(new DataGridViewTextBoxColumn(), dgvLivraison, "dataGridViewTextBoxColumn2", "Qté livrée");
            grpImpression = C(new GroupBox(), this, "grpImpression", 8, 472, 560, 232, "Impression des étiquettes");
            lblImprimante = C(new Label(), grpImpression, "lblImprimante", 6, 23, 100, 18, "Imprimante");
            cmbImprimante = C(new ComboBox(), grpImpression, "cmbImprimante", 110, 20, 170, 21);
            lblModele = C(new Label(), grpImpression, "lblModele", 290, 23, 100, 18, "Modèle");
            cmbModele = C(new ComboBox(), grpImpression, "cmbModele", 394, 20, 160, 21);
            rdnImpressionManuelle = C(new RadioButton(), grpImpression, "rdnImpressionManuelle", 6, 47, 170, 20, "Impression manuelle");
            rdnAutomatique = C(new RadioButton(), grpImpression, "rdnAutomatique", 180, 47, 170, 20, "Automatique");
            label1 = C(new Label(), grpImpression, "label1", 6, 76, 100, 18, "Date de réception");
            dtpDateReception = C(new ControlesRensatix.ChoixDate(), grpImpression, "dtpDateReception", 110, 73, 160, 21);
            lblDateExpiration = C(new Label(), grpImpression, "lblDateExpiration", 290, 76, 100, 18, "Date d'expiration");
            dtpDateExpiration = C(new ControlesRensatix.ChoixDate(), grpImpression, "dtpDateExpiration", 394, 73, 160, 21);
            label2 = C(new Label(), grpImpression, "label2", 6, 103, 170, 18, "Nombre de boîtes et unités");
            lblNbreBoiteEtUnite = C(new Label(), grpImpression, "lblNbreBoiteEtUnite", 180, 103, 370, 18);
            lblLotTeintureInformation = C(new Label(), grpImpression, "lblLotTeintureInformation", 6, 127, 100, 18, "Lot de teinture");
            lblLotTeinture2 = C(new Label(), grpImpression, "lblLotTeinture2", 110, 127, 170, 18);
            label6 = C(new Label(), grpImpression, "label6", 6, 154, 100, 18, "Recherche");
            txtMotsCles = C(new DevExpress.XtraEditors.MemoEdit(), grpImpression, "txtMotsCles", 110, 151, 300, 40);
            pcViderMotsCles = C(new PictureBox(), grpImpression, "pcViderMotsCles", 414, 151, 24, 24);
            btnVideo = C(new Button(), grpImpression, "btnVideo", 444, 151, 100, 23, "Vidéo");
            btnReceptionnerTout = C(new QButton(), grpImpression, "btnReceptionnerTout", 6, 199, 160, 23, "Réceptionner tout");
            btnTallyReception = C(new QButton(), grpImpression, "btnTallyReception", 172, 199, 180, 23, "Décompte de réception");
            panel1 = C(new Panel(), this, "panel1", 8, 710, 560, 32);
            lblPiedCarreBoite = C(new Label(), panel1, "lblPiedCarreBoite", 6, 8, 130, 18);
            lblPiedCarreTotal = C(new Label(), panel1, "lblPiedCarreTotal", 142, 8, 130, 18);
            btnReceptionFinale = C(new Button(), panel1, "btnReceptionFinale", 404, 4, 150, 23, "Réception finale");
            ctxImprimerEtiquette = new ToolStripMenuItem();
            ctxImprimerEtiquette.Name = "ctxImprimerEtiquette"; ctxImprimerEtiquette.Text = "Imprimer l'étiquette";
            contextMenuStrip1.Items.Add(ctxImprimerEtiquette);
            ctxDiviserLigne = new ToolStripMenuItem();
            ctxDiviserLigne.Name = "ctxDiviserLigne"; ctxDiviserLigne.Text = "Diviser la ligne commandée";
            contextMenuStrip1.Items.Add(ctxDiviserLigne);
            txtQteRecu.Validating += txtQteRecu_Validating;
            txtQuantite.Validating += txtQuantite_Validating;
            cmbSuccursale.SelectedIndexChanged += cmbSuccursale_SelectedIndexChanged;
            txtCout.Validating += txtCout_Validating;
            qitmQuit.MenuItemActivated += qitmQuit_MenuItemActivated;
            txtNoCommande.Validating += txtNoCommande_Validating;
            btnRechercherCommande.Click += btnRechercherCommande_Click;
            txtNoCommande.KeyDown += txtNoCommande_KeyDown;
            qitmVider.MenuItemActivated += qitmVider_MenuItemActivated;
            btnRechercherTransfert.Click += btnRechercherTransfert_Click;
            txtNoTransfert.Validating += txtNoTransfert_Validating;
            txtNoTransfert.KeyDown += txtNoTransfert_KeyDown;
            dgvItem.DoubleClick += dgvItem_DoubleClick;
            cmdViderChampsDetails.Click += cmdViderChampsDetails_Click;
            qitmEtiquettes.MenuItemActivated += qitmEtiquettes_MenuItemActivated;
            qImprimer.MenuItemActivated += qImprimer_MenuItemActivated;
            lblUVente.TextChanged += lblUVente_TextChanged;
            Load += frmReception_Load;
            btnReceptionFinale.Click += btnReceptionFinale_Click;
            cmbModele.SelectedIndexChanged += cmbModele_SelectedIndexChanged;
            dgvItem.SelectionChanged += dgvItem_SelectionChanged;
            lblNo.Click += lblNo_Click;
            dgvItem.CellMouseClick += dgvItem_CellMouseClick;
            ctxImprimerEtiquette.Click += ctxImprimerEtiquette_Click;
            ctxDiviserLigne.Click += ctxDiviserLigne_Click;
            dgvItem.CellClick += dgvItem_CellClick;
            btnReceptionnerTout.Click += btnReceptionnerTout_Click;
            lblQteRecue.Click += lblQteRecue_Click;
            lblQteAPlacer.Click += lblQteAPlacer_Click;
            dgvLivraison.CellValueNeeded += dgvLivraison_CellValueNeeded;
            dgvItem.CellValueNeeded += dgvItem_CellValueNeeded;
            cmboxLocalisation.TextChanged += cmboxLocalisation_TextChanged;
            dgvInventaire.CellFormatting += dgvInventaire_CellFormatting;
            dgvInventaire.CellClick += dgvInventaire_CellClick;
            txtMotsCles.TextChanged += txtMotsCles_TextChanged;
            txtMotsCles.EditValueChanging += txtMotsCles_EditValueChanging;
            pcViderMotsCles.Click += pcViderMotsCles_Click;
            btnTallyReception.Click += btnTallyReception_Click;
            cmdValiderItem.Click += cmdValiderItem_Click;
            AutoScroll = true;
            ClientSize = new Size(1180, 800);
            Name = "frmReception";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Réception de marchandise";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
