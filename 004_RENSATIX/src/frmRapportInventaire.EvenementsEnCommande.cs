/*
 * Handles the order-products grid on the inventory report form: header clicks re-sort the shared
 * list lstProduitEnCommande, checkbox edits write back into it, and the selection column's header
 * gets a custom image. The grid is refilled only with a row count, so each grid row is tied to the
 * list entry at the same index, and CellValuePushed relies on that to find its entry. Because
 * every sort replaces lstProduitEnCommande and then resets the grid rows, the list order and the
 * row order stay in step. Ticking any row enables both qitmGenererRamassage items, and the button
 * handler rebuilds the data through RemplirTblProdEnComm.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmRapportInventaire : QRibbonForm
    {
        private void dgvProdEnComm_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Nothing to sort until a list has been loaded, so header clicks before that are
            // ignored.
            if (lstProduitEnCommande == null) return;
            // Reacts only to a single left click on a column whose SortMode allows sorting.
            if (e.Button == MouseButtons.Left && e.Clicks == 1 && dgvProdEnComm.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                bool ascending = false;
                // The two == operators are evaluated left to right, so the test means "the glyph
                // is not Ascending". An unsorted or descending column therefore sorts ascending,
                // and an ascending one sorts descending: the first click goes ascending, the
                // second descending, the third ascending again.
                if (dgvProdEnComm.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection == SortOrder.Ascending == false)
                {
                    ascending = true;
                    dgvProdEnComm.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvProdEnComm.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                // Clears the arrow on every other column so that only the clicked column shows a
                // sort direction.
                foreach (DataGridViewColumn col in dgvProdEnComm.Columns)
                {
                    if (col.Index == e.ColumnIndex)//Pour ne pas déselectionner la colonne en cours
                    {
                        continue;
                    }
                    col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
                // Column names must match the designer names exactly. An unknown name falls to
                // default and leaves the list order unchanged, but the grid is still cleared and
                // refilled below.
                switch (dgvProdEnComm.Columns[e.ColumnIndex].Name)
                {
                    // Sorts on Numero alone, with no tie-breakers, unlike every other case.
                    case "ColNoCommande2":
                        if (ascending)
                            lstProduitEnCommande = lstProduitEnCommande.OrderBy(r => r.Numero).ToList();
                        else
                            lstProduitEnCommande = lstProduitEnCommande.OrderByDescending(r => r.Numero).ToList();
                        break;
                    // Equal keys are ordered by GetIntNumero and then IdCommande, in the same
                    // direction as the main key, so rows with the same value keep a stable,
                    // repeatable order.
                    case "ColCode":
                        if (ascending)
                            lstProduitEnCommande = lstProduitEnCommande.OrderBy(r => r.CodeProd).ThenBy(r => r.GetIntNumero).ThenBy(r => r.IdCommande).ToList();
                        else
                            lstProduitEnCommande =  lstProduitEnCommande.OrderByDescending(r => r.CodeProd).ThenByDescending(r => r.GetIntNumero).ThenByDescending(r => r.IdCommande).ToList();
                        break;
                    case "ColDescription":
                        // Sorts on DescriptionAn when Langue.IsAnglais() is true, otherwise on
                        // Description.
                        if (Langue.IsAnglais())
                        {
                            if (ascending)
                                lstProduitEnCommande = lstProduitEnCommande.OrderBy(r => r.DescriptionAn).ThenBy(r => r.GetIntNumero).ThenBy(r => r.IdCommande).ToList();
                            else
                                lstProduitEnCommande = lstProduitEnCommande.OrderByDescending(r => r.DescriptionAn).ThenByDescending(r => r.GetIntNumero).ThenByDescending(r => r.IdCommande).ToList();
                        }
                        else
                        {
                            if (ascending)
                                lstProduitEnCommande = lstProduitEnCommande.OrderBy(r => r.Description).ThenBy(r => r.GetIntNumero).ThenBy(r => r.IdCommande).ToList();
                            else
                                lstProduitEnCommande = lstProduitEnCommande.OrderByDescending(r => r.Description).ThenByDescending(r => r.GetIntNumero).ThenByDescending(r => r.IdCommande).ToList();
                        }
                        break;
                    case "ColFournisseur2":
                        if (ascending)
                            lstProduitEnCommande = lstProduitEnCommande.OrderBy(r => r.Fournisseur).ThenBy(r => r.GetIntNumero).ThenBy(r => r.IdCommande).ToList();
                        else
                            lstProduitEnCommande = lstProduitEnCommande.OrderByDescending(r => r.Fournisseur).ThenByDescending(r => r.GetIntNumero).ThenByDescending(r => r.IdCommande).ToList();
                        break;
                    case "ColStatut":
                        if (ascending)
                            lstProduitEnCommande = lstProduitEnCommande.OrderBy(r => r.Statut).ThenBy(r => r.GetIntNumero).ThenBy(r => r.IdCommande).ToList();
                        else
                            lstProduitEnCommande = lstProduitEnCommande.OrderByDescending(r => r.Statut).ThenByDescending(r => r.GetIntNumero).ThenByDescending(r => r.IdCommande).ToList();
                        break;
                    case "ColRefFourn":
                        if (ascending)
                            lstProduitEnCommande = lstProduitEnCommande.OrderBy(r => r.ReferenceFourn).ThenBy(r => r.GetIntNumero).ThenBy(r => r.IdCommande).ToList();
                        else
                            lstProduitEnCommande = lstProduitEnCommande.OrderByDescending(r => r.ReferenceFourn).ThenByDescending(r => r.GetIntNumero).ThenByDescending(r => r.IdCommande).ToList();
                        break;
                    case "ColPrevueLe":
                        if (ascending)
                            lstProduitEnCommande = lstProduitEnCommande.OrderBy(r => r.PrevuLe).ThenBy(r => r.GetIntNumero).ThenBy(r => r.IdCommande).ToList();
                        else
                            lstProduitEnCommande = lstProduitEnCommande.OrderByDescending(r => r.PrevuLe).ThenByDescending(r => r.GetIntNumero).ThenByDescending(r => r.IdCommande).ToList();
                        break;
                    case "ColCommande":
                        if (ascending)
                            lstProduitEnCommande = lstProduitEnCommande.OrderBy(r => r.Commande).ThenBy(r => r.GetIntNumero).ThenBy(r => r.IdCommande).ToList();
                        else
                            lstProduitEnCommande = lstProduitEnCommande.OrderByDescending(r => r.Commande).ThenByDescending(r => r.GetIntNumero).ThenByDescending(r => r.IdCommande).ToList();
                        break;
                    case "ColRecue":
                        if (ascending)
                            lstProduitEnCommande = lstProduitEnCommande.OrderBy(r => r.Recu).ThenBy(r => r.GetIntNumero).ThenBy(r => r.IdCommande).ToList();
                        else
                            lstProduitEnCommande = lstProduitEnCommande.OrderByDescending(r => r.Recu).ThenByDescending(r => r.GetIntNumero).ThenByDescending(r => r.IdCommande).ToList();
                        break;
                    case "ColArecevoir":
                        if (ascending)
                            lstProduitEnCommande = lstProduitEnCommande.OrderBy(r => r.ARecevoir).ThenBy(r => r.GetIntNumero).ThenBy(r => r.IdCommande).ToList();
                        else
                            lstProduitEnCommande = lstProduitEnCommande.OrderByDescending(r => r.ARecevoir).ThenByDescending(r => r.GetIntNumero).ThenByDescending(r => r.IdCommande).ToList();
                        break;

                    case "ColDateCommande":
                        if (ascending)
                            lstProduitEnCommande = lstProduitEnCommande.OrderBy(r => r.DateDeCommande).ThenBy(r => r.GetIntNumero).ThenBy(r => r.IdCommande).ToList();
                        else
                            lstProduitEnCommande = lstProduitEnCommande.OrderByDescending(r => r.DateDeCommande).ThenByDescending(r => r.GetIntNumero).ThenByDescending(r => r.IdCommande).ToList();
                        break;
                    case "ColModeLiv":
                        if (ascending)
                            lstProduitEnCommande = lstProduitEnCommande.OrderBy(r => r.ModeLivraison).ThenBy(r => r.GetIntNumero).ThenBy(r => r.IdCommande).ToList();
                        else
                            lstProduitEnCommande = lstProduitEnCommande.OrderByDescending(r => r.ModeLivraison).ThenByDescending(r => r.GetIntNumero).ThenByDescending(r => r.IdCommande).ToList();
                        break;
                    // Sorts on the product Commande * Cout, computed for each row. For example,
                    // ascending puts Commande 5 and Cout 1 (product 5) before Commande 3 and Cout
                    // 2.5 (product 7.5).
                    case "ColCoutProduitEnComm":
                        if (ascending)
                            lstProduitEnCommande = lstProduitEnCommande.OrderBy(r => r.Commande * r.Cout).ThenBy(r => r.GetIntNumero).ThenBy(r => r.IdCommande).ToList();
                        else
                            lstProduitEnCommande = lstProduitEnCommande.OrderByDescending(r => r.Commande * r.Cout).ThenByDescending(r => r.GetIntNumero).ThenByDescending(r => r.IdCommande).ToList();
                        break;

                    default: break;
                }
                // All rows are dropped and re-added only as a count, so row i now maps to the
                // newly sorted lstProduitEnCommande[i].
                dgvProdEnComm.Rows.Clear();

                // DataGridViewRowCollection.Add(int) throws when the count is below 1, so an empty
                // list leaves the grid empty instead.
                if (lstProduitEnCommande.Count > 0) dgvProdEnComm.Rows.Add(lstProduitEnCommande.Count);
                // Rebuilt rows would otherwise show a selection that no longer matches the item it
                // highlighted before the sort.
                dgvProdEnComm.ClearSelection();
            }

        }

        /// <summary>
        /// The handler does nothing beyond calling RemplirTblProdEnComm.
        /// </summary>
        private void btnGenererProduitEnCommande_Click(object sender, EventArgs e)
        {
            RemplirTblProdEnComm();
        }

        private void dgvProdEnComm_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            // Rejects the header row (-1) and any row index past the end of the list, where there
            // is no matching list entry.
            if (e.RowIndex <= -1 || e.RowIndex >= lstProduitEnCommande.Count) return;
            BO.EnCommande rpt = lstProduitEnCommande[e.RowIndex];
            string colName = dgvProdEnComm.Columns[e.ColumnIndex].Name;
            switch (colName)
            {
                case "ColSelectionnerProdEnComm":
                    // Convert.ToBoolean turns a null value into false, so a cleared cell unticks
                    // the entry.
                    rpt.Selectionner = Convert.ToBoolean(e.Value);

                    // Both ramassage items are enabled only while at least one entry is ticked.
                    // Exists scans the whole list on each change, so unticking the last ticked row
                    // disables both again.
                    qitmGenererRamassage.Enabled = lstProduitEnCommande.Exists(p => p.Selectionner);
                    qitmGenererRamassage2.Enabled = lstProduitEnCommande.Exists(p => p.Selectionner);
                    break;
            }
        }

        private void dgvProdEnComm_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A checkbox edit normally stays pending until the cell loses focus. EndEdit commits
            // it on the click itself, so CellValuePushed runs and the ramassage items update right
            // away.
            if (dgvProdEnComm.IsCurrentCellDirty)
                dgvProdEnComm.EndEdit();
        }

        private void dgvProdEnComm_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only the header cell (row -1) of the selection column is custom-painted; every other
            // cell keeps the default painting.
            if (e.RowIndex == -1 && dgvProdEnComm.Columns[e.ColumnIndex].Name == "ColSelectionnerProdEnComm")
            {
                // Paints the background only, with no content, so the header text and sort glyph
                // are not drawn under the image.
                e.PaintBackground(e.ClipBounds, false);
                
                Point p = e.CellBounds.Location;
                // Centres image 0 horizontally in the cell. For example, a cell 40 wide with a
                // 16-wide image gives an offset of 12.
                int w2 = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
                p.X += w2;
                // The vertical offset is half the header height minus 7. For example, a 30-high
                // header places the image 8 pixels below the cell top.
                p.Y += (dgvProdEnComm.Columns["ColSelectionnerProdEnComm"].HeaderCell.Size.Height / 2) - 7;
                imgColumnHeader.Draw(e.Graphics, p, 0);
                // Marks the cell as painted so the grid skips its default header painting over the
                // image.
                e.Handled = true;
            }
        }
    }
}
