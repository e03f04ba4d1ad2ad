// Bloc Designer de Comptabilite.frmPaiementClient (manquant) : les contrôles que le code utilise, créés, disposés simplement et reliés à leurs gestionnaires.
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using RENSATIX.CustomCtrl;

namespace RENSATIX.Comptabilite
{
    partial class frmPaiementClient
    {
        private static T C<T>(T c, Control parent, string name, int x, int y, int w, int h, string text = null) where T : Control
        {
            c.Name = name; c.Location = new Point(x, y); c.Size = new Size(w, h);
            if (text != null) c.Text = text;
            parent?.Controls.Add(c);
            return c;
        }

        private static T Col<T>(T c, DataGridView g, string name, string header) where T : DataGridViewColumn
        {
            c.Name = name; c.HeaderText = header;
            g.Columns.Add(c);
            return c;
        }

        private QToolItem Item(QToolBar barre, string titre)
        {
            QToolItem i = new QToolItem(components);
            i.Title = titre;
            barre.Items.Add(i);
            return i;
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SuspendLayout();
            qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            Controls.Add(qRibbonCaption1);
            qToolBar3 = C(new QToolBar(), this, "qToolBar3", 0, 28, 200, 25);
            qitmPremier = Item(qToolBar3, "Premier");
            qitmPrecedent = Item(qToolBar3, "Précédent");
            qitmSuivant = Item(qToolBar3, "Suivant");
            qitmDernier = Item(qToolBar3, "Dernier");
            qToolBar2 = C(new QToolBar(), this, "qToolBar2", 306, 28, 260, 25);
            qitmSupprimer = Item(qToolBar2, "Supprimer");
            qitmRenverser = Item(qToolBar2, "Renversement de paiement");
            qToolBar1 = C(new QToolBar(), this, "qToolBar1", 627, 28, 400, 25);
            qitmQuitter = Item(qToolBar1, "Fermer");
            qitmViderEcran = Item(qToolBar1, "Vider l'écran");
            qitmEnregistrer = Item(qToolBar1, "Enregistrer");
            qitmCourriel = Item(qToolBar1, "Courriel");

            label1 = C(new Label(), this, "label1", 8, 64, 110, 18, "Numéro");
            txtNumero = C(new TextBox(), this, "txtNumero", 124, 62, 120, 21);
            btnRechercherEcriture = C(new Button(), this, "btnRechercherEcriture", 248, 61, 26, 23, "...");
            lblAnnule = C(new Label(), this, "lblAnnule", 284, 64, 100, 18, "ANNULÉ");
            lblAnnule.ForeColor = Color.Red;
            lblAnnule.Visible = false;
            lblModifEnCours = C(new Label(), this, "lblModifEnCours", 390, 64, 200, 18);
            lblModifEnCours.Visible = false;
            btnModifierPmt = C(new QButton(), this, "btnModifierPmt", 596, 60, 130, 24, "Modifier");
            label14 = C(new Label(), this, "label14", 740, 64, 90, 18, "Succursale");
            cmbSuccursale = C(new ComboBox(), this, "cmbSuccursale", 836, 62, 170, 21);
            cmbSuccursale.DropDownStyle = ComboBoxStyle.DropDownList;
            chkFiltrerParSuccursale = C(new CheckBox(), this, "chkFiltrerParSuccursale", 1012, 62, 170, 20, "Filtrer par succursale");
            label14.Visible = cmbSuccursale.Visible = chkFiltrerParSuccursale.Visible = false;

            label2 = C(new Label(), this, "label2", 8, 91, 110, 18, "Client");
            txtClient = C(new TextBox(), this, "txtClient", 124, 89, 120, 21);
            btnRechercherClient = C(new Button(), this, "btnRechercherClient", 248, 88, 26, 23, "...");
            lblClient = C(new Label(), this, "lblClient", 284, 91, 300, 18);
            label11 = C(new Label(), this, "label11", 596, 91, 90, 18, "Recevable");
            cmbRecevable = C(new ComboBox(), this, "cmbRecevable", 692, 89, 200, 21);
            cmbRecevable.DropDownStyle = ComboBoxStyle.DropDownList;

            label3 = C(new Label(), this, "label3", 8, 118, 110, 18, "Date");
            dtpDate = C(new ControlesRensatix.ChoixDate(), this, "dtpDate", 124, 116, 152, 21);
            label4 = C(new Label(), this, "label4", 282, 118, 106, 18, "Mode de paiement");
            cmbModePaiement = C(new ComboBox(), this, "cmbModePaiement", 390, 116, 200, 21);
            cmbModePaiement.DropDownStyle = ComboBoxStyle.DropDownList;
            label41 = C(new Label(), this, "label41", 596, 118, 90, 18, "Terminal");
            cmbTerminalPaiement = C(new ComboBox(), this, "cmbTerminalPaiement", 692, 116, 200, 21);
            cmbTerminalPaiement.DropDownStyle = ComboBoxStyle.DropDownList;
            chkPaiementMoto = C(new CheckBox(), this, "chkPaiementMoto", 898, 116, 160, 20, "Paiement MOTO");

            label5 = C(new Label(), this, "label5", 8, 172, 110, 18, "Description");
            cmbDevise = C(new ComboBox(), this, "cmbDevise", 124, 143, 120, 21);
            cmbDevise.DropDownStyle = ComboBoxStyle.DropDownList;
            label6 = C(new Label(), this, "label6", 284, 145, 100, 18, "Montant");
            txtMontant = C(new TextBox(), this, "txtMontant", 390, 143, 120, 21);
            txtMontant.TextAlign = HorizontalAlignment.Right;
            label12 = C(new Label(), this, "label12", 580, 145, 14, 18, "*");
            lblTauxChange = C(new Label(), this, "lblTauxChange", 596, 145, 90, 18, "Taux de change");
            txtTauxChange = C(new TextBox(), this, "txtTauxChange", 692, 143, 80, 21);
            btnTauxActuel = C(new QButton(), this, "btnTauxActuel", 778, 142, 110, 24, "Taux actuel");
            lblExplicatifTauxChange = C(new Label(), this, "lblExplicatifTauxChange", 894, 145, 280, 18);

            label7 = C(new Label(), this, "label7", 8, 145, 110, 18, "Devise");
            txtDescription = C(new RichTextBox(), this, "txtDescription", 124, 170, 466, 45);

            pnlCheque = C(new Flickering.CustomPanel(), this, "pnlCheque", 596, 170, 480, 45);
            pnlCheque.Visible = false;
            label15 = C(new Label(), pnlCheque, "label15", 4, 8, 80, 18, "Chèque");
            txtCheque = C(new TextBox(), pnlCheque, "txtCheque", 90, 6, 100, 21);
            btnAnnulerCheque = C(new QButton(), pnlCheque, "btnAnnulerCheque", 196, 4, 120, 24, "Annuler le chèque");
            qToolBarCheque = C(new QToolBar(), pnlCheque, "qToolBarCheque", 322, 4, 150, 25);
            qitmImprimerCheque = Item(qToolBarCheque, "Imprimer le chèque");

            imgColumnHeader = new ImageList(components);
            imgColumnHeader.ImageSize = new Size(16, 16);
            imgColumnHeader.Images.Add(new Bitmap(16, 16));

            dgvFacture = C(new CustomDataGridView(), this, "dgvFacture", 8, 222, 1168, 400);
            dgvFacture.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvFacture.VirtualMode = true;
            dgvFacture.AllowUserToAddRows = false;
            dgvFacture.AllowUserToDeleteRows = false;
            dgvFacture.RowHeadersVisible = false;
            ColNumero = Col(new DataGridViewTextBoxColumn(), dgvFacture, "ColNumero", "Numéro");
            ColDate = Col(new DataGridViewTextBoxColumn(), dgvFacture, "ColDate", "Date");
            ColJours = Col(new DataGridViewTextBoxColumn(), dgvFacture, "ColJours", "Jours");
            ColType = Col(new DataGridViewTextBoxColumn(), dgvFacture, "ColType", "Type");
            ColDevise = Col(new DataGridViewTextBoxColumn(), dgvFacture, "ColDevise", "Devise");
            ColTermePaiement = Col(new DataGridViewTextBoxColumn(), dgvFacture, "ColTermePaiement", "Terme de paiement");
            ColMontant = Col(new DataGridViewTextBoxColumn(), dgvFacture, "ColMontant", "Montant");
            ColPayé = Col(new DataGridViewTextBoxColumn(), dgvFacture, "ColPayé", "Payé");
            ColSolde = Col(new DataGridViewTextBoxColumn(), dgvFacture, "ColSolde", "Solde");
            ColPaiement = Col(new DataGridViewTextBoxColumn(), dgvFacture, "ColPaiement", "Paiement");
            ColEscompte = Col(new DataGridViewTextBoxColumn(), dgvFacture, "ColEscompte", "Escompte");
            ColNouveauSolde = Col(new DataGridViewTextBoxColumn(), dgvFacture, "ColNouveauSolde", "Nouveau solde");
            ColSelectionner = Col(new DataGridViewCheckBoxColumn(), dgvFacture, "ColSelectionner", "");
            ColSelectionner.SortMode = DataGridViewColumnSortMode.NotSortable;

            label8 = C(new Label(), this, "label8", 8, 630, 130, 18, "Montant réparti");
            label8.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblMtnReparti = C(new Label(), this, "lblMtnReparti", 144, 630, 110, 18);
            lblMtnReparti.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label10 = C(new Label(), this, "label10", 260, 630, 130, 18, "Montant non réparti");
            label10.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblMtnNonReparti = C(new Label(), this, "lblMtnNonReparti", 396, 630, 110, 18);
            lblMtnNonReparti.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label13 = C(new Label(), this, "label13", 512, 630, 130, 18, "Balance due");
            label13.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblBalanceDu = C(new Label(), this, "lblBalanceDu", 648, 630, 110, 18);
            lblBalanceDu.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label9 = C(new Label(), this, "label9", 764, 630, 100, 18);
            label9.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            qitmQuitter.MenuItemActivated += qitmQuitter_MenuItemActivated;
            qitmViderEcran.MenuItemActivated += qitmViderEcran_MenuItemActivated;
            qitmEnregistrer.MenuItemActivated += qitmEnregistrer_MenuItemActivated;
            qitmSupprimer.MenuItemActivated += qitmSupprimer_MenuItemActivated;
            qitmRenverser.MenuItemActivated += qitmRenverser_MenuItemActivated;
            qitmCourriel.MenuItemActivated += qitmCourriel_MenuItemActivated;
            qitmPremier.MenuItemActivated += qitmPremier_MenuItemActivated;
            qitmPrecedent.MenuItemActivated += qitmPrecedent_MenuItemActivated;
            qitmSuivant.MenuItemActivated += qitmSuivant_MenuItemActivated;
            qitmDernier.MenuItemActivated += qitmDernier_MenuItemActivated;
            qitmImprimerCheque.MenuItemActivated += qitmImprimerCheque_MenuItemActivated;
            txtNumero.KeyPress += txtNumero_KeyPress;
            txtNumero.Validating += txtNumero_Validating;
            txtNumero.TextChanged += txtNumero_TextChanged;
            btnRechercherEcriture.Click += btnRechercherEcriture_Click;
            btnModifierPmt.Click += btnModifierPmt_Click;
            cmbSuccursale.SelectedIndexChanged += cmbSuccursale_SelectedIndexChanged;
            chkFiltrerParSuccursale.CheckedChanged += chkFiltrerParSuccursale_CheckedChanged;
            txtClient.Validating += txtClient_Validating;
            btnRechercherClient.Click += btnRechercherClient_Click;
            cmbRecevable.SelectedIndexChanged += cmbRecevable_SelectedIndexChanged;
            dtpDate.DateValide += dtpDate_DateValide;
            cmbModePaiement.SelectedIndexChanged += cmbModePaiement_SelectedIndexChanged;
            cmbTerminalPaiement.SelectedIndexChanged += cmbTerminalPaiement_SelectedIndexChanged;
            cmbDevise.SelectedIndexChanged += cmbDevise_SelectedIndexChanged;
            txtMontant.Validating += txtMontant_Validating;
            txtTauxChange.Validating += txtTauxChange_Validating;
            btnTauxActuel.Click += btnTauxActuel_Click;
            txtCheque.KeyPress += txtCheque_KeyPress;
            txtCheque.Validating += txtCheque_Validating;
            btnAnnulerCheque.Click += btnAnnulerCheque_Click;
            dgvFacture.CellValueNeeded += dgvFacture_CellValueNeeded;
            dgvFacture.CellValuePushed += dgvFacture_CellValuePushed;
            dgvFacture.CellPainting += dgvFacture_CellPainting;
            dgvFacture.CellClick += dgvFacture_CellClick;
            dgvFacture.CellContentClick += dgvFacture_CellContentClick;
            dgvFacture.ColumnHeaderMouseClick += dgvFacture_ColumnHeaderMouseClick;
            dgvFacture.ColumnHeaderMouseDoubleClick += dgvFacture_ColumnHeaderMouseDoubleClick;
            FormClosing += frmPaiementClient_FormClosing;
            Shown += frmPaiementClient_Shown;
            AutoScroll = true;
            ClientSize = new Size(1188, 660);
            Name = "frmPaiementClient";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Paiements clients";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
