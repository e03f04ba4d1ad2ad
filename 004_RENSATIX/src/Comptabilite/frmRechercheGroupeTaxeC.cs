/*
 * Shows tax groups in a virtual-mode grid and returns the one the user picks. When the form is
 * shown, the groups are loaded from the database into lstGroupes. The grid then gets that many
 * empty rows, and CellValueNeeded fills each cell from the list item at the same index. A header
 * click re-sorts the list in memory and rebuilds the rows without reloading. The toolbar, a
 * double-click or Return stores the chosen group in GroupeSelectionne and closes the form; it
 * stays null if the form closes without a choice.
 */
using RENSATIX.CustomCtrl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Groupe = RENSATIX.Comptabilite.Taxe.Groupe;

namespace RENSATIX.Comptabilite
{
    public partial class frmRechercheGroupeTaxeC : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Only source of row data: grid row i always shows lstGroupes[i], so reordering this list
        /// reorders the display.
        /// </summary>
        private List<Groupe> lstGroupes;
        public Groupe GroupeSelectionne = null;

        public frmRechercheGroupeTaxeC()
        {
            InitializeComponent();
            ChargerTraduction();
        }


        #region Fonctions privées

        private void RemplirTblGroupeTaxe(bool loadFromDB)
        {
            // In virtual mode rows hold no values, so clearing and re-adding only resets the row
            // count to match the list.
            dgvGroupe.Rows.Clear();
            if (loadFromDB)
                lstGroupes = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetLstGroupeTaxe(false, null, null);

            // Guarded because Rows.Add(int) throws when the count is below 1, which an empty
            // result would trigger.
            if (lstGroupes.Count > 0)
                dgvGroupe.Rows.Add(lstGroupes.Count);

            // Leaves no row selected after a rebuild, so Select does nothing until the user picks
            // a row.
            dgvGroupe.ClearSelection();
        }

        private void ChargerTraduction()
        {
            // Only English overrides the French designer texts; the description header reads the
            // same in both languages.
            if (Langue.IsAnglais())
            {
                Text = "Tax groups search";
                qitmQuitter.Title = "Close";
                qitmSelectionner.Title = "Select";
                ColNumeroGroupe.HeaderText = "Number";
                ColAbreviationGroupe.HeaderText = "Abbreviation";
            }
        }

        #endregion Fonctions privées


        #region Evénements

        private void frmRechercheGroupeTaxeC_Shown(object sender, EventArgs e)
        {
            // Paints the form first so it is visible before the database load runs.
            Refresh();
            RemplirTblGroupeTaxe(true);
        }

        private void dgvGroupe_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Skips indexes outside the list, so a row with no matching group shows no value.
            if (e.RowIndex > -1 && e.RowIndex < lstGroupes.Count)
            {
                var lot = (lstGroupes[e.RowIndex]);
                switch (dgvGroupe.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumeroGroupe":
                        e.Value = lot.Numero;
                        break;

                    case "ColAbreviationGroupe":
                        e.Value = lot.Abreviation;
                        break;

                    case "ColDescriptionGroupe":
                        e.Value = lot.Description;
                        break;
                }
            }
        }

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        private void dgvGroupe_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // A column not currently ascending sorts ascending, and a second click on it sorts
                // descending; for example None gives Ascending, then Descending, then Ascending
                // again.
                bool ascending = false;
                if (dgvGroupe.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    ascending = true;
                    dgvGroupe.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvGroupe.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Clears the glyph on every other column so only the sorted column shows a
                // direction.
                foreach (DataGridViewColumn column in dgvGroupe.Columns)
                {
                    if (column.Index == e.ColumnIndex)
                    {

                    }
                    else
                        column.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (dgvGroupe.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumeroGroupe":
                        {
                            if (ascending)
                                lstGroupes = lstGroupes.OrderBy(r => r.Numero).ToList();
                            else
                                lstGroupes = lstGroupes.OrderByDescending(r => r.Numero).ToList();
                        }
                        break;

                    case "ColAbreviationGroupe":
                        {
                            if (ascending)
                                lstGroupes = lstGroupes.OrderBy(r => r.Abreviation).ToList();
                            else
                                lstGroupes = lstGroupes.OrderByDescending(r => r.Abreviation).ToList();
                        }
                        break;

                    case "ColDescriptionGroupe":
                        {
                            if (ascending)
                                lstGroupes = lstGroupes.OrderBy(r => r.Description).ToList();
                            else
                                lstGroupes = lstGroupes.OrderByDescending(r => r.Description).ToList();
                        }
                        break;
                }

                // Passing false keeps the sorted list; reloading from the database would discard
                // the new order.
                RemplirTblGroupeTaxe(false);
            }
        }

        private void qitmSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // MultiSelect is off, so at most one row is selected; its row index is also its
            // position in lstGroupes.
            if (dgvGroupe.SelectedRows.Count == 1)
            {
                GroupeSelectionne = lstGroupes[dgvGroupe.SelectedRows[0].Index];
                Close();
            }
        }

        private void dgvGroupe_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Double-clicks on the header row give index -1 and are ignored.
            if (e.RowIndex > -1)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvGroupe_KeyDown(object sender, KeyEventArgs e)
        {
            // Calls the selection handler directly; it does not read its arguments, so passing
            // null is harmless.
            if (e.KeyCode == Keys.Return)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        #endregion Evénements
    }
}
