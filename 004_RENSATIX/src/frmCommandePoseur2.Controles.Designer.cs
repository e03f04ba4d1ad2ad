// Bloc Designer de frmCommandePoseur2 (manquant) : les contrôles que le code utilise, créés, placés chacun près de son libellé et reliés à leurs gestionnaires.
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;

namespace RENSATIX
{
    partial class frmCommandePoseur2
    {
        private static T C<T>(T c, Control parent, string nom, int x, int y, int w, int h, string texte = null) where T : Control => DispositionControles.Placer(c, parent, nom, x, y, w, h, texte);

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SuspendLayout();
            qToolBar1 = new QToolBar { Name = "qToolBar1" };
            qToolBar3 = new QToolBar { Name = "qToolBar3" };
            qToolBar2 = new QToolBar { Name = "qToolBar2" };
            qToolBar4 = new QToolBar { Name = "qToolBar4" };
            qitmQuitter = new QToolItem(components) { Title = "Quitter" };
            qitmViderEcran = new QToolItem(components) { Title = "Nouveau" };
            qitmEnregistrer = new QToolItem(components) { Title = "Enregistrer" };
            qToolBar1.Items.AddRange(new QCommand[] { qitmQuitter, qitmViderEcran, qitmEnregistrer });
            C(qToolBar1, this, "qToolBar1", 0, 28, 260, 25);
            qitmPremier = new QToolItem(components) { Title = "Premier" };
            qitmPrecedent = new QToolItem(components) { Title = "Précédent" };
            qitmSuivant = new QToolItem(components) { Title = "Suivant" };
            qitmDernier = new QToolItem(components) { Title = "Dernier" };
            qToolBar3.Items.AddRange(new QCommand[] { qitmPremier, qitmPrecedent, qitmSuivant, qitmDernier });
            C(qToolBar3, this, "qToolBar3", 270, 28, 290, 25);
            qitmImprimer = new QToolItem(components) { Title = "Imprimer" };
            qitmCourriel = new QToolItem(components) { Title = "Envoyer le bon de travail au S.-T." };
            qToolBar2.Items.AddRange(new QCommand[] { qitmImprimer, qitmCourriel });
            C(qToolBar2, this, "qToolBar2", 570, 28, 330, 25);
            qitmSupprimer = new QToolItem(components) { Title = "Supprimer" };
            qToolBar4.Items.AddRange(new QCommand[] { qitmSupprimer });
            C(qToolBar4, this, "qToolBar4", 910, 28, 100, 25);
            // La transaction cherchée, sur la fiche hors des onglets : le constructeur la montre et la place à (x des onglets, 68)
            // quand l'écran est ouvert sans transaction, les onglets étant alors désactivés jusqu'au choix de la transaction.
            label28 = C(new Label(), this, "label28", 8, 68, 160, 18, "Référence de la transaction");
            txtTransaction = C(new TextBox(), this, "txtTransaction", 173, 66, 110, 21);
            btnRechercherTransaction = C(new Button(), this, "btnRechercherTransaction", 288, 65, 26, 23, "...");
            lblTransaction = C(new Label(), this, "lblTransaction", 319, 65, 500, 18);
            label28.Visible = txtTransaction.Visible = btnRechercherTransaction.Visible = lblTransaction.Visible = false;
            customTabCtrl2 = C(new RENSATIX.CustomCtrl.CustomTabCtrl(), this, "customTabCtrl2", 8, 60, 1230, 710);
            tabSaisie = new Syncfusion.Windows.Forms.Tools.TabPageAdv { Name = "tabSaisie", Text = "Saisie" };
            customTabCtrl2.TabPages.Add(tabSaisie);
            label1 = C(new Label(), tabSaisie, "label1", 8, 13, 140, 18, "Numéro");
            txtNumero = C(new TextBox(), tabSaisie, "txtNumero", 150, 10, 110, 21);
            btnRechercherCommande = C(new Button(), tabSaisie, "btnRechercherCommande", 264, 9, 26, 23, "...");
            label29 = C(new Label(), tabSaisie, "label29", 320, 13, 150, 18, "Total de la commande");
            lblTotalCommande = C(new Label(), tabSaisie, "lblTotalCommande", 474, 13, 120, 18);
            label2 = C(new Label(), tabSaisie, "label2", 8, 41, 140, 18, "Sous-traitant / Employé");
            txtFournisseur = C(new TextBox(), tabSaisie, "txtFournisseur", 150, 38, 110, 21);
            btnRechercherFournisseur = C(new Button(), tabSaisie, "btnRechercherFournisseur", 264, 37, 26, 23, "...");
            lblFournisseur = C(new Label(), tabSaisie, "lblFournisseur", 296, 41, 400, 18);
            label8 = C(new Label(), tabSaisie, "label8", 8, 69, 140, 18, "Taux horaire");
            cmbTauxHoraire = C(new ComboBox(), tabSaisie, "cmbTauxHoraire", 150, 66, 200, 21);
            btnModifierTauxHoraire = C(new Button(), tabSaisie, "btnModifierTauxHoraire", 354, 65, 80, 23, "Modifier");
            lblTauxHoraire = C(new Label(), tabSaisie, "lblTauxHoraire", 440, 69, 120, 18);
            label4 = C(new Label(), tabSaisie, "label4", 8, 97, 140, 18, "Période des travaux");
            label5 = C(new Label(), tabSaisie, "label5", 150, 97, 40, 18, "Début");
            dtpDebut = C(new ControlesRensatix.ChoixDate(), tabSaisie, "dtpDebut", 192, 95, 150, 20);
            label6 = C(new Label(), tabSaisie, "label6", 354, 97, 30, 18, "Fin");
            dtpFin = C(new ControlesRensatix.ChoixDate(), tabSaisie, "dtpFin", 386, 95, 150, 20);
            label7 = C(new Label(), tabSaisie, "label7", 8, 125, 140, 18, "Commentaire");
            txtCommentaire = C(new RichTextBox(), tabSaisie, "txtCommentaire", 150, 122, 546, 50);
            // À droite de l'en-tête : le budget ou les quantités de la ligne choisie.
            customTabCtrl1 = C(new RENSATIX.CustomCtrl.CustomTabCtrl(), tabSaisie, "customTabCtrl1", 760, 6, 300, 140);
            tabBudget = new Syncfusion.Windows.Forms.Tools.TabPageAdv { Name = "tabBudget", Text = "Budget" };
            customTabCtrl1.TabPages.Add(tabBudget);
            label13 = C(new Label(), tabBudget, "label13", 8, 8, 90, 18, "Budget");
            lblBudget = C(new Label(), tabBudget, "lblBudget", 100, 8, 120, 18);
            label19 = C(new Label(), tabBudget, "label19", 8, 32, 90, 18, "Octroyé");
            lblOctroyé = C(new Label(), tabBudget, "lblOctroyé", 100, 32, 120, 18);
            label21 = C(new Label(), tabBudget, "label21", 8, 56, 90, 18, "Balance");
            lblBalance = C(new Label(), tabBudget, "lblBalance", 100, 56, 120, 18);
            tabQuantite = new Syncfusion.Windows.Forms.Tools.TabPageAdv { Name = "tabQuantite", Text = "Quantité / Heure" };
            customTabCtrl1.TabPages.Add(tabQuantite);
            label25 = C(new Label(), tabQuantite, "label25", 8, 8, 90, 18, "Total");
            lblTotalQte = C(new Label(), tabQuantite, "lblTotalQte", 100, 8, 120, 18);
            label23 = C(new Label(), tabQuantite, "label23", 8, 32, 90, 18, "Octroyé");
            lblOctroyeQte = C(new Label(), tabQuantite, "lblOctroyeQte", 100, 32, 120, 18);
            label20 = C(new Label(), tabQuantite, "label20", 8, 56, 90, 18, "Balance");
            lblBalanceQte = C(new Label(), tabQuantite, "lblBalanceQte", 100, 56, 120, 18);
            label22 = C(new Label(), tabQuantite, "label22", 8, 80, 90, 18, "Payé");
            lblPaye = C(new Label(), tabQuantite, "lblPaye", 100, 80, 120, 18);
            // Le détail : la ligne saisie, puis la grille des lignes de la commande.
            label3 = C(new Label(), tabSaisie, "label3", 8, 193, 140, 18, "Type de travaux");
            lblInstallation = C(new Label(), tabSaisie, "lblInstallation", 150, 193, 400, 18);
            lblInstallation.BorderStyle = BorderStyle.FixedSingle;
            btnRechercherInstallation = C(new Button(), tabSaisie, "btnRechercherInstallation", 554, 190, 26, 23, "...");
            label14 = C(new Label(), tabSaisie, "label14", 8, 221, 140, 18, "Quantité");
            txtQuantite = C(new TextBox(), tabSaisie, "txtQuantite", 150, 218, 80, 21);
            label15 = C(new Label(), tabSaisie, "label15", 240, 221, 40, 18, "U/M");
            cmbUM = C(new ComboBox(), tabSaisie, "cmbUM", 282, 218, 80, 21);
            label16 = C(new Label(), tabSaisie, "label16", 372, 221, 50, 18, "Coût");
            txtCout = C(new TextBox(), tabSaisie, "txtCout", 424, 218, 80, 21);
            label17 = C(new Label(), tabSaisie, "label17", 8, 249, 140, 18, "Notes / Pièces");
            txtNote = C(new TextBox(), tabSaisie, "txtNote", 150, 246, 400, 21);
            btnEnregistrerDetail = C(new Button(), tabSaisie, "btnEnregistrerDetail", 560, 245, 130, 23, "Enregistrer la ligne");
            btnReinitialiserDetail = C(new Button(), tabSaisie, "btnReinitialiserDetail", 696, 245, 100, 23, "Réinitialiser");
            lblHistorique = C(new Label(), tabSaisie, "lblHistorique", 810, 249, 100, 18, "Chronologie");
            dgvInstallations = C(new RENSATIX.CustomCtrl.CustomDataGridView(), tabSaisie, "dgvInstallations", 8, 278, 1202, 340);
            ColLigne = new DataGridViewTextBoxColumn { Name = "ColLigne", HeaderText = "Ligne" };
            ColCode = new DataGridViewTextBoxColumn { Name = "ColCode", HeaderText = "Code" };
            ColInstallation = new DataGridViewTextBoxColumn { Name = "ColInstallation", HeaderText = "Type de travaux" };
            ColNote = new DataGridViewTextBoxColumn { Name = "ColNote", HeaderText = "Notes / Pièces" };
            ColQuantite = new DataGridViewTextBoxColumn { Name = "ColQuantite", HeaderText = "Quantité" };
            ColCout = new DataGridViewTextBoxColumn { Name = "ColCout", HeaderText = "Coût" };
            ColTotal = new DataGridViewTextBoxColumn { Name = "ColTotal", HeaderText = "Total" };
            ColHistorique = new DataGridViewTextBoxColumn { Name = "ColHistorique", HeaderText = "Chronologie" };
            ColSupprimer = new DataGridViewImageColumn { Name = "ColSupprimer", HeaderText = "Supprimer" };
            dgvInstallations.VirtualMode = true;
            dgvInstallations.Columns.AddRange(new DataGridViewColumn[] { ColLigne, ColCode, ColInstallation, ColNote, ColQuantite, ColCout, ColTotal, ColHistorique, ColSupprimer });
            tabConsultation = new Syncfusion.Windows.Forms.Tools.TabPageAdv { Name = "tabConsultation", Text = "Consultation" };
            customTabCtrl2.TabPages.Add(tabConsultation);
            label18 = C(new Label(), tabConsultation, "label18", 8, 11, 90, 18, "Grouper par :");
            rdnInstallation = C(new RadioButton(), tabConsultation, "rdnInstallation", 100, 8, 110, 22, "Installation");
            rdnFournisseur = C(new RadioButton(), tabConsultation, "rdnFournisseur", 214, 8, 170, 22, "Sous-traitant / Employé");
            rdnReference = C(new RadioButton(), tabConsultation, "rdnReference", 388, 8, 110, 22, "Référence");
            label27 = C(new Label(), tabConsultation, "label27", 8, 39, 90, 18, "Filtrer par :");
            label24 = C(new Label(), tabConsultation, "label24", 100, 39, 110, 18, "Début des travaux");
            dtpDebutConsultation = C(new ControlesRensatix.ChoixDate(), tabConsultation, "dtpDebutConsultation", 214, 37, 150, 20);
            label26 = C(new Label(), tabConsultation, "label26", 388, 39, 100, 18, "Fin des travaux");
            dtpFinConsultation = C(new ControlesRensatix.ChoixDate(), tabConsultation, "dtpFinConsultation", 492, 37, 150, 20);
            pnlSwitch = C(new RENSATIX.Flickering.CustomPanel(), tabConsultation, "pnlSwitch", 700, 6, 300, 30);
            lblAffichage = C(new Label(), pnlSwitch, "lblAffichage", 4, 6, 120, 18, "Quantité / Heure");
            chkModeAffichage = C(new RENSATIX.CustomCtrl.CustomSwitch(), pnlSwitch, "chkModeAffichage", 130, 3, 60, 24);
            dgvConsultation = C(new RENSATIX.CustomCtrl.CustomDataGridView(), tabConsultation, "dgvConsultation", 8, 66, 1202, 540);
            ColNumeroCommandePoseur = new DataGridViewTextBoxColumn { Name = "ColNumeroCommandePoseur", HeaderText = "Référence" };
            ColDebutTravauxConsultation = new DataGridViewTextBoxColumn { Name = "ColDebutTravauxConsultation", HeaderText = "Début travaux" };
            ColFinTravauxConsultation = new DataGridViewTextBoxColumn { Name = "ColFinTravauxConsultation", HeaderText = "Fin travaux" };
            ColFournisseurConsultation = new DataGridViewTextBoxColumn { Name = "ColFournisseurConsultation", HeaderText = "S.-T. / Employé" };
            ColLigneConsultation = new DataGridViewTextBoxColumn { Name = "ColLigneConsultation", HeaderText = "Ligne" };
            ColCodeConsultation = new DataGridViewTextBoxColumn { Name = "ColCodeConsultation", HeaderText = "Code" };
            ColInstallationConsultation = new DataGridViewTextBoxColumn { Name = "ColInstallationConsultation", HeaderText = "Installation" };
            ColQuantiteConsultation = new DataGridViewTextBoxColumn { Name = "ColQuantiteConsultation", HeaderText = "Qté / Heure" };
            ColCoutConsultation = new DataGridViewTextBoxColumn { Name = "ColCoutConsultation", HeaderText = "Coût / Taux hr" };
            ColTotalConsultation = new DataGridViewTextBoxColumn { Name = "ColTotalConsultation", HeaderText = "Total" };
            ColBudgetConsultation = new DataGridViewTextBoxColumn { Name = "ColBudgetConsultation", HeaderText = "Qté / Hr total" };
            ColOctroyeConsultation = new DataGridViewTextBoxColumn { Name = "ColOctroyeConsultation", HeaderText = "Qté / Hr octroyé" };
            ColBalanceConsulation = new DataGridViewTextBoxColumn { Name = "ColBalanceConsulation", HeaderText = "Balance (Qté / Hr)" };
            ColBudget2 = new DataGridViewTextBoxColumn { Name = "ColBudget2", HeaderText = "Budget" };
            ColOctroye2 = new DataGridViewTextBoxColumn { Name = "ColOctroye2", HeaderText = "Octroyé" };
            ColBalanceBudget2 = new DataGridViewTextBoxColumn { Name = "ColBalanceBudget2", HeaderText = "Balance ($)" };
            ColPayeConsultation = new DataGridViewTextBoxColumn { Name = "ColPayeConsultation", HeaderText = "Facturé par s.-t." };
            dgvConsultation.VirtualMode = true;
            dgvConsultation.Columns.AddRange(new DataGridViewColumn[] { ColNumeroCommandePoseur, ColDebutTravauxConsultation, ColFinTravauxConsultation, ColFournisseurConsultation, ColLigneConsultation, ColCodeConsultation, ColInstallationConsultation, ColQuantiteConsultation, ColCoutConsultation, ColTotalConsultation, ColBudgetConsultation, ColOctroyeConsultation, ColBalanceConsulation, ColBudget2, ColOctroye2, ColBalanceBudget2, ColPayeConsultation });

