/*
 * Searches archived ledger transfers, either client or supplier ones depending on the constructor
 * argument, and returns the row the user picks in ArchiveSelectionne. Editing a filter box or the
 * branch list starts a short timer; when it fires, the call is marshalled back to the UI thread
 * and the grid is refilled from the database. The grid runs in virtual mode, so it stores no data
 * and reads every cell from lstArchives through CellValueNeeded. Header clicks reorder that list
 * in memory and redraw it without a new query. Clicking the entry column opens the linked
 * accounting entry.
 */
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
    public partial class frmRechercheArchiveTransfertClient : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Milliseconds of quiet after the last edit before the search runs. It is passed as both
        /// due time and period, but TimerElapsed disposes the timer on its first tick, so each
        /// burst of edits gives one search.
        /// </summary>
        static int VALIDATION_DELAY = 500; // ms
        /// <summary>
        /// The one pending search timer, or null when none is waiting; each new edit replaces it.
        /// </summary>
        private System.Threading.Timer timer = null;

        /// <summary>
        /// Chooses which database query RemplirTbl runs and which headers and branch controls are
        /// shown.
        /// </summary>
        public enum Archive
        {
            client,
            fournisseur
        }
        /// <summary>
        /// Backing list for the virtual grid: grid row i shows lstArchives[i]. It is replaced by
        /// each database load and reordered by header sorts.
        /// </summary>
        List<EcritureComptable.Archive> lstArchives;
        Archive archiveEnCours;
        /// <summary>
        /// Assigned only when the user confirms a row, so the caller finds it null if the form was
        /// closed any other way.
        /// </summary>
        public EcritureComptable.Archive ArchiveSelectionne;
        /// <summary>
        /// archiveEnCours must be stored before ChargerTraduction and Chargement, because both
        /// branch on it.
        /// </summary>
        public frmRechercheArchiveTransfertClient(Archive archiveEnCours)
        {
            InitializeComponent();

            this.archiveEnCours = archiveEnCours;

            ChargerTraduction();
            Chargement();
        }
        /// <summary>
        /// In French only the supplier case changes the receivable header to "Payable"; the client
        /// case keeps the designer text.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Archive - General ledger transfer";

                qitmQuitter.Title = "Close";
                qitmViderEcran.Title = "Empty screen";
                qitmSelectionner.Title = "Select";

                ColNumero.HeaderText = "Number";
                ColSuccursale.HeaderText = "Branch";
                ColEcriture.HeaderText = "Accounting entry";
                ColPeriode.HeaderText = "Period";
                label1.Text = "YYYYMMDD";

                if (archiveEnCours == Archive.client)
                    ColRecevable.HeaderText = "Receivable";
                else if (archiveEnCours == Archive.fournisseur)
                    ColRecevable.HeaderText = "Payable";
            }
            else if (archiveEnCours == Archive.fournisseur)
                ColRecevable.HeaderText = "Payable";
        }
        /// <summary>
        /// The change handlers are attached after DataSource is set, so the SelectedIndexChanged
        /// raised by binding the branch list does not start a search.
        /// </summary>
        private void Chargement()
        {
            new EvenementControle(this).ActiverEntree(txtNumero, txtDate, txtDescription, txtRecevable, txtPeriode, cmbSuccursale);

            //Succursale
            List<Succursale> _lstSuccursales = Singleton.GetInstance.GetDatabase.GetSuccursale.GetLstSuccursales(false);

            // The count is taken before the "all branches" entry is added, so 1 means a single
            // real branch.
            if (_lstSuccursales.Count == 1 || archiveEnCours == Archive.fournisseur)
            {
                ColSuccursale.Visible = false;
                cmbSuccursale.Visible = false;
            }

            // This entry has number 0, so Convert.ToInt32(SelectedValue) passes 0 as the branch
            // filter when it is chosen.
            _lstSuccursales.Insert(0, new Succursale(0, (Langue.IsAnglais() ? "All branches" : "Toutes les succursales")));

            cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DisplayMember = "nom";
            cmbSuccursale.DataSource = _lstSuccursales;

            //Event
            txtNumero.TextChanged += TextChangedEvent;
            txtDate.TextChanged += TextChangedEvent;
            txtDescription.TextChanged += TextChangedEvent;
            txtRecevable.TextChanged += TextChangedEvent;
            txtPeriode.TextChanged += TextChangedEvent;
            cmbSuccursale.SelectedIndexChanged += TextChangedEvent;

        }
        /// <summary>
        /// With loadFromDB true, runs the query using the trimmed filter texts; with false, it only
        /// redraws the current list, as after a sort. Rows.Add(count) creates empty rows whose
        /// contents come from CellValueNeeded.
        /// </summary>
        private void RemplirTbl(bool loadFromDB)
        {
            Cursor = Cursors.AppStarting;
            dgvArchive.Rows.Clear();
            if (loadFromDB)
            {
                // Only the client query receives the branch filter; the supplier query ignores the
                // combo, which is hidden in that mode.
                if (archiveEnCours == Archive.client)
                    lstArchives = Singleton.GetInstance.GetDatabase.GetTransfertClient.GetLstArchivePourRecherche(txtNumero.Text.Trim(), txtDate.Text.Trim(), txtDescription.Text.Trim(), txtRecevable.Text.Trim(), txtPeriode.Text.Trim(), Convert.ToInt32(cmbSuccursale.SelectedValue));
                else if (archiveEnCours == Archive.fournisseur)
                    lstArchives = Singleton.GetInstance.GetDatabase.GetTransfertFournisseur.GetLstArchivePourRecherche(txtNumero.Text.Trim(), txtDate.Text.Trim(), txtDescription.Text.Trim(), txtRecevable.Text.Trim(), txtPeriode.Text.Trim());
            }
            // With no results the grid stays empty. ClearSelection leaves no row preselected, so
            // choosing a row needs an explicit click.
            if (lstArchives.Count > 0)
            {
                dgvArchive.Rows.Add(lstArchives.Count);
                dgvArchive.ClearSelection();
            }
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Runs on a thread-pool thread. Disposing the timer first stops the 500 ms period from
        /// firing the search again.
        /// </summary>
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
        /// Invoke needs a live window handle, so the call is skipped once the form is closed. The
        /// refill runs on the UI thread because the controls may only be touched there.
        /// </summary>
        private void CheckSyntaxAndReport()
        {
            if (IsDisposed || !IsHandleCreated) return;
            Invoke(new Action(() =>
            {
                RemplirTbl(true);
            }));
        }

        /// <summary>
        /// Changes made while the control lacks focus, such as those made by code, start no search.
        /// Each edit disposes the waiting timer and starts a new one, so typing "1234" quickly
        /// gives one query 500 ms after the last key.
        /// </summary>
        private void TextChangedEvent(Object sender, EventArgs e)
        {
            Control ctrl = sender as Control;
            if (!ctrl.ContainsFocus) return;

            DisposeTimer();
            timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The bounds check ignores requests for rows beyond the list. A null branch is shown as
        /// "all branches", and the date uses the current culture's short date format.
        /// </summary>
        private void dgvArchive_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstArchives.Count)
            {
                EcritureComptable.Archive archive = lstArchives[e.RowIndex];

                switch (dgvArchive.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero":
                        e.Value = archive.Numero;
                        break;
                    case "ColDate":
                        e.Value = archive.Date.ToShortDateString();
                        break;
                    case "ColDescription":
                        e.Value = archive.Description;
                        break;
                    case "ColRecevable":
                        e.Value = archive.Recevable;
                        break;
                    case "ColPeriode":
                        e.Value = archive.Periode;
                        break;
                    case "ColSuccursale":
                        if (archive.Succursale == null)
                            e.Value = (Langue.IsAnglais() ? "All branches" : "Toutes les succursales");
                        else
                            e.Value = archive.Succursale;
                        break;
                    case "ColEcriture":
                        e.Value = archive.NumeroEcritureComptable;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Refresh paints the form before the blocking first query. The resize handler is then
        /// called so the filter boxes line up with the filled column widths.
        /// </summary>
        private void frmRechercheArchiveTransfertClient_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            RemplirTbl(true);
            frmRechercheArchiveTransfertClient_SizeChanged(null, null);
        }

        /// <summary>
        /// Only a left click on a sortable column sorts. Any state other than Ascending becomes
        /// Ascending, so clicks alternate ascending, descending, ascending. The other columns lose
        /// their glyph, and the reordered list is redrawn without a query. A later database load
        /// brings back the query's order.
        /// </summary>
        private void dgvArchive_ColumnHeaderMouseClick(Object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && dgvArchive.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                bool ascending = false;
                if (dgvArchive.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    ascending = true;
                    dgvArchive.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvArchive.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                foreach (DataGridViewColumn col in dgvArchive.Columns)
                {
                    if (col.Index == e.ColumnIndex)
                    {

                    }
                    else
                        col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
                switch (dgvArchive.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero":
                        if (ascending)
                            lstArchives = lstArchives.OrderBy(r => r.Numero).ToList();
                        else
                            lstArchives = lstArchives.OrderByDescending(r => r.Numero).ToList();
                        break;
                    case "ColDate":
                        if (ascending)
                            lstArchives = lstArchives.OrderBy(r => r.Date).ToList();
                        else
                            lstArchives = lstArchives.OrderByDescending(r => r.Date).ToList();
                        break;
                    case "ColDescription":
                        if (ascending)
                            lstArchives = lstArchives.OrderBy(r => r.Description).ToList();
                        else
                            lstArchives = lstArchives.OrderByDescending(r => r.Description).ToList();
                        break;
                    case "ColRecevable":
                        if (ascending)
                            lstArchives = lstArchives.OrderBy(r => r.Recevable).ToList();
                        else
                            lstArchives = lstArchives.OrderByDescending(r => r.Recevable).ToList();
                        break;
                    case "ColPeriode":
                        if (ascending)
                            lstArchives = lstArchives.OrderBy(r => r.Periode).ToList();
                        else
                            lstArchives = lstArchives.OrderByDescending(r => r.Periode).ToList();
                        break;
                    case "ColSuccursale":
                        if (ascending)
                            lstArchives = lstArchives.OrderBy(r => r.Succursale).ToList();
                        else
                            lstArchives = lstArchives.OrderByDescending(r => r.Succursale).ToList();
                        break;
                    case "ColEcriture":
                        if (ascending)
                            lstArchives = lstArchives.OrderBy(r => r.NumeroEcritureComptable).ToList();
                        else
                            lstArchives = lstArchives.OrderByDescending(r => r.NumeroEcritureComptable).ToList();
                        break;
                }
                RemplirTbl(false);
            }
        }

        /// <summary>
        /// MultiSelect is off, so at most one row can be selected. The row index equals the list
        /// index because RemplirTbl creates rows in list order.
        /// </summary>
        private void qitmSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (dgvArchive.SelectedRows.Count != 1)
                return;

            ArchiveSelectionne = lstArchives[dgvArchive.SelectedRows[0].Index];
            this.Close();
        }

        /// <summary>
        /// Row index -1 is the header row, so double-clicking a header does not select anything.
        /// </summary>
        private void dgvArchive_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex <= -1)
                return;

            qitmSelectionner_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Enter on the grid confirms the current row just as the toolbar button does.
        /// </summary>
        private void dgvArchive_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Lays the filters out left to right at y = 71. Each filter is as wide as its column minus
        /// 2, with a 2-pixel gap. For example, a 60-pixel ColNumero gives txtNumero 58 pixels, and
        /// txtDate then starts at 12 + 58 + 2 = 72.
        /// </summary>
        private void frmRechercheArchiveTransfertClient_SizeChanged(object sender, EventArgs e)
        {
            this.txtNumero.Width = dgvArchive.Columns["ColNumero"].Width - 2;
            this.txtDate.Width = dgvArchive.Columns["ColDate"].Width - 2;
            this.txtDate.Location = new System.Drawing.Point(this.txtNumero.Location.X + this.txtNumero.Width + 2, 71);

            this.txtDescription.Width = dgvArchive.Columns["ColDescription"].Width - 2;
            this.txtDescription.Location = new Point(this.txtDate.Location.X + this.txtDate.Width + 2, 71);

            this.txtRecevable.Width = dgvArchive.Columns["ColRecevable"].Width - 2;
            this.txtRecevable.Location = new Point(this.txtDescription.Location.X + this.txtDescription.Width + 2, 71);

            this.txtPeriode.Width = dgvArchive.Columns["ColPeriode"].Width - 2;
            this.txtPeriode.Location = new Point(this.txtRecevable.Location.X + this.txtRecevable.Width + 2, 71);

            this.cmbSuccursale.Width = dgvArchive.Columns["ColSuccursale"].Width - 2;
            this.cmbSuccursale.Location = new Point(this.txtPeriode.Location.X + this.txtPeriode.Width + 2, 71);


        }

        /// <summary>
        /// Clears the five text boxes but leaves the branch combo as it is.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            txtDate.ResetText();
            txtDescription.ResetText();
            txtNumero.ResetText();
            txtPeriode.ResetText();
            txtRecevable.ResetText();
        }

        /// <summary>
        /// Only clicks on the entry column of a data row act. Entry numbers of 0 or below open
        /// nothing; otherwise the entry form opens modally.
        /// </summary>
        private void dgvArchive_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstArchives.Count)
            {
                if (dgvArchive.Columns[e.ColumnIndex].Name == "ColEcriture")
                {
                    EcritureComptable.Archive archive = lstArchives[e.RowIndex];

                    if (archive.NumeroEcritureComptable > 0)
                    {
                        frmEcritureComptable frm = new frmEcritureComptable(archive.NumeroEcritureComptable.ToString());
                        frm.ShowDialog();
                    }
                }
            }
        }
    }
}
