// Bloc Designer de frmBonPreparation (manquant) : les contrôles que le code utilise, créés et rangés simplement en grille.
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;

namespace RENSATIX
{
    partial class frmBonPreparation
    {
        private static T C<T>(Control parent, string nom, string texte = null) where T : Control, new() => DispositionControles.C<T>(parent, nom, texte);
        private static T P<T>(Control parent, T c) where T : Control => DispositionControles.P(parent, c);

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
            qitmBonDeTravail = new QMenuItem(components) { Title = "Bon de travail" };
            qitmCommandeFS = new QMenuItem(components) { Title = "Commande fs" };
            qitmCourriel.MenuItems.AddRange(new QCommand[] { qitmBonDeTravail, qitmCommandeFS });
            qitmHoraireTransaction = new QToolItem(components) { Title = "Horaire transaction" };
            qitmEtiquette = new QToolItem(components) { Title = "Etiquette" };
            qitmImporter = new QToolItem(components) { Title = "Importer" };
            qToolBar3.Items.AddRange(new QCommand[] { qitmFermer, qitmEnregistrer, qitmImprimer, qitmCourriel, qitmHoraireTransaction, qitmEtiquette, qitmImporter });
            P(this, qToolBar3);
            qitmAnnulerTout = new QToolItem(components) { Title = "Annuler tout" };
            qToolBar1.Items.AddRange(new QCommand[] { qitmAnnulerTout });
            P(this, qToolBar1);
            toolTip1 = new ToolTip(components);
            mnuModifierPriorite = new ToolStripMenuItem("Modifier priorite") { Name = "mnuModifierPriorite" };
            mnuSupprimerPieces = new ToolStripMenuItem("Supprimer pieces") { Name = "mnuSupprimerPieces" };
            contextMenuStrip1 = new ContextMenuStrip(components) { Name = "contextMenuStrip1" };
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { mnuModifierPriorite, mnuSupprimerPieces });
            imgColumnHeader = new ImageList(components);
            dgvDetail = C<RENSATIX.CustomCtrl.CustomDataGridView>(this, "dgvDetail");
            ColSelectionne = new DataGridViewCheckBoxColumn { Name = "ColSelectionne", HeaderText = "Selectionne" };
            ColLigne = new DataGridViewTextBoxColumn { Name = "ColLigne", HeaderText = "Ligne" };
            ColProd = new DataGridViewTextBoxColumn { Name = "ColProd", HeaderText = "Prod" };
            ColDescription = new DataGridViewTextBoxColumn { Name = "ColDescription", HeaderText = "Description" };
            ColLivraison = new DataGridViewTextBoxColumn { Name = "ColLivraison", HeaderText = "Livraison" };
            ColQteCommande = new DataGridViewTextBoxColumn { Name = "ColQteCommande", HeaderText = "Qte commande" };
            ColQteExpedie = new DataGridViewTextBoxColumn { Name = "ColQteExpedie", HeaderText = "Qte expedie" };
            ColQteALivrer = new DataGridViewTextBoxColumn { Name = "ColQteALivrer", HeaderText = "Qte alivrer" };
            ColLocalisation = new DataGridViewTextBoxColumn { Name = "ColLocalisation", HeaderText = "Localisation" };
            ColFs = new DataGridViewTextBoxColumn { Name = "ColFs", HeaderText = "Fs" };
            ColDetails = new DataGridViewTextBoxColumn { Name = "ColDetails", HeaderText = "Details" };
            ColNote = new DataGridViewTextBoxColumn { Name = "ColNote", HeaderText = "Note" };
            ColDate = new DataGridViewTextBoxColumn { Name = "ColDate", HeaderText = "Date" };
            ColSuccursale = new DataGridViewTextBoxColumn { Name = "ColSuccursale", HeaderText = "Succursale" };
            ColSupprimer = new DataGridViewImageColumn { Name = "ColSupprimer", HeaderText = "Supprimer" };
            dgvDetail.VirtualMode = true;
            dgvDetail.Columns.AddRange(new DataGridViewColumn[] { ColSelectionne, ColLigne, ColProd, ColDescription, ColLivraison, ColQteCommande, ColQteExpedie, ColQteALivrer, ColLocalisation, ColFs, ColDetails, ColNote, ColDate, ColSuccursale, ColSupprimer });
            lblStatutLivraison = C<Label>(this, "lblStatutLivraison");
            lblTypeLivraison = C<Label>(this, "lblTypeLivraison");
            pnlLivraisonLieHoraire = C<RENSATIX.Flickering.CustomPanel>(null, "pnlLivraisonLieHoraire");
            libeleLivreur = C<Label>(pnlLivraisonLieHoraire, "libeleLivreur");
            lblDateLivraison = C<Label>(pnlLivraisonLieHoraire, "lblDateLivraison");
            libeleInstallation = C<Label>(this, "libeleInstallation");
            lblDateIns = C<Label>(this, "lblDateIns");
            lblDateLivraison2 = C<Label>(pnlLivraisonLieHoraire, "lblDateLivraison2");
            lblDateIns2 = C<Label>(this, "lblDateIns2");
            lblLivreur = C<Label>(pnlLivraisonLieHoraire, "lblLivreur");
            lblFournisseurService = C<Label>(this, "lblFournisseurService");
            btnSelectionLivreur = C<Button>(pnlLivraisonLieHoraire, "btnSelectionLivreur");
            btnDateLivraison = C<Button>(pnlLivraisonLieHoraire, "btnDateLivraison");
            btnDateInstallation = C<Button>(this, "btnDateInstallation");
            btnSelectionInstalleur = C<Button>(this, "btnSelectionInstalleur");
            P(this, pnlLivraisonLieHoraire);
            pnlLivraisonLieHoraire.Visible = false;
            txtNumero = C<TextBox>(this, "txtNumero");
            btnRechercherBonPreparation = C<Button>(this, "btnRechercherBonPreparation");
            label1 = C<Label>(this, "label1");
            txtCommentaire = C<RichTextBox>(this, "txtCommentaire");
            label7 = C<Label>(this, "label7");
            chkMaterielRemisSurPlace = C<CheckBox>(this, "chkMaterielRemisSurPlace");
            chkDocRemisPoseur = C<CheckBox>(this, "chkDocRemisPoseur");
            lblNbreUnites = C<Label>(this, "lblNbreUnites");
            txtNbreUnites = C<TextBox>(this, "txtNbreUnites");
            txtEtages = C<TextBox>(this, "txtEtages");
            label2 = C<Label>(this, "label2");
            txtHeuresReserve = C<TextBox>(this, "txtHeuresReserve");
            label3 = C<Label>(this, "label3");
            cmbSuccursale = C<ComboBox>(this, "cmbSuccursale");
            lblSuccursale = C<Label>(this, "lblSuccursale");
            lblAxterixInstallation = C<Label>(this, "lblAxterixInstallation");
            lblStatut = C<Label>(this, "lblStatut");
            pnlLegende = C<RENSATIX.Flickering.CustomPanel>(null, "pnlLegende");
            label9 = C<Label>(pnlLegende, "label9");
            label8 = C<Label>(pnlLegende, "label8");
            label5 = C<Label>(pnlLegende, "label5");
            P(this, pnlLegende);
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
            ClientSize = new Size(1000, 700);
            Name = "frmBonPreparation";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Bon de préparation";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
