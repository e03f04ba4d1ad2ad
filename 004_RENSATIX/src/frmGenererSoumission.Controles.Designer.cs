// Bloc Designer de frmGenererSoumission (manquant) : les contrôles que le code utilise, créés et rangés simplement en grille.
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;

namespace RENSATIX
{
    partial class frmGenererSoumission
    {
        private static T C<T>(Control parent, string nom, string texte = null) where T : Control, new() => DispositionControles.C<T>(parent, nom, texte);
        private static T P<T>(Control parent, T c) where T : Control => DispositionControles.P(parent, c);

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SuspendLayout();
            qToolBar1 = new QToolBar { Name = "qToolBar1" };
            qitmFermer = new QToolItem(components) { Title = "Fermer" };
            qitmGenerer = new QToolItem(components) { Title = "Generer" };
            qitmImprimer = new QToolItem(components) { Title = "Imprimer" };
            qToolBar1.Items.AddRange(new QCommand[] { qitmFermer, qitmGenerer, qitmImprimer });
            P(this, qToolBar1);
            splitContainer1 = C<SplitContainer>(null, "splitContainer1");
            btnReproduireGroupe = C<DevExpress.XtraEditors.SimpleButton>(splitContainer1.Panel1, "btnReproduireGroupe");
            btnEnregistrerDansLeGroupe = C<DevExpress.XtraEditors.SimpleButton>(splitContainer1.Panel1, "btnEnregistrerDansLeGroupe");
            btnRechercherProduit = C<Button>(splitContainer1.Panel1, "btnRechercherProduit");
            txtProduit = C<TextBox>(splitContainer1.Panel1, "txtProduit");
            label1 = C<Label>(splitContainer1.Panel1, "label1");
            cmbGroupe = C<ComboBox>(splitContainer1.Panel1, "cmbGroupe");
            label2 = C<Label>(splitContainer1.Panel1, "label2");
            customPnlProduit = C<RENSATIX.Flickering.CustomPanel>(null, "customPnlProduit");
            txtDescription = C<TextBox>(customPnlProduit, "txtDescription");
            txtQuantite = C<TextBox>(customPnlProduit, "txtQuantite");
            label5 = C<Label>(customPnlProduit, "label5");
            cmbUM = C<ComboBox>(customPnlProduit, "cmbUM");
            label20 = C<Label>(customPnlProduit, "label20");
            txtLogement = C<TextBox>(customPnlProduit, "txtLogement");
            label6 = C<Label>(customPnlProduit, "label6");
            P(splitContainer1.Panel1, customPnlProduit);
            btnEnregistrerDansTousLesGroupes = C<DevExpress.XtraEditors.SimpleButton>(splitContainer1.Panel1, "btnEnregistrerDansTousLesGroupes");
            label9 = C<Label>(splitContainer1.Panel1, "label9");
            cmbSousGroupe = C<ComboBox>(splitContainer1.Panel1, "cmbSousGroupe");
            customPnlInstallation = C<RENSATIX.Flickering.CustomPanel>(null, "customPnlInstallation");
            txtProduitForf = C<TextBox>(customPnlInstallation, "txtProduitForf");
            label11 = C<Label>(customPnlInstallation, "label11");
            btnRechercherForf = C<Button>(customPnlInstallation, "btnRechercherForf");
            label10 = C<Label>(customPnlInstallation, "label10");
            P(splitContainer1.Panel1, customPnlInstallation);
            customPnlCout = C<RENSATIX.Flickering.CustomPanel>(null, "customPnlCout");
            txtPrix = C<TextBox>(customPnlCout, "txtPrix");
            label12 = C<Label>(customPnlCout, "label12");
            txtCout = C<TextBox>(customPnlCout, "txtCout");
            label13 = C<Label>(customPnlCout, "label13");
            P(splitContainer1.Panel1, customPnlCout);
            customPnlBoutons = C<RENSATIX.Flickering.CustomPanel>(null, "customPnlBoutons");
            txtMaj = C<TextBox>(customPnlBoutons, "txtMaj");
            lblMaj = C<Label>(customPnlBoutons, "lblMaj");
            P(splitContainer1.Panel1, customPnlBoutons);
            pbQuantite = C<ProgressBar>(splitContainer1.Panel1, "pbQuantite");
            lblEtape = C<Label>(splitContainer1.Panel1, "lblEtape");
            label14 = C<Label>(splitContainer1.Panel1, "label14");
            txtNotePose = C<RichTextBox>(splitContainer1.Panel1, "txtNotePose");
            txtNote = C<RichTextBox>(splitContainer1.Panel1, "txtNote");
            chkAffNotesInstallations = C<CheckBox>(splitContainer1.Panel1, "chkAffNotesInstallations");
            chkAffNotesMateriaux = C<CheckBox>(splitContainer1.Panel1, "chkAffNotesMateriaux");
            btnGenererBonLivraison = C<DevExpress.XtraEditors.SimpleButton>(splitContainer1.Panel1, "btnGenererBonLivraison");
            customTabOutil = C<RENSATIX.CustomCtrl.CustomTabCtrl>(null, "customTabOutil");
            tabMateriau = C<Syncfusion.Windows.Forms.Tools.TabPageAdv>(null, "tabMateriau");
            customTabOutil.TabPages.Add(tabMateriau);
            dgvGroupes = C<RENSATIX.CustomCtrl.CustomDataGridView>(tabMateriau, "dgvGroupes");
            ColProduit = new DataGridViewTextBoxColumn { Name = "ColProduit", HeaderText = "Produit" };
            ColDescription2 = new DataGridViewTextBoxColumn { Name = "ColDescription2", HeaderText = "Description2" };
            ColQuantite = new DataGridViewTextBoxColumn { Name = "ColQuantite", HeaderText = "Quantite" };
            ColUnite = new DataGridViewComboBoxColumn { Name = "ColUnite", HeaderText = "Unite" };
            ColLogement = new DataGridViewTextBoxColumn { Name = "ColLogement", HeaderText = "Logement" };
            ColCoutMat = new DataGridViewTextBoxColumn { Name = "ColCoutMat", HeaderText = "Cout mat" };
            ColMajMat = new DataGridViewTextBoxColumn { Name = "ColMajMat", HeaderText = "Maj mat" };
            ColPrixMat = new DataGridViewTextBoxColumn { Name = "ColPrixMat", HeaderText = "Prix mat" };
            ColTotal2 = new DataGridViewTextBoxColumn { Name = "ColTotal2", HeaderText = "Total2" };
            ColExpedieMat = new DataGridViewTextBoxColumn { Name = "ColExpedieMat", HeaderText = "Expedie mat" };
            ColAjoutNoteMat = new DataGridViewImageColumn { Name = "ColAjoutNoteMat", HeaderText = "Ajout note mat" };
            ColSupprimer = new DataGridViewImageColumn { Name = "ColSupprimer", HeaderText = "Supprimer" };
            dgvGroupes.VirtualMode = true;
            dgvGroupes.Columns.AddRange(new DataGridViewColumn[] { ColProduit, ColDescription2, ColQuantite, ColUnite, ColLogement, ColCoutMat, ColMajMat, ColPrixMat, ColTotal2, ColExpedieMat, ColAjoutNoteMat, ColSupprimer });
            label7 = C<Label>(tabMateriau, "label7");
            label8 = C<Label>(tabMateriau, "label8");
            lblEnregistreMateriaux = C<Label>(tabMateriau, "lblEnregistreMateriaux");
            tabInstallation = C<Syncfusion.Windows.Forms.Tools.TabPageAdv>(null, "tabInstallation");
            customTabOutil.TabPages.Add(tabInstallation);
            lblEnregistreInstallation = C<Label>(tabInstallation, "lblEnregistreInstallation");
            dgvGroupesIns = C<RENSATIX.CustomCtrl.CustomDataGridView>(tabInstallation, "dgvGroupesIns");
            ColPlus = new DataGridViewImageColumn { Name = "ColPlus", HeaderText = "Plus" };
            ColProduitIns = new DataGridViewTextBoxColumn { Name = "ColProduitIns", HeaderText = "Produit ins" };
            ColDescriptionIns = new DataGridViewTextBoxColumn { Name = "ColDescriptionIns", HeaderText = "Description ins" };
            ColQuantiteIns = new DataGridViewTextBoxColumn { Name = "ColQuantiteIns", HeaderText = "Quantite ins" };
            ColUniteIns = new DataGridViewComboBoxColumn { Name = "ColUniteIns", HeaderText = "Unite ins" };
            ColLogementIns = new DataGridViewTextBoxColumn { Name = "ColLogementIns", HeaderText = "Logement ins" };
            ColCout = new DataGridViewTextBoxColumn { Name = "ColCout", HeaderText = "Cout" };
            ColMaj = new DataGridViewTextBoxColumn { Name = "ColMaj", HeaderText = "Maj" };
            ColPrix = new DataGridViewTextBoxColumn { Name = "ColPrix", HeaderText = "Prix" };
            ColTotalIns = new DataGridViewTextBoxColumn { Name = "ColTotalIns", HeaderText = "Total ins" };
            ColAjoutNoteIns = new DataGridViewImageColumn { Name = "ColAjoutNoteIns", HeaderText = "Ajout note ins" };
            ColSupprimerIns = new DataGridViewImageColumn { Name = "ColSupprimerIns", HeaderText = "Supprimer ins" };
            dgvGroupesIns.VirtualMode = true;
            dgvGroupesIns.Columns.AddRange(new DataGridViewColumn[] { ColPlus, ColProduitIns, ColDescriptionIns, ColQuantiteIns, ColUniteIns, ColLogementIns, ColCout, ColMaj, ColPrix, ColTotalIns, ColAjoutNoteIns, ColSupprimerIns });
            P(splitContainer1.Panel2, customTabOutil);
            splitContainer1.Orientation = Orientation.Horizontal; splitContainer1.Size = new Size(980, 760); splitContainer1.SplitterDistance = 330; splitContainer1.Panel1.AutoScroll = true;
            P(this, splitContainer1);

