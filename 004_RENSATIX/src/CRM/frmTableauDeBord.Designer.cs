// Bloc Designer de CRM.frmTableauDeBord (manquant) : les contrôles que le code utilise, disposés simplement.
using System.Drawing;
using System.Windows.Forms;
using ControlesRensatix;
using DevExpress.XtraCharts;
using Qios.DevSuite.Components;

namespace RENSATIX.CRM
{
    partial class frmTableauDeBord
    {
        private System.ComponentModel.IContainer components = null;
        private QToolBar qToolBar1;
        private QToolItem qitmFermer, qitmRafraichir, qitmViderEcran;
        private Panel panelMenuVisible, panelMenuInvisible, customPanel3, panelGroupe, panelASE, panelStatsTransaction, panelStatsASE,
            panelUsagerLead, panelProvenanceEtTypeLead, panelProblemeASE, panelFournisseurASE, panelFournASE, panelAppelService, panelClientASE,
            panelFournisseurREQ, panelVendeurREQ, panelVendeurCredit, panelCategorieCredit;
        private PictureBox pbHide, pbShow;
        private ChoixDate chxDateDu, chxDateAu;
        private TextBox txtClient, txtUsager, txtReference, txtFournisseur, txtFournisseurService;
        private Button btnRechercherClient, btnRechercherUsager, btnRechercherRef, btnFournisseur, btnFournisseurService;
        private Label lblClient, lblUsager, lblFournisseur, lblFournisseurService, labPourcSoumission, labMoySoumission, labMoyBv, lblMoyenneJoursASE,
            labelDateTransaction, labelDateLead, labelDateASE, labelDateREQ, labelDateCredit;
        private CheckBox chkInclureEquipe, chxEquipe, chkEquipesSeulementLead;
        private RadioButton rdxSemaine, rdxMois, rdxVendeur, rdxAnnee, rdbUsagerLead, rdbProvenanceEtType, rdbProblemeASE, rdbFournisseurASE, rdbFournASE,
            rdbParAppel, rdbParClient, rdbFournisseurREQ, rdbVendeurREQ, rdbVendeurCredit, rdbCategorieCredit;
        private ComboBox cmbTypeProbleme;
        private TabControl customTabDashBoard;
        private TabPage tabTransactions, tabLead, tabASE, tabBonRetour, tabNoteCredit;
        private ChartControl chartTransactions1, chartTransactions2, chartLeadGagnes, chartProvenance, chartTypeLead, chartASEprobleme, chartFournisseurASE,
            chartFournASE, chartAppelService, chartClientASE, chartFournisseurReq, chartVendeurREQ, chartVendeurCredit, chartCategorieCredit;

        private static T C<T>(Control parent, string name, int x, int y, int w, int h, string text = null) where T : Control, new()
        {
            var c = new T { Name = name, Location = new Point(x, y), Size = new Size(w, h) };
            if (text != null) c.Text = text;
            parent?.Controls.Add(c);
            return c;
        }

        private static ChartControl Graphique(Control parent, string name, int x, int w, params string[] series)
        {
            var c = C<ChartControl>(parent, name, x, 0, w, 600);
            c.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            foreach (var s in series) c.Series.Add(new Series(s, ViewType.Bar));
            return c;
        }

