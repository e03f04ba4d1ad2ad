// Bloc Designer de frmHoraire (manquant) : les contrôles que le code utilise, créés et rangés simplement en grille.
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;

namespace RENSATIX
{
    partial class frmHoraire
    {
        private static T C<T>(Control parent, string nom, string texte = null) where T : Control, new() => DispositionControles.C<T>(parent, nom, texte);
        private static T P<T>(Control parent, T c) where T : Control => DispositionControles.P(parent, c);
        private static Label L(Control parent, string nom, string texte, int x, int y, int largeur)
        {
            var l = new Label { Name = nom, Text = texte, Location = new Point(x, y), Size = new Size(largeur, 18) };
            parent.Controls.Add(l);
            return l;
        }
        private static TextBox T(Control parent, string nom, int x, int y)
        {
            var t = new TextBox { Name = nom, Location = new Point(x, y), Size = new Size(120, 21) };
            parent.Controls.Add(t);
            return t;
        }
        private static Button B(Control parent, string nom, int x, int y)
        {
            var b = new Button { Name = nom, Text = "...", Location = new Point(x, y), Size = new Size(26, 23) };
            parent.Controls.Add(b);
            return b;
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SuspendLayout();
            qToolBar1 = new QToolBar { Name = "qToolBar1" };
            qToolBar3 = new QToolBar { Name = "qToolBar3" };
            qbtnNouvelle = new QToolItem(components) { Title = "Nouvelle" };
            qbtnImprimer = new QToolItem(components) { Title = "Imprimer" };
            qbtnQuitter = new QToolItem(components) { Title = "Quitter" };
            qitmRafraichir = new QToolItem(components) { Title = "Rafraîchir" };
            qitmFiltrer = new QToolItem(components) { Title = "Filtrer" };
            qToolBar1.Items.AddRange(new QCommand[] { qbtnNouvelle, qbtnImprimer, qbtnQuitter, qitmRafraichir, qitmFiltrer });
            // La barre d'outils en haut (comme celle de frmHoraireHebdomadaire), les onglets dessous en (0, 67) où le code les remet.
            qToolBarHost = new QToolBarHost { Name = "qToolBarHost", Dock = DockStyle.Top, Size = new Size(1240, 36) };
            qToolBar1.Location = new Point(0, 5);
            qToolBarHost.Controls.Add(qToolBar1);
            qToolItem1 = new QToolItem(components) { Title = "Feuille de route" };
            qitmCreerFeuilleRoute = new QMenuItem(components) { Title = "Créer une nouvelle feuille de route" };
            qitmConsulterFeuilleRoute = new QMenuItem(components) { Title = "Consulter une feuille de route existante" };
            qitmGoogleMap = new QMenuItem(components) { Title = "Google Map" };
            qitmAjouterDansFeuilleRoute = new QMenuItem(components) { Title = "Ajouter dans une feuille de route existante" };
            qitmConfigurationImp = new QMenuItem(components) { Title = "Configuration des imprimantes" };
            qToolItem1.MenuItems.AddRange(new QCommand[] { qitmCreerFeuilleRoute, qitmConsulterFeuilleRoute, qitmGoogleMap, qitmAjouterDansFeuilleRoute, qitmConfigurationImp });
            qitmFloatingWindow = new QToolItem(components) { Title = "Fenêtre flottante" };
            qToolBar3.Items.AddRange(new QCommand[] { qToolItem1, qitmFloatingWindow });
            qToolBar3.Location = new Point(380, 5);
            qToolBarHost.Controls.Add(qToolBar3);
            toolTip1 = new ToolTip(components);
            btnGoogleMap = new ToolStripMenuItem("Google Map") { Name = "btnGoogleMap" };
            contextMenuStrip1 = new ContextMenuStrip(components) { Name = "contextMenuStrip1" };
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { btnGoogleMap });
            // La légende des statuts (tableLayoutPanel1, remplie par le code) au bas de la fiche, précédée de « Statut ».
            var pnlLegende = new Panel { Name = "pnlLegende", Dock = DockStyle.Bottom, Height = 18 };
            label1 = new Label { Name = "label1", Text = "Statut", Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold), Dock = DockStyle.Left, Width = 55 };
            tableLayoutPanel1 = new TableLayoutPanel { Name = "tableLayoutPanel1", RowCount = 1, Dock = DockStyle.Fill };
            pnlLegende.Controls.AddRange(new Control[] { tableLayoutPanel1, label1 });
            Controls.Add(pnlLegende);
            label2 = new Label { Name = "label2", Text = "Mode de livraison" };
            qTabControl1 = C<RENSATIX.CustomCtrl.CustomTabCtrl>(null, "qTabControl1");
            qTabInstallation = C<Syncfusion.Windows.Forms.Tools.TabPageAdv>(null, "qTabInstallation", "Installation");
            qTabControl1.TabPages.Add(qTabInstallation);
            dgvInstallation = C<RENSATIX.CustomCtrl.CustomDataGridView>(qTabInstallation, "dgvInstallation");
            ColModifierIns = new DataGridViewImageColumn { Name = "ColModifierIns", HeaderText = "", Image = Properties.Resources.Modifier };
            ColReferenceIns = new DataGridViewTextBoxColumn { Name = "ColReferenceIns", HeaderText = "Référence" };
            ColStatutIns = new DataGridViewTextBoxColumn { Name = "ColStatutIns", HeaderText = "Statut" };
            ColClientIns = new DataGridViewTextBoxColumn { Name = "ColClientIns", HeaderText = "Client" };
            ColVendeurIns = new DataGridViewTextBoxColumn { Name = "ColVendeurIns", HeaderText = "Vendeur" };
            ColFSIns = new DataGridViewTextBoxColumn { Name = "ColFSIns", HeaderText = "F. s. / Employé" };
            ColModeLivraisonIns = new DataGridViewTextBoxColumn { Name = "ColModeLivraisonIns", HeaderText = "Matériel" };
            ColTempsReserveIns = new DataGridViewTextBoxColumn { Name = "ColTempsReserveIns", HeaderText = "Temps réservé" };
            ColLivraisonIns = new DataGridViewTextBoxColumn { Name = "ColLivraisonIns", HeaderText = "Livraison" };
            ColDirectivesIns = new DataGridViewCheckBoxColumn { Name = "ColDirectivesIns", HeaderText = "Directives et plans remis" };
            ColCommentaireIns = new DataGridViewTextBoxColumn { Name = "ColCommentaireIns", HeaderText = "Commentaire" };
            ColSuccursaleIns = new DataGridViewTextBoxColumn { Name = "ColSuccursaleIns", HeaderText = "Succursale" };
            ColDateConnexeIns = new DataGridViewImageColumn { Name = "ColDateConnexeIns", HeaderText = "Dates connexes" };
            dgvInstallation.VirtualMode = true; dgvInstallation.Dock = DockStyle.Fill;
            dgvInstallation.Columns.AddRange(new DataGridViewColumn[] { ColModifierIns, ColReferenceIns, ColStatutIns, ColClientIns, ColVendeurIns, ColFSIns, ColModeLivraisonIns, ColTempsReserveIns, ColLivraisonIns, ColDirectivesIns, ColCommentaireIns, ColSuccursaleIns, ColDateConnexeIns });
            qTabLivraison = C<Syncfusion.Windows.Forms.Tools.TabPageAdv>(null, "qTabLivraison", "Livraison");
            qTabControl1.TabPages.Add(qTabLivraison);
            dgvLivraison = C<RENSATIX.CustomCtrl.CustomDataGridView>(qTabLivraison, "dgvLivraison");
            ColModifier = new DataGridViewImageColumn { Name = "ColModifier", HeaderText = "", Image = Properties.Resources.Modifier };
            ColOrdre = new DataGridViewTextBoxColumn { Name = "ColOrdre", HeaderText = "Ordre" };
            ColReference = new DataGridViewTextBoxColumn { Name = "ColReference", HeaderText = "Référence" };
            ColStatut = new DataGridViewTextBoxColumn { Name = "ColStatut", HeaderText = "Statut" };
            ColClient = new DataGridViewTextBoxColumn { Name = "ColClient", HeaderText = "Client" };
            ColVendeur = new DataGridViewTextBoxColumn { Name = "ColVendeur", HeaderText = "Vendeur" };
            ColFS = new DataGridViewTextBoxColumn { Name = "ColFS", HeaderText = "F. s. / Employé" };
            ColModeLivraison = new DataGridViewTextBoxColumn { Name = "ColModeLivraison", HeaderText = "Mode de livraison" };
            ColVehicule = new DataGridViewTextBoxColumn { Name = "ColVehicule", HeaderText = "Véhicule" };
            ColTempsReserve = new DataGridViewTextBoxColumn { Name = "ColTempsReserve", HeaderText = "Temps réservé" };
            ColLivraison = new DataGridViewTextBoxColumn { Name = "ColLivraison", HeaderText = "Livraison" };
            ColDirective = new DataGridViewCheckBoxColumn { Name = "ColDirective", HeaderText = "Directives et plans remis" };
            ColAdresse = new DataGridViewTextBoxColumn { Name = "ColAdresse", HeaderText = "Adresse de livraison (clic droit = Google Map)" };
            ColCommentaire = new DataGridViewTextBoxColumn { Name = "ColCommentaire", HeaderText = "Commentaire" };
            ColSuccursale = new DataGridViewTextBoxColumn { Name = "ColSuccursale", HeaderText = "Succursale" };
            ColDateConnexe = new DataGridViewImageColumn { Name = "ColDateConnexe", HeaderText = "Dates connexes" };
            ColItineraire = new DataGridViewCheckBoxColumn { Name = "ColItineraire", HeaderText = "Itinéraire" };
            dgvLivraison.VirtualMode = true; dgvLivraison.Dock = DockStyle.Fill;
            dgvLivraison.Columns.AddRange(new DataGridViewColumn[] { ColModifier, ColOrdre, ColReference, ColStatut, ColClient, ColVendeur, ColFS, ColModeLivraison, ColVehicule, ColTempsReserve, ColLivraison, ColDirective, ColAdresse, ColCommentaire, ColSuccursale, ColDateConnexe, ColItineraire });
            qTabRendezVous = C<Syncfusion.Windows.Forms.Tools.TabPageAdv>(null, "qTabRendezVous", "Rendez-vous");
            qTabControl1.TabPages.Add(qTabRendezVous);
            dgvRendezVous = C<RENSATIX.CustomCtrl.CustomDataGridView>(qTabRendezVous, "dgvRendezVous");
            ColModifierRV = new DataGridViewImageColumn { Name = "ColModifierRV", HeaderText = "", Image = Properties.Resources.Modifier };
            ColReferenceRV = new DataGridViewTextBoxColumn { Name = "ColReferenceRV", HeaderText = "Référence" };
            ColStatutRV = new DataGridViewTextBoxColumn { Name = "ColStatutRV", HeaderText = "Statut" };
            ColClientRV = new DataGridViewTextBoxColumn { Name = "ColClientRV", HeaderText = "Client" };
            ColVendeurRV = new DataGridViewTextBoxColumn { Name = "ColVendeurRV", HeaderText = "Vendeur" };
            ColFSRV = new DataGridViewTextBoxColumn { Name = "ColFSRV", HeaderText = "F. s. / Employé" };
            ColModeLivraisonRV = new DataGridViewTextBoxColumn { Name = "ColModeLivraisonRV", HeaderText = "Matériel" };
            ColTempsReserveRV = new DataGridViewTextBoxColumn { Name = "ColTempsReserveRV", HeaderText = "Temps réservé" };
            ColLivraisonRV = new DataGridViewTextBoxColumn { Name = "ColLivraisonRV", HeaderText = "Livraison" };
            ColDirectivesRV = new DataGridViewCheckBoxColumn { Name = "ColDirectivesRV", HeaderText = "Directives et plans remis" };
            ColCommentaireRV = new DataGridViewTextBoxColumn { Name = "ColCommentaireRV", HeaderText = "Commentaire" };
            ColSuccursaleRV = new DataGridViewTextBoxColumn { Name = "ColSuccursaleRV", HeaderText = "Succursale" };
            ColDateConnexeRV = new DataGridViewImageColumn { Name = "ColDateConnexeRV", HeaderText = "Dates connexes" };
            ColLieuRV = new DataGridViewTextBoxColumn { Name = "ColLieuRV", HeaderText = "Lieu" };
            dgvRendezVous.VirtualMode = true; dgvRendezVous.Dock = DockStyle.Fill;
            dgvRendezVous.Columns.AddRange(new DataGridViewColumn[] { ColModifierRV, ColReferenceRV, ColStatutRV, ColClientRV, ColVendeurRV, ColFSRV, ColModeLivraisonRV, ColTempsReserveRV, ColLivraisonRV, ColDirectivesRV, ColCommentaireRV, ColSuccursaleRV, ColDateConnexeRV, ColLieuRV });
            qtabCueillette = C<Syncfusion.Windows.Forms.Tools.TabPageAdv>(null, "qtabCueillette", "Cueillette");
            qTabControl1.TabPages.Add(qtabCueillette);
            dgvCueillette = C<RENSATIX.CustomCtrl.CustomDataGridView>(qtabCueillette, "dgvCueillette");
            ColModifierCuei = new DataGridViewImageColumn { Name = "ColModifierCuei", HeaderText = "", Image = Properties.Resources.Modifier };
            ColReferenceCuei = new DataGridViewTextBoxColumn { Name = "ColReferenceCuei", HeaderText = "Référence" };
            ColStatutCuei = new DataGridViewTextBoxColumn { Name = "ColStatutCuei", HeaderText = "Statut" };
            ColClientCuei = new DataGridViewTextBoxColumn { Name = "ColClientCuei", HeaderText = "Client" };
            ColVendeurCuei = new DataGridViewTextBoxColumn { Name = "ColVendeurCuei", HeaderText = "Vendeur" };
            ColFSCuei = new DataGridViewTextBoxColumn { Name = "ColFSCuei", HeaderText = "F. s. / Employé" };
            ColModeLivraisonCuei = new DataGridViewTextBoxColumn { Name = "ColModeLivraisonCuei", HeaderText = "Matériel" };
            ColTempsReserveCuei = new DataGridViewTextBoxColumn { Name = "ColTempsReserveCuei", HeaderText = "Temps réservé" };
            ColLivraisonCuei = new DataGridViewTextBoxColumn { Name = "ColLivraisonCuei", HeaderText = "Livraison" };
            ColDirectivesCuei = new DataGridViewCheckBoxColumn { Name = "ColDirectivesCuei", HeaderText = "Directives et plans remis" };
            ColCommentaireCuei = new DataGridViewTextBoxColumn { Name = "ColCommentaireCuei", HeaderText = "Commentaire" };
            ColSuccursaleCuei = new DataGridViewTextBoxColumn { Name = "ColSuccursaleCuei", HeaderText = "Succursale" };
            ColDateConnexeCuei = new DataGridViewImageColumn { Name = "ColDateConnexeCuei", HeaderText = "Dates connexes" };
            dgvCueillette.VirtualMode = true; dgvCueillette.Dock = DockStyle.Fill;
            dgvCueillette.Columns.AddRange(new DataGridViewColumn[] { ColModifierCuei, ColReferenceCuei, ColStatutCuei, ColClientCuei, ColVendeurCuei, ColFSCuei, ColModeLivraisonCuei, ColTempsReserveCuei, ColLivraisonCuei, ColDirectivesCuei, ColCommentaireCuei, ColSuccursaleCuei, ColDateConnexeCuei });
            qTabControl1.Location = new Point(0, 67);
            qTabControl1.Size = new Size(1235, 610);
            qTabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // Le calendrier s'ouvre sous la date du jour quand on clique dessus (lblDateDuJour_Click).
            monthCalendar1 = new MonthCalendar { Name = "monthCalendar1", Visible = false };
            Controls.Add(monthCalendar1);
            customPanel1 = new RENSATIX.Flickering.CustomPanel { Name = "customPanel1", Location = new Point(680, 0), Size = new Size(480, 36) };
            btnDatePrecedente = new Button { Name = "btnDatePrecedente", Text = "<", Location = new Point(0, 5), Size = new Size(30, 26) };
            lblDateDuJour = new Label { Name = "lblDateDuJour", Location = new Point(35, 10), Size = new Size(300, 18), TextAlign = ContentAlignment.MiddleCenter, Cursor = Cursors.Hand };
            btnDateSuivante = new Button { Name = "btnDateSuivante", Text = ">", Location = new Point(340, 5), Size = new Size(30, 26) };
            lblEnregistrer = new Label { Name = "lblEnregistrer", Location = new Point(375, 10), AutoSize = true };
            customPanel1.Controls.AddRange(new Control[] { btnDatePrecedente, lblDateDuJour, btnDateSuivante, lblEnregistrer });
            qToolBarHost.Controls.Add(customPanel1);
            Controls.Add(qTabControl1);
            Controls.Add(qToolBarHost);
            // Le panneau d'inscription, caché jusqu'à « Nouvelle » qui l'affiche entre la barre d'outils et les onglets (descendus en Y = 255).
            // À gauche le type et la date (simple ou multiple : les panneaux des dates multiples s'affichent en (5, 70)), à droite la référence,
            // le client, le vendeur, le fournisseur de service et le reste. Les choix de date et de disposition du matériel ont chacun leur
            // conteneur : WinForms groupe les boutons radio par parent, et cocher « Non applicable » ne doit pas décocher « Date simple ».
            pnlInscrireAHoraire = new RENSATIX.Flickering.CustomPanel { Name = "pnlInscrireAHoraire", Location = new Point(0, 67), Size = new Size(1235, 186), Visible = false };
            lblType = L(pnlInscrireAHoraire, "lblType", "Type", 5, 8, 40);
            lblTypeHoraire = L(pnlInscrireAHoraire, "lblTypeHoraire", "", 50, 8, 110);
            lblTypeHoraire.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            var pnlChoixDate = new Panel { Name = "pnlChoixDate", Location = new Point(165, 3), Size = new Size(250, 26) };
            rdnDateSimple = new RadioButton { Name = "rdnDateSimple", Text = "Date simple", Location = new Point(0, 3), Size = new Size(110, 20), Checked = true };
            rdnDateMultiple = new RadioButton { Name = "rdnDateMultiple", Text = "Dates multiples", Location = new Point(115, 3), Size = new Size(130, 20) };
            pnlChoixDate.Controls.AddRange(new Control[] { rdnDateSimple, rdnDateMultiple });
            pnlInscrireAHoraire.Controls.Add(pnlChoixDate);
            cmbDateMultiple = new ComboBox { Name = "cmbDateMultiple", Location = new Point(165, 35), Size = new Size(200, 21), DropDownStyle = ComboBoxStyle.DropDownList, Visible = false };
            pnlInscrireAHoraire.Controls.Add(cmbDateMultiple);
            pnlPlageDates = new Panel { Name = "pnlPlageDates", Location = new Point(5, 70), Size = new Size(405, 110), Visible = false };
            lblLibelleDu = L(pnlPlageDates, "lblLibelleDu", "À partir du", 0, 5, 80);
            lblDu = L(pnlPlageDates, "lblDu", "", 85, 5, 200);
            btnAccepterDateDu = new Button { Name = "btnAccepterDateDu", Text = "OK", Location = new Point(290, 1), Size = new Size(50, 24) };
            lblLibelleAu = L(pnlPlageDates, "lblLibelleAu", "Au", 0, 33, 80);
            lblAu = L(pnlPlageDates, "lblAu", "", 85, 33, 200);
            btnAnnulerDateDu = new Button { Name = "btnAnnulerDateDu", Text = "Annuler", Location = new Point(290, 29), Size = new Size(70, 24) };
            chkInclureFinSemainePlageDate = new CheckBox { Name = "chkInclureFinSemainePlageDate", Text = "Inclure les fins de semaine", Location = new Point(0, 60), Size = new Size(300, 20) };
            pnlPlageDates.Controls.AddRange(new Control[] { btnAccepterDateDu, btnAnnulerDateDu, chkInclureFinSemainePlageDate });
            pnlInscrireAHoraire.Controls.Add(pnlPlageDates);
            pnlNbrJours = new Panel { Name = "pnlNbrJours", Location = new Point(5, 70), Size = new Size(405, 110), Visible = false };
            lblNombreJourAPartirDu = L(pnlNbrJours, "lblNombreJourAPartirDu", "Jours à partir du", 0, 5, 110);
            lblJourAPartirDu = L(pnlNbrJours, "lblJourAPartirDu", "", 115, 5, 250);
            lblNombreJourPendant = L(pnlNbrJours, "lblNombreJourPendant", "Pendant", 0, 33, 110);
            nudNbrJours = new NumericUpDown { Name = "nudNbrJours", Location = new Point(115, 30), Size = new Size(60, 21), Minimum = 1 };
            chkInclureFinSemaine = new CheckBox { Name = "chkInclureFinSemaine", Text = "Inclure les fins de semaine", Location = new Point(0, 60), Size = new Size(300, 20) };
            pnlNbrJours.Controls.AddRange(new Control[] { nudNbrJours, chkInclureFinSemaine });
            pnlInscrireAHoraire.Controls.Add(pnlNbrJours);
            pnlParSemaine = new Panel { Name = "pnlParSemaine", Location = new Point(5, 70), Size = new Size(405, 110), Visible = false };
            lblSemaineAPartirDu = L(pnlParSemaine, "lblSemaineAPartirDu", "Semaines à partir du", 0, 5, 130);
            lblSemAPartirDu = L(pnlParSemaine, "lblSemAPartirDu", "", 135, 5, 250);
            lblSemaineTousLes = L(pnlParSemaine, "lblSemaineTousLes", "Tous les", 0, 33, 60);
            chkLundi = new CheckBox { Name = "chkLundi", Text = "Lun", Location = new Point(65, 31), Size = new Size(48, 20) };
            chkMardi = new CheckBox { Name = "chkMardi", Text = "Mar", Location = new Point(113, 31), Size = new Size(48, 20) };
            chkMercredi = new CheckBox { Name = "chkMercredi", Text = "Mer", Location = new Point(161, 31), Size = new Size(48, 20) };
            chkJeudi = new CheckBox { Name = "chkJeudi", Text = "Jeu", Location = new Point(209, 31), Size = new Size(48, 20) };
            chkVendredi = new CheckBox { Name = "chkVendredi", Text = "Ven", Location = new Point(257, 31), Size = new Size(48, 20) };
            chkSamedi = new CheckBox { Name = "chkSamedi", Text = "Sam", Location = new Point(305, 31), Size = new Size(48, 20) };
            chkDimanche = new CheckBox { Name = "chkDimanche", Text = "Dim", Location = new Point(353, 31), Size = new Size(48, 20) };
            lblSemainePendant = L(pnlParSemaine, "lblSemainePendant", "Pendant", 0, 62, 60);
            nudNbrSemaines = new NumericUpDown { Name = "nudNbrSemaines", Location = new Point(65, 59), Size = new Size(60, 21), Minimum = 1 };
            pnlParSemaine.Controls.AddRange(new Control[] { chkLundi, chkMardi, chkMercredi, chkJeudi, chkVendredi, chkSamedi, chkDimanche, nudNbrSemaines });
            pnlInscrireAHoraire.Controls.Add(pnlParSemaine);
            lblReference = L(pnlInscrireAHoraire, "lblReference", "Référence", 420, 8, 140);
            txtRef = T(pnlInscrireAHoraire, "txtRef", 565, 5);
            btnRechercherRef = B(pnlInscrireAHoraire, "btnRechercherRef", 690, 4);
            lblClient = L(pnlInscrireAHoraire, "lblClient", "Client", 420, 34, 140);
            txtClient = T(pnlInscrireAHoraire, "txtClient", 565, 31);
            btnClient = B(pnlInscrireAHoraire, "btnClient", 690, 30);
            lblNomClient = L(pnlInscrireAHoraire, "lblNomClient", "", 720, 34, 230);
            btnModifierClient = new Button { Name = "btnModifierClient", Text = "Créer / Modifier", Location = new Point(955, 29), Size = new Size(120, 24) };
            lblVendeurEntete = L(pnlInscrireAHoraire, "lblVendeurEntete", "Vendeur", 420, 60, 140);
            txtVendeur = T(pnlInscrireAHoraire, "txtVendeur", 565, 57);
            btnRechercheVendeur = B(pnlInscrireAHoraire, "btnRechercheVendeur", 690, 56);
            lblVendeur = L(pnlInscrireAHoraire, "lblVendeur", "", 720, 60, 230);
            lblAsterixFS = L(pnlInscrireAHoraire, "lblAsterixFS", "*", 410, 86, 10);
            lblAsterixFS.ForeColor = Color.FromArgb(192, 0, 0);
            lblFournService = L(pnlInscrireAHoraire, "lblFournService", "F. service / Employé", 420, 86, 140);
            txtFourn = T(pnlInscrireAHoraire, "txtFourn", 565, 83);
            btnRechercherFourn = B(pnlInscrireAHoraire, "btnRechercherFourn", 690, 82);
            lblNomFournisseur = L(pnlInscrireAHoraire, "lblNomFournisseur", "", 720, 86, 230);
            btnHoraireFs = new Button { Name = "btnHoraireFs", Text = "Horaire du f. s.", Location = new Point(955, 81), Size = new Size(120, 24), Enabled = false };
            lblModeLivraison = L(pnlInscrireAHoraire, "lblModeLivraison", "Mode de livraison", 420, 112, 140);
            cmbModeLivraison = new ComboBox { Name = "cmbModeLivraison", Location = new Point(565, 109), Size = new Size(150, 21) };
            lblTempsReserve = L(pnlInscrireAHoraire, "lblTempsReserve", "Temps réservé", 725, 112, 100);
            cmbTempsReserve = new ComboBox { Name = "cmbTempsReserve", Location = new Point(830, 109), Size = new Size(120, 21) };
            lblCommentaire = L(pnlInscrireAHoraire, "lblCommentaire", "Commentaire", 420, 138, 140);
            txtCommentaire = new RichTextBox { Name = "txtCommentaire", Location = new Point(565, 135), Size = new Size(385, 45) };
            pnlInscrireAHoraire.Controls.AddRange(new Control[] { btnModifierClient, btnHoraireFs, cmbModeLivraison, cmbTempsReserve, txtCommentaire });
            customPanel2 = new RENSATIX.Flickering.CustomPanel { Name = "customPanel2", Location = new Point(955, 107), Size = new Size(275, 75) };
            lblCategorieHoraire = L(customPanel2, "lblCategorieHoraire", "Catégorie d'horaire", 0, 3, 270);
            cmbCategorieHoraire = new ComboBox { Name = "cmbCategorieHoraire", Location = new Point(0, 22), Size = new Size(200, 21) };
            customPanel2.Controls.Add(cmbCategorieHoraire);
            pnlInscrireAHoraire.Controls.Add(customPanel2);
            var pnlDispositionMateriel = new Panel { Name = "pnlDispositionMateriel", Location = new Point(1085, 3), Size = new Size(150, 100) };
            label7 = L(pnlDispositionMateriel, "label7", "Disposition du matériel", 0, 3, 150);
            rdnNonApplicable = new RadioButton { Name = "rdnNonApplicable", Text = "Non applicable", Location = new Point(0, 22), Size = new Size(150, 20), Checked = true };
            rdnMaterielSurPlace = new RadioButton { Name = "rdnMaterielSurPlace", Text = "Matériel sur place", Location = new Point(0, 44), Size = new Size(150, 20) };
            rdnRammasseParFS = new RadioButton { Name = "rdnRammasseParFS", Text = "À ramasser par le f.s.", Location = new Point(0, 66), Size = new Size(150, 20) };
            pnlDispositionMateriel.Controls.AddRange(new Control[] { rdnNonApplicable, rdnMaterielSurPlace, rdnRammasseParFS });
            pnlInscrireAHoraire.Controls.Add(pnlDispositionMateriel);
            Controls.Add(pnlInscrireAHoraire);

