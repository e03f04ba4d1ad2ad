// Bloc Designer de Comptabilite.frmRapportComptabilite (manquant) : les contrôles que le code utilise, créés, disposés simplement et reliés à leurs gestionnaires.
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using RENSATIX.Flickering;
using ControlesRensatix;

namespace RENSATIX.Comptabilite
{
    partial class frmRapportComptabilite
    {
        private static T C<T>(T c, Control parent, string name, int x, int y, int w, int h, string text = null) where T : Control
        {
            c.Name = name; c.Location = new Point(x, y); c.Size = new Size(w, h);
            if (text != null) c.Text = text;
            parent.Controls.Add(c);
            return c;
        }

        private static Label L(Control parent, string name, int x, int y, string text, int w = 120) => C(new Label(), parent, name, x, y, w, 18, text);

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
            toolTip1 = new ToolTip(components);
            qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            Controls.Add(qRibbonCaption1);
            qToolBar1 = C(new QToolBar(), this, "qToolBar1", 0, 28, 300, 25);
            qitmQuitter = Item(qToolBar1, "Fermer");
            qitmProduire = Item(qToolBar1, "Produire à l'écran / imprimer");
            qToolBar2 = C(new QToolBar(), this, "qToolBar2", 306, 28, 200, 25);
            qitmArchive = Item(qToolBar2, "Archives");
            qToolBar2.Visible = false;

            label5 = L(this, "label5", 12, 60, "Rapports");
            lstBoxRapport = C(new DevExpress.XtraEditors.ListBoxControl(), this, "lstBoxRapport", 12, 80, 240, 560);
            lstBoxRapport.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            lblRapport = C(new Label(), this, "lblRapport", 259, 58, 662, 20);
            lblRapport.Font = new Font(Font, FontStyle.Bold);
            label7 = C(new Label { BorderStyle = BorderStyle.Fixed3D }, this, "label7", 255, 60, 2, 580);

            // Paramètres communs des rapports financiers ; les panneaux comparatif, comptes et modèle sont dedans.
            pnlGeneral = C(new CustomPanel(), this, "pnlGeneral", 259, 80, 662, 400);
            pnlGeneral.Visible = false;
            label14 = L(pnlGeneral, "label14", 5, 12, "Exercice");
            cmbExercice = C(new ComboBox(), pnlGeneral, "cmbExercice", 130, 10, 250, 21);
            cmbExercice.DropDownStyle = ComboBoxStyle.DropDownList;
            label15 = L(pnlGeneral, "label15", 5, 42, "Jusqu'au");
            dtpJusquau = C(new ChoixDate(), pnlGeneral, "dtpJusquau", 130, 40, 120, 21);
            label19 = L(pnlGeneral, "label19", 5, 70, "Ou");
            label16 = L(pnlGeneral, "label16", 5, 97, "Période de");
            btnRechercherPeriodeDe = C(new Button(), pnlGeneral, "btnRechercherPeriodeDe", 130, 94, 26, 23, "...");
            lblPeriodeDe = C(new Label(), pnlGeneral, "lblPeriodeDe", 160, 97, 160, 18);
            label17 = L(pnlGeneral, "label17", 330, 97, "À", 30);
            btnRechercherPeriodeA = C(new Button(), pnlGeneral, "btnRechercherPeriodeA", 365, 94, 26, 23, "...");
            lblPeriodeA = C(new Label(), pnlGeneral, "lblPeriodeA", 395, 97, 160, 18);

            pnlComparatif = C(new CustomPanel(), pnlGeneral, "pnlComparatif", 0, 130, 662, 110);
            label18 = L(pnlComparatif, "label18", 5, 5, "Comparatif");
            label33 = C(new Label(), pnlComparatif, "label33", 130, 5, 400, 18);
            label32 = L(pnlComparatif, "label32", 5, 30, "Exercice");
            cmbExerciceComparatif = C(new ComboBox(), pnlComparatif, "cmbExerciceComparatif", 130, 28, 250, 21);
            cmbExerciceComparatif.DropDownStyle = ComboBoxStyle.DropDownList;
            label20 = L(pnlComparatif, "label20", 5, 55, "Ou");
            label31 = L(pnlComparatif, "label31", 5, 82, "Période de");
            btnRechercherPeriodeDeComparatif = C(new Button(), pnlComparatif, "btnRechercherPeriodeDeComparatif", 130, 79, 26, 23, "...");
            lblPeriodeDeComparatif = C(new Label(), pnlComparatif, "lblPeriodeDeComparatif", 160, 82, 160, 18);
            label30 = L(pnlComparatif, "label30", 330, 82, "À", 30);
            btnRechercherPeriodeAComparatif = C(new Button(), pnlComparatif, "btnRechercherPeriodeAComparatif", 365, 79, 26, 23, "...");
            lblPeriodeAComparatif = C(new Label(), pnlComparatif, "lblPeriodeAComparatif", 395, 82, 160, 18);

