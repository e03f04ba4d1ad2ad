/*
 * Shows a pick list of packaging units (UAchat) and hands the chosen one back to the caller. The
 * constructor copies the shared list from Singleton into lstEmballage and adds one empty grid row
 * per item. The grid runs in virtual mode, so each cell's text is pulled from lstEmballage by row
 * index in dgvRecherche_CellValueNeeded. Sorting reorders lstEmballage and rebuilds the rows,
 * which keeps row index and list index aligned. Selecting stores the item in UaSelectionne and
 * closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using RENSATIX.Strings.en_CA;


namespace RENSATIX
{
    public partial class frmRechercheEmballage : QRibbonForm
    {
        /// <summary>
        /// Stays null when the form is closed without a selection, so the caller must check it
        /// after the dialog returns.
        /// </summary>
        public UAchat UaSelectionne;
        private List<UAchat> lstEmballage;

        public frmRechercheEmballage()
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement();

        }

        /// <summary>
        /// Only English replaces the titles; otherwise the texts set at design time stay.
        /// </summary>
        public void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Packaging";
                qitmQuitter.Title = "Close";
                qitmSelectionner.Title = "Select";
            }
           
        }

        /// <summary>Rempli la liste des emballages dans le dataGridView
        /// </summary>
        public void Chargement()
        {
             // GetRange returns a new list, so the sorts below reorder this copy and not the
             // shared Singleton list.
             lstEmballage = Singleton.GetInstance.LstUAchats.GetRange(0, Singleton.GetInstance.LstUAchats.Count);
            // Rows are empty placeholders, and the guard skips the add when the list is empty.
            if (lstEmballage.Count > 0) dgvEmballage.Rows.Add(lstEmballage.Count);       
        }

        private void dgvRecherche_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Rejects the header row (-1) and any index beyond the list.
            if (e.RowIndex > -1 && e.RowIndex < lstEmballage.Count)
            {
                var rowData = lstEmballage[e.RowIndex];

                switch (dgvEmballage.Columns[e.ColumnIndex].Name)
                {
                    case "ColDescription":
                        if(Langue.IsAnglais()) e.Value = rowData.descriptionAn;
                        else e.Value = rowData.descriptionFr;
                        break;
                }
            }
        }

        private void frmRechercheEmballage_Shown(object sender, EventArgs e)
        {
            // Leaves no row preselected, so Select does nothing until the user picks a row.
            dgvEmballage.ClearSelection();
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // MultiSelect is off, so this means a row is chosen; with none selected the form stays
            // open.
            if (dgvEmballage.SelectedRows.Count == 1)
            {
                // Row index equals list index because rows are rebuilt in list order after each
                // sort.
                UaSelectionne = lstEmballage[dgvEmballage.SelectedRows[0].Index];
                this.Close();
            }
        }

        private void dgvEmballage_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A left-button double-click on a data row, not a header, selects.
            if (e.Button == MouseButtons.Left && e.RowIndex > -1)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Enter on the grid acts like the Select button.
        /// </summary>
        private void dgvEmballage_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvEmballage_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // You can't sort a DataGridViewColumn that has a SortMode of NotSortable, so just leave the function.
                if (dgvEmballage.Columns[e.ColumnIndex].SortMode == DataGridViewColumnSortMode.NotSortable)
                    return;

                // True means ascending. Example: the first click finds no glyph and sorts
                // ascending, and the second click finds Ascending and sorts descending.
                bool sortingOrder = false;

                // Any direction other than ascending switches to ascending
                if (dgvEmballage.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    sortingOrder = true;
                    dgvEmballage.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    // Ascending switches to descending
                    dgvEmballage.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Call the appropriate method, based on the column name.
                switch (dgvEmballage.Columns[e.ColumnIndex].Name)
                {
                    case "ColDescription":
                        // Sort on the description of the current language.
                        if (Langue.IsAnglais())
                        {
                            if (sortingOrder)
                            {
                                lstEmballage = lstEmballage.OrderBy(r => r.descriptionAn).ToList();
                            }
                            else
                            {
                                lstEmballage = lstEmballage.OrderByDescending(r => r.descriptionAn).ToList();
                            }
                        }
                        else
                        {
                            if (sortingOrder)
                            {
                                lstEmballage = lstEmballage.OrderBy(r => r.descriptionFr).ToList();
                            }
                            else
                            {
                                lstEmballage = lstEmballage.OrderByDescending(r => r.descriptionFr).ToList();
                            }
                        }
                        break;
                }
                // Rebuilding the rows makes the grid request every cell again, so it shows the new
                // order.
                dgvEmballage.Rows.Clear();
                if (lstEmballage.Count > 0) dgvEmballage.Rows.Add(lstEmballage.Count);
            }
        }
    }
}
