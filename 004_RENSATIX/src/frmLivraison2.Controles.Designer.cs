// Bloc Designer de frmLivraison2 (manquant) : les contrôles que le code utilise, créés, placés chacun près de son libellé et reliés à leurs gestionnaires.
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;

namespace RENSATIX
{
    partial class frmLivraison2
    {
        private static T C<T>(T c, Control parent, string nom, int x, int y, int w, int h, string texte = null) where T : Control
        {
            c.Name = nom; c.Location = new Point(x, y); c.Size = new Size(w, h);
            if (texte != null) c.Text = texte;
            if (c is DataGridView g) g.AllowUserToAddRows = false;
            parent?.Controls.Add(c);
            return c;
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SuspendLayout();
            qToolBar3 = new QToolBar { Name = "qToolBar3" };
            qToolBar1 = new QToolBar { Name = "qToolBar1" };
            qitmAnnuler = new QToolItem(components) { Title = "Fermer" };
            qitmEnregistrer = new QToolItem(components) { Title = "Enregistrer" };
            qitmImprimer = new QToolItem(components) { Title = "Imprimer" };
            qitmImporter = new QToolItem(components) { Title = "Importer du bon de vente" };
            qitmEtiquette = new QToolItem(components) { Title = "Étiquette" };
            qitmViderEcran = new QToolItem(components) { Title = "Vider l'écran" };
            qitmHoraireTransaction = new QToolItem(components) { Title = "Horaire de la transaction" };
            qToolBar3.Items.AddRange(new QCommand[] { qitmAnnuler, qitmEnregistrer, qitmImprimer, qitmImporter, qitmViderEcran, qitmHoraireTransaction });
            C(qToolBar3, this, "qToolBar3", 0, 28, 500, 25);
            qitmCourriel = new QToolItem(components) { Title = "Courriel" };
            qitmCommandeFS = new QMenuItem(components) { Title = "Gestion des installations" };
            qitmBonDeTravail = new QMenuItem(components) { Title = "Envoyer le bon de travail" };
            qitmCourriel.MenuItems.AddRange(new QCommand[] { qitmCommandeFS, qitmBonDeTravail });
            qToolBar1.Items.AddRange(new QCommand[] { qitmCourriel });
            C(qToolBar1, this, "qToolBar1", 560, 28, 120, 25);
            toolTip1 = new ToolTip(components);
            mnuModifierPriorite = new ToolStripMenuItem("Modifier votre priorité") { Name = "mnuModifierPriorite" };
            contextMenuStrip1 = new ContextMenuStrip(components) { Name = "contextMenuStrip1" };
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { mnuModifierPriorite });
            // En-tête : le transfert cherché, la transaction et son client ; à droite, le panneau du transfert ou de la livraison.
            label2 = C(new Label(), this, "label2", 8, 65, 90, 18, "No transfert");
            txtNoTransfert = C(new TextBox(), this, "txtNoTransfert", 100, 62, 110, 21);
            btnRechercherTransfert = C(new Button(), this, "btnRechercherTransfert", 214, 61, 26, 23, "...");
            label2.Visible = txtNoTransfert.Visible = btnRechercherTransfert.Visible = false;
            label5 = C(new Label(), this, "label5", 8, 93, 90, 18, "Référence");
            lblReference = C(new Label(), this, "lblReference", 106, 93, 300, 18);
            label25 = C(new Label(), this, "label25", 8, 115, 90, 18, "Client");
            lblClient1 = C(new Label(), this, "lblClient1", 106, 115, 300, 18);
            lblLivreA = C(new Label(), this, "lblLivreA", 8, 137, 90, 18, "Adresse");
            lblClient2 = C(new Label(), this, "lblClient2", 106, 137, 300, 18);
            lblClient3 = C(new Label(), this, "lblClient3", 106, 155, 300, 18);
            lblClient4 = C(new Label(), this, "lblClient4", 106, 173, 300, 18);
            label7 = C(new Label(), this, "label7", 420, 62, 250, 18, "Commentaire sur le bon de préparation");
            txtCommentaire = C(new RichTextBox(), this, "txtCommentaire", 420, 82, 250, 110);
            grpDetail = C(new Panel(), this, "grpDetail", 8, 216, 980, 490);
            label11 = C(new Label(), grpDetail, "label11", 6, 9, 90, 18, "Produit/Stock");
            txtProduit = C(new TextBox(), grpDetail, "txtProduit", 100, 6, 160, 21);
            btnRechercherProduit = C(new Button(), grpDetail, "btnRechercherProduit", 264, 5, 26, 23, "...");
            lblDescription = C(new Label(), grpDetail, "lblDescription", 296, 9, 330, 18);
            label8 = C(new Label(), grpDetail, "label8", 640, 9, 40, 18, "Ligne");
            lblLigne = C(new Label(), grpDetail, "lblLigne", 684, 9, 60, 18);
            lblNumLivraison = C(new Label(), grpDetail, "lblNumLivraison", 760, 9, 210, 18);
            label16 = C(new Label(), grpDetail, "label16", 6, 37, 90, 18, "De (succursale)");
            cmbDe = C(new ComboBox(), grpDetail, "cmbDe", 100, 34, 160, 21);
            label14 = C(new Label(), grpDetail, "label14", 296, 37, 80, 18, "Localisation");
            cmbLocalisation = C(new ComboBox(), grpDetail, "cmbLocalisation", 380, 34, 160, 21);
            label17 = C(new Label(), grpDetail, "label17", 560, 37, 90, 18, "À (succursale)");
            cmbA = C(new ComboBox(), grpDetail, "cmbA", 654, 34, 160, 21);
            label16.Visible = cmbDe.Visible = label17.Visible = cmbA.Visible = false;
            lblQte = C(new Label(), grpDetail, "lblQte", 6, 65, 90, 18, "Quantité");
            txtQuantite = C(new TextBox(), grpDetail, "txtQuantite", 100, 62, 100, 21);
            btnEnregistrerDetail = C(new Button(), grpDetail, "btnEnregistrerDetail", 296, 61, 110, 23, "Enregistrer");
            btnViderDetail = C(new Button(), grpDetail, "btnViderDetail", 410, 61, 110, 23, "Vider");
            lblListeBonLivraison = C(new Label(), grpDetail, "lblListeBonLivraison", 560, 65, 130, 18, "Préparation existante");
            cmbListeLivraison = C(new ComboBox(), grpDetail, "cmbListeLivraison", 694, 62, 160, 21);
            lblListeBonLivraison.Visible = cmbListeLivraison.Visible = false;
            dgvDetail = C(new RENSATIX.CustomCtrl.CustomDataGridView(), grpDetail, "dgvDetail", 6, 90, 966, 220);
            ColLigne = new DataGridViewTextBoxColumn { Name = "ColLigne", HeaderText = "Ligne" };
            ColProd = new DataGridViewTextBoxColumn { Name = "ColProd", HeaderText = "Produit/Stock" };
            ColDescription = new DataGridViewTextBoxColumn { Name = "ColDescription", HeaderText = "Description" };
            ColLivraison = new DataGridViewTextBoxColumn { Name = "ColLivraison", HeaderText = "Préparation" };
            ColQteCommande = new DataGridViewTextBoxColumn { Name = "ColQteCommande", HeaderText = "Qté commandée" };
            ColQteExpedie = new DataGridViewTextBoxColumn { Name = "ColQteExpedie", HeaderText = "Qté préparée" };
            ColQteALivrer = new DataGridViewTextBoxColumn { Name = "ColQteALivrer", HeaderText = "Qté à préparer" };
            ColLocalisation = new DataGridViewTextBoxColumn { Name = "ColLocalisation", HeaderText = "Localisation" };
            ColFs = new DataGridViewTextBoxColumn { Name = "ColFs", HeaderText = "F.S." };
            ColNote = new DataGridViewTextBoxColumn { Name = "ColNote", HeaderText = "Pièces / Notes" };
            ColDate = new DataGridViewTextBoxColumn { Name = "ColDate", HeaderText = "Date de livraison" };
            ColSuccursale = new DataGridViewTextBoxColumn { Name = "ColSuccursale", HeaderText = "Succursale" };
            ColDepart = new DataGridViewTextBoxColumn { Name = "ColDepart", HeaderText = "Départ" };
            ColQteCommandeTransfert = new DataGridViewTextBoxColumn { Name = "ColQteCommandeTransfert", HeaderText = "Qté commandée" };
            ColTransfere = new DataGridViewTextBoxColumn { Name = "ColTransfere", HeaderText = "Qté transférée" };
            ColQteATransferer = new DataGridViewTextBoxColumn { Name = "ColQteATransferer", HeaderText = "Qté à transférer" };
            ColDestination = new DataGridViewTextBoxColumn { Name = "ColDestination", HeaderText = "Destination" };
            ColSupprimer = new DataGridViewImageColumn { Name = "ColSupprimer", HeaderText = "" };
            dgvDetail.VirtualMode = true;
            dgvDetail.Columns.AddRange(new DataGridViewColumn[] { ColLigne, ColProd, ColDescription, ColLivraison, ColQteCommande, ColQteExpedie, ColQteALivrer, ColLocalisation, ColFs, ColNote, ColDate, ColSuccursale, ColDepart, ColQteCommandeTransfert, ColTransfere, ColQteATransferer, ColDestination, ColSupprimer });
            btnAnnulerTout = C(new Button(), grpDetail, "btnAnnulerTout", 6, 316, 110, 23, "Annuler tout");
            btnLivrerTout = C(new Button(), grpDetail, "btnLivrerTout", 120, 316, 130, 23, "Préparer tout");
            lblStatut = C(new Label(), grpDetail, "lblStatut", 300, 320, 250, 18);
            lblStatutLivraison = C(new Label(), grpDetail, "lblStatutLivraison", 560, 320, 250, 18);
            dgvInventaire = C(new RENSATIX.CustomCtrl.CustomDataGridView(), grpDetail, "dgvInventaire", 6, 344, 966, 140);
            ColLocalisationInv = new DataGridViewTextBoxColumn { Name = "ColLocalisationInv", HeaderText = "Localisation" };
            ColEnMain = new DataGridViewTextBoxColumn { Name = "ColEnMain", HeaderText = "En main" };
            ColReserve = new DataGridViewTextBoxColumn { Name = "ColReserve", HeaderText = "Réservé" };
            ColMinimum = new DataGridViewTextBoxColumn { Name = "ColMinimum", HeaderText = "Minimum" };
            ColCommande = new DataGridViewTextBoxColumn { Name = "ColCommande", HeaderText = "En commande" };
            ColDisponible = new DataGridViewTextBoxColumn { Name = "ColDisponible", HeaderText = "Disponible" };
            dgvInventaire.Columns.AddRange(new DataGridViewColumn[] { ColLocalisationInv, ColEnMain, ColReserve, ColMinimum, ColCommande, ColDisponible });
            label9 = C(new Label(), this, "label9", 8, 712, 150, 18, "Préparé");
            label10 = C(new Label(), this, "label10", 162, 712, 350, 18, "L'action « Préparer tout » traite ces lignes");
            label12 = C(new Label(), this, "label12", 516, 712, 300, 18, "Ligne de détail du bon de vente");
            groupBox1 = C(new GroupBox(), this, "groupBox1", 8, 736, 600, 96, "Légende");
            label18 = C(new Label(), groupBox1, "label18", 6, 20, 80, 18, "Longueur");
            lblLongueur = C(new Label(), groupBox1, "lblLongueur", 90, 20, 80, 18);
            label19 = C(new Label(), groupBox1, "label19", 180, 20, 70, 18, "Largeur");
            lblLargeur = C(new Label(), groupBox1, "lblLargeur", 254, 20, 80, 18);
            label22 = C(new Label(), groupBox1, "label22", 340, 20, 90, 18, "Nbre d'unités");
            lblNbreUnite = C(new Label(), groupBox1, "lblNbreUnite", 434, 20, 80, 18);
            lblLibellePiedCarreTotal = C(new Label(), groupBox1, "lblLibellePiedCarreTotal", 6, 44, 120, 18, "Pieds carrés total");
            lblPiedCarreTotal = C(new Label(), groupBox1, "lblPiedCarreTotal", 130, 44, 100, 18);
            chkDocRemisPoseur = C(new CheckBox(), groupBox1, "chkDocRemisPoseur", 6, 68, 500, 20, "Instructions et plans remis au fournisseur de service");
            pnlLivraisonLieHoraire = C(new RENSATIX.Flickering.CustomPanel(), this, "pnlLivraisonLieHoraire", 680, 58, 310, 154);
            lblTypeLivraison = C(new Label(), pnlLivraisonLieHoraire, "lblTypeLivraison", 0, 3, 300, 18);
            label20 = C(new Label(), pnlLivraisonLieHoraire, "label20", 0, 27, 120, 18, "Mode de livraison");
            cmbModeLivraison = C(new ComboBox(), pnlLivraisonLieHoraire, "cmbModeLivraison", 124, 24, 180, 21);
            lblDateLivraison = C(new Label(), pnlLivraisonLieHoraire, "lblDateLivraison", 0, 52, 120, 18, "Date de livraison");
            lblDateLivraison2 = C(new Label(), pnlLivraisonLieHoraire, "lblDateLivraison2", 124, 52, 180, 18);
            libeleLivreur = C(new Label(), pnlLivraisonLieHoraire, "libeleLivreur", 0, 72, 120, 18, "Livreur");
            lblLivreur = C(new Label(), pnlLivraisonLieHoraire, "lblLivreur", 124, 72, 180, 18);
            lblDateLivraison.Visible = lblDateLivraison2.Visible = libeleLivreur.Visible = lblLivreur.Visible = false;
            libeleInstallation = C(new Label(), pnlLivraisonLieHoraire, "libeleInstallation", 0, 92, 120, 18, "Installation");
            lblFournisseurService = C(new Label(), pnlLivraisonLieHoraire, "lblFournisseurService", 124, 92, 180, 18);
            lblDateIns = C(new Label(), pnlLivraisonLieHoraire, "lblDateIns", 0, 112, 120, 18, "Date installation");
            lblDateIns2 = C(new Label(), pnlLivraisonLieHoraire, "lblDateIns2", 124, 112, 180, 18);
            chkMaterielRemisSurPlace = C(new CheckBox(), pnlLivraisonLieHoraire, "chkMaterielRemisSurPlace", 0, 132, 300, 20, "Matériel sur place");
            pnlTransfert = C(new RENSATIX.Flickering.CustomPanel(), this, "pnlTransfert", 680, 58, 310, 154);
            label3 = C(new Label(), pnlTransfert, "label3", 0, 3, 130, 18, "Date requise");
            dtpDateTransfert = C(new ControlesRensatix.ChoixDate(), pnlTransfert, "dtpDateTransfert", 134, 0, 170, 21);
            label1 = C(new Label(), pnlTransfert, "label1", 0, 30, 130, 18, "Succursale de départ");
            cmbSuccDepart = C(new ComboBox(), pnlTransfert, "cmbSuccDepart", 134, 27, 170, 21);
            label15 = C(new Label(), pnlTransfert, "label15", 0, 57, 130, 18, "Succursale cible");
            cmbSuccDestination = C(new ComboBox(), pnlTransfert, "cmbSuccDestination", 134, 54, 170, 21);
            label4 = C(new Label(), pnlTransfert, "label4", 0, 84, 300, 18, "Fournisseur de service / Employé");
            txtFsTransfert = C(new TextBox(), pnlTransfert, "txtFsTransfert", 0, 104, 100, 21);
            btnRechercherFsTransfert = C(new Button(), pnlTransfert, "btnRechercherFsTransfert", 104, 103, 26, 23, "...");
            lblFsTransfert = C(new Label(), pnlTransfert, "lblFsTransfert", 134, 107, 170, 18);
            pnlTransfert.Visible = false;

