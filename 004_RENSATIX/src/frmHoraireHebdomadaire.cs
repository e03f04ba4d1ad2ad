/*
 * Shows one week of scheduled assignments in seven day columns, with one tab per assignment kind.
 * Every screen load goes through ChargerSemaine. It snaps a date back to its Sunday, stores it in
 * semaineEnCours, queries the week's assignments and its blocked or available periods, and draws
 * the period banners. It then hands each day's entries to ChargerJour, which picks a vertical slot
 * for each and calls ConstruirePanel to build its card. Navigation, refresh, tab changes and edits
 * all clear the day columns with ViderTableau before reloading. Card labels carry identifiers in
 * their Tags, which the hover and click handlers read back.
 */
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.BO;
using RENSATIX.CRM;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using RENSATIX.Impression;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Entites.InstallationAssignation;
using static RENSATIX.Entites.InstallationTemps;

namespace RENSATIX
{
    public partial class frmHoraireHebdomadaire : QRibbonForm
    {
        #region Variables et constantes
        /// <summary>
        /// Optional filters passed unchanged to every schedule query and to the print-setup dialog.
        /// The print subtitle treats a value above zero as a chosen seller, client or supplier. The
        /// picker constructor sets the supplier filter.
        /// </summary>
        public int IdFournEnCours, IdClientEnCours, IdVendeurEnCours;
        /// <summary>
        /// Date of the day header last clicked, read from that header's Tag. In picker mode the
        /// form closes right after setting it, so the caller can read it afterwards.
        /// </summary>
        public DateTime DateSelectionner;
        /// <summary>
        /// Passed to the schedule queries for both the screen and printing; nothing in this form
        /// changes it.
        /// </summary>
        public bool AfficherAnnule;
        /// <summary>
        /// Installer-type filter for the queries. ChargerSemaine and printing replace null with an
        /// empty list before querying.
        /// </summary>
        public List<TypeEntite> LstTypesInstallateur;
        /// <summary>
        /// Fonts built once in Chargement and reused by every card. fJourSemaine and
        /// fJourSemaineUnderLine swap on day-header hover, and bSuspendue styles the period
        /// banners.
        /// </summary>
        private Font fClient, fGeneral, fStatut, fTempsReserve, fJourSemaine, fJourSemaineUnderLine, fAdresse, bSuspendue;
        /// <summary>
        /// Before the first load this holds the constructor's date. Every ChargerSemaine call
        /// overwrites it with the Sunday of the week shown, so adding or subtracting 7 days reaches
        /// the neighboring week.
        /// </summary>
        private DateTime semaineEnCours;
        /// <summary>
        /// Assignment kind of the selected tab, sent to the queries. The constructors set it, and
        /// qTabControl1_SelectedIndexChanged keeps it in sync with the tabs.
        /// </summary>
        private InstallationAssignation.Type typeEnCours;
        /// <summary>
        /// Single hover popup reused for every card. MouseHoverClient fills it with the card's
        /// occurrence and database and shows it; MouseLeaveClient hides it.
        /// </summary>
        private frmInfoAssignation frmInfoAss;
        /// <summary>
        /// Guard read by qTabControl1_SelectedIndexChanged. While it is false, a tab change moves
        /// the grid and sets the type but loads nothing. Chargement sets it to true.
        /// </summary>
        private bool rendezvous;
        /// <summary>
        /// Slot reservations for assignments spanning several days, keyed by IdAssignation, with
        /// the slot Index as the value. It is reset once per week in ChargerSemaine and filled day
        /// by day from Sunday, so ChargerJour sees a reservation made on one day when it lays out
        /// the following days.
        /// </summary>
        private Dictionary<int, int> lstAssMultiple;
        /// <summary>
        /// Filter window created once with this form as argument. qitmFiltrer toggles it, and it is
        /// closed along with this form.
        /// </summary>
        private frmFiltrerHoraire frmFiltrerHoraire;
        /// <summary>
        /// Other schedules to merge in, read once in Chargement. Each load and each print adds
        /// their assignments for the same week and filters.
        /// </summary>
        private List<ConsulterHoraire> lstHoraireAutresCompagnies;
        #endregion

        #region Constructeurs
        /// <summary>
        /// Default constructor: installation tab and current week. Clicking a day header opens the
        /// daily schedule for that day.
        /// </summary>
        public frmHoraireHebdomadaire()
        {
            InitializeComponent();

            rendezvous = true;
            semaineEnCours = DateTime.Now;
            // The popup and filter forms are created once per schedule form and reused afterwards.
            frmInfoAss = new frmInfoAssignation();
            frmInfoAss.MdiParent = MdiParent;
            frmFiltrerHoraire = new frmFiltrerHoraire(this);
            frmFiltrerHoraire.MdiParent = MdiParent;
            typeEnCours = InstallationAssignation.Type.installation;
            // Traduction runs before Chargement. Chargement sets rendezvous to true, so later tab
            // changes reload the grid.
            Traduction();
            Chargement();

            // In this mode a day header opens the daily schedule; the picker constructor wires
            // clickJourSemaine instead.
            lblDimanche.Click += new EventHandler(clickJourSemaineVersHoraireDuJour);
            lblLundi.Click += new EventHandler(clickJourSemaineVersHoraireDuJour);
            lblMardi.Click += new EventHandler(clickJourSemaineVersHoraireDuJour);
            lblMercredi.Click += new EventHandler(clickJourSemaineVersHoraireDuJour);
            lblJeudi.Click += new EventHandler(clickJourSemaineVersHoraireDuJour);
            lblVendredi.Click += new EventHandler(clickJourSemaineVersHoraireDuJour);
            lblSamedi.Click += new EventHandler(clickJourSemaineVersHoraireDuJour);
        }

        /// <summary>
        /// Opens on the appointment tab. rendezvous is held false while the tab is selected, so the
        /// selection handler only moves the grid and sets the type without loading. The Shown
        /// handler does the first load.
        /// </summary>
        public frmHoraireHebdomadaire(bool rendezvous)
        {
            InitializeComponent();

            semaineEnCours = DateTime.Now;
            frmInfoAss = new frmInfoAssignation();
            frmInfoAss.MdiParent = MdiParent;
            frmFiltrerHoraire = new frmFiltrerHoraire(this);
            frmFiltrerHoraire.MdiParent = MdiParent;
            typeEnCours = InstallationAssignation.Type.rendezvous;
            Traduction();
            Chargement();
            // Must come after Chargement, which sets the flag back to true.
            this.rendezvous = false;
            qTabControl1.SelectedTab = qTabRendezVous;

            lblDimanche.Click += new EventHandler(clickJourSemaineVersHoraireDuJour);
            lblLundi.Click += new EventHandler(clickJourSemaineVersHoraireDuJour);
            lblMardi.Click += new EventHandler(clickJourSemaineVersHoraireDuJour);
            lblMercredi.Click += new EventHandler(clickJourSemaineVersHoraireDuJour);
            lblJeudi.Click += new EventHandler(clickJourSemaineVersHoraireDuJour);
            lblVendredi.Click += new EventHandler(clickJourSemaineVersHoraireDuJour);
            lblSamedi.Click += new EventHandler(clickJourSemaineVersHoraireDuJour);

            // Restored so that later tab changes reload as usual.
            this.rendezvous = true;
        }

        /// <summary>
        /// Picker mode: shows the week of the given date filtered on supplier idFs. Clicking a day
        /// header records that date in DateSelectionner and closes the form. The type argument only
        /// chooses the starting tab.
        /// </summary>
        public frmHoraireHebdomadaire(int idFs, DateTime date, InstallationAssignation.Type type)
        {
            InitializeComponent();

            rendezvous = true;
            semaineEnCours = date;
            IdFournEnCours = idFs;
            frmInfoAss = new frmInfoAssignation();
            frmInfoAss.MdiParent = MdiParent;
            frmFiltrerHoraire = new frmFiltrerHoraire(this);
            frmFiltrerHoraire.MdiParent = MdiParent;
            // Starts as installation. For the other kinds, the tab selection at the end lets the
            // selection handler switch typeEnCours, and because rendezvous is true here that
            // handler also loads the week.
            typeEnCours = InstallationAssignation.Type.installation;
            Traduction();
            Chargement();

            // Printing and the filter/floating-window toolbar are hidden in this mode.
            qbtnImprimer.Visible = false;
            qToolBar3.Visible = false;

            // Here a day header only records its date and closes the form.
            lblDimanche.Click += new EventHandler(clickJourSemaine);
            lblLundi.Click += new EventHandler(clickJourSemaine);
            lblMardi.Click += new EventHandler(clickJourSemaine);
            lblMercredi.Click += new EventHandler(clickJourSemaine);
            lblJeudi.Click += new EventHandler(clickJourSemaine);
            lblVendredi.Click += new EventHandler(clickJourSemaine);
            lblSamedi.Click += new EventHandler(clickJourSemaine);

            // Picks the starting tab for the requested kind; any other kind leaves the tab as
            // designed.
            if (type == InstallationAssignation.Type.cueillette) qTabControl1.SelectedTab = qTabCueillette;
            else if (type == InstallationAssignation.Type.livraison) qTabControl1.SelectedTab = qTabLivraison;
            else if (type == InstallationAssignation.Type.rendezvous) qTabControl1.SelectedTab = qTabRendezVous;
        }
        #endregion

        #region Méthodes privées