            // Événements
            qitmImprimer.MenuItemActivated += qitmImprimer_MenuItemActivated;
            qitmCourriel.MenuItemActivated += qitmCourriel_MenuItemActivated;
            customTabCtrl2.SelectedIndexChanging += customTabCtrl2_SelectedIndexChanging;
            dgvConsultation.CellValueNeeded += dgvConsultation_CellValueNeeded; dgvConsultation.CellClick += dgvConsultation_CellClick;
            dgvConsultation.CellFormatting += dgvConsultation_CellFormatting;
            dtpDebutConsultation.DateValide += dtpDebutConsultation_DateValide;
            dtpDebutConsultation.Validating += dtpDebutConsultation_Validating;
            dtpFinConsultation.DateValide += dtpFinConsultation_DateValide; dtpFinConsultation.Validating += dtpFinConsultation_Validating;
            chkModeAffichage.CheckedChanged += chkModeAffichage_CheckedChanged; txtTransaction.Validating += txtTransaction_Validating;
            txtTransaction.TextChanged += txtTransaction_TextChanged; txtTransaction.KeyDown += txtTransaction_KeyDown;
            btnRechercherTransaction.Click += btnRechercherTransaction_Click;
            dgvInstallations.CellFormatting += dgvInstallations_CellFormatting;
            dgvInstallations.CellValueNeeded += dgvInstallations_CellValueNeeded;
            dgvInstallations.CellDoubleClick += dgvInstallations_CellDoubleClick; dgvInstallations.CellClick += dgvInstallations_CellClick;
            dgvInstallations.SelectionChanged += dgvInstallations_SelectionChanged;
            btnModifierTauxHoraire.Click += btnModifierTauxHoraire_Click; qitmSupprimer.MenuItemActivated += qitmSupprimer_MenuItemActivated;
            dtpDebut.DateValide += dtpDebut_DateValide; btnEnregistrerDetail.Click += btnEnregistrerDetail_Click;
            txtQuantite.TextChanged += txtQuantite_TextChanged; txtQuantite.Validating += txtQuantite_Validating;
            txtCout.TextChanged += txtCout_TextChanged; txtCout.Validating += txtCout_Validating;
            qitmViderEcran.MenuItemActivated += qitmViderEcran_MenuItemActivated; FormClosing += frmCommandePoseur2_FormClosing;
            txtNumero.Validating += txtNumero_Validating; txtNumero.TextChanged += txtNumero_TextChanged;
            qitmDernier.MenuItemActivated += qitmDernier_MenuItemActivated; qitmSuivant.MenuItemActivated += qitmSuivant_MenuItemActivated;
            qitmPremier.MenuItemActivated += qitmPremier_MenuItemActivated;
            qitmPrecedent.MenuItemActivated += qitmPrecedent_MenuItemActivated; lblHistorique.Click += lblHistorique_Click;
            btnRechercherCommande.Click += btnRechercherCommande_Click; qitmQuitter.MenuItemActivated += qitmQuitter_MenuItemActivated;
            txtCommentaire.KeyDown += txtCommentaire_KeyDown; txtFournisseur.Validating += txtFournisseur_Validating;
            btnRechercherFournisseur.Click += btnRechercherFournisseur_Click;
            cmbTauxHoraire.SelectedIndexChanged += cmbTauxHoraire_SelectedIndexChanged;
            btnRechercherInstallation.Click += btnRechercherInstallation_Click; btnReinitialiserDetail.Click += btnReinitialiserDetail_Click;
            qitmEnregistrer.MenuItemActivated += qitmEnregistrer_MenuItemActivated;

            AutoScroll = true;
            ClientSize = new Size(1250, 780);
            Name = "frmCommandePoseur2";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Attribution des heures / Sous-traitance";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
