/*
 * Handles the events of the detail grid on the preparation form, where each row index points to
 * the VmLivraison entry at the same position in lstDetails. CellBeginEdit decides which cells may
 * be edited, based on the line type and on idLivraison. CellValuePushed writes edited values back
 * into the entry: notes are saved right away, quantities are kept as text and flagged as modified,
 * and header-line checkboxes update the selection through ChangerLignesSelectionnes. The selection
 * column header is drawn as an image, and double-clicking it toggles every header line at once.
 */
using Microsoft.SqlServer.Server;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;
using System;
using System.CodeDom;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmBonPreparation : QRibbonForm
    {
        #region Évènements

        private void dgvDetail_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Skips the header row (-1), a null list and any index past the list. Header lines
            // cannot edit notes or details, and detail lines cannot edit quantities. A header line
            // may edit the shipped quantity only when idLivraison > 0, and the quantity to deliver
            // only when it is not. For example, a header line with idLivraison 5 can edit
            // ColQteExpedie but not ColQteALivrer.
            if (e.RowIndex > -1 && lstDetails != null && e.RowIndex < lstDetails.Count)
            {
                //Un bon de travail ne doit pas être modifiable
                if (idLivraison == 0 && action == Action.modification)
                {
                    // Cancels every edit in this case, before any of the per-column rules below
                    // are checked.
                    e.Cancel = true;
                }
                else if (lstDetails[e.RowIndex].TypeDeLigne == VmLivraison.TypeLigne.entete && (dgvDetail.Columns[e.ColumnIndex].Name == ColNote.Name || dgvDetail.Columns[e.ColumnIndex].Name == ColDetails.Name))
                    e.Cancel = true;
                else if (lstDetails[e.RowIndex].TypeDeLigne == VmLivraison.TypeLigne.detail && (dgvDetail.Columns[e.ColumnIndex].Name == ColQteExpedie.Name || dgvDetail.Columns[e.ColumnIndex].Name == ColQteALivrer.Name))
                    e.Cancel = true;
                else if (lstDetails[e.RowIndex].TypeDeLigne == VmLivraison.TypeLigne.entete && dgvDetail.Columns[e.ColumnIndex].Name == ColQteExpedie.Name && idLivraison <= 0)
                    e.Cancel = true;
                else if (lstDetails[e.RowIndex].TypeDeLigne == VmLivraison.TypeLigne.entete && dgvDetail.Columns[e.ColumnIndex].Name == ColQteALivrer.Name && idLivraison > 0)
                    e.Cancel = true;
            }
        }

        private void dgvDetail_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstDetails.Count)
            {
                VmLivraison vmLivraison = lstDetails[e.RowIndex];
                if (vmLivraison.TypeDeLigne == VmLivraison.TypeLigne.entete && dgvDetail.Columns[e.ColumnIndex].Name == ColProd.Name)
                {
                    // Reads the transaction line behind the header row to get its product and
                    // stock ids.
                    Transaction.Detail detail = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(vmLivraison.IdLigneTransaction);

                    if (detail.IdProduit != null)
                    {
                        string numProduit = string.Empty;
                        string numStock = string.Empty;
                        numProduit = Singleton.GetInstance.GetDatabase.GetProduit.GetNumProduitParId(detail.IdProduit.Value);
                        // With no stock id, numStock stays empty and the sheet opens with no stock
                        // preselected.
                        if (detail.IdStock != null)
                            numStock = Singleton.GetInstance.GetDatabase.GetStock.GetNumStockParId(detail.IdStock.Value).ToString();

                        frmFicheInventaire frmFicheInventaire;
                        // Users with the adjustment permission get the sheet in adjustment mode;
                        // everyone else can only consult.
                        if(Auth.Usager.Permissions.Ajustement)
                            frmFicheInventaire = new frmFicheInventaire(frmFicheInventaire.Mode.ajustement, true);
                        else
                            frmFicheInventaire = new frmFicheInventaire(frmFicheInventaire.Mode.consultation, true);

                        frmFicheInventaire.ProduitSelectionne = numProduit;
                        frmFicheInventaire.StockSelectionne = numStock;

                        frmFicheInventaire.ShowDialog();
                    }
                }
                else if (vmLivraison.TypeDeLigne == VmLivraison.TypeLigne.entete && dgvDetail.Columns[e.ColumnIndex].Name == ColSelectionne.Name)
                {
                    // Commits the checkbox edit at once, so the value reaches CellValuePushed on
                    // the click itself rather than when the cell loses focus.
                    dgvDetail.EndEdit();
                }
            }
        }

        /// <summary>
        /// An empty handler stops the grid from showing its default error dialog when a value
        /// cannot be displayed or parsed.
        /// </summary>
        private void dgvDetail_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void dgvDetail_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if(dgvDetail.Columns[e.ColumnIndex].Name == ColSelectionne.Name)
            {
                // Only the header cell of the selection column is custom drawn; its body cells
                // paint normally.
                if (dgvDetail.Columns[e.ColumnIndex].Name == ColSelectionne.Name && e.RowIndex == -1)
                {
                    e.PaintBackground(e.ClipBounds, false);

                    Point pt = e.CellBounds.Location;

                    // Centres the image horizontally: a 40-pixel cell with a 16-pixel image gives
                    // an offset of 12.
                    int offsetx = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
                    pt.X += offsetx;
                    // Places the image 7 pixels above the header's vertical middle; a 30-pixel
                    // header puts it 8 pixels below the top.
                    pt.Y += (dgvDetail.Columns[e.ColumnIndex].HeaderCell.Size.Height / 2 - 7);

                    imgColumnHeader.Draw(e.Graphics, pt, 0);

                    // Stops the default header painting from drawing over the image.
                    e.Handled = true;
                }
            }
        }

        private void dgvDetail_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 2 && lstDetails != null && lstDetails.Count > 0)
            {
                switch (dgvDetail.Columns[e.ColumnIndex].Name)
                {
                    case nameof(ColSelectionne):
                        // The new state is the inverse of the first header line's state. If the
                        // first of three header lines is checked, all three become unchecked,
                        // whatever their own values were.
                        if(lstDetails.Count(l => l.TypeDeLigne == VmLivraison.TypeLigne.entete) > 0)
                        {
                            dgvDetail.Rows[0].Cells[ColLigne.Index].Selected = true;
                            bool state = lstDetails.First(l => l.TypeDeLigne == VmLivraison.TypeLigne.entete).Selectionne;

                            lstDetails.FindAll(l => l.TypeDeLigne == VmLivraison.TypeLigne.entete).ForEach(l => { l.Selectionne = !state; });
                            this.ChangerLignesSelectionnes();
                        }
                        else
                            return;
                        // When there are no header lines, the early return above skips the
                        // Refresh.
                        break;
                }
                dgvDetail.Refresh();
            }
        }

        private void dgvDetail_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstDetails.Count)
            {
                if (dgvDetail.Columns[e.ColumnIndex].Name == ColDetails.Name)
                {
                    VmLivraison xLivraison = lstDetails[e.RowIndex];
                    // Notes are stored only on detail lines, so pushes on header lines are
                    // ignored.
                    if (xLivraison.TypeDeLigne == VmLivraison.TypeLigne.entete)
                        return;
                    xLivraison.Notes = Convert.ToString(e.Value);
                    // Saves the note immediately: against the delivery when there is one and the
                    // line is not ventilated, and otherwise through the work-order path.
                    if (idLivraison > 0 && xLivraison.LivraisonVentile == VmLivraison.Detaille.aucuneVentilation)
                        xLivraison.UpdateNoteEtPiece(idLivraison);
                    else
                        xLivraison.UpdateNoteEtPiecePourBonDeTravail();
                    dgvDetail.Refresh();
                }
                else if (dgvDetail.Columns[e.ColumnIndex].Name == ColSelectionne.Name)
                {
                    VmLivraison xLivraison = lstDetails[e.RowIndex];
                    // Only header lines carry a selection state.
                    if (xLivraison.TypeDeLigne == VmLivraison.TypeLigne.detail)
                        return;
                    xLivraison.Selectionne = Convert.ToBoolean(e.Value);
                    this.ChangerLignesSelectionnes();
                }
                else if (dgvDetail.Columns[e.ColumnIndex].Name == ColQteALivrer.Name)
                {
                    VmLivraison vmLivraison = lstDetails[e.RowIndex];
                    // The quantity is kept as raw text and not parsed here; ValeurModifie marks
                    // the entry as changed. Both quantity columns write to the same field, and
                    // CellBeginEdit leaves at most one of them editable for a header line.
                    vmLivraison.ValeurModifie = true;
                    vmLivraison.QteSaisieNouvelle = Convert.ToString(e.Value);
                }
                else if (dgvDetail.Columns[e.ColumnIndex].Name == ColQteExpedie.Name)
                {
                    VmLivraison vmLivraison = lstDetails[e.RowIndex];
                    vmLivraison.ValeurModifie = true;
                    vmLivraison.QteSaisieNouvelle = Convert.ToString(e.Value);
                }
            }
        }
        #endregion


    }
}
