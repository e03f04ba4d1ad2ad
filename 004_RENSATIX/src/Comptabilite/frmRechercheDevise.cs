/*
 * A currency lookup window. Three filter boxes (code, symbol, description) drive a debounced
 * database query, and the results sit in lstDevises, which a virtual-mode grid reads cell by cell
 * on demand. Typing in a focused box restarts a System.Threading.Timer. When it fires on a pool
 * thread, it disposes itself and marshals RemplirTbl(true) back to the UI thread through Invoke.
 * Clicking a column header reorders lstDevises in memory and redraws without a new query. Choosing
 * a row by toolbar, double-click or Enter stores that Devise in DeviseSelectionne and closes the
 * form; the field stays null if the form closes any other way.
 */
using RENSATIX.Entites;

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Linq;

namespace RENSATIX.Comptabilite
{
    public partial class frmRechercheDevise : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        public frmRechercheDevise()
        {
            // Must run first so the controls exist before ChargerTraduction and Chargement touch
            // them.
            InitializeComponent();
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// The grid's only data source: grid row i shows lstDevises[i]. Sorting therefore reorders
        /// this list, not the grid rows. It is null until the first RemplirTbl(true) in the Shown
        /// handler.
        /// </summary>
        List<Devise> lstDevises;
        public Devise DeviseSelectionne;

        #region Fenêtre

        /// <summary>
        /// Only the English case is handled; otherwise the designer's French texts stay. The Symbol
        /// and Description headers are the same in both languages.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Currency search";

