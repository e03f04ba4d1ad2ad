/*
 * Lists the sub-categories of one category in a virtual-mode grid, lets the user sort them by
 * description and returns the one picked. The grid stores no values: RemplirTbl only sets its row
 * count, and CellValueNeeded reads each cell from lstSousCategories by row index, so the list's
 * order is the display order. Loading waits until the form is shown, and sorting reorders the list
 * and refills without querying again. The choice is left in SousCategorieSelectionnee, which stays
 * null if the form closes without a selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using static RENSATIX.Entites.Categories;

namespace RENSATIX
{
    public partial class frmRechercheSousCategories : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        int idCategorie;

        /// <summary>
        /// Row i of the grid shows element i of this list, so reordering the list reorders the
        /// display.
        /// </summary>
        List<SousCategorie> lstSousCategories;
        public SousCategorie SousCategorieSelectionnee;

        #region Constructor
        public frmRechercheSousCategories(int idCategorie)
        {
            InitializeComponent();

            this.idCategorie = idCategorie;

            ChargerTraduction();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Only English replaces the designer texts; any other language keeps the French ones.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Sub-categories search";

                qitmQuitter.Title = "Close";
                qitmSelectionner.Title = "Select";

                ColSousCategories.HeaderText = "Sub-categories";
            }
        }

        private void RemplirTbl(bool loadFromDB)
        {
            this.Cursor = Cursors.AppStarting;
            
            // Clearing before adding keeps the row count equal to the list size, and an empty list
            // leaves the grid empty.
            dgvSousCategories.Rows.Clear();
            if (loadFromDB)
                lstSousCategories = Singleton.GetInstance.GetDatabase.GetCategorie.GetLstSousCategoriesParCategorie(idCategorie);

            if (lstSousCategories.Count > 0)
            {
                // In virtual mode these rows start empty and get their text from CellValueNeeded.
                // Clearing the selection means Select does nothing until the user picks a row.
                dgvSousCategories.Rows.Add(lstSousCategories.Count);
                dgvSousCategories.ClearSelection();
            }

            this.Cursor = Cursors.Default;
        }
        #endregion

        #region Events
        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        private void dgvSousCategories_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Ignores header cells (index -1) and any row beyond the list.
            if (e.RowIndex > -1 && e.RowIndex < lstSousCategories.Count)
            {
                SousCategorie sousCategorie = lstSousCategories[e.RowIndex];

                switch (dgvSousCategories.Columns[e.ColumnIndex].Name)
                {
                    case "ColSousCategories": e.Value = Langue.IsAnglais() ? sousCategorie.DescriptionAn : sousCategorie.DescriptionFr; break;
                }
            }
        }

        private void frmRechercheSousCategories_Shown(object sender, EventArgs e)
        {
            // Paints the form before the database load begins.
            this.Refresh();

            RemplirTbl(true);
        }

        private void dgvSousCategories_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (lstSousCategories == null)
                return;

            if (e.Button == MouseButtons.Left && dgvSousCategories.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                // Anything but ascending becomes ascending, so the first click sorts A to Z, the
                // second Z to A and the third A to Z again.
                bool asc = false;
                if (dgvSousCategories.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    asc = true;
                    dgvSousCategories.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                    dgvSousCategories.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;

                // Only the clicked column keeps a sort arrow.
                foreach (DataGridViewColumn col in dgvSousCategories.Columns)
                {
                    if (col.Index == e.ColumnIndex)
                        continue;

                    col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (dgvSousCategories.Columns[e.ColumnIndex].Name)
                {
                    case "ColSousCategories": if (asc) lstSousCategories = lstSousCategories.OrderBy(r => Langue.IsAnglais() ? r.DescriptionAn : r.DescriptionFr).ToList(); else lstSousCategories = lstSousCategories.OrderByDescending(r => Langue.IsAnglais() ? r.DescriptionAn : r.DescriptionFr).ToList(); break;
                }

                // Passing false redisplays the reordered list instead of reloading it.
                RemplirTbl(false);
            }
        }

        private void qitmSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (dgvSousCategories.SelectedRows.Count == 1)
            {
                // The selected row's index is also the list index, because the grid follows the
                // list's order.
                SousCategorieSelectionnee = lstSousCategories[dgvSousCategories.SelectedRows[0].Index];

                Close();
            }
        }

        private void dgvSousCategories_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double-click on the header row (index -1) selects nothing.
            if (e.RowIndex > -1)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvSousCategories_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter works like Select; the null arguments are never read by that handler.
            if (e.KeyCode == Keys.Enter)
                qitmSelectionner_MenuItemActivated(null, null);
        }
        #endregion
    }
}
