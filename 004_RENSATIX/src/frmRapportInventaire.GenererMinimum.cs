using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using DevExpress.XtraGrid.Views.Grid;

using DevExpress.XtraGrid.Views.Base;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.Services;
using SyncfusionCtrl = Syncfusion.WinForms.Controls;

namespace RENSATIX
{
    public partial class frmRapportInventaire : QRibbonForm
    {
#if false // déjà déclaré dans frmRapportInventaire.cs
        private List<QteMinimale> lstMin, lstMinTotal;

        private ComboBox cmbSuccursale;
        private CustomDataGridView dgvProduitMin;
        private DataGridViewTextBoxColumn ColSuccursaleMin;
#endif

        private void dgvProduitMin_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            if (dgvProduitMin.Columns[e.ColumnIndex].SortMode == DataGridViewColumnSortMode.NotSortable)
                return;

            bool? ascending = null;

            // The glyph is the only sort state kept, so any column that is not currently
            // ascending, including one never sorted, sorts ascending first. A second click sorts
            // descending.
            if (dgvProduitMin.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
            {
                ascending = true;
                dgvProduitMin.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
            }
            else
                dgvProduitMin.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;

            // Only one column shows a glyph at a time, so the next click on another column starts
            // again at ascending.
            foreach (DataGridViewColumn item in dgvProduitMin.Columns)
            {
                if (item.Index == e.ColumnIndex)
                    continue;

                item.HeaderCell.SortGlyphDirection = SortOrder.None;
            }

            // These case numbers are column positions. Moving, adding or removing a grid column
            // means updating these cases to match. An index with no case leaves both lists in
            // their old order.
            switch (e.ColumnIndex)
            {
                // When ascending is null, every branch falls to the descending sort. lstMin and
                // lstMinTotal are always sorted by the same key, so they keep the same relative
                // order.
                case 0:
                    if (ascending == true)
                        lstMin = lstMin.OrderBy(r => r.Produit).ToList();
                    else
                        lstMin = lstMin.OrderByDescending(r => r.Produit).ToList();

                    if (ascending == true)
                        lstMinTotal = lstMinTotal.OrderBy(r => r.Produit).ToList();
                    else
                        lstMinTotal = lstMinTotal.OrderByDescending(r => r.Produit).ToList();
                    break;
                case 1:

                    // The description column sorts on the text for the current language, so the
                    // sort follows what the user sees.
                    if (Langue.IsAnglais())
                    {
                        if (ascending == true)
                            lstMin = lstMin.OrderBy(r => r.ProdDescriptionAn).ToList();
                        else
                            lstMin = lstMin.OrderByDescending(r => r.ProdDescriptionAn).ToList();

                        if (ascending == true)
                            lstMinTotal = lstMinTotal.OrderBy(r => r.ProdDescriptionAn).ToList();
                        else
                            lstMinTotal = lstMinTotal.OrderByDescending(r => r.ProdDescriptionAn).ToList();
                    }
                    else
                    {
                        if (ascending == true)
                            lstMin = lstMin.OrderBy(r => r.ProdDescriptionFr).ToList();
                        else
                            lstMin = lstMin.OrderByDescending(r => r.ProdDescriptionFr).ToList();

                        if (ascending == true)
                            lstMinTotal = lstMinTotal.OrderBy(r => r.ProdDescriptionFr).ToList();
                        else
                            lstMinTotal = lstMinTotal.OrderByDescending(r => r.ProdDescriptionFr).ToList();
                    }

                    break;

                case 2:
                    if (ascending == true)
                        lstMin = lstMin.OrderBy(r => r.Minimum).ToList();
                    else
                        lstMin = lstMin.OrderByDescending(r => r.Minimum).ToList();

                    if (ascending == true)
                        lstMinTotal = lstMinTotal.OrderBy(r => r.Minimum).ToList();
                    else
                        lstMinTotal = lstMinTotal.OrderByDescending(r => r.Minimum).ToList();
                    break;

                case 3:
                    if (ascending == true)
                        lstMin = lstMin.OrderBy(r => r.Maximum).ToList();
                    else
                        lstMin = lstMin.OrderByDescending(r => r.Maximum).ToList();

                    if (ascending == true)
                        lstMinTotal = lstMinTotal.OrderBy(r => r.Maximum).ToList();
                    else
                        lstMinTotal = lstMinTotal.OrderByDescending(r => r.Maximum).ToList();
                    break;

                case 4:
                    if (ascending == true)
                        lstMin = lstMin.OrderBy(r => r.EnMain).ToList();
                    else
                        lstMin = lstMin.OrderByDescending(r => r.EnMain).ToList();

                    if (ascending == true)
                        lstMinTotal = lstMinTotal.OrderBy(r => r.EnMain).ToList();
                    else
                        lstMinTotal = lstMinTotal.OrderByDescending(r => r.EnMain).ToList();
                    break;

                case 5:
                    if (ascending == true)
                        lstMin = lstMin.OrderBy(r => r.Reserve).ToList();
                    else
                        lstMin = lstMin.OrderByDescending(r => r.Reserve).ToList();

                    if (ascending == true)
                        lstMinTotal = lstMinTotal.OrderBy(r => r.Reserve).ToList();
                    else
                        lstMinTotal = lstMinTotal.OrderByDescending(r => r.Reserve).ToList();
                    break;

                case 6:
                    if (ascending == true)
                        lstMin = lstMin.OrderBy(r => r.Commande).ToList();
                    else
                        lstMin = lstMin.OrderByDescending(r => r.Commande).ToList();

                    if (ascending == true)
                        lstMinTotal = lstMinTotal.OrderBy(r => r.Commande).ToList();
                    else
                        lstMinTotal = lstMinTotal.OrderByDescending(r => r.Commande).ToList();
                    break;

                case 7:
                    if (ascending == true)
                        lstMin = lstMin.OrderBy(r => r.Disponible).ToList();
                    else
                        lstMin = lstMin.OrderByDescending(r => r.Disponible).ToList();

                    if (ascending == true)
                        lstMinTotal = lstMinTotal.OrderBy(r => r.Disponible).ToList();
                    else
                        lstMinTotal = lstMinTotal.OrderByDescending(r => r.Disponible).ToList();
                    break;

                case 8:
                    if (ascending == true)
                        lstMin = lstMin.OrderBy(r => r.Fournisseur).ToList();
                    else
                        lstMin = lstMin.OrderByDescending(r => r.Fournisseur).ToList();

                    if (ascending == true)
                        lstMinTotal = lstMinTotal.OrderBy(r => r.Fournisseur).ToList();
                    else
                        lstMinTotal = lstMinTotal.OrderByDescending(r => r.Fournisseur).ToList();
                    break;

                case 9:
                    if (ascending == true)
                        lstMin = lstMin.OrderBy(r => r.DescriptionCategorie).ToList();
                    else
                        lstMin = lstMin.OrderByDescending(r => r.DescriptionCategorie).ToList();

                    if (ascending == true)
                        lstMinTotal = lstMinTotal.OrderBy(r => r.DescriptionCategorie).ToList();
                    else
                        lstMinTotal = lstMinTotal.OrderByDescending(r => r.DescriptionCategorie).ToList();
                    break;

                case 10:
                    if (ascending == true)
                        lstMin = lstMin.OrderBy(r => r.Succursale).ToList();
                    else
                        lstMin = lstMin.OrderByDescending(r => r.Succursale).ToList();

                    if (ascending == true)
                        lstMinTotal = lstMinTotal.OrderBy(r => r.Succursale).ToList();
                    else
                        lstMinTotal = lstMinTotal.OrderByDescending(r => r.Succursale).ToList();
                    break;
            }

            // This adds blank rows only; no cell value is set here. Whatever displays the values
            // must read lstMin by row index in its new order, and the row count must equal
            // lstMin.Count.
            dgvProduitMin.Rows.Clear();

            // Rows.Add with a count below 1 throws, so an empty list leaves the grid empty.
            if (lstMin.Count > 0)
                dgvProduitMin.Rows.Add(lstMin.Count);

            // The selection is cleared so no stale highlighted row points to an item that has
            // moved.
            dgvProduitMin.ClearSelection();
        }

