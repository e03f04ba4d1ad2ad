/*
 * Lets the user search suppliers of service, employees and carriers, optionally for one day's
 * availability, and returns the checked or highlighted entries to the caller. The constructors set
 * the mode, preset the filters and the date, then run ChargerTraduction and Chargement; the first
 * load happens in the Shown handler. Typing in a filter box or ticking a filter checkbox restarts
 * a 500 ms thread-pool timer, which then marshals RemplirTbl(true) back to the UI thread. The grid
 * runs in virtual mode: it holds only a row count, and CellValueNeeded, CellFormatting and
 * CellValuePushed read and write the shared fournisseurs list by row index. Selection,
 * double-click and Enter all end in qitmSelectionner_MenuItemActivated, which fills the public
 * result fields and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmRechercheFournService2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Quiet time in milliseconds after the last filter change before the list is reloaded from
        /// the database.
        /// </summary>
        private static int VALIDATION_DELAY = 500;
        /// <summary>
        /// Pending reload timer. It is null when no reload is waiting and is replaced on every
        /// filter change.
        /// </summary>
        private System.Threading.Timer timer = null;
        /// <summary>
        /// Rows shown in the grid, in display order. Row index N in the grid maps to element N of
        /// this list, so any reordering must be followed by RemplirTbl(false).
        /// </summary>
        private List<Comptabilite.Fournisseur> fournisseurs;
        /// <summary>
        /// When true, the date controls, the legend labels, the busy column and the row colouring
        /// are active.
        /// </summary>
        private bool afficherDisponibilite;
        private bool seulementFournisseurService;
        private AppelerPar appelePar;
        private Entites.Livraisons.TypeLivraison typeLivraison;

        public enum AppelerPar
        {
            autre, livraison
        }

        /// <summary>
        /// Result fields, set only when the selection succeeds. LstFournSelectionne stays null if
        /// the form is closed by any other path.
        /// </summary>
        public List<Comptabilite.Fournisseur> LstFournSelectionne;
        public DateTime DateSelectionne;
        public int? IdSuccursaleSelectionner;

        /// <summary>
        /// Sets up the form for callers that give no delivery type or branch. The order matters:
        /// the checkboxes are preset before Chargement attaches the reload handler, so the presets
        /// do not start a timer.
        /// </summary>
        public frmRechercheFournService2(bool multiselect, DateTime dateDemandee, bool afficherDisponibilite, AppelerPar appelePar, bool seulementFS = true, bool cocherLivreurTransporteur = false)
        {
            InitializeComponent();
            this.appelePar = appelePar;

            this.afficherDisponibilite = afficherDisponibilite;
            seulementFournisseurService = seulementFS;

            // Alternating rows get a neutral colour in availability mode so that they do not
            // compete with the orange and red status colours.
            if (afficherDisponibilite)
                dgvFournisseurs.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.SystemColors.ButtonFace;

            ColSelectionner.Visible = multiselect;

            if (cocherLivreurTransporteur)
            {
                chkAffSeulementLivreur.Checked = true;
                chkAfficherSeulementTransporteurs.Checked = true;
            }

            // The value 0001-01-01 (default DateTime) means no date was given. The calendar then
            // keeps its own date, and the user is prompted further down.
            if (dateDemandee.Date != new DateTime(1, 1, 1).Date)
                dateNavigator1.DateTime = dateDemandee;

            // Translation runs before Chargement, which then overwrites lblDate with the formatted
            // availability text.
            ChargerTraduction();
            Chargement();

            // Without availability, every date control and the busy column are hidden, and the
            // date stays whatever the calendar holds.
            if (!afficherDisponibilite)
            {
                lblDate.Visible = false;
                dateNavigator1.Visible = false;
                lblIndisponible.Visible = false;
                lblOccupe.Visible = false;
                btnDatePrecedente.Visible = false;
                btnDateSuivante.Visible = false;
                ColOccupe.Visible = false;
            }
            else if (afficherDisponibilite && dateDemandee.Date == new DateTime(1, 1, 1).Date)
            {
                // Availability was asked for but no date was given, so the prompt replaces the
                // date text and the calendar opens at once.
                if (Langue.IsAnglais())
                    lblDate.Text = "Select your date";
                else
                    lblDate.Text = "Sélectionner votre date";

                lblDate_Click(null, null);
            }

        }
        /// <summary>
        /// Full constructor used for deliveries. It also records the delivery type, preselects the
        /// pickup or departure branch, and adapts the window title and the branch label to the kind
        /// of delivery.
        /// </summary>
        public frmRechercheFournService2(bool multiselect, DateTime dateDemandee, bool afficherDisponibilite, Entites.Livraisons.TypeLivraison typeLivraison, AppelerPar appelePar, bool selectionLivreur, bool cocherLivreurTransporteur, int idSuccursale, bool seulementFS = true)
        {
            InitializeComponent();
            this.appelePar = appelePar;

            this.afficherDisponibilite = afficherDisponibilite;
            seulementFournisseurService = seulementFS;
            this.typeLivraison = typeLivraison;

            if (afficherDisponibilite)
                dgvFournisseurs.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.SystemColors.ButtonFace;

            // With the distributor module active, a plain delivery starts with the carrier filter
            // ticked.
            if (Entites.Singleton.GetInstance.GetModuleDistributeurActif && this.typeLivraison == Entites.Livraisons.TypeLivraison.livraison)
                chkAfficherSeulementTransporteurs.Checked = true;

            if (cocherLivreurTransporteur)
            {
                chkAffSeulementLivreur.Checked = true;
                chkAfficherSeulementTransporteurs.Checked = true;
            }

            ColSelectionner.Visible = multiselect;

            if (dateDemandee.Date != new DateTime(1, 1, 1).Date)
                dateNavigator1.DateTime = dateDemandee;

            ChargerTraduction();
            Chargement();

            // This must follow Chargement, because the combo box only gets its data source there;
            // a value of 0 or less leaves the first active branch selected.
            if (idSuccursale > 0)
                cmbSuccursale.SelectedValue = idSuccursale;

            if (!afficherDisponibilite)
            {
                lblDate.Visible = false;
                dateNavigator1.Visible = false;
                lblIndisponible.Visible = false;
                lblOccupe.Visible = false;
                btnDatePrecedente.Visible = false;
                btnDateSuivante.Visible = false;
                ColOccupe.Visible = false;
            }
            else if (afficherDisponibilite && dateDemandee.Date == new DateTime(1, 1, 1).Date)
            {
                if (Langue.IsAnglais())
                    lblDate.Text = "Select your date";
                else
                    lblDate.Text = "Sélectionner votre date";

                lblDate_Click(null, null);
            }

            // Delivery callers get a title asking for both a date and a person. The branch label
            // then says whether the stock leaves from or is picked up at the branch, depending on
            // the delivery type.
            if (this.appelePar == AppelerPar.livraison)
            {
                if (selectionLivreur)
                {
                    if (Langue.IsAnglais())
                        Text = "Select your desired date and delivery man";
                    else
                        Text = "Sélectionner votre date et votre livreur désirés";
                }
                else
                {
                    if (Langue.IsAnglais())
                        Text = "Select your desired date and service provider";
                    else
                        Text = "Sélectionner votre date et votre fournisseur de service désirés";
                }

                string text = string.Empty;
                // Delivery types not listed here leave the branch label empty.
                switch (this.typeLivraison)
                {
                    case Entites.Livraisons.TypeLivraison.livraisonAvantInstallation:
                    case Entites.Livraisons.TypeLivraison.livraison:
                        if (Langue.IsAnglais())
                            text = "From what location will the stock leave";
                        else
                            text = "De quel emplacement le stock partira-t-il";
                        break;
                    case Entites.Livraisons.TypeLivraison.installation:
                    case Entites.Livraisons.TypeLivraison.cueilletteUlterieur:
                        if (Langue.IsAnglais())
                            text = "Where will the stock be picked up";
                        else
                            text = "À quel emplacement le stock sera-t-il ramassé";
                        break;
                }
                lblSuccursale.Text = text;

                // For installations the deliverer and carrier filters are hidden. Their checked
                // state is still passed to the database query.
                if (this.typeLivraison == Entites.Livraisons.TypeLivraison.installation)
                {
                    chkAfficherSeulementTransporteurs.Visible = false;
                    chkAffSeulementLivreur.Visible = false;
                }
            }
        }

        /// <summary>
        /// Sets the window title and the captions. A French title is set first for the broader
        /// search, the English branch then overrides every caption, and the broader English title
        /// is applied last so that it wins over the generic one.
        /// </summary>
        private void ChargerTraduction()
        {
            if (!seulementFournisseurService)
                Text = "Recherche fournisseur de service / employé";

            if (Langue.IsAnglais())
            {
                Text = "Service Provider Search";

                qitmQuitter.Title = "Close";
                qitmViderEcran.Title = "Empty screen";
                qitmSelectionner.Title = "Select";
                qitmHoraire.Title = "Schedule";
                chkAffSeulementLivreur.Text = "Show only delivery men";
                chkAfficherSeulementTransporteurs.Text = "Show only carrier";
                lblIndisponible.Text = "Unavailable";
                lblOccupe.Text = "Busy";
                ColFournisseur.HeaderText = "Service Provider / Employee";
                ColTypeInstallation.HeaderText = "Type of service / employee";
                ColCommentaire.HeaderText = "Comment";
                ColOccupe.HeaderText = "Busy on";

                if (!seulementFournisseurService)
                    Text = "Service provider / employe search";
            }
        }

        /// <summary>
        /// Wires the filter events, writes the initial date caption and binds the branch list. It
        /// must run after InitializeComponent and before any code that sets
        /// cmbSuccursale.SelectedValue.
        /// </summary>
        private void Chargement()
        {
            EvenementControle evCtrl = new EvenementControle(this);
            evCtrl.ActiverEntree(txtCode, txtCommentaire, txtFournisseur, txtTypeInstallation);

            // Every filter box and both checkboxes share one handler, so any change restarts the
            // same debounce timer.
            txtCode.TextChanged += TextChangedEvent;
            txtCommentaire.TextChanged += TextChangedEvent;
            txtFournisseur.TextChanged += TextChangedEvent;
            txtTypeInstallation.TextChanged += TextChangedEvent;

            chkAffSeulementLivreur.CheckedChanged += TextChangedEvent;
            chkAfficherSeulementTransporteurs.CheckedChanged += TextChangedEvent;

            if (Langue.IsAnglais())
                lblDate.Text = string.Format("Availability of {0}, {1}", dateNavigator1.DateTime.ToLongDateString(),
                               Methodes.JourDeLaSemaine(dateNavigator1.DateTime.DayOfWeek));
            else
                lblDate.Text = string.Format("Disponibilité du {0}, {1}", dateNavigator1.DateTime.ToLongDateString(),
                               Methodes.JourDeLaSemaine(dateNavigator1.DateTime.DayOfWeek));

            // Only branches whose statut is true are offered. Each item's numero becomes
            // SelectedValue and its nom is displayed.
            List<Entites.Succursale> lst = Entites.Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut);
            cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DisplayMember = "nom";
            cmbSuccursale.DataSource = lst;

            // The branch picker only applies to delivery callers. For other callers it is hidden,
            // and IdSuccursaleSelectionner still receives whatever value the combo box holds.
            if (appelePar != AppelerPar.livraison)
            {
                lblSuccursale.Visible = false;
                cmbSuccursale.Visible = false;
            }
        }

        /// <summary>
        /// Rebuilds the virtual grid. With loadFromDB, it queries with the current date and trimmed
        /// filters and sorts by installation type in the interface language. Without it, it only
        /// redraws the list as it is now, which is what sorting needs.
        /// </summary>
        private void RemplirTbl(bool loadFromDB)
        {
            Cursor = Cursors.AppStarting;

            dgvFournisseurs.Rows.Clear();

            if (loadFromDB)
            {
                // The installation flag sent to the query is true only when the form was built
                // with the installation delivery type.
                fournisseurs = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseurServiceEmployeEtTransporteurPourAffichage(dateNavigator1.DateTime, txtCode.Text.Trim(), txtFournisseur.Text.Trim(), txtTypeInstallation.Text.Trim(), txtCommentaire.Text.Trim(), chkAffSeulementLivreur.Checked, chkAfficherSeulementTransporteurs.Checked, typeLivraison == Entites.Livraisons.TypeLivraison.installation, seulementFournisseurService);
                if (Langue.IsAnglais())
                    fournisseurs = fournisseurs.OrderBy(f => f.TypeInstallationAN).ToList();
                else
                    fournisseurs = fournisseurs.OrderBy(f => f.TypeInstallationFR).ToList();

                // Clears every sort arrow and then marks the type column as ascending, matching
                // the order just applied, so the next click on that header sorts descending.
                foreach (DataGridViewColumn col in dgvFournisseurs.Columns) col.HeaderCell.SortGlyphDirection = SortOrder.None;
                dgvFournisseurs.Columns["ColTypeInstallation"].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
            }

            // Rows.Add(int) rejects a count below one, so an empty result leaves the grid with no
            // rows. The cell values come later through CellValueNeeded.
            if (fournisseurs.Count > 0)
                dgvFournisseurs.Rows.Add(fournisseurs.Count);

            dgvFournisseurs.ClearSelection();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Runs on a thread-pool thread. The timer is disposed first, so the periodic timer acts as
        /// a single shot.
        /// </summary>
        private void TimerElapsed(Object obj)
        {
            DisposeTimer();
            CheckSyntaxAndReport();
        }

        private void DisposeTimer()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        /// <summary>
        /// Marshals the reload onto the UI thread with Invoke. If the form is closed or its handle
        /// is gone between the tick and the call, the resulting exception is swallowed and no
        /// reload happens.
        /// </summary>
        private void CheckSyntaxAndReport()
        {
            if (IsHandleCreated)
            {
                try
                {
                    Invoke((Action)(() =>
                    {
                        RemplirTbl(true);
                    }));
                }
                catch (ObjectDisposedException) { }
                catch (InvalidOperationException) { }
            }
        }


        /// <summary>
        /// Debounce: each change cancels the pending timer and starts a new one. Typing "ABC"
        /// quickly therefore triggers one reload 500 ms after the C, not three.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            Control control = sender as Control;
            // Changes to a control that does not hold focus, such as text set from code, do not
            // schedule a reload.
            if (!control.ContainsFocus)
                return;

            DisposeTimer();

            timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Clears the four filter boxes. A cleared box that holds focus still goes through the
        /// debounce handler, so in that case the list reloads as well.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            txtCode.ResetText();
            txtCommentaire.ResetText();
            txtFournisseur.ResetText();
            txtTypeInstallation.ResetText();
        }

        /// <summary>
        /// Supplies each cell from fournisseurs by row index. The bounds check guards against
        /// requests that arrive while the list and the row count disagree.
        /// </summary>
        private void dgvFournisseurs_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < fournisseurs.Count)
            {
                Comptabilite.Fournisseur fss = fournisseurs[e.RowIndex];
                switch (dgvFournisseurs.Columns[e.ColumnIndex].Name)
                {
                    case "ColCode": e.Value = fss.Numero; break;
                    case "ColFournisseur": e.Value = fss.NomAffichage; break;
                    // The service type in the interface language is shown when it is not blank;
                    // otherwise the employee type is used when present. With neither, the cell
                    // stays empty.
                    case "ColTypeInstallation":
                        string typeInsatallation = Langue.IsAnglais() ? fss.TypeInstallationAN : fss.TypeInstallationFR;
                        if (!string.IsNullOrWhiteSpace(typeInsatallation)) e.Value = typeInsatallation;
                        else if (fss.TypeEmploye2.HasValue) e.Value = Entites.Usager.TypeEmployeToString((Entites.Usager.TypeEmploye)fss.TypeEmploye2.Value, Langue.IsAnglais());
                        break;
                    case "ColCommentaire": e.Value = fss.Commentaire; break;
                    case "ColOccupe": e.Value = Comptabilite.Fournisseur.GetypeOccupeToString(fss.TypeOccupe); break;
                    case "ColSelectionner": e.Value = fss.Selectionner; break;
                }
            }
        }

        /// <summary>
        /// Refresh paints the form before the blocking load. The resize handler is then called by
        /// hand so the filter boxes line up with the fill columns' actual widths.
        /// </summary>
        private void frmRechercheFournService2_Shown(object sender, EventArgs e)
        {
            Refresh();
            RemplirTbl(true);
            dgvFournisseurs_SizeChanged(null, null);
        }

        /// <summary>
        /// Sorts the list in memory. A column not already marked ascending sorts ascending; one
        /// marked ascending sorts descending. Three clicks on Code therefore give ascending,
        /// descending, then ascending again.
        /// </summary>
        private void dgvFournisseurs_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && dgvFournisseurs.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                bool sens = false;
                if (dgvFournisseurs.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    sens = true;
                    dgvFournisseurs.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvFournisseurs.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                foreach (DataGridViewColumn col in dgvFournisseurs.Columns)
                {
                    if (col.Index == e.ColumnIndex) continue;
                    col.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                }

                // Only these four columns reorder the list. For other sortable columns the arrow
                // changes but the row order stays the same.
                switch (dgvFournisseurs.Columns[e.ColumnIndex].Name)
                {
                    case "ColCode":
                        if (sens)
                            fournisseurs = fournisseurs.OrderBy(r => r.Numero).ToList();
                        else
                            fournisseurs = fournisseurs.OrderByDescending(r => r.Numero).ToList();
                        break;
                    case "ColFournisseur":
                        if (sens)
                            fournisseurs = fournisseurs.OrderBy(r => r.NomAffichage).ToList();
                        else
                            fournisseurs = fournisseurs.OrderByDescending(r => r.NomAffichage).ToList();
                        break;
                    case "ColTypeInstallation":
                        if (sens)
                            fournisseurs = fournisseurs.OrderBy(r => Langue.IsAnglais() ? r.TypeInstallationAN : r.TypeInstallationFR).ToList();
                        else
                            fournisseurs = fournisseurs.OrderByDescending(r => Langue.IsAnglais() ? r.TypeInstallationAN : r.TypeInstallationFR).ToList();
                        break;
                    case "ColCommentaire":
                        if (sens)
                            fournisseurs = fournisseurs.OrderBy(r => r.Commentaire).ToList();
                        else
                            fournisseurs = fournisseurs.OrderByDescending(r => r.Commentaire).ToList();
                        break;
                }
                RemplirTbl(false);
            }
        }

        /// <summary>
        /// Only the checkbox column is written back. The flag is stored on the supplier object
        /// itself, so a check follows its row through later sorting.
        /// </summary>
        private void dgvFournisseurs_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < fournisseurs.Count)
            {
                Comptabilite.Fournisseur fss = fournisseurs[e.RowIndex];
                switch (dgvFournisseurs.Columns[e.ColumnIndex].Name)
                {
                    case "ColSelectionner": fss.Selectionner = Convert.ToBoolean(e.Value); break;
                }
            }
        }

        /// <summary>
        /// Keeps each filter box above its column: its width is the column width minus 2, and it
        /// sits 2 pixels right of the previous box. With ColCode at 160 and txtCode at X=12,
        /// txtCode becomes 158 wide and txtFournisseur starts at X=172.
        /// </summary>
        private void dgvFournisseurs_SizeChanged(object sender, EventArgs e)
        {
            txtCode.Width = dgvFournisseurs.Columns["ColCode"].Width - 2;
            txtFournisseur.Width = dgvFournisseurs.Columns["ColFournisseur"].Width - 2;
            txtFournisseur.Location = new System.Drawing.Point(txtCode.Location.X + txtCode.Width + 2, 128);
            txtTypeInstallation.Width = dgvFournisseurs.Columns["ColTypeInstallation"].Width - 2;
            txtTypeInstallation.Location = new System.Drawing.Point(txtFournisseur.Location.X + txtFournisseur.Width + 2, 128);
            txtCommentaire.Width = dgvFournisseurs.Columns["ColCommentaire"].Width - 2;
            txtCommentaire.Location = new System.Drawing.Point(txtTypeInstallation.Location.X + txtTypeInstallation.Width + 2, 128);
        }

        /// <summary>
        /// In availability mode, busy rows are coloured orange and otherwise unavailable rows red,
        /// matching the two legend labels. Busy wins when both flags are set.
        /// </summary>
        private void dgvFournisseurs_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < fournisseurs.Count && afficherDisponibilite)
            {
                Comptabilite.Fournisseur fss = fournisseurs[e.RowIndex];
                if (fss.Occupe)
                    e.CellStyle.BackColor = System.Drawing.Color.Orange;
                else if (fss.NonDisponible)
                    e.CellStyle.BackColor = System.Drawing.Color.IndianRed;
            }
        }

        /// <summary>
        /// Opens the calendar 300 pixels left of and 30 below the date label. With the label at
        /// (385, 35), the calendar appears at (85, 65).
        /// </summary>
        private void lblDate_Click(object sender, EventArgs e)
        {
            dateNavigator1.Location = new System.Drawing.Point(lblDate.Location.X - 300, lblDate.Location.Y + 30);
            dateNavigator1.Visible = true;
        }

        /// <summary>
        /// Moves one day forward and runs the commit handler directly so the caption, the calendar
        /// visibility and the list all follow.
        /// </summary>
        private void btnDateSuivante_Click(object sender, EventArgs e)
        {
            dateNavigator1.DateTime = dateNavigator1.DateTime.AddDays(1);
            dateNavigator1_DateTimeCommit(null, null);
        }

        private void btnDatePrecedente_Click(object sender, EventArgs e)
        {
            dateNavigator1.DateTime = dateNavigator1.DateTime.AddDays(-1);
            dateNavigator1_DateTimeCommit(null, null);
        }

        /// <summary>
        /// Succeeds when at least one row is checked or highlighted. Checked rows take priority
        /// over the highlighted row, and only the first highlighted row is used, since MultiSelect
        /// is off.
        /// </summary>
        private void qitmSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Commits a checkbox still in edit mode so that its value reaches CellValuePushed
            // before the checked rows are counted.
            if (dgvFournisseurs.IsCurrentCellDirty)
                dgvFournisseurs.EndEdit();

            if (dgvFournisseurs.SelectedRows.Count <= 0 && fournisseurs.Count(f => f.Selectionner) <= 0)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "You must select at least one supplier / employee";
                else
                    message = "Vous devez sélectionner au moins un fournisseur / employé";

                MessageBox.Show(message, "Attention");
            }
            else if (string.IsNullOrWhiteSpace(lblDate.Text) && appelePar == AppelerPar.livraison)
            {
                lblDate_Click(null, null);
            }
            else
            {
                // Fermer la forme
                IdSuccursaleSelectionner = Convert.ToInt32(cmbSuccursale.SelectedValue);
                DateSelectionne = dateNavigator1.DateTime;
                LstFournSelectionne = new List<Comptabilite.Fournisseur>();

                if (fournisseurs.Count(f => f.Selectionner) > 0)
                    LstFournSelectionne = fournisseurs.FindAll(f => f.Selectionner);
                else if (dgvFournisseurs.SelectedRows.Count > 0)
                    LstFournSelectionne.Add(fournisseurs[dgvFournisseurs.SelectedRows[0].Index]);

                Close();
            }
        }

        /// <summary>
        /// Double-click and Enter use the same checks and results as the Select toolbar item.
        /// </summary>
        private void dgvFournisseurs_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvFournisseurs_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Converts the delivery type into a schedule type: pickup-like types become pickup, the
        /// two delivery types become delivery, and installation or any unlisted type keeps the
        /// installation default. The schedule then opens at the calendar's current date.
        /// </summary>
        private void qitmHoraire_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Entites.InstallationAssignation.Type type = Entites.InstallationAssignation.Type.installation;
            switch (typeLivraison)
            {
                case Entites.Livraisons.TypeLivraison.cueilletteUlterieur: type = Entites.InstallationAssignation.Type.cueillette; break;
                case Entites.Livraisons.TypeLivraison.rammasseChezFournisseur: type = Entites.InstallationAssignation.Type.cueillette; break;
                case Entites.Livraisons.TypeLivraison.remisParEntrepot: type = Entites.InstallationAssignation.Type.cueillette; break;
                case Entites.Livraisons.TypeLivraison.remisParVous: type = Entites.InstallationAssignation.Type.cueillette; break;
                case Entites.Livraisons.TypeLivraison.factureDirecte: type = Entites.InstallationAssignation.Type.cueillette; break;
                case Entites.Livraisons.TypeLivraison.livraisonAvantInstallation: type = Entites.InstallationAssignation.Type.livraison; break;
                case Entites.Livraisons.TypeLivraison.livraison: type = Entites.InstallationAssignation.Type.livraison; break;
            }
            Methodes.OuvrirHoraireWeb(Convert.ToInt16(type), dateNavigator1.DateTime, 0, frmHoraire.ModeOuverture.vide, frmLstOccurences.TypeAffiche.aucun, false, 0, string.Empty, 0, string.Empty, MdiParent, true, true);
        }

        /// <summary>
        /// The calendar closes when the mouse leaves it only if the grid has rows. With an empty
        /// grid it stays open so that a date can still be chosen.
        /// </summary>
        private void dateNavigator1_MouseLeave(object sender, EventArgs e)
        {
            if (dgvFournisseurs.RowCount > 0)
                dateNavigator1.Visible = false;
        }

        /// <summary>
        /// Applies a new date: updates the caption in the interface language, hides the calendar
        /// and reloads the list for that day.
        /// </summary>
        private void dateNavigator1_DateTimeCommit(object sender, EventArgs e)
        {
            if (Langue.IsAnglais())
                lblDate.Text = string.Format("Availability of {0}, {1}", dateNavigator1.DateTime.ToLongDateString(),
                               Methodes.JourDeLaSemaine(dateNavigator1.DateTime.DayOfWeek));
            else
                lblDate.Text = string.Format("Disponibilité du {0}, {1}", dateNavigator1.DateTime.ToLongDateString(),
                               Methodes.JourDeLaSemaine(dateNavigator1.DateTime.DayOfWeek));
            dateNavigator1.Visible = false;
            RemplirTbl(true);
        }
    }
}