            // Événements
            dgvDetail.CellClick += dgvDetail_CellClick; dgvDetail.CellValueNeeded += dgvDetail_CellValueNeeded;
            dgvDetail.SelectionChanged += dgvDetail_SelectionChanged; dgvDetail.CellDoubleClick += dgvDetail_CellDoubleClick;
            dgvDetail.CellMouseClick += dgvDetail_CellMouseClick; lblQte.Click += lblQte_Click;
            mnuModifierPriorite.Click += mnuModifierPriorite_Click;
            qitmHoraireTransaction.MenuItemActivated += qitmHoraireTransaction_MenuItemActivated;
            cmbListeLivraison.SelectedIndexChanged += cmbListeLivraison_SelectedIndexChanged;
            btnEnregistrerDetail.Click += btnEnregistrerDetail_Click; qitmImprimer.MenuItemActivated += qitmImprimer_MenuItemActivated;
            lblStatutLivraison.Click += lblStatutLivraison_Click; chkDocRemisPoseur.CheckedChanged += chkDocRemisPoseur_CheckedChanged;
            txtProduit.Validating += txtProduit_Validating; txtProduit.TextChanged += txtProduit_TextChanged;
            txtNoTransfert.Validating += txtNoTransfert_Validating; txtNoTransfert.KeyDown += txtNoTransfert_KeyDown;
            btnRechercherProduit.Click += btnRechercherProduit_Click; qitmViderEcran.MenuItemActivated += qitmViderEcran_MenuItemActivated;
            btnRechercherTransfert.Click += btnRechercherTransfert_Click; cmbDe.SelectedValueChanged += cmbDe_SelectedValueChanged;
            lblTypeLivraison.Click += lblTypeLivraison_Click; Shown += frmLivraison2_Shown; FormClosing += frmLivraison2_FormClosing;
            qitmAnnuler.MenuItemActivated += qitmAnnuler_MenuItemActivated; txtCommentaire.TextChanged += txtCommentaire_TextChanged;
            btnViderDetail.Click += btnViderDetail_Click; qitmEnregistrer.MenuItemActivated += qitmEnregistrer_MenuItemActivated;
            qitmEtiquette.MenuItemActivated += qitmEtiquette_MenuItemActivated;
            cmbSuccDepart.SelectedIndexChanged += cmbSuccDepart_SelectedIndexChanged;
            cmbSuccDestination.SelectedIndexChanged += cmbSuccDestination_SelectedIndexChanged;
            dtpDateTransfert.DateValide += dtpDateTransfert_DateValide; txtFsTransfert.TextChanged += txtFsTransfert_TextChanged;
            txtFsTransfert.Validating += txtFsTransfert_Validating; btnRechercherFsTransfert.Click += btnRechercherFsTransfert_Click;
            qitmCommandeFS.MenuItemActivated += qitmCommandeFS_MenuItemActivated;
            qitmBonDeTravail.MenuItemActivated += qitmBonDeTravail_MenuItemActivated;
            qitmCourriel.MenuItemActivated += qitmCourriel_MenuItemActivated;
            chkMaterielRemisSurPlace.CheckedChanged += chkMaterielRemisSurPlace_CheckedChanged;
            cmbLocalisation.SelectedIndexChanged += cmbLocalisation_SelectedIndexChanged; txtQuantite.TextChanged += txtQuantite_TextChanged;
            txtQuantite.Validating += txtQuantite_Validating; btnAnnulerTout.Click += btnAnnulerTout_Click;
            btnLivrerTout.Click += btnLivrerTout_Click; qitmImporter.MenuItemActivated += qitmImporter_MenuItemActivated;

            AutoScroll = true;
            ClientSize = new Size(1000, 700);
            Name = "frmLivraison2";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Bon de préparation";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