            pnlCompte = C(new CustomPanel(), pnlGeneral, "pnlCompte", 325, 140, 330, 60);
            pnlCompte.Visible = false;
            label34 = L(pnlCompte, "label34", 5, 8, "Compte de", 80);
            txtCompteDe = C(new TextBox(), pnlCompte, "txtCompteDe", 90, 5, 120, 21);
            btnRechercherCompteDe = C(new Button(), pnlCompte, "btnRechercherCompteDe", 215, 4, 26, 23, "...");
            label35 = L(pnlCompte, "label35", 5, 35, "À", 80);
            txtCompteA = C(new TextBox(), pnlCompte, "txtCompteA", 90, 32, 120, 21);
            btnRechercherCompteA = C(new Button(), pnlCompte, "btnRechercherCompteA", 215, 31, 26, 23, "...");
            pnlCompte.BringToFront();

            pnlModele = C(new CustomPanel(), pnlGeneral, "pnlModele", 0, 245, 662, 35);
            pnlModele.Visible = false;
            label36 = L(pnlModele, "label36", 5, 8, "Modèle utilisé");
            cmbModele = C(new ComboBox(), pnlModele, "cmbModele", 130, 5, 250, 21);
            cmbModele.DropDownStyle = ComboBoxStyle.DropDownList;
            btnModele = C(new Label(), pnlModele, "btnModele", 390, 8, 260, 18, "Créer / Modifier vos modèles");
            btnModele.ForeColor = SystemColors.HotTrack;
            btnModele.Cursor = Cursors.Hand;

            label37 = L(pnlGeneral, "label37", 5, 288, "Succursale");
            cmbSuccursale = C(new ComboBox(), pnlGeneral, "cmbSuccursale", 130, 285, 190, 21);
            cmbSuccursale.DropDownStyle = ComboBoxStyle.DropDownList;
            label37.Visible = cmbSuccursale.Visible = false;
            label38 = L(pnlGeneral, "label38", 330, 288, "Type d'écriture");
            cmbTypeEcriture = C(new ComboBox(), pnlGeneral, "cmbTypeEcriture", 455, 285, 190, 21);
            cmbTypeEcriture.DropDownStyle = ComboBoxStyle.DropDownList;
            chkAfficherCompteZero = C(new CheckBox(), pnlGeneral, "chkAfficherCompteZero", 5, 315, 320, 20, "Afficher les comptes sans écriture");
            chkAffDescriptionCompteGL = C(new CheckBox(), pnlGeneral, "chkAffDescriptionCompteGL", 5, 340, 320, 20, "Afficher la description des comptes de grand livre");
            chkSautDePage = C(new CheckBox(), pnlGeneral, "chkSautDePage", 5, 365, 320, 20, "Saut de page");
            chkAffDetailTransfert = C(new CheckBox(), pnlGeneral, "chkAffDetailTransfert", 330, 340, 325, 20, "Afficher le détail des transferts au grand livre");
            chkAfficherDevises = C(new CheckBox(), pnlGeneral, "chkAfficherDevises", 330, 365, 325, 20, "Afficher les devises");

            // Déclaration des taxes (TPS / TVQ) et ses paramètres.
            pnlDeclarationTaxes = C(new CustomPanel(), this, "pnlDeclarationTaxes", 259, 80, 662, 631);
            pnlDeclarationTaxes.Visible = false;
            chkDeclarationTPS = C(new CheckBox(), pnlDeclarationTaxes, "chkDeclarationTPS", 5, 5, 300, 20, "Déclaration TPS / TVH");
            pnlDeclarationTPS = C(new CustomPanel(), pnlDeclarationTaxes, "pnlDeclarationTPS", 5, 28, 650, 130);
            label1 = L(pnlDeclarationTPS, "label1", 5, 5, "Déclaration pour la période", 200);
            label2 = L(pnlDeclarationTPS, "label2", 5, 30, "Du", 40);
            dtpDuDeclarationTPS = C(new ChoixDate(), pnlDeclarationTPS, "dtpDuDeclarationTPS", 50, 28, 120, 21);
            label3 = L(pnlDeclarationTPS, "label3", 180, 30, "Au", 40);
            dtpAuDeclarationTPS = C(new ChoixDate(), pnlDeclarationTPS, "dtpAuDeclarationTPS", 225, 28, 120, 21);
            label4 = L(pnlDeclarationTPS, "label4", 5, 58, "Sélectionner la ou les taxes appropriées", 300);
            lstBoxDeclarationTPS = C(new CheckedListBox(), pnlDeclarationTPS, "lstBoxDeclarationTPS", 5, 78, 400, 48);
            chkDeclarationTVQ = C(new CheckBox(), pnlDeclarationTaxes, "chkDeclarationTVQ", 5, 165, 300, 20, "Déclaration TVQ");
            pnlDeclarationTVQ = C(new CustomPanel(), pnlDeclarationTaxes, "pnlDeclarationTVQ", 5, 188, 650, 130);
            label9 = L(pnlDeclarationTVQ, "label9", 5, 5, "Déclaration pour la période", 200);
            label8 = L(pnlDeclarationTVQ, "label8", 5, 30, "Du", 40);
            dtpDuDeclarationTVQ = C(new ChoixDate(), pnlDeclarationTVQ, "dtpDuDeclarationTVQ", 50, 28, 120, 21);
            label10 = L(pnlDeclarationTVQ, "label10", 180, 30, "Au", 40);
            dtpAuDeclarationTVQ = C(new ChoixDate(), pnlDeclarationTVQ, "dtpAuDeclarationTVQ", 225, 28, 120, 21);
            label6 = L(pnlDeclarationTVQ, "label6", 5, 58, "Sélectionner la ou les taxes appropriées", 300);
            lstBoxDeclarationTVQ = C(new CheckedListBox(), pnlDeclarationTVQ, "lstBoxDeclarationTVQ", 5, 78, 400, 48);