            // Événements
            qbtnNouvelle.MenuItemActivated += qbtnNouvelle_MenuItemActivated;
            qbtnImprimer.MenuItemActivated += qbtnImprimer_MenuItemActivated; Shown += frmHoraire_Shown;
            FormClosing += frmHoraire_FormClosing; qitmRafraichir.MenuItemActivated += qitmRafraichir_MenuItemActivated;
            qitmFiltrer.MenuItemActivated += qitmFiltrer_MenuItemActivated; monthCalendar1.DateSelected += monthCalendar1_DateSelected;
            monthCalendar1.MouseLeave += monthCalendar1_MouseLeave; lblDateDuJour.Click += lblDateDuJour_Click;
            btnDateSuivante.Click += btnDateSuivante_Click; btnDatePrecedente.Click += btnDatePrecedente_Click;
            btnGoogleMap.Click += btnGoogleMap_Click; qitmCreerFeuilleRoute.MenuItemActivated += qitmCreerFeuilleRoute_MenuItemActivated;
            qitmConsulterFeuilleRoute.MenuItemActivated += qitmConsulterFeuilleRoute_MenuItemActivated;
            qitmGoogleMap.MenuItemActivated += qitmGoogleMap_MenuItemActivated;
            qitmAjouterDansFeuilleRoute.MenuItemActivated += qitmAjouterDansFeuilleRoute_MenuItemActivated;
            dgvRendezVous.CellClick += dgvRendezVous_CellClick; dgvRendezVous.CellValuePushed += dgvRendezVous_CellValuePushed;
            dgvRendezVous.CellContentClick += dgvRendezVous_CellContentClick; dgvRendezVous.CellValueNeeded += dgvRendezVous_CellValueNeeded;
            dgvRendezVous.ColumnHeaderMouseClick += dgvRendezVous_ColumnHeaderMouseClick; dgvRendezVous.DataError += dgvRendezVous_DataError;
            dgvRendezVous.CellFormatting += dgvRendezVous_CellFormatting; dgvLivraison.CellValueNeeded += dgvLivraison_CellValueNeeded;
            dgvLivraison.DataError += dgvLivraison_DataError; dgvLivraison.CellClick += dgvLivraison_CellClick;
            dgvLivraison.CellValuePushed += dgvLivraison_CellValuePushed; dgvLivraison.CellContentClick += dgvLivraison_CellContentClick;
            dgvLivraison.CellMouseClick += dgvLivraison_CellMouseClick;
            dgvLivraison.ColumnHeaderMouseClick += dgvLivraison_ColumnHeaderMouseClick;
            dgvLivraison.ColumnHeaderMouseDoubleClick += dgvLivraison_ColumnHeaderMouseDoubleClick;
            dgvLivraison.EditingControlShowing += dgvLivraison_EditingControlShowing;
            dgvLivraison.CellBeginEdit += dgvLivraison_CellBeginEdit; dgvLivraison.CellFormatting += dgvLivraison_CellFormatting;
            dgvCueillette.ColumnHeaderMouseClick += dgvCueillette_ColumnHeaderMouseClick;
            dgvCueillette.CellFormatting += dgvCueillette_CellFormatting; dgvCueillette.CellValueNeeded += dgvCueillette_CellValueNeeded;
            dgvCueillette.DataError += dgvCueillette_DataError; dgvCueillette.CellClick += dgvCueillette_CellClick;
            dgvCueillette.CellValuePushed += dgvCueillette_CellValuePushed; dgvCueillette.CellContentClick += dgvCueillette_CellContentClick;
            rdnDateSimple.CheckedChanged += rdnDateSimple_CheckedChanged; btnAccepterDateDu.Click += btnAccepterDateDu_Click;
            btnAnnulerDateDu.Click += btnAnnulerDateDu_Click; txtRef.Validating += txtRef_Validating;
            txtRef.TextChanged += txtRef_TextChanged; btnRechercherRef.Click += btnRechercherRef_Click;
            txtClient.TextChanged += txtClient_TextChanged; txtClient.Validating += txtClient_Validating;
            dgvInstallation.ColumnHeaderMouseClick += dgvInstallation_ColumnHeaderMouseClick;
            dgvInstallation.CellFormatting += dgvInstallation_CellFormatting;
            dgvInstallation.CellValueNeeded += dgvInstallation_CellValueNeeded; dgvInstallation.DataError += dgvInstallation_DataError;
            dgvInstallation.CellClick += dgvInstallation_CellClick; dgvInstallation.CellValuePushed += dgvInstallation_CellValuePushed;
            dgvInstallation.CellContentClick += dgvInstallation_CellContentClick; btnClient.Click += btnClient_Click;
            btnModifierClient.Click += btnModifierClient_Click; txtVendeur.TextChanged += txtVendeur_TextChanged;
            txtVendeur.Validating += txtVendeur_Validating; btnRechercheVendeur.Click += btnRechercheVendeur_Click;
            txtFourn.TextChanged += txtFourn_TextChanged; txtFourn.Validating += txtFourn_Validating;
            pnlInscrireAHoraire.VisibleChanged += pnlInscrireAHoraire_VisibleChanged;
            qTabControl1.SelectedIndexChanged += qTabControl1_SelectedIndexChanged;
            qitmConfigurationImp.MenuItemActivated += qitmConfigurationImp_MenuItemActivated;
            qitmFloatingWindow.MenuItemActivated += qitmFloatingWindow_MenuItemActivated;
            btnRechercherFourn.Click += btnRechercherFourn_Click; btnHoraireFs.Click += btnHoraireFs_Click;
            cmbDateMultiple.SelectedIndexChanged += cmbDateMultiple_SelectedIndexChanged;
            cmbModeLivraison.SelectedIndexChanged += cmbModeLivraison_SelectedIndexChanged;
            rdnDateMultiple.CheckedChanged += rdnDateMultiple_CheckedChanged; qbtnQuitter.MenuItemActivated += qbtnQuitter_MenuItemActivated;

            qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            Controls.Add(qRibbonCaption1);
            AutoScroll = true;
            ClientSize = new Size(1240, 700);
            Name = "frmHoraire";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Horaire";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