        #region Général
        /// <summary>
        /// Sets up state that stays fixed for the life of the form: fonts, header colors and hover
        /// handlers, the status color legend, the filter permission, and the list of other
        /// schedules to merge.
        /// </summary>
        private void Chargement()
        {
            bSuspendue = new Font("Segoe UI", 9, System.Drawing.FontStyle.Bold);
            fClient = new Font("Segoe UI", 8, System.Drawing.FontStyle.Underline);
            fAdresse = new Font("Segoe UI", 8, System.Drawing.FontStyle.Underline);
            fStatut = new Font("Segoe UI", 9, System.Drawing.FontStyle.Bold);
            fGeneral = new Font("Segoe UI", 8);
            fTempsReserve = new Font("Segoe UI", 7);
            fJourSemaine = new Font("Segoe UI", 14, GraphicsUnit.World);
            fJourSemaineUnderLine = new Font("Segoe UI", 14, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, GraphicsUnit.World);

            // The same blue that MouseLeaveJourSemaine restores after a hover.
            var lightBlue = Color.FromArgb(22, 165, 220);

            lblDimanche.BackColor = lightBlue;
            lblLundi.BackColor = lightBlue;
            lblMardi.BackColor = lightBlue;
            lblMercredi.BackColor = lightBlue;
            lblJeudi.BackColor = lightBlue;
            lblVendredi.BackColor = lightBlue;
            lblSamedi.BackColor = lightBlue;

            rendezvous = true;
            // Users without permission to see every user's schedule cannot open the filter.
            if (!Auth.Usager.Permissions.HoraireTousUsagers) qitmFiltrer.Enabled = false;

            // Builds the status legend: one colored label per installation entity type, each in
            // its own column. The label text follows the interface language, and the back color is
            // parsed from the entity's HTML color string.
            var lstEntiteInstallation = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetlstEntiteInstallation();
            tableLayoutPanel2.ColumnCount = lstEntiteInstallation.Count;
            var i = 0;
            foreach (var entite in lstEntiteInstallation)
            {
                // Every column gets the same percent, so the legend labels share the row width
                // equally.
                tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
                var lbl = new Label();
                if (Langue.IsAnglais())
                    lbl.Text = entite.DescriptionAn;
                else
                    lbl.Text = entite.DescriptionFr;
                lbl.BackColor = System.Drawing.ColorTranslator.FromHtml(entite.Couleur);
                lbl.Font = new Font("Microsoft Sans Serif", 9.0f);
                tableLayoutPanel2.Controls.Add(lbl, i, 0);
                i++;
            }

            // Fetched once with no arguments. ChargerSemaine and printing then query each of these
            // schedules for the displayed week.
            lstHoraireAutresCompagnies = Singleton.GetInstance.GetDatabase.GetOccurence.GetLstHoraireAutresCompagniesAConsulter(null, null);

            // Day headers rest in the underlined font and switch to the plain one while hovered.
            lblDimanche.Font = fJourSemaineUnderLine;
            lblDimanche.MouseHover += new EventHandler(MouseHoverJourSemaine);
            lblDimanche.MouseLeave += new EventHandler(MouseLeaveJourSemaine);
            lblDimanche.Cursor = Cursors.Hand;

            lblLundi.Font = fJourSemaineUnderLine;
            lblLundi.MouseHover += new EventHandler(MouseHoverJourSemaine);
            lblLundi.MouseLeave += new EventHandler(MouseLeaveJourSemaine);
            lblLundi.Cursor = Cursors.Hand;

            lblMardi.Font = fJourSemaineUnderLine;
            lblMardi.MouseHover += new EventHandler(MouseHoverJourSemaine);
            lblMardi.MouseLeave += new EventHandler(MouseLeaveJourSemaine);
            lblMardi.Cursor = Cursors.Hand;

            lblMercredi.Font = fJourSemaineUnderLine;
            lblMercredi.MouseHover += new EventHandler(MouseHoverJourSemaine);
            lblMercredi.MouseLeave += new EventHandler(MouseLeaveJourSemaine);
            lblMercredi.Cursor = Cursors.Hand;

            lblJeudi.Font = fJourSemaineUnderLine;
            lblJeudi.MouseHover += new EventHandler(MouseHoverJourSemaine);
            lblJeudi.MouseLeave += new EventHandler(MouseLeaveJourSemaine);
            lblJeudi.Cursor = Cursors.Hand;

            lblVendredi.Font = fJourSemaineUnderLine;
            lblVendredi.MouseHover += new EventHandler(MouseHoverJourSemaine);
            lblVendredi.MouseLeave += new EventHandler(MouseLeaveJourSemaine);
            lblVendredi.Cursor = Cursors.Hand;

            lblSamedi.Font = fJourSemaineUnderLine;
            lblSamedi.MouseHover += new EventHandler(MouseHoverJourSemaine);
            lblSamedi.MouseLeave += new EventHandler(MouseLeaveJourSemaine);
            lblSamedi.Cursor = Cursors.Hand;

            if (Langue.IsAnglais())
            {
                toolTip1.SetToolTip(lblDimanche, "Add to schedule");
                toolTip1.SetToolTip(lblLundi, "Add to schedule");
                toolTip1.SetToolTip(lblMardi, "Add to schedule");
                toolTip1.SetToolTip(lblMercredi, "Add to schedule");
                toolTip1.SetToolTip(lblJeudi, "Add to schedule");
                toolTip1.SetToolTip(lblVendredi, "Add to schedule");
                toolTip1.SetToolTip(lblSamedi, "Add to schedule");
            }
            else
            {
                toolTip1.SetToolTip(lblDimanche, "Inscrire à l'horaire");
                toolTip1.SetToolTip(lblLundi, "Inscrire à l'horaire");
                toolTip1.SetToolTip(lblMardi, "Inscrire à l'horaire");
                toolTip1.SetToolTip(lblMercredi, "Inscrire à l'horaire");
                toolTip1.SetToolTip(lblJeudi, "Inscrire à l'horaire");
                toolTip1.SetToolTip(lblVendredi, "Inscrire à l'horaire");
                toolTip1.SetToolTip(lblSamedi, "Inscrire à l'horaire");
            }
        }

