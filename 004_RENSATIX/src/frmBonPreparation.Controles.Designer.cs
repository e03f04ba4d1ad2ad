// Bloc Designer de frmBonPreparation (manquant) : les contrôles que le code utilise, créés et placés à la main, chacun près de son libellé.
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;

namespace RENSATIX
{
    partial class frmBonPreparation
    {
        private static T P<T>(Control parent, T c) where T : Control => DispositionControles.P(parent, c);
        private static T X<T>(Control parent, string nom, int x, int y, int l, int h, string texte = null) where T : Control, new() => DispositionControles.X<T>(parent, nom, x, y, l, h, texte);
        private static T Placer<T>(T c, Control parent, string nom, int x, int y, int l, int h) where T : Control => DispositionControles.Placer(c, parent, nom, x, y, l, h);

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SuspendLayout();
            qToolBar3 = new QToolBar { Name = "qToolBar3" };
            qToolBar1 = new QToolBar { Name = "qToolBar1" };
            qitmFermer = new QToolItem(components) { Title = "Fermer" };
            qitmEnregistrer = new QToolItem(components) { Title = "Enregistrer" };
            qitmImprimer = new QToolItem(components) { Title = "Imprimer" };
            qitmCourriel = new QToolItem(components) { Title = "Courriel" };
            qitmBonDeTravail = new QMenuItem(components) { Title = "Envoyer le bon de travail" };
            qitmCommandeFS = new QMenuItem(components) { Title = "Gestion des installations" };
            qitmCourriel.MenuItems.AddRange(new QCommand[] { qitmBonDeTravail, qitmCommandeFS });
            qitmHoraireTransaction = new QToolItem(components) { Title = "Horaire de la transaction" };
            qitmEtiquette = new QToolItem(components) { Title = "Étiquette" };
            qitmImporter = new QToolItem(components) { Title = "Importer" };
            qToolBar3.Items.AddRange(new QCommand[] { qitmFermer, qitmEnregistrer, qitmImprimer, qitmCourriel, qitmHoraireTransaction, qitmEtiquette, qitmImporter });
            P(this, qToolBar3);
            qitmAnnulerTout = new QToolItem(components) { Title = "Annuler tout" };
            qToolBar1.Items.AddRange(new QCommand[] { qitmAnnulerTout });
            // À droite de la première barre (elle le couvrait).
            Placer(qToolBar1, this, "qToolBar1", 720, 30, 240, 25);
            toolTip1 = new ToolTip(components);
            mnuModifierPriorite = new ToolStripMenuItem("Modifier la priorité") { Name = "mnuModifierPriorite" };
            mnuSupprimerPieces = new ToolStripMenuItem("Supprimer les pièces") { Name = "mnuSupprimerPieces" };
            contextMenuStrip1 = new ContextMenuStrip(components) { Name = "contextMenuStrip1" };
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { mnuModifierPriorite, mnuSupprimerPieces });
            imgColumnHeader = new ImageList(components);
            // L'en-tête placé à la main, chaque étiquette devant son champ ; en mode distributeur, Chargement cache les champs
            // de l'installation (y 176 à 224) et remonte la succursale en (408, 183) et la grille en (8, 230).
            label1 = X<Label>(this, "label1", 8, 67, 90, 18, "Préparation");
            txtNumero = X<TextBox>(this, "txtNumero", 100, 64, 120, 20);
            btnRechercherBonPreparation = X<Button>(this, "btnRechercherBonPreparation", 224, 63, 26, 22, "...");
            lblStatut = X<Label>(this, "lblStatut", 270, 67, 180, 18);
            lblStatutLivraison = X<Label>(this, "lblStatutLivraison", 455, 67, 365, 18);
            lblTypeLivraison = X<Label>(this, "lblTypeLivraison", 8, 95, 480, 18);
            libeleInstallation = X<Label>(this, "libeleInstallation", 8, 121, 150, 18, "Installation");
            lblFournisseurService = X<Label>(this, "lblFournisseurService", 160, 121, 300, 18);
            btnSelectionInstalleur = X<Button>(this, "btnSelectionInstalleur", 464, 117, 26, 22, "...");
            lblDateIns = X<Label>(this, "lblDateIns", 8, 147, 138, 18, "Date installation");
            lblAxterixInstallation = X<Label>(this, "lblAxterixInstallation", 146, 147, 12, 18, "*");
            lblDateIns2 = X<Label>(this, "lblDateIns2", 160, 147, 300, 18);
            btnDateInstallation = X<Button>(this, "btnDateInstallation", 464, 143, 26, 22, "...");
            pnlLivraisonLieHoraire = X<RENSATIX.Flickering.CustomPanel>(this, "pnlLivraisonLieHoraire", 500, 114, 320, 56);
            libeleLivreur = X<Label>(pnlLivraisonLieHoraire, "libeleLivreur", 0, 7, 130, 18, "Livreur");
            lblLivreur = X<Label>(pnlLivraisonLieHoraire, "lblLivreur", 135, 7, 150, 18);
            btnSelectionLivreur = X<Button>(pnlLivraisonLieHoraire, "btnSelectionLivreur", 290, 3, 26, 22, "...");
            lblDateLivraison = X<Label>(pnlLivraisonLieHoraire, "lblDateLivraison", 0, 33, 130, 18, "Date livraison");
            lblDateLivraison2 = X<Label>(pnlLivraisonLieHoraire, "lblDateLivraison2", 135, 33, 150, 18);
            btnDateLivraison = X<Button>(pnlLivraisonLieHoraire, "btnDateLivraison", 290, 29, 26, 22, "...");
            pnlLivraisonLieHoraire.Visible = false;
            // Montrée par UpdateFlagsLivraison : les couleurs des lignes réservées (dgvDetail_CellFormatting).
            pnlLegende = X<RENSATIX.Flickering.CustomPanel>(this, "pnlLegende", 827, 64, 410, 44);
            label5 = X<Label>(pnlLegende, "label5", 0, 0, 400, 18, "Légende");
            label8 = X<Label>(pnlLegende, "label8", 0, 22, 230, 20, "Réserve dans un autre emplacement");
            label9 = X<Label>(pnlLegende, "label9", 235, 22, 170, 20, "Réserve en commande");
            label8.BackColor = Color.Yellow; label9.BackColor = Color.DarkOrange;
            pnlLegende.Visible = false;
            chkMaterielRemisSurPlace = X<CheckBox>(this, "chkMaterielRemisSurPlace", 8, 176, 180, 22, "Matériel sur place");
            chkDocRemisPoseur = X<CheckBox>(this, "chkDocRemisPoseur", 190, 176, 440, 22, "Instructions et plans remis au fournisseur de service");
            label7 = X<Label>(this, "label7", 640, 179, 90, 18, "Commentaire");
            txtCommentaire = X<RichTextBox>(this, "txtCommentaire", 735, 176, 505, 48);
            lblNbreUnites = X<Label>(this, "lblNbreUnites", 8, 207, 110, 18, "Numéro d'unité");
            txtNbreUnites = X<TextBox>(this, "txtNbreUnites", 120, 204, 80, 20);
            label2 = X<Label>(this, "label2", 215, 207, 110, 18, "Nombre d'étages");
            txtEtages = X<TextBox>(this, "txtEtages", 330, 204, 80, 20);
            label3 = X<Label>(this, "label3", 425, 207, 150, 18, "Temps réservé sur place");
            txtHeuresReserve = X<TextBox>(this, "txtHeuresReserve", 580, 204, 50, 20);
            lblSuccursale = X<Label>(this, "lblSuccursale", 8, 235, 290, 18, "À quel emplacement le stock sera-t-il ramassé");
            cmbSuccursale = X<ComboBox>(this, "cmbSuccursale", 300, 232, 200, 21);
            dgvDetail = X<RENSATIX.CustomCtrl.CustomDataGridView>(this, "dgvDetail", 8, 262, 1233, 505);
            ColSelectionne = new DataGridViewCheckBoxColumn { Name = "ColSelectionne", HeaderText = "" };
            ColLigne = new DataGridViewTextBoxColumn { Name = "ColLigne", HeaderText = "Ligne" };
            ColProd = new DataGridViewTextBoxColumn { Name = "ColProd", HeaderText = "Produit/Stock" };
            ColDescription = new DataGridViewTextBoxColumn { Name = "ColDescription", HeaderText = "Description" };
            ColLivraison = new DataGridViewTextBoxColumn { Name = "ColLivraison", HeaderText = "Livraison" };
            ColQteCommande = new DataGridViewTextBoxColumn { Name = "ColQteCommande", HeaderText = "Qté commandée" };
            ColQteExpedie = new DataGridViewTextBoxColumn { Name = "ColQteExpedie", HeaderText = "Qté préparée" };
            ColQteALivrer = new DataGridViewTextBoxColumn { Name = "ColQteALivrer", HeaderText = "Qté à préparer" };
            ColLocalisation = new DataGridViewTextBoxColumn { Name = "ColLocalisation", HeaderText = "Localisation" };
            ColFs = new DataGridViewTextBoxColumn { Name = "ColFs", HeaderText = "F.S." };
            ColDetails = new DataGridViewTextBoxColumn { Name = "ColDetails", HeaderText = "Notes" };
            ColNote = new DataGridViewTextBoxColumn { Name = "ColNote", HeaderText = "Pièces" };
            ColDate = new DataGridViewTextBoxColumn { Name = "ColDate", HeaderText = "Date de livraison" };
            ColSuccursale = new DataGridViewTextBoxColumn { Name = "ColSuccursale", HeaderText = "Succursale" };
            ColSupprimer = new DataGridViewImageColumn { Name = "ColSupprimer", HeaderText = "" };
            dgvDetail.VirtualMode = true;
            dgvDetail.Columns.AddRange(new DataGridViewColumn[] { ColSelectionne, ColLigne, ColProd, ColDescription, ColLivraison, ColQteCommande, ColQteExpedie, ColQteALivrer, ColLocalisation, ColFs, ColDetails, ColNote, ColDate, ColSuccursale, ColSupprimer });
            imgColumnHeader.Images.Add(new Bitmap(16, 16));

