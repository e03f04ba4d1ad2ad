/*
 * Shows a list of company connections, narrows it to the names matching every word typed in the
 * search box, and on selection stores the chosen company's Db in CompagnieSelectionne before
 * closing. Each keystroke restarts a 500 ms thread-pool timer; when it fires, the filter runs on
 * the UI thread through Invoke. The grid is in virtual mode: RemplirTbl only sets the row count,
 * and CellValueNeeded reads row i from lstCompagniesTrier[i], so a selected row index maps
 * straight into that list. Header clicks reorder lstCompagniesTrier and redraw without
 * refiltering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using static RENSATIX.Entites.UserSql;

namespace RENSATIX
{
    public partial class frmRechercheCompagnie : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Stays empty unless Sélectionner succeeds, and Annuler empties it again.
        /// </summary>
        public string CompagnieSelectionne;
        private List<CompagnieConnexion> lstCompagnies;
        /// <summary>
        /// Rows shown by the grid, in display order; always replaced by a new list, never modified
        /// in place.
        /// </summary>
        private List<CompagnieConnexion> lstCompagniesTrier;

        /// <summary>
        /// Used as both the first delay and the period, but TimerElapsed disposes the timer on its
        /// first tick, so it fires once per pause.
        /// </summary>
        private static int VALIDATION_DELAY = 500;
        private System.Threading.Timer timer = null;

        public frmRechercheCompagnie(List<CompagnieConnexion> lstComp)
        {
            InitializeComponent();

            // Both lists start sorted by name; because later steps only assign new lists to
            // lstCompagniesTrier, lstCompagnies stays the full source for every refilter.
            lstCompagnies = lstComp.OrderBy(r => r.NomCompagnie).ToList();
            lstCompagniesTrier = lstComp.OrderBy(r => r.NomCompagnie).ToList();

            Chargement();
        }

        private void Chargement()
        {
            EvenementControle eventCont = new EvenementControle(this);

            eventCont.ActiverEntree(txtRechercheCompagnie);
            txtRechercheCompagnie.TextChanged += new EventHandler(TextChangedEvent);

            CompagnieSelectionne = String.Empty;
        }

        #region Evenements

        /// <summary>
        /// reloadFromSource true rebuilds the filter from the full list; false keeps
        /// lstCompagniesTrier as is, which lets a sort survive the redraw. Words are combined with
        /// AND: "ABC QC" keeps only names matching both "ABC" and "QC", case ignored.
        /// </summary>
        private void RemplirTbl(bool reloadFromSource)
        {
            dgvCompagnies.Rows.Clear();

            if (reloadFromSource)
            {
                lstCompagniesTrier = lstCompagnies;

                // pour chacun des mots dans les criteres de recherche 
                if (!String.IsNullOrWhiteSpace(txtRechercheCompagnie.Text))
                {
                    string[] recherches = txtRechercheCompagnie.Text.Split(' ');
                    foreach (string mot in recherches)
                    {
                        // Escaping makes characters such as "." or "(" match literally instead of
                        // as regex syntax.
                        string motEchappe = Regex.Escape(mot);

                        // On tri la liste en gardant les compagnies qui contiennent le mot recherché
                        lstCompagniesTrier = lstCompagniesTrier
                            .Where(h => Regex.IsMatch(h.NomCompagnie, Methodes.AccentInsensitivePattern(motEchappe), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant))
                            .ToList();
                    }
                }
            }

            if (lstCompagniesTrier.Count > 0)
            {
                // Rows.Add with a count throws when the count is below 1, hence the guard; an
                // empty result leaves the grid empty.
                dgvCompagnies.Rows.Add(lstCompagniesTrier.Count);
            }
            dgvCompagnies.ClearSelection();
        }

        /// <summary>
        /// Called on a thread-pool thread, not the UI thread.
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

        private void CheckSyntaxAndReport()
        {
            // Uses Invoke to allow accessing the form controls from another thread
            if (IsHandleCreated)
            {
                try
                {
                    // The handle check and Invoke are not atomic; the filter only swallows the
                    // exception raised when the form closes in between.
                    Invoke(new System.Action(() =>
                    {
                        RemplirTbl(true);
                    }));
                }
                catch (InvalidOperationException) when (IsDisposed || !IsHandleCreated) { }
            }
        }

        private void TextChangedEvent(object sender, EventArgs e)
        {
            var control = sender as Control;
            // Text changed while the box lacks focus, for example by code, starts no filter.
            if (!control.ContainsFocus) return;

            // Restarting the timer means only a 500 ms pause after the last keystroke triggers
            // filtering.
            DisposeTimer();  // Cancels previous validation requests if timer still running

            timer = new System.Threading.Timer(
                new TimerCallback(TimerElapsed),
                null,
                VALIDATION_DELAY,
                VALIDATION_DELAY);
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            CompagnieSelectionne = String.Empty;
            this.Close();
        }

        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Annule si plusieurs rows sont selectionnées
            if (!(dgvCompagnies.SelectedRows.Count == 1))
            {
                string msg = "Veuillez sélectionner une compagnie";
                MessageBox.Show(msg);
                return;
            }

            // Valid because virtual row i displays lstCompagniesTrier[i].
            CompagnieSelectionne = lstCompagniesTrier[dgvCompagnies.SelectedRows[0].Index].Db;
            this.Close();
        }

        private void dgvRecherche_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= lstCompagniesTrier.Count) return;

            CompagnieConnexion compagnie = lstCompagniesTrier[e.RowIndex];

            switch (dgvCompagnies.Columns[e.ColumnIndex].Name)
            {
                case nameof(ColCompagnie):
                    e.Value = compagnie.NomCompagnie;
                    break;
                default:
                    break;
            }
        }

        private void dgvCompagnies_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a left-button double-click on a listed row selects.
            if (e.Button != MouseButtons.Left || e.RowIndex <= -1 || e.RowIndex >= lstCompagniesTrier.Count) return;

            // Relies on the double-clicked row already being selected by the click in full-row
            // mode.
            qitmSelectionner_MenuItemActivated(null, null);
        }

        private void frmRechercheCompagnie_Shown(object sender, EventArgs e)
        {
            // The box is still empty here, so the full list is shown.
            RemplirTbl(true);
            txtRechercheCompagnie.Focus();
        }

        private void qitmViderChamps_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            txtRechercheCompagnie.ResetText();
        }

        #endregion Evenements

        #region Tri

        private void dgvCompagnies_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            // Inverse de sens du glyph
            bool desc = false;
            // desc is true when the new order is ascending: a column with no glyph or a descending
            // glyph sorts A to Z on click, an ascending one sorts Z to A.
            if (dgvCompagnies.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
            {
                desc = true;
                dgvCompagnies.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
            }
            else
            {
                dgvCompagnies.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
            }

            // Remowe all sort glyphs on all other columns
            foreach (DataGridViewColumn dgvc in dgvCompagnies.Columns)
            {
                if (dgvc.Index == e.ColumnIndex) { continue; }
                else dgvc.HeaderCell.SortGlyphDirection = SortOrder.None;
            }

            // Effectue le tri des données
            switch (dgvCompagnies.Columns[e.ColumnIndex].Name)
            {
                case nameof(ColCompagnie):
                    if (desc) lstCompagniesTrier = lstCompagniesTrier.OrderBy(r => r.NomCompagnie).ToList();
                    else lstCompagniesTrier = lstCompagniesTrier.OrderByDescending(r => r.NomCompagnie).ToList();
                    break;
                default:
                    break;
            }

            // Raffraichi le DataGridView
            RemplirTbl(false);
        }
        #endregion Tri
    }
}