        /// <summary>
        /// Only English needs work here, because the designer texts are already French.
        /// </summary>
        private void Traduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Weekly schedule";
                qitmFiltrer.Title = "Filter";
                qTabLivraison.Text = "Delivery";
                qTabCueillette.Text = "Pick up";
                qTabRendezVous.Text = "Appointment";
                label1.Text = "Status";
                qitmConfigurationImp.Title = "Printer Configuration";
                qitmFloatingWindow.Title = "Floating window";
            }
        }

        /// <summary>
        /// Central load routine. Callers clear the day columns with ViderTableau first, because
        /// this method only adds cards; the banners, though, are cleared here.
        /// </summary>
        private void ChargerSemaine(DateTime date)
        {
            List<Semaine> lstSemaine;
            DateTimeFormatInfo dfi = DateTimeFormatInfo.CurrentInfo;
            System.Globalization.Calendar cal = dfi.Calendar;
            var dimanche = new DateTime(1, 1, 1);
            var dayOfTheWeek = cal.GetDayOfWeek(date);

            // Snaps the date back to the Sunday of its week: Sunday keeps the date, Monday
            // subtracts 1 day, and so on up to Saturday, which subtracts 6. A Wednesday therefore
            // yields the Sunday three days earlier.
            switch (dayOfTheWeek)
            {
                case DayOfWeek.Sunday:
                    dimanche = date;
                    break;
                case DayOfWeek.Monday:
                    dimanche = date.AddDays(-1);
                    break;
                case DayOfWeek.Tuesday:
                    dimanche = date.AddDays(-2);
                    break;
                case DayOfWeek.Wednesday:
                    dimanche = date.AddDays(-3);
                    break;
                case DayOfWeek.Thursday:
                    dimanche = date.AddDays(-4);
                    break;
                case DayOfWeek.Friday:
                    dimanche = date.AddDays(-5);
                    break;
                case DayOfWeek.Saturday:
                    dimanche = date.AddDays(-6);
                    break;
            }

            // Stored so that navigation, refresh and printing reuse the same week.
            semaineEnCours = dimanche;
            if (Langue.IsAnglais())
            {
                lblDimanche.Text = "Sunday - " + dimanche.ToShortDateString();
                lblLundi.Text = "Monday - " + dimanche.AddDays(1).ToShortDateString();
                lblMardi.Text = "Tuesday - " + dimanche.AddDays(2).ToShortDateString();
                lblMercredi.Text = "Wednesday - " + dimanche.AddDays(3).ToShortDateString();
                lblJeudi.Text = "Thursday - " + dimanche.AddDays(4).ToShortDateString();
                lblVendredi.Text = "Friday - " + dimanche.AddDays(5).ToShortDateString();
                lblSamedi.Text = "Saturday - " + dimanche.AddDays(6).ToShortDateString();

                lblSemaine.Text = "FROM " + dimanche.ToLongDateString().ToUpper() + " TO " + dimanche.AddDays(6).ToLongDateString().ToUpper();
            }
            else
            {
                lblDimanche.Text = "Dimanche - " + dimanche.ToShortDateString();
                lblLundi.Text = "Lundi - " + dimanche.AddDays(1).ToShortDateString();
                lblMardi.Text = "Mardi - " + dimanche.AddDays(2).ToShortDateString();
                lblMercredi.Text = "Mercredi - " + dimanche.AddDays(3).ToShortDateString();
                lblJeudi.Text = "Jeudi - " + dimanche.AddDays(4).ToShortDateString();
                lblVendredi.Text = "Vendredi - " + dimanche.AddDays(5).ToShortDateString();
                lblSamedi.Text = "Samedi - " + dimanche.AddDays(6).ToShortDateString();

                lblSemaine.Text = "DU " + dimanche.ToLongDateString().ToUpper() + " AU " + dimanche.AddDays(6).ToLongDateString().ToUpper();
            }

            // Each header's Tag holds its own date; both day-click handlers cast it back to
            // DateTime.
            lblDimanche.Tag = dimanche;
            lblLundi.Tag = dimanche.AddDays(1);
            lblMardi.Tag = dimanche.AddDays(2);
            lblMercredi.Tag = dimanche.AddDays(3);
            lblJeudi.Tag = dimanche.AddDays(4);
            lblVendredi.Tag = dimanche.AddDays(5);
            lblSamedi.Tag = dimanche.AddDays(6);

            // The query needs a list, so an unset filter becomes an empty one.
            if (LstTypesInstallateur == null) LstTypesInstallateur = new List<TypeEntite>();

            List<AgendaBloquer> lstAgendaBloquer;
            List<Disponibilite> lstDisponibilite;
            // All three lists are read over a single connection, opened and closed here.
            using (var cnx = new Connexion(true))
            {
                cnx.MySqlCommande.Connection.Open();
                // This company's assignments from Sunday to Saturday, for the current type and
                // filters.
                lstSemaine = Singleton.GetInstance.GetDatabase2.GetHoraire.GetLstAssignationParJourEtType(cnx.MySqlCommande, dimanche, dimanche.AddDays(6), typeEnCours, IdFournEnCours, IdClientEnCours, IdVendeurEnCours, AfficherAnnule, LstTypesInstallateur);
                // Blocked-agenda periods and availabilities for the week. Each one becomes a
                // banner row above the day columns.
                lstAgendaBloquer = Singleton.GetInstance.GetDatabase2.GetHoraire.GetLstAgendaBloquer(cnx.MySqlCommande, dimanche, dimanche.AddDays(6), typeEnCours, Langue.IsAnglais(), null, null);
                lstDisponibilite = Singleton.GetInstance.GetDatabase2.GetHoraire.GetLstDisponibilesParDate(cnx.MySqlCommande, dimanche, dimanche.AddDays(6), Langue.IsAnglais());
                cnx.MySqlCommande.Connection.Close();
            }

            // Banners are rebuilt from scratch on each load. Both loops share one row counter, so
            // blocked periods take the first rows and availabilities follow.
            tblDisponibilite.Controls.Clear();
            tblDisponibilite.RowStyles.Clear();
            var i = 0;
            foreach (var item in lstAgendaBloquer)
            {
                // The banner text is the status. The comment is appended only when it is non-blank
                // and the period's flag for the current tab's kind is set.
                var statusDe = Methodes.ToLowerFirstLetterCapitalize(item.StatutAgenda);
                if (!string.IsNullOrWhiteSpace(item.Commentaire))
                {
                    if (typeEnCours == InstallationAssignation.Type.installation && item.CommentaireInstallation)
                        statusDe += " : " + Methodes.ToLowerFirstLetterCapitalize(item.Commentaire);
                    else if (typeEnCours == InstallationAssignation.Type.livraison && item.CommentaireLivraison)
                        statusDe += " : " + Methodes.ToLowerFirstLetterCapitalize(item.Commentaire);
                    else if (typeEnCours == InstallationAssignation.Type.cueillette && item.CommentaireCueillette)
                        statusDe += " : " + Methodes.ToLowerFirstLetterCapitalize(item.Commentaire);
                    else if (typeEnCours == InstallationAssignation.Type.rendezvous && item.CommentaireRendezVous)
                        statusDe += " : " + Methodes.ToLowerFirstLetterCapitalize(item.Commentaire);
                }

                // Periods reaching outside the week are clipped to Sunday and Saturday, so a
                // banner never spans more than seven columns. A period from the previous Thursday
                // to this Tuesday becomes Sunday to Tuesday: three columns starting at column 0.
                var du = item.Du;
                if (item.Du.Date < dimanche.Date) du = dimanche;

                var au = item.Au;
                if (item.Au.Date > dimanche.AddDays(6).Date) au = dimanche.AddDays(6);

                ChargerDisponibilite(i, du, au, statusDe);
                i++;
            }
            foreach (var item in lstDisponibilite)
            {
                // Availability text is the status, then the display name, then the reason when
                // there is one.
                var statusDe = Methodes.ToLowerFirstLetterCapitalize(item.StatutDisponibile);
                statusDe += " : " + Methodes.ToLowerFirstLetterCapitalize(item.NomAffichage);
                if (!string.IsNullOrWhiteSpace(item.Raison))
                    statusDe += " " + Methodes.ToLowerFirstLetterCapitalize(item.Raison);

                var du = item.Du;
                if (item.Du.Date < dimanche.Date) du = dimanche;

                var au = item.Au;
                if (item.Au.Date > dimanche.AddDays(6).Date) au = dimanche.AddDays(6);

                ChargerDisponibilite(i, du, au, statusDe);
                i++;
            }
            // The banner row is 27 pixels per banner, so 2 blocked periods and 1 availability give
            // 81 pixels. With no banners the row height is 0.
            tblInstallation.RowStyles[1].Height = 27 * (lstAgendaBloquer.Count + lstDisponibilite.Count);

            // Other schedules are appended after this company's assignments. The per-day filter
            // below keeps list order, so within a day those entries come last.
            lstHoraireAutresCompagnies.ForEach(h =>
                lstSemaine.AddRange(Semaine.GetLstAssignationParJourEtTypeAutreCompagnieRequete(h.Database, dimanche, dimanche.AddDays(6), typeEnCours, IdFournEnCours, IdClientEnCours, IdVendeurEnCours, AfficherAnnule, Langue.IsAnglais(), Singleton.GetInstance.GetCrmActif)));

            // Reservations are cleared once per week, not once per day, because a multi-day
            // assignment must keep its slot from day to day. Days run Sunday through Saturday in
            // order, so reservations made on earlier days apply to later ones.
            lstAssMultiple = new Dictionary<int, int>();
            // Each day gets its own copy of its entries, because ChargerJour empties and reorders
            // the list it receives.
            for (var dateEnCours = dimanche; dateEnCours.Date <= dimanche.AddDays(6).Date; dateEnCours = dateEnCours.AddDays(1))
                ChargerJour(new List<Semaine>(lstSemaine.Where(sem => sem.Date.Date == dateEnCours.Date)), dateEnCours.DayOfWeek);
        }

        /// <summary>
        /// Adds one banner to tblDisponibilite at row rowIndex. It starts in the column of du's
        /// weekday and spans the days from du to au inclusive.
        /// </summary>
        private void ChargerDisponibilite(int rowIndex, DateTime du, DateTime au, string text)
        {
            var disponibiliteBloquer = new Label();
            disponibiliteBloquer.Dock = DockStyle.Fill;
            disponibiliteBloquer.ForeColor = SystemColors.ControlDarkDark;
            disponibiliteBloquer.BackColor = Util.GetCouleurTextbox;
            disponibiliteBloquer.Font = bSuspendue;
            disponibiliteBloquer.Margin = new Padding(0, 1, 0, 1);
            disponibiliteBloquer.TextAlign = ContentAlignment.MiddleCenter;
            disponibiliteBloquer.Text = text;
            toolTip1.SetToolTip(disponibiliteBloquer, disponibiliteBloquer.Text);

            // Both ends are reduced to whole days, so Sunday to Tuesday gives 2 days plus 1: a
            // span of 3 columns.
            var colspan = Convert.ToInt32((au.Date - du.Date).TotalDays) + 1;
            // Sunday maps to column 0 through Saturday to column 6, matching the order of the day
            // headers.
            var column = 0;
            switch (du.DayOfWeek)
            {
                case DayOfWeek.Sunday:
                    column = 0;
                    break;
                case DayOfWeek.Monday:
                    column = 1;
                    break;
                case DayOfWeek.Tuesday:
                    column = 2;
                    break;
                case DayOfWeek.Wednesday:
                    column = 3;
                    break;
                case DayOfWeek.Thursday:
                    column = 4;
                    break;
                case DayOfWeek.Friday:
                    column = 5;
                    break;
                case DayOfWeek.Saturday:
                    column = 6;
                    break;
            }

            // One row style is added per banner, so the style count follows the number of banners.
            tblDisponibilite.RowStyles.Add(new RowStyle(SizeType.Percent));
            tblDisponibilite.Controls.Add(disponibiliteBloquer, column, rowIndex);
            tblDisponibilite.SetColumnSpan(disponibiliteBloquer, colspan);
        }

        /// <summary>
        /// Places one day's entries top to bottom, giving each an Index (its vertical slot) and
        /// building its card. An entry spanning several days (AssMultiple days in total, this one
        /// being day Ordre) must sit in the same slot every day. The list is therefore rotated
        /// until an entry that fits the next slot reaches the front, with lstAssMultiple holding
        /// the slots already reserved. Entries are removed as they are placed, and the loop ends
        /// when the list is empty.
        /// </summary>
        private void ChargerJour(List<Semaine> lstJour, DayOfWeek dayOfWeek)
        {
            // index is the next slot to fill; i counts consecutive rotations since the last
            // placement.
            var index = 0;
            var i = 0;
            while (lstJour.Count > 0)
            {
                // Every remaining entry has been rotated once without fitting. The first one is
                // turned into a single-day entry, which the next pass places at the current slot,
                // so the loop always advances.
                if (i >= lstJour.Count)
                {
                    i = 0;
                    if (lstJour.Count >= 1)
                    {
                        lstJour[0].AssMultiple = 1;
                    }
                }
                else if (lstJour[0].AssMultiple > 1)
                {
                    // First day of a multi-day entry: if another assignment already reserves this
                    // slot, the entry goes to the back and waits for a later slot.
                    if (lstJour[0].Ordre == 1 && lstAssMultiple.ContainsValue(index))
                    {
                        var aDeplacer = lstJour[0];
                        lstJour.RemoveAt(0);
                        lstJour.Add(aDeplacer);
                        i++;
                    }
                    else if (lstJour[0].Ordre == 1)
                    {
                        // The slot is free: place the entry and reserve this slot for its
                        // following days.
                        lstJour[0].Index = index;
                        ConstruirePanel(lstJour[0], dayOfWeek);
                        lstAssMultiple.Add(lstJour[0].IdAssignation, index);
                        lstJour.RemoveAt(0);
                        index++;
                        i = 0;
                    }
                    else if (lstJour[0].Ordre > 1)
                    {
                        // Later day: the entry is placed only when the running slot equals the one
                        // reserved for it; otherwise it goes to the back. Example: Monday placed
                        // two-day A in slot 0. Tuesday's list is [C on its first day, A on its
                        // second]. C finds slot 0 reserved and rotates. A matches (A, 0), lands in
                        // slot 0, and its reservation is dropped because Ordre 2 equals
                        // AssMultiple 2. C then takes slot 1 and reserves it.
                        if (!lstAssMultiple.Contains(new KeyValuePair<int, int>(lstJour[0].IdAssignation, index)))
                        {
                            var aDeplacer = lstJour[0];
                            lstJour.RemoveAt(0);
                            lstJour.Add(aDeplacer);
                            i++;
                        }
                        else
                        {
                            lstJour[0].Index = index;
                            ConstruirePanel(lstJour[0], dayOfWeek);
                            // The last day frees the reservation so the slot can serve other
                            // entries.
                            if (lstJour[0].AssMultiple == lstJour[0].Ordre) lstAssMultiple.Remove(lstJour[0].IdAssignation);
                            lstJour.RemoveAt(0);
                            index++;
                            i = 0;
                        }
                    }
                }
                else
                {
                    // Single-day entries take the current slot without checking reservations.
                    lstJour[0].Index = index;
                    ConstruirePanel(lstJour[0], dayOfWeek);
                    lstJour.RemoveAt(0);
                    index++;
                    i = 0;
                }
            }
        }

        /// <summary>
        /// Highlights a client label and shows the shared info popup for its occurrence. The popup
        /// data comes from Tag items 1 (occurrence id) and 2 (database) of the array built in
        /// ConstruirePanel.
        /// </summary>
        private void MouseHoverClient(object sender, EventArgs e)
        {
            ((Label)sender).Font = fGeneral;
            ((Label)sender).BackColor = SystemColors.GradientActiveCaption;
            ((Label)sender).Refresh();

            frmInfoAss.idOcc = (int)((object[])((Label)sender).Tag)[1];
            frmInfoAss.Database = (string)((object[])((Label)sender).Tag)[2];

            frmInfoAss.Show();
            frmInfoAss.Location = new Point(MousePosition.X, MousePosition.Y);

            // If the popup's bottom would pass the MDI parent's height, the popup is lifted to
            // fit; otherwise it is checked against this form's height the same way. With a parent
            // 800 high, a popup 300 high and the mouse at Y 600, the bottom would sit at 900, so Y
            // becomes 500.
            if (MdiParent != null && frmInfoAss.Location.Y + frmInfoAss.Size.Height > MdiParent.Size.Height)
                frmInfoAss.Location = new Point(MousePosition.X + 1, MdiParent.Size.Height - frmInfoAss.Size.Height);
            else if (frmInfoAss.Location.Y + frmInfoAss.Size.Height > Size.Height)
                frmInfoAss.Location = new Point(MousePosition.X + 1, Size.Height - frmInfoAss.Size.Height);
        }

        /// <summary>
        /// Restores the label's resting look and hides the popup. With category colors on and a
        /// color in Tag item 3, that color is used. Otherwise a blank database in item 2 gives
        /// GradientInactiveCaption, the default ConstruirePanel sets, and a non-blank one gives
        /// ButtonFace, the color ConstruirePanel uses for other schedules.
        /// </summary>
        private void MouseLeaveClient(object sender, EventArgs e)
        {
            ((Label)sender).Font = fClient;
            if (!Singleton.GetInstance.Parametre.AfficherCouleurCategorieHoraire || string.IsNullOrWhiteSpace((string)((object[])((Label)sender).Tag)[3]))
            {
                ((Label)sender).BackColor = string.IsNullOrWhiteSpace((string)((object[])((Label)sender).Tag)[2]) ? SystemColors.GradientInactiveCaption : SystemColors.ButtonFace;
            }
            else ((Label)sender).BackColor = System.Drawing.ColorTranslator.FromHtml((string)((object[])((Label)sender).Tag)[3]);
            ((Label)sender).Refresh();

            frmInfoAss.Hide();
        }

        /// <summary>
        /// Hover feedback on the reference label; only this company's entries wire it.
        /// </summary>
        private void MouseHoverRef(object sender, EventArgs e)
        {
            ((Label)sender).Font = fGeneral;
            ((Label)sender).ForeColor = Color.SteelBlue;
        }

        private void MouseLeaveRef(object sender, EventArgs e)
        {
            ((Label)sender).Font = fClient;
            ((Label)sender).ForeColor = SystemColors.ControlText;
        }

        /// <summary>
        /// Removes every card from the seven day columns; ChargerSemaine clears the banners
        /// separately. Refresh repaints immediately, so the emptied grid is visible during the
        /// reload.
        /// </summary>
        private void ViderTableau()
        {
            pnlDimanche.Controls.Clear();
            pnlLundi.Controls.Clear();
            pnlMardi.Controls.Clear();
            pnlMercredi.Controls.Clear();
            pnlJeudi.Controls.Clear();
            pnlVendredi.Controls.Clear();
            pnlSamedi.Controls.Clear();

            Refresh();
        }

        /// <summary>
        /// Draws the SteelBlue separator along the top of the painted area. Client labels and empty
        /// placeholder cards both use it.
        /// </summary>
        private void paintLblClient(object sender, PaintEventArgs e)
        { e.Graphics.DrawLine(new Pen(System.Drawing.Color.SteelBlue), e.ClipRectangle.X, e.ClipRectangle.Y, e.ClipRectangle.X + e.ClipRectangle.Width, e.ClipRectangle.Y); }

        /// <summary>
        /// Opens the editor for the clicked card, then reloads the week. Tag items used: 0 is the
        /// assignment id, 1 the occurrence id, 4 the delivery number.
        /// </summary>
        private void lblClientClick(object sender, EventArgs e)
        {
            var ass = Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId((int)((object[])((Label)sender).Tag)[0]);
            var lstEquipesParVendeur = Equipe.getListeEquipesParVendeur(Auth.Usager.Id);
            // For anything but appointments, the click goes on only in three cases: the current
            // user is the seller, the seller id matches an entry from
            // Equipe.getListeEquipesParVendeur for that user, or the authorization prompt grants
            // modif_assignations. Otherwise the click does nothing.
            if (ass.TypeDAssignation != InstallationAssignation.Type.rendezvous && ass.IdUsagerVendeur != Auth.Usager.Id &&
                lstEquipesParVendeur.Count(eq => eq.Id == ass.IdUsagerVendeur) <= 0 && !frmAutorisation.Autoriser("modif_assignations"))
                return;
            if (Singleton.GetInstance.GetCrmActif)
            {
                // With the CRM on, an occurrence linked to a CRM appointment opens the appointment
                // editor instead of the occurrence editor.
                var rv = Singleton.GetInstance.GetDatabase.GetCrm.GetRendezVousParOccurenceID((int)((object[])((Label)sender).Tag)[1]);
                if (rv != null)
                {
                    var note = Singleton.GetInstance.GetDatabase.GetClient.GetNoteParIdNote(rv.IdNote_RV);
                    var activite = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParId(note.IdActivite);

                    var frmRendezvous = new frmModifierRendezvous(note);
                    frmRendezvous.ShowDialog();

                    // After editing, the activity is re-synced with its next appointment. MinValue
                    // means none is left: the activity is marked complete and its date, note text
                    // and note id are cleared. Otherwise it takes that appointment's date,
                    // uppercased note text and note id and is marked upcoming, and a general
                    // activity is also reassigned to that appointment's user.
                    var dateRV = Singleton.GetInstance.GetDatabase.GetClient.getProchainDatePourRDV(activite.IdActivite);
                    if (dateRV == DateTime.MinValue)
                    {
                        activite.DateDu = null;
                        activite.Details_note = "";
                        activite.IdNote = 0;
                        activite.Statut = RENSATIX.Comptabilite.Client.Activite.Status.complete;
                        activite.Update();
                    }
                    else
                    {
                        activite.DateDu = dateRV;
                        var prochainRV = Singleton.GetInstance.GetDatabase.GetCrm.getNoteProchainRendezvous(activite.IdActivite);
                        activite.Details_note = prochainRV.Corps.ToUpper();
                        activite.IdNote = prochainRV.IdNote;
                        activite.Statut = RENSATIX.Comptabilite.Client.Activite.Status.avenir;
                        if (activite.TypeAct == RENSATIX.Comptabilite.Client.Activite.TypeActivite.activiteGenerales)
                        {
                            activite.IdUsager = prochainRV.IdUsager;
                        }
                        activite.Update();
                    }
                }
                else
                {
                    // No CRM appointment: fall back to the occurrence editor, passing the delivery
                    // when the card carries a delivery number.
                    var numLivraison = (string)((object[])((Label)sender).Tag)[4];
                    if (!string.IsNullOrWhiteSpace(numLivraison))
                    {
                        var frmMAssignation = new frmModifierOccurence((int)((object[])((Label)sender).Tag)[0], (int)((object[])((Label)sender).Tag)[1], Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParNumero(numLivraison));
                        frmMAssignation.ShowDialog();
                    }
                    else
                    {
                        var frmMAssignation = new frmModifierOccurence((int)((object[])((Label)sender).Tag)[0], (int)((object[])((Label)sender).Tag)[1]);
                        frmMAssignation.ShowDialog();
                    }
                }
            }
            else
            {
                // Same occurrence-editor path as when no CRM appointment exists.
                var numLivraison = (string)((object[])((Label)sender).Tag)[4];
                if (!string.IsNullOrWhiteSpace(numLivraison))
                {
                    var frmMAssignation = new frmModifierOccurence((int)((object[])((Label)sender).Tag)[0], (int)((object[])((Label)sender).Tag)[1], Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParNumero(numLivraison));
                    frmMAssignation.ShowDialog();
                }
                else
                {
                    var frmMAssignation = new frmModifierOccurence((int)((object[])((Label)sender).Tag)[0], (int)((object[])((Label)sender).Tag)[1]);
                    frmMAssignation.ShowDialog();
                }
            }

            // The week is reloaded after every dialog closes, whatever its outcome.
            Cursor = Cursors.AppStarting;
            ViderTableau();
            ChargerSemaine(semaineEnCours);
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Asks the user which document to open, then opens either the sale transaction or the
        /// delivery preparation slip for the reference held in the label's Tag.
        /// </summary>
        private void lblRefClick(object sender, EventArgs e)
        {
            var idTransaction = 0;
            try
            {
                // The Tag is the reference string. A non-numeric value ends the click, and null or
                // "0" converts to 0, which also ends it.
                idTransaction = Convert.ToInt32(((Label)sender).Tag);
            }
            catch (FormatException)
            {
                return;
            }
            if (idTransaction == 0) return;

            var choixDocType = new frmLivraisonNonSortiOuvrirTransactionOuLivraison();
            choixDocType.ShowDialog();
            if (choixDocType.ChoixSelectionne == frmLivraisonNonSortiOuvrirTransactionOuLivraison.Choix.annuler) return;

            if (choixDocType.ChoixSelectionne == frmLivraisonNonSortiOuvrirTransactionOuLivraison.Choix.transaction)
            {
                // In a shared counter session the user must identify with a PIN and hold the
                // billing permission. Auth.Usager is switched to that user only while the
                // transaction dialog is open, then set back to the counter user.
                if (Auth.UsagerComptoir != null)
                {
                    var frmNip = new frmSaisirNip();
                    frmNip.ShowDialog();
                    if (frmNip.UsagerSelectionne == null) return;

                    if (!frmNip.UsagerSelectionne.Permissions.Facturation)
                    {
                        string titre = null;
                        if (Langue.IsAnglais())
                            titre = "Access denied";
                        else
                            titre = "Accès refusé";
                        MessageBox.Show(titre, "Attention");
                    }
                    else
                    {
                        Auth.Usager = frmNip.UsagerSelectionne;
                        var frm = new frmTransaction2(Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(idTransaction));
                        frm.ShowDialog();
                        if (Auth.UsagerComptoir != null) Auth.Usager = Auth.UsagerComptoir;
                    }
                }
                else
                {
                    // Outside a counter session, the transaction opens non-modally as an MDI
                    // child, under the current user.
                    Cursor = Cursors.AppStarting;
                    var frm = new frmTransaction2(Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(idTransaction))
                    {
                        MdiParent = MdiParent
                    };
                    frm.Show();
                    Cursor = Cursors.Default;
                }
            }
            else if (choixDocType.ChoixSelectionne == frmLivraisonNonSortiOuvrirTransactionOuLivraison.Choix.livraison)
            {
                // The label sits in the reference row, whose parent is the card. The card's client
                // label is the child tagged with a five-item array, whose item 4 is the delivery
                // number. A card without a delivery number shows a message and stops.
                foreach (Control control in ((Label)sender).Parent.Parent.Controls)
                {
                    if (control.Tag == null || control.Tag.GetType() != typeof(object[]))
                        continue;

                    var tag = (object[])control.Tag;
                    if (tag.Length != 5) continue;

                    var numLiv = (string)tag[4];
                    if (string.IsNullOrWhiteSpace(numLiv))
                    {
                        string titre = null;
                        if (Langue.IsAnglais())
                            titre = "No delivery slip found";
                        else
                            titre = "Aucun bon de livraison trouvé";
                        MessageBox.Show(titre, "Attention");
                        return;
                    }

                    Cursor = Cursors.AppStarting;
                    var frm = new frmBonPreparation(Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(idTransaction), frmBonPreparation.Action.modification,
                        frmBonPreparation.AppelePar.livraison, numLiv)
                    { MdiParent = MdiParent };
                    frm.Show();
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Returns the Sunday and Saturday of semaineEnCours's week. The Sunday is recomputed the
        /// same way as in ChargerSemaine, so the result holds even before the first load has made
        /// semaineEnCours a Sunday.
        /// </summary>
        private DateTime[] TrouverLaPeriode()
        {
            DateTimeFormatInfo dfi = DateTimeFormatInfo.CurrentInfo;
            Calendar cal = dfi.Calendar;
            var dimanche = new DateTime(1, 1, 1);
            var dayOfTheWeek = cal.GetDayOfWeek(semaineEnCours);

            switch (dayOfTheWeek)
            {
                case DayOfWeek.Sunday:
                    dimanche = semaineEnCours;
                    break;
                case DayOfWeek.Monday:
                    dimanche = semaineEnCours.AddDays(-1);
                    break;
                case DayOfWeek.Tuesday:
                    dimanche = semaineEnCours.AddDays(-2);
                    break;
                case DayOfWeek.Wednesday:
                    dimanche = semaineEnCours.AddDays(-3);
                    break;
                case DayOfWeek.Thursday:
                    dimanche = semaineEnCours.AddDays(-4);
                    break;
                case DayOfWeek.Friday:
                    dimanche = semaineEnCours.AddDays(-5);
                    break;
                case DayOfWeek.Saturday:
                    dimanche = semaineEnCours.AddDays(-6);
                    break;
            }

            return new DateTime[2] { dimanche, dimanche.AddDays(6) };
        }
        #endregion

        #region Construction des panels
        /// <summary>
        /// Builds one 160-pixel card for an entry and stacks it in the column for dayOfWeek. Top to
        /// bottom the card shows the client, a row with the reference and reserved time, the
        /// supplier, the seller and the address, with the status docked at the bottom. The whole
        /// entry is kept in the card's Tag, so the next card can read its Index.
        /// </summary>
        private void ConstruirePanel(Semaine jour, DayOfWeek dayOfWeek)
        {
            Panel pnl = new Panel();
            pnl.Dock = DockStyle.Top;
            pnl.Size = new Size(pnl.Size.Width, 160);
            pnl.Padding = new Padding(0, 10, 0, 0);
            pnl.Tag = jour;

            Label lblClient = new Label();
            lblClient.Dock = DockStyle.Top;
            lblClient.Margin = new Padding(0);
            // Client label background: the category color when that option is on and the entry has
            // one, otherwise the default caption color.
            if (!Singleton.GetInstance.Parametre.AfficherCouleurCategorieHoraire || string.IsNullOrWhiteSpace(jour.CouleurCategorie))
                lblClient.BackColor = SystemColors.GradientInactiveCaption;
            else lblClient.BackColor = System.Drawing.ColorTranslator.FromHtml(jour.CouleurCategorie);
            lblClient.Paint += new PaintEventHandler(paintLblClient);
            lblClient.MouseHover += new EventHandler(MouseHoverClient);
            lblClient.MouseLeave += new EventHandler(MouseLeaveClient);
            // Five-item array read by the hover, leave and click handlers and by lblRefClick:
            // assignment id, occurrence id, database, category color, delivery number. Changing
            // its order or length breaks those readers; lblRefClick also finds this label by the
            // length of 5.
            lblClient.Tag = new object[5] { jour.IdAssignation, jour.idOccurence, jour.Database, jour.CouleurCategorie, jour.Livraison };
            // Editing needs the schedule-edit permission and is never wired on entries from other
            // schedules.
            if (Auth.Usager.Permissions.HoraireModifier && !jour.AutreCompagnie)
                lblClient.Click += new EventHandler(lblClientClick);
            lblClient.Cursor = Cursors.Hand;
            lblClient.TextAlign = ContentAlignment.MiddleCenter;
            lblClient.Font = fClient;
            lblClient.Text = jour.Client;

            TableLayoutPanel tbl = new TableLayoutPanel();
            tbl.Dock = DockStyle.Top;
            tbl.Margin = new Padding(0);
            tbl.Size = new Size(tbl.Width, 23);
            tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45));
            tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55));

            Label lblRef = new Label();
            lblRef.Dock = DockStyle.Fill;
            lblRef.Margin = new Padding(0);
            // Left padding shrinks as the reference grows: 7 characters get 0, 6 get 5, anything
            // else gets 10.
            if (jour.Reference != null && jour.Reference.Length == 7) lblRef.Padding = new Padding(0, 0, 0, 0);
            else if (jour.Reference != null && jour.Reference.Length == 6) lblRef.Padding = new Padding(5, 0, 0, 0);
            else lblRef.Padding = new Padding(10, 0, 0, 0);
            lblRef.TextAlign = ContentAlignment.MiddleLeft;
            lblRef.Font = fClient;
            lblRef.Text = "Réf : ";
            // A reference of "0" shows only the caption. The Tag keeps the raw string for
            // lblRefClick.
            if (!jour.Reference.Equals("0")) lblRef.Text += jour.Reference;
            lblRef.Cursor = Cursors.Hand;
            lblRef.Tag = jour.Reference;
            // Reference hover and click exist only on this company's entries; the click also needs
            // the billing permission.
            if (!jour.AutreCompagnie)
            {
                lblRef.MouseHover += new EventHandler(MouseHoverRef);
                lblRef.MouseLeave += new EventHandler(MouseLeaveRef);
                if (Auth.Usager.Permissions.Facturation) lblRef.Click += new EventHandler(lblRefClick);
            }

            Label lblTempsReserve = new Label();
            lblTempsReserve.Dock = DockStyle.Fill;
            lblTempsReserve.TextAlign = ContentAlignment.MiddleRight;
            lblTempsReserve.Font = fTempsReserve;
            // The custom reserved-time text is shown only when the enum is Aucun; otherwise the
            // enum is translated. Aucun without custom text leaves the label empty.
            if (jour.tempsReserve == InstallationTemps.Aucun && !string.IsNullOrWhiteSpace(jour.StrTempsReserve))
                lblTempsReserve.Text = jour.StrTempsReserve;
            else
            {
                if (Langue.IsAnglais())
                {
                    switch (jour.tempsReserve)
                    {
                        case InstallationTemps.ApresMidi:
                            lblTempsReserve.Text = "Afternoon";
                            break;
                        case InstallationTemps.AvantMidi:
                            lblTempsReserve.Text = "Before noon";
                            break;
                        case InstallationTemps.JourneeComplete:
                            lblTempsReserve.Text = "Full day";
                            break;
                        case InstallationTemps.DansLaJournee:
                            lblTempsReserve.Text = "During the day";
                            break;
                    }
                }
                else
                {
                    switch (jour.tempsReserve)
                    {
                        case InstallationTemps.ApresMidi:
                            lblTempsReserve.Text = "Après-midi";
                            break;
                        case InstallationTemps.AvantMidi:
                            lblTempsReserve.Text = "Avant-midi";
                            break;
                        case InstallationTemps.JourneeComplete:
                            lblTempsReserve.Text = "Journée complète";
                            break;
                        case InstallationTemps.DansLaJournee:
                            lblTempsReserve.Text = "Durant la journée";
                            break;
                    }
                }
            }
            lblTempsReserve.Margin = new Padding(0);
            lblTempsReserve.Padding = new Padding(0);

            tbl.Controls.Add(lblRef, 0, 0);
            tbl.Controls.Add(lblTempsReserve, 1, 0);

            Label lblFourn = new Label();
            lblFourn.Dock = DockStyle.Top;
            lblFourn.TextAlign = ContentAlignment.MiddleLeft;
            lblFourn.Font = fGeneral;
            lblFourn.Text = jour.FournService;
            toolTip1.SetToolTip(lblFourn, jour.FournService);
            lblFourn.Margin = new Padding(0);
            lblFourn.Padding = new Padding(10, 0, 0, 0);

            Label lblVendeur = new Label();
            lblVendeur.Dock = DockStyle.Top;
            lblVendeur.Margin = new Padding(0);
            lblVendeur.Padding = new Padding(10, 0, 0, 0);
            lblVendeur.TextAlign = ContentAlignment.MiddleLeft;
            lblVendeur.Font = fGeneral;
            lblVendeur.Text = jour.Vendeur;

            Label lblAdresse = new Label();
            lblAdresse.Dock = DockStyle.Top;
            lblAdresse.Margin = new Padding(0);
            lblAdresse.Padding = new Padding(10, 0, 0, 0);
            lblAdresse.TextAlign = ContentAlignment.MiddleLeft;
            lblAdresse.Font = fGeneral;

            // The ship-to text wins. Otherwise the client address is shown, followed by the city
            // when there is one, both uppercased.
            if (!string.IsNullOrWhiteSpace(jour.ExpedieA))
                lblAdresse.Text = jour.ExpedieA;
            else
            {
                lblAdresse.Text = jour.AdresseClient.ToUpper();
                if (!string.IsNullOrWhiteSpace(jour.VilleClient))
                    lblAdresse.Text += ", " + jour.VilleClient.ToUpper();
            }

            lblAdresse.Size = new Size(lblAdresse.Width, 45);
            toolTip1.SetToolTip(lblAdresse, lblAdresse.Text);

            Label lblStatut = new Label();
            lblStatut.Dock = DockStyle.Bottom;
            lblStatut.TextAlign = ContentAlignment.MiddleCenter;
            lblStatut.Font = fStatut;
            lblStatut.Text = jour.Statut.ToUpper();
            lblStatut.Margin = new Padding(0);
            lblStatut.Padding = new Padding(0);
            // The status color applies only while category colors are off; with them on, the
            // status keeps the default background.
            if (!Singleton.GetInstance.Parametre.AfficherCouleurCategorieHoraire) lblStatut.BackColor = jour.CouleurStatut;
            lblStatut.Size = new Size(lblStatut.Width, 15);

            // Entries from other schedules are greyed out, which sets them apart from this
            // company's entries.
            if (jour.AutreCompagnie)
            {
                lblClient.BackColor = SystemColors.ButtonFace;
                tbl.BackColor = SystemColors.ButtonFace;
                lblFourn.BackColor = SystemColors.ButtonFace;
                lblVendeur.BackColor = SystemColors.ButtonFace;
                lblAdresse.BackColor = SystemColors.ButtonFace;
                lblClient.ForeColor = SystemColors.ControlDarkDark;
                tbl.ForeColor = SystemColors.ControlDarkDark;
                lblFourn.ForeColor = SystemColors.ControlDarkDark;
                lblVendeur.ForeColor = SystemColors.ControlDarkDark;
                lblAdresse.ForeColor = SystemColors.ControlDarkDark;
            }

            // Top-docked children added later dock above those added earlier, so the parts are
            // added bottom-up and the client ends up first.
            pnl.Controls.Add(lblStatut);
            pnl.Controls.Add(lblAdresse);
            pnl.Controls.Add(lblVendeur);
            pnl.Controls.Add(lblFourn);
            pnl.Controls.Add(tbl);
            pnl.Controls.Add(lblClient);

            // The seven branches are identical except for the target column.
            switch (dayOfWeek)
            {
                case DayOfWeek.Sunday:
                    if (pnlDimanche.Controls.Count > 0)
                    {
                        // Controls[0] is the card added last, because BringToFront moves each card
                        // there. One empty card is inserted for each slot skipped between that
                        // card's Index and this one: a last Index of 0 and a new Index of 3 give
                        // two placeholders.
                        var derTag = (Semaine)((Panel)pnlDimanche.Controls[0]).Tag;
                        for (var i = ((Semaine)pnl.Tag).Index; i > derTag.Index + 1; i--)
                        {
                            ConstruirePanelVide(dayOfWeek);
                        }
                    }
                    pnlDimanche.Controls.Add(pnl);
                    // BringToFront puts the card at index 0, which under Top docking lays it out
                    // below the cards already present.
                    pnl.BringToFront();
                    break;
                case DayOfWeek.Monday:
                    if (pnlLundi.Controls.Count > 0)
                    {
                        var derTag = (Semaine)((Panel)pnlLundi.Controls[0]).Tag;
                        for (var i = ((Semaine)pnl.Tag).Index; i > derTag.Index + 1; i--)
                        {
                            ConstruirePanelVide(dayOfWeek);
                        }
                    }
                    pnlLundi.Controls.Add(pnl);
                    pnl.BringToFront();
                    break;
                case DayOfWeek.Tuesday:
                    if (pnlMardi.Controls.Count > 0)
                    {
                        var derTag = (Semaine)((Panel)pnlMardi.Controls[0]).Tag;
                        for (var i = ((Semaine)pnl.Tag).Index; i > derTag.Index + 1; i--)
                        {
                            ConstruirePanelVide(dayOfWeek);
                        }
                    }
                    pnlMardi.Controls.Add(pnl);
                    pnl.BringToFront();
                    break;
                case DayOfWeek.Wednesday:
                    if (pnlMercredi.Controls.Count > 0)
                    {
                        var derTag = (Semaine)((Panel)pnlMercredi.Controls[0]).Tag;
                        for (var i = ((Semaine)pnl.Tag).Index; i > derTag.Index + 1; i--)
                        {
                            ConstruirePanelVide(dayOfWeek);
                        }
                    }
                    pnlMercredi.Controls.Add(pnl);
                    pnl.BringToFront();
                    break;
                case DayOfWeek.Thursday:
                    if (pnlJeudi.Controls.Count > 0)
                    {
                        var derTag = (Semaine)((Panel)pnlJeudi.Controls[0]).Tag;
                        for (var i = ((Semaine)pnl.Tag).Index; i > derTag.Index + 1; i--)
                        {
                            ConstruirePanelVide(dayOfWeek);
                        }
                    }
                    pnlJeudi.Controls.Add(pnl);
                    pnl.BringToFront();
                    break;
                case DayOfWeek.Friday:
                    if (pnlVendredi.Controls.Count > 0)
                    {
                        var derTag = (Semaine)((Panel)pnlVendredi.Controls[0]).Tag;
                        for (var i = ((Semaine)pnl.Tag).Index; i > derTag.Index + 1; i--)
                        {
                            ConstruirePanelVide(dayOfWeek);
                        }
                    }
                    pnlVendredi.Controls.Add(pnl);
                    pnl.BringToFront();
                    break;
                case DayOfWeek.Saturday:
                    if (pnlSamedi.Controls.Count > 0)
                    {
                        var derTag = (Semaine)((Panel)pnlSamedi.Controls[0]).Tag;
                        for (var i = ((Semaine)pnl.Tag).Index; i > derTag.Index + 1; i--)
                        {
                            ConstruirePanelVide(dayOfWeek);
                        }
                    }
                    pnlSamedi.Controls.Add(pnl);
                    pnl.BringToFront();
                    break;
            }
        }

        /// <summary>
        /// Placeholder card 120 pixels high, holding only the separator line, so a slot can stay
        /// visually empty. It has no Tag. ConstruirePanel always adds a real card right after its
        /// placeholders, so Controls[0] is a real card when it is read.
        /// </summary>
        private void ConstruirePanelVide(DayOfWeek dayOfWeek)
        {
            Panel pnl = new Panel();
            pnl.Dock = DockStyle.Top;
            pnl.Size = new Size(pnl.Size.Width, 120);
            pnl.Padding = new Padding(0, 10, 0, 0);

            Label lblLigne = new Label();
            lblLigne.Dock = DockStyle.Top;
            lblLigne.Margin = new Padding(0);
            lblLigne.Paint += new PaintEventHandler(paintLblClient);

            pnl.Controls.Add(lblLigne);

            switch (dayOfWeek)
            {
                case DayOfWeek.Sunday:
                    pnlDimanche.Controls.Add(pnl);
                    pnl.BringToFront();
                    break;
                case DayOfWeek.Monday:
                    pnlLundi.Controls.Add(pnl);
                    pnl.BringToFront();
                    break;
                case DayOfWeek.Tuesday:
                    pnlMardi.Controls.Add(pnl);
                    pnl.BringToFront();
                    break;
                case DayOfWeek.Wednesday:
                    pnlMercredi.Controls.Add(pnl);
                    pnl.BringToFront();
                    break;
                case DayOfWeek.Thursday:
                    pnlJeudi.Controls.Add(pnl);
                    pnl.BringToFront();
                    break;
                case DayOfWeek.Friday:
                    pnlVendredi.Controls.Add(pnl);
                    pnl.BringToFront();
                    break;
                case DayOfWeek.Saturday:
                    pnlSamedi.Controls.Add(pnl);
                    pnl.BringToFront();
                    break;
            }
        }
        #endregion

        #region Objet Event pris en charge par les controles
        /// <summary>
        /// Public, so code outside the form can reload the current week. The handler does not read
        /// its arguments.
        /// </summary>
        public void Rafraichir()
        { qitmRafraichir_MenuItemActivated(null, null); }

        /// <summary>
        /// Day-header hover swaps the underlined font for the plain one and lightens the
        /// background; MouseLeaveJourSemaine restores both.
        /// </summary>
        private void MouseHoverJourSemaine(object sender, EventArgs e)
        {
            ((Label)sender).Font = fJourSemaine;
            ((Label)sender).BackColor = SystemColors.InactiveCaption;
            ((Label)sender).Refresh();
        }

        private void MouseLeaveJourSemaine(object sender, EventArgs e)
        {
            ((Label)sender).Font = fJourSemaineUnderLine;
            ((Label)sender).BackColor = Color.FromArgb(22, 165, 220);
            ((Label)sender).Refresh();
        }

        /// <summary>
        /// Picker-mode click: records the header's date and closes the form, leaving
        /// DateSelectionner for the caller.
        /// </summary>
        private void clickJourSemaine(object sender, EventArgs e)
        {
            DateSelectionner = (DateTime)((Label)sender).Tag;
            Close();
        }

        /// <summary>
        /// Opens the daily schedule on the clicked date for the selected tab's kind, as an MDI
        /// child of the same parent, then closes this form.
        /// </summary>
        private void clickJourSemaineVersHoraireDuJour(object sender, EventArgs e)
        {
            DateSelectionner = (DateTime)((Label)sender).Tag;

            frmHoraire frmHoraire = null;
            if (qTabControl1.SelectedTab == qTabInstallation)
                frmHoraire = new frmHoraire(DateSelectionner, RENSATIX.Entites.InstallationAssignation.Type.installation);
            else if (qTabControl1.SelectedTab == qTabLivraison)
                frmHoraire = new frmHoraire(DateSelectionner, RENSATIX.Entites.InstallationAssignation.Type.livraison);
            else if (qTabControl1.SelectedTab == qTabCueillette)
                frmHoraire = new frmHoraire(DateSelectionner, RENSATIX.Entites.InstallationAssignation.Type.cueillette);
            else if (qTabControl1.SelectedTab == qTabRendezVous)
                frmHoraire = new frmHoraire(DateSelectionner, RENSATIX.Entites.InstallationAssignation.Type.rendezvous);

            frmHoraire.MdiParent = MdiParent;
            frmHoraire.Show();
            Close();
        }
        #endregion

        #region Controls
        private void qbtnQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        { Close(); }

        /// <summary>
        /// semaineEnCours is a Sunday after any load, so adding 7 days lands on the next Sunday;
        /// ChargerSemaine snaps to Sunday in any case.
        /// </summary>
        private void btnSemaineSuivante_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.AppStarting;
            ViderTableau();
            ChargerSemaine(semaineEnCours.AddDays(7));
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Toggles the date picker 40 pixels below the week caption, measured from the caption's
        /// position within its layout row.
        /// </summary>
        private void lblSemaine_Click(object sender, EventArgs e)
        {
            if (monthCalendar1.Visible)
                monthCalendar1.Visible = false;
            else
            {
                monthCalendar1.Location = new Point(lblSemaine.Location.X, lblSemaine.Location.Y + 40);
                monthCalendar1.Visible = true;
            }
        }

        /// <summary>
        /// The picker hides as soon as the pointer leaves it.
        /// </summary>
        private void monthCalendar1_MouseLeave(object sender, EventArgs e)
        { monthCalendar1.Visible = false; }

        /// <summary>
        /// Picking any day reloads the week that contains it; ChargerSemaine does the snap to
        /// Sunday.
        /// </summary>
        private void monthCalendar1_DateSelected(object sender, DateRangeEventArgs e)
        {
            monthCalendar1.Visible = false;
            Refresh();
            Cursor = Cursors.AppStarting;
            ViderTableau();
            ChargerSemaine(monthCalendar1.SelectionStart);
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Draws the vertical separators between day columns along the left edge of each cell,
        /// starting 10 pixels below its top. The header row is skipped, and so is the first column,
        /// which has no left neighbor.
        /// </summary>
        private void tblInstallation_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            if (e.Row <= 0 || e.Column == 0) return;
            e.Graphics.DrawLine(new Pen(SystemColors.ActiveCaption), e.CellBounds.X, e.CellBounds.Y + 10, e.CellBounds.X, e.CellBounds.Y + e.CellBounds.Height);
        }

        /// <summary>
        /// Repaints the grid during scrolling, so the separators drawn in CellPaint are redrawn.
        /// </summary>
        private void qTabInstallation_Scroll(object sender, ScrollEventArgs e)
        { tblInstallation.Refresh(); }

        /// <summary>
        /// Opens the printer setup for the displayed week, the selected tab's kind and the same
        /// filters. If no tab matches, nothing opens.
        /// </summary>
        private void qitmConfigurationImp_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            var periode = TrouverLaPeriode();
            frmImpressionHoraire frm = null;
            if (qTabControl1.SelectedTab == qTabInstallation)
                frm = new frmImpressionHoraire(periode[0], periode[1], IdFournEnCours, frmImpressionHoraire.Type.installation, IdClientEnCours, IdVendeurEnCours);
            else if (qTabControl1.SelectedTab == qTabLivraison)
                frm = new frmImpressionHoraire(periode[0], periode[1], IdFournEnCours, frmImpressionHoraire.Type.livraison, IdClientEnCours, IdVendeurEnCours);
            else if (qTabControl1.SelectedTab == qTabCueillette)
                frm = new frmImpressionHoraire(periode[0], periode[1], IdFournEnCours, frmImpressionHoraire.Type.cueillette, IdClientEnCours, IdVendeurEnCours);
            else if (qTabControl1.SelectedTab == qTabRendezVous)
                frm = new frmImpressionHoraire(periode[0], periode[1], IdFournEnCours, frmImpressionHoraire.Type.rendezvous, IdClientEnCours, IdVendeurEnCours);
            if (frm != null) frm.ShowDialog();
        }

        /// <summary>
        /// Detaches the form from its MDI parent so it floats. BeginInvoke defers the change until
        /// the menu's activation handling has returned.
        /// </summary>
        private void qitmFloatingWindow_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            BeginInvoke((MethodInvoker)(() =>
            {
                MdiParent = null;
            }));
        }

        /// <summary>
        /// The filter form is a separate window, so it is closed together with this one.
        /// </summary>
        private void frmHoraireHebdomadaire_FormClosing(object sender, FormClosingEventArgs e)
        { frmFiltrerHoraire.Close(); }

        /// <summary>
        /// A single grid, tblInstallation, serves all four tabs. Each tab change sets typeEnCours
        /// and moves the grid into the selected tab, since adding a control to a new parent removes
        /// it from the old one. The same week is then reloaded unless rendezvous is false.
        /// </summary>
        private void qTabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.AppStarting;
            ViderTableau();
            var tab = qTabInstallation;
            if (qTabControl1.SelectedTab == qTabInstallation)
            {
                typeEnCours = InstallationAssignation.Type.installation;
                tab = qTabInstallation;
            }
            else if (qTabControl1.SelectedTab == qTabLivraison)
            {
                typeEnCours = InstallationAssignation.Type.livraison;
                tab = qTabLivraison;
            }
            else if (qTabControl1.SelectedTab == qTabCueillette)
            {
                typeEnCours = InstallationAssignation.Type.cueillette;
                tab = qTabCueillette;
            }
            else if (qTabControl1.SelectedTab == qTabRendezVous)
            {
                typeEnCours = InstallationAssignation.Type.rendezvous;
                tab = qTabRendezVous;
            }
            tab.Controls.Add(tblInstallation);
            if (rendezvous) ChargerSemaine(semaineEnCours);
            Cursor = Cursors.Default;
        }

        private void chkAfficherAnnule_CheckedChanged(object sender, EventArgs e)
        {
            qitmRafraichir_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Reloads the week already shown, with the current filters.
        /// </summary>
        private void qitmRafraichir_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Cursor = Cursors.AppStarting;
            ViderTableau();
            ChargerSemaine(semaineEnCours);
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Builds a printable weekly report from a fresh query with the same filters as the screen,
        /// and shows it in a preview window.
        /// </summary>
        private void qbtnImprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // An activation that only opens the dropdown with the printer setup item prints
            // nothing.
            if (e.Expanded) return;

            Cursor = Cursors.AppStarting;

            var periode = TrouverLaPeriode();
            if (LstTypesInstallateur == null) LstTypesInstallateur = new List<TypeEntite>();
            var lstSemaine = Semaine.GetLstAssignationParJourEtType(periode[0], periode[1], typeEnCours, IdFournEnCours, IdClientEnCours, IdVendeurEnCours, AfficherAnnule, LstTypesInstallateur);
            lstHoraireAutresCompagnies.ForEach(h =>
                lstSemaine.AddRange(Semaine.GetLstAssignationParJourEtTypeAutreCompagnieRequete(h.Database, periode[0], periode[1], typeEnCours, IdFournEnCours, IdClientEnCours, IdVendeurEnCours, AfficherAnnule, Langue.IsAnglais(), Singleton.GetInstance.GetCrmActif)));
            // Sorted by date. For CRM appointments it is sorted again by appointment start;
            // OrderBy is stable, so ties keep the date order.
            lstSemaine = lstSemaine.OrderBy(s => s.Date).ToList();

            if (Singleton.GetInstance.GetCrmActif && typeEnCours == InstallationAssignation.Type.rendezvous)
            {
                lstSemaine = lstSemaine.OrderBy(s => s.DateDebutRdv).ToList();
            }

            var lstSemainePrint = new List<frmImpressionHoraire.ImpHoraire>();
            foreach (var sema in lstSemaine)
            {
                var newSema = new frmImpressionHoraire.ImpHoraire();
                // Printed address: the ship-to text, otherwise the address and city joined by a
                // comma. Unlike on screen, it is not uppercased.
                newSema.Adresse = !string.IsNullOrWhiteSpace(sema.ExpedieA) ? sema.ExpedieA : sema.AdresseClient + ", " + sema.VilleClient;
                newSema.Client = sema.Client;
                newSema.Commentaire = sema.Commentaire;
                newSema.Date = sema.Date.ToShortDateString();
                newSema.FournisseurService = sema.FournService;
                newSema.MaterielSurPlace = sema.DispositionDuMateriel != InstallationAssignation.DispositionMateriel.na ?
                    DispositionDuMaterielToString(sema.DispositionDuMateriel) : string.Empty;
                // The delivery number when present, else the reference. The reserved time prefers
                // the custom text over the enum's text.
                newSema.ReferenceLivraison = !string.IsNullOrWhiteSpace(sema.Livraison) ? sema.Livraison : sema.Reference;
                newSema.TempsReserve = !string.IsNullOrWhiteSpace(sema.StrTempsReserve) ? sema.StrTempsReserve : sema.TempsReserveToString();
                newSema.Vendeur = sema.Vendeur;
                lstSemainePrint.Add(newSema);
            }

            var infoCompagnie = new Entites.Parametre.InfoCompagnie();
            var rptHeader = new RENSATIX.Rapports.ReportHeader();
            rptHeader.Company = infoCompagnie.Nom;
            rptHeader.FromDate = periode[0];
            rptHeader.ToDate = periode[1];

            #region Titre principal de l'horaire hebdomadaire
            if (Langue.IsAnglais())
                rptHeader.Title = "WEEKLY SCHEDULE";
            else
                rptHeader.Title = "HORAIRE HEBDOMADAIRE";
            #endregion

            #region Titre sous le titre principal
            string vendeurString = string.Empty;
            string clientString = string.Empty;
            string fournisseursStr = string.Empty;

            if (IdVendeurEnCours > 0)
            {
                var vendeur = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(IdVendeurEnCours);
                if (vendeur != null)
                    vendeurString = vendeur.Prenom + " " + vendeur.Nom;
            }

            if (IdClientEnCours > 0)
            {
                var client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(IdClientEnCours);
                if (client != null)
                    clientString = client.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom;
            }

            if (IdFournEnCours > 0)
            {
                var fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(IdFournEnCours);
                if (fourn != null)
                    fournisseursStr = !string.IsNullOrWhiteSpace(fourn.NomAffichage) ? fourn.NomAffichage : fourn.Nom;
            }

            // The subtitle lists the seller, client and supplier names, only those that are set,
            // one per line in that order. With a seller and a supplier filter but no client it has
            // two lines: the seller's first and last name, then the supplier's display name, or
            // its name when the display name is blank.
            string subTitle = string.Empty;
            if (!string.IsNullOrWhiteSpace(vendeurString)) subTitle = vendeurString;
            if (!string.IsNullOrWhiteSpace(clientString) && !string.IsNullOrWhiteSpace(subTitle)) subTitle += Environment.NewLine + clientString;
            else if (!string.IsNullOrWhiteSpace(clientString)) subTitle = clientString;
            if (!string.IsNullOrWhiteSpace(fournisseursStr) && !string.IsNullOrWhiteSpace(subTitle)) subTitle += Environment.NewLine + fournisseursStr;
            else if (!string.IsNullOrWhiteSpace(fournisseursStr)) subTitle = fournisseursStr;
            #endregion

            // The document is generated before the preview window opens.
            var rapport = new XtraHoraire(rptHeader, subTitle, typeEnCours, lstSemainePrint);
            rapport.CreateDocument();
            var frm = new frmPrint(rapport);
            frm.Show();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Toggles the filter window. Its right edge goes to the mouse, and its top sits just under
        /// the caption and toolbar, measured from the form's restore bounds.
        /// </summary>
        private void qitmFiltrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (!frmFiltrerHoraire.Visible)
            {
                frmFiltrerHoraire.Show();
                frmFiltrerHoraire.Location = new Point(MousePosition.X - frmFiltrerHoraire.Size.Width, RestoreBounds.Y + qRibbonCaption1.Size.Height + qToolBarHost1.Size.Height);
            }
            else frmFiltrerHoraire.Hide();
        }

        /// <summary>
        /// The first load happens here rather than in the constructors. Refresh paints the empty
        /// form first, so it appears before the queries run.
        /// </summary>
        private void frmHoraireHebdomadaire_Shown(object sender, EventArgs e)
        {
            Refresh();
            Cursor = Cursors.AppStarting;
            ViderTableau();
            ChargerSemaine(semaineEnCours);
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Same as the next-week button, but 7 days back.
        /// </summary>
        private void btnSemainePrecedente_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.AppStarting;
            ViderTableau();
            ChargerSemaine(semaineEnCours.AddDays(-7));
            Cursor = Cursors.Default;
        }
        #endregion

        #endregion
    }
}
