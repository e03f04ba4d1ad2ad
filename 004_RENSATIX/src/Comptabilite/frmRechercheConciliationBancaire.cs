/*
 * Shows a searchable, sortable list of bank reconciliations and lets the user pick one. Each edit
 * in a filter field restarts a 500 ms timer, so a burst of typing triggers a single database
 * query. The timer fires on a thread-pool thread, so the query is marshalled back to the UI
 * thread. The grid runs in virtual mode: RemplirTbl only sets the row count, and CellValueNeeded
 * reads each cell from lstConciliations by row index. Sorting reorders that list in memory without
 * querying again. Choosing a row stores it in ConciliationSelectionnee and closes the form.
 */
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
    public partial class frmRechercheConciliationBancaire : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Fields

        /// <summary>
        /// Holds at most one pending search. It is null when no search is scheduled and is replaced
        /// on every filter edit.
        /// </summary>
        System.Threading.Timer timer = null;
        /// <summary>
        /// Used as both the due time and the period of the timer. TimerElapsed disposes the timer
        /// before searching, so the period never produces a second run.
        /// </summary>
        private static int VALIDATION_DELAY = 500; //Delai entre le début du timer et son déclenchement (en millisecondes)
        /// <summary>
        /// Row i of the grid shows element i of this list. Sorting replaces it with a reordered
        /// copy, and each database search replaces it with fresh results.
        /// </summary>
        List<ConciliationBancaire> lstConciliations;
        /// <summary>
        /// Assigned only by qitmSelectionner_MenuItemActivated just before closing. It stays null
        /// if the form is closed any other way.
        /// </summary>
        public ConciliationBancaire ConciliationSelectionnee;
        #endregion

        #region Constructors
        public frmRechercheConciliationBancaire()
        {
            InitializeComponent();
            // Must run after InitializeComponent because it overwrites the French texts set by the
            // designer.
            ChargerTraduction();
            Chargement();
        }

        private void ChargerTraduction()
        {
            // Only the English case changes anything. Otherwise the designer's French texts stay,
            // and the "Date" header is the same in both languages.
            if (Langue.IsAnglais())
            {
                this.Text = "Bank reconciliations search";
                qitmQuitter.Title = "Close";
                qitmViderEcran.Title = "Empty screen";
                qitmSelectionner.Title = "Select";
                ColNumero.HeaderText = "Number";
                ColCompte.HeaderText = "Account";
                ColDevise.HeaderText = "Currency";
                label1.Text = "(YYYYMMDD)";
            }
        }

        private void Chargement()
        {
            EvenementControle ec = new EvenementControle(this);
            ec.ActiverEntree(txtCompte, txtDate, txtNumero, cmbDevise);

            //get de la liste des devises
            List<Devise> LstDevise = Singleton.GetInstance.GetDatabase.GetDevise.GetLstDeviseActive();
            //On l'insert en premier >> null
            LstDevise.Insert(0, new Devise(0, string.Empty, string.Empty, string.Empty, string.Empty, null, null, true));

            // The blank placeholder inserted at index 0 has id 0, so
            // Convert.ToInt32(SelectedValue) passes 0 as the currency filter when it is selected.
            cmbDevise.ValueMember = "IdDevise";
            cmbDevise.DisplayMember = "ComboBoxDisplayMember";
            cmbDevise.DataSource = LstDevise;

            // These handlers are attached after DataSource is set, so binding the combo box does
            // not schedule a search.
            txtNumero.TextChanged += TextChangedEvent;
            txtDate.TextChanged += TextChangedEvent;
            txtCompte.TextChanged += TextChangedEvent;
            cmbDevise.SelectedIndexChanged += TextChangedEvent;
        }

        #endregion 

        #region methode
        /// <summary>
        /// When loadFromDB is false, the current (possibly just sorted) list is redisplayed without
        /// querying.
        /// </summary>
        void RemplirTbl(bool loadFromDB)
        {
            dgvConciliation.Rows.Clear();
            if (loadFromDB)
                lstConciliations = Singleton.GetInstance.GetDatabase.GetConciliationBancaire.GetLstConciliationBancairePourRecherche(txtNumero.Text.Trim(), txtDate.Text.Trim(), txtCompte.Text.Trim(), Convert.ToInt32(cmbDevise.SelectedValue));
            // DataGridViewRowCollection.Add(int) rejects a count below 1, so an empty result
            // leaves the grid with no rows. In virtual mode the added rows are blank, and their
            // values come from CellValueNeeded.
            if (lstConciliations.Count > 0)
                dgvConciliation.Rows.Add(lstConciliations.Count);

            // Leaves no row preselected, so the selection handler does nothing until the user
            // picks a row.
            dgvConciliation.ClearSelection();
        }

        /// <summary>
        /// Evènement elapsed du timer (On supprimer le timer et on lance la recherche)
        /// </summary>
        /// <param name="obj"></param>
        void TimerElapsed(object obj)
        {
            DisposeTimer();

            //On lance la recherche selon les critères saisis
            CheckSyntaxAndReport();
        }

        /// <summary>
        /// Dispose le timer
        /// </summary>
        void DisposeTimer()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        /// <summary>
        /// Recharge la liste des conciliations à partir de la base de données
        /// </summary>
        void CheckSyntaxAndReport()
        {
            // The callback can run after the form has closed. Calling Invoke without a live handle
            // would throw, so the search is skipped.
            if (IsDisposed || !IsHandleCreated)
                return;
            //Pour faire appel à un control créé dans le thread principal de l'IHM à partir d'un thread différent, on utilise la méthode Invoke (cross-thread access)
            Invoke(new Action(() =>
            {
                RemplirTbl(true);
            }));
        }


        #endregion

        #region Evenement

        /// <summary>
        /// Debounces filter edits. For example, if "1" and then "2" are typed 200 ms apart, the
        /// first timer is disposed, and a single search runs 500 ms after the "2".
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            //Si le focus ce trouve sur le control
            if (((Control)sender).ContainsFocus)
            {
                DisposeTimer();
                //à l'évènement on re lance un timer pour faire une première vérification
                timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
            }
        }

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Cancels any pending search so that no query starts after the form has closed.
            DisposeTimer();
            base.OnFormClosed(e);
        }

        private void frmRechercheConciliationBancaire_Shown(object sender, EventArgs e)
        {
            // Paints the form before the first, possibly slow, load. The call that follows then
            // aligns the filter boxes with the column widths laid out by then.
            this.Refresh();
            RemplirTbl(true);
            frmRechercheConciliationBancaire_SizeChanged(null, null);
        }

        private void dgvConciliation_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Guards against row indexes that fall outside the current list.
            if (e.RowIndex > -1 && e.RowIndex < lstConciliations.Count)
            {
                ConciliationBancaire _conciliation = lstConciliations[e.RowIndex];
                switch (dgvConciliation.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero":
                        e.Value = _conciliation.Numero;
                        break;
                    case "ColDate":
                        // ToShortDateString formats the date with the current culture.
                        e.Value = _conciliation.Date.ToShortDateString();
                        break;
                    case "ColCompte":
                        // The same "number name" text is used as the sort key for this column, so
                        // the sorted order matches what is displayed.
                        e.Value = string.Format("{0} {1}", _conciliation.NumeroCompte, _conciliation.Compte);
                        break;
                    case "ColDevise":
                        e.Value = _conciliation.Devise;
                        break;
                }
            }
        }

        private void dgvConciliation_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The first click on a column sorts it ascending, and the next click sorts it
            // descending. Clicking another column always starts ascending, because its glyph was
            // reset to None.
            if (e.Button == MouseButtons.Left)//Sort only with left click
            {
                // bool for ascending or descending
                bool sortasc = false;

                //Set the ascending or descending order 
                if (dgvConciliation.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    sortasc = true;
                    dgvConciliation.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                    dgvConciliation.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;

                //Remove the effect of sorting from other column headers
                foreach (DataGridViewColumn column in dgvConciliation.Columns)
                {
                    if (column.Index == e.ColumnIndex)//Ignore the clicked column
                        continue;

                    column.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (dgvConciliation.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero":
                        if (sortasc)
                            lstConciliations = lstConciliations.OrderBy(r => r.Numero).ToList();
                        else
                            lstConciliations = lstConciliations.OrderByDescending(r => r.Numero).ToList();
                        break;
                    case "ColDate":
                        if (sortasc)
                            lstConciliations = lstConciliations.OrderBy(r => r.Date).ToList();
                        else
                            lstConciliations = lstConciliations.OrderByDescending(r => r.Date).ToList();
                        break;
                    case "ColCompte":
                        if (sortasc)
                            lstConciliations = lstConciliations.OrderBy(r => string.Format("{0} {1}", r.NumeroCompte, r.Compte)).ToList();
                        else
                            lstConciliations = lstConciliations.OrderByDescending(r => string.Format("{0} {1}", r.NumeroCompte, r.Compte)).ToList();
                        break;
                    case "ColDevise":
                        if (sortasc)
                            lstConciliations = lstConciliations.OrderBy(r => r.Devise).ToList();
                        else
                            lstConciliations = lstConciliations.OrderByDescending(r => r.Devise).ToList();
                        break;
                }

                // Rebuilds the rows from the reordered list without a new query.
                RemplirTbl(false);
            }
        }

        private void qitmSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // MultiSelect is false, so the count is either 0 or 1. The row index equals the list
            // index because the virtual grid shows the list in order.
            if (dgvConciliation.SelectedRows.Count == 1)
            {
                //On récupère la conciliation selectionée
                ConciliationSelectionnee = lstConciliations[dgvConciliation.SelectedRows[0].Index];
                this.Close();
            }
        }

        private void dgvConciliation_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Double-clicking a column header gives RowIndex -1. It is ignored so that header
            // clicks stay reserved for sorting.
            if (e.RowIndex > -1)
            {
                // The handler does not use its arguments, so passing nulls is harmless.
                qitmSelectionner_MenuItemActivated(null, null);
            }
        }

        private void dgvConciliation_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        private void frmRechercheConciliationBancaire_SizeChanged(object sender, EventArgs e)
        {
            // Each filter box is 2 px narrower than its column and starts 2 px after the previous
            // box, so the boxes line up above the columns. txtNumero keeps its designer position,
            // and y stays fixed at 71.
            txtNumero.Width = dgvConciliation.Columns["ColNumero"].Width - 2;

            txtDate.Width = dgvConciliation.Columns["ColDate"].Width - 2;
            txtDate.Location = new System.Drawing.Point(txtNumero.Location.X + txtNumero.Width + 2, 71);

            txtCompte.Width = dgvConciliation.Columns["ColCompte"].Width - 2;
            txtCompte.Location = new System.Drawing.Point(txtDate.Location.X + txtDate.Width + 2, 71);

            cmbDevise.Width = dgvConciliation.Columns["ColDevise"].Width - 2;
            cmbDevise.Location = new System.Drawing.Point(txtCompte.Location.X + txtCompte.Width + 2, 71);
        }

        private void qitmViderEcran_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            txtNumero.ResetText();
            txtDate.ResetText();
            txtCompte.ResetText();
            // Index 0 is the blank placeholder, so this clears the currency filter.
            cmbDevise.SelectedIndex = 0;
        }
        #endregion
    }
}
