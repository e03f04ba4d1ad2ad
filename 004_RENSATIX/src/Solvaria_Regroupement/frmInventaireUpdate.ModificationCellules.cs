/*
 * Turns one cell edit in the inventory-update product grid into changes for every selected row of
 * that column. Each row is checked against the column's rules, the accepted value is copied into
 * its cell, and for most columns a pending ProduitUpdate row is created, updated or deleted. The
 * grid cell, the row's Produit object and the pending row are kept in step, and after each change
 * ProduitEstModifie decides whether the partial-selection or new-product flag is set or cleared.
 * All pending-row statements go into one string that runs after the loop, and lstProduitUpdate is
 * then reloaded so the next edit finds the rows just written. Online delay and effective-date
 * edits skip that batch: product ids are gathered into two OR lists and written by separate calls.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraSplashScreen;
using Google.Drive.Uploader;
using Syncfusion.Windows.Forms.Tools;
using RENSATIX.Entites;
using RENSATIX.Services;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Windows.Forms;
using System.Security.Policy;
using Newtonsoft.Json;
using System.Linq;
using DevExpress.XtraGrid;
using Interfaces;
using DevExpress.XtraGrid.Views.Grid;

namespace RENSATIX.Solvaria_Regroupement
{
    public partial class frmInventaireUpdate : QRibbonForm
    {
        /// <summary>
        /// Runs when a grid cell is edited. The new value is copied to every selected cell of the
        /// same column. One SQL batch is built from the pending-row Insert, Update and Delete calls
        /// and run once at the end, and warnings are shown once per edit rather than once per row.
        /// Cells in other columns of the selection are left alone.
        /// </summary>
        private void dgvProduits_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // With no inventory update loaded there is no IdInventaireUpdate to attach pending
            // rows to, so the handler records nothing and does not spread the value to the other
            // selected cells.
            if (inventaireEnCours == null) return;
            // Once the update has been uploaded, later edits record nothing. This test comes
            // before lockEvents is touched, so leaving here never leaves the flag set.
            if (inventaireEnCours.UploadedFtp) return;
            // lockEvents blocks re-entry. Every SetRowCellValue below raises CellValueChanged
            // again, and those nested events return at once. Because of this, cells this method
            // changes itself (reverted values, ColSelectionPartiel, ColNouveau, the delay and date
            // cells) never record a pending change of their own.
            if (lockEvents) return;
            // Set before BeginUpdate and before the first SetRowCellValue, and cleared only on the
            // handler's last line, so every nested event raised in between, including those from
            // EndUpdate and the database calls, hits the return above.
            lockEvents = true;
            // Suspends grid repaint while many cells are written.
            this.dgvProduits.BeginUpdate();
            // Selection can span several rows and columns. Only cells in the edited column are
            // processed.
            var selectedCells = dgvProduits.GetSelectedCells();
            // Captured once: the same value goes to every selected row.
            var value = e.Value;
            // These flags gather refusals over the whole loop so a single warning is shown after
            // it.
            bool statutActifVenduEnLigne = false;
            // statutActifVenduEnLigne above serves the VenduEnLigne, Removed and Discontinued
            // columns, and this flag serves the delay and date columns. Only one column is handled
            // per edit, so the message block after the loop picks its text from e.Column, and the
            // flag only says whether any row was refused.
            bool statutActifVenduEnLigneVarStocks = false;
            // Set by either duplicate-code test in the ColNouveauCodeProduit check, whichever row
            // triggers it first; later rows are still tested.
            bool bExistDejaCodeProduit = false;
            // Hold OR predicates of product ids for the sync-delay and effective-date updates, one
            // per alias.
            string sqlVenduEnLigne = string.Empty;
            // Products sold online whose ProduitOuMasterEnLigne is true go into sqlVenduEnLigne
            // with alias s, and the other products sold online go here with alias psoc. Both stay
            // empty for every column except the delay and the date.
            string sqlVenduEnLigneProduitSynchro = string.Empty;
            // Busy cursor while the batch is built and run.
            this.Cursor = Cursors.AppStarting;
            // All pending-row statements for this edit are appended here and run as one batch.
            string sql = string.Empty;
            // Each selected cell is handled on its own, so a refusal or skip on one row does not
            // stop the others. With three rows selected in the edited column, the body runs three
            // times with the same captured value.
            foreach (GridCell gridCell in selectedCells)
            {
                string valueBase = string.Empty;
                // Reset on every pass. It is only assigned for cells of the edited column; the
                // other cells reach the else continue before the pending-row part.
                RENSATIX.Entites.Produit produit = null;
                // Cells in other columns of the selection are skipped.
                if (gridCell.Column == e.Column)
                {
                    // The row object behind the grid row. The Retire, Discontinue, flag and code
                    // assignments below are made on this object, and later tests in this edit and
                    // in the next ones read those values.
                    produit = (RENSATIX.Entites.Produit)this.dgvProduits.GetRow(gridCell.RowHandle);
                    //Apercu avant changement champ ActifVenduEnLigne
                    if (gridCell.Column.Name == ColVenduEnLigne.Name)
                    {
                        // Switching VenduEnLigne on is refused here and must be done from the
                        // product sheet. Switching it off, or re-setting a product already sold
                        // online, passes through.
                        if (Convert.ToBoolean(value) && !produit.VenduEnLigne)
                        {
                            // The flag is never cleared inside the loop, so a single refused row
                            // among many is enough to show the warning after it.
                            statutActifVenduEnLigne = true;
                            // Only the edited row already holds the refused value, put there by
                            // the editor. Other selected rows keep their old value because the
                            // continue skips the copy at the bottom of this block.
                            if (gridCell.RowHandle == e.RowHandle)
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, gridCell.Column, false);
                            // A refused row also skips the pending-row part, so no statement is
                            // queued for it.
                            continue;
                        }
                    } //Apercu avant changement champ VarStocks
                    else if (gridCell.Column.Name == colRetarderSynchro.Name)
                    {
                        // Delaying synchronisation is only accepted for products sold online that
                        // have not yet been synced. Unchecking is always accepted.
                        if (Convert.ToBoolean(value) && (!produit.VenduEnLigne || produit.DejaSyncEnLigne))
                        {
                            // Example: a product not sold online, or one with DejaSyncEnLigne
                            // true, is refused when the box is checked; a product sold online and
                            // not yet synced passes.
                            statutActifVenduEnLigneVarStocks = true;
                            if (gridCell.RowHandle == e.RowHandle)
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, gridCell.Column, false);
                            // The refused product's id is then never added to either OR list, so
                            // the UpdateRetarderSynchro calls after the loop leave it out.
                            continue;
                        }
                    }//Apercu avant changement champ VarStocks
                    else if (gridCell.Column.Name == colDateEnVigueurEnLigne.Name)
                    {
                        // Setting an effective date follows the same rule as the delay checkbox.
                        // Clearing it to null is always accepted.
                        if (value != null && (!produit.VenduEnLigne || produit.DejaSyncEnLigne))
                        {
                            // Same flag as the delay column, which is why the warning after the
                            // loop shows the delay text for a refused date as well.
                            statutActifVenduEnLigneVarStocks = true;
                            // Null, not false, is written back because this column holds a date.
                            if (gridCell.RowHandle == e.RowHandle)
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, gridCell.Column, null);
                            // A refused date row is left out of both id lists, so the date written
                            // after the loop does not reach it.
                            continue;
                        }
                    }//Apercu avant changement champ Statut
                    else if (gridCell.Column.Name == ColRetire.Name)
                    {
                        // Removed and discontinued exclude each other: a discontinued product
                        // cannot be marked removed. Unchecking is always accepted.
                        // produit.Discontinue is kept current by the ColDiscontinue branch, so
                        // this test sees earlier edits.
                        if (Convert.ToBoolean(value) && produit.Discontinue)
                        {
                            // Reuses the VenduEnLigne flag; because the message after the loop is
                            // chosen by column, the Removed text is the one shown.
                            statutActifVenduEnLigne = true;
                            if (gridCell.RowHandle == e.RowHandle)
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, gridCell.Column, false);
                            // The refused product keeps its current Removed value and no pending
                            // row is touched for it.
                            continue;
                        }
                    }//Apercu avant changement champ Statut
                    else if (gridCell.Column.Name == ColDiscontinue.Name)
                    {
                        // Mirror of the rule above: a removed product cannot be marked
                        // discontinued.
                        if (Convert.ToBoolean(value) && produit.Retire)
                        {
                            // Reads produit.Retire, which the ColRetire pending-row branch updates
                            // in memory, so a Removed change made earlier in the same session is
                            // seen here.
                            statutActifVenduEnLigne = true;
                            if (gridCell.RowHandle == e.RowHandle)
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, gridCell.Column, false);
                            // The refused product keeps its current Discontinued value and no
                            // pending row is queued for it.
                            continue;
                        }
                    }
                    else if (gridCell.Column.Name == ColNouveauCodeProduit.Name)
                    {
                        // Starts from the current code, so a refused entry leaves
                        // NumeroProduitModifie at the existing number.
                        produit.NumeroProduitModifie = produit.numero;
                        // Duplicate check, trimmed and case-insensitive. The database is only
                        // asked when the text differs from the product's own code. With numero
                        // "AB-100", typing " ab-100 " skips the lookup, and the branch further
                        // down then records nothing.
                        if (produit.numero.ToUpper() != Convert.ToString(value).Trim().ToUpper() && Singleton.GetInstance.GetDatabase.GetProduit.ExistParCode(Convert.ToString(value).Trim()))
                        {
                            // Refused because the database already holds the typed code, compared
                            // after trimming.
                            bExistDejaCodeProduit = true;
                            // A refused code skips both the copy into the grid and any pending
                            // row. Every NouveauCodeProduit change that reaches the pending-row
                            // branch has therefore passed both uniqueness checks.
                            continue;
                        }
                        else if (lstProduitsTotal.Find(p => p.NumeroProduitModifie.ToUpper() == Convert.ToString(value).ToUpper().Trim() && produit.id != p.id) != null)
                        {
                            // Reached when another loaded product already has this code pending.
                            // Example: product 7 has NumeroProduitModifie "XY-9"; typing " xy-9 "
                            // for product 8 becomes "XY-9" after ToUpper and Trim and is refused,
                            // while product 7 typing its own pending code is not caught because
                            // its id is excluded.
                            produit.NumeroProduitModifie = produit.numero;
                            bExistDejaCodeProduit = true;
                            // The typed code is not copied into the grid and no pending row is
                            // queued for this product.
                            continue;
                        }
                    }
                    // Copies the value into each selected row of the column. For the edited row
                    // this rewrites the same value.
                    this.dgvProduits.SetRowCellValue(gridCell.RowHandle, gridCell.Column, value);
                }
                else continue;

                // Only cells of the edited column that passed the checks above get here, so
                // produit always holds the row object at this point.
                if (produit != null)
                {
                    // There is at most one pending row per product in this update. Null means the
                    // first change for this product, so it is inserted; otherwise the existing row
                    // is updated.
                    var produitUpdate = lstProduitUpdate.Find(p => p.IdProduit == produit.id);
                    if (e.Column.Name == ColActif.Name)
                    {
                    }
                    else if (e.Column.Name == ColVenduEnLigne.Name)
                    {
                        // First change to this product in the update: a full pending row is built
                        // from the product's current values, with only the VenduEnLigne slot taken
                        // from the edit.
                        if (produitUpdate == null)
                        {
                            // The four zeros are the cost, price, previous cost and previous price
                            // slots, as the ColCout and ColPrixPromo branches show; 0 means
                            // unchanged. The two false values after the status arguments are
                            // NouveauProduit and SelectionPartiel. The first argument 0 is the
                            // pending row's id before the database assigns one.
                            produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, produit.descriptionFr, produit.descriptionAn, produit.actif,
                                0, 0, 0, 0, produit.RetireActuel, produit.DiscontinueActuel, false, false,
                                produit.Longueur, produit.Largeur, produit.Couleur, produit.Style, produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                produit.marquePriveeFr, produit.marquePriveeAn, produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, Convert.ToBoolean(value),
                                produit.HorsProgramme, produit.ConceptF, produit.Poid ?? 0, produit.UniteMesurePoid, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, produit.EstNonTaxable, produit.PDSF ?? 0);
                            // Set before Insert so the new row carries the flag. The block below
                            // writes it again either way.
                            if (this.ProduitEstModifie(produit)) produitUpdate.SelectionPartiel = true;
                            // Insert's result is appended to the batch text; nothing reaches the
                            // database until the batch runs after the loop.
                            sql += produitUpdate.Insert();
                        }
                        else
                        {
                            // The existing pending row keeps all its other pending values; only
                            // the online-sale flag changes.
                            produitUpdate.SeVendEnLigne = Convert.ToBoolean(value);
                            // The stored row object came from the last reload of lstProduitUpdate,
                            // so its other fields hold what the database returned then.
                            sql += produitUpdate.Update();
                        }

                        // The partial-selection flag is synchronised in three places: the grid
                        // cell, the product and the pending row. A second Update follows the
                        // Insert or Update above, so the batch must keep its order: Insert before
                        // Update.
                        if (this.ProduitEstModifie(produit))
                        {
                            // Written through the grid while lockEvents is set, so this write does
                            // not run the ColSelectionPartiel branch and cannot queue a Delete of
                            // its own.
                            this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, true);
                            produit.SelectionnePartiel = true;
                            produitUpdate.SelectionPartiel = true;
                            // This second statement carries the flag; the statement queued just
                            // above already holds the new VenduEnLigne value.
                            sql += produitUpdate.Update();
                        }
                        else
                        {
                            // When ProduitEstModifie reports no change the flag is cleared in all
                            // three places, but the pending row is kept and updated rather than
                            // deleted.
                            this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, false);
                            produit.SelectionnePartiel = false;
                            produitUpdate.SelectionPartiel = false;
                            // For every product in this branch the batch holds two statements:
                            // Insert or Update, then this Update.
                            sql += produitUpdate.Update();
                        }
                    }
                    else if (e.Column.Name == ColHorsProgramme.Name)
                    {
                        // HorsProgramme follows the VenduEnLigne pattern. Only the HorsProgramme
                        // argument carries the new value.
                        if (produitUpdate == null)
                        {
                            // Same constructor layout as the VenduEnLigne branch; VenduEnLigne now
                            // comes from the product and the HorsProgramme slot from the edit.
                            produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, produit.descriptionFr, produit.descriptionAn, produit.actif,
                                0, 0, 0, 0, produit.RetireActuel, produit.DiscontinueActuel, false, false,
                                produit.Longueur, produit.Largeur, produit.Couleur, produit.Style, produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                produit.marquePriveeFr, produit.marquePriveeAn, produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, produit.VenduEnLigne,
                                Convert.ToBoolean(value), produit.ConceptF, produit.Poid ?? 0, produit.UniteMesurePoid, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, produit.EstNonTaxable, produit.PDSF ?? 0);
                            // The flag is set before Insert, so the inserted row already holds it;
                            // the pair below writes it again.
                            if (this.ProduitEstModifie(produit)) produitUpdate.SelectionPartiel = true;
                            sql += produitUpdate.Insert();
                        }
                        else
                        {
                            // Only this field of the stored pending row changes; its other pending
                            // values are kept.
                            produitUpdate.HorsPogramme = Convert.ToBoolean(value);
                            // Queued before the flag Update below, so in the batch the value
                            // change reaches the row first.
                            sql += produitUpdate.Update();
                        }

                        // Same three-place flag sync as the VenduEnLigne branch, applied after the
                        // HorsProgramme value is in place.
                        if (this.ProduitEstModifie(produit))
                        {
                            this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, true);
                            produit.SelectionnePartiel = true;
                            produitUpdate.SelectionPartiel = true;
                            sql += produitUpdate.Update();
                        }
                        else
                        {
                            this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, false);
                            produit.SelectionnePartiel = false;
                            produitUpdate.SelectionPartiel = false;
                            // Each product edited in this column thus adds two statements to the
                            // batch.
                            sql += produitUpdate.Update();
                        }
                    }
                    else if (e.Column.Name == ColConceptF.Name)
                    {
                        // ConceptF follows the same pattern with ConceptF as the changed argument.
                        if (produitUpdate == null)
                        {
                            // Example with two selected rows: a product without a pending row
                            // queues Insert then Update, and one with a pending row queues Update
                            // then Update, so the batch holds four statements in row order.
                            produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, produit.descriptionFr, produit.descriptionAn, produit.actif,
                                0, 0, 0, 0, produit.RetireActuel, produit.DiscontinueActuel, false, false,
                                produit.Longueur, produit.Largeur, produit.Couleur, produit.Style, produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                produit.marquePriveeFr, produit.marquePriveeAn, produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, produit.VenduEnLigne,
                                produit.HorsProgramme, Convert.ToBoolean(value), produit.Poid ?? 0, produit.UniteMesurePoid, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, produit.EstNonTaxable, produit.PDSF ?? 0);
                            // Set before Insert so the inserted row starts with the flag value.
                            if (this.ProduitEstModifie(produit)) produitUpdate.SelectionPartiel = true;
                            sql += produitUpdate.Insert();
                        }
                        else
                        {
                            // Only the ConceptF value of the existing pending row changes.
                            produitUpdate.ConceptF = Convert.ToBoolean(value);
                            sql += produitUpdate.Update();
                        }

                        // The flag is recomputed after every ConceptF change, so turning the value
                        // back can clear it again.
                        if (this.ProduitEstModifie(produit))
                        {
                            this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, true);
                            produit.SelectionnePartiel = true;
                            produitUpdate.SelectionPartiel = true;
                            sql += produitUpdate.Update();
                        }
                        else
                        {
                            this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, false);
                            produit.SelectionnePartiel = false;
                            produitUpdate.SelectionPartiel = false;
                            // The row stays in the batch even when the flag is cleared; this
                            // branch never queues a Delete.
                            sql += produitUpdate.Update();
                        }
                    }
                    else if (e.Column.Name == ColNonTaxable.Name)
                    {
                        // NonTaxable follows the same pattern with the tax flag as the changed
                        // argument.
                        if (produitUpdate == null)
                        {
                            // The edit fills the slot just before PDSF, where the other branches
                            // pass produit.EstNonTaxable.
                            produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, produit.descriptionFr, produit.descriptionAn, produit.actif,
                                0, 0, 0, 0, produit.RetireActuel, produit.DiscontinueActuel, false, false,
                                produit.Longueur, produit.Largeur, produit.Couleur, produit.Style, produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                produit.marquePriveeFr, produit.marquePriveeAn, produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, produit.VenduEnLigne,
                                produit.HorsProgramme, produit.ConceptF, produit.Poid ?? 0, produit.UniteMesurePoid, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, Convert.ToBoolean(value), produit.PDSF ?? 0);
                            // Set before Insert so the inserted row starts with the flag value.
                            if (this.ProduitEstModifie(produit)) produitUpdate.SelectionPartiel = true;
                            sql += produitUpdate.Insert();
                        }
                        else
                        {
                            // The constructor's tax slot is set through the NonTaxable property on
                            // an existing pending row.
                            produitUpdate.NonTaxable = Convert.ToBoolean(value);
                            sql += produitUpdate.Update();
                        }

                        // Same three-place flag sync as the other boolean columns.
                        if (this.ProduitEstModifie(produit))
                        {
                            this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, true);
                            produit.SelectionnePartiel = true;
                            produitUpdate.SelectionPartiel = true;
                            sql += produitUpdate.Update();
                        }
                        else
                        {
                            this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, false);
                            produit.SelectionnePartiel = false;
                            produitUpdate.SelectionPartiel = false;
                            // The NonTaxable branch never deletes the pending row; it always ends
                            // with an Update.
                            sql += produitUpdate.Update();
                        }
                    }
                    else if (e.Column.Name == colRetarderSynchro.Name)
                    {
                        // Converted once per row; a null value converts to false and is handled as
                        // unchecking.
                        bool retarderSynchro = Convert.ToBoolean(value);
                        // Only products sold online take part. Their ids are split by
                        // ProduitOuMasterEnLigne into two OR lists with different table aliases,
                        // and each list is applied after the loop. Products not sold online add
                        // nothing.
                        if (produit.VenduEnLigne && produit.ProduitOuMasterEnLigne)
                        {
                            // Example: accepted products 12 and 15 with ProduitOuMasterEnLigne
                            // true give "s.idproduit =12 or s.idproduit =15".
                            if (string.IsNullOrWhiteSpace(sqlVenduEnLigne))
                                sqlVenduEnLigne += "s.idproduit =" + produit.id.ToString();
                            else
                                sqlVenduEnLigne += " or s.idproduit =" + produit.id.ToString();                            
                        }
                        else if (produit.VenduEnLigne && !produit.ProduitOuMasterEnLigne)
                        {
                            // Built the same way with the psoc alias; a single product 20 gives
                            // "psoc.idproduit =20".
                            if (string.IsNullOrWhiteSpace(sqlVenduEnLigneProduitSynchro))
                                sqlVenduEnLigneProduitSynchro += "psoc.idproduit =" + produit.id.ToString();
                            else
                                sqlVenduEnLigneProduitSynchro += " or psoc.idproduit =" + produit.id.ToString();
                        }

                        // Unchecking the delay also clears the effective date in the grid and the
                        // product. Checking it leaves any date in place.
                        if (!retarderSynchro && produit.DateEntreeEnVigueurEnLigne != null)
                        {
                            // The nested event from this write returns at once, so clearing the
                            // date here does not run the date branch or add the id a second time.
                            this.dgvProduits.SetRowCellValue(gridCell.RowHandle, colDateEnVigueurEnLigne, null);
                            // Keeps the row object in step with the cleared cell.
                            produit.DateEntreeEnVigueurEnLigne = null;
                        }
                    }//Champ Var Stocks
                    else if (e.Column.Name == colDateEnVigueurEnLigne.Name)
                    {
                        // A null value means the date was cleared. Any other value must convert to
                        // DateTime.
                        DateTime? new_DateEntreeEnVueurEnLigne = null;
                        // Only a non-null value is converted; it must be a DateTime or a value
                        // Convert.ToDateTime can read.
                        if (value != null)
                            new_DateEntreeEnVueurEnLigne = Convert.ToDateTime(value);

                        // Same id collection as the delay branch, so the date call after the loop
                        // covers exactly these products.
                        if (produit.VenduEnLigne && produit.ProduitOuMasterEnLigne)
                        {
                            // Example: products 3 and 8 give "s.idproduit =3 or s.idproduit =8".
                            if (string.IsNullOrWhiteSpace(sqlVenduEnLigne))
                                sqlVenduEnLigne += "s.idproduit =" + produit.id.ToString();
                            else
                                sqlVenduEnLigne += " or s.idproduit =" + produit.id.ToString();
                        }
                        else if (produit.VenduEnLigne && !produit.ProduitOuMasterEnLigne)
                        {
                            // Products sold online with ProduitOuMasterEnLigne false go into the
                            // psoc list instead.
                            if (string.IsNullOrWhiteSpace(sqlVenduEnLigneProduitSynchro))
                                sqlVenduEnLigneProduitSynchro += "psoc.idproduit =" + produit.id.ToString();
                            else
                                sqlVenduEnLigneProduitSynchro += " or psoc.idproduit =" + produit.id.ToString();
                        }

                        // Setting a date turns the delay on for products not yet delayed. Clearing
                        // the date leaves the delay as it is.
                        if (new_DateEntreeEnVueurEnLigne != null && produit.RetarderLaSynchro == false)
                        {
                            // Checks the delay cell together with the date; the nested event
                            // returns at once, so the delay branch does not run for this write.
                            this.dgvProduits.SetRowCellValue(gridCell.RowHandle, colRetarderSynchro, true);
                            // Keeps the row object in step with the checked delay cell, so a
                            // second date edit does not write it again.
                            produit.RetarderLaSynchro = true;
                        }
                    } //Apercu avant changement champ Statut
                    else if (e.Column.Name == ColRetire.Name)
                    {
                        // First status change for this product: the Removed slot takes the new
                        // value and Discontinued keeps DiscontinueActuel.
                        if (produitUpdate == null)
                        {
                            // Cost and price slots stay 0, so the inserted row holds no price
                            // change.
                            produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, produit.descriptionFr, produit.descriptionAn, produit.actif,
                                0, 0, 0, 0, Convert.ToBoolean(value), produit.DiscontinueActuel, false, false,
                                produit.Longueur, produit.Largeur, produit.Couleur, produit.Style, produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                produit.marquePriveeFr, produit.marquePriveeAn, produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, produit.VenduEnLigne,
                                produit.HorsProgramme, produit.ConceptF, produit.Poid ?? 0, produit.UniteMesurePoid, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, produit.EstNonTaxable, produit.PDSF ?? 0);
                            // Keeping produit.Retire current in memory is what lets the
                            // ColDiscontinue check see this edit before the grid is reloaded.
                            produit.Retire = Convert.ToBoolean(value);
                            // Status branches do not recompute the partial-selection flag, unlike
                            // most other branches.
                            sql += produitUpdate.Insert();
                        }
                        else
                        {
                            // Both the pending row and the product take the value before the
                            // comparison below reads them.
                            produitUpdate.Retire = Convert.ToBoolean(value);
                            // Kept current so the ColDiscontinue check in later edits sees this
                            // Removed value.
                            produit.Retire = Convert.ToBoolean(value);
                            // Status changes are not judged by ProduitEstModifie. The pending row
                            // is deleted once active, removed and discontinued all match the
                            // product's current values again and no other change is pending.
                            // Example: RetireActuel false, check
                            // Removed gives Update with Retire true, then uncheck gives Delete.
                            if (produit.ActifActuel == produitUpdate.EstActif && produit.RetireActuel == produitUpdate.Retire && produit.DiscontinueActuel == produitUpdate.Discontinue
                                && string.Equals(produitUpdate.CodeProduit, produit.numero, StringComparison.OrdinalIgnoreCase) && !this.ProduitEstModifie(produit))
                            {
                                // The Delete runs in the batch, and the reload after the loop
                                // drops the row from lstProduitUpdate, so the next change to this
                                // product inserts a fresh row.
                                sql += produitUpdate.Delete();
                            }
                            else
                            {
                                // Kept when any of active, Removed or Discontinued still differs
                                // from the current values, when the pending code differs from
                                // numero, or when ProduitEstModifie reports another change.
                                sql += produitUpdate.Update();
                            }
                        }
                    }//Apercu avant changement champ Statut
                    else if (e.Column.Name == ColDiscontinue.Name)
                    {
                        // First Discontinued change: the new value fills the Discontinued slot and
                        // Removed keeps RetireActuel.
                        if (produitUpdate == null)
                        {
                            // Cost and price slots stay 0, as in every status insert.
                            produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, produit.descriptionFr, produit.descriptionAn, produit.actif,
                                0, 0, 0, 0, produit.RetireActuel, Convert.ToBoolean(value), false, false,
                                produit.Longueur, produit.Largeur, produit.Couleur, produit.Style, produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                produit.marquePriveeFr, produit.marquePriveeAn, produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, produit.VenduEnLigne,
                                produit.HorsProgramme, produit.ConceptF, produit.Poid ?? 0, produit.UniteMesurePoid, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, produit.EstNonTaxable, produit.PDSF ?? 0);
                            // Keeps produit.Discontinue current for the ColRetire check on later
                            // edits.
                            produit.Discontinue = Convert.ToBoolean(value);
                            // Status inserts do not touch the partial-selection flag.
                            sql += produitUpdate.Insert();
                        }
                        else
                        {
                            // Both objects are updated before the comparison below reads them.
                            produitUpdate.Discontinue = Convert.ToBoolean(value);
                            // Kept current so the ColRetire check in later edits sees this
                            // Discontinued value.
                            produit.Discontinue = Convert.ToBoolean(value);
                            // Same rule as for Removed: back to the current status, with no other
                            // pending change, means the pending row is deleted.
                            if (produit.ActifActuel == produitUpdate.EstActif && produit.RetireActuel == produitUpdate.Retire && produit.DiscontinueActuel == produitUpdate.Discontinue
                                && string.Equals(produitUpdate.CodeProduit, produit.numero, StringComparison.OrdinalIgnoreCase) && !this.ProduitEstModifie(produit))
                            {
                                // Example: DiscontinueActuel false, the box checked in one edit
                                // and unchecked in the next with no other change, queues Update
                                // then Delete across the two edits.
                                sql += produitUpdate.Delete();
                            }
                            else
                            {
                                // A pending code change also keeps the row, because the comparison
                                // is case-insensitive against numero.
                                sql += produitUpdate.Update();
                            }
                        }
                    }
                    else if (e.Column.Name == ColNouveau.Name)
                    {
                        // Clearing NouveauProduit never deletes the pending row; it is always an
                        // Update.
                        if (produitUpdate == null)
                        {
                            // Inserting sets only NouveauProduit from the edit; SelectionPartiel
                            // stays false in the constructor.
                            produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, produit.descriptionFr, produit.descriptionAn, produit.actif,
                                0, 0, 0, 0, produit.RetireActuel, produit.DiscontinueActuel, Convert.ToBoolean(value), false,
                                produit.Longueur, produit.Largeur, produit.Couleur, produit.Style, produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                produit.marquePriveeFr, produit.marquePriveeAn, produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, produit.VenduEnLigne,
                                produit.HorsProgramme, produit.ConceptF, produit.Poid ?? 0, produit.UniteMesurePoid, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, produit.EstNonTaxable, produit.PDSF ?? 0);
                            // Keeps the row object in step before the batch runs.
                            produit.NouveauProduit = Convert.ToBoolean(value);
                            // No flag recomputation follows for this column.
                            sql += produitUpdate.Insert();
                        }
                        else
                        {
                            // Only the NouveauProduit value of the existing pending row changes.
                            produitUpdate.NouveauProduit = Convert.ToBoolean(value);
                            produit.NouveauProduit = Convert.ToBoolean(value);
                            // Always an Update, so the row survives even when every other value
                            // matches the product.
                            sql += produitUpdate.Update();
                        }
                    }
                    else if (e.Column.Name == ColSelectionPartiel.Name)
                    {
                        // Unchecking partial selection deletes the pending row only when the
                        // product has no other change. Otherwise the row is kept with the flag
                        // off.
                        if (produitUpdate == null)
                        {
                            // The edit fills the SelectionPartiel slot, the second of the two
                            // booleans after the status arguments.
                            produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, produit.descriptionFr, produit.descriptionAn, produit.actif,
                                0, 0, 0, 0, produit.RetireActuel, produit.DiscontinueActuel, false, Convert.ToBoolean(value),
                                produit.Longueur, produit.Largeur, produit.Couleur, produit.Style, produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                produit.marquePriveeFr, produit.marquePriveeAn, produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, produit.VenduEnLigne,
                                produit.HorsProgramme, produit.ConceptF, produit.Poid ?? 0, produit.UniteMesurePoid, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, produit.EstNonTaxable, produit.PDSF ?? 0);
                            // First click on the flag: a pending row is inserted carrying only the
                            // flag.
                            produit.SelectionnePartiel = Convert.ToBoolean(value);
                            // The inserted row carries the flag value taken from the edit.
                            sql += produitUpdate.Insert();
                        }
                        else
                        {
                            // Both objects take the value before the test below.
                            produitUpdate.SelectionPartiel = Convert.ToBoolean(value);
                            produit.SelectionnePartiel = Convert.ToBoolean(value);
                            // Example: a row created only by checking the flag, then unchecked
                            // while ProduitEstModifie reports no change, queues Delete; if a
                            // pending price change is still reported, it queues Update instead.
                            if (Convert.ToBoolean(value) == false && !this.ProduitEstModifie(produit))
                            {
                                // The reload after the batch then removes the row from
                                // lstProduitUpdate.
                                sql += produitUpdate.Delete();
                            }
                            else
                            {
                                // Covers checking the flag again and unchecking while other
                                // changes remain.
                                sql += produitUpdate.Update();
                            }
                        }
                    }  //Apercu avant changement de prix
                    else if (e.Column.Name == ColCout.Name)
                    {
                        if (produitUpdate == null)
                        {
                            // First cost edit: the new cost and the current cost go in the cost
                            // and previous-cost slots. The equality test below is not applied on
                            // this path.
                            produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, produit.descriptionFr, produit.descriptionAn, produit.actif,
                                Convert.ToDecimal(value), 0, produit.CoutUpdate, 0, produit.RetireActuel, produit.DiscontinueActuel, false, false,
                                produit.Longueur, produit.Largeur, produit.Couleur, produit.Style, produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                produit.marquePriveeFr, produit.marquePriveeAn, produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, produit.VenduEnLigne,
                                produit.HorsProgramme, produit.ConceptF, produit.Poid ?? 0, produit.UniteMesurePoid, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, produit.EstNonTaxable, produit.PDSF ?? 0);
                            // Example: CoutUpdate 12.50 and a first edit to 13.00 fill the cost
                            // slot with 13.00 and the previous-cost slot with 12.50, with both
                            // price slots 0. A first edit to 12.50 is stored the same way, with
                            // 12.50 in both cost slots.
                            if (this.ProduitEstModifie(produit)) produitUpdate.SelectionPartiel = true;
                            // Queued before the flag Update below, as in the other branches.
                            sql += produitUpdate.Insert();
                        }
                        else
                        {
                            // A cost equal to the current one is stored as 0 with no previous
                            // cost, so 0 stands for "no cost change". With CoutUpdate 12.50:
                            // entering 12.50 gives PrixCoutant 0 and CoutPrecedent 0; entering
                            // 13.00 gives PrixCoutant 13.00 and CoutPrecedent 12.50.
                            produitUpdate.PrixCoutant = Convert.ToDecimal(value);
                            // A decimal comparison, so 12.5 and 12.50 count as equal.
                            if (produitUpdate.PrixCoutant == produit.CoutUpdate)
                            {
                                // 0 in the cost slot marks the cost as unchanged.
                                produitUpdate.PrixCoutant = 0;
                                // Also clears the product's own modified cost so the object and
                                // the pending row agree.
                                produit.CoutModifie = 0;
                                // Cleared together with the cost so the pending row holds no cost
                                // change at all.
                                produitUpdate.CoutPrecedent = 0;
                            }
                            else produitUpdate.CoutPrecedent = produit.CoutUpdate;

                            // Queued before the flag Update below.
                            sql += produitUpdate.Update();
                        }

                        // The flag is recomputed after the cost change, so a cost reset to its
                        // current value can clear it.
                        if (this.ProduitEstModifie(produit))
                        {
                            this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, true);
                            produit.SelectionnePartiel = true;
                            produitUpdate.SelectionPartiel = true;
                            sql += produitUpdate.Update();
                        }
                        else
                        {
                            this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, false);
                            produit.SelectionnePartiel = false;
                            produitUpdate.SelectionPartiel = false;
                            // The row is kept with the flag off; this branch never queues a
                            // Delete, even when the cost is back to its current value.
                            sql += produitUpdate.Update();
                        }
                    }
                    else if (e.Column.Name == ColPrixPromo.Name)
                    {
                        if (produitUpdate == null)
                        {
                            // First price edit: the new value and the current PrixUpdate fill the
                            // price and previous-price slots. Cost slots stay 0.
                            produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, produit.descriptionFr, produit.descriptionAn, produit.actif,
                                0, Convert.ToDecimal(value), 0, produit.PrixUpdate, produit.RetireActuel, produit.DiscontinueActuel, false, false,
                                produit.Longueur, produit.Largeur, produit.Couleur, produit.Style, produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                produit.marquePriveeFr, produit.marquePriveeAn, produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, produit.VenduEnLigne,
                                produit.HorsProgramme, produit.ConceptF, produit.Poid ?? 0, produit.UniteMesurePoid, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, produit.EstNonTaxable, produit.PDSF ?? 0);
                            // Example: PrixUpdate 40.00 and a first edit to 45.00 fill the price
                            // slot with 45.00 and the previous-price slot with 40.00.
                            if (this.ProduitEstModifie(produit)) produitUpdate.SelectionPartiel = true;
                            // Queued before the flag Update below.
                            sql += produitUpdate.Insert();
                        }
                        else
                        {
                            // Same 0-means-unchanged rule as the cost column, applied to
                            // PrixDetail and PrixPrecedent. With PrixUpdate 40.00, entering 40.00
                            // stores 0.
                            produitUpdate.PrixDetail = Convert.ToDecimal(value);
                            // Example: a pending row with PrixDetail 45.00 and PrixUpdate 40.00;
                            // entering 42.00 stores 42.00 with PrixPrecedent 40.00.
                            if (produitUpdate.PrixDetail == produit.PrixUpdate)
                            {
                                produitUpdate.PrixDetail = 0;
                                // Clears the product's own modified price in step with the pending
                                // row.
                                produit.PrixModifie = 0;
                                produitUpdate.PrixPrecedent = 0;
                            }
                            else produitUpdate.PrixPrecedent = produit.PrixUpdate;

                            // Queued before the flag Update below.
                            sql += produitUpdate.Update();
                        }

                        // Recomputed after the price change; a price back to its current value can
                        // clear the flag while the row stays.
                        if (this.ProduitEstModifie(produit))
                        {
                            this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, true);
                            produit.SelectionnePartiel = true;
                            produitUpdate.SelectionPartiel = true;
                            sql += produitUpdate.Update();
                        }
                        else
                        {
                            this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, false);
                            produit.SelectionnePartiel = false;
                            produitUpdate.SelectionPartiel = false;
                            sql += produitUpdate.Update();
                        }
                    }
                    //Apercu avant changement de description
                    else if (e.Column.Name == ColDescriptionFr.Name)
                    {
                        if (produitUpdate == null)
                        {
                            // Description edits mark NouveauProduit when the update is of type
                            // nouveau, and partial selection otherwise. Here Insert is queued
                            // before the flags are set, so the flags reach the database through
                            // the Update further down.
                            produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, Convert.ToString(e.Value), produit.descriptionAn, produit.actif,
                                0, 0, 0, 0, produit.RetireActuel, produit.DiscontinueActuel, false, false,
                                produit.Longueur, produit.Largeur, produit.Couleur, produit.Style, produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                produit.marquePriveeFr, produit.marquePriveeAn, produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, produit.VenduEnLigne,
                                produit.HorsProgramme, produit.ConceptF, produit.Poid ?? 0, produit.UniteMesurePoid, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, produit.EstNonTaxable, produit.PDSF ?? 0);

                            // Queued here, so the flags set just after are only sent by the Update
                            // in the block below, which always follows.
                            sql += produitUpdate.Insert();
                            // Both tests call ProduitEstModifie; when it reports no change,
                            // neither flag is set on this path.
                            if (inventaireEnCours.Type != InventaireUpdate.TypeUpdate.nouveau && this.ProduitEstModifie(produit))
                                produitUpdate.SelectionPartiel = true;
                            else if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.nouveau && this.ProduitEstModifie(produit))
                                produitUpdate.NouveauProduit = true;
                        }
                        else
                        {
                            // Only the French description of the existing pending row changes.
                            produitUpdate.DescriptionFr = Convert.ToString(value);
                            // Queued before the flag Update below.
                            sql += produitUpdate.Update();
                        }

                        // Sets the flag matching the update type in the grid, the product and the
                        // pending row.
                        if (this.ProduitEstModifie(produit))
                        {
                            // Example: in an update of type nouveau, editing the description
                            // checks ColNouveau and leaves ColSelectionPartiel as it was.
                            if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.nouveau)
                            {
                                // Written through the grid under lockEvents, so the ColNouveau
                                // branch does not run for this write.
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColNouveau, true);
                                produit.NouveauProduit = true;
                                produitUpdate.NouveauProduit = true;
                            }
                            else
                            {
                                // Every type other than nouveau uses the partial-selection flag.
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, true);
                                produit.SelectionnePartiel = true;
                                produitUpdate.SelectionPartiel = true;
                            }

                            // One Update covers both the description and whichever flag was set.
                            sql += produitUpdate.Update();
                        }
                        else
                        {
                            // Only the current type's flag is cleared; in a nouveau update
                            // ColSelectionPartiel keeps its value.
                            if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.nouveau)
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColNouveau, false);
                                produit.NouveauProduit = false;
                                produitUpdate.NouveauProduit = false;
                            }
                            else
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, false);
                                produit.SelectionnePartiel = false;
                                produitUpdate.SelectionPartiel = false;
                            }
                            // The row is kept even when the flag is cleared; description edits
                            // never queue a Delete.
                            sql += produitUpdate.Update();
                        }
                    }
                    else
                    {
                        // Unit of measure, category and supplier are copied into the grid but
                        // record no pending row.
                        if (e.Column.Name == ColUM.Name)
                        {
                            // continue goes to the next selected cell; the value was already
                            // copied into the grid above.
                            continue;
                        }
                        // The remaining columns are tested in this inner chain; the ColUM test
                        // above returns first for its column.
                        if (e.Column.Name == ColCodeSolvaria.Name)
                        {
                            // First Code Solvaria change: the edit fills the Code Solvaria slot
                            // right after the product number.
                            if (produitUpdate == null)
                            {
                                // Code Solvaria follows the description rule: the flag depends on
                                // whether the update is of type nouveau.
                                produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, Convert.ToString(value), produit.descriptionFr, produit.descriptionAn, produit.actif,
                                    0, 0, 0, 0, produit.RetireActuel, produit.DiscontinueActuel, false, false,
                                    produit.Longueur, produit.Largeur, produit.Couleur, produit.Style, produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                    produit.marquePriveeFr, produit.marquePriveeAn, produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, produit.VenduEnLigne,
                                    produit.HorsProgramme, produit.ConceptF, produit.Poid ?? 0, produit.UniteMesurePoid, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, produit.EstNonTaxable, produit.PDSF ?? 0);
                                // Unlike the DescriptionFr branch, the flags are set before Insert
                                // here, so the inserted row already carries them.
                                if (inventaireEnCours.Type != InventaireUpdate.TypeUpdate.nouveau && this.ProduitEstModifie(produit))
                                    produitUpdate.SelectionPartiel = true;
                                else if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.nouveau && this.ProduitEstModifie(produit))
                                    produitUpdate.NouveauProduit = true;

                                // Queued before the flag Update below.
                                sql += produitUpdate.Insert();
                            }
                            else
                            {
                                // Only Code Solvaria changes on an existing pending row.
                                produitUpdate.CodeSolvaria = Convert.ToString(value);
                                sql += produitUpdate.Update();
                            }

                            // Same type-dependent flag choice as the description columns.
                            if (this.ProduitEstModifie(produit))
                            {
                                // In a nouveau update the new-product flag is used.
                                if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.nouveau)
                                {
                                    this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColNouveau, true);
                                    produit.NouveauProduit = true;
                                    produitUpdate.NouveauProduit = true;
                                }
                                else
                                {
                                    this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, true);
                                    produit.SelectionnePartiel = true;
                                    produitUpdate.SelectionPartiel = true;
                                }

                                sql += produitUpdate.Update();
                            }
                            else
                            {
                                // Clearing resets only the flag of the current type.
                                if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.nouveau)
                                {
                                    this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColNouveau, false);
                                    produit.NouveauProduit = false;
                                    produitUpdate.NouveauProduit = false;
                                }
                                else
                                {
                                    this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, false);
                                    produit.SelectionnePartiel = false;
                                    produitUpdate.SelectionPartiel = false;
                                }

                                // The row is kept; Code Solvaria edits never queue a Delete.
                                sql += produitUpdate.Update();
                            }
                        }///Apercu avant changement Longueur
                        else if (e.Column.Name == ColLongueur.Name)
                        {
                            if (produitUpdate == null)
                            {
                                // (float)value unboxes, so the editor must supply a boxed float. A
                                // double or decimal would throw InvalidCastException.
                                produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, produit.descriptionFr, produit.descriptionAn, produit.actif,
                                    0, 0, 0, 0, produit.RetireActuel, produit.DiscontinueActuel, false, false,
                                    (float)value, produit.Largeur, produit.Couleur, produit.Style, produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                    produit.marquePriveeFr, produit.marquePriveeAn, produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, produit.VenduEnLigne,
                                    produit.HorsProgramme, produit.ConceptF, produit.Poid ?? 0, produit.UniteMesurePoid, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, produit.EstNonTaxable, produit.PDSF ?? 0);
                                // Set before Insert so the inserted row starts with the flag
                                // value.
                                if (this.ProduitEstModifie(produit)) produitUpdate.SelectionPartiel = true;
                                // Queued before the flag Update below.
                                sql += produitUpdate.Insert();
                            }
                            else
                            {
                                // Same unboxing as the constructor: a boxed float is required on
                                // this path too.
                                produitUpdate.Longueur = (float)value;
                                sql += produitUpdate.Update();
                            }
                            // Recomputed after the length change, then written with a second
                            // Update.
                            if (this.ProduitEstModifie(produit))
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, true);
                                produit.SelectionnePartiel = true;
                                produitUpdate.SelectionPartiel = true;
                                sql += produitUpdate.Update();
                            }
                            else
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, false);
                                produit.SelectionnePartiel = false;
                                produitUpdate.SelectionPartiel = false;
                                sql += produitUpdate.Update();
                            }
                        }//Apercu avant changement de Largeur
                        else if (e.Column.Name == ColLargeur.Name)
                        {
                            if (produitUpdate == null)
                            {
                                // Same unboxing requirement as Longueur.
                                produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, produit.descriptionFr, produit.descriptionAn, produit.actif,
                                    0, 0, 0, 0, produit.RetireActuel, produit.DiscontinueActuel, false, false,
                                    produit.Longueur, (float)value, produit.Couleur, produit.Style, produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                    produit.marquePriveeFr, produit.marquePriveeAn, produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, produit.VenduEnLigne,
                                    produit.HorsProgramme, produit.ConceptF, produit.Poid ?? 0, produit.UniteMesurePoid, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, produit.EstNonTaxable, produit.PDSF ?? 0);
                                // Set before Insert so the inserted row starts with the flag
                                // value.
                                if (this.ProduitEstModifie(produit)) produitUpdate.SelectionPartiel = true;
                                sql += produitUpdate.Insert();
                            }
                            else
                            {
                                // A boxed float is required here as in the constructor.
                                produitUpdate.Largeur = (float)value;
                                sql += produitUpdate.Update();
                            }
                            // Same three-place flag sync as the length column.
                            if (this.ProduitEstModifie(produit))
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, true);
                                produit.SelectionnePartiel = true;
                                produitUpdate.SelectionPartiel = true;
                                sql += produitUpdate.Update();
                            }
                            else
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, false);
                                produit.SelectionnePartiel = false;
                                produitUpdate.SelectionPartiel = false;
                                sql += produitUpdate.Update();
                            }
                        }//Apercu avant changement d'Epaisseur
                        else if (e.Column.Name == ColEpaisseur.Name)
                        {
                            if (produitUpdate == null)
                            {
                                // Epaisseur, Poids, PDSF, NbrUnite, PcTotal, MultipleDe and
                                // BoiteParPalette use Convert.ToDecimal, which accepts any
                                // convertible numeric value.
                                produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, produit.descriptionFr, produit.descriptionAn, produit.actif,
                                    0, 0, 0, 0, produit.RetireActuel, produit.DiscontinueActuel, false, false,
                                    produit.Longueur, produit.Largeur, produit.Couleur, produit.Style, produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                    produit.marquePriveeFr, produit.marquePriveeAn, produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, produit.VenduEnLigne,
                                    produit.HorsProgramme, produit.ConceptF, produit.Poid ?? 0, produit.UniteMesurePoid, Convert.ToDecimal(value), produit.EnMultipleDe ?? 0, produit.EstNonTaxable, produit.PDSF ?? 0);
                                // Set before Insert so the inserted row starts with the flag
                                // value.
                                if (this.ProduitEstModifie(produit)) produitUpdate.SelectionPartiel = true;
                                sql += produitUpdate.Insert();
                            }
                            else
                            {
                                // Convert.ToDecimal of null returns 0, so a cleared thickness cell
                                // is stored as 0.
                                produitUpdate.Epaisseur = Convert.ToDecimal(value);
                                sql += produitUpdate.Update();
                            }
                            // Same three-place flag sync, written with a second Update.
                            if (this.ProduitEstModifie(produit))
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, true);
                                produit.SelectionnePartiel = true;
                                produitUpdate.SelectionPartiel = true;
                                sql += produitUpdate.Update();
                            }
                            else
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, false);
                                produit.SelectionnePartiel = false;
                                produitUpdate.SelectionPartiel = false;
                                sql += produitUpdate.Update();
                            }
                        }//Apercu avant changement de Poids
                        else if (e.Column.Name == ColPoids.Name)
                        {
                            if (produitUpdate == null)
                            {
                                // The new weight takes the Poid slot; the weight-unit slot keeps
                                // UniteMesurePoid.
                                produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, produit.descriptionFr, produit.descriptionAn, produit.actif,
                                    0, 0, 0, 0, produit.RetireActuel, produit.DiscontinueActuel, false, false,
                                    produit.Longueur, produit.Largeur, produit.Couleur, produit.Style, produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                    produit.marquePriveeFr, produit.marquePriveeAn, produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, produit.VenduEnLigne,
                                    produit.HorsProgramme, produit.ConceptF, Convert.ToDecimal(value), produit.UniteMesurePoid, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, produit.EstNonTaxable, produit.PDSF ?? 0);
                                // Set before Insert so the inserted row starts with the flag
                                // value.
                                if (this.ProduitEstModifie(produit)) produitUpdate.SelectionPartiel = true;
                                sql += produitUpdate.Insert();
                            }
                            else
                            {
                                // A null value converts to 0 here as well.
                                produitUpdate.Poids = Convert.ToDecimal(value);
                                sql += produitUpdate.Update();
                            }

                            // Same three-place flag sync as the other numeric columns.
                            if (this.ProduitEstModifie(produit))
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, true);
                                produit.SelectionnePartiel = true;
                                produitUpdate.SelectionPartiel = true;
                                sql += produitUpdate.Update();
                            }
                            else
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, false);
                                produit.SelectionnePartiel = false;
                                produitUpdate.SelectionPartiel = false;
                                sql += produitUpdate.Update();
                            }
                        }//Apercu avant changement de PDSF
                        else if (e.Column.Name == ColPDSF.Name)
                        {
                            if (produitUpdate == null)
                            {
                                // PDSF is the last constructor argument; here it comes from the
                                // edit instead of the product.
                                produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, produit.descriptionFr, produit.descriptionAn, produit.actif,
                                    0, 0, 0, 0, produit.RetireActuel, produit.DiscontinueActuel, false, false,
                                    produit.Longueur, produit.Largeur, produit.Couleur, produit.Style, produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                    produit.marquePriveeFr, produit.marquePriveeAn, produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, produit.VenduEnLigne,
                                    produit.HorsProgramme, produit.ConceptF, produit.Poid ?? 0, produit.UniteMesurePoid, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, produit.EstNonTaxable, Convert.ToDecimal(value));
                                // Set before Insert so the inserted row starts with the flag
                                // value.
                                if (this.ProduitEstModifie(produit)) produitUpdate.SelectionPartiel = true;
                                sql += produitUpdate.Insert();
                            }
                            else
                            {
                                // Only the PDSF value of the existing pending row changes.
                                produitUpdate.PDSF = Convert.ToDecimal(value);
                                sql += produitUpdate.Update();
                            }
                            // Same three-place flag sync, written with a second Update.
                            if (this.ProduitEstModifie(produit))
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, true);
                                produit.SelectionnePartiel = true;
                                produitUpdate.SelectionPartiel = true;
                                sql += produitUpdate.Update();
                            }
                            else
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, false);
                                produit.SelectionnePartiel = false;
                                produitUpdate.SelectionPartiel = false;
                                sql += produitUpdate.Update();
                            }
                        }//Apercu avant changement d'UM Poids
                        else if (e.Column.Name == ColUmPoids.Name)
                        {
                            // -1 from the editor means no weight unit and is stored as null. Any
                            // other value is cast to MesurePoid, e.g. 2 gives (MesurePoid)2.
                            RENSATIX.Entites.Produit.MesurePoid? um = null;
                            // A null value converts to 0, not -1, so it is stored as (MesurePoid)0
                            // rather than null.
                            if (Convert.ToInt16(value) != -1)
                                um = (RENSATIX.Entites.Produit.MesurePoid)Convert.ToInt16(value);
                            // Computed before the branch so the insert and update paths store the
                            // same unit.
                            if (produitUpdate == null)
                            {
                                // The computed unit fills the slot right after the weight.
                                produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, produit.descriptionFr, produit.descriptionAn, produit.actif,
                                    0, 0, 0, 0, produit.RetireActuel, produit.DiscontinueActuel, false, false,
                                    produit.Longueur, produit.Largeur, produit.Couleur, produit.Style, produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                    produit.marquePriveeFr, produit.marquePriveeAn, produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, produit.VenduEnLigne,
                                    produit.HorsProgramme, produit.ConceptF, produit.Poid ?? 0, um, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, produit.EstNonTaxable, produit.PDSF ?? 0);
                                if (this.ProduitEstModifie(produit)) produitUpdate.SelectionPartiel = true;
                                sql += produitUpdate.Insert();
                            }
                            else
                            {
                                // The pending row's unit is nullable, so the -1 case clears it.
                                produitUpdate.UniteMesurePoids = um;
                                sql += produitUpdate.Update();
                            }

                            // Same three-place flag sync as the weight column.
                            if (this.ProduitEstModifie(produit))
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, true);
                                produit.SelectionnePartiel = true;
                                produitUpdate.SelectionPartiel = true;
                                sql += produitUpdate.Update();
                            }
                            else
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, false);
                                produit.SelectionnePartiel = false;
                                produitUpdate.SelectionPartiel = false;
                                sql += produitUpdate.Update();
                            }
                        }
                        else if (e.Column.Name == ColCouleur.Name)
                        {
                            if (produitUpdate == null)
                            {
                                // Colour is passed as text; Convert.ToString of null gives an
                                // empty string.
                                produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, produit.descriptionFr, produit.descriptionAn, produit.actif,
                                    0, 0, 0, 0, produit.RetireActuel, produit.DiscontinueActuel, false, false,
                                    produit.Longueur, produit.Largeur, Convert.ToString(value), produit.Style, produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                    produit.marquePriveeFr, produit.marquePriveeAn, produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, produit.VenduEnLigne,
                                    produit.HorsProgramme, produit.ConceptF, produit.Poid ?? 0, produit.UniteMesurePoid, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, produit.EstNonTaxable, produit.PDSF ?? 0);
                                // Set before Insert so the inserted row starts with the flag
                                // value.
                                if (this.ProduitEstModifie(produit))  produitUpdate.SelectionPartiel = true;
                                sql += produitUpdate.Insert();
                            }
                            else
                            {
                                // Only the colour of the existing pending row changes.
                                produitUpdate.Couleur = Convert.ToString(value);
                                sql += produitUpdate.Update();
                            }
                            // Same three-place flag sync as the other text columns.
                            if (this.ProduitEstModifie(produit))
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, true);
                                produit.SelectionnePartiel = true;
                                produitUpdate.SelectionPartiel = true;
                                sql += produitUpdate.Update();
                            }
                            else
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, false);
                                produit.SelectionnePartiel = false;
                                produitUpdate.SelectionPartiel = false;
                                sql += produitUpdate.Update();
                            }
                        }
                        else if (e.Column.Name == ColNouveauCodeProduit.Name)
                        {
                            if (produitUpdate == null)
                            {
                                // First code change: the same code in any case, or a blank entry,
                                // records nothing. Blank also resets NumeroProduitModifie to the
                                // current code.
                                string nouveauCode = Convert.ToString(value).Trim();
                                #region Vérification de l'existance des codes

                                // Si le nouveau code est identique à l'ancien
                                if (nouveauCode.ToUpper() == produit.numero.ToUpper())
                                {
                                    // The typed value was still copied into the cell above; only
                                    // the pending row is skipped.
                                    continue;
                                }

                                // Also reached for a null value, since Convert.ToString of null
                                // gives an empty string.
                                if (string.IsNullOrWhiteSpace(nouveauCode))
                                {
                                    // Resets the pending code on the row object so the uniqueness
                                    // check of other rows no longer sees a cleared entry.
                                    produit.NumeroProduitModifie = produit.numero;
                                    continue;
                                }

                                #endregion

                                // The new code replaces the product number in the constructor. No
                                // partial-selection flag is set for code changes.
                                produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, Convert.ToString(value).Trim(), produit.CodeSolvaria, produit.descriptionFr, produit.descriptionAn, produit.actif,
                                    0, 0, 0, 0, produit.RetireActuel, produit.DiscontinueActuel, false, false,
                                    produit.Longueur, produit.Largeur, produit.Couleur, produit.Style, produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                    produit.marquePriveeFr, produit.marquePriveeAn, produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, produit.VenduEnLigne,
                                    produit.HorsProgramme, produit.ConceptF, produit.Poid ?? 0, produit.UniteMesurePoid, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, produit.EstNonTaxable, produit.PDSF ?? 0);
                                // The code is inserted trimmed in the code slot; produit.numero
                                // itself does not change.
                                sql += produitUpdate.Insert();
                            }
                            else
                            {
                                // An existing pending row goes back to the current code when the
                                // entry is blank.
                                string cat = Convert.ToString(value).Trim();

                                // Set before the blank test, so a non-blank entry is stored
                                // trimmed, e.g. " AB-200 " becomes "AB-200".
                                produitUpdate.CodeProduit = cat;
                                // A blank entry falls back to the current code instead of storing
                                // an empty one.
                                if (string.IsNullOrWhiteSpace(cat))
                                {
                                    // The row object's pending code goes back to the current code
                                    // as well.
                                    produit.NumeroProduitModifie = produit.numero;
                                    // With the current code in place, the test below can delete
                                    // the row.
                                    produitUpdate.CodeProduit = produit.numero;
                                }

                                // Back to the current code, with no other pending change, means the
                                // pending row is deleted rather than updated.
                                if (produitUpdate.CodeProduit.ToUpper() == produit.numero.ToUpper()
                                    && produit.ActifActuel == produitUpdate.EstActif && produit.RetireActuel == produitUpdate.Retire && produit.DiscontinueActuel == produitUpdate.Discontinue
                                    && !this.ProduitEstModifie(produit))
                                {
                                    // Example: numero "AB-100", pending code "AB-200", statuses
                                    // unchanged and no other change reported by ProduitEstModifie;
                                    // typing "ab-100" queues Delete.
                                    sql += produitUpdate.Delete();
                                }
                                else
                                {
                                    // The code is stored trimmed with its typed case.
                                    sql += produitUpdate.Update();
                                }
                            }
                        }
                        else if (e.Column.Name == ColStyle.Name)
                        {
                            if (produitUpdate == null)
                            {
                                // The edit fills the Style slot, just after the colour.
                                produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, produit.descriptionFr, produit.descriptionAn, produit.actif,
                                    0, 0, 0, 0, produit.RetireActuel, produit.DiscontinueActuel, false, false,
                                    produit.Longueur, produit.Largeur, produit.Couleur, Convert.ToString(value), produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                    produit.marquePriveeFr, produit.marquePriveeAn, produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, produit.VenduEnLigne,
                                    produit.HorsProgramme, produit.ConceptF, produit.Poid ?? 0, produit.UniteMesurePoid, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, produit.EstNonTaxable, produit.PDSF ?? 0);
                                // Set before Insert so the inserted row starts with the flag
                                // value.
                                if (this.ProduitEstModifie(produit)) produitUpdate.SelectionPartiel = true;
                                sql += produitUpdate.Insert();
                            }
                            else
                            {
                                // Only the style of the existing pending row changes.
                                produitUpdate.Style = Convert.ToString(value);
                                sql += produitUpdate.Update();
                            }
                            // Same three-place flag sync, written with a second Update.
                            if (this.ProduitEstModifie(produit))
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, true);
                                produit.SelectionnePartiel = true;
                                produitUpdate.SelectionPartiel = true;
                                sql += produitUpdate.Update();
                            }
                            else
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, false);
                                produit.SelectionnePartiel = false;
                                produitUpdate.SelectionPartiel = false;
                                sql += produitUpdate.Update();
                            }
                        }///Apercu avant changement d'NbrUnite
                        else if (e.Column.Name == ColNbrUnite.Name)
                        {
                            if (produitUpdate == null)
                            {
                                // The edit fills the unit-count slot just after the style.
                                produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, produit.descriptionFr, produit.descriptionAn, produit.actif,
                                    0, 0, 0, 0, produit.RetireActuel, produit.DiscontinueActuel, false, false,
                                    produit.Longueur, produit.Largeur, produit.Couleur, produit.Style, Convert.ToDecimal(value), produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                    produit.marquePriveeFr, produit.marquePriveeAn, produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, produit.VenduEnLigne,
                                    produit.HorsProgramme, produit.ConceptF, produit.Poid ?? 0, produit.UniteMesurePoid, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, produit.EstNonTaxable, produit.PDSF ?? 0);
                                // Set before Insert so the inserted row starts with the flag
                                // value.
                                if (this.ProduitEstModifie(produit)) produitUpdate.SelectionPartiel = true;
                                sql += produitUpdate.Insert();
                            }
                            else
                            {
                                // A null value converts to 0 and is stored as 0.
                                produitUpdate.NbrUnite = Convert.ToDecimal(value);
                                sql += produitUpdate.Update();
                            }
                            // Same three-place flag sync as the other numeric columns.
                            if (this.ProduitEstModifie(produit))
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, true);
                                produit.SelectionnePartiel = true;
                                produitUpdate.SelectionPartiel = true;
                                sql += produitUpdate.Update();
                            }
                            else
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, false);
                                produit.SelectionnePartiel = false;
                                produitUpdate.SelectionPartiel = false;
                                sql += produitUpdate.Update();
                            }
                        }
                        else if (e.Column.Name == ColPcTotal.Name)
                        {
                            if (produitUpdate == null)
                            {
                                // The edit fills the slot where the other branches pass
                                // produit.ContenantTotal; on an existing row the same value goes
                                // to PcTotal.
                                produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, produit.descriptionFr, produit.descriptionAn, produit.actif,
                                    0, 0, 0, 0, produit.RetireActuel, produit.DiscontinueActuel, false, false,
                                    produit.Longueur, produit.Largeur, produit.Couleur, produit.Style, produit.NbrUnite, Convert.ToDecimal(value), produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                    produit.marquePriveeFr, produit.marquePriveeAn, produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, produit.VenduEnLigne,
                                    produit.HorsProgramme, produit.ConceptF, produit.Poid ?? 0, produit.UniteMesurePoid, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, produit.EstNonTaxable, produit.PDSF ?? 0);
                                // Set before Insert so the inserted row starts with the flag
                                // value.
                                if (this.ProduitEstModifie(produit)) produitUpdate.SelectionPartiel = true;
                                sql += produitUpdate.Insert();
                            }
                            else
                            {
                                // A null value converts to 0 and is stored as 0.
                                produitUpdate.PcTotal = Convert.ToDecimal(value);
                                sql += produitUpdate.Update();
                            }

                            // Same three-place flag sync, written with a second Update.
                            if (this.ProduitEstModifie(produit))
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, true);
                                produit.SelectionnePartiel = true;
                                produitUpdate.SelectionPartiel = true;
                                sql += produitUpdate.Update();
                            }
                            else
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, false);
                                produit.SelectionnePartiel = false;
                                produitUpdate.SelectionPartiel = false;
                                sql += produitUpdate.Update();
                            }
                        }///Apercu avant changement de MultipleDe
                        else if (e.Column.Name == ColMultipleDe.Name)
                        {
                            if (produitUpdate == null)
                            {
                                // The edit fills the EnMultipleDe slot, where other branches pass
                                // the product value or 0 when it is null.
                                produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, produit.descriptionFr, produit.descriptionAn, produit.actif,
                                    0, 0, 0, 0, produit.RetireActuel, produit.DiscontinueActuel, false, false,
                                    produit.Longueur, produit.Largeur, produit.Couleur, produit.Style, produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                    produit.marquePriveeFr, produit.marquePriveeAn, produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, produit.VenduEnLigne,
                                    produit.HorsProgramme, produit.ConceptF, produit.Poid ?? 0, produit.UniteMesurePoid, produit.Epaisseur ?? 0, Convert.ToDecimal(value), produit.EstNonTaxable, produit.PDSF ?? 0);
                                // Set before Insert so the inserted row starts with the flag
                                // value.
                                if (this.ProduitEstModifie(produit)) produitUpdate.SelectionPartiel = true;
                                sql += produitUpdate.Insert();
                            }
                            else
                            {
                                // A null value converts to 0 and is stored as 0.
                                produitUpdate.EnMultipleDe = Convert.ToDecimal(value);
                                sql += produitUpdate.Update();
                            }

                            // Same three-place flag sync as the other numeric columns.
                            if (this.ProduitEstModifie(produit))
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, true);
                                produit.SelectionnePartiel = true;
                                produitUpdate.SelectionPartiel = true;
                                sql += produitUpdate.Update();
                            }
                            else
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, false);
                                produit.SelectionnePartiel = false;
                                produitUpdate.SelectionPartiel = false;
                                sql += produitUpdate.Update();
                            }
                        }
                        else if (e.Column.Name == ColCategorie.Name)
                        {
                            // Category edits are shown in the grid only.
                            continue;
                        }
                        else if (e.Column.Name == ColFournisseur.Name)
                        {
                            // Supplier edits, like category edits, are shown in the grid only and
                            // record no pending row.
                            continue;
                        }
                        //Apercu avant changement de description
                        else if (e.Column.Name == ColDescriptionAn.Name)
                        {
                            // DescriptionAn follows the DescriptionFr rule: flags are written by
                            // the Update below, after the Insert.
                            if (produitUpdate == null)
                            {
                                produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, produit.descriptionFr, Convert.ToString(e.Value), produit.actif,
                                    0, 0, 0, 0, produit.RetireActuel, produit.DiscontinueActuel, false, false,
                                    produit.Longueur, produit.Largeur, produit.Couleur, produit.Style, produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                    produit.marquePriveeFr, produit.marquePriveeAn, produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, produit.VenduEnLigne,
                                    produit.HorsProgramme, produit.ConceptF, produit.Poid ?? 0, produit.UniteMesurePoid, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, produit.EstNonTaxable, produit.PDSF ?? 0);
                                // Here the flags are set before Insert, so the inserted row
                                // already carries them; the Update below writes them again.
                                if (inventaireEnCours.Type != InventaireUpdate.TypeUpdate.nouveau && this.ProduitEstModifie(produit))
                                    produitUpdate.SelectionPartiel = true;
                                else if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.nouveau && this.ProduitEstModifie(produit))
                                    produitUpdate.NouveauProduit = true;

                                // Queued before the flag Update below.
                                sql += produitUpdate.Insert();
                            }
                            else
                            {
                                // Only the English description of the existing pending row
                                // changes.
                                produitUpdate.DescriptionAn = Convert.ToString(value);
                                sql += produitUpdate.Update();
                            }
                            // Same type-dependent flag choice as DescriptionFr.
                            if (this.ProduitEstModifie(produit))
                            {
                                if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.nouveau)
                                {
                                    this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColNouveau, true);
                                    produit.NouveauProduit = true;
                                    produitUpdate.NouveauProduit = true;
                                }
                                else
                                {
                                    this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, true);
                                    produit.SelectionnePartiel = true;
                                    produitUpdate.SelectionPartiel = true;
                                }

                                sql += produitUpdate.Update();
                            }
                            else
                            {
                                if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.nouveau)
                                {
                                    this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColNouveau, false);
                                    produit.NouveauProduit = false;
                                    produitUpdate.NouveauProduit = false;
                                }
                                else
                                {
                                    this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, false);
                                    produit.SelectionnePartiel = false;
                                    produitUpdate.SelectionPartiel = false;
                                }

                                sql += produitUpdate.Update();
                            }
                        }
                        else if (e.Column.Name == ColMarquePriveeFr.Name)
                        {
                            // Private brand follows the description rule and is flagged according
                            // to the update type.
                            if (produitUpdate == null)
                            {
                                // The edit fills the French private-brand slot, where other
                                // branches pass produit.marquePriveeFr.
                                produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, produit.descriptionFr, produit.descriptionAn, produit.actif,
                                    0, 0, 0, 0, produit.RetireActuel, produit.DiscontinueActuel, false, false,
                                    produit.Longueur, produit.Largeur, produit.Couleur, produit.Style, produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                    Convert.ToString(e.Value), produit.marquePriveeAn, produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, produit.VenduEnLigne,
                                    produit.HorsProgramme, produit.ConceptF, produit.Poid ?? 0, produit.UniteMesurePoid, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, produit.EstNonTaxable, produit.PDSF ?? 0);
                                // Flags set before Insert, so the inserted row carries them from
                                // the start.
                                if (inventaireEnCours.Type != InventaireUpdate.TypeUpdate.nouveau && this.ProduitEstModifie(produit))
                                    produitUpdate.SelectionPartiel = true;
                                else if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.nouveau && this.ProduitEstModifie(produit))
                                    produitUpdate.NouveauProduit = true;

                                sql += produitUpdate.Insert();
                            }
                            else
                            {
                                // Only the French private brand of the existing pending row
                                // changes.
                                produitUpdate.MarquePriveeFr = Convert.ToString(value);
                                sql += produitUpdate.Update();
                            }
                            // Same type-dependent flag choice as the description columns.
                            if (this.ProduitEstModifie(produit))
                            {
                                if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.nouveau)
                                {
                                    this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColNouveau, true);
                                    produit.NouveauProduit = true;
                                    produitUpdate.NouveauProduit = true;
                                }
                                else
                                {
                                    this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, true);
                                    produit.SelectionnePartiel = true;
                                    produitUpdate.SelectionPartiel = true;
                                }

                                sql += produitUpdate.Update();
                            }
                            else
                            {
                                if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.nouveau)
                                {
                                    this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColNouveau, false);
                                    produit.NouveauProduit = false;
                                    produitUpdate.NouveauProduit = false;
                                }
                                else
                                {
                                    this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, false);
                                    produit.SelectionnePartiel = false;
                                    produitUpdate.SelectionPartiel = false;
                                }

                                sql += produitUpdate.Update();
                            }
                        }
                        else if (e.Column.Name == ColMarquePriveeAn.Name)
                        {
                            if (produitUpdate == null)
                            {
                                // The edit fills the English private-brand slot.
                                produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, produit.descriptionFr, produit.descriptionAn, produit.actif,
                                    0, 0, 0, 0, produit.RetireActuel, produit.DiscontinueActuel, false, false,
                                    produit.Longueur, produit.Largeur, produit.Couleur, produit.Style, produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                    produit.marquePriveeFr, Convert.ToString(e.Value), produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, produit.VenduEnLigne,
                                    produit.HorsProgramme, produit.ConceptF, produit.Poid ?? 0, produit.UniteMesurePoid, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, produit.EstNonTaxable, produit.PDSF ?? 0);
                                // Flags set before Insert, so the inserted row carries them from
                                // the start.
                                if (inventaireEnCours.Type != InventaireUpdate.TypeUpdate.nouveau && this.ProduitEstModifie(produit))
                                    produitUpdate.SelectionPartiel = true;
                                else if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.nouveau && this.ProduitEstModifie(produit))
                                    produitUpdate.NouveauProduit = true;

                                sql += produitUpdate.Insert();
                            }
                            else
                            {
                                // Only the English private brand of the existing pending row
                                // changes.
                                produitUpdate.MarquePriveeAn = Convert.ToString(value);
                                sql += produitUpdate.Update();
                            }
                            // Same type-dependent flag choice, followed by one Update.
                            if (this.ProduitEstModifie(produit))
                            {
                                if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.nouveau)
                                {
                                    this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColNouveau, true);
                                    produit.NouveauProduit = true;
                                    produitUpdate.NouveauProduit = true;
                                }
                                else
                                {
                                    this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, true);
                                    produit.SelectionnePartiel = true;
                                    produitUpdate.SelectionPartiel = true;
                                }

                                sql += produitUpdate.Update();
                            }
                            else
                            {
                                if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.nouveau)
                                {
                                    this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColNouveau, false);
                                    produit.NouveauProduit = false;
                                    produitUpdate.NouveauProduit = false;
                                }
                                else
                                {
                                    this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, false);
                                    produit.SelectionnePartiel = false;
                                    produitUpdate.SelectionPartiel = false;
                                }

                                sql += produitUpdate.Update();
                            }
                        }//Apercu avant changement de description acomba
                        else if (e.Column.Name == ColDescriptionAcombaFr.Name)
                        {
                            // The Acomba description follows the same type-dependent flag rule as
                            // the other descriptions.
                            if (produitUpdate == null)
                            {
                                // The edit fills the French Acomba description slot.
                                produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, produit.descriptionFr, produit.descriptionAn, produit.actif,
                                    0, 0, 0, 0, produit.RetireActuel, produit.DiscontinueActuel, false, false,
                                    produit.Longueur, produit.Largeur, produit.Couleur, produit.Style, produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                    produit.marquePriveeFr, produit.marquePriveeAn, Convert.ToString(value), produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, produit.VenduEnLigne,
                                    produit.HorsProgramme, produit.ConceptF, produit.Poid ?? 0, produit.UniteMesurePoid, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, produit.EstNonTaxable, produit.PDSF ?? 0);
                                // Flags set before Insert, so the inserted row carries them from
                                // the start.
                                if (inventaireEnCours.Type != InventaireUpdate.TypeUpdate.nouveau && this.ProduitEstModifie(produit))
                                    produitUpdate.SelectionPartiel = true;
                                else if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.nouveau && this.ProduitEstModifie(produit))
                                    produitUpdate.NouveauProduit = true;

                                sql += produitUpdate.Insert();
                            }
                            else
                            {
                                // Only the French Acomba description of the existing pending row
                                // changes.
                                produitUpdate.DescriptionAcombaFr = Convert.ToString(value);
                                sql += produitUpdate.Update();
                            }
                            // Same type-dependent flag choice, followed by one Update.
                            if (this.ProduitEstModifie(produit))
                            {
                                if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.nouveau)
                                {
                                    this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColNouveau, true);
                                    produit.NouveauProduit = true;
                                    produitUpdate.NouveauProduit = true;
                                }
                                else
                                {
                                    this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, true);
                                    produit.SelectionnePartiel = true;
                                    produitUpdate.SelectionPartiel = true;
                                }

                                sql += produitUpdate.Update();
                            }
                            else
                            {
                                if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.nouveau)
                                {
                                    this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColNouveau, false);
                                    produit.NouveauProduit = false;
                                    produitUpdate.NouveauProduit = false;
                                }
                                else
                                {
                                    this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, false);
                                    produit.SelectionnePartiel = false;
                                    produitUpdate.SelectionPartiel = false;
                                }

                                sql += produitUpdate.Update();
                            }
                        } //Apercu avant changement de description acomba
                        else if (e.Column.Name == ColDescriptionAcombaAn.Name)
                        {
                            if (produitUpdate == null)
                            {
                                // The edit fills the English Acomba description slot.
                                produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, produit.descriptionFr, produit.descriptionAn, produit.actif,
                                    0, 0, 0, 0, produit.RetireActuel, produit.DiscontinueActuel, false, false,
                                    produit.Longueur, produit.Largeur, produit.Couleur, produit.Style, produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                    produit.marquePriveeFr, produit.marquePriveeAn, produit.DescriptionFrAcomba, Convert.ToString(value), produit.Collection, produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, produit.VenduEnLigne,
                                    produit.HorsProgramme, produit.ConceptF, produit.Poid ?? 0, produit.UniteMesurePoid, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, produit.EstNonTaxable, produit.PDSF ?? 0);
                                // Flags set before Insert, so the inserted row carries them from
                                // the start.
                                if (inventaireEnCours.Type != InventaireUpdate.TypeUpdate.nouveau && this.ProduitEstModifie(produit))
                                    produitUpdate.SelectionPartiel = true;
                                else if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.nouveau && this.ProduitEstModifie(produit))
                                    produitUpdate.NouveauProduit = true;

                                sql += produitUpdate.Insert();
                            }
                            else
                            {
                                // Only the English Acomba description of the existing pending row
                                // changes.
                                produitUpdate.DescriptionAcombaAn = Convert.ToString(value);
                                sql += produitUpdate.Update();
                            }
                            // Same type-dependent flag choice, followed by one Update.
                            if (this.ProduitEstModifie(produit))
                            {
                                if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.nouveau)
                                {
                                    this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColNouveau, true);
                                    produit.NouveauProduit = true;
                                    produitUpdate.NouveauProduit = true;
                                }
                                else
                                {
                                    this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, true);
                                    produit.SelectionnePartiel = true;
                                    produitUpdate.SelectionPartiel = true;
                                }

                                sql += produitUpdate.Update();
                            }
                            else
                            {
                                if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.nouveau)
                                {
                                    this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColNouveau, false);
                                    produit.NouveauProduit = false;
                                    produitUpdate.NouveauProduit = false;
                                }
                                else
                                {
                                    this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, false);
                                    produit.SelectionnePartiel = false;
                                    produitUpdate.SelectionPartiel = false;
                                }

                                sql += produitUpdate.Update();
                            }
                        }//Apercu avant changement de collection
                        else if (e.Column.Name == ColCollection.Name)
                        {
                            // Collection uses the plain partial-selection rule, whatever the
                            // update type.
                            if (produitUpdate == null)
                            {
                                produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, produit.descriptionFr, produit.descriptionAn, produit.actif,
                                    0, 0, 0, 0, produit.RetireActuel, produit.DiscontinueActuel, false, false,
                                    produit.Longueur, produit.Largeur, produit.Couleur, produit.Style, produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                    produit.marquePriveeFr, produit.marquePriveeAn, produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, Convert.ToString(value), produit.ControleQuantite, produit.CUP, produit.BoiteParPalette, produit.VenduEnLigne,
                                    produit.HorsProgramme, produit.ConceptF, produit.Poid ?? 0, produit.UniteMesurePoid, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, produit.EstNonTaxable, produit.PDSF ?? 0);
                                // Set before Insert so the inserted row starts with the flag
                                // value.
                                if (this.ProduitEstModifie(produit)) produitUpdate.SelectionPartiel = true;
                                sql += produitUpdate.Insert();
                            }
                            else
                            {
                                // Only the collection of the existing pending row changes.
                                produitUpdate.Collection = Convert.ToString(value);
                                sql += produitUpdate.Update();
                            }

                            // Same three-place flag sync, written with a second Update.
                            if (this.ProduitEstModifie(produit))
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, true);
                                produit.SelectionnePartiel = true;
                                produitUpdate.SelectionPartiel = true;
                                sql += produitUpdate.Update();
                            }
                            else
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, false);
                                produit.SelectionnePartiel = false;
                                produitUpdate.SelectionPartiel = false;
                                sql += produitUpdate.Update();
                            }
                        }//Apercu avant changement de CUP
                        else if (e.Column.Name == ColCUP.Name)
                        {
                            // CUP is stored as text.
                            if (produitUpdate == null)
                            {
                                produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, produit.descriptionFr, produit.descriptionAn, produit.actif,
                                    0, 0, 0, 0, produit.RetireActuel, produit.DiscontinueActuel, false, false,
                                    produit.Longueur, produit.Largeur, produit.Couleur, produit.Style, produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                    produit.marquePriveeFr, produit.marquePriveeAn, produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, Convert.ToString(value), produit.BoiteParPalette, produit.VenduEnLigne,
                                    produit.HorsProgramme, produit.ConceptF, produit.Poid ?? 0, produit.UniteMesurePoid, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, produit.EstNonTaxable, produit.PDSF ?? 0);
                                // Set before Insert so the inserted row starts with the flag
                                // value.
                                if (this.ProduitEstModifie(produit)) produitUpdate.SelectionPartiel = true;
                                sql += produitUpdate.Insert();
                            }
                            else
                            {
                                // Only the CUP of the existing pending row changes.
                                produitUpdate.Cup = Convert.ToString(value);
                                sql += produitUpdate.Update();
                            }

                            // Same three-place flag sync as the other text columns.
                            if (this.ProduitEstModifie(produit))
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, true);
                                produit.SelectionnePartiel = true;
                                produitUpdate.SelectionPartiel = true;
                                sql += produitUpdate.Update();
                            }
                            else
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, false);
                                produit.SelectionnePartiel = false;
                                produitUpdate.SelectionPartiel = false;
                                sql += produitUpdate.Update();
                            }
                        }
                        else if (e.Column.Name == ColBoiteParPalette.Name)
                        {
                            // BoiteParPalette is converted to decimal.
                            if (produitUpdate == null)
                            {
                                produitUpdate = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, produit.id, produit.numero, produit.CodeSolvaria, produit.descriptionFr, produit.descriptionAn, produit.actif,
                                    0, 0, 0, 0, produit.RetireActuel, produit.DiscontinueActuel, false, false,
                                    produit.Longueur, produit.Largeur, produit.Couleur, produit.Style, produit.NbrUnite, produit.ContenantTotal, produit.categorie, produit.uniteMesure, produit.NumeroFournisseur, produit.IdUniteAchat,
                                    produit.marquePriveeFr, produit.marquePriveeAn, produit.DescriptionFrAcomba, produit.DescriptionAnAcomba, produit.Collection, produit.ControleQuantite, produit.CUP, Convert.ToDecimal(value), produit.VenduEnLigne,
                                    produit.HorsProgramme, produit.ConceptF, produit.Poid ?? 0, produit.UniteMesurePoid, produit.Epaisseur ?? 0, produit.EnMultipleDe ?? 0, produit.EstNonTaxable, produit.PDSF ?? 0);
                                if (this.ProduitEstModifie(produit)) produitUpdate.SelectionPartiel = true;
                                // Set before Insert so the inserted row starts with the flag
                                // value.
                                sql += produitUpdate.Insert();
                            }
                            else
                            {
                                // A null value converts to 0 and is stored as 0.
                                produitUpdate.BoiteParPalette = Convert.ToDecimal(value);
                                sql += produitUpdate.Update();
                            }

                            // Same three-place flag sync as the other numeric columns.
                            if (this.ProduitEstModifie(produit))
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, true);
                                produit.SelectionnePartiel = true;
                                produitUpdate.SelectionPartiel = true;
                                sql += produitUpdate.Update();
                            }
                            else
                            {
                                this.dgvProduits.SetRowCellValue(gridCell.RowHandle, ColSelectionPartiel, false);
                                produit.SelectionnePartiel = false;
                                produitUpdate.SelectionPartiel = false;
                                // This is the last column with a pending row; any other column
                                // gets its value copied into the grid and nothing else.
                                sql += produitUpdate.Update();
                            }
                        }
                    }
                }
            }
            ////Apercu avant changement champ ActifVenduEnLigne
            if (e.Column.Name == ColVenduEnLigne.Name && statutActifVenduEnLigne)
            {
                // The message matches the edited column and only appears when at least one row was
                // refused. Rows that passed were still saved.
                string err = Langue.IsAnglais() ? "You cannot configure products sold online from this interface. Please configure them in the product sheet."
                         : "Vous ne pouvez pas configurer les produits vendus en lignes à partir de cette interface. Veuillez les configurer dans la fiche produit. ";
                // Shown after the loop, so a multi-row edit gets a single dialog; it is modal and
                // blocks while the grid is still under BeginUpdate.
                MessageBox.Show(err, "Attention");
            }//Apercu avant changement champ VarStocks
            else if (e.Column.Name == colRetarderSynchro.Name && statutActifVenduEnLigneVarStocks)
            {
                // Shown once for the delay column whatever the number of refused rows.
                string err = Langue.IsAnglais() ? "Some items are not sold or have already been synchronized online, it is impossible to delay synchronization."
                         : "Certains produits ne sont pas vendus ou ont déjà été synchronisés en ligne, il est impossible de retarder la synchronisation. ";
                // One dialog for the delay column, however many rows were refused.
                MessageBox.Show(err, "Attention");
            }//Apercu avant changement champ VarStocks
            else if (e.Column.Name == colDateEnVigueurEnLigne.Name && statutActifVenduEnLigneVarStocks)
            {
                // The date column shows the same text as the delay column because both share one
                // flag.
                string err = Langue.IsAnglais() ? "Some items are not sold or have already been synchronized online, it is impossible to delay synchronization."
                         : "Certains produits ne sont pas vendus ou ont déjà été synchronisés en ligne, il est impossible de retarder la synchronisation. ";
                // Modal like the other warnings; the batch runs only after it closes.
                MessageBox.Show(err, "Attention");
            }
            else if (e.Column.Name == ColRetire.Name && statutActifVenduEnLigne)
            {
                // Refused rows kept Removed off. The other selected rows were changed.
                string err = Langue.IsAnglais() ? "One or more selected products could not be changed to REMOVED because their status is DISCONTINUED."
                         : "Un ou plusieurs produits sélectionnés n'ont pas pu être changé à RETIRÉ car leur statut est à DISCONTINUÉ. ";
                // Modal; the statements for the accepted rows run only after it closes.
                MessageBox.Show(err, "Attention");
            }//Apercu avant changement Statut
            else if (e.Column.Name == ColDiscontinue.Name && statutActifVenduEnLigne)
            {
                // In a Discontinued edit only the Discontinued check sets this flag, so the text
                // matches the refusal.
                string err = Langue.IsAnglais() ? "One or more selected products could not be changed to DISCONTINUED because their status is REMOVED."
                         : "Un ou plusieurs produits sélectionnés n'ont pas pu être changé à DISCONTINUÉ car leur statut est à RETIRÉ. ";
                // Modal like the other warnings.
                MessageBox.Show(err, "Attention");
            }//Champ Nouveau Code Produit
            else if (e.Column.Name == ColNouveauCodeProduit.Name && bExistDejaCodeProduit)
            {
                // Raised by either duplicate check, in the database or among pending codes.
                string err = Langue.IsAnglais() ? "This product code already exists." : "Ce code de produit existe déjà. ";
                // Shown once even when several selected rows were refused.
                MessageBox.Show(err, "Attention");
            }

            // Pairs with BeginUpdate above and must be reached before leaving. The grid repaints
            // here, before the batch runs.
            this.dgvProduits.EndUpdate();

            // The batch only runs when at least one pending row was inserted, updated or deleted.
            // Refused, skipped or unchanged cells leave sql empty, and the list is then not
            // reloaded.
            if (!string.IsNullOrWhiteSpace(sql))
            {
                // The statements run in the order they were appended; for each product the value
                // change comes before its flag Update.
                InventaireUpdate.ProduitUpdate.ExecuteQueryText(sql);
                // This reload is required. ProduitUpdate objects built in the loop are never added
                // to lstProduitUpdate, so without it the Find at the top of the next edit would
                // miss them and queue a second Insert for the same product. Rows inserted with id
                // 0 are also read back here with their stored values.
                lstProduitUpdate = Singleton.GetInstance.GetDatabase.GetSolvaRia.getLstProduitsParIdventaireUpdate(inventaireEnCours.IdInventaireUpdate);
                // Called only after a batch, so an edit that queued nothing leaves the count as it
                // was.
                RefreshNumberOfSelectedProducts();
            }

            //Champ Var Stocks
            if (e.Column.Name == colRetarderSynchro.Name)
            {
                // Applies the new checkbox state to every collected product in one call per list.
                // false selects the "s" list and true the "psoc" list. This is done separately
                // from the batch above.
                bool retarderSynchro = Convert.ToBoolean(value);
                // Refused rows never reached the list-building code, so the list holds only
                // accepted products; false picks the s list.
                if (!string.IsNullOrWhiteSpace(sqlVenduEnLigne))
                    InventaireUpdate.ProduitUpdate.UpdateRetarderSynchro(retarderSynchro, false, sqlVenduEnLigne);
                // true picks the psoc list; each list gets one call.
                if (!string.IsNullOrWhiteSpace(sqlVenduEnLigneProduitSynchro))
                    InventaireUpdate.ProduitUpdate.UpdateRetarderSynchro(retarderSynchro, true, sqlVenduEnLigneProduitSynchro);
            }//Champ Var Stocks
            else if (e.Column.Name == colDateEnVigueurEnLigne.Name)
            {
                // Same conversion as in the loop. A null value clears the date for the collected
                // products.
                DateTime? new_DateEntreeEnVueurEnLigne = null;
                // Recomputed from the same captured value, so it matches the value the loop used.
                if (value != null)
                    new_DateEntreeEnVueurEnLigne = Convert.ToDateTime(value);

                // The date is written directly for each non-empty list. An empty list means no
                // selected product was sold online.
                if (!string.IsNullOrWhiteSpace(sqlVenduEnLigne))
                    InventaireUpdate.ProduitUpdate.UpdateDateEntreeEnVigueurSynchro(new_DateEntreeEnVueurEnLigne, false, sqlVenduEnLigne);
                // The psoc list gets the same date through the true variant.
                if (!string.IsNullOrWhiteSpace(sqlVenduEnLigneProduitSynchro))
                    InventaireUpdate.ProduitUpdate.UpdateDateEntreeEnVigueurSynchro(new_DateEntreeEnVueurEnLigne, true, sqlVenduEnLigneProduitSynchro);
            }
            // Restores the cursor and re-enables the handler for the next user edit.
            this.Cursor = Cursors.Default;
            // Cleared after EndUpdate and every database call, so no grid event raised during them
            // runs this handler.
            lockEvents = false;
        }
    }
}