            // Événements
            dgvDetail.CellBeginEdit += dgvDetail_CellBeginEdit; dgvDetail.CellContentClick += dgvDetail_CellContentClick;
            dgvDetail.DataError += dgvDetail_DataError; dgvDetail.CellPainting += dgvDetail_CellPainting;
            dgvDetail.ColumnHeaderMouseDoubleClick += dgvDetail_ColumnHeaderMouseDoubleClick;
            dgvDetail.CellValuePushed += dgvDetail_CellValuePushed; dgvDetail.CellEndEdit += dgvDetail_CellEndEdit;
            dgvDetail.CellMouseClick += dgvDetail_CellMouseClick; dgvDetail.CellFormatting += dgvDetail_CellFormatting;
            dgvDetail.CellValueNeeded += dgvDetail_CellValueNeeded; dgvDetail.CellClick += dgvDetail_CellClick;
            qitmEtiquette.MenuItemActivated += qitmEtiquette_MenuItemActivated;
            qitmBonDeTravail.MenuItemActivated += qitmBonDeTravail_MenuItemActivated;
            qitmCommandeFS.MenuItemActivated += qitmCommandeFS_MenuItemActivated;
            cmbSuccursale.SelectedIndexChanged += cmbSuccursale_SelectedIndexChanged; mnuModifierPriorite.Click += mnuModifierPriorite_Click;
            mnuSupprimerPieces.Click += mnuSupprimerPieces_Click; qitmAnnulerTout.MenuItemActivated += qitmAnnulerTout_MenuItemActivated;
            qitmImporter.MenuItemActivated += qitmImporter_MenuItemActivated; btnDateLivraison.Click += btnDateLivraison_Click;
            btnDateInstallation.Click += btnDateInstallation_Click; qitmCourriel.MenuItemActivated += qitmCourriel_MenuItemActivated;
            qitmImprimer.MenuItemActivated += qitmImprimer_MenuItemActivated;
            qitmHoraireTransaction.MenuItemActivated += qitmHoraireTransaction_MenuItemActivated;
            btnSelectionLivreur.Click += btnSelectionLivreur_Click; btnSelectionInstalleur.Click += btnSelectionInstalleur_Click;
            Shown += frmBonPreparation_Shown; FormClosing += frmBonPreparation_FormClosing; lblTypeLivraison.Click += lblTypeLivraison_Click;
            qitmFermer.MenuItemActivated += qitmFermer_MenuItemActivated; txtNumero.Validating += txtNumero_Validating;
            txtNumero.TextChanged += txtNumero_TextChanged; btnRechercherBonPreparation.Click += btnRechercherBonPreparation_Click;
            chkDocRemisPoseur.CheckedChanged += chkDocRemisPoseur_CheckedChanged;
            qitmEnregistrer.MenuItemActivated += qitmEnregistrer_MenuItemActivated; lblStatutLivraison.Click += lblStatutLivraison_Click;

            AutoScroll = true;
            ClientSize = new Size(1250, 775);
            Name = "frmBonPreparation";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Bon de préparation";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
