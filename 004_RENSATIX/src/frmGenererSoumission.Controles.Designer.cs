// Bloc Designer de frmGenererSoumission (manquant) : les contrôles que le code utilise, créés, placés chacun près de son libellé et reliés à leurs gestionnaires.
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;

namespace RENSATIX
{
    partial class frmGenererSoumission
    {
        private static T C<T>(T c, Control parent, string nom, int x, int y, int w, int h, string texte = null) where T : Control => DispositionControles.Placer(c, parent, nom, x, y, w, h, texte);

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SuspendLayout();
            qToolBar1 = new QToolBar { Name = "qToolBar1" };
            qitmFermer = new QToolItem(components) { Title = "Fermer" };
            qitmGenerer = new QToolItem(components) { Title = "Générer dans la soumission" };
            qitmImprimer = new QToolItem(components) { Title = "Imprimer" };
            qToolBar1.Items.AddRange(new QCommand[] { qitmFermer, qitmGenerer, qitmImprimer });
            C(qToolBar1, this, "qToolBar1", 0, 28, 400, 25);
            splitContainer1 = C(new SplitContainer(), this, "splitContainer1", 0, 58, 1250, 660);
            splitContainer1.SplitterDistance = 420; splitContainer1.Panel1.AutoScroll = true;
            var p1 = splitContainer1.Panel1;
            // À gauche : le groupe choisi, puis la ligne à ajouter ; le code place les panneaux de l'installation (3, 119)
            // et du produit (3, 119 / 146 / 286) selon l'onglet, et le panneau de la majoration à (22, 154) dans celui du produit.
            label1 = C(new Label(), p1, "label1", 3, 6, 400, 18, "Sélectionner / créer un groupe");
            label7 = C(new Label(), p1, "label7", 3, 32, 100, 18, "Nom du groupe");
            cmbGroupe = C(new ComboBox(), p1, "cmbGroupe", 110, 29, 280, 21);
            btnReproduireGroupe = C(new DevExpress.XtraEditors.SimpleButton(), p1, "btnReproduireGroupe", 110, 56, 280, 23, "Reproduire le groupe sélectionné");
            label8 = C(new Label(), p1, "label8", 3, 94, 300, 18, "Ajouter un produit");
            btnGenererBonLivraison = C(new DevExpress.XtraEditors.SimpleButton(), p1, "btnGenererBonLivraison", 3, 119, 280, 23, "Générer les bons de préparation");
            customPnlInstallation = C(new RENSATIX.Flickering.CustomPanel(), p1, "customPnlInstallation", 3, 119, 400, 165);
            label10 = C(new Label(), customPnlInstallation, "label10", 3, 3, 300, 18, "Installation détaillée");
            label11 = C(new Label(), customPnlInstallation, "label11", 3, 29, 125, 18, "Produit forfaitaire");
            txtProduitForf = C(new TextBox(), customPnlInstallation, "txtProduitForf", 130, 26, 200, 21);
            btnRechercherForf = C(new Button(), customPnlInstallation, "btnRechercherForf", 334, 25, 26, 23, "...");
            label9 = C(new Label(), customPnlInstallation, "label9", 3, 55, 125, 18, "Description forfaitaire");
            cmbSousGroupe = C(new ComboBox(), customPnlInstallation, "cmbSousGroupe", 130, 52, 260, 21);
            label14 = C(new Label(), customPnlInstallation, "label14", 3, 81, 125, 32, "Note du produit forfaitaire");
            txtNotePose = C(new RichTextBox(), customPnlInstallation, "txtNotePose", 130, 79, 260, 80);
            customPnlProduit = C(new RENSATIX.Flickering.CustomPanel(), p1, "customPnlProduit", 3, 286, 400, 245);
            label2 = C(new Label(), customPnlProduit, "label2", 3, 6, 95, 18, "Produit");
            txtProduit = C(new TextBox(), customPnlProduit, "txtProduit", 100, 3, 150, 21);
            btnRechercherProduit = C(new Button(), customPnlProduit, "btnRechercherProduit", 254, 2, 26, 23, "...");
            txtDescription = C(new TextBox(), customPnlProduit, "txtDescription", 100, 30, 290, 21);
            label5 = C(new Label(), customPnlProduit, "label5", 3, 60, 95, 18, "Quantité");
            txtQuantite = C(new TextBox(), customPnlProduit, "txtQuantite", 100, 57, 70, 21);
            label20 = C(new Label(), customPnlProduit, "label20", 180, 60, 85, 18, "Unité de mes.");
            cmbUM = C(new ComboBox(), customPnlProduit, "cmbUM", 268, 57, 90, 21);
            label6 = C(new Label(), customPnlProduit, "label6", 3, 87, 95, 18, "Logements");
            txtLogement = C(new TextBox(), customPnlProduit, "txtLogement", 100, 84, 70, 21);
            customPnlCout = C(new RENSATIX.Flickering.CustomPanel(), customPnlProduit, "customPnlCout", 22, 112, 360, 38);
            label12 = C(new Label(), customPnlCout, "label12", 0, 8, 75, 18, "Prix");
            txtPrix = C(new TextBox(), customPnlCout, "txtPrix", 78, 5, 80, 21);
            label13 = C(new Label(), customPnlCout, "label13", 170, 8, 60, 18, "Coût");
            txtCout = C(new TextBox(), customPnlCout, "txtCout", 234, 5, 80, 21);
            customPnlBoutons = C(new RENSATIX.Flickering.CustomPanel(), customPnlProduit, "customPnlBoutons", 22, 154, 360, 30);
            lblMaj = C(new Label(), customPnlBoutons, "lblMaj", 0, 6, 75, 18, "Majoration");
            txtMaj = C(new TextBox(), customPnlBoutons, "txtMaj", 78, 3, 80, 21);
            C(new Label(), customPnlProduit, "lblNote", 3, 191, 95, 18, "Note");
            txtNote = C(new RichTextBox(), customPnlProduit, "txtNote", 100, 188, 290, 50);
            btnEnregistrerDansLeGroupe = C(new DevExpress.XtraEditors.SimpleButton(), p1, "btnEnregistrerDansLeGroupe", 3, 538, 200, 25, "Enregistrer dans le groupe");
            btnEnregistrerDansTousLesGroupes = C(new DevExpress.XtraEditors.SimpleButton(), p1, "btnEnregistrerDansTousLesGroupes", 207, 538, 196, 25, "Enregistrer dans tous les groupes");
            lblEtape = C(new Label(), p1, "lblEtape", 3, 572, 400, 18);
            pbQuantite = C(new ProgressBar(), p1, "pbQuantite", 3, 594, 400, 20);
            // À droite : les lignes de la soumission, matériaux et installations, chacune avec sa case des notes.
            customTabOutil = C(new RENSATIX.CustomCtrl.CustomTabCtrl(), splitContainer1.Panel2, "customTabOutil", 0, 0, 820, 660);
            customTabOutil.Dock = DockStyle.Fill;
            tabMateriau = new Syncfusion.Windows.Forms.Tools.TabPageAdv { Name = "tabMateriau", Text = "Matériaux" };
            customTabOutil.TabPages.Add(tabMateriau);
            chkAffNotesMateriaux = C(new CheckBox(), tabMateriau, "chkAffNotesMateriaux", 6, 6, 200, 22, "Afficher toutes les notes");
            lblEnregistreMateriaux = C(new Label(), tabMateriau, "lblEnregistreMateriaux", 220, 9, 150, 18);
            dgvGroupes = C(new RENSATIX.CustomCtrl.CustomDataGridView(), tabMateriau, "dgvGroupes", 6, 34, 800, 580);
            dgvGroupes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ColProduit = new DataGridViewTextBoxColumn { Name = "ColProduit", HeaderText = "Produit" };
            ColDescription2 = new DataGridViewTextBoxColumn { Name = "ColDescription2", HeaderText = "Description" };
            ColQuantite = new DataGridViewTextBoxColumn { Name = "ColQuantite", HeaderText = "Quantité" };
            ColUnite = new DataGridViewComboBoxColumn { Name = "ColUnite", HeaderText = "Unité de mesure" };
            ColLogement = new DataGridViewTextBoxColumn { Name = "ColLogement", HeaderText = "Logements" };
            ColCoutMat = new DataGridViewTextBoxColumn { Name = "ColCoutMat", HeaderText = "Coût" };
            ColMajMat = new DataGridViewTextBoxColumn { Name = "ColMajMat", HeaderText = "Majoration" };
            ColPrixMat = new DataGridViewTextBoxColumn { Name = "ColPrixMat", HeaderText = "Prix" };
            ColTotal2 = new DataGridViewTextBoxColumn { Name = "ColTotal2", HeaderText = "Total" };
            ColExpedieMat = new DataGridViewTextBoxColumn { Name = "ColExpedieMat", HeaderText = "Qté expédiée" };
            ColAjoutNoteMat = new DataGridViewImageColumn { Name = "ColAjoutNoteMat", HeaderText = "Ajouter une note" };
            ColSupprimer = new DataGridViewImageColumn { Name = "ColSupprimer", HeaderText = "Supprimer" };
            dgvGroupes.VirtualMode = true;
            dgvGroupes.Columns.AddRange(new DataGridViewColumn[] { ColProduit, ColDescription2, ColQuantite, ColUnite, ColLogement, ColCoutMat, ColMajMat, ColPrixMat, ColTotal2, ColExpedieMat, ColAjoutNoteMat, ColSupprimer });
            tabInstallation = new Syncfusion.Windows.Forms.Tools.TabPageAdv { Name = "tabInstallation", Text = "Installations" };
            customTabOutil.TabPages.Add(tabInstallation);
            chkAffNotesInstallations = C(new CheckBox(), tabInstallation, "chkAffNotesInstallations", 6, 6, 200, 22, "Afficher toutes les notes");
            lblEnregistreInstallation = C(new Label(), tabInstallation, "lblEnregistreInstallation", 220, 9, 150, 18);
            dgvGroupesIns = C(new RENSATIX.CustomCtrl.CustomDataGridView(), tabInstallation, "dgvGroupesIns", 6, 34, 800, 580);
            dgvGroupesIns.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ColPlus = new DataGridViewImageColumn { Name = "ColPlus", HeaderText = "" };
            ColProduitIns = new DataGridViewTextBoxColumn { Name = "ColProduitIns", HeaderText = "Produit" };
            ColDescriptionIns = new DataGridViewTextBoxColumn { Name = "ColDescriptionIns", HeaderText = "Description" };
            ColQuantiteIns = new DataGridViewTextBoxColumn { Name = "ColQuantiteIns", HeaderText = "Quantité" };
            ColUniteIns = new DataGridViewComboBoxColumn { Name = "ColUniteIns", HeaderText = "Unité de mesure" };
            ColLogementIns = new DataGridViewTextBoxColumn { Name = "ColLogementIns", HeaderText = "Logements" };
            ColCout = new DataGridViewTextBoxColumn { Name = "ColCout", HeaderText = "Coût" };
            ColMaj = new DataGridViewTextBoxColumn { Name = "ColMaj", HeaderText = "Majoration" };
            ColPrix = new DataGridViewTextBoxColumn { Name = "ColPrix", HeaderText = "Prix" };
            ColTotalIns = new DataGridViewTextBoxColumn { Name = "ColTotalIns", HeaderText = "Total" };
            ColAjoutNoteIns = new DataGridViewImageColumn { Name = "ColAjoutNoteIns", HeaderText = "Ajouter une note" };
            ColSupprimerIns = new DataGridViewImageColumn { Name = "ColSupprimerIns", HeaderText = "Supprimer" };
            dgvGroupesIns.VirtualMode = true;
            dgvGroupesIns.Columns.AddRange(new DataGridViewColumn[] { ColPlus, ColProduitIns, ColDescriptionIns, ColQuantiteIns, ColUniteIns, ColLogementIns, ColCout, ColMaj, ColPrix, ColTotalIns, ColAjoutNoteIns, ColSupprimerIns });
            splitContainer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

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
            ClientSize = new Size(1250, 720);
            Name = "frmGenererSoumission";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Outil de conception de la grille de soumission";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
