/*
 * Supplies and reorders the rows of two grids on the order report form: back-ordered products held
 * in lstProduitBO and minimum/maximum stock quantities held in lstMin. The grids hold no data of
 * their own: each sort rebuilds the row count from the list length, and cell content is read from
 * the list by row index, as dgvProduitMin_CellValueNeeded does for the minimum grid. A header
 * click re-sorts the backing list rather than the grid, then rebuilds the rows so values are
 * requested again in the new order. The supplier number box is checked through the shared database
 * singleton, and the supplier search dialog feeds its choice into that same check.
 */
#region

using DevExpress.XtraReports.UI;
using DevExpress.XtraRichEdit;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;
#endregion

namespace RENSATIX
{
    public partial class frmRapportCommande2 : QRibbonForm
    {
        /// <summary>
        /// Backing list of the back-order grid; grid row N shows item N, so handlers bound-check
        /// row indexes against its Count, and sorting replaces the reference with a new ordered
        /// list.
        /// </summary>
        private List<VmBackorder> lstProduitBO;
        /// <summary>
        /// Backing list of the minimum-quantity grid, read by index in
        /// dgvProduitMin_CellValueNeeded and replaced by a reordered copy on each header click.
        /// </summary>
        List<QteMinimale> lstMin;

        /// <summary>
        /// Sorts the back-order list on a left click of a sortable header. Any glyph other than
        /// Ascending (None or Descending) gives ascending, and Ascending gives descending. So
        /// clicks on column 3 go ascending by EnMain, then descending, then ascending again.
        /// </summary>
        private void dgvProduitBO_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

            if (e.Button == MouseButtons.Left)
            {
                if (dgvProduitBO.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
                {
                    // True means this click sorts ascending.
                    bool b = false;
                    if (dgvProduitBO.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                    {
                        b = true;
                        dgvProduitBO.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                    }
                    else
                    {
                        dgvProduitBO.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                    }

                    // Clears the other headers' glyphs so only one column shows a direction, and a
                    // column clicked again later restarts at ascending.
                    foreach (DataGridViewColumn item in dgvProduitBO.Columns)
                    {
                        if (item.Index == e.ColumnIndex)
                            continue;

                        item.HeaderCell.SortGlyphDirection = SortOrder.None;
                    }

                    // Maps by column position, not name, so the designer's column order must match
                    // these cases. An index above 7 still changes the glyphs but leaves the list
                    // order as it was. LINQ OrderBy is stable, so equal keys keep their previous
                    // relative order.
                    switch (e.ColumnIndex)
                    {
                        case 0:
                            if (b)
                                lstProduitBO = lstProduitBO.OrderBy(r => r.Produit).ToList();
                            else
                                lstProduitBO = lstProduitBO.OrderByDescending(r => r.Produit).ToList();
                            break;

                        case 1:
                            // The description column sorts on the language currently displayed, so
                            // the order matches what the user sees.
                            if (Langue.IsAnglais())
                            {
                                if (b)
                                    lstProduitBO = lstProduitBO.OrderBy(r => r.DescriptionAn).ToList();
                                else
                                    lstProduitBO = lstProduitBO.OrderByDescending(r => r.DescriptionAn).ToList();
                            }
                            else
                            {
                                if (b)
                                    lstProduitBO = lstProduitBO.OrderBy(r => r.DescriptionFr).ToList();
                                else
                                    lstProduitBO = lstProduitBO.OrderByDescending(r => r.DescriptionFr).ToList();
                            }
                            break;

                        case 2:
                            if (b)
                                lstProduitBO = lstProduitBO.OrderBy(r => r.Disponible).ToList();
                            else
                                lstProduitBO = lstProduitBO.OrderByDescending(r => r.Disponible).ToList();
                            break;

                        case 3:
                            if (b)
                                lstProduitBO = lstProduitBO.OrderBy(r => r.EnMain).ToList();
                            else
                                lstProduitBO = lstProduitBO.OrderByDescending(r => r.EnMain).ToList();
                            break;

                        case 4:
                            if (b)
                                lstProduitBO = lstProduitBO.OrderBy(r => r.Reserve).ToList();
                            else
                                lstProduitBO = lstProduitBO.OrderByDescending(r => r.Reserve).ToList();
                            break;

                        case 5:
                            if (b)
                                lstProduitBO = lstProduitBO.OrderBy(r => r.EnCommande).ToList();
                            else
                                lstProduitBO = lstProduitBO.OrderByDescending(r => r.EnCommande).ToList();
                            break;

                        case 6:
                            if (b)
                                lstProduitBO = lstProduitBO.OrderBy(r => r.Fournisseur).ToList();
                            else
                                lstProduitBO = lstProduitBO.OrderByDescending(r => r.Fournisseur).ToList();
                            break;

                        case 7:
                            if (b)
                                lstProduitBO = lstProduitBO.OrderBy(r => r.DateRequise).ToList();
                            else
                                lstProduitBO = lstProduitBO.OrderByDescending(r => r.DateRequise).ToList();
                            break;

                        default:
                            break;
                    }

                    // Rows.Add(int) throws when the count is below one, hence the guard, which
                    // leaves the grid with no rows for an empty list.
                    dgvProduitBO.Rows.Clear();
                    if (lstProduitBO.Count > 0)
                        dgvProduitBO.Rows.Add(lstProduitBO.Count);

                    // Drops the highlight, which would otherwise sit on whatever item moved into
                    // the previously selected row.
                    dgvProduitBO.ClearSelection();
                }
            }
        }

        /// <summary>
        /// A row index of -1 is the header row. The second check skips any grid row that has no
        /// matching list item.
        /// </summary>
        private void dgvProduitBO_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1)
                return;