        // Une page : son libellé de période, ses boutons radio (le premier coché) et un panneau plein par bouton.
        private TabPage Page(string texte, out Label lblDate, RadioButton[] rdbs, string[] textes, Panel[] panels)
        {
            var p = new TabPage(texte) { Name = "tab" + texte };
            lblDate = C<Label>(p, "labelDate" + texte, 6, 6, 300, 18);
            for (int i = 0; i < rdbs.Length; i++)
            {
                rdbs[i].Text = textes[i]; rdbs[i].Location = new Point(320 + 160 * i, 4); rdbs[i].Size = new Size(155, 20);
                panels[i].Location = new Point(0, 30); panels[i].Size = new Size(980, 640); panels[i].Visible = i == 0;
                panels[i].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                p.Controls.Add(rdbs[i]); p.Controls.Add(panels[i]);
            }
            if (rdbs.Length > 0) rdbs[0].Checked = true;
            return p;
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SuspendLayout();
            qToolBar1 = new QToolBar { Name = "qToolBar1", Location = new Point(0, 0) };
            qitmFermer = new QToolItem(components) { Title = "Fermer" };
            qitmRafraichir = new QToolItem(components) { Title = "Rafraîchir" };
            qitmViderEcran = new QToolItem(components) { Title = "Vider l'écran" };
            qToolBar1.Items.AddRange(new QCommand[] { qitmFermer, qitmRafraichir, qitmViderEcran });
            qitmFermer.MenuItemActivated += qitmFermer_MenuItemActivated;
            qitmRafraichir.MenuItemActivated += qitmRafraichir_MenuItemActivated;
            qitmViderEcran.MenuItemActivated += qitmViderEcran_MenuItemActivated;

            // Menu des filtres, à gauche
            panelMenuVisible = C<Panel>(null, "panelMenuVisible", 0, 30, 300, 700);
            panelMenuVisible.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            panelMenuInvisible = C<Panel>(null, "panelMenuInvisible", 0, 30, 22, 700);
            panelMenuInvisible.Visible = false; panelMenuInvisible.BackColor = SystemColors.ControlDark;
            customPanel3 = C<Panel>(panelMenuVisible, "customPanel3", 0, 0, 300, 22);
            customPanel3.BackColor = SystemColors.ControlDark;
            C<Label>(customPanel3, "lblFiltres", 4, 3, 200, 16, "Filtres");
            pbHide = C<PictureBox>(customPanel3, "pbHide", 278, 2, 18, 18);
            pbHide.BackColor = SystemColors.ControlDarkDark;
            pbShow = C<PictureBox>(panelMenuInvisible, "pbShow", 2, 2, 18, 18);
            pbShow.BackColor = SystemColors.ControlDarkDark;
            var m = panelMenuVisible;
            C<Label>(m, "lblDu", 6, 30, 40, 18, "Du");
            chxDateDu = C<ChoixDate>(m, "chxDateDu", 50, 28, 140, 22);
            C<Label>(m, "lblAu", 6, 56, 40, 18, "Au");
            chxDateAu = C<ChoixDate>(m, "chxDateAu", 50, 54, 140, 22);
            C<Label>(m, "lblTitreClient", 6, 84, 60, 18, "Client");
            txtClient = C<TextBox>(m, "txtClient", 70, 82, 120, 21);
            btnRechercherClient = C<Button>(m, "btnRechercherClient", 194, 81, 24, 23, "...");
            lblClient = C<Label>(m, "lblClient", 70, 104, 220, 16);
            C<Label>(m, "lblTitreUsager", 6, 124, 60, 18, "Usager");
            txtUsager = C<TextBox>(m, "txtUsager", 70, 122, 120, 21);
            btnRechercherUsager = C<Button>(m, "btnRechercherUsager", 194, 121, 24, 23, "...");
            lblUsager = C<Label>(m, "lblUsager", 70, 144, 220, 16);
            chkInclureEquipe = C<CheckBox>(m, "chkInclureEquipe", 6, 162, 200, 20, "Inclure l'équipe");
            C<Label>(m, "lblTitreReference", 6, 186, 60, 18, "Référence");
            txtReference = C<TextBox>(m, "txtReference", 70, 184, 120, 21);
            btnRechercherRef = C<Button>(m, "btnRechercherRef", 194, 183, 24, 23, "...");

            panelGroupe = C<Panel>(m, "panelGroupe", 6, 212, 288, 44);
            rdxSemaine = C<RadioButton>(panelGroupe, "rdxSemaine", 0, 0, 70, 20, "Semaine");
            rdxMois = C<RadioButton>(panelGroupe, "rdxMois", 72, 0, 60, 20, "Mois");
            rdxAnnee = C<RadioButton>(panelGroupe, "rdxAnnee", 134, 0, 62, 20, "Année");
            rdxVendeur = C<RadioButton>(panelGroupe, "rdxVendeur", 198, 0, 86, 20, "Vendeur");
            chxEquipe = C<CheckBox>(panelGroupe, "chxEquipe", 0, 22, 200, 20, "Par équipe");
            rdxMois.Checked = true;

            // Les filtres des appels de service et des bons de retour, que le code active ou bloque selon la page.
            panelASE = C<Panel>(m, "panelASE", 6, 262, 288, 112);
            C<Label>(panelASE, "lblTitreTypeProbleme", 0, 3, 100, 18, "Type de problème");
            cmbTypeProbleme = C<ComboBox>(panelASE, "cmbTypeProbleme", 104, 0, 180, 21);
            cmbTypeProbleme.DropDownStyle = ComboBoxStyle.DropDownList;
            C<Label>(panelASE, "lblTitreFournisseur", 0, 29, 100, 18, "Fournisseur");
            txtFournisseur = C<TextBox>(panelASE, "txtFournisseur", 104, 26, 90, 21);
            btnFournisseur = C<Button>(panelASE, "btnFournisseur", 196, 25, 24, 23, "...");
            lblFournisseur = C<Label>(panelASE, "lblFournisseur", 104, 49, 180, 16);
            C<Label>(panelASE, "lblTitreFournisseurService", 0, 70, 100, 30, "Fournisseur de service");
            txtFournisseurService = C<TextBox>(panelASE, "txtFournisseurService", 104, 70, 90, 21);
            btnFournisseurService = C<Button>(panelASE, "btnFournisseurService", 196, 69, 24, 23, "...");
            lblFournisseurService = C<Label>(panelASE, "lblFournisseurService", 104, 93, 180, 16);

            panelStatsTransaction = C<Panel>(m, "panelStatsTransaction", 6, 380, 288, 70);
            C<Label>(panelStatsTransaction, "lblTitrePourc", 0, 0, 150, 18, "% soumissions gagnées");
            labPourcSoumission = C<Label>(panelStatsTransaction, "labPourcSoumission", 155, 0, 90, 18);
            C<Label>(panelStatsTransaction, "lblTitreMoySoum", 0, 22, 150, 18, "Moy. soumissions");
            labMoySoumission = C<Label>(panelStatsTransaction, "labMoySoumission", 155, 22, 90, 18);
            C<Label>(panelStatsTransaction, "lblTitreMoyBv", 0, 44, 150, 18, "Moy. bons de vente");
            labMoyBv = C<Label>(panelStatsTransaction, "labMoyBv", 155, 44, 90, 18);
            panelStatsASE = C<Panel>(m, "panelStatsASE", 6, 452, 288, 24);
            C<Label>(panelStatsASE, "lblTitreMoyASE", 0, 0, 150, 18, "Moy. jours de règlement");
            lblMoyenneJoursASE = C<Label>(panelStatsASE, "lblMoyenneJoursASE", 155, 0, 90, 18);

            // Pages et graphiques
            rdbUsagerLead = new RadioButton { Name = "rdbUsagerLead" }; rdbProvenanceEtType = new RadioButton { Name = "rdbProvenanceEtType" };
            rdbProblemeASE = new RadioButton { Name = "rdbProblemeASE" }; rdbFournisseurASE = new RadioButton { Name = "rdbFournisseurASE" };
            rdbFournASE = new RadioButton { Name = "rdbFournASE" }; rdbParAppel = new RadioButton { Name = "rdbParAppel" };
            rdbParClient = new RadioButton { Name = "rdbParClient" }; rdbFournisseurREQ = new RadioButton { Name = "rdbFournisseurREQ" };
            rdbVendeurREQ = new RadioButton { Name = "rdbVendeurREQ" }; rdbVendeurCredit = new RadioButton { Name = "rdbVendeurCredit" };
            rdbCategorieCredit = new RadioButton { Name = "rdbCategorieCredit" };
            Panel P(string n) => new Panel { Name = n };
            panelUsagerLead = P("panelUsagerLead"); panelProvenanceEtTypeLead = P("panelProvenanceEtTypeLead");
            panelProblemeASE = P("panelProblemeASE"); panelFournisseurASE = P("panelFournisseurASE"); panelFournASE = P("panelFournASE");
            panelAppelService = P("panelAppelService"); panelClientASE = P("panelClientASE");
            panelFournisseurREQ = P("panelFournisseurREQ"); panelVendeurREQ = P("panelVendeurREQ");
            panelVendeurCredit = P("panelVendeurCredit"); panelCategorieCredit = P("panelCategorieCredit");

            tabTransactions = Page("Transactions", out labelDateTransaction, new RadioButton[0], new string[0], new Panel[0]);
            chartTransactions1 = Graphique(tabTransactions, "chartTransactions1", 0, 400);
            chartTransactions1.Top = 30;
            chartTransactions2 = Graphique(tabTransactions, "chartTransactions2", 410, 570);
            chartTransactions2.Top = 30;
            tabLead = Page("Lead", out labelDateLead, new[] { rdbUsagerLead, rdbProvenanceEtType }, new[] { "Par usager", "Provenance et type" }, new[] { panelUsagerLead, panelProvenanceEtTypeLead });
            chkEquipesSeulementLead = C<CheckBox>(panelUsagerLead, "chkEquipesSeulementLead", 4, 0, 200, 20, "Équipes seulement");
            chartLeadGagnes = Graphique(panelUsagerLead, "chartLeadGagnes", 0, 970);
            chartLeadGagnes.Top = 24;
            chartProvenance = Graphique(panelProvenanceEtTypeLead, "chartProvenance", 0, 480);
            chartTypeLead = Graphique(panelProvenanceEtTypeLead, "chartTypeLead", 490, 480);
            tabASE = Page("ASE", out labelDateASE, new[] { rdbProblemeASE, rdbFournisseurASE, rdbFournASE, rdbParAppel, rdbParClient },
                new[] { "Par problème", "Fournisseur de service", "Fournisseur", "Par appel", "Par client" },
                new[] { panelProblemeASE, panelFournisseurASE, panelFournASE, panelAppelService, panelClientASE });
            const string nbAppels = "Nombre d'appels de service", moyJours = "Nombre moyen de  jour de règlement";
            chartASEprobleme = Graphique(panelProblemeASE, "chartASEprobleme", 0, 970);
            chartFournisseurASE = Graphique(panelFournisseurASE, "chartFournisseurASE", 0, 970, nbAppels, moyJours);
            chartFournASE = Graphique(panelFournASE, "chartFournASE", 0, 970, nbAppels, moyJours);
            chartAppelService = Graphique(panelAppelService, "chartAppelService", 0, 970, "Nombre de  jour(s)  écoulés");
            chartClientASE = Graphique(panelClientASE, "chartClientASE", 0, 970, nbAppels, moyJours, "Nombre de transactions");
            tabBonRetour = Page("BonRetour", out labelDateREQ, new[] { rdbFournisseurREQ, rdbVendeurREQ }, new[] { "Par fournisseur", "Par vendeur" }, new[] { panelFournisseurREQ, panelVendeurREQ });
            chartFournisseurReq = Graphique(panelFournisseurREQ, "chartFournisseurReq", 0, 970, "Nombre moyen de  jours écoulés", "Frais de retour ($)", "Total des achâts ($)", "Nombre de bon de retour");
            chartVendeurREQ = Graphique(panelVendeurREQ, "chartVendeurREQ", 0, 970, "Nombre de jours écoulés", "Frais de retour");
            tabNoteCredit = Page("NoteCredit", out labelDateCredit, new[] { rdbVendeurCredit, rdbCategorieCredit }, new[] { "Par vendeur", "Par catégorie" }, new[] { panelVendeurCredit, panelCategorieCredit });
            const string sousTotal = "Sous-total ($) taxes non  incluses";
            chartVendeurCredit = Graphique(panelVendeurCredit, "chartVendeurCredit", 0, 970, "Nombre de crédits émis", sousTotal);
            chartCategorieCredit = Graphique(panelCategorieCredit, "chartCategorieCredit", 0, 970, sousTotal);
            tabTransactions.Text = "Transactions"; tabLead.Text = "Leads"; tabASE.Text = "Appels de service"; tabBonRetour.Text = "Bons de retour"; tabNoteCredit.Text = "Notes de crédit";
            customTabDashBoard = C<TabControl>(null, "customTabDashBoard", 305, 30, 990, 700);
            customTabDashBoard.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            customTabDashBoard.TabPages.AddRange(new[] { tabTransactions, tabLead, tabASE, tabBonRetour, tabNoteCredit });

            // Événements
            pbHide.Click += pbHide_Click; pbShow.Click += pbShow_Click;
            panelMenuInvisible.Click += panelMenuInvisible_Click; customPanel3.Click += customPanel3_Click;
            chxDateDu.DateValide += chxDateDu_DateValide; chxDateAu.DateValide += chxDateAu_DateValide;
            chxDateDu.KeyDown += chxDateDu_KeyDown; chxDateAu.KeyDown += chxDateAu_KeyDown;
            chxDateDu.Validating += chxDateDu_Validating; chxDateAu.Validating += chxDateAu_Validating;
            txtClient.Validating += txtClient_Validating; btnRechercherClient.Click += btnRechercherClient_Click;
            txtUsager.Validating += txtUsager_Validating; btnRechercherUsager.Click += btnRechercherUsager_Click;
            txtReference.Validating += txtReference_Validating; btnRechercherRef.Click += btnRechercherRef_Click;
            txtFournisseur.Validating += txtFournisseur_Validating; btnFournisseur.Click += btnFournisseur_Click;
            txtFournisseurService.Validating += txtFournisseurService_Validating; btnFournisseurService.Click += btnFournisseurService_Click;
            chkInclureEquipe.CheckedChanged += chkInclureEquipe_CheckedChanged; chxEquipe.CheckedChanged += chxEquipe_CheckedChanged;
            chkEquipesSeulementLead.CheckedChanged += chkEquipesSeulementLead_CheckedChanged;
            rdxSemaine.CheckedChanged += rdxSemaine_CheckedChanged; rdxMois.CheckedChanged += rdxMois_CheckedChanged;
            rdxVendeur.CheckedChanged += rdxVendeur_CheckedChanged; rdxAnnee.CheckedChanged += rdxAnnee_CheckedChanged;
            cmbTypeProbleme.SelectedIndexChanged += cmbTypeProbleme_SelectedIndexChanged;
            rdbUsagerLead.CheckedChanged += rdbUsagerLead_CheckedChanged; rdbProvenanceEtType.CheckedChanged += rdbProvenanceEtType_CheckedChanged;
            rdbProblemeASE.CheckedChanged += rdbProblemeASE_CheckedChanged; rdbFournisseurASE.CheckedChanged += rdbFournisseur_CheckedChanged;
            rdbFournASE.CheckedChanged += rdbFournASE_CheckedChanged; rdbParAppel.CheckedChanged += rdbParAppel_CheckedChanged;
            rdbParClient.CheckedChanged += rdbParClient_CheckedChanged; rdbFournisseurREQ.CheckedChanged += rdbFournisseurREQ_CheckedChanged;
            rdbVendeurREQ.CheckedChanged += rdbVendeurREQ_CheckedChanged; rdbVendeurCredit.CheckedChanged += rdbVendeurCredit_CheckedChanged;
            rdbCategorieCredit.CheckedChanged += rdbCategorieCredit_CheckedChanged;
            customTabDashBoard.SelectedIndexChanged += customTabDashBoard_SelectedIndexChanged;
            Shown += frmTableauDeBord_Shown;

            ClientSize = new Size(1300, 740);
            Controls.AddRange(new Control[] { customTabDashBoard, panelMenuVisible, panelMenuInvisible, qToolBar1 });
            Name = "frmTableauDeBord";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Tableau de bord";
            WindowState = FormWindowState.Maximized;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
