/*
 * Supplies the product grid's cells from one of two in-memory lists, chosen by the form's mode:
 * lstProduitACommander for ordering and lstProduitATransferer for the two transfer modes. A header
 * click sorts that list and reloads the grid, so the order on screen always comes from the list.
 * After the form is shown, and again on every resize, the filter text boxes and combo boxes are
 * placed over the matching columns of dgvProduit, dgvTransactions and dgvCommande by adding up
 * column widths. The two export menu handlers gather transfer lines, either the filtered ones or
 * the ticked ones, and pass them to ExporterTransferts.
 */
using ControlesRensatix;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using MailKit.Net.Smtp;
using Microsoft.Identity.Client;
using MimeKit;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmProduitACommander : QRibbonForm
    {

        #region -  gestion life cycle du dgv

        /// <summary>
        /// The grid asks for each cell here, and the row index is read straight as an index into
        /// the list for the current mode. In any mode other than the three handled, e.Value is left
        /// unset and the cell shows empty.
        /// </summary>
        private void dgvProduit_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (mode == Mode.ACommander)
            {
                // Rows outside the list get no value, so a grid whose row count differs from the
                // list's count shows blank cells instead of throwing.
                if (e.RowIndex > -1 && e.RowIndex < lstProduitACommander.Count)
                {
                    ProduitACommander prod = lstProduitACommander[e.RowIndex];
                    switch (dgvProduit.Columns[e.ColumnIndex].Name)
                    {
                        case "ColReference":
                            {
                                // The same column shows two fields: header lines show the
                                // reference and detail lines show the order number. Lines of any
                                // other type stay blank.
                                if (prod.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.entete)
                                    e.Value = prod.Reference;
                                else if (prod.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail)
                                    e.Value = prod.NumeroCommande;
                            }
                            break;
                        // The seller is shown only once, on the header line, and not repeated on
                        // its detail lines.
                        case "ColVendeur":
                            {
                                if (prod.TypeDeLigne == ProduitACommander.TypeLigne.entete)
                                    e.Value = prod.Vendeur;
                            }
                            break;
                        case "ColCommentaire":
                            {
                                e.Value = prod.Commentaire;
                            }
                            break;
                        case "ColProduit":
                            {
                                e.Value = prod.Produit;
                            }
                            break;
                        case "ColDescription":
                            {
                                e.Value = prod.Description;
                            }
                            break;
                        // Quantity is shown only on detail lines. A removal request negates it, so
                        // a quantity of 5 with enleverQuantite shows as minus 5 followed by the
                        // unit.
                        case "ColQte":
                            {
                                if (prod.TypeDeLigne == ProduitACommander.TypeLigne.detail)
                                {
                                    decimal Qte = prod.Qte;
                                    if (prod.DemandeDeModification == DemandeCommande.DemandeModification.enleverQuantite)
                                        Qte *= -1;
                                    e.Value = Methodes.DecimalToString(Qte) + " " + prod.UM;
                                }
                            }
                            break;
                        case "ColDateRequise":
                            {
                                // DateTime(1,1,1) is the default DateTime value, so a header whose
                                // date was never set shows a blank cell instead of that date.
                                if (prod.TypeDeLigne == ProduitACommander.TypeLigne.entete && prod.DateRequise.Date != new DateTime(1, 1, 1).Date)
                                    e.Value = prod.DateRequise.ToShortDateString();
                            }
                            break;
                        case "ColFournisseur":
                            {
                                e.Value = prod.Fournisseur;
                            }
                            break;
                        case "ColSelectionner":
                            {
                                // When the selection cell on this row is not a checkbox cell, the
                                // line's Selectionne flag is forced to false. Showing the cell
                                // therefore also clears the flag, and such lines can never stay
                                // selected.
                                if (dgvProduit.Rows[e.RowIndex].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                                    e.Value = prod.Selectionne;
                                else
                                    prod.Selectionne = false;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            else if (mode == Mode.ATransferer || mode == Mode.importerDansTransfert)
            {
                // Both transfer modes, ATransferer and importerDansTransfert, read from the same
                // list and use the same column mapping.
                if (e.RowIndex > -1 && e.RowIndex < lstProduitATransferer.Count)
                {
                    ProduitATransferer.Detail prod = lstProduitATransferer[e.RowIndex];
                    switch (dgvProduit.Columns[e.ColumnIndex].Name)
                    {
                        case "ColReference":
                            {
                                if (prod.TypeDeLigne == ProduitATransferer.Detail.TypeLigne.detail)
                                    e.Value = prod.Reference;
                            }
                            break;
                        case "ColVendeur":
                            {
                                if (prod.TypeDeLigne == ProduitATransferer.Detail.TypeLigne.detail)
                                    e.Value = prod.Vendeur;
                            }
                            break;
                        case "ColCommentaire":
                            {
                                e.Value = prod.CommentaireInstruction;
                            }
                            break;
                        case "ColProduit":
                            {
                                e.Value = prod.Produit;
                            }
                            break;
                        case "ColDescription":
                            {
                                e.Value = prod.Description;
                            }
                            break;
                        case "ColQte":
                            {
                                // Here quantity depends on its value rather than the line type:
                                // zero or a negative quantity leaves the cell blank.
                                if (prod.Quantite > 0)
                                    e.Value = Methodes.DecimalToString(prod.Quantite) + " " + prod.UM;
                            }
                            break;
                        case "ColDateRequise":
                            {
                                if (prod.TypeDeLigne == ProduitATransferer.Detail.TypeLigne.detail)
                                    e.Value = prod.DateRequise.ToShortDateString();
                            }
                            break;
                        // Priority lines fill the reserve and branch columns. Detail lines fill
                        // reference, seller and required date, so the two line types use separate
                        // sets of columns.
                        case "ColReserveSur":
                            {
                                if (prod.TypeDeLigne == ProduitATransferer.Detail.TypeLigne.priorite)
                                    e.Value = prod.ReserveSurToString();
                            }
                            break;
                        case "ColSuccursale":
                            {
                                if (prod.TypeDeLigne == ProduitATransferer.Detail.TypeLigne.priorite)
                                    e.Value = prod.SuccursalePriorite;
                            }
                            break;
                        // The order number is shown on every line type, with no filter on
                        // TypeDeLigne.
                        case "ColCommande":
                            {
                                e.Value = prod.NoCommande;
                            }
                            break;
                        case "ColSuccursaleCible":
                            {
                                if (prod.TypeDeLigne == ProduitATransferer.Detail.TypeLigne.priorite)
                                    e.Value = prod.SuccursaleCible;
                            }
                            break;
                        case "ColSelectionner":
                            {
                                // This mirrors the ordering branch: any row without a checkbox
                                // cell has its Selectionner flag reset to false whenever the cell
                                // is drawn.
                                if (dgvProduit.Rows[e.RowIndex].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                                    e.Value = prod.Selectionner;
                                else
                                    prod.Selectionner = false;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The form is maximized only after the first refresh. The resize handler is then called by
        /// hand so the filter controls line up with the final column widths. initializedDone is set
        /// only after that layout step.
        /// </summary>
        private void frmProduitACommander_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            WindowState = FormWindowState.Maximized;

            dgvProduit.ClearSelection();

            // The handler reads neither of its arguments, so passing null for both has no effect
            // on it.
            frmProduitACommander_SizeChanged(null, null);

            initializedDone = true;

            // The three transfer filter combos are shown only in ATransferer; in
            // importerDansTransfert they stay hidden.
            if (mode == Mode.ATransferer)
            {
                cmbSituation.Visible = true;
                cmbSuccursaleDepart.Visible = true;
                cmbSuccursaleDestination.Visible = true;
            }
        }

        /// <summary>
        /// Attaching a handler, even an empty one, stops the grid from showing its default
        /// data-error dialog. Errors are therefore dropped with no message.
        /// </summary>
        private void dgvProduit_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            //avoid error bug
        }

        

        /// <summary>
        /// chargementFiltresTransfert blocks this handler while the filter combos are being filled.
        /// The filters are applied first, then the transfer table is reloaded with false.
        /// </summary>
        private void cmbFiltreTransfert_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (EstModeProduitATransferer() && !chargementFiltresTransfert)
            {
                AppliquerFiltresTransfert();
                ChargerTblTransfert(false);
            }
        }

        /// <summary>
        /// Outside transfer mode nothing happens. An empty filtered list gives a warning and no
        /// export. The file name depends on whether the interface language is English.
        /// </summary>
        private void qitmExportTransfertFiltrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (!EstModeProduitATransferer()) return;

            List<ProduitATransferer.Detail> listeFiltree = GetLignesTransfertFiltreesPourExport();

            if (listeFiltree.Count <= 0)
                MessageBox.Show(GetMessageAucuneLigneExportTransfert(), GetTitreAttentionExportTransfert());
            else
                ExporterTransferts(listeFiltree, Langue.IsAnglais() ? "filtered_products_to_be_transferred.xlsx" : "Produits_a_transferer_filtres.xlsx");
        }

        private void qitmExportTransfertSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (!EstModeProduitATransferer()) return;

            // Ending a pending edit first makes a checkbox that was just clicked count before the
            // selection is read.
            if (dgvProduit.IsCurrentCellDirty)
                dgvProduit.EndEdit();

            List<ProduitATransferer.Detail> listeSelection = GetLignesTransfertSelectionneesPourExport();

            // Only priority lines count toward the minimum. A selection made only of header or
            // detail lines is refused with a warning.
            if (listeSelection.Count(d => d.TypeDeLigne == ProduitATransferer.Detail.TypeLigne.priorite) <= 0)
                MessageBox.Show(GetMessageAucuneSelectionExportTransfert(), GetTitreAttentionExportTransfert());
            else
                ExporterTransferts(listeSelection, Langue.IsAnglais() ? "selected_products_to_be_transferred.xlsx" : "Produits_a_transferer_selectionnes.xlsx");
        }

        //cliquer sur l'entête pour trier
        private void dgvProduit_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a left click sorts; non-sortable columns are ignored before any glyph changes.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (dgvProduit.Columns[e.ColumnIndex].SortMode == DataGridViewColumnSortMode.NotSortable) return;

                // Any glyph other than ascending, including none, becomes ascending, and ascending
                // becomes descending. The first click on a column therefore sorts ascending.
                bool ordreAscendant = false;

                if (dgvProduit.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    ordreAscendant = true;
                    dgvProduit.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvProduit.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Clearing every other column's glyph means the next click on one of them starts
                // again at ascending.
                foreach (DataGridViewColumn dgvc in dgvProduit.Columns)
                {
                    if (dgvc.Index == e.ColumnIndex)
                    {
                        continue;
                    }
                    dgvc.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                //trier la liste des produits à commander
                if (mode == Mode.ACommander)
                {
                    // When primary keys are equal, lines are ordered by IdDemande and then by
                    // TypeDeLigne. Columns not listed keep the list order, but the table is still
                    // reloaded and the glyph still toggles.
                    switch (dgvProduit.Columns[e.ColumnIndex].Name)
                    {
                        case "ColReference":
                            if (ordreAscendant)
                                lstProduitACommander = lstProduitACommander.OrderBy(r => r.Reference).ThenBy(r => r.IdDemande).ThenBy(r => r.TypeDeLigne).ToList();
                            else
                                lstProduitACommander = lstProduitACommander.OrderByDescending(r => r.Reference).ThenBy(r => r.IdDemande).ThenBy(r => r.TypeDeLigne).ToList();
                            break;
                        case "ColVendeur":
                            if (ordreAscendant)
                                lstProduitACommander = lstProduitACommander.OrderBy(r => r.Vendeur).ThenBy(r => r.IdDemande).ThenBy(r => r.TypeDeLigne).ToList();
                            else
                                lstProduitACommander = lstProduitACommander.OrderByDescending(r => r.Vendeur).ThenBy(r => r.IdDemande).ThenBy(r => r.TypeDeLigne).ToList();
                            break;
                        case "ColDateRequise":
                            if (ordreAscendant)
                                lstProduitACommander = lstProduitACommander.OrderBy(r => r.DateRequise).ThenBy(r => r.IdDemande).ThenBy(r => r.TypeDeLigne).ToList();
                            else
                                lstProduitACommander = lstProduitACommander.OrderByDescending(r => r.DateRequise).ThenBy(r => r.IdDemande).ThenBy(r => r.TypeDeLigne).ToList();
                            break;
                        default:
                            break;
                    }
                    // Reloading is needed because the grid reads by index, and the list was
                    // replaced by a newly sorted copy.
                    ChargerTblCommande(false);
                }
                else if (mode == Mode.ATransferer)
                {
                    // Only ATransferer is sorted. In importerDansTransfert a header click changes
                    // the glyph, but the list is neither sorted nor reloaded.
                    switch (dgvProduit.Columns[e.ColumnIndex].Name)
                    {
                        case "ColReference":
                            if (ordreAscendant)
                                lstProduitATransferer = lstProduitATransferer.OrderBy(r => r.Reference).ThenBy(r => r.IdDemande).ThenBy(r => r.TypeDeLigne).ToList();
                            else
                                lstProduitATransferer = lstProduitATransferer.OrderByDescending(r => r.Reference).ThenBy(r => r.IdDemande).ThenBy(r => r.TypeDeLigne).ToList();
                            break;
                        case "ColVendeur":
                            if (ordreAscendant)
                                lstProduitATransferer = lstProduitATransferer.OrderBy(r => r.Vendeur).ThenBy(r => r.IdDemande).ThenBy(r => r.TypeDeLigne).ToList();
                            else
                                lstProduitATransferer = lstProduitATransferer.OrderByDescending(r => r.Vendeur).ThenBy(r => r.IdDemande).ThenBy(r => r.TypeDeLigne).ToList();
                            break;
                        case "ColDateRequise":
                            if (ordreAscendant)
                                lstProduitATransferer = lstProduitATransferer.OrderBy(r => r.DateRequise).ThenBy(r => r.IdDemande).ThenBy(r => r.TypeDeLigne).ToList();
                            else
                                lstProduitATransferer = lstProduitATransferer.OrderByDescending(r => r.DateRequise).ThenBy(r => r.IdDemande).ThenBy(r => r.TypeDeLigne).ToList();
                            break;
                        // Transfer mode can also be sorted by target branch, a column the ordering
                        // mode does not sort.
                        case "ColSuccursaleCible":
                            if (ordreAscendant)
                                lstProduitATransferer = lstProduitATransferer.OrderBy(r => r.SuccursaleCible).ThenBy(r => r.IdDemande).ThenBy(r => r.TypeDeLigne).ToList();
                            else
                                lstProduitATransferer = lstProduitATransferer.OrderByDescending(r => r.SuccursaleCible).ThenBy(r => r.IdDemande).ThenBy(r => r.TypeDeLigne).ToList();
                            break;
                        default:
                            break;
                    }
                    ChargerTblTransfert(false);
                }
            }
        }
        #endregion


        #region - gestion du taille de la fenetre

        /// <summary>
        /// Each filter control is placed by adding up the widths of the grid columns to its left,
        /// so it sits over its own column. Text boxes above dgvProduit sit at y 14, the status
        /// combos at y 8 and 42, and the order text boxes at y 45.
        /// </summary>
        private void frmProduitACommander_SizeChanged(object sender, EventArgs e)
        {
            // txtProduit's X is txtVendeur's right edge plus the comment column's width. For
            // example, txtVendeur at 100 with width 80 and a comment column of 150 puts txtProduit
            // at 330.
            txtProduit.Width = dgvProduit.Columns["ColProduit"].Width - 2;
            txtProduit.Location = new Point(txtVendeur.Location.X + txtVendeur.Width + dgvProduit.Columns["ColCommentaire"].Width, 14);

            txtDescription.Width = dgvProduit.Columns["ColDescription"].Width;
            txtDescription.Location = new Point(txtProduit.Location.X + txtProduit.Width + 2, 14);

            // The sum of the six column widths gives the left edge of ColDateRequise, since these
            // columns come before it in this order.
            int x = dgvProduit.Location.X + dgvProduit.Columns["ColReference"].Width + dgvProduit.Columns["ColVendeur"].Width +
                    dgvProduit.Columns["ColCommentaire"].Width + dgvProduit.Columns["ColProduit"].Width + dgvProduit.Columns["ColDescription"].Width +
                    dgvProduit.Columns["ColQte"].Width;

            txtDateRequise.Location = new Point(x, 14);
            x += dgvProduit.Columns["ColDateRequise"].Width;

            // The 2-pixel offset, matched by the 2-pixel narrower widths below, keeps each control
            // inside its column's borders.
            txtFournisseur.Location = new Point(x + 2, 14);

            // The transfer combos follow ColReserveSur and ColSuccursale, then skip ColCommande,
            // which has no filter. cmbSituation takes the same X as txtFournisseur.
            if (EstModeProduitATransferer())
            {
                cmbSituation.Width = ColReserveSur.Width - 2;
                cmbSituation.Location = new Point(x + 2, 14);
                x += ColReserveSur.Width;

                cmbSuccursaleDepart.Width = ColSuccursale.Width - 2;
                cmbSuccursaleDepart.Location = new Point(x + 2, 14);
                x += ColSuccursale.Width + ColCommande.Width;

                cmbSuccursaleDestination.Width = ColSuccursaleCible.Width - 2;
                cmbSuccursaleDestination.Location = new Point(x + 2, 14);
            }

            // Optional columns add their width only when visible. For example, colQteCC visible at
            // 60 with colModeLivraisonCC hidden gives incX 60.
            cmbStatut.Width = colStatutCC.Width - 2;
            int incX = 0;
            if (colQteCC.Visible)
                incX += colQteCC.Width;
            if (colModeLivraisonCC.Visible)
                incX += colModeLivraisonCC.Width;
            cmbStatut.Location = new Point(dgvTransactions.Location.X + incX + ColPlus.Width + ColReferenceCC.Width + colCommandeClientCC.Width +
                ColCommentaireCC.Width + colDateCC.Width + colClientCC.Width + colCourrielCC.Width + colTotalCC.Width + colDateRequiseCC.Width, 8);

            // The same visible-only rule applies to the four optional columns of dgvCommande
            // before cmbStatutComm is placed over ColStatutComm.
            cmbStatutComm.Width = ColStatutComm.Width - 2;
            incX = 0;
            if (ColQteComm.Visible)
                incX += ColQteComm.Width;
            if (ColModeLivraisonComm.Visible)
                incX += ColModeLivraisonComm.Width;
            if (ColQtePrixFournComm.Visible)
                incX += ColQtePrixFournComm.Width;
            if (ColDateExpeditionComm.Visible)
                incX += ColDateExpeditionComm.Width;
            cmbStatutComm.Location = new Point(dgvCommande.Location.X + incX + ColPlusComm.Width + ColNumeroComm.Width + ColReferenceComm.Width +
                ColDateComm.Width + ColFournComm.Width + ColDateReceptionComm.Width + ColCommentaireComm.Width + ColEnvoyerPar.Width, 42);


            // The order-number filter starts just past ColPlusComm, and the supplier-reference
            // filter is shifted further by ColNumeroComm's width.
            txtNumeroCommande.Width = ColNumeroComm.Width - 2;
            txtNumeroCommande.Location = new Point(dgvCommande.Location.X + ColPlusComm.Width, 45);

            txtReferenceFournisseur.Width = ColReferenceComm.Width - 2;
            txtReferenceFournisseur.Location = new Point(dgvCommande.Location.X + ColPlusComm.Width + ColNumeroComm.Width, 45);
        }

        #endregion
    }
}