            if (e.RowIndex >= lstProduitBO.Count)
                return;

            // Only the column named ColBVConnexeBO reacts; clicks on other cells do nothing.
            if(dgvProduitBO.Columns[e.ColumnIndex].Name == "ColBVConnexeBO")
            {
                // Passes the clicked item's stock id, the selected branch converted with
                // Convert.ToInt32, and the "without required date" checkbox state. Convert.ToInt32
                // gives 0 for a null SelectedValue and throws for a value it cannot convert.
                frmLstBVConnexeBO f = new frmLstBVConnexeBO(lstProduitBO[e.RowIndex].IdStck, Convert.ToInt32(cmbSuccursale.SelectedValue), chkAffSansDateReq.Checked, null, null);
                // Modal, so the form waits until the list dialog closes.
                f.ShowDialog();
            }
        }

        /// <summary>
        /// A blank box clears the supplier label. Otherwise the trimmed number is looked up: a
        /// match shows the supplier's name, and a miss colours the box and puts focus back with the
        /// text selected. The argument e is never read, which lets btnRechercherFournMin_Click call
        /// this method with nulls.
        /// </summary>
        private void txtFournisseurMin_Validating(object sender, CancelEventArgs e)
        {
            if (String.IsNullOrWhiteSpace(txtFournisseurMin.Text))
            {
                lblFournisseurMin.ResetText();
            }
            else
            {
                Fournisseur f = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseurMin.Text.Trim());
                if (f != null)
                    lblFournisseurMin.Text = f.Nom;
                else
                {
                    // The marking colour stays until txtFournisseurMin_TextChanged resets it on
                    // the next edit.
                    txtFournisseurMin.BackColor = Util.GetCouleurTextbox;
                    txtFournisseurMin.Focus();
                    txtFournisseurMin.SelectAll();
                }
            }
        }

        /// <summary>
        /// Any edit clears the error colour, so the marking only lasts until the user changes the
        /// text.
        /// </summary>
        private void txtFournisseurMin_TextChanged(object sender, EventArgs e)
        {
            txtFournisseurMin.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Opens the supplier search modally and acts only if a supplier was chosen. Setting Text
        /// fires TextChanged, which resets the colour. The direct call to the validation fills the
        /// label right away instead of waiting for focus to leave the box.
        /// </summary>
        private void btnRechercherFournMin_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur f = new frmRechercheFournisseur();
            f.ShowDialog();

            if (f.FournisseurSelectionne != null)
            {
                txtFournisseurMin.Text = f.FournisseurSelectionne.Numero;
                txtFournisseurMin_Validating(null, null);
            }
        }

        /// <summary>
        /// Called by the grid for each cell it paints. The row index picks the list item and the
        /// column name picks the property. A column name not in the switch leaves e.Value unset, so
        /// that cell shows nothing.
        /// </summary>
        private void dgvProduitMin_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1)
                return;

            if (e.RowIndex >= lstMin.Count)
                return;

            // Reading by index means a reordered lstMin changes what each row shows without
            // touching the grid's rows.
            QteMinimale q = lstMin[e.RowIndex];
            switch (dgvProduitMin.Columns[e.ColumnIndex].Name)
            {
                case "ColProduitMin":
                    e.Value = q.Produit;
                    break;

                case "ColDescriptionMin":
                    // Follows the same language choice as the description sort, so displayed text
                    // and sort key agree.
                    if (Langue.IsAnglais())
                        e.Value = q.ProdDescriptionAn;
                    else
                        e.Value = q.ProdDescriptionFr;
                    break;

                case "ColMin":
                    // Each quantity is shown as the text from Methodes.DecimalToString, a space,
                    // then the item's unit. The numeric fields are still used for sorting, not
                    // this string.
                    e.Value = $"{Methodes.DecimalToString(q.Minimum)} {q.UM}";
                    break;

                case "ColMax":
                    e.Value = $"{Methodes.DecimalToString(q.Maximum)} {q.UM}";
                    break;

                case "ColEnMainMin":
                    e.Value = $"{Methodes.DecimalToString(q.EnMain)} {q.UM}";
                    break;

                case "ColResMin":
                    e.Value = $"{Methodes.DecimalToString(q.Reserve)} {q.UM}";
                    break;

                case "ColEnCommMin":
                    e.Value = $"{Methodes.DecimalToString(q.Commande)} {q.UM}";
                    break;

                case "ColDispoMin":
                    e.Value = $"{Methodes.DecimalToString(q.Disponible)} {q.UM}";
                    break;

                case "ColACommMin":
                    e.Value = $"{Methodes.DecimalToString(q.ACommander)} {q.UM}";
                    break;

                case "ColFournisseurMin":
                    e.Value = q.Fournisseur;
                    break;

                case "ColSuccursaleMin":
                    e.Value = q.Succursale;
                    break;

                // The value comes from the item, so a row's selected state stays with its item
                // after a reorder.
                case "ColSelectionnerMin":
                    e.Value = q.Selectionner;
                    break;
            }
        }

        /// <summary>
        /// Delegates the whole refill of the minimum grid to RemplirTblMin.
        /// </summary>
        private void btnGenererMin_Click(object sender, EventArgs e)
        {
            RemplirTblMin();
        }

        /// <summary>
        /// Reads nothing itself: Refresh only forces a repaint, and the repaint asks the grid for
        /// its cell values again.
        /// </summary>
        private void rdQteEnMain_CheckedChanged(object sender, EventArgs e)
        {
            dgvProduitMin.Refresh();
        }

        /// <summary>
        /// Same toggle, glyph and rebuild pattern as dgvProduitBO_ColumnHeaderMouseClick, over
        /// column positions 0 to 9 of the minimum grid.
        /// </summary>
        private void dgvProduitMin_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (dgvProduitMin.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
                {
                    bool b = false;
                    if (dgvProduitMin.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                    {
                        b = true;
                        dgvProduitMin.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                    }
                    else
                    {
                        dgvProduitMin.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                    }

                    foreach (DataGridViewColumn item in dgvProduitMin.Columns)
                    {
                        if (item.Index == e.ColumnIndex)
                            continue;

                        item.HeaderCell.SortGlyphDirection = SortOrder.None;
                    }

                    // Positions here must line up with the column names used in
                    // dgvProduitMin_CellValueNeeded. A clicked index above 9 changes only the
                    // glyphs.
                    switch (e.ColumnIndex)
                    {
                        case 0:
                            if (b)
                                lstMin = lstMin.OrderBy(r => r.Produit).ToList();
                            else
                                lstMin = lstMin.OrderByDescending(r => r.Produit).ToList();
                            break;

                        case 1:
                            if (Langue.IsAnglais())
                            {
                                if (b)
                                    lstMin = lstMin.OrderBy(r => r.ProdDescriptionAn).ToList();
                                else
                                    lstMin = lstMin.OrderByDescending(r => r.ProdDescriptionAn).ToList();
                            }
                            else
                            {
                                if (b)
                                    lstMin = lstMin.OrderBy(r => r.ProdDescriptionFr).ToList();
                                else
                                    lstMin = lstMin.OrderByDescending(r => r.ProdDescriptionFr).ToList();
                            }
                            break;

                        case 2:
                            if (b)
                                lstMin = lstMin.OrderBy(r => r.Minimum).ToList();
                            else
                                lstMin = lstMin.OrderByDescending(r => r.Minimum).ToList();
                            break;

                        case 3:
                            if (b)
                                lstMin = lstMin.OrderBy(r => r.Maximum).ToList();
                            else
                                lstMin = lstMin.OrderByDescending(r => r.Maximum).ToList();
                            break;

                        case 4:
                            if (b)
                                lstMin = lstMin.OrderBy(r => r.EnMain).ToList();
                            else
                                lstMin = lstMin.OrderByDescending(r => r.EnMain).ToList();
                            break;

                        case 5:
                            if (b)
                                lstMin = lstMin.OrderBy(r => r.Reserve).ToList();
                            else
                                lstMin = lstMin.OrderByDescending(r => r.Reserve).ToList();
                            break;

                        case 6:
                            if (b)
                                lstMin = lstMin.OrderBy(r => r.Commande).ToList();
                            else
                                lstMin = lstMin.OrderByDescending(r => r.Commande).ToList();
                            break;

                        case 7:
                            if (b)
                                lstMin = lstMin.OrderBy(r => r.Disponible).ToList();
                            else
                                lstMin = lstMin.OrderByDescending(r => r.Disponible).ToList();
                            break;

                        case 8:
                            if (b)
                                lstMin = lstMin.OrderBy(r => r.Fournisseur).ToList();
                            else
                                lstMin = lstMin.OrderByDescending(r => r.Fournisseur).ToList();
                            break;

                        case 9:
                            if (b)
                                lstMin = lstMin.OrderBy(r => r.Succursale).ToList();
                            else
                                lstMin = lstMin.OrderByDescending(r => r.Succursale).ToList();
                            break;

                        default:
                            break;
                    }

                    // Rebuilding the rows makes the grid request every value again, now in the
                    // reordered list's sequence; the guard avoids Rows.Add with a zero count.
                    dgvProduitMin.Rows.Clear();
                    if (lstMin.Count > 0)
                        dgvProduitMin.Rows.Add(lstMin.Count);

                    dgvProduitMin.ClearSelection();
                }
            }
        }
    }
}