            // Événements
            dgvGroupesIns.CellClick += dgvGroupesIns_CellClick; dgvGroupesIns.EditingControlShowing += dgvGroupesIns_EditingControlShowing;
            dgvGroupesIns.CellFormatting += dgvGroupesIns_CellFormatting; dgvGroupesIns.MouseDown += dgvGroupesIns_MouseDown;
            dgvGroupesIns.MouseMove += dgvGroupesIns_MouseMove; dgvGroupesIns.DragOver += dgvGroupesIns_DragOver;
            dgvGroupesIns.DragDrop += dgvGroupesIns_DragDrop; dgvGroupesIns.CellValuePushed += dgvGroupesIns_CellValuePushed;
            dgvGroupesIns.CellContentClick += dgvGroupesIns_CellContentClick; dgvGroupesIns.CellBeginEdit += dgvGroupesIns_CellBeginEdit;
            dgvGroupesIns.DataError += dgvGroupesIns_DataError;
            btnEnregistrerDansTousLesGroupes.Click += btnEnregistrerDansTousLesGroupes_Click;
            cmbSousGroupe.TextChanged += cmbSousGroupe_TextChanged; cmbSousGroupe.SelectedIndexChanged += cmbSousGroupe_SelectedIndexChanged;
            txtProduitForf.TextChanged += txtProduitForf_TextChanged; txtProduitForf.Validating += txtProduitForf_Validating;
            btnRechercherForf.Click += btnRechercherForf_Click; qitmFermer.MenuItemActivated += qitmFermer_MenuItemActivated;
            cmbGroupe.TextChanged += cmbGroupe_TextChanged; cmbGroupe.SelectedIndexChanged += cmbGroupe_SelectedIndexChanged;
            btnRechercherProduit.Click += btnRechercherProduit_Click; txtQuantite.TextChanged += txtQuantite_TextChanged;
            txtQuantite.Validating += txtQuantite_Validating; txtQuantite.KeyPress += txtQuantite_KeyPress;
            dgvGroupes.CellClick += dgvGroupes_CellClick; dgvGroupes.CellBeginEdit += dgvGroupes_CellBeginEdit;
            dgvGroupes.DataError += dgvGroupes_DataError; dgvGroupes.EditingControlShowing += dgvGroupes_EditingControlShowing;
            dgvGroupes.CellFormatting += dgvGroupes_CellFormatting; dgvGroupes.CellContentClick += dgvGroupes_CellContentClick;
            dgvGroupes.MouseDown += dgvGroupes_MouseDown; dgvGroupes.MouseMove += dgvGroupes_MouseMove;
            dgvGroupes.DragOver += dgvGroupes_DragOver; dgvGroupes.DragDrop += dgvGroupes_DragDrop;
            dgvGroupes.CellValueNeeded += dgvGroupes_CellValueNeeded; dgvGroupes.CellValuePushed += dgvGroupes_CellValuePushed;
            qitmImprimer.MenuItemActivated += qitmImprimer_MenuItemActivated; Shown += frmGenererSoumission_Shown;
            FormClosing += frmGenererSoumission_FormClosing; txtCout.Validating += txtCout_Validating; txtCout.Enter += txtCout_Enter;
            txtCout.TextChanged += txtCout_TextChanged; txtPrix.Validating += txtPrix_Validating; txtPrix.Enter += txtPrix_Enter;
            txtLogement.TextChanged += txtLogement_TextChanged; txtLogement.KeyPress += txtLogement_KeyPress;
            txtMaj.Validating += txtMaj_Validating; chkAffNotesInstallations.CheckedChanged += chkAffNotesInstallations_CheckedChanged;
            chkAffNotesMateriaux.CheckedChanged += chkAffNotesMateriaux_CheckedChanged;
            btnGenererBonLivraison.Click += btnGenererBonLivraison_Click; qitmGenerer.MenuItemActivated += qitmGenerer_MenuItemActivated;
            btnReproduireGroupe.Click += btnReproduireGroupe_Click; txtProduit.Validating += txtProduit_Validating;
            txtProduit.TextChanged += txtProduit_TextChanged; txtDescription.TextChanged += txtDescription_TextChanged;
            customTabOutil.SelectedIndexChanged += customTabOutil_SelectedIndexChanged;
            btnEnregistrerDansLeGroupe.Click += btnEnregistrerDansLeGroupe_Click;

            AutoScroll = true;
            ClientSize = new Size(1000, 700);
            Name = "frmGenererSoumission";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Générer la soumission";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