                qitmQuitter.Title = "Close";
                qitmViderEcran.Title = "Empty screen";
                qitmSelectionner.Title = "Select";
                ColDevise.HeaderText = "Currency";
            }
        }

        /// <summary>
        /// Milliseconds, used as both the due time and the period of the timer. TimerElapsed
        /// disposes the timer on its first tick.
        /// </summary>
        private static int VALIDATION_DELAY = 500;

        private void Chargement()
        {
            EvenementControle LeControle = new EvenementControle(this);

            LeControle.ActiverEntree(txtDevise, txtSymbol, txtDescription);

            txtDevise.TextChanged += new System.EventHandler(TextChangedEvent);
            txtSymbol.TextChanged += new System.EventHandler(TextChangedEvent);
            txtDescription.TextChanged += new System.EventHandler(TextChangedEvent);
        }

        /// <summary>
        /// In virtual mode, adding Count empty rows is enough, because CellValueNeeded supplies the
        /// values. The rows are cleared first so the row count matches the list. Rows.Add(int)
        /// rejects zero, hence the Count check. With loadFromDB false, the current list is reused
        /// as it stands, as after a sort.
        /// </summary>
        private void RemplirTbl(bool loadFromDB)
        {
            dgvDevise.Rows.Clear();

            if (loadFromDB)
                lstDevises = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetDevise.GetLstDevisePourRecherche(txtDevise.Text.Trim(), txtSymbol.Text.Trim(), txtDescription.Text.Trim());

            if (lstDevises.Count > 0)
                dgvDevise.Rows.Add(lstDevises.Count);

            // No row starts selected, so Select does nothing until the user picks a row.
            dgvDevise.ClearSelection();
        }

        #endregion

        #region Events

        #region FRM

        private void frmRechercheDevise_Shown(object sender, System.EventArgs e)
        {
            // Paints the form before the initial query blocks the UI thread; that query runs with
            // all three filters empty.
            Refresh();
            RemplirTbl(true);
        }

        private void frmRechercheDevise_SizeChanged(object sender, System.EventArgs e)
        {
            // Keeps the description box aligned with the Fill-mode description column when the
            // window resizes.
            txtDescription.Width = dgvDevise.Columns["ColDescription"].Width - 2;
        }

        #endregion

        #region Timer pour ne pas mettre en surcharge la BD

        /// <summary>
        /// At most one pending timer exists; each keystroke replaces it.
        /// </summary>
        System.Threading.Timer timer = null;

        private void TimerElapsed(object obj)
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
        /// The state checks skip Invoke on a closed form. ObjectDisposedException covers the form
        /// closing between the check and Invoke. InvalidOperationException is rethrown only if the
        /// form is still alive.
        /// </summary>
        private void CheckSyntaxAndReport()
        {
            if (IsDisposed || !IsHandleCreated)
                return;

            try
            {
                Invoke(new Action(() =>
                {
                    RemplirTbl(true);
                }));
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
                if (!IsDisposed && IsHandleCreated)
                    throw;
            }
        }

        #endregion

        #region Texbox

        private void TextChangedEvent(object sender, EventArgs e)
        {
            Control c = sender as Control;

            // A change to a box that doesn't hold focus, such as ResetText from
            // qitmViderEcran_MenuItemActivated, starts no query.
            if (!c.ContainsFocus)
                return;

            // Disposing the previous timer restarts the wait. For example, keystrokes at 0, 300
            // and 600 ms give a single query at about 1100 ms.
            DisposeTimer();
            timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        #endregion

        #region TSM

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        #endregion

        #region DGV

        private void dgvDevise_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                bool sortedAsc = false;
                // The first click on any column not already ascending sorts it ascending; a second
                // click switches it to descending.
                if (dgvDevise.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    sortedAsc = true;
                    dgvDevise.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvDevise.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Only the clicked column keeps a sort glyph.
                foreach (DataGridViewColumn c in dgvDevise.Columns)
                {
                    if (c.Index == e.ColumnIndex)
                    {

                    }
                    else
                        c.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (dgvDevise.Columns[e.ColumnIndex].Name)
                {
                    case "ColDevise":
                        if (sortedAsc)
                            lstDevises = lstDevises.OrderBy(r => r.IsoCode).ToList();
                        else
                            lstDevises = lstDevises.OrderByDescending(r => r.IsoCode).ToList();
                        break;
                    case "ColSymbol":
                        if (sortedAsc)
                            lstDevises = lstDevises.OrderBy(r => r.Symbol).ToList();
                        else
                            lstDevises = lstDevises.OrderByDescending(r => r.Symbol).ToList();
                        break;
                    case "ColDescription":
                        // The description key follows the language, so the order matches the text
                        // shown in the grid.
                        if (sortedAsc)
                            lstDevises = lstDevises.OrderBy(r => Langue.IsAnglais() ? r.DescriptionAn : r.DescriptionFr).ToList();
                        else
                            lstDevises = lstDevises.OrderByDescending(r => Langue.IsAnglais() ? r.DescriptionAn : r.DescriptionFr).ToList();
                        break;
                }

                // Redraws from the reordered list without querying the database.
                RemplirTbl(false);
            }
        }

        private void qitmViderEcran_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            txtDevise.ResetText();
            txtSymbol.ResetText();
            txtDescription.ResetText();
        }

        private void qitmSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (dgvDevise.SelectedRows.Count == 1)
            {
                // Grid rows are created in list order, so the selected row's index is also its
                // index in lstDevises.
                DeviseSelectionne = lstDevises[dgvDevise.SelectedRows[0].Index];
                Close();
            }
        }

        private void dgvDevise_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // RowIndex -1 is the header row, so double-clicking a header selects nothing.
            if (e.RowIndex > -1)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvDevise_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The bounds check keeps the grid from asking for a row the list doesn't have.
            if (e.RowIndex > -1 && e.RowIndex < lstDevises.Count)
            {
                Devise r = lstDevises[e.RowIndex];

                switch (dgvDevise.Columns[e.ColumnIndex].Name)
                {
                    case "ColDevise":
                        e.Value = r.IsoCode;
                        break;
                    case "ColSymbol":
                        e.Value = r.Symbol;
                        break;
                    case "ColDescription":
                        e.Value = Langue.IsAnglais() ? r.DescriptionAn : r.DescriptionFr;
                        break;
                }
            }
        }

        private void dgvDevise_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on the grid acts like the Select button; the handler ignores its null
            // arguments.
            if (e.KeyCode == Keys.Return)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        #endregion

        #endregion
    }
}
