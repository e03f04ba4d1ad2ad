/*
 * Handles the events of the product grid on the inventory-update form. When a cell editor opens,
 * it sets numeric masks, maximum lengths and upper-case input according to the focused column.
 * Double-clicking a category, supplier, sold-quantity control, unit of measure or purchase unit
 * cell opens a picker. The choice is then written into every selected cell of that column and onto
 * each row's Produit. The text returned by ProduitUpdate Insert and Update calls is concatenated
 * into one string, executed in a single ExecuteQueryText call, and lstProduitUpdate is then
 * reloaded from the database. The checkbox handlers post their value to the grid at once, and the
 * two filter checkboxes refill the table through remplirTblProduit(false).
 */
using System;
using System.Collections.Generic;
using RENSATIX.Entites;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using Qios.DevSuite.Components;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using RENSATIX.Comptabilite;
using DevExpress.XtraGrid.Views.Base;
namespace RENSATIX.Solvaria_Regroupement
{
    public partial class frmInventaireUpdate : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Évenements

        /// <summary>
        /// Runs each time a cell editor opens and tunes only that active editor, matching the
        /// focused column by Name. Numeric columns get a mask, and text columns get a maximum
        /// length and/or forced upper case. A column that is in none of the groups below keeps the
        /// editor as it is.
        /// </summary>
        private void dgvProduits_ShownEditor(object sender, EventArgs e)
        {
            // Va changer le mask selon la colonne
            if (dgvProduits.FocusedColumn.Name == ColPrixPromo.Name ||
                dgvProduits.FocusedColumn.Name == ColCout.Name ||
                dgvProduits.FocusedColumn.Name == ColPDSF.Name)
            {
                // The pattern match both tests and binds the editor. If the active editor is not a
                // TextEdit, the handler returns without changing anything.
                if (!(dgvProduits.ActiveEditor is TextEdit t)) return;
                // A numeric "n2" mask limits input to a number with two decimals. For example,
                // typing 12.5 displays as 12.50.
                t.Properties.MaskSettings.Configure<DevExpress.Data.Mask.Internal.MaskSettings<DevExpress.XtraEditors.Mask.MaskType>.Numeric>(x => { x.MaskExpression = "n2"; });
                // Makes the displayed text follow the same mask formatting as the typed input, so
                // what the user sees matches what the mask accepts.
                t.Properties.UseMaskAsDisplayFormat = true;
            }
            else if (dgvProduits.FocusedColumn.Name == ColLongueur.Name ||
                    dgvProduits.FocusedColumn.Name == ColLargeur.Name ||
                    dgvProduits.FocusedColumn.Name == ColEpaisseur.Name ||
                    dgvProduits.FocusedColumn.Name == ColBoiteParPalette.Name ||
                    dgvProduits.FocusedColumn.Name == ColPoids.Name)
            {
                // Dimensions, thickness, boxes per pallet and weight share the price columns'
                // two-decimal numeric mask.
                if (!(dgvProduits.ActiveEditor is TextEdit t)) return;
                t.Properties.MaskSettings.Configure<DevExpress.Data.Mask.Internal.MaskSettings<DevExpress.XtraEditors.Mask.MaskType>.Numeric>(x => { x.MaskExpression = "n2"; });
                t.Properties.UseMaskAsDisplayFormat = true;
            }
            else if (dgvProduits.FocusedColumn.Name == ColNbrUnite.Name ||
                    dgvProduits.FocusedColumn.Name == ColPcTotal.Name ||
                    dgvProduits.FocusedColumn.Name == ColMultipleDe.Name)
            {
                // Unit count, total and multiple-of columns allow four decimals. For example, 2.5
                // displays as 2.5000.
                if (!(dgvProduits.ActiveEditor is TextEdit t)) return;
                t.Properties.MaskSettings.Configure<DevExpress.Data.Mask.Internal.MaskSettings<DevExpress.XtraEditors.Mask.MaskType>.Numeric>(x => { x.MaskExpression = "n4"; });
                t.Properties.UseMaskAsDisplayFormat = true;
            }
            else if (dgvProduits.FocusedColumn.Name == ColDescriptionAcombaAn.Name ||
                     dgvProduits.FocusedColumn.Name == ColDescriptionAcombaFr.Name)
            {
                // The two language variants of this description are capped at 60 characters, and
                // their letter casing is left as typed.
                var description = dgvProduits.ActiveEditor as TextEdit;
                description.Properties.MaxLength = 60;
            }
            else if (dgvProduits.FocusedColumn.Name == ColCollection.Name)
            {
                // The collection is capped at 60 characters like the descriptions above, and it is
                // also converted to upper case as the user types.
                var collection = dgvProduits.ActiveEditor as TextEdit;
                collection.Properties.MaxLength = 60;
                collection.Properties.CharacterCasing = CharacterCasing.Upper;
            }
            else if (dgvProduits.FocusedColumn.Name == ColDescriptionAn.Name ||
                dgvProduits.FocusedColumn.Name == ColDescriptionFr.Name ||
                dgvProduits.FocusedColumn.Name == ColMarquePriveeAn.Name ||
                dgvProduits.FocusedColumn.Name == ColMarquePriveeFr.Name ||
                dgvProduits.FocusedColumn.Name == ColCodeSolvaria.Name ||
                dgvProduits.FocusedColumn.Name == ColNouveauCodeProduit.Name)
            {
                // Every column in this group is forced to upper case. Only the two code columns
                // also get a 40-character cap, so the descriptions and private-brand names keep
                // whatever maximum length they already had.
                var text = dgvProduits.ActiveEditor as TextEdit;
                text.Properties.CharacterCasing = CharacterCasing.Upper;

                if (dgvProduits.FocusedColumn.Name == ColNouveauCodeProduit.Name ||
                    dgvProduits.FocusedColumn.Name == ColCodeSolvaria.Name)
                {
                    text.Properties.MaxLength = 40;
                }
            }
            else if (dgvProduits.FocusedColumn.Name == ColStyle.Name ||
                    dgvProduits.FocusedColumn.Name == ColCouleur.Name ||
                    dgvProduits.FocusedColumn.Name == ColCUP.Name)
            {
                // Style, colour and CUP are upper case and capped at 45 characters.
                var text = dgvProduits.ActiveEditor as TextEdit;
                text.Properties.CharacterCasing = CharacterCasing.Upper;
                text.Properties.MaxLength = 45;
            }
        }

