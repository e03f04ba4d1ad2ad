/*
 * Lets the user pick one currency from a list passed in by the caller, filtering it as they type
 * into three boxes and showing the matches in a virtual-mode grid. Each keystroke restarts a 500
 * ms timer. When the timer fires on a pool thread, the filter runs on the UI thread through Invoke
 * and rebuilds lstDevisesTbl from lstDevisesJson. The grid holds only a row count, and
 * CellValueNeeded reads every cell from lstDevisesTbl by row index, so that list and the row count
 * must change together. The chosen item is left in DeviseSelectionne before the form closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using static RENSATIX.Comptabilite.NouvelleCompagnie.frmInfoSociete;

namespace RENSATIX.Comptabilite.NouvelleCompagnie
{
    public partial class frmRechercheDeviseJson : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// lstDevisesJson is the full list from the caller; lstDevisesTbl is the filtered, sorted
        /// view that backs the grid rows.
        /// </summary>
        List<DeviseJson> lstDevisesJson;
        List<DeviseJson> lstDevisesTbl;

        /// <summary>
        /// Set only by a selection; it keeps its default if the form is closed without one.
        /// </summary>
        public DeviseJson DeviseSelectionne;

        //Constructor
        public frmRechercheDeviseJson(List<DeviseJson> lstDevisesJson)
        {
            InitializeComponent();
            this.lstDevisesJson = lstDevisesJson;
            Chargement();
        }

        private void Chargement()
        {
            EvenementControle ev = new EvenementControle(this);
            ev.ActiverEntree(txtDevise, txtSymbol, txtDescription);
            // All three boxes share one handler, so a change in any of them restarts the same
            // timer.
            txtDevise.TextChanged += TextChangedEvent;
            txtSymbol.TextChanged += TextChangedEvent;
            txtDescription.TextChanged += TextChangedEvent;
        }

        /// <summary>
        /// With loadFromDB true, copies the full list and applies each non-blank box in turn, so
        /// the filters combine as AND. With false, it reuses the current list, as after a sort. The
        /// boxes force upper case, so comparing against ToUpper values matches, e.g. "EU" keeps
        /// codes starting with EU.
        /// </summary>
        private void RemplirTbl(bool loadFromDB)
        {
            dgvDevise.Rows.Clear();

            if (loadFromDB)
            {
                // GetRange returns a new list, so filtering never changes lstDevisesJson.
                lstDevisesTbl = lstDevisesJson.GetRange(0, lstDevisesJson.Count);
                if (!string.IsNullOrWhiteSpace(txtDevise.Text))
                    lstDevisesTbl = lstDevisesTbl.Where(d => d.iso_code.ToUpper().StartsWith(txtDevise.Text.Trim())).ToList();
                if (!string.IsNullOrWhiteSpace(txtSymbol.Text))
                    lstDevisesTbl = lstDevisesTbl.Where(d => d.symbol.ToUpper().Contains(txtSymbol.Text.Trim())).ToList();
                if (!string.IsNullOrWhiteSpace(txtDescription.Text))
                {
                    string lang = System.Globalization.CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;
                    // Every word must appear, e.g. "DOLLAR US" keeps descriptions containing both
                    // words. A double space yields an empty word, which Contains matches
                    // everywhere.
                    string[] vmots = txtDescription.Text.Trim().Split(' ');
                    foreach (string mot in vmots)
                        lstDevisesTbl = lstDevisesTbl.Where(d => lang == "fr" ? d.description_fr.ToUpper().Contains(mot) : d.description_an.ToUpper().Contains(mot)).ToList();
                }
            }
            // Rows.Add(int) rejects a count below one, hence the guard for an empty result.
            if (lstDevisesTbl.Count > 0) dgvDevise.Rows.Add(lstDevisesTbl.Count);
            dgvDevise.ClearSelection();
        }

        #region TIMER

        /// <summary>
        /// The timer period equals the delay, but TimerElapsed disposes it on its first tick, so it
        /// fires once.
        /// </summary>
        static int VALIDATION_DELAY = 500; // Delay, in ms, between last keystroke and validation.
        System.Threading.Timer timer = null;

        /// <summary>
        /// Runs on a thread-pool thread, so it must not touch controls directly.
        /// </summary>
        void TimerElapsed(object obj) // this method is invoked from another thread...
        {
            DisposeTimer();
            CheckSyntaxAndReport();
        }

        void DisposeTimer()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        void CheckSyntaxAndReport()
        {
            // The form may have closed while the timer was pending.
            if (IsDisposed || !IsHandleCreated) return;
            // Invoke can still fail if the form closes in between; those exceptions are swallowed.
            try
            {
                Invoke((Action)(() =>
                {
                    if (IsDisposed) return;
                    RemplirTbl(true);            }));
            }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) when (IsDisposed || !IsHandleCreated) { }
        }


        private void TextChangedEvent(object sender, EventArgs e)
        {
            Control cntrl = sender as Control;
            // Text set while the box lacks focus does not start a search.
            if (!cntrl.ContainsFocus) return;
            // Dropping the pending timer makes the search run 500 ms after the last keystroke, not
            // after the first.
            DisposeTimer();
            timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        #endregion

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        private void dgvDevise_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Ignores indices outside the current list.
            if (e.RowIndex > -1 && e.RowIndex < lstDevisesTbl.Count)
            {
                // A French installed UI culture shows the French description; any other shows
                // description_an.
                string lang = System.Globalization.CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;

                DeviseJson r = lstDevisesTbl[e.RowIndex];
                switch (dgvDevise.Columns[e.ColumnIndex].Name)
                {
                    case "ColDevise":
                        e.Value = r.iso_code;
                        break;

                    case "ColSymbol":
                        e.Value = r.symbol;
                        break;

                    case "ColDescription":
                        e.Value = (lang == "fr" ? r.description_fr : r.description_an);
                        break;
                }
            }
        }

        private void frmRechercheDeviseJson_Shown(object sender, EventArgs e)
        {
            // Paints the form before the first, possibly slow, fill.
            Refresh();
            RemplirTbl(true);
        }

        private void dgvDevise_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // A column not already ascending sorts ascending, and an ascending one flips to
                // descending. The other headers lose their glyphs.
                bool bAscending = false;
                if (dgvDevise.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    bAscending = true;
                    dgvDevise.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                    dgvDevise.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                foreach (DataGridViewColumn c in dgvDevise.Columns)
                {
                    if (c.Index == e.ColumnIndex) continue;
                    c.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                string lang = System.Globalization.CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;

                switch (dgvDevise.Columns[e.ColumnIndex].Name)
                {
                    case "ColDevise":
                        if (bAscending)
                            lstDevisesTbl = lstDevisesTbl.OrderBy(r => r.iso_code).ToList();
                        else
                            lstDevisesTbl = lstDevisesTbl.OrderByDescending(r => r.iso_code).ToList();
                        break;

                    case "ColSymbol":
                        if (bAscending)
                            lstDevisesTbl = lstDevisesTbl.OrderBy(r => r.symbol).ToList();
                        else
                            lstDevisesTbl = lstDevisesTbl.OrderByDescending(r => r.symbol).ToList();
                        break;

                    case "ColDescription":
                        if (bAscending)
                            lstDevisesTbl = lstDevisesTbl.OrderBy(r => (lang == "fr" ? r.description_fr : r.description_an)).ToList();
                        else
                            lstDevisesTbl = lstDevisesTbl.OrderByDescending(r => (lang == "fr" ? r.description_fr : r.description_an)).ToList();
                        break;
                }

                // Keeps the reordered list and resets only the rows, so the grid pulls values in
                // the new order.
                RemplirTbl(false);
            }
        }

        private void qitmViderEcran_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            txtDevise.ResetText();
            txtSymbol.ResetText();
            txtDescription.ResetText();
        }

        private void dgvDevise_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the description box as wide as its column.
            txtDescription.Width = dgvDevise.Columns["ColDescription"].Width - 2;
        }

        private void qitmSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // MultiSelect is off, so this only rejects the case with no row selected.
            if (dgvDevise.SelectedRows.Count != 1)
                return;

            // In virtual mode the row index maps directly to the position in lstDevisesTbl.
            DeviseSelectionne = lstDevisesTbl[dgvDevise.SelectedRows[0].Index];
            Close();
        }

        private void dgvDevise_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double click on the header row gives index -1.
            if (e.RowIndex <= -1) return;
            qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvDevise_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter selects the current row, like a double click.
            if (e.KeyCode == Keys.Return)
                qitmSelectionner_MenuItemActivated(null, null);
        }
    }
}
