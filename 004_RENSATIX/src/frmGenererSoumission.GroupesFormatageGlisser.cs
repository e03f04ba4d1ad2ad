/*
 * Styles, edits and drag-reorders rows of the dgvGroupes grid, whose row indexes map one-to-one
 * onto lstProjetsMateriaux. CellFormatting picks fonts and colours from each row's TypeDeLigne. A
 * drag runs through MouseDown, MouseMove, DragOver and DragDrop, which share rowIndexFromMouseDown
 * and dragBoxFromMouseDown. Only product rows that are not notes can be dragged, and only onto
 * another such row of the same group. DragDrop renumbers OrdreLigne in memory, sends the changes
 * as one query, then refills the grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmGenererSoumission : QRibbonForm
    {
        private void dgvGroupes_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid can reuse one editing control across columns, so the handler is always
            // detached first; it is reattached only for ColLogement, and it is never attached
            // twice.
            e.Control.KeyPress -= new KeyPressEventHandler(Column1_KeyPress);
            if (dgvGroupes.Columns[dgvGroupes.CurrentCell.ColumnIndex].Name == ColLogement.Name)
            {
                var textBox = e.Control as TextBox;
                if (textBox != null)
                {
                    textBox.KeyPress += new KeyPressEventHandler(Column1_KeyPress);
                }
            }
        }

        private void dgvGroupes_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Formatting can be raised for indexes outside the project list, such as a new-row
            // placeholder, so those cells keep their default style.
            if (e.RowIndex <= -1 || e.RowIndex >= lstProjetsMateriaux.Count) return;
            var projet = lstProjetsMateriaux[e.RowIndex];
            if (projet.TypeDeLigne == Projet.TypeLigne.groupe)
            {
                e.CellStyle.Font = bfont;
                dgvGroupes.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Yellow;
                // On group rows every column except ColProduit makes the selection colours equal
                // the normal ones, so selecting a group row shows no highlight there.
                if (dgvGroupes.Columns[e.ColumnIndex].Name != ColProduit.Name)
                {
                    e.CellStyle.SelectionBackColor = e.CellStyle.BackColor;
                    e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
                }
            }
            else if (projet.TypeDeLigne == Projet.TypeLigne.total)
            {
                // A total row that is a note uses the note font instead of bold. Only totals with
                // a group name get the yellow background.
                if (!projet.EstNote) e.CellStyle.Font = bfont; else e.CellStyle.Font = noteFont;
                if (!string.IsNullOrWhiteSpace(projet.NomGroupe))
                {
                    dgvGroupes.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Yellow;
                }
                if (projet.EstNote)
                {
                    dgvGroupes[ColDescription2.Index, e.RowIndex].Style.Padding = new Padding(15, 0, 0, 0);
                }
                // Total rows hide the selection highlight in every column, unlike group rows.
                e.CellStyle.SelectionBackColor = e.CellStyle.BackColor;
                e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
            }
            else if (projet.TypeDeLigne == Projet.TypeLigne.vide)
            {
                e.CellStyle.SelectionBackColor = e.CellStyle.BackColor;
                e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
            }
            else if (projet.TypeDeLigne == Projet.TypeLigne.produits && (dgvGroupes.Columns[e.ColumnIndex].Name == ColQuantite.Name || dgvGroupes.Columns[e.ColumnIndex].Name == ColLogement.Name))
            {
                // Quantity and housing cells of an edited product (Modifie) are drawn red. Black
                // is set explicitly in the other case, so a row that is no longer modified loses
                // its red colour.
                if (projet.Modifie) e.CellStyle.ForeColor = Color.Red; else e.CellStyle.ForeColor = Color.Black;
            }
            else if (projet.TypeDeLigne == Projet.TypeLigne.produits && dgvGroupes.Columns[e.ColumnIndex].Name == ColProduit.Name)
            {
                e.CellStyle.Font = colproduitFont;
                e.CellStyle.ForeColor = SystemColors.HotTrack;
            }
            else if (projet.TypeDeLigne == Projet.TypeLigne.note && dgvGroupes.Columns[e.ColumnIndex].Name == ColDescription2.Name)
            {
                e.CellStyle.Font = noteFont;
                // Note text is indented 15 pixels, the same indent as note totals get.
                dgvGroupes[ColDescription2.Index, e.RowIndex].Style.Padding = new Padding(15, 0, 0, 0);
            }
        }

        private void dgvGroupes_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the unit column of a real data row is handled. EndEdit commits the pending edit
            // as soon as the cell content is clicked, without waiting for the cell to lose focus.
            if (!(e.RowIndex > -1 && e.RowIndex < lstProjetsMateriaux.Count) || dgvGroupes.Columns[e.ColumnIndex].Name != ColUnite.Name) return;
            dgvGroupes.EndEdit();
        }

        private void dgvGroupes_MouseDown(object sender, MouseEventArgs e)
        {
            // The row index is stored even when no drag can start, because MouseMove and DragOver
            // read it back.
            rowIndexFromMouseDown = dgvGroupes.HitTest(e.X, e.Y).RowIndex;
            if (rowIndexFromMouseDown <= -1 || rowIndexFromMouseDown >= lstProjetsMateriaux.Count) return;
            var projet = lstProjetsMateriaux[rowIndexFromMouseDown];
            if (projet.TypeDeLigne != Projet.TypeLigne.produits || projet.EstNote) return;
            // A pending cell edit is committed before a drag can begin.
            dgvGroupes.EndEdit();
            if (rowIndexFromMouseDown != -1)
            {
                Size dragSize = SystemInformation.DragSize;
                // The box is centred on the press point. For example, with a 4×4 drag size and a
                // press at (100, 50), the box is (98, 48, 4, 4), and the drag starts once the
                // pointer leaves it.
                dragBoxFromMouseDown = new Rectangle(new Point(e.X - dragSize.Width / 2, e.Y - dragSize.Height / 2), dragSize);
            }
            else dragBoxFromMouseDown = Rectangle.Empty;
        }

        private void dgvGroupes_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // The source row is checked again here, because rowIndexFromMouseDown is set on
                // every press, including presses on rows that cannot be dragged.
                if (rowIndexFromMouseDown <= -1 || rowIndexFromMouseDown >= lstProjetsMateriaux.Count) return;
                var projet = lstProjetsMateriaux[rowIndexFromMouseDown];
                if (projet.TypeDeLigne != Projet.TypeLigne.produits || projet.EstNote) return;
                int rowIndexUnderMouse = dgvGroupes.HitTest(e.X, e.Y).RowIndex;
                if (rowIndexUnderMouse <= -1 || rowIndexUnderMouse >= lstProjetsMateriaux.Count) return;
                if (dragBoxFromMouseDown != Rectangle.Empty && !dragBoxFromMouseDown.Contains(e.X, e.Y))
                {
                    // The DataGridViewRow is passed as the drag data, but DragDrop works only from
                    // the stored indexes.
                    dgvGroupes.DoDragDrop(dgvGroupes.Rows[rowIndexFromMouseDown], DragDropEffects.Move);
                }
            }
        }

        private void dgvGroupes_DragOver(object sender, DragEventArgs e)
        {
            if (rowIndexFromMouseDown <= -1 || rowIndexFromMouseDown >= lstProjetsMateriaux.Count) return;
            var projet = lstProjetsMateriaux[rowIndexFromMouseDown];
            if (projet.TypeDeLigne != Projet.TypeLigne.produits || projet.EstNote) return;
            // Move is allowed only for a valid source row. DragDrop acts only when the effect is
            // Move.
            e.Effect = DragDropEffects.Move;
        }

        private void dgvGroupes_DragDrop(object sender, DragEventArgs e)
        {
            // DragEventArgs gives screen coordinates, so they are converted before the hit test.
            Point clientPoint = dgvGroupes.PointToClient(new Point(e.X, e.Y));
            rowIndexOfItemUnderMouseToDrop = dgvGroupes.HitTest(clientPoint.X, clientPoint.Y).RowIndex;
            if (rowIndexOfItemUnderMouseToDrop <= -1 || rowIndexOfItemUnderMouseToDrop >= lstProjetsMateriaux.Count) return;
            if (e.Effect == DragDropEffects.Move)
            {
                var projetToSwitch = lstProjetsMateriaux[rowIndexFromMouseDown];
                var projetToReplace = lstProjetsMateriaux[rowIndexOfItemUnderMouseToDrop];
                if (projetToSwitch != null && projetToReplace != null)
                {
                    // The target must have the same row type as the source and must not be a note,
                    // so a product can land only on another real product row.
                    if (projetToReplace.TypeDeLigne != projetToSwitch.TypeDeLigne || projetToReplace.EstNote)
                    {
                        string message = string.Empty;
                        message = Langue.IsAnglais() ? "You must select another valid product to insert the selected one" : "Vous devez sélectionner un produit valide pour déplacer celui sélectionné";
                        MessageBox.Show(message, "Attention");
                        return;
                    }
                    if (projetToReplace.IdGroupe != projetToSwitch.IdGroupe)
                    {
                        string message = string.Empty;
                        message = Langue.IsAnglais() ? "You cannot switch this product to another group" : "Vous ne pouvez pas déplacer ce produit dans un autre groupe";
                        MessageBox.Show(message, "Attention");
                        return;
                    }
                    // Dropping a row on itself changes nothing, so no query is built.
                    if (rowIndexFromMouseDown == rowIndexOfItemUnderMouseToDrop)
                    {
                        return;
                    }
                    this.Cursor = Cursors.AppStarting;
                    var lstAvant = new List<Projet>();
                    // Snapshot of the group's products in their pre-move order. The list holds the
                    // same objects, so their OrdreLigne values change in place below, but the list
                    // order still records how things stood before.
                    lstAvant.InsertRange(0, lstProjetsMateriaux.FindAll(pr => pr.TypeDeLigne == Projet.TypeLigne.produits && !pr.EstNote && pr.IdGroupe == projetToSwitch.IdGroupe));
                    lstAvant = lstAvant.OrderBy(o => o.OrdreLigne).ToList();
                    string query = string.Empty;
                    // The direction comes from grid row indexes, not from OrdreLigne values.
                    if (rowIndexFromMouseDown > rowIndexOfItemUnderMouseToDrop)
                    {
                        int orignalLigne = projetToSwitch.OrdreLigne;
                        projetToSwitch.OrdreLigne = projetToReplace.OrdreLigne;
                        // Moving up: the source takes the target's order, and the target and the
                        // rows between shift down by one. Example with orders 1–4, dragging order
                        // 4 onto order 2: the source becomes 2, the target 3, and the old 3
                        // becomes 4.
                        projetToReplace.OrdreLigne++;
                        // The target is left out because it was already incremented. Including it
                        // here would shift it twice.
                        foreach (var projet in lstProjetsMateriaux.FindAll(pr => pr.TypeDeLigne == Projet.TypeLigne.produits && !pr.EstNote && pr.IdGroupe == projetToSwitch.IdGroupe && pr.OrdreLigne > projetToSwitch.OrdreLigne && pr.OrdreLigne < orignalLigne && pr.IdProjet != projetToReplace.IdProjet))
                        {
                            projet.OrdreLigne++;
                            query += projet.UpdateOrdreLigneString();
                        }
                        query += projetToSwitch.UpdateOrdreLigneString();
                        query += projetToReplace.UpdateOrdreLigneString();
                    }
                    else
                    {
                        int orignalLigne = projetToSwitch.OrdreLigne;
                        projetToSwitch.OrdreLigne = projetToReplace.OrdreLigne;
                        // Moving down: the source takes the target's order, and the target and the
                        // rows between shift up by one. Example, dragging order 1 onto order 3:
                        // the source becomes 3, the target 2, and the old 2 becomes 1.
                        projetToReplace.OrdreLigne--;
                        foreach (var projet in lstProjetsMateriaux.FindAll(pr => pr.TypeDeLigne == Projet.TypeLigne.produits && !pr.EstNote && pr.IdGroupe == projetToSwitch.IdGroupe && pr.OrdreLigne > orignalLigne && pr.OrdreLigne < projetToSwitch.OrdreLigne && pr.IdProjet != projetToReplace.IdProjet))
                        {
                            projet.OrdreLigne--;
                            query += projet.UpdateOrdreLigneString();
                        }
                        query += projetToSwitch.UpdateOrdreLigneString();
                        query += projetToReplace.UpdateOrdreLigneString();
                    }
                    // The group's products after renumbering are passed together with the
                    // snapshot, and any extra SQL that results is added to the same query.
                    var lstApres = lstProjetsMateriaux.FindAll(pr => pr.TypeDeLigne == Projet.TypeLigne.produits && !pr.EstNote && pr.IdGroupe == projetToSwitch.IdGroupe);
                    query += traiterGroupeSimilaireMateriaux(lstAvant, projetToSwitch.IdGroupe, lstApres);
                    // The scroll position is saved before the grid is refilled, so the view can
                    // come back to where it was.
                    currentScrollingIndex = dgvGroupes.FirstDisplayedScrollingRowIndex;
                    // The query runs only when an update was built. Its result is kept in
                    // isModify.
                    if (!string.IsNullOrWhiteSpace(query)) isModify = Projet.ExecuteQueryText(query);
                    // The grid is rebuilt from the saved data so the new row order is shown.
                    RemplirTblTotalMateriaux(true, true);
                    this.Cursor = Cursors.Default;
                }
            }
        }
    }
}