            label11 = L(pnlDeclarationTaxes, "label11", 5, 328, "Paramètres");
            label11.Font = new Font(Font, FontStyle.Bold);
            label21 = L(pnlDeclarationTaxes, "label21", 5, 350, "Case", 60);
            // Libellés des paramètres (cliquables) et leurs numéros de case.
            Label[] parametres = new Label[10];
            Label[] cases = { label22 = new Label(), label23 = new Label(), label24 = new Label(), label25 = new Label(), label26 = new Label(),
                label27 = new Label(), label28 = new Label(), label29 = new Label(), label12 = new Label(), label13 = new Label() };
            parametres[0] = lblChiffreAffaire = new Label(); parametres[1] = lblRedressementsTPS = new Label(); parametres[2] = lblRedressementTVQ = new Label();
            parametres[3] = lblAutresRedressementsTps = new Label(); parametres[4] = lblAutresRedressementsTVQ = new Label(); parametres[5] = lblAcompteProvisionnelTps = new Label();
            parametres[6] = lblAcompteProvisionnelTVQ = new Label(); parametres[7] = lblImmeubleTPS = new Label(); parametres[8] = lblImmeubleTVQ = new Label();
            parametres[9] = lblFournitureImportee = new Label();
            string[] noms = { "lblChiffreAffaire", "lblRedressementsTPS", "lblRedressementTVQ", "lblAutresRedressementsTps", "lblAutresRedressementsTVQ",
                "lblAcompteProvisionnelTps", "lblAcompteProvisionnelTVQ", "lblImmeubleTPS", "lblImmeubleTVQ", "lblFournitureImportee" };
            string[] nomsCases = { "label22", "label23", "label24", "label25", "label26", "label27", "label28", "label29", "label12", "label13" };
            for (int i = 0; i < parametres.Length; i++)
            {
                C(cases[i], pnlDeclarationTaxes, nomsCases[i], 5, 372 + i * 22, 60, 18);
                C(parametres[i], pnlDeclarationTaxes, noms[i], 70, 372 + i * 22, 580, 18);
                parametres[i].ForeColor = SystemColors.HotTrack;
                parametres[i].Cursor = Cursors.Hand;
            }
            btnEcritureRenversementTaxe = C(new QButton(), pnlDeclarationTaxes, "btnEcritureRenversementTaxe", 5, 600, 250, 26, "Générer l'écriture de renversement");

            qitmQuitter.MenuItemActivated += qitmQuitter_MenuItemActivated;
            qitmProduire.MenuItemActivated += qitmProduire_MenuItemActivated;
            qitmArchive.MenuItemActivated += qitmArchive_MenuItemActivated;
            lstBoxRapport.SelectedIndexChanged += lstBoxRapport_SelectedIndexChanged;
            lstBoxRapport.MouseMove += lstBoxRapport_MouseMove;
            chkDeclarationTPS.CheckedChanged += chkDeclarationTPS_CheckedChanged;
            chkDeclarationTVQ.CheckedChanged += chkDeclarationTVQ_CheckedChanged;
            btnEcritureRenversementTaxe.Click += btnEcritureRenversementTaxe_Click;
            cmbExercice.SelectedIndexChanged += cmbExercice_SelectedIndexChanged;
            cmbExerciceComparatif.SelectedIndexChanged += cmbExerciceComparatif_SelectedIndexChanged;
            btnRechercherCompteDe.Click += btnRechercherCompteDe_Click;
            btnRechercherCompteA.Click += btnRechercherCompteA_Click;
            txtCompteDe.Validating += txtCompteDe_Validating;
            btnModele.Click += btnModele_Click;
            cmbModele.SelectedIndexChanged += cmbModele_SelectedIndexChanged;
            btnRechercherPeriodeDe.Click += btnRechercherPeriodeDe_Click;
            btnRechercherPeriodeA.Click += btnRechercherPeriodeA_Click;
            btnRechercherPeriodeDeComparatif.Click += btnRechercherPeriodeDeComparatif_Click;
            btnRechercherPeriodeAComparatif.Click += btnRechercherPeriodeAComparatif_Click;
            AutoScroll = true;
            ClientSize = new Size(940, 660);
            Name = "frmRapportComptabilite";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Rapports financiers";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