        /// <summary>
        /// Chooses, for each cell of the details column, which button editor is shown. A row whose
        /// Produit has ModifieDansFiche false gets btnChangementsDisable, and every other row gets
        /// btnChangements.
        /// </summary>
        private void dgvProduits_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Negative row handles are non-data rows such as group rows or the new-item row, so
            // there is no Produit to read and the default editor is kept.
            if (e.RowHandle < 0)
            {
                return;
            }

            if(e.Column.Name == ColDetails.Name)
            {
                // The cast relies on every data row of the grid's source being a Produit.
                var produit = (Produit)dgvProduits.GetRow(e.RowHandle);

                if(produit.ModifieDansFiche == false)
                {
                    e.RepositoryItem = btnChangementsDisable;
                }
                else
                {
                    e.RepositoryItem = btnChangements;
                }
            }
        }

        /// <summary>
        /// Makes Enter move focus one row down instead of doing its default action. It also
        /// replaces the selection with just the newly focused row.
        /// </summary>
        private void dgvProduits_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                dgvProduits.FocusedRowHandle = dgvProduits.FocusedRowHandle + 1;
                // Marking the key as handled stops the grid from also processing Enter itself.
                e.Handled = true;
                dgvProduits.ClearSelection();
                // Passing the same handle as start and end selects exactly one row.
                dgvProduits.SelectRows(dgvProduits.FocusedRowHandle, dgvProduits.FocusedRowHandle);
            }
        }

        /// <summary>
        /// Refills the product table with false whenever this filter checkbox changes.
        /// </summary>
        private void chkAfficherModifierInv_CheckedChanged(object sender, EventArgs e)
        {
            remplirTblProduit(false);
        }

        /// <summary>
        /// Bulk-edits selected cells on double-click. Only a modification-type inventory update
        /// that has not yet been uploaded by FTP is editable. The clicked column picks which picker
        /// opens, and the other selected columns are ignored.
        /// </summary>
        private void gridControl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if(inventaireEnCours != null && inventaireEnCours.Type == InventaireUpdate.TypeUpdate.modification)
            {
                if (inventaireEnCours.UploadedFtp) return;
                // A double-click that does not land on a column, such as the empty area below the
                // rows, does nothing.
                if (dgvProduits.CalcHitInfo(e.Location).Column == null) return;

                // Collects the text returned by every Insert and Update call below. It is executed
                // once at the end, and only if it is not blank.
                string res = string.Empty;
                if (dgvProduits.CalcHitInfo(e.Location).Column.Name == ColCategorie.Name)
                {
                    // Opens the shared category/unit picker modally in category mode. Selectionne
                    // stays null when the dialog is closed without a choice, and the handler then
                    // returns before touching any cell.
                    var frmCategorie = new frmRechercheCategoriesUM(frmRechercheCategoriesUM.Recherche.categorie);
                    frmCategorie.ShowDialog();

                    if (frmCategorie.Selectionne == null) return;

                    var categorieSelectionne = (Categories)frmCategorie.Selectionne;
                    // The flag stays set while the loop changes cell values and is cleared after
                    // it. Code that reads lockEvents can therefore tell these programmatic changes
                    // apart from user edits.
                    lockEvents = true;
                    // GetSelectedCells returns the selected cells of every column. Only the cells
                    // of the clicked column are processed. For example, selecting five category
                    // cells and double-clicking applies the chosen category to those five rows.
                    foreach (GridCell cell in dgvProduits.GetSelectedCells())
                    {
                        Produit produitTrt = null;

                        // Here the column is compared by reference, whereas the double-click hit
                        // test above compared by Name.
                        if (cell.Column == ColCategorie)
                        {
                            produitTrt = (Produit)dgvProduits.GetRow(cell.RowHandle);

                            // Rows without a Produit, or whose category change is rejected by
                            // validerCategories, are skipped entirely. No cell value and no query
                            // text is produced for them.
                            if (produitTrt == null) { continue; }
                            if (!validerCategories(produitTrt, categorieSelectionne)) { continue; }

                            // The cell shows the category description in the current interface
                            // language. The id is kept separately on the Produit and
                            // ProduitUpdate.
                            dgvProduits.SetRowCellValue(cell.RowHandle, cell.Column,
                                                        Langue.IsAnglais() ? categorieSelectionne.DescriptionAn : categorieSelectionne.DescriptionFr);
                        }
                        else
                        {
                            continue;
                        }

                        if (produitTrt != null)
                        {
                            // Stores the new category on the in-memory Produit, both as an id and
                            // as the language-specific label shown in the cell.
                            produitTrt.IdCategorieModifie = categorieSelectionne.IdCategorie;
                            produitTrt.CategorieModifie = Langue.IsAnglais() ? categorieSelectionne.DescriptionAn : categorieSelectionne.DescriptionFr;

                            // Enregistrer les changements dans le tableau inventaire update

                            //verifier si le produit est deja dans le lst
                            var produit = lstProduitUpdate.Find(p => p.IdProduit == produitTrt.id);
                            // A product not yet in lstProduitUpdate gets a new ProduitUpdate built
                            // from its current values. It has id 0, four decimal zeros and two
                            // false flags, and only the category position takes the new choice. A
                            // product already in the list has only its IdCategorie changed, so its
                            // other pending values are kept.
                            if (produit == null)
                            {
                                // doit l'inserer
                                produit = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate,
                                    produitTrt.id, produitTrt.numero, produitTrt.CodeSolvaria, produitTrt.descriptionFr, produitTrt.descriptionAn, produitTrt.actif, decimal.Zero,
                                    decimal.Zero, decimal.Zero, decimal.Zero, produitTrt.RetireActuel, produitTrt.DiscontinueActuel,
                                    false, false, produitTrt.Longueur, produitTrt.Largeur, produitTrt.Couleur, produitTrt.Style, produitTrt.NbrUnite,
                                    produitTrt.ContenantTotal, categorieSelectionne.IdCategorie, produitTrt.uniteMesure, produitTrt.NumeroFournisseur,
                                    produitTrt.IdUniteAchat, produitTrt.marquePriveeFr, produitTrt.marquePriveeAn,
                                    produitTrt.DescriptionFrAcomba, produitTrt.DescriptionAnAcomba, produitTrt.Collection, produitTrt.ControleQuantite,
                                    produitTrt.CUP, produitTrt.BoiteParPalette, produitTrt.VenduEnLigne, produitTrt.HorsProgramme, produitTrt.ConceptF, produitTrt.Poid.GetValueOrDefault(),
                                    produitTrt.UniteMesurePoid, produitTrt.Epaisseur.GetValueOrDefault(), produitTrt.EnMultipleDe.GetValueOrDefault(),
                                    produitTrt.EstNonTaxable, produitTrt.PDSF.GetValueOrDefault());

                                // Pre-sets the partial-selection flag before Insert so that the
                                // inserted text reflects it when ProduitEstModifie is true.
                                if (ProduitEstModifie(produitTrt)) produit.SelectionPartiel = true;

                                // Insert only returns text to append. Nothing reaches the database
                                // until ExecuteQueryText runs after the loop.
                                res += produit.Insert();
                            }
                            else
                            {
                                // Only the category of the existing pending row changes. Update
                                // returns text rather than writing immediately.
                                produit.IdCategorie = categorieSelectionne.IdCategorie;
                                res += produit.Update();
                            }

                            // Keeps the partial-selection state identical in three places: the
                            // grid cell, the Produit and the ProduitUpdate. Each branch appends
                            // one more Update text. A product new to the list therefore
                            // contributes an Insert followed by an Update, and an existing one
                            // contributes two Updates.
                            if (ProduitEstModifie(produitTrt))
                            {
                                dgvProduits.SetRowCellValue(cell.RowHandle, ColSelectionPartiel, true);
                                produitTrt.SelectionnePartiel = true;
                                produit.SelectionPartiel = true;

                                res += produit.Update();
                            }
                            else
                            {
                                dgvProduits.SetRowCellValue(cell.RowHandle, ColSelectionPartiel, false);
                                produitTrt.SelectionnePartiel = false;
                                produit.SelectionPartiel = false;

                                res += produit.Update();
                            }
                        }
                    }
                    // Cleared only after every selected cell has been processed.
                    lockEvents = false;
                }
                else if (dgvProduits.CalcHitInfo(e.Location).Column.Name == ColFournisseur.Name)
                {
                    // Opens the supplier search modally. FournisseurSelectionne is null when
                    // nothing is chosen, and the handler then returns without changes.
                    var frm = new frmRechercheFournisseur(false, false, false, false);
                    frm.ShowDialog();

                    if (frm.FournisseurSelectionne == null) return;

                    //verifier que le fournisseur est actif
                    if (!Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(frm.FournisseurSelectionne.Numero).Actif)
                    {
                        // An inactive supplier, checked by looking it up again by its number, is
                        // refused with a message in the current language. The handler returns
                        // before any cell is changed.
                        var message = Langue.IsAnglais() ? "This supplier is inactive" : "Ce fournisseur est inactif"; 

                        MessageBox.Show(message, "Attention");
                        return;
                    }

                    var fournisseurSelectionne = frm.FournisseurSelectionne;
                    // Same cell loop as for categories, restricted to the supplier column and with
                    // no per-row validation step.
                    lockEvents = true;
                    foreach (GridCell cell in dgvProduits.GetSelectedCells())
                    {
                        Produit produitTrt = null;

                        if (cell.Column == ColFournisseur)
                        {
                            produitTrt = (Produit)dgvProduits.GetRow(cell.RowHandle);
                            // The cell shows the supplier's name, while the Produit and
                            // ProduitUpdate keep its number.
                            dgvProduits.SetRowCellValue(cell.RowHandle, cell.Column, fournisseurSelectionne.Nom);
                        }
                        else
                        {
                            continue;
                        }

                        if (produitTrt != null)
                        {
                            // The in-memory Produit records both the chosen supplier number and
                            // its name.
                            produitTrt.NumeroFournisseurModifie = fournisseurSelectionne.Numero;
                            produitTrt.FournisseurModifie = fournisseurSelectionne.Nom;

                            // Enregistrer les changements dans le tableau inventaire update

                            //verifier si le produit est deja dans le lst
                            var produit = lstProduitUpdate.Find(p => p.IdProduit == produitTrt.id);
                            // For a new pending row, the chosen supplier number fills the supplier
                            // position, and every other field comes from the product, including
                            // its current category.
                            if (produit == null)
                            {
                                // doit l'inserer
                                produit = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate,
                                    produitTrt.id, produitTrt.numero, produitTrt.CodeSolvaria, produitTrt.descriptionFr, produitTrt.descriptionAn, produitTrt.actif, decimal.Zero,
                                    decimal.Zero, decimal.Zero, decimal.Zero, produitTrt.RetireActuel, produitTrt.DiscontinueActuel,
                                    false, false, produitTrt.Longueur, produitTrt.Largeur, produitTrt.Couleur, produitTrt.Style, produitTrt.NbrUnite,
                                    produitTrt.ContenantTotal, produitTrt.categorie, produitTrt.uniteMesure, fournisseurSelectionne.Numero,
                                    produitTrt.IdUniteAchat, produitTrt.marquePriveeFr, produitTrt.marquePriveeAn,
                                    produitTrt.DescriptionFrAcomba, produitTrt.DescriptionAnAcomba, produitTrt.Collection, produitTrt.ControleQuantite,
                                    produitTrt.CUP, produitTrt.BoiteParPalette, produitTrt.VenduEnLigne, produitTrt.HorsProgramme, produitTrt.ConceptF, produitTrt.Poid.GetValueOrDefault(),
                                    produitTrt.UniteMesurePoid, produitTrt.Epaisseur.GetValueOrDefault(), produitTrt.EnMultipleDe.GetValueOrDefault(),
                                    produitTrt.EstNonTaxable, produitTrt.PDSF.GetValueOrDefault());

                                if (ProduitEstModifie(produitTrt)) produit.SelectionPartiel = true;

                                res += produit.Insert();
                            }
                            else
                            {
                                // Only the supplier of the existing pending row is replaced.
                                produit.Fournisseur = fournisseurSelectionne.Numero;
                                res += produit.Update();
                            }

                            // Same three-way synchronisation of partial selection as in the
                            // category branch, appending one more Update text.
                            if (ProduitEstModifie(produitTrt))
                            {
                                dgvProduits.SetRowCellValue(cell.RowHandle, ColSelectionPartiel, true);
                                produitTrt.SelectionnePartiel = true;
                                produit.SelectionPartiel = true;

                                res += produit.Update();
                            }
                            else
                            {
                                dgvProduits.SetRowCellValue(cell.RowHandle, ColSelectionPartiel, false);
                                produitTrt.SelectionnePartiel = false;
                                produit.SelectionPartiel = false;

                                res += produit.Update();
                            }
                        }
                    }
                    lockEvents = false;
                }
                else if (dgvProduits.CalcHitInfo(e.Location).Column.Name == ColControleQteVendue.Name)
                {
                    // Opens the sold-quantity control choice modally. A cancelled dialog sets
                    // Cancel and the handler returns without changes.
                    var frmChoix = new frmChoixControleQuantiteVendue();
                    frmChoix.ShowDialog();
                    if (frmChoix.Cancel) return;

                    // The dialog's Choix is cast to the Produit.ControleDeLaQuantite enum and
                    // applied to every selected cell of this column.
                    var ctl = (Produit.ControleDeLaQuantite)frmChoix.Choix;
                    lockEvents = true;
                    foreach (GridCell cell in dgvProduits.GetSelectedCells())
                    {
                        Produit produitTrt = null;

                        if (cell.Column == ColControleQteVendue)
                        {
                            produitTrt = (Produit)dgvProduits.GetRow(cell.RowHandle);
                            // The cell shows the text produced by
                            // ControleDeLaQuantiteVendueToString for the chosen value, not the
                            // enum value itself.
                            dgvProduits.SetRowCellValue(cell.RowHandle, cell.Column, Produit.ControleDeLaQuantiteVendueToString(ctl));
                        }
                        else
                        {
                            continue;
                        }

                        if (produitTrt != null)
                        {
                            // Records the chosen control on the in-memory Produit.
                            produitTrt.ControleQuantiteModifie = ctl;

                            // Enregistrer les changements dans le tableau inventaire update

                            //verifier si le produit est deja dans le lst
                            var produit = lstProduitUpdate.Find(p => p.IdProduit == produitTrt.id);
                            // For a new pending row, the chosen control replaces the product's
                            // current ControleQuantite in its position, and every other field is
                            // copied unchanged.
                            if (produit == null)
                            {
                                // doit l'inserer
                                produit = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate,
                                    produitTrt.id, produitTrt.numero, produitTrt.CodeSolvaria, produitTrt.descriptionFr, produitTrt.descriptionAn, produitTrt.actif, decimal.Zero,
                                    decimal.Zero, decimal.Zero, decimal.Zero, produitTrt.RetireActuel, produitTrt.DiscontinueActuel,
                                    false, false, produitTrt.Longueur, produitTrt.Largeur, produitTrt.Couleur, produitTrt.Style, produitTrt.NbrUnite,
                                    produitTrt.ContenantTotal, produitTrt.categorie, produitTrt.uniteMesure, produitTrt.NumeroFournisseur,
                                    produitTrt.IdUniteAchat, produitTrt.marquePriveeFr, produitTrt.marquePriveeAn,
                                    produitTrt.DescriptionFrAcomba, produitTrt.DescriptionAnAcomba, produitTrt.Collection, ctl,
                                    produitTrt.CUP, produitTrt.BoiteParPalette, produitTrt.VenduEnLigne, produitTrt.HorsProgramme, produitTrt.ConceptF, produitTrt.Poid.GetValueOrDefault(),
                                    produitTrt.UniteMesurePoid, produitTrt.Epaisseur.GetValueOrDefault(), produitTrt.EnMultipleDe.GetValueOrDefault(),
                                    produitTrt.EstNonTaxable, produitTrt.PDSF.GetValueOrDefault());

                                if (ProduitEstModifie(produitTrt)) produit.SelectionPartiel = true;

                                res += produit.Insert();
                            }
                            else
                            {
                                // Only the sold-quantity control of the existing pending row is
                                // changed.
                                produit.ControleQteVendue = ctl;
                                res += produit.Update();
                            }

                            // Same three-way synchronisation of partial selection as in the other
                            // branches.
                            if (ProduitEstModifie(produitTrt))
                            {
                                dgvProduits.SetRowCellValue(cell.RowHandle, ColSelectionPartiel, true);
                                produitTrt.SelectionnePartiel = true;
                                produit.SelectionPartiel = true;

                                res += produit.Update();
                            }
                            else
                            {
                                dgvProduits.SetRowCellValue(cell.RowHandle, ColSelectionPartiel, false);
                                produitTrt.SelectionnePartiel = false;
                                produit.SelectionPartiel = false;
                                res += produit.Update();
                            }
                        }
                    }
                    lockEvents = false;
                }
                else if (dgvProduits.CalcHitInfo(e.Location).Column.Name == ColUM.Name)
                {
                    // Reuses the category picker in unit-of-measure mode, and its result is cast
                    // to Mesure.
                    var frmUM = new frmRechercheCategoriesUM(frmRechercheCategoriesUM.Recherche.uniteMesure);
                    frmUM.ShowDialog();

                    if (frmUM.Selectionne == null) return;

                    var umSelectionne = (Mesure)frmUM.Selectionne;
                    lockEvents = true;
                    foreach (GridCell cell in dgvProduits.GetSelectedCells())
                    {
                        Produit produitTrt = null;

                        if (cell.Column == ColUM)
                        {
                            produitTrt = (Produit)dgvProduits.GetRow(cell.RowHandle);
                            // The cell shows CodeAn in English and Code otherwise. The Mesure's Id
                            // is what gets stored.
                            dgvProduits.SetRowCellValue(cell.RowHandle, cell.Column,
                                                        Langue.IsAnglais() ? umSelectionne.CodeAn : umSelectionne.Code);
                        }
                        else
                        {
                            continue;
                        }

                        if (produitTrt != null)
                        {
                            // Records the chosen unit-of-measure id on the in-memory Produit.
                            produitTrt.IdUniteMesureModifie = umSelectionne.Id;

                            // Enregistrer les changements dans le tableau inventaire update

                            //verifier si le produit est deja dans le lst
                            var produit = lstProduitUpdate.Find(p => p.IdProduit == produitTrt.id);
                            // For a new pending row, the chosen unit id replaces the product's
                            // uniteMesure in its position.
                            if (produit == null)
                            {
                                // doit l'inserer
                                produit = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate,
                                    produitTrt.id, produitTrt.numero, produitTrt.CodeSolvaria, produitTrt.descriptionFr, produitTrt.descriptionAn, produitTrt.actif, decimal.Zero,
                                    decimal.Zero, decimal.Zero, decimal.Zero, produitTrt.RetireActuel, produitTrt.DiscontinueActuel,
                                    false, false, produitTrt.Longueur, produitTrt.Largeur, produitTrt.Couleur, produitTrt.Style, produitTrt.NbrUnite,
                                    produitTrt.ContenantTotal, produitTrt.categorie, umSelectionne.Id, produitTrt.NumeroFournisseur,
                                    produitTrt.IdUniteAchat, produitTrt.marquePriveeFr, produitTrt.marquePriveeAn,
                                    produitTrt.DescriptionFrAcomba, produitTrt.DescriptionAnAcomba, produitTrt.Collection, produitTrt.ControleQuantite,
                                    produitTrt.CUP, produitTrt.BoiteParPalette, produitTrt.VenduEnLigne, produitTrt.HorsProgramme, produitTrt.ConceptF, produitTrt.Poid.GetValueOrDefault(),
                                    produitTrt.UniteMesurePoid, produitTrt.Epaisseur.GetValueOrDefault(), produitTrt.EnMultipleDe.GetValueOrDefault(),
                                    produitTrt.EstNonTaxable, produitTrt.PDSF.GetValueOrDefault());

                                if (ProduitEstModifie(produitTrt)) produit.SelectionPartiel = true;

                                res += produit.Insert();
                            }
                            else
                            {
                                // Only the unit of measure of the existing pending row is changed.
                                produit.IdUniteMesure = umSelectionne.Id;
                                res += produit.Update();
                            }

                            // Same three-way synchronisation of partial selection as in the other
                            // branches.
                            if (ProduitEstModifie(produitTrt))
                            {
                                dgvProduits.SetRowCellValue(cell.RowHandle, ColSelectionPartiel, true);
                                produitTrt.SelectionnePartiel = true;
                                produit.SelectionPartiel = true;

                                res += produit.Update();
                            }
                            else
                            {
                                dgvProduits.SetRowCellValue(cell.RowHandle, ColSelectionPartiel, false);
                                produitTrt.SelectionnePartiel = false;
                                produit.SelectionPartiel = false;

                                res += produit.Update();
                            }
                        }
                    }
                    lockEvents = false;
                }
                else if (dgvProduits.CalcHitInfo(e.Location).Column.Name == ColUniteAchat.Name)
                {
                    // Opens the packaging search for the purchase unit. UaSelectionne is null when
                    // nothing is chosen, and the handler then returns without changes.
                    var frmUA = new frmRechercheEmballage();
                    frmUA.ShowDialog();

                    if (frmUA.UaSelectionne == null) return;

                    var uaSelectionne = frmUA.UaSelectionne;
                    lockEvents = true;
                    foreach (GridCell cell in dgvProduits.GetSelectedCells())
                    {
                        Produit produitTrt = null;

                        if (cell.Column == ColUniteAchat)
                        {
                            produitTrt = (Produit)dgvProduits.GetRow(cell.RowHandle);
                            // The cell shows the purchase unit's description in the current
                            // language, and its id is stored.
                            dgvProduits.SetRowCellValue(cell.RowHandle, cell.Column,
                                                        Langue.IsAnglais() ? uaSelectionne.descriptionAn : uaSelectionne.descriptionFr);
                        }
                        else
                        {
                            continue;
                        }

                        if (produitTrt != null)
                        {
                            // Records the chosen purchase-unit id on the in-memory Produit.
                            produitTrt.IdUniteAchatModifie = uaSelectionne.id;

                            // Enregistrer les changements dans le tableau inventaire update

                            //verifier si le produit est deja dans le lst
                            var produit = lstProduitUpdate.Find(p => p.IdProduit == produitTrt.id);
                            // For a new pending row, the chosen purchase-unit id replaces the
                            // product's IdUniteAchat in its position.
                            if (produit == null)
                            {
                                // doit l'inserer
                                produit = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate,
                                    produitTrt.id, produitTrt.numero, produitTrt.CodeSolvaria, produitTrt.descriptionFr, produitTrt.descriptionAn, produitTrt.actif, decimal.Zero,
                                    decimal.Zero, decimal.Zero, decimal.Zero, produitTrt.RetireActuel, produitTrt.DiscontinueActuel,
                                    false, false, produitTrt.Longueur, produitTrt.Largeur, produitTrt.Couleur, produitTrt.Style, produitTrt.NbrUnite,
                                    produitTrt.ContenantTotal, produitTrt.categorie, produitTrt.uniteMesure, produitTrt.NumeroFournisseur,
                                    uaSelectionne.id, produitTrt.marquePriveeFr, produitTrt.marquePriveeAn,
                                    produitTrt.DescriptionFrAcomba, produitTrt.DescriptionAnAcomba, produitTrt.Collection, produitTrt.ControleQuantite,
                                    produitTrt.CUP, produitTrt.BoiteParPalette, produitTrt.VenduEnLigne, produitTrt.HorsProgramme, produitTrt.ConceptF, produitTrt.Poid.GetValueOrDefault(),
                                    produitTrt.UniteMesurePoid, produitTrt.Epaisseur.GetValueOrDefault(), produitTrt.EnMultipleDe.GetValueOrDefault(),
                                    produitTrt.EstNonTaxable, produitTrt.PDSF.GetValueOrDefault());

                                if (ProduitEstModifie(produitTrt)) produit.SelectionPartiel = true;

                                res += produit.Insert();
                            }
                            else
                            {
                                // Only the purchase unit of the existing pending row is changed.
                                produit.IdUniteAchat = uaSelectionne.id;
                                res += produit.Update();
                            }

                            // Same three-way synchronisation of partial selection as in the other
                            // branches.
                            if (ProduitEstModifie(produitTrt))
                            {
                                dgvProduits.SetRowCellValue(cell.RowHandle, ColSelectionPartiel, true);
                                produitTrt.SelectionnePartiel = true;
                                produit.SelectionPartiel = true;

                                res += produit.Update();
                            }
                            else
                            {
                                dgvProduits.SetRowCellValue(cell.RowHandle, ColSelectionPartiel, false);
                                produitTrt.SelectionnePartiel = false;
                                produit.SelectionPartiel = false;

                                res += produit.Update();
                            }
                        }
                    }
                    lockEvents = false;
                }

                // Runs only when at least one row produced text, so a selection whose cells were
                // all skipped does nothing. All collected statements are executed together.
                if (!string.IsNullOrWhiteSpace(res))
                {
                    InventaireUpdate.ProduitUpdate.ExecuteQueryText(res);
                    // New ProduitUpdate objects are never added to lstProduitUpdate inside the
                    // loops. Reloading it from the database lets the next double-click find these
                    // products and update them instead of inserting them again.
                    lstProduitUpdate = Singleton.GetInstance.GetDatabase.GetSolvaRia.getLstProduitsParIdventaireUpdate(inventaireEnCours.IdInventaireUpdate);

                    // Refreshes the count of selected products from the reloaded data.
                    RefreshNumberOfSelectedProducts();
                }
            }
        }

        /// <summary>
        /// Posts the checkbox value to the grid row as soon as it changes, rather than when the
        /// cell loses focus. The three handlers below do the same for their own checkboxes.
        /// </summary>
        private void chkSelectionPartiel_EditValueChanged(object sender, EventArgs e)
        {
            dgvProduits.PostEditor();
        }

        private void chkRetire_EditValueChanged(object sender, EventArgs e)
        {
            dgvProduits.PostEditor();
        }

        private void chkDiscontinue_EditValueChanged(object sender, EventArgs e)
        {
            dgvProduits.PostEditor();
        }

        private void chkNouveau_EditValueChanged(object sender, EventArgs e)
        {
            dgvProduits.PostEditor();
        }

        private void btnEnregistrerState_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Refills the product table with false whenever the promotion filter checkbox changes.
        /// </summary>
        private void chkAfficherPromotion_CheckedChanged(object sender, EventArgs e)
        {
            remplirTblProduit(false);
        }
        #endregion
    }
}