        private void dgvProduitMin_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Both the button and the click count are checked, so only a left double-click toggles
            // the selection.
            if (e.Button != MouseButtons.Left || e.Clicks != 2)
                return;

            if (lstMin == null || lstMin.Count <= 0)
                return;

            // The new state is the opposite of the first line's state. For example, if row 0 is
            // selected, all lines are cleared. If it is not, all lines are selected, whatever the
            // other lines held before.
            bool state = !lstMin[0].Selectionner;

            lstMin.ForEach(m =>
            {
                m.Selectionner = state;
                // The matching entry in lstMinTotal is found by product, stock and branch ids
                // together, so its flag stays in step with the visible list. Entries with no match
                // in lstMinTotal are skipped. This search is linear for each line, so the cost
                // grows with the product of both list sizes.
                QteMinimale qmt = lstMinTotal.Find(l => l.IdProduit == m.IdProduit && l.IdStock == m.IdStock && l.IdSuccursale == m.IdSuccursale);

                if (qmt != null)
                    qmt.Selectionner = state;
            });

            // Refresh repaints the grid with the new flags without rebuilding the rows.
            dgvProduitMin.Refresh();
        }

        private void btnGenererMin_Click(object sender, EventArgs e)
        {
            RemplirTblMin(true);

            // Any entry other than the first in cmbSuccursale hides the branch column, since every
            // line would show the same branch. The column is shown again when the first entry is
            // selected.
            if (cmbSuccursale.SelectedIndex > 0)
                ColSuccursaleMin.Visible = false;
            else
                ColSuccursaleMin.Visible = true;
        }
    }
}
