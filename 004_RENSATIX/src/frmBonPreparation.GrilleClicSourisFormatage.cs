/*
 * Handles two events of the detail grid: a right click that may open a shared context menu, and
 * per-cell formatting. Both read the row's VmLivraison from lstDetails by row index, together with
 * the form state fields appelePar, action and idLivraison. The click handler shows only one of the
 * two menu items before opening contextMenuStrip1 at the cursor. The formatting handler only sets
 * cell styles and makes no database calls.
 */
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using RENSATIX.VirtualMode;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmBonPreparation : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        private void dgvDetail_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Column-header clicks give row index -1, so only right clicks on data rows pass, and
            // only when the form was opened from the list.
            if (e.RowIndex > -1 && e.Button == MouseButtons.Right && appelePar == AppelePar.liste)
            {
                // Grid rows past the end of lstDetails have no backing item, so they are ignored.
                if (e.RowIndex < lstDetails.Count)
                {
                    if (action == Action.modification)
                    {
                        // In modification mode, no menu opens while the number field is blank.
                        if (string.IsNullOrWhiteSpace(txtNumero.Text))
                        {
                            return;
                        }
                    }

                    VmLivraison vm = lstDetails[e.RowIndex];

                    if (vm.TypeDeLigne == VmLivraison.TypeLigne.detail)
                    {
                        // Detail rows get no menu until the delivery has an id.
                        if (idLivraison == 0)
                        {
                            return;
                        }

                        // The column index is tested first because the Columns indexer cannot take
                        // the row-header value of -1.
                        if (e.ColumnIndex > -1 && dgvDetail.Columns[e.ColumnIndex].Name == this.ColNote.Name)
                        {
                            if (!String.IsNullOrWhiteSpace(vm.Pieces))
                            {
                                mnuModifierPriorite.Visible = false;
                                mnuSupprimerPieces.Visible = true;
                                // Selecting the note cell marks which row the piece-removal item
                                // applies to.
                                dgvDetail.Rows[e.RowIndex].Cells[ColNote.Index].Selected = true;
                                contextMenuStrip1.Show(Cursor.Position);
                            }
                        }
                    }
                    else if (vm.TypeDeLigne == VmLivraison.TypeLigne.entete)
                    {
                        // Header rows chain three lookups: transaction detail, then product, then
                        // category; a missing link at any step means no menu.
                        Detail detail = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(vm.IdLigneTransaction);
                        if (detail == null) return;

                        Produit produit = null;
                        Categories cat = null;
                        if (detail.IdProduit != null)
                        {
                            produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(detail.IdProduit.Value);
                        }

                        if (produit != null)
                        {
                            cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);
                        }

                        // The priority item needs a reserving or non-inventory category, a
                        // positive stock id and quantity left to ship; with 5 sold and 5 shipped
                        // the remainder is 0, so no menu, and null quantities count as 0.
                        if (cat != null && (cat.ModeDeReservation != Categories.ModeReservation.nonApplicable
                            || cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)
                            && detail.IdStock.HasValue && detail.IdStock.Value > 0 && (detail.QteVendue ?? 0) - (detail.QteExpedie ?? 0) > 0)
                        {
                            dgvDetail.Rows[e.RowIndex].Cells[ColDescription.Index].Selected = true;
                            mnuModifierPriorite.Visible = true;
                            mnuSupprimerPieces.Visible = false;
                            contextMenuStrip1.Show(Cursor.Position);
                        }
                    }
                }
            }
        }

        private void dgvDetail_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The row bounds check and the list of five columns leave every other cell with its
            // default style.
            if (e.RowIndex > -1 && e.RowIndex < lstDetails.Count && (dgvDetail.Columns[e.ColumnIndex].Name == this.ColLocalisation.Name
                || dgvDetail.Columns[e.ColumnIndex].Name == this.ColQteALivrer.Name || dgvDetail.Columns[e.ColumnIndex].Name == this.ColProd.Name
                || dgvDetail.Columns[e.ColumnIndex].Name == this.ColQteExpedie.Name || dgvDetail.Columns[e.ColumnIndex].Name == this.ColDescription.Name))
            {
                VmLivraison vm = lstDetails[e.RowIndex];
                if (vm.TypeDeLigne == VmLivraison.TypeLigne.detail && dgvDetail.Columns[e.ColumnIndex].Name == this.ColLocalisation.Name)
                {
                    e.CellStyle.Font = fclickable;
                    e.CellStyle.ForeColor = SystemColors.HotTrack;
                }
                else if (vm.TypeDeLigne == VmLivraison.TypeLigne.entete && dgvDetail.Columns[e.ColumnIndex].Name == this.ColQteALivrer.Name && idLivraison <= 0 && action == Action.creation)
                {                        
                    // Before the delivery is saved, the quantity-to-deliver column on header rows
                    // gets the input background.
                    e.CellStyle.BackColor = Util.GetCouleurTextbox;
                }
                else if (vm.TypeDeLigne == VmLivraison.TypeLigne.entete && dgvDetail.Columns[e.ColumnIndex].Name == this.ColQteExpedie.Name && idLivraison > 0)
                {
                    // Once the delivery has an id, the shipped-quantity column gets that
                    // background instead.
                    e.CellStyle.BackColor = Util.GetCouleurTextbox;
                }
                else if (vm.TypeDeLigne == VmLivraison.TypeLigne.entete && dgvDetail.Columns[e.ColumnIndex].Name == this.ColProd.Name)
                {
                    e.CellStyle.Font = fclickable;
                    e.CellStyle.ForeColor = SystemColors.HotTrack;
                }
                
                // These checks are separate ifs, so their backgrounds are added to any style set
                // above; a header product cell can get the link font and a yellow background
                // together.
                if (vm.TypeDeLigne == VmLivraison.TypeLigne.entete && dgvDetail.Columns[e.ColumnIndex].Name == this.ColDescription.Name && vm.ReserveEnCommande)
                {
                    e.CellStyle.BackColor = Color.DarkOrange;
                }

                if (vm.TypeDeLigne == VmLivraison.TypeLigne.entete && dgvDetail.Columns[e.ColumnIndex].Name == this.ColProd.Name && vm.ReserveAutreSuccursale)
                {
                    e.CellStyle.BackColor = Color.Yellow;
                }
            }
        }
    }
}
