/*
 * Styles the rows of dgvGroupesIns, hooks Column1_KeyPress onto the ColLogementIns editor, and
 * lets the user reorder lines by dragging them. Every handler finds the Projet behind a grid row
 * by using the row index directly into lstProjetsInstallation, so both must stay aligned. A drag
 * runs through four handlers in order: MouseDown records the start row and a drag box, MouseMove
 * starts DoDragDrop once the pointer leaves that box, DragOver allows Move only for draggable
 * lines, and DragDrop validates the target. DragDrop then renumbers OrdreLigne in memory, runs the
 * resulting SQL batch and refills the grid, with the fields rowIndexFromMouseDownIns and
 * dragBoxFromMouseDownIns carrying state between the handlers.
 */
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmGenererSoumission
    {
        /// <summary>
        /// Attaches Column1_KeyPress to the editing TextBox only while a ColLogementIns cell is
        /// being edited.
        /// </summary>
        private void dgvGroupesIns_EditingControlShowing(object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses its editing control across cells, so the handler is removed first on
            // every edit. Without this it would stay attached when editing other columns, or be
            // added again each time a ColLogementIns cell is edited. Removing a handler that is
            // not attached does nothing.
            e.Control.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(Column1_KeyPress);
            // Only the ColLogementIns column gets the key filter; in other columns the control is
            // left with no handler.
            if (dgvGroupesIns.Columns[dgvGroupesIns.CurrentCell.ColumnIndex].Name == ColLogementIns.Name)
            {
                System.Windows.Forms.TextBox tb = e.Control as System.Windows.Forms.TextBox;
                if (tb != null)
                {
                    tb.KeyPress += new System.Windows.Forms.KeyPressEventHandler(Column1_KeyPress);
                }
            }
        }

        /// <summary>
        /// Picks fonts, colours and indentation for each cell from the TypeDeLigne of its Projet.
        /// The if/else-if chain chooses at most one line-type branch. The block at the end then
        /// runs on its own and overrides font and colour in the ColProduitIns column.
        /// </summary>
        private void dgvGroupesIns_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            // Guards against header rows (-1) and any grid row with no matching entry in
            // lstProjetsInstallation.
            if (e.RowIndex > -1 && e.RowIndex < lstProjetsInstallation.Count)
            {
                Projet projet = lstProjetsInstallation[e.RowIndex];
                if (projet.TypeDeLigne == Projet.TypeLigne.groupe)
                {
                    e.CellStyle.Font = bfont;
                    // This sets the row's persisted DefaultCellStyle, not just the style of this
                    // paint pass, so the yellow stays on the row.
                    dgvGroupesIns.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Yellow;
                    // Selection colours are made equal to the normal colours so a selected group
                    // row does not look highlighted, except in the ColProduitIns cell, which keeps
                    // the normal selection look.
                    if (dgvGroupesIns.Columns[e.ColumnIndex].Name != ColProduitIns.Name)
                    {
                        e.CellStyle.SelectionBackColor = e.CellStyle.BackColor;
                        e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
                    }
                }
                else if (projet.TypeDeLigne == Projet.TypeLigne.total)
                {
                    // A total row uses noteFont when it belongs to a note (EstNote) and the bold
                    // bfont otherwise.
                    if (!projet.EstNote)
                        e.CellStyle.Font = bfont;
                    else e.CellStyle.Font = noteFont;
                    // A total that carries a group name is painted yellow like a group header.
                    // Unnamed totals get indentation instead.
                    if (!String.IsNullOrWhiteSpace(projet.NomGroupe))
                    {
                        dgvGroupesIns.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Yellow;
                    }
                    else
                    {
                        // A sub-group total (DescriptionPose set and IdSousGroupe above 0) is
                        // indented 25 pixels in both the product and description cells, which
                        // lines it up with the sub-group's product rows below.
                        if (!String.IsNullOrWhiteSpace(projet.DescriptionPose) && projet.IdSousGroupe > 0)
                        {
                            dgvGroupesIns[ColProduitIns.Index, e.RowIndex].Style.Padding = new System.Windows.Forms.Padding(25, 0, 0, 0);
                            dgvGroupesIns[ColDescriptionIns.Index, e.RowIndex].Style.Padding = new System.Windows.Forms.Padding(25, 0, 0, 0);
                        }
                        // For note detail lines, the description is indented 15 pixels when
                        // DescriptionPose is blank and 35 pixels when it is set, so details under
                        // a sub-group sit deeper.
                        if (projet.EstDetailNote)
                        {
                            if (String.IsNullOrWhiteSpace(projet.DescriptionPose))
                            {
                                dgvGroupesIns[ColDescriptionIns.Index, e.RowIndex].Style.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
                            }
                            else
                            {
                                dgvGroupesIns[ColDescriptionIns.Index, e.RowIndex].Style.Padding = new System.Windows.Forms.Padding(35, 0, 0, 0);
                            }
                        }
                    }
                    // Total rows never show a selection highlight: the selection colours copy the
                    // normal colours.
                    e.CellStyle.SelectionBackColor = e.CellStyle.BackColor;
                    e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
                }
                else if (projet.TypeDeLigne == Projet.TypeLigne.vide)
                {
                    // Empty separator rows (vide) likewise show no selection highlight.
                    e.CellStyle.SelectionBackColor = e.CellStyle.BackColor;
                    e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
                }
                else if (projet.TypeDeLigne == Projet.TypeLigne.produits && projet.IdSousGroupe > 0)
                {
                    // Products inside a sub-group (IdSousGroupe above 0) use ufont and a 25-pixel
                    // indent. Their quantity cell is red when Modifie is true and black otherwise.
                    e.CellStyle.Font = ufont;
                    dgvGroupesIns[ColProduitIns.Index, e.RowIndex].Style.Padding = new System.Windows.Forms.Padding(25, 0, 0, 0);
                    dgvGroupesIns[ColDescriptionIns.Index, e.RowIndex].Style.Padding = new System.Windows.Forms.Padding(25, 0, 0, 0);
                    if (projet.Modifie && dgvGroupesIns.Columns[e.ColumnIndex].Name == ColQuantiteIns.Name)
                        e.CellStyle.ForeColor = Color.Red;
                    else if (dgvGroupesIns.Columns[e.ColumnIndex].Name == ColQuantiteIns.Name)
                        e.CellStyle.ForeColor = Color.Black;
                }
                else if(projet.TypeDeLigne == Projet.TypeLigne.produits && (dgvGroupesIns.Columns[e.ColumnIndex].Name == ColQuantiteIns.Name ||
                    dgvGroupesIns.Columns[e.ColumnIndex].Name == ColLogementIns.Name))
                {
                    // Reached only for products with IdSousGroupe of 0 or less, because sub-group
                    // products take the previous branch. Here both the quantity and ColLogementIns
                    // cells turn red when the line is Modifie.
                    if (projet.Modifie)
                        e.CellStyle.ForeColor = Color.Red;
                    else
                        e.CellStyle.ForeColor = Color.Black;
                }
                else if ((projet.TypeDeLigne == Projet.TypeLigne.note && dgvGroupesIns.Columns[e.ColumnIndex].Name == ColDescriptionIns.Name))
                {
                    // Note rows style only their description cell: noteFont, with a 35-pixel
                    // indent for detail notes and a 15-pixel indent otherwise.
                    e.CellStyle.Font = noteFont;
                    if (projet.EstDetailNote)
                    {
                        dgvGroupesIns[ColDescriptionIns.Index, e.RowIndex].Style.Padding = new System.Windows.Forms.Padding(35, 0, 0, 0);
                    }
                    else
                    {
                        dgvGroupesIns[ColDescriptionIns.Index, e.RowIndex].Style.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
                    }
                }
                // Runs after the chain for product and sub-group rows, so in the ColProduitIns
                // cell colproduitFont and HotTrack replace any font or colour set above, such as
                // ufont.
                if ((projet.TypeDeLigne == Projet.TypeLigne.produits || projet.TypeDeLigne == Projet.TypeLigne.sousgroupe) &&
                    dgvGroupesIns.Columns[e.ColumnIndex].Name == ColProduitIns.Name)
                {
                    e.CellStyle.Font = colproduitFont;
                    e.CellStyle.ForeColor = SystemColors.HotTrack;
                }
            }
        }

        /// <summary>
        /// Records the pressed row and builds the drag threshold box. Only product or sub-group
        /// lines that are not notes can start a drag.
        /// </summary>
        private void dgvGroupesIns_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // HitTest returns -1 for clicks outside any row. The value is kept in a field because
            // MouseMove, DragOver and DragDrop all read it later.
            rowIndexFromMouseDownIns = dgvGroupesIns.HitTest(e.X, e.Y).RowIndex;
            if (rowIndexFromMouseDownIns > -1 && rowIndexFromMouseDownIns < lstProjetsInstallation.Count)
            {
                Projet projet = lstProjetsInstallation[rowIndexFromMouseDownIns];
                // Group, total, empty and note lines return here, so no drag box is set for them.
                if ((projet.TypeDeLigne != Projet.TypeLigne.produits && projet.TypeDeLigne != Projet.TypeLigne.sousgroupe) || projet.EstNote)
                    return;

                // Commits any cell being edited before a drag can start, so a pending edit is not
                // lost when the grid is refilled after a drop.
                dgvGroupesIns.EndEdit();
                if (rowIndexFromMouseDownIns != -1)
                {
                    Size dragSize = SystemInformation.DragSize;
                    // The box is centred on the press point and is SystemInformation.DragSize
                    // wide. If DragSize is 4×4, a press at (100,50) gives a box from (98,48) to
                    // (102,52), and a drag starts only after the pointer leaves it.
                    dragBoxFromMouseDownIns = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
                }
                else
                    dragBoxFromMouseDownIns = Rectangle.Empty;
            }
        }

        /// <summary>
        /// Starts the drag once the left button is held and the pointer has moved outside
        /// dragBoxFromMouseDownIns. This avoids a drag on a simple click.
        /// </summary>
        private void dgvGroupesIns_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // The start row is checked again here because MouseMove also fires for moves that
                // did not begin on a draggable line.
                if (rowIndexFromMouseDownIns > -1 && rowIndexFromMouseDownIns < lstProjetsInstallation.Count)
                {
                    Projet projet = lstProjetsInstallation[rowIndexFromMouseDownIns];
                    if ((projet.TypeDeLigne != Projet.TypeLigne.produits && projet.TypeDeLigne != Projet.TypeLigne.sousgroupe) || projet.EstNote)
                        return;
                    int rowIndex = dgvGroupesIns.HitTest(e.X, e.Y).RowIndex;
                    // The pointer must be over a row; the drop row itself is checked later in
                    // DragDrop.
                    if (rowIndex > -1 && rowIndex <= lstProjetsInstallation.Count)
                        if (dragBoxFromMouseDownIns != Rectangle.Empty && !dragBoxFromMouseDownIns.Contains(e.X, e.Y))
                        {
                            DataGridViewRow rowToMove = dgvGroupesIns.Rows[rowIndexFromMouseDownIns];
                            // DoDragDrop carries the DataGridViewRow and allows only Move. The
                            // call blocks until the drop ends, so DragOver and DragDrop run while
                            // it is active.
                            DragDropEffects dropEffect = dgvGroupesIns.DoDragDrop(rowToMove, DragDropEffects.Move);
                        }
                }
            }
        }

        /// <summary>
        /// Sets Move only when the drag started on a draggable line. Otherwise the effect stays
        /// None, so WinForms raises no DragDrop for it.
        /// </summary>
        private void dgvGroupesIns_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (rowIndexFromMouseDownIns > -1 && rowIndexFromMouseDownIns < lstProjetsInstallation.Count)
            {
                Projet projet = lstProjetsInstallation[rowIndexFromMouseDownIns];
                if ((projet.TypeDeLigne != Projet.TypeLigne.produits && projet.TypeDeLigne != Projet.TypeLigne.sousgroupe) || projet.EstNote)
                    return;
                e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Validates the drop, shifts OrdreLigne for the moved line, the target and the lines
        /// between them, then saves the changes as one SQL batch and refills the grid.
        /// </summary>
        private void dgvGroupesIns_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // DragEventArgs gives screen coordinates, so they are converted to grid client
            // coordinates before HitTest.
            Point clientPoint = dgvGroupesIns.PointToClient(new Point(e.X, e.Y));
            rowIndexOfItemUnderMouseToDropIns = dgvGroupesIns.HitTest(clientPoint.X, clientPoint.Y).RowIndex;
            if (rowIndexOfItemUnderMouseToDropIns > -1 && rowIndexOfItemUnderMouseToDropIns < lstProjetsInstallation.Count)
                if (e.Effect == DragDropEffects.Move)
                {
                    // rowIndexFromMouseDownIns is not range-checked here. It relies on DragOver,
                    // which set Move only after validating that index.
                    Projet projetToSwitch = lstProjetsInstallation[rowIndexFromMouseDownIns];
                    Projet projetToReplace = lstProjetsInstallation[rowIndexOfItemUnderMouseToDropIns];
                    if (projetToSwitch != null && projetToReplace != null)
                    {
                        // The rejection branches below allow only these moves: a sub-group header
                        // or top-level product onto another sub-group header or a top-level
                        // product, and a sub-group product onto a product of the same sub-group.
                        // Every other pairing shows the same message and stops.
                        if (projetToSwitch.TypeDeLigne == Projet.TypeLigne.sousgroupe &&
                            projetToReplace.TypeDeLigne != Projet.TypeLigne.sousgroupe &&
                            projetToReplace.TypeDeLigne != Projet.TypeLigne.produits)
                        {
                            string str = string.Empty;
                            if (Langue.IsAnglais())
                                str = "You must select another valid product to insert the selected one";
                            else
                                str = "Vous devez sélectionner un produit valide pour déplacer celui sélectionné";
                            MessageBox.Show(str, "Attention");
                            return;
                        }
                        else if (projetToSwitch.TypeDeLigne == Projet.TypeLigne.sousgroupe &&
                            projetToReplace.TypeDeLigne == Projet.TypeLigne.produits && projetToReplace.IdSousGroupe > 0)
                        {
                            // A sub-group header cannot be dropped onto a product that belongs to
                            // a sub-group.
                            string str = string.Empty;
                            if (Langue.IsAnglais())
                                str = "You must select another valid product to insert the selected one";
                            else
                                str = "Vous devez sélectionner un produit valide pour déplacer celui sélectionné";
                            MessageBox.Show(str, "Attention");
                            return;

                        }
                        else if (projetToSwitch.TypeDeLigne == Projet.TypeLigne.produits && projetToSwitch.IdSousGroupe == 0 &&
                            projetToReplace.TypeDeLigne != Projet.TypeLigne.sousgroupe &&
                            projetToReplace.TypeDeLigne != Projet.TypeLigne.produits)
                        {
                            // A top-level product (IdSousGroupe 0) must be dropped onto a
                            // sub-group header or a product.
                            string str = string.Empty;
                            if (Langue.IsAnglais())
                                str = "You must select another valid product to insert the selected one";
                            else
                                str = "Vous devez sélectionner un produit valide pour déplacer celui sélectionné";
                            MessageBox.Show(str, "Attention");
                            return;

                        }
                        else if (projetToSwitch.TypeDeLigne == Projet.TypeLigne.produits && projetToSwitch.IdSousGroupe == 0 &&
                            projetToReplace.TypeDeLigne == Projet.TypeLigne.produits && projetToReplace.IdSousGroupe > 0)
                        {
                            // A top-level product cannot be dropped onto a product inside a
                            // sub-group.
                            string str = string.Empty;
                            if (Langue.IsAnglais())
                                str = "You must select another valid product to insert the selected one";
                            else
                                str = "Vous devez sélectionner un produit valide pour déplacer celui sélectionné";
                            MessageBox.Show(str, "Attention");
                            return;
                        }
                        else if (projetToSwitch.TypeDeLigne == Projet.TypeLigne.produits && projetToSwitch.IdSousGroupe > 0 &&
                             projetToReplace.TypeDeLigne == Projet.TypeLigne.produits && projetToReplace.IdSousGroupe <= 0)
                        {
                            // A product inside a sub-group cannot be dropped onto a top-level
                            // product.
                            string str = string.Empty;
                            if (Langue.IsAnglais())
                                str = "You must select another valid product to insert the selected one";
                            else
                                str = "Vous devez sélectionner un produit valide pour déplacer celui sélectionné";
                            MessageBox.Show(str, "Attention");
                            return;
                        }
                        else if (projetToSwitch.TypeDeLigne == Projet.TypeLigne.produits && projetToSwitch.IdSousGroupe > 0 &&
                             projetToReplace.TypeDeLigne != Projet.TypeLigne.produits)
                        {
                            // A product inside a sub-group cannot be dropped onto any non-product
                            // line.
                            string str = string.Empty;
                            if (Langue.IsAnglais())
                                str = "You must select another valid product to insert the selected one";
                            else
                                str = "Vous devez sélectionner un produit valide pour déplacer celui sélectionné";
                            MessageBox.Show(str, "Attention");
                            return;
                        }
                        else if (projetToSwitch.TypeDeLigne == Projet.TypeLigne.produits && projetToSwitch.IdSousGroupe > 0 &&
                            projetToReplace.IdSousGroupe != projetToSwitch.IdSousGroupe)
                        {
                            // A product inside a sub-group can only move within its own sub-group.
                            string str = string.Empty;
                            if (Langue.IsAnglais())
                                str = "You must select another valid product to insert the selected one";
                            else
                                str = "Vous devez sélectionner un produit valide pour déplacer celui sélectionné";
                            MessageBox.Show(str, "Attention");
                            return;
                        }

                        // Even when the line types match, the target must be in the same IdGroupe,
                        // so lines never move between groups.
                        if (projetToReplace.IdGroupe != projetToSwitch.IdGroupe)
                        {
                            string str = string.Empty;
                            if (Langue.IsAnglais())
                                str = "You cannot switch this product to another group";
                            else
                                str = "Vous ne pouvez pas déplacer ce produit dans un autre groupe";
                            MessageBox.Show(str, "Attention");
                            return;
                        }
                        // Dropping a line back onto its own row passes every check above but
                        // changes nothing, so it ends here before any work is done.
                        if (rowIndexFromMouseDownIns == rowIndexOfItemUnderMouseToDropIns)
                        {
                            return;
                        }
                        // The cursor is set only after all early returns, so each path that
                        // changes it resets it at the end.
                        Cursor = Cursors.AppStarting;
                        bool isSousGroupe = false;
                        // isSousGroupe marks a move inside one sub-group. Such moves renumber only
                        // that sub-group's products and skip traiterGroupeSimilaireInstallation.
                        if (projetToSwitch.TypeDeLigne == Projet.TypeLigne.produits && projetToSwitch.IdSousGroupe > 0)
                            isSousGroupe = true;
                        List<Projet> lstProjetsProduitsFichePose = new List<Projet>();
                        if (!isSousGroupe)
                        {
                            // Records the group's top-level lines before any renumbering: products
                            // with IdSousGroupe 0 and sub-group headers that are not notes. The
                            // list is later passed to traiterGroupeSimilaireInstallation.
                            lstProjetsProduitsFichePose.InsertRange(0, lstProjetsInstallation
                            .FindAll(pr => (pr.TypeDeLigne == Projet.TypeLigne.produits && pr.IdSousGroupe == 0 || pr.TypeDeLigne == Projet.TypeLigne.sousgroupe)
                            && !pr.EstNote
                             && pr.IdGroupe == projetToSwitch.IdGroupe));
                            lstProjetsProduitsFichePose.OrderBy(o => o.OrdreLigne).ToList();
                        }
                        string sqlQueries = string.Empty;
                        // Grid row order decides the direction. A start row below the target means
                        // the line moves up; otherwise it moves down.
                        if (rowIndexFromMouseDownIns > rowIndexOfItemUnderMouseToDropIns)

                        {
                            if ((projetToSwitch.TypeDeLigne == Projet.TypeLigne.produits && projetToSwitch.IdSousGroupe == 0) || projetToSwitch.TypeDeLigne == Projet.TypeLigne.sousgroupe)
                            {
                                int orignalLigne = projetToSwitch.OrdreLigne;
                                projetToSwitch.OrdreLigne = projetToReplace.OrdreLigne;
                                projetToReplace.OrdreLigne = projetToReplace.OrdreLigne + 1;
                            
                                // FindAll builds its result before the loop changes anything, so
                                // each line is shifted once. The filter is read after the dragged
                                // line's update, so it excludes that line and takes the lines
                                // strictly between its new and old order. In the example, the old
                                // orders 3 and 4 become 4 and 5, leaving 1 to 5 with no gaps.
                                foreach (Projet pr in lstProjetsInstallation
                           .FindAll(pr => (pr.TypeDeLigne == Projet.TypeLigne.produits && pr.IdSousGroupe == 0 || pr.TypeDeLigne == Projet.TypeLigne.sousgroupe) && (!pr.EstNote
                            && pr.IdGroupe == projetToSwitch.IdGroupe && pr.OrdreLigne > projetToSwitch.OrdreLigne &&
                            pr.OrdreLigne < orignalLigne) && pr.IdProjet != projetToReplace.IdProjet))
                                {
                                    pr.OrdreLigne = pr.OrdreLigne + 1;
                                    sqlQueries += pr.UpdateOrdreLigneString();
                                }
                            
                                // Each changed line adds its own update statement to sqlQueries,
                                // so the whole move is saved as one batch.
                                sqlQueries += projetToSwitch.UpdateOrdreLigneString();
                                sqlQueries += projetToReplace.UpdateOrdreLigneString();
                                // lstInitial is the group's top-level lines re-sorted by their new
                                // OrdreLigne, passed alongside the list captured before the move.
                                List<Projet> lstInitial = lstProjetsInstallation
                        .FindAll(pr => (pr.TypeDeLigne == Projet.TypeLigne.produits && pr.IdSousGroupe == 0 || pr.TypeDeLigne == Projet.TypeLigne.sousgroupe) && !pr.EstNote
                            && pr.IdGroupe == projetToSwitch.IdGroupe).OrderBy(o => o.OrdreLigne).ToList();

                            
                                // The SQL that traiterGroupeSimilaireInstallation returns for this
                                // group is appended to the same batch.
                                sqlQueries += traiterGroupeSimilaireInstallation(lstProjetsProduitsFichePose, projetToSwitch.IdGroupe, lstInitial);

                            }
                            else if (projetToSwitch.TypeDeLigne == Projet.TypeLigne.produits && projetToSwitch.IdSousGroupe > 0)
                            {
                                // Same upward shift, but limited to products of the dragged line's
                                // sub-group.
                                int orignalLigne = projetToSwitch.OrdreLigne;
                                projetToSwitch.OrdreLigne = projetToReplace.OrdreLigne;
                                projetToReplace.OrdreLigne = projetToReplace.OrdreLigne + 1;
                               
                                // Only products with the same IdSousGroupe and IdGroupe between
                                // the new and old positions move down one place; the target is
                                // excluded because it was already shifted.
                                foreach (Projet pr in lstProjetsInstallation
                            .FindAll(pr => (pr.TypeDeLigne == Projet.TypeLigne.produits && pr.IdSousGroupe == projetToSwitch.IdSousGroupe) && (!pr.EstNote
                             && pr.IdGroupe == projetToSwitch.IdGroupe && pr.OrdreLigne > projetToSwitch.OrdreLigne &&
                             pr.OrdreLigne < orignalLigne) && pr.IdProjet != projetToReplace.IdProjet))
                                {
                                    pr.OrdreLigne = pr.OrdreLigne + 1;
                                    sqlQueries += pr.UpdateOrdreLigneString();
                                }
                               
                                sqlQueries += projetToSwitch.UpdateOrdreLigneString();
                                sqlQueries += projetToReplace.UpdateOrdreLigneString();
                               
                            }
                        }
                        else
                        {
                            if ((projetToSwitch.TypeDeLigne == Projet.TypeLigne.produits && projetToSwitch.IdSousGroupe == 0) || projetToSwitch.TypeDeLigne == Projet.TypeLigne.sousgroupe)
                            {
                                int orignalLigne = projetToSwitch.OrdreLigne;
                                projetToSwitch.OrdreLigne = projetToReplace.OrdreLigne;
                                projetToReplace.OrdreLigne = projetToReplace.OrdreLigne - 1;
                                // Lines strictly between the old and new positions, other than the
                                // target, each move up one. In the example the old order 3 becomes
                                // 2, leaving 1 to 5 with no gaps.
                                foreach (Projet pr in lstProjetsInstallation
                           .FindAll(pr => (pr.TypeDeLigne == Projet.TypeLigne.produits && pr.IdSousGroupe == 0 || pr.TypeDeLigne == Projet.TypeLigne.sousgroupe) && !pr.EstNote
                            && pr.IdGroupe == projetToSwitch.IdGroupe && pr.OrdreLigne < projetToSwitch.OrdreLigne &&
                            pr.OrdreLigne > orignalLigne && pr.IdProjet != projetToReplace.IdProjet))
                                {
                                    pr.OrdreLigne = pr.OrdreLigne - 1;
                                    sqlQueries += pr.UpdateOrdreLigneString();
                                }
                        
                                sqlQueries += projetToSwitch.UpdateOrdreLigneString();
                                sqlQueries += projetToReplace.UpdateOrdreLigneString();
                                // As in the upward case, the group's top-level lines are re-sorted
                                // by their new order for traiterGroupeSimilaireInstallation.
                                List<Projet> lstInitial = lstProjetsInstallation
                        .FindAll(pr => (pr.TypeDeLigne == Projet.TypeLigne.produits && pr.IdSousGroupe == 0 || pr.TypeDeLigne == Projet.TypeLigne.sousgroupe) && !pr.EstNote
                            && pr.IdGroupe == projetToSwitch.IdGroupe).OrderBy(o => o.OrdreLigne).ToList();

                              
                                sqlQueries += traiterGroupeSimilaireInstallation(lstProjetsProduitsFichePose, projetToSwitch.IdGroupe, lstInitial);
                               
                            }
                            else if (projetToSwitch.TypeDeLigne == Projet.TypeLigne.produits && projetToSwitch.IdSousGroupe > 0)
                            {

                                int orignalLigne = projetToSwitch.OrdreLigne;
                                projetToSwitch.OrdreLigne = projetToReplace.OrdreLigne;
                                projetToReplace.OrdreLigne = projetToReplace.OrdreLigne - 1;
                               
                                // Downward shift within one sub-group: only products with the same
                                // IdSousGroupe and IdGroupe between the old and new positions move
                                // up one place.
                                foreach (Projet pr in lstProjetsInstallation
                           .FindAll(pr => (pr.TypeDeLigne == Projet.TypeLigne.produits && pr.IdSousGroupe == projetToSwitch.IdSousGroupe) && !pr.EstNote
                            && pr.IdGroupe == projetToSwitch.IdGroupe && pr.OrdreLigne < projetToSwitch.OrdreLigne &&
                            pr.OrdreLigne > orignalLigne && pr.IdProjet != projetToReplace.IdProjet))
                                {
                                    pr.OrdreLigne = pr.OrdreLigne - 1;
                                    sqlQueries += pr.UpdateOrdreLigneString();
                                }
                               
                                sqlQueries += projetToSwitch.UpdateOrdreLigneString();
                                sqlQueries += projetToReplace.UpdateOrdreLigneString();

                            }
                        }
                        // The first visible row is saved before the grid is refilled, because the
                        // refill resets scrolling.
                        currentScrollingIndexIns = dgvGroupesIns.FirstDisplayedScrollingRowIndex;
                        // The batch runs only when a branch produced statements; its result is
                        // stored in isModify.
                        if (!String.IsNullOrWhiteSpace(sqlQueries))
                            isModify = Projet.ExecuteQueryText(sqlQueries);
                        // The grid is rebuilt from the data after the move, so it shows the new
                        // order instead of moving the row in place.
                        RemplirTblTotalInstallation(true, true);
                        Cursor = Cursors.Default;
                    }
                }
        }
    }
}
