/*
 * Handles clicks and edit starts on the materials grid of the submission form, where each grid row
 * index is used directly as an index into lstProjetsMateriaux. The click handler picks an action
 * from the row type and the clicked column: deleting a product line, adding a note, swapping the
 * product, deleting a whole group together with its derived installation group, or selecting the
 * group in cmbGroupe. Each change is built as query text from Projet's builder methods and run in
 * one ExecuteQueryText call, whose result is stored in isModify. Transaction line ids are not
 * deleted here but queued in lstSupprimerLigneTransaction and lstSupprimerInstallationTransaction.
 * After each change the scroll position is saved in currentScrollingIndex and the grid is rebuilt
 * through RemplirTblTotalMateriaux.
 */
using ClosedXML.Excel;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmGenererSoumission : QRibbonForm
    {
        /// <summary>
        /// Chooses the action for a clicked cell from the row's TypeDeLigne and the clicked
        /// column's Name. Every path that writes data gathers its statements into one string and
        /// runs it once, so each related change (renumbering, deletes, updates) goes to
        /// ExecuteQueryText together. The lock check NePeutPasModifier runs before any change, and
        /// each confirmation prompt comes before any statement is built. Answering No at a prompt
        /// returns before the writes that follow it.
        /// </summary>
        private void dgvGroupes_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header click gives RowIndex -1. The upper bound keeps the list index valid when
            // the grid has more rows than lstProjetsMateriaux.
            if (e.RowIndex > -1 && e.RowIndex < this.lstProjetsMateriaux.Count())
            {
                Projet projet = this.lstProjetsMateriaux[e.RowIndex];
                // Total and empty rows ignore clicks. Every other row type falls through to the
                // column and type checks below.
                if (projet.TypeDeLigne != Projet.TypeLigne.total && projet.TypeDeLigne != Projet.TypeLigne.vide)
                {
                    string text;
                    if (projet.TypeDeLigne == Projet.TypeLigne.produits && dgvGroupes.Columns[e.ColumnIndex].Name == this.ColSupprimer.Name)
                    {
                        // A locked product line only gets the warning. No statement is built and
                        // the grid is not rebuilt.
                        if (NePeutPasModifier(projet, null, true))
                        {
                            text = string.Empty;
                            if (Langue.IsAnglais())
                            {
                                text = "You can no longer make changes to this product because it is part of a delivery / installation slip or a purchase order";
                            }
                            else
                            {
                                text = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de livraison / installation ou une commande";
                            }
                            MessageBox.Show(text, "Attention");
                        }
                        else
                        {
                            text = string.Empty;
                            if (Langue.IsAnglais())
                            {
                                text = "Would you like to delete this product from this group ?";
                            }
                            else
                            {
                                text = "Désirez-vous supprimer ce produit du groupe ?";
                            }
                            DialogResult dialogResult = MessageBox.Show(text, "Attention", MessageBoxButtons.YesNo);
                            // Nothing has been written yet, so No leaves both the database and the
                            // list unchanged.
                            if (dialogResult.Equals(DialogResult.No))
                            {
                                return;
                            }
                            text = string.Empty;
                            // The rows ordered after the deleted one each move up by one, so the
                            // numbering stays continuous. Example: deleting OrdreLigne 3 from rows
                            // 1 to 5 turns 4 into 3 and 5 into 4. Rows with OrdreLigne 0 or below
                            // skip the renumbering.
                            if (projet.OrdreLigne > 0)
                            {
                                // FindAll returns a separate list. Decrementing OrdreLigne inside
                                // the loop therefore does not change which rows are visited.
                                using (List<Projet>.Enumerator enumLignesSuivantes = this.lstProjetsMateriaux.FindAll((Projet p) => p.OrdreLigne > projet.OrdreLigne).GetEnumerator())
                                {
                                    while (enumLignesSuivantes.MoveNext())
                                    {
                                        Projet ligneSuivante = enumLignesSuivantes.Current;
                                        ligneSuivante.OrdreLigne--;
                                        text += ligneSuivante.UpdateOrdreLigneString();
                                    }
                                }
                            }
                            // The delete is appended after the renumbering updates, so the first
                            // batch holds both and runs as one call.
                            text += projet.DeleteString();
                            if (!string.IsNullOrWhiteSpace(text))
                            {
                                // The first batch runs here, before the question about other
                                // groups. Answering No later does not undo it.
                                this.isModify = Projet.ExecuteQueryText(text);
                            }
                            // The text is cleared so the second batch, for the other groups,
                            // starts empty and does not run the first batch's statements again.
                            text = string.Empty;
                            // The transaction line is queued at this point only when the row is
                            // marked EstUnique or no list entry compares equal to it. In every
                            // other case the later check inside the other-groups block decides.
                            if (projet.IdLigneTransaction > 0 && !this.lstSupprimerLigneTransaction.Contains(projet.IdLigneTransaction) && (this.lstProjetsMateriaux.FindAll((Projet p) => p.Equals(projet)).Count == 0 || projet.EstUnique))
                            {
                                this.lstSupprimerLigneTransaction.Add(projet.IdLigneTransaction);
                            }
                            // Counts every list entry with the same product. The clicked row is
                            // still in the list here, so the count includes it.
                            if (this.lstProjetsMateriaux.FindAll((Projet p) => p.IdProduit == projet.IdProduit).Count > 0)
                            {
                                string question = string.Empty;
                                if (Langue.IsAnglais())
                                {
                                    question = "Would you like to delete this product from other groups?";
                                }
                                else
                                {
                                    question = "Désirez-vous supprimer ce produit dans les autres groupes auxquels il s'y trouve ?";
                                }
                                // The transaction line is queued here only when no other product
                                // line still uses it (total and note rows carry its id too).
                                if (projet.IdLigneTransaction > 0 && !this.lstSupprimerLigneTransaction.Contains(projet.IdLigneTransaction) && !this.lstProjetsMateriaux.Exists((Projet p) => p != projet && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdLigneTransaction == projet.IdLigneTransaction))
                                {
                                    this.lstSupprimerLigneTransaction.Add(projet.IdLigneTransaction);
                                }
                                // The transaction line may already be queued before this prompt,
                                // so it stays queued whichever answer is given.
                                DialogResult dialogResult2 = MessageBox.Show(question, "Attention", MessageBoxButtons.YesNo);
                                if (dialogResult2.Equals(DialogResult.No))
                                {
                                    // On No, only the clicked row leaves the in-memory list and
                                    // the grid is rebuilt. Its database delete already ran in the
                                    // first batch.
                                    this.currentScrollingIndex = this.dgvGroupes.FirstDisplayedScrollingRowIndex;
                                    this.lstProjetsMateriaux.Remove(projet);
                                    this.RemplirTblTotalMateriaux(false, true);
                                    return;
                                }
                                // On "Yes", every other line for the same product is removed; the
                                // row already deleted above is skipped. Each of their transaction
                                // lines is queued, and the later lines are renumbered for each removal.
                                using (List<Projet>.Enumerator enumAutresLignesProduit = this.lstProjetsMateriaux.FindAll((Projet p) => p.IdProduit == projet.IdProduit && p != projet).GetEnumerator())
                                {
                                    while (enumAutresLignesProduit.MoveNext())
                                    {
                                        Projet autreLigne = enumAutresLignesProduit.Current;
                                        if (autreLigne.IdLigneTransaction > 0 && !this.lstSupprimerLigneTransaction.Contains(autreLigne.IdLigneTransaction))
                                        {
                                            this.lstSupprimerLigneTransaction.Add(autreLigne.IdLigneTransaction);
                                        }
                                        // Renumbering uses the current OrdreLigne values, which
                                        // earlier passes may already have lowered. Example:
                                        // removing old rows 2 and 4 from rows 1 to 5: the first
                                        // pass makes 3, 4 and 5 into 2, 3 and 4. The second row is
                                        // now 3, so old 5 drops again to 3.
                                        if (autreLigne.OrdreLigne > 0)
                                        {
                                            using (List<Projet>.Enumerator enumLignesSuivantes = this.lstProjetsMateriaux.FindAll((Projet p) => p.OrdreLigne > autreLigne.OrdreLigne).GetEnumerator())
                                            {
                                                while (enumLignesSuivantes.MoveNext())
                                                {
                                                    Projet ligneSuivante = enumLignesSuivantes.Current;
                                                    ligneSuivante.OrdreLigne--;
                                                    text += ligneSuivante.UpdateOrdreLigneString();
                                                }
                                            }
                                        }
                                        // Each other line's delete follows its own renumbering
                                        // updates in the text, so the statements run in the same
                                        // order as the in-memory changes.
                                        text += autreLigne.DeleteString();
                                    }
                                }
                                // The second batch runs only when the loop produced statements.
                                if (!string.IsNullOrWhiteSpace(text))
                                {
                                    this.isModify = Projet.ExecuteQueryText(text);
                                }
                            }
                            this.currentScrollingIndex = this.dgvGroupes.FirstDisplayedScrollingRowIndex;
                            // This path does not call Remove on the list itself. The rebuild is
                            // called with its first argument true, unlike the No path above.
                            this.RemplirTblTotalMateriaux(true, true);
                        }
                    }
                    else if (projet.TypeDeLigne == Projet.TypeLigne.produits && dgvGroupes.Columns[e.ColumnIndex].Name == this.ColAjoutNoteMat.Name)
                    {
                        // The same lock rule as the delete column applies to adding a note.
                        if (NePeutPasModifier(projet, null, true))
                        {
                            text = string.Empty;
                            if (Langue.IsAnglais())
                            {
                                text = "You can no longer make changes to this product because it is part of a delivery / installation slip or a purchase order";
                            }
                            else
                            {
                                text = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de livraison / installation ou une commande";
                            }
                            MessageBox.Show(text, "Attention");
                        }
                        else if (string.IsNullOrWhiteSpace(projet.Note))
                        {
                            frmAjouterNote frmAjouterNote = new frmAjouterNote();
                            frmAjouterNote.ShowDialog();
                            // An empty note, or a dialog closed without text, leaves every row and
                            // the database unchanged.
                            if (!string.IsNullOrWhiteSpace(frmAjouterNote.NoteProduit))
                            {
                                text = string.Empty;
                                // The note is copied to every line of the same product, in all
                                // groups. The clicked row matches this filter, so its update
                                // statement is added here and again just after the loop.
                                using (List<Projet>.Enumerator enumLignesProduit = this.lstProjetsMateriaux.FindAll((Projet p) => p.IdProduit == projet.IdProduit).GetEnumerator())
                                {
                                    while (enumLignesProduit.MoveNext())
                                    {
                                        Projet ligneProduit = enumLignesProduit.Current;
                                        ligneProduit.Note = frmAjouterNote.NoteProduit;
                                        text += ligneProduit.UpdateString();
                                    }
                                }
                                projet.Note = frmAjouterNote.NoteProduit;
                                text += projet.UpdateString();
                                if (!string.IsNullOrWhiteSpace(text))
                                {
                                    this.isModify = Projet.ExecuteQueryText(text);
                                }
                                this.currentScrollingIndex = this.dgvGroupes.FirstDisplayedScrollingRowIndex;
                                this.RemplirTblTotalMateriaux(false, true);
                            }
                        }
                    }
                    else if (projet.TypeDeLigne == Projet.TypeLigne.produits && dgvGroupes.Columns[e.ColumnIndex].Name == this.ColProduit.Name)
                    {
                        // For TypeTransaction values above 2, clicks on the product cell are
                        // ignored before the lock check runs.
                        if ((int)this.transactionEnCours.TypeTransaction > 2)
                        {
                            return;
                        }
                        if (NePeutPasModifier(projet, null, true))
                        {
                            text = string.Empty;
                            if (Langue.IsAnglais())
                            {
                                text = "You cannot bring changes to this product because it is part of a delivery / installation slip or a purchase order";
                            }
                            else
                            {
                                text = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de livraison / installation ou une commande";
                            }
                            MessageBox.Show(text, "Attention");
                        }
                        else
                        {
                            // The search dialog opens with the trimmed text of txtProduit. A
                            // dialog closed without a choice leaves ProduitSelectionne null and
                            // ends the click.
                            frmRechercheInv3 frmRechercheInv = new frmRechercheInv3(this.txtProduit.Text.Trim(), false, false, false);
                            frmRechercheInv.ShowDialog();
                            if (frmRechercheInv.ProduitSelectionne == null)
                            {
                                return;
                            }
                            // The full product is loaded again by id. The new product's id,
                            // number, descriptions and units below come from this record, not from
                            // the search result.
                            Produit produitEnCours = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(frmRechercheInv.ProduitSelectionne.IdProduit, null, null, true, 0, null, null);
                            // The search covers only the clicked row's group. A product that
                            // already appears in that group is rejected.
                            if (this.lstProjetsMateriaux.Find((Projet p) => p.IdProduit == produitEnCours.id && p.IdGroupe == projet.IdGroupe) != null)
                            {
                                text = string.Empty;
                                if (Langue.IsAnglais())
                                {
                                    text = "This product already exists in the current group, please select a different product";
                                }
                                else
                                {
                                    text = "Ce produit existe déjà dans le groupe actuel, veuillez sélectionner un produit différent";
                                }
                                MessageBox.Show(text, "Attention");
                            }
                            else
                            {
                                // The product is rejected when its category's reservation mode is
                                // nonApplicable and its inventory flag is anything other than
                                // nonGestionInventaire, but only while the materials tab is
                                // selected. The lookup uses LstCategories2 by the product's
                                // category id.
                                Categories categories = Singleton.GetInstance.LstCategories2.Find((Categories f) => f.IdCategorie == produitEnCours.categorie);
                                if (categories.ModeDeReservation == Categories.ModeReservation.nonApplicable && categories.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire && this.customTabOutil.SelectedTab == this.tabMateriau)
                                {
                                    text = string.Empty;
                                    if (Langue.IsAnglais())
                                    {
                                        text = "The selected product is invalid, you cannot add this product in materials";
                                    }
                                    else
                                    {
                                        text = "Le produit sélectionné n'est pas valide, vous ne pouvez pas ajouter ce produit dans les matériaux";
                                    }
                                    MessageBox.Show(text, "Attention");
                                }
                                else
                                {
                                    // The old values are saved so the row can be restored if the
                                    // new product's line turns out to be locked (see the restore
                                    // block below).
                                    int oldId = projet.IdProduit;
                                    string oldDescription = projet.Description;
                                    decimal oldCost = projet.Cout;
                                    decimal oldPrice = projet.Prix;
                                    string numeroProduit = projet.NumeroProduit;
                                    int idUnite = projet.IdUnite;
                                    decimal qte = projet.Quantite;
                                    Produit prod = produitEnCours;
                                    Stock stock = null;
                                    Categories cat = null;
                                    IdentifierProduitEnCours(ref prod, ref stock, ref cat, true);
                                    // The quantity sign follows the category flag: when
                                    // AucuneIncidenceEnInv is non-zero a negative quantity becomes
                                    // 0, and when it is zero a positive quantity becomes 0.
                                    // Example: quantity 5 with flag 0 becomes 0 before
                                    // AjusterQuantite adjusts it by reference.
                                    if (cat != null && (int)cat.AucuneIncidenceEnInv != 0 && qte < decimal.Zero)
                                    {
                                        qte = 0m;
                                    }
                                    else if (cat != null && (int)cat.AucuneIncidenceEnInv == 0 && qte > decimal.Zero)
                                    {
                                        qte = 0m;
                                    }
                                    Methodes.AjusterQuantite(prod, stock, cat, ref qte, false, false);
                                    // The row is changed in memory before the lock check below.
                                    // Any later rejection has to restore these fields by hand.
                                    projet.IdProduit = produitEnCours.id;
                                    projet.Quantite = qte;
                                    projet.NumeroProduit = produitEnCours.numero;
                                    // A private-label name in either language takes priority. Only
                                    // when both are blank is the regular description used, in the
                                    // interface language.
                                    if (string.IsNullOrWhiteSpace(produitEnCours.marquePriveeFr) && string.IsNullOrWhiteSpace(produitEnCours.marquePriveeAn))
                                    {
                                        projet.Description = (Langue.IsAnglais() ? produitEnCours.descriptionAn : produitEnCours.descriptionFr);
                                    }
                                    else
                                    {
                                        projet.Description = (Langue.IsAnglais() ? produitEnCours.marquePriveeAn : produitEnCours.marquePriveeFr);
                                    }
                                    text = ((!Langue.IsAnglais()) ? "Désirez-vous changer le coûtant, le prix et l'unité de mesure actuel avec ceux du nouveau produit sélectionné?" : "Would you like to change the current cost, price and unit of measurement with those of the new selected product?");
                                    // The question is asked only when the row's unit differs from
                                    // the product's IdUniteAchat. On Yes the unit is set to
                                    // uniteMesure, and the cost and price come from the latest
                                    // stock record returned for the product.
                                    if (projet.IdUnite != produitEnCours.IdUniteAchat && MessageBox.Show(text, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                    {
                                        projet.IdUnite = produitEnCours.uniteMesure;
                                        Stock dernierStockPourProduit = Singleton.GetInstance.GetDatabase.GetFacturation.GetDernierStockPourProduit(produitEnCours.id, null, null, true);
                                        projet.Cout = Convert.ToDecimal(dernierStockPourProduit.coutAchat);
                                        projet.Prix = Convert.ToDecimal(dernierStockPourProduit.PrixDetail);
                                    }
                                    // Finds the first list entry that already uses the new
                                    // product. Because projet.IdProduit was changed above, this
                                    // may be the clicked row itself.
                                    Projet ligneNouveauProduit = this.lstProjetsMateriaux.Find((Projet p) => p.IdProduit == frmRechercheInv.ProduitSelectionne.IdProduit);
                                    // If that line has a transaction line and is locked, every
                                    // changed field saved above is put back, and no query is
                                    // built.
                                    if (ligneNouveauProduit != null && ligneNouveauProduit.IdLigneTransaction > 0 && NePeutPasModifier(ligneNouveauProduit, null, true))
                                    {
                                        projet.IdProduit = oldId;
                                        projet.Description = oldDescription;
                                        projet.Cout = oldCost;
                                        projet.Prix = oldPrice;
                                        projet.NumeroProduit = numeroProduit;
                                        projet.IdUnite = idUnite;
                                        // A row that had no product before gets an empty product
                                        // number instead of the saved one.
                                        if (projet.IdProduit == 0)
                                        {
                                            projet.NumeroProduit = string.Empty;
                                        }
                                        text = string.Empty;
                                        if (Langue.IsAnglais())
                                        {
                                            text = "You can no longer make changes to this product because it is part of a delivery / installation slip or a purchase order";
                                        }
                                        else
                                        {
                                            text = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de livraison / installation ou une commande";
                                        }
                                        MessageBox.Show(text, "Attention");
                                    }
                                    else
                                    {
                                        string s = string.Empty;
                                        // The clicked row now has the new id, so this counts only
                                        // the other lines still on the old product.
                                        if (this.lstProjetsMateriaux.FindAll((Projet p) => p.IdProduit == oldId).Count > 0)
                                        {
                                            text = string.Empty;
                                            if (Langue.IsAnglais())
                                            {
                                                text = "Would you like to apply this product change in other groups as well?";
                                            }
                                            else
                                            {
                                                text = "Désirez-vous également appliquer ce changement de produit dans les autres groupes auxquels il s'y trouve ?";
                                            }
                                            if (MessageBox.Show(text, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                            {
                                                // The first remaining line of the old product
                                                // provides the shared transaction line. When it has
                                                // one, the clicked row's own transaction line is
                                                // queued for deletion.
                                                Projet premiereLigneAncienProduit = this.lstProjetsMateriaux.Find((Projet p) => p.IdProduit == oldId);
                                                if (premiereLigneAncienProduit != null && premiereLigneAncienProduit.IdLigneTransaction > 0 && projet.IdLigneTransaction > 0 && !this.lstSupprimerLigneTransaction.Contains(projet.IdLigneTransaction))
                                                {
                                                    this.lstSupprimerLigneTransaction.Add(projet.IdLigneTransaction);
                                                }
                                                using (List<Projet>.Enumerator enumLignesAncienProduit = this.lstProjetsMateriaux.FindAll((Projet p) => p.IdProduit == oldId).GetEnumerator())
                                                {
                                                    while (enumLignesAncienProduit.MoveNext())
                                                    {
                                                        Projet ligneAncienProduit = enumLignesAncienProduit.Current;
                                                        // Every old-product line adopts that first line's
                                                        // transaction id, so after the swap they all point
                                                        // to one transaction line.
                                                        if (premiereLigneAncienProduit != null && premiereLigneAncienProduit.IdLigneTransaction > 0)
                                                        {
                                                            ligneAncienProduit.IdLigneTransaction = premiereLigneAncienProduit.IdLigneTransaction;
                                                        }
                                                        ligneAncienProduit.IdProduit = projet.IdProduit;
                                                        ligneAncienProduit.Description = projet.Description;
                                                        ligneAncienProduit.IdUnite = projet.IdUnite;
                                                        ligneAncienProduit.Prix = projet.Prix;
                                                        ligneAncienProduit.Cout = projet.Cout;
                                                        ligneAncienProduit.NumeroProduit = projet.NumeroProduit;
                                                        // Each line keeps its own quantity, which goes
                                                        // through the same sign rule and AjusterQuantite as
                                                        // the clicked row, using the new product's stock and
                                                        // category.
                                                        decimal qte2 = ligneAncienProduit.Quantite;
                                                        Produit prod2 = produitEnCours;
                                                        Stock stock2 = null;
                                                        Categories cat2 = null;
                                                        IdentifierProduitEnCours(ref prod2, ref stock2, ref cat2, true);
                                                        if (cat2 != null && (int)cat2.AucuneIncidenceEnInv != 0 && qte2 < decimal.Zero)
                                                        {
                                                            qte2 = 0m;
                                                        }
                                                        else if (cat2 != null && (int)cat2.AucuneIncidenceEnInv == 0 && qte2 > decimal.Zero)
                                                        {
                                                            qte2 = 0m;
                                                        }
                                                        Methodes.AjusterQuantite(prod2, stock2, cat2, ref qte2, false, false);
                                                        ligneAncienProduit.Quantite = qte2;
                                                        // Both the general update and the
                                                        // product-and-description update are added for every
                                                        // changed line. Nothing runs until the final batch
                                                        // below.
                                                        s += ligneAncienProduit.UpdateString();
                                                        s += ligneAncienProduit.UpdateIdProduitEtDescriptionString();
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // On No, the clicked row first loses its transaction
                                                // link. It then takes the link of the first line
                                                // holding the new product, which can be the clicked
                                                // row itself, whose id is now 0.
                                                projet.IdLigneTransaction = 0;
                                                Projet ligneMemeProduit = this.lstProjetsMateriaux.Find((Projet p) => p.IdProduit == projet.IdProduit);
                                                if (ligneMemeProduit != null && ligneMemeProduit.IdLigneTransaction > 0)
                                                {
                                                    projet.IdLigneTransaction = ligneMemeProduit.IdLigneTransaction;
                                                }
                                                s += projet.UpdateString();
                                                s += projet.UpdateIdProduitEtDescriptionString();
                                                // This path runs its own batch and rebuilds the
                                                // grid, then returns before the transaction linking
                                                // below.
                                                this.currentScrollingIndex = this.dgvGroupes.FirstDisplayedScrollingRowIndex;
                                                if (!string.IsNullOrWhiteSpace(s))
                                                {
                                                    this.isModify = Projet.ExecuteQueryText(s);
                                                }
                                                this.RemplirTblTotalMateriaux(false, true);
                                                return;
                                            }
                                        }
                                        // Reached after Yes, or when no other line used the old
                                        // product. The first line holding the new product decides
                                        // how the transaction link is shared.
                                        Projet premiereLigneNouveauProduit = this.lstProjetsMateriaux.Find((Projet p) => p.IdProduit == produitEnCours.id);
                                        if (premiereLigneNouveauProduit != null && premiereLigneNouveauProduit.IdLigneTransaction > 0)
                                        {
                                            // The clicked row's own transaction line is queued,
                                            // and the row then joins the transaction line already
                                            // used by the new product.
                                            if (projet.IdLigneTransaction > 0 && !this.lstSupprimerLigneTransaction.Contains(projet.IdLigneTransaction))
                                            {
                                                this.lstSupprimerLigneTransaction.Add(projet.IdLigneTransaction);
                                            }
                                            projet.IdLigneTransaction = premiereLigneNouveauProduit.IdLigneTransaction;
                                        }
                                        else if (premiereLigneNouveauProduit != null && premiereLigneNouveauProduit.IdLigneTransaction == 0)
                                        {
                                            // When the new product's first line has no transaction
                                            // line, every line of the product takes the clicked
                                            // row's transaction id and description.
                                            using (List<Projet>.Enumerator enumLignesProduit = this.lstProjetsMateriaux.FindAll((Projet f) => f.IdProduit == projet.IdProduit).GetEnumerator())
                                            {
                                                while (enumLignesProduit.MoveNext())
                                                {
                                                    Projet ligneProduit = enumLignesProduit.Current;
                                                    ligneProduit.IdLigneTransaction = projet.IdLigneTransaction;
                                                    ligneProduit.Description = projet.Description;
                                                    s += ligneProduit.UpdateString();
                                                }
                                            }
                                        }
                                        // The clicked row's statements come last, after any
                                        // statements for the reassigned lines gathered in s.
                                        s += projet.UpdateString();
                                        s += projet.UpdateIdProduitEtDescriptionString();
                                        if (!string.IsNullOrWhiteSpace(s))
                                        {
                                            this.isModify = Projet.ExecuteQueryText(s);
                                        }
                                        // The scroll position is saved before the rebuild so the
                                        // grid can return to the same place.
                                        this.currentScrollingIndex = this.dgvGroupes.FirstDisplayedScrollingRowIndex;
                                        this.RemplirTblTotalMateriaux(false, true);
                                    }
                                }
                            }
                        }
                    }
                    else if (projet.TypeDeLigne == Projet.TypeLigne.groupe)
                    {
                        if (dgvGroupes.Columns[e.ColumnIndex].Name == this.ColSupprimer.Name)
                        {
                            // A group with IdGroupe -1 can't be deleted here. The edit handler
                            // also blocks editing its product cell.
                            if (projet.IdGroupe != -1)
                            {
                                text = string.Empty;
                                if (Langue.IsAnglais())
                                {
                                    text = "Would you like to delete this group: " + projet.NomGroupe + " ?";
                                }
                                else
                                {
                                    text = "Désirez-vous supprimer le groupe " + projet.NomGroupe + " ?";
                                }
                                DialogResult dialogResult3 = MessageBox.Show(text, "Attention", MessageBoxButtons.YesNo);
                                if (dialogResult3.Equals(DialogResult.No))
                                {
                                    return;
                                }
                                // A pending installation refresh runs first, so
                                // lstProjetsInstallation is current before the derived group is
                                // looked up.
                                if (this.refreshInstallation)
                                {
                                    this.RemplirTblTotalInstallation(true, false);
                                }
                                // The installation group linked to this materials group is found
                                // by its IdGroupeDerive. It is null when none is linked.
                                Projet projet_ins = this.lstProjetsInstallation.Find((Projet f) => f.IdGroupeDerive == projet.IdGroupe);
                                // All materials lines of the group are checked together. The whole
                                // deletion is refused if any of them is locked.
                                if (NePeutPasModifier(null, this.lstProjetsMateriaux.FindAll((Projet p) => p.IdGroupe == projet.IdGroupe), true))
                                {
                                    text = string.Empty;
                                    if (Langue.IsAnglais())
                                    {
                                        text = "You can not delete this group because one or more products are part of a delivery / installation slip or a purchase order";
                                    }
                                    else
                                    {
                                        text = "Vous ne pouvez pas supprimer ce groupe car un ou plusieurs produits font parti d'un bon de livraison / installation ou une commande";
                                    }
                                    MessageBox.Show(text, "Attention");
                                    return;
                                }
                                // The linked installation group's lines, taken from
                                // lstProjetsInstallationGlobal, go through the same check with the
                                // third argument false. Any lock refuses the deletion.
                                if (projet_ins != null && NePeutPasModifier(null, this.lstProjetsInstallationGlobal.FindAll((Projet p) => p.IdGroupe == projet_ins.IdGroupe), false))
                                {
                                    text = string.Empty;
                                    if (Langue.IsAnglais())
                                    {
                                        text = "You can not delete this group because one or more products are part of an installation work order";
                                    }
                                    else
                                    {
                                        text = "Vous ne pouvez pas supprimer ce groupe car un ou plusieurs produits font parti d'un bon de commande poseur";
                                    }
                                    MessageBox.Show(text, "Attention");
                                    return;
                                }
                                text = string.Empty;
                                // Both checks have passed, so the deletion cascades. First,
                                // installation lines derived from the installation group are
                                // unlinked (IdGroupeDerive 0) rather than deleted.
                                if (projet_ins != null)
                                {
                                    using (List<Projet>.Enumerator enumLignesDeriveesIns = this.lstProjetsInstallationGlobal.FindAll((Projet f) => f.IdGroupeDerive == projet_ins.IdGroupe).GetEnumerator())
                                    {
                                        while (enumLignesDeriveesIns.MoveNext())
                                        {
                                            Projet ligneDeriveeIns = enumLignesDeriveesIns.Current;
                                            ligneDeriveeIns.IdGroupeDerive = 0;
                                            text += ligneDeriveeIns.UpdateString();
                                        }
                                    }
                                    using (List<Projet>.Enumerator enumLignesGroupeIns = this.lstProjetsInstallationGlobal.FindAll((Projet f) => f.IdGroupe == projet_ins.IdGroupe).GetEnumerator())
                                    {
                                        while (enumLignesGroupeIns.MoveNext())
                                        {
                                            Projet ligneGroupeIns = enumLignesGroupeIns.Current;
                                            if (ligneGroupeIns.IdLigneTransaction > 0 && !this.lstSupprimerLigneTransaction.Contains(ligneGroupeIns.IdLigneTransaction))
                                            {
                                                this.lstSupprimerLigneTransaction.Add(ligneGroupeIns.IdLigneTransaction);
                                            }
                                            // Installation transaction ids are queued only for
                                            // product lines that belong to a subgroup. Every line
                                            // of the installation group is deleted either way.
                                            if (ligneGroupeIns.TypeDeLigne == Projet.TypeLigne.produits && ligneGroupeIns.IdSousGroupe > 0 && ligneGroupeIns.IdLigneInstallation > 0 && !this.lstSupprimerInstallationTransaction.Contains(ligneGroupeIns.IdLigneInstallation))
                                            {
                                                this.lstSupprimerInstallationTransaction.Add(ligneGroupeIns.IdLigneInstallation);
                                            }
                                            text += ligneGroupeIns.DeleteString();
                                        }
                                    }
                                    text += projet_ins.DeleteString();
                                    // These flags and the saved scroll index make the next
                                    // installation rebuild pick up the removed group. The rebuild
                                    // itself does not run here.
                                    this.insertedNouveauGroupeIns = true;
                                    this.currentScrollingIndexIns = this.dgvGroupesIns.FirstDisplayedScrollingRowIndex;
                                    this.refreshInstallation = true;
                                }
                                // Materials lines derived from the deleted group are unlinked and
                                // kept, not deleted.
                                using (List<Projet>.Enumerator enumLignesDerivees = this.lstProjetsMateriaux.FindAll((Projet f) => f.IdGroupeDerive == projet.IdGroupe).GetEnumerator())
                                {
                                    while (enumLignesDerivees.MoveNext())
                                    {
                                        Projet ligneDerivee = enumLignesDerivees.Current;
                                        ligneDerivee.IdGroupeDerive = 0;
                                        text += ligneDerivee.UpdateString();
                                    }
                                }
                                using (List<Projet>.Enumerator enumLignesGroupe = this.lstProjetsMateriaux.FindAll((Projet p) => p.IdGroupe == projet.IdGroupe).GetEnumerator())
                                {
                                    while (enumLignesGroupe.MoveNext())
                                    {
                                        Projet ligneGroupe = enumLignesGroupe.Current;
                                        // Only product lines outside this group are counted, so the
                                        // transaction line is queued when no other group still
                                        // uses it (the total rows carry its id too).
                                        if (ligneGroupe.TypeDeLigne == Projet.TypeLigne.produits && ligneGroupe.IdLigneTransaction > 0 && !this.lstSupprimerLigneTransaction.Contains(ligneGroupe.IdLigneTransaction) && this.lstProjetsMateriaux.FindAll((Projet p) => p.TypeDeLigne == Projet.TypeLigne.produits && p.IdLigneTransaction == ligneGroupe.IdLigneTransaction && p.IdGroupe != projet.IdGroupe).Count == 0)
                                        {
                                            this.lstSupprimerLigneTransaction.Add(ligneGroupe.IdLigneTransaction);
                                        }
                                        // Every row carrying the group's id is deleted, whatever
                                        // its type. The header row's own delete follows the loop.
                                        text += ligneGroupe.DeleteString();
                                    }
                                }
                                text += projet.DeleteString();
                                if (!string.IsNullOrWhiteSpace(text))
                                {
                                    // One batch covers the installation and materials deletes, the
                                    // unlinking updates and the header delete.
                                    this.isModify = Projet.ExecuteQueryText(text);
                                }
                                // insertedNouveauGroupe is set before the rebuild, which is called
                                // with its first argument true as in the product delete path.
                                this.insertedNouveauGroupe = true;
                                this.currentScrollingIndex = this.dgvGroupes.FirstDisplayedScrollingRowIndex;
                                this.RemplirTblTotalMateriaux(true, true);
                            }
                        }
                        else
                        {
                            // For TypeTransaction values above 2, the click only selects the group
                            // in cmbGroupe.
                            if ((int)this.transactionEnCours.TypeTransaction > 2)
                            {
                                this.cmbGroupe.SelectedValue = projet.IdGroupe;
                                return;
                            }
                            // ViderEcran runs before the selection, so setting cmbGroupe is the
                            // last step.
                            this.ViderEcran();
                            this.cmbGroupe.SelectedValue = projet.IdGroupe;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decides, through e.Cancel, which cells may be edited. The branches are checked in order
        /// and the first match decides, so putting a new rule earlier can unlock or lock cells for
        /// the rules after it.
        /// </summary>
        private void dgvGroupes_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < this.lstProjetsMateriaux.Count())
            {
                Projet projet = this.lstProjetsMateriaux[e.RowIndex];
                // Empty rows can't be edited in any column.
                if (projet.TypeDeLigne == Projet.TypeLigne.vide)
                {
                    e.Cancel = true;
                }
                else if (projet.TypeDeLigne == Projet.TypeLigne.note && dgvGroupes.Columns[e.ColumnIndex].Name != this.ColDescription2.Name)
                {
                    e.Cancel = true;
                }
                else if (projet.TypeDeLigne == Projet.TypeLigne.groupe)
                {
                    if (dgvGroupes.Columns[e.ColumnIndex].Name != this.ColProduit.Name)
                    {
                        e.Cancel = true;
                    }
                    else if (projet.IdGroupe == -1)
                    {
                        e.Cancel = true;
                    }
                }
                else if (projet.TypeDeLigne == Projet.TypeLigne.produits && projet.IdProduit > 0 && dgvGroupes.Columns[e.ColumnIndex].Name == this.ColDescription2.Name)
                {
                    e.Cancel = true;
                }
                else if (dgvGroupes.Columns[e.ColumnIndex].Name == this.ColProduit.Name)
                {
                    e.Cancel = true;
                }
                else if (projet.TypeDeLigne == Projet.TypeLigne.total)
                {
                    e.Cancel = true;
                }
                else if (!Auth.Usager.Permissions.VoirCoutProduits && projet.IdProduit > 0 && (dgvGroupes.Columns[e.ColumnIndex].Name == this.ColCoutMat.Name || dgvGroupes.Columns[e.ColumnIndex].Name == this.ColMajMat.Name))
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Because a handler is attached, the DataGridView does not show its default data-error
        /// dialog. Errors are dropped without any message.
        /// </summary>
        private void dgvGroupes_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }
    }
}
