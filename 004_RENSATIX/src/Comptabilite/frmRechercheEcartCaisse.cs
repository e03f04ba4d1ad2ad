/*
 * Loads cash discrepancy records once the form is shown and lists them in a virtual-mode grid. The
 * grid only holds a row count, and each cell's value is pulled from lstEcarts on demand by the
 * CellValueNeeded handler. Clicking a column header reorders that list and rebuilds the rows. The
 * toolbar button, a double-click and Enter all go through one selection handler, which stores the
 * chosen record in a public field and closes the form. Callers read EcartCaisseSelectionnee after
 * the form closes; it is left unset if the form closes without a choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using RENSATIX.CustomCtrl;

namespace RENSATIX.Comptabilite
{
    public partial class frmRechercheEcartCaisse : QRibbonForm
    {
        /// <summary>
        /// Backing list for the virtual grid: grid row i shows lstEcarts[i], so the list order is
        /// the display order. It is null until the first load in the Shown handler.
        /// </summary>
        List<Client.EcartCaisse> lstEcarts;
        /// <summary>
        /// Assigned only when exactly one row is selected at confirmation time.
        /// </summary>
        public Client.EcartCaisse EcartCaisseSelectionnee;

        /// <summary>
        /// Initialisation du form
        /// </summary>
        public frmRechercheEcartCaisse()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the English texts overwrite the designer's French
            // ones. ColDate keeps its designer header "Date" in both languages.
            ChargerTraduction();
        }

        /// <summary>
        /// Charger la traduction du formulaire
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Cash discrepancy - Search";

                qitmQuitter.Title = "Close";
                qitmSelectionner.Title = "Select";

                ColNumero.HeaderText = "Number";
                ColPeriode.HeaderText = "Period";
                ColRecevable.HeaderText = "Receivable";
            }
        }

        /// <summary>
        /// Remplir le tableau
        /// </summary>
        private void RemplirTbl(bool loadFromDB)
        {
            // With loadFromDB false, the current list is reused, as the header-sort handler has
            // just reordered it.
            dgvEcarts.Rows.Clear();

            if (loadFromDB)
                lstEcarts = Singleton.GetInstance.GetDatabase.GetEcartCaisse.GetLstEcartsCaissePourRecherche();

            // Rows.Add(count) creates that many empty rows whose values come later through
            // CellValueNeeded. An empty list skips this and leaves the grid with no rows.
            if (lstEcarts.Count > 0)
                dgvEcarts.Rows.Add(lstEcarts.Count);

            // Clears the default first-row selection, so nothing counts as chosen until the user
            // picks a row.
            dgvEcarts.ClearSelection();

        }

        /// <summary>
        /// Fermer l'écran
        /// </summary>
        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Affichage du formulaire effectué
        /// </summary>
        private void frmRechercheEcartCaisse_Shown(object sender, EventArgs e)
        {
            // Paints the form before the database call, so the window appears while the list
            // loads.
            this.Refresh();
            RemplirTbl(true);
        }

        /// <summary>
        /// Remplir les cellules du dtg
        /// </summary>
        private void dgvEcarts_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Ignores requests for header cells and for rows outside the list.
            if (e.RowIndex > -1 && e.RowIndex < lstEcarts.Count)
            {
                Client.EcartCaisse ecart = lstEcarts[e.RowIndex];

                switch (dgvEcarts.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero":
                        e.Value = ecart.Numero;
                        break;
                    case "ColDate":
                        // Shown in the current culture's short date format, while sorting uses the
                        // DateTime value itself.
                        e.Value = ecart.Date.ToShortDateString();
                        break;
                    case "ColPeriode":
                        e.Value = ecart.Periode;
                        break;
                    case "ColRecevable":
                        e.Value = ecart.Recevable;
                        break;
                }
            }
        }

        /// <summary>
        /// Cliquer sur les colonnes pour les trier
        /// </summary>
        private void dgvEcarts_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // order becomes true whenever the column is not already ascending. The first click
                // on a column sorts it ascending, and later clicks alternate between descending
                // and ascending.
                bool order = false;
                //order true = ascendant, false = descend
                if (dgvEcarts.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    order = true;
                    dgvEcarts.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvEcarts.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Resets every other column's glyph so only the clicked column shows an arrow and
                // its next click starts ascending.
                foreach (DataGridViewColumn column in dgvEcarts.Columns)
                {
                    if (column.Index == e.ColumnIndex)
                        continue;

                    column.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (dgvEcarts.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero":
                        if (order)
                            lstEcarts = lstEcarts.OrderBy(r => r.Numero).ToList();
                        else
                            lstEcarts = lstEcarts.OrderByDescending(r => r.Numero).ToList();
                        break;
                    case "ColDate":
                        if (order)
                            lstEcarts = lstEcarts.OrderBy(r => r.Date).ToList();
                        else
                            lstEcarts = lstEcarts.OrderByDescending(r => r.Date).ToList();
                        break;
                    case "ColPeriode":
                        if (order)
                            lstEcarts = lstEcarts.OrderBy(r => r.Periode).ToList();
                        else
                            lstEcarts = lstEcarts.OrderByDescending(r => r.Periode).ToList();
                        break;
                    case "ColRecevable":
                        if (order)
                            lstEcarts = lstEcarts.OrderBy(r => r.Recevable).ToList();
                        else
                            lstEcarts = lstEcarts.OrderByDescending(r => r.Recevable).ToList();
                        break;
                }

                // Rebuilds the rows from the reordered list without reloading it. This also clears
                // any selection made before sorting.
                RemplirTbl(false);
            }
        }

        #region Sélection / Double clic / ENTER
        /// <summary>
        /// Sélection de l'écart de caisse
        /// </summary>
        private void qitmSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // MultiSelect is off, so this mainly rejects the case where no row is selected.
            if (dgvEcarts.SelectedRows.Count != 1)
                return;

            // The row index maps straight to the list position because the rows are rebuilt after
            // each sort.
            this.EcartCaisseSelectionnee = lstEcarts[dgvEcarts.SelectedRows[0].Index];

            this.Close();
        }

        /// <summary>
        /// Sélection de l'écart de caisse doubleclic
        /// </summary>
        private void dgvEcarts_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex <= -1)
                return;

            // Passes nulls because the selection handler does not read its arguments.
            qitmSelectionner_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Sélection de l'écart de caisse ENTER
        /// </summary>
        private void dgvEcarts_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter confirms the grid's selected row; the key press is not marked handled here.
            if (e.KeyCode == Keys.Return)
                qitmSelectionner_MenuItemActivated(null, null);
        }
        #endregion
    }
}
