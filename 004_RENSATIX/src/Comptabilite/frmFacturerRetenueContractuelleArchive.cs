/*
 * Lists contractual-holdback archive records in a virtual-mode grid, filtered by six text boxes
 * placed above its columns. Typing in a focused filter box restarts a timer, and when it fires the
 * reload is marshalled to the UI thread, which queries the database with all six filter values.
 * The grid stores no values: CellValueNeeded reads each cell from the shared archives list. Header
 * clicks reorder that list in memory and redraw it without a new query. Double-clicking a row
 * opens the linked transaction modally.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX.Comptabilite
{
    using VirtualMode = RENSATIX.Entites.Transaction.RetenueContractuelle.Archive.VirtualMode;
    public partial class frmFacturerRetenueContractuelleArchive : QRibbonForm
    {
        #region Variables et Constantes
        /// <summary>
        /// Milliseconds of quiet after the last keystroke before the query runs; it is also the
        /// timer period, but the first tick disposes the timer.
        /// </summary>
        private static int VALIDATION_DELAY = 500;
        /// <summary>
        /// Pending reload timer, null when none is scheduled; each keystroke replaces it, so only
        /// the last keystroke of a burst leads to a query.
        /// </summary>
        private System.Threading.Timer timer = null;
        /// <summary>
        /// Rows in display order: grid row i shows archives[i]. It stays null until the first load
        /// from the Shown handler.
        /// </summary>
        private List<VirtualMode> archives;
        #endregion

        #region Initialisations
        public frmFacturerRetenueContractuelleArchive()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it overwrites the French texts the designer
            // sets.
            ChargerTraduction();
            Chargement();
        }

        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Contractual Holdback - Archive";

                qitmQuitter.Title = "Close";
                qitmViderEcran.Title = "Empty screen";

                ColFacture.HeaderText = "Invoice";
                ColClient.HeaderText = "Customer";
                ColProjet.HeaderText = "Project";
                ColReference.HeaderText = "Reference";
                label1.Text = "(YYYYMMDD)";
            }
        }

        private void Chargement()
        {
            EvenementControle eControle = new EvenementControle(this);

            eControle.ActiverEntree(
                txtArchive,
                txtDate,
                txtFacture,
                txtClient,
                txtProjet,
                txtReference);

            // TextChangedEvent ignores boxes without focus, so a programmatic change to an
            // unfocused box schedules no reload.
            txtArchive.TextChanged += TextChangedEvent;
            txtDate.TextChanged += TextChangedEvent;
            txtFacture.TextChanged += TextChangedEvent;
            txtClient.TextChanged += TextChangedEvent;
            txtProjet.TextChanged += TextChangedEvent;
            txtReference.TextChanged += TextChangedEvent;
        }
        #endregion

        #region Remplir tableau
        /// <summary>
        /// With loadFromDb true it requeries with the current filters; with false it redraws the
        /// existing archives list after a header sort. Rows are cleared and then re-added only as a
        /// count, because CellValueNeeded supplies every value.
        /// </summary>
        private void RemplirTbl(bool loadFromDb)
        {
            Cursor = Cursors.AppStarting;

            dgvArchives.Rows.Clear();

            if (loadFromDb)
            {
                // Stays 0 when the box is blank or not a valid Int32: "12a" gives a
                // FormatException and "99999999999" an OverflowException, and both are swallowed.
                int archive = 0;

                if (!string.IsNullOrWhiteSpace(txtArchive.Text))
                {
                    try
                    {
                        archive = Convert.ToInt32(txtArchive.Text.Trim());
                    }
                    catch (FormatException) { }
                    catch (OverflowException) { }
                }

                archives = Singleton.GetInstance.GetDatabase.GetFacturation.GetArchivesRetenueContractuelle(
                    archive,
                    txtDate.Text.Trim(),
                    txtFacture.Text.Trim(),
                    txtClient.Text.Trim(),
                    txtProjet.Text.Trim(),
                    txtReference.Text.Trim());
            }

            // With zero records the grid stays empty from the Clear above.
            if (archives.Count > 0)
            {
                dgvArchives.Rows.Add(archives.Count);
                // Keeps the grid from showing a selected first row after the rows are added.
                dgvArchives.ClearSelection();
            }

            Cursor = Cursors.Default;
        }
        #endregion

        #region TimerLimiteur_Event

        #region TimerElasped
        /// <summary>
        /// Timer callbacks run on a thread-pool thread, not the UI thread.
        /// </summary>
        private void TimerElapsed(object obj)
        {
            // Disposed first so the repeating period does not schedule a second reload.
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
        #endregion

        #region Verification + Remplir tableau
        private void CheckSyntaxAndReport()
        {
            // Marshals the reload onto the UI thread, because the grid and text boxes may only be
            // touched from the thread that created them.
            // The form may have been closed while the timer was pending (a closed dialog keeps no
            // handle, a disposed form neither); the reload is then dropped.
            try
            {
                // Invoke blocks this pool thread until the reload has finished on the UI thread.
                Invoke(new Action(() => RemplirTbl(true)));
            }
            catch (InvalidOperationException)
            {
                // Only the closed-form case is swallowed; an InvalidOperationException raised
                // while the handle still exists is rethrown.
                if (IsHandleCreated)
                    throw;
            }
        }
        #endregion

        #region Réinitialisation limiteur
        private void TextChangedEvent(object sender, EventArgs e)
        {
            Control ctl = sender as Control;

            // Only edits made in the box that has focus, meaning user typing, start the countdown.
            if (!ctl.ContainsFocus)
                return;

            // Restarts the countdown. For example, keystrokes at 0, 300 and 600 ms give one query
            // at about 1100 ms.
            DisposeTimer();
            timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }
        #endregion

        #endregion

        #region Widgets

        #region Fermer_Click
        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }
        #endregion

        #region FrmFacturerRetenueContractuelleArchive_Shown
        private void frmFacturerRetenueContractuelleArchive_Shown(object sender, EventArgs e)
        {
            // Paints the form before the blocking database query, so the user sees it during the
            // load.
            Refresh();

            RemplirTbl(true);

            // Aligns the filter boxes with the column widths once the grid is filled. The handler
            // ignores its arguments, so passing null is fine.
            frmFacturerRetenueContractuelleArchive_SizeChanged(null, null);
        }
        #endregion

        #region DgvArchives_CellValueNeeded
        private void dgvArchives_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;

            // To avoid an exception when user uses the keyboard
            // to resize columns at the right corner of the DataGridView...
            if (e.RowIndex <= -1 || e.RowIndex >= archives.Count)
                return;

            VirtualMode archive = archives[e.RowIndex];

            // The column is chosen by Name, so a column renamed in the designer would get blank
            // cells here.
            switch (dgv.Columns[e.ColumnIndex].Name)
            {
                case "ColArchive": e.Value = archive.IdArchive; break;
                // Shown in the current culture's short date format, while the filter hint asks for
                // YYYYMMDD.
                case "ColDate": e.Value = archive.Date.ToShortDateString(); break;
                case "ColFacture": e.Value = archive.Facture; break;
                case "ColClient": e.Value = archive.Client; break;
                case "ColProjet": e.Value = archive.Projet; break;
                case "ColReference": e.Value = archive.Reference; break;
            }
        }
        #endregion

        #region DgvArchives_ColumnHeaderMouseClick
        private void dgvArchives_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;

            // Only left clicks on sortable columns sort the list; any other click leaves it
            // unchanged.
            if (e.Button == MouseButtons.Left && dgv.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                // A column not already ascending becomes ascending. The first click sorts
                // ascending, the second descending and the third ascending again.
                bool asc = false;

                if (dgv.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    asc = true;
                    dgv.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgv.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Used to remove the glyph on other columns header.
                foreach (DataGridViewColumn column in dgv.Columns)
                {
                    if (column.Index == e.ColumnIndex)
                        continue;

                    column.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (dgv.Columns[e.ColumnIndex].Name)
                {
                    // OrderBy is stable, so rows with equal keys keep their previous relative
                    // order.
                    case "ColArchive":
                        //To avoid reloading from database, we use a sorted List.
                        if (asc) archives = archives.OrderBy(r => r.IdArchive).ToList();
                        else archives = archives.OrderByDescending(r => r.IdArchive).ToList();
                        break;
                    case "ColDate":
                        if (asc) archives = archives.OrderBy(r => r.Date).ToList();
                        else archives = archives.OrderByDescending(r => r.Date).ToList();
                        break;
                    case "ColFacture":
                        if (asc) archives = archives.OrderBy(r => r.Facture).ToList();
                        else archives = archives.OrderByDescending(r => r.Facture).ToList();
                        break;
                    case "ColClient":
                        if (asc) archives = archives.OrderBy(r => r.Client).ToList();
                        else archives = archives.OrderByDescending(r => r.Client).ToList();
                        break;
                    case "ColProjet":
                        if (asc) archives = archives.OrderBy(r => r.Projet).ToList();
                        else archives = archives.OrderByDescending(r => r.Projet).ToList();
                        break;
                    case "ColReference":
                        if (asc) archives = archives.OrderBy(r => r.Reference).ToList();
                        else archives = archives.OrderByDescending(r => r.Reference).ToList();
                        break;
                }

                // Redraws from the reordered list without querying the database again.
                RemplirTbl(false);
            }
        }
        #endregion

        #region FrmFacturerRetenueContractuelleArchive_SizeChanged
        /// <summary>
        /// Each filter box takes its column's width minus 2 and starts 2 pixels right of the
        /// previous box, at a fixed y of 73. For example, txtArchive at x 14 and width 58 puts
        /// txtDate at x 74, with width 73 for a 75-wide ColDate.
        /// </summary>
        private void frmFacturerRetenueContractuelleArchive_SizeChanged(object sender, EventArgs e)
        {
            txtDate.Width = dgvArchives.Columns["ColDate"].Width - 2;
            txtDate.Location = new Point(txtArchive.Location.X + txtArchive.Width + 2, 73);

            txtFacture.Width = dgvArchives.Columns["ColFacture"].Width - 2;
            txtFacture.Location = new Point(txtDate.Location.X + txtDate.Width + 2, 73);

            txtClient.Width = dgvArchives.Columns["ColClient"].Width - 2;
            txtClient.Location = new Point(txtFacture.Location.X + txtFacture.Width + 2, 73);

            txtProjet.Width = dgvArchives.Columns["ColProjet"].Width - 2;
            txtProjet.Location = new Point(txtClient.Location.X + txtClient.Width + 2, 73);

            txtReference.Width = dgvArchives.Columns["ColReference"].Width - 2;
            txtReference.Location = new Point(txtProjet.Location.X + txtProjet.Width + 2, 73);

            // The date-format hint keeps its height and follows txtDate horizontally.
            label1.Location = new Point(txtDate.Location.X, label1.Location.Y);
        }
        #endregion

        #region Vider écran_Click
        /// <summary>
        /// Clears the filters only; the grid reloads only if one of these boxes has focus, through
        /// TextChangedEvent.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            txtArchive.ResetText();
            txtDate.ResetText();
            txtFacture.ResetText();
            txtClient.ResetText();
            txtProjet.ResetText();
            txtReference.ResetText();
        }
        #endregion

        #region DgvArchives_CellMouseDoubleClick
        private void dgvArchives_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Row index -1 is the header row, which has no record behind it.
            if (e.RowIndex <= -1)
                return;

            VirtualMode archive = archives[e.RowIndex];

            // ShowDialog blocks until the transaction form closes; the list is not reloaded
            // afterwards.
            frmTransaction2 frmTransaction = new frmTransaction2(archive.IdTransaction);
            frmTransaction.ShowDialog();
        }
        #endregion

        #endregion
    }
}
