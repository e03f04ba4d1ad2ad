/*
 * Applies a value the user commits in one cell of the virtual-mode grid dgvGroupes to the matching
 * Projet row of lstProjetsMateriaux, after checking it, and saves it. The column name chooses the
 * branch: group name, description or note, quantity, unit, NbrLogement, cost, price or markup.
 * Most product branches first ask NePeutPasModifier whether the row is locked by a slip or order.
 * Description, cost, price and markup edits can also be applied to identical rows in other groups,
 * and they re-point IdLigneTransaction so matching rows share one transaction line, queuing
 * dropped lines in lstSupprimerLigneTransaction. Batched statements built with UpdateString run in
 * one ExecuteQueryText call, and the grid is then reloaded.
 */
using System;
using System.Windows.Forms;
using Google.Cloud.Storage.V1;
using Microsoft.VisualBasic.PowerPacks;
using Newtonsoft.Json;
using Qios.DevSuite.Components.Ribbon;
using Svg;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmGenererSoumission : QRibbonForm
    {
        /// <summary>
        /// Raised when the grid hands back an edited cell value. Nothing is written to the list or
        /// the database until a branch below accepts the value. Each refusal shows a message in
        /// French or English, chosen by Langue.IsAnglais, and leaves the switch through break,
        /// which also skips the grid reload.
        /// </summary>
        private void dgvGroupes_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            // A RowIndex of -1 or an index at or past the list count has no Projet behind it, so
            // the value is dropped.
            if (e.RowIndex > -1 && e.RowIndex < lstProjetsMateriaux.Count)
            {
                // This compares the enum's underlying values. Any transaction type ordered after
                // bonDeVente makes the grid read-only here, and the pushed value is discarded
                // without a message.
                if (transactionEnCours.TypeTransaction > Transaction.TypeDeTransaction.bonDeVente)
                    return;

                Projet projet = lstProjetsMateriaux[e.RowIndex];
                // The branch is chosen by the column's Name string. Renaming a column in the
                // designer without updating its case label makes edits to that column do nothing.
                switch (dgvGroupes.Columns[e.ColumnIndex].Name)
                {
                    case "ColProduit":
                        // Only group header rows can be renamed. A pushed ColProduit value on any
                        // other row type falls through to the break.
                        if (projet.TypeDeLigne == Projet.TypeLigne.groupe)
                        {
                            // A negative IdGroupe ends the handler with nothing saved.
                            if (projet.IdGroupe < 0) return;
                            // The check uses Trim, so a name made only of spaces is refused just
                            // like an empty one.
                            if (string.IsNullOrWhiteSpace(System.Convert.ToString(e.Value).Trim()))
                            {
                                string texte = string.Empty;
                                if (Langue.IsAnglais()) texte = "Please enter a group name"; else texte = "Veuillez entrer un nom de groupe";
                                MessageBox.Show(texte, "Attention");
                                break;
                            }

                            // Group names must be unique regardless of case and outer spaces,
                            // excluding the row being edited. For example, " Kitchen " clashes
                            // with an existing "KITCHEN", while retyping the current name in
                            // another case is accepted.
                            if (lstProjetsMateriaux.Find(p => p.TypeDeLigne == Projet.TypeLigne.groupe && p.NomGroupe.Trim().ToUpper() == System.Convert.ToString(e.Value).Trim().ToUpper() && !(p.IdProjet == projet.IdProjet)) != null)
                            {
                                string texte = string.Empty;
                                if (Langue.IsAnglais()) texte = "The group name already exists, please enter a different group name"; else texte = "Le nom de ce groupe existe déjà , veuillez entrer un nom de groupe différent ";
                                MessageBox.Show(texte, "Attention");
                                break;
                            }
                            // Rebuilds lstProjetsInstallation before it is searched when
                            // refreshInstallation marks it stale. The ColLogement branch sets that
                            // flag.
                            if (refreshInstallation)
                                RemplirTblTotalInstallation(true, false);
                            // The installation copy of the group is matched on the old NomGroupe
                            // plus IdGroupe. This works only because projet.NomGroupe is
                            // reassigned later; moving that assignment above this line would leave
                            // the installation row unrenamed.
                            Projet projetInstall = lstProjetsInstallation.Find(p => p.TypeDeLigne == Projet.TypeLigne.groupe && p.NomGroupe == projet.NomGroupe && p.IdGroupe == projet.IdGroupe);
                            if (projetInstall != null)
                            {
                                projetInstall.NomGroupe = System.Convert.ToString(e.Value).Trim();
                                projetInstall.Update();
                            }

                            // The materials row is renamed after its installation twin, and each
                            // is saved with its own Update call.
                            projet.NomGroupe = System.Convert.ToString(e.Value).Trim();
                            projet.Update();
                            RefreshComboBox(true);

                            // Reloads the materials grid after the group rows are saved, so it
                            // shows the new name.
                            ReloadMateriauxOnValuePushed(false);

                        }
                        break;
                    case "ColDescription2":
                        // Product rows edit Description. Note rows edit the Note of the product
                        // they belong to. Other row types change nothing but still reach the
                        // reload at the end of this case.
                        if (projet.TypeDeLigne == Projet.TypeLigne.produits)
                        {
                            // A product tied to a delivery or installation slip or an order is
                            // locked, and its description cannot change.
                            if (NePeutPasModifier(projet, null, true))
                            {
                                string texte = string.Empty;
                                if (Langue.IsAnglais()) texte = "You cannot bring changes to this product because it is part of a delivery / installation slip or a purchase order"; else texte = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de livraison / installation ou une commande";
                                MessageBox.Show(texte, "Attention");
                                break;
                            }
                            // Two rows for the same IdProduit in the same group cannot share a
                            // description, compared ignoring case and outer spaces. This test runs
                            // before the empty check below.
                            if (lstProjetsMateriaux.Find(p => p.TypeDeLigne == Projet.TypeLigne.produits && p.Description.Trim().ToUpper() == System.Convert.ToString(e.Value).Trim().ToUpper() && p.IdGroupe == projet.IdGroupe && p.IdProjet != projet.IdProjet && p.IdProduit == projet.IdProduit) != null)
                            {
                                string texte = string.Empty;
                                if (Langue.IsAnglais()) texte = "The description of this product already exists in the selected group, please enter a different description"; else texte = "La description de ce produit existe déjà dans le groupe sélectionné, veuillez entrer une description différente";
                                MessageBox.Show(texte, "Attention");
                                break;
                            }
                            if (string.IsNullOrWhiteSpace(System.Convert.ToString(e.Value)))
                            {
                                string texte = string.Empty;
                                if (Langue.IsAnglais()) texte = "Please enter the product description"; else texte = "Vous devez saisir une description de produit";
                                MessageBox.Show(texte, "Attention");
                                break;
                            }
                            string requeteSql = string.Empty;

                            // The trimmed text is what gets stored. Later lookups compare
                            // descriptions with ==, which is exact and case-sensitive.
                            string description = System.Convert.ToString(e.Value).Trim();

                            // Finds the row in another group that this one would match after the
                            // rename: same new description, product, cost and price, with both
                            // rows not unique. If that row has a transaction line and it is
                            // locked, the rename is refused, because joining its line would alter
                            // locked data.
                            Projet projet_Finded = lstProjetsMateriaux.Find(p => p.Description == description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.IdGroupe != projet.IdGroupe && p.Cout == projet.Cout && p.Prix == projet.Prix && !p.EstUnique && !projet.EstUnique);
                            if (projet_Finded != null && projet_Finded.IdLigneTransaction > 0)
                            {
                                if (NePeutPasModifier(projet_Finded, null, true))
                                {
                                    string texte = string.Empty;
                                    if (Langue.IsAnglais()) texte = "You can no longer make changes to this product because it is part of a delivery / installation slip or a purchase order"; else texte = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de livraison / installation ou une commande";
                                    MessageBox.Show(texte, "Attention");
                                    break;
                                }
                            }

                            // Siblings are matched on the old description, because
                            // projet.Description is not reassigned until later. When a sibling
                            // exists, the user chooses between changing only this row or every
                            // matching non-unique row.
                            if (lstProjetsMateriaux.FindAll(p => p.Description == projet.Description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.IdProjet != projet.IdProjet && p.Cout == projet.Cout && p.Prix == projet.Prix && !projet.EstUnique && !p.EstUnique).Count > 0)
                            {
                                string texte = string.Empty;
                                if (Langue.IsAnglais()) texte = "Would you like to edit this product description in other groups as well?"; else texte = "Désirez-vous également modifier la description de ce produit dans les autres groupes auxquels il s'y trouve ?";
                                // A No answer detaches this row from its siblings and saves it
                                // alone.
                                if (MessageBox.Show(texte, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                {
                                    // Clears the shared line so the detached row no longer points
                                    // at the transaction line it shared with the rows it is
                                    // leaving.
                                    projet.IdLigneTransaction = 0;

                                    // If another group already holds a non-unique row with the new
                                    // description, product, cost and price, the detached row joins
                                    // that row's transaction line. Otherwise it keeps 0.
                                    Projet projetFindedPourLigneTrans = lstProjetsMateriaux.Find(p => p.Description == description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.IdGroupe != projet.IdGroupe && p.Cout == projet.Cout && p.Prix == projet.Prix && !p.EstUnique);
                                    if (projetFindedPourLigneTrans != null && projetFindedPourLigneTrans.IdLigneTransaction > 0)
                                    {
                                        projet.IdLigneTransaction = projetFindedPourLigneTrans.IdLigneTransaction;
                                    }

                                    projet.Description = description;
                                    projet.Update();
                                    // Records the first visible row before
                                    // RemplirTblTotalMateriaux refills the grid. This path ends
                                    // with that refill instead of ReloadMateriauxOnValuePushed.
                                    currentScrollingIndex = dgvGroupes.FirstDisplayedScrollingRowIndex;
                                    RemplirTblTotalMateriaux(false, true);
                                    break;
                                }


                                // This is the same lookup as projet_Finded, without the test on
                                // projet.EstUnique. On this path projet is already known to be
                                // non-unique.
                                Projet projetFinded = lstProjetsMateriaux.Find(p => p.Description == description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.IdGroupe != projet.IdGroupe && p.Cout == projet.Cout && p.Prix == projet.Prix && !p.EstUnique);
                                if (projetFinded != null && projetFinded.IdLigneTransaction > 0)
                                {
                                    // When the renamed rows are about to join an existing
                                    // transaction line, this row's own line is queued for
                                    // deletion. The Contains check keeps the queue free of
                                    // duplicates.
                                    if (projet.IdLigneTransaction > 0 && !lstSupprimerLigneTransaction.Contains(projet.IdLigneTransaction))
                                        lstSupprimerLigneTransaction.Add(projet.IdLigneTransaction);
                                }


                                // FindAll builds its list before the loop runs. Changing
                                // projetTmp.Description inside the loop therefore does not change
                                // which rows are visited, even though the filter compares against
                                // the old description.
                                foreach (Projet projetTmp in lstProjetsMateriaux.FindAll(p => p.Description == projet.Description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.IdProjet != projet.IdProjet && p.Cout == projet.Cout && p.Prix == projet.Prix && !p.EstUnique))
                                {
                                    if (projetFinded != null && projetFinded.IdLigneTransaction > 0)
                                    {
                                        projetTmp.IdLigneTransaction = projetFinded.IdLigneTransaction;
                                    }
                                    // Each sibling takes the new description and, when
                                    // projetFinded has one, its transaction line. The statements
                                    // are queued with UpdateString rather than saved one by one,
                                    // so they run with this row's statement in a single query.
                                    projetTmp.Description = description;
                                    requeteSql += projetTmp.UpdateString();

                                }
                            }

                            // This runs for the Yes answer and for rows without siblings alike.
                            projet.Description = description;

                            // The search runs again after the rename, so renamed siblings in other
                            // groups can match too. This merges the row with an identical row
                            // elsewhere.
                            Projet projetModifier = lstProjetsMateriaux.Find(p => p.Description == description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.IdGroupe != projet.IdGroupe && p.Cout == projet.Cout && p.Prix == projet.Prix && !p.EstUnique && !projet.EstUnique);
                            if (projetModifier != null && projetModifier.IdLigneTransaction > 0)
                            {
                                if (projet.IdLigneTransaction > 0 && !lstSupprimerLigneTransaction.Contains(projet.IdLigneTransaction))
                                    lstSupprimerLigneTransaction.Add(projet.IdLigneTransaction);
                                // The matched row already has a transaction line, so this row
                                // gives up its own line, which is queued above, and shares that
                                // one.
                                projet.IdLigneTransaction = projetModifier.IdLigneTransaction;
                            }
                            else if (projetModifier != null && projetModifier.IdLigneTransaction == 0)
                            {
                                // The matched rows have no transaction line yet, so they adopt
                                // this row's IdLigneTransaction, which may itself be 0.
                                foreach (Projet projetTmp in lstProjetsMateriaux.FindAll(p => p.Description == description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.IdGroupe != projet.IdGroupe && p.Cout == projet.Cout && p.Prix == projet.Prix && !p.EstUnique))
                                {
                                    projetTmp.IdLigneTransaction = projet.IdLigneTransaction;
                                    requeteSql += projetTmp.UpdateString();
                                }
                            }


                            // This row's statement is appended last, after the sibling statements.
                            // isModify then takes the result of the batch query.
                            requeteSql += projet.UpdateString();
                            if (!string.IsNullOrWhiteSpace(requeteSql))
                                isModify = Projet.ExecuteQueryText(requeteSql);
                        }
                        else if (projet.TypeDeLigne == Projet.TypeLigne.note)
                        {
                            // Notes follow the same lock rule as products.
                            if (NePeutPasModifier(projet, null, true))
                            {
                                string texte = string.Empty;
                                if (Langue.IsAnglais()) texte = "You cannot bring changes to this product because it is part of a delivery / installation slip or a purchase order"; else texte = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de livraison / installation ou une commande";
                                MessageBox.Show(texte, "Attention");
                                break;
                            }
                            string description = System.Convert.ToString(e.Value).Trim();
                            // The note row and its product row share IdProjet, and the note text
                            // is stored on the product row's Note.
                            Projet projetToUpdate = lstProjetsMateriaux.Find(p => p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProjet == projet.IdProjet);
                            string requeteSql = string.Empty;
                            // The note is copied without asking to every non-unique row with the
                            // product's description, product, cost and price. The uniqueness test
                            // here reads the note row's EstUnique, not the product row's.
                            foreach (Projet projetFinded in lstProjetsMateriaux.FindAll(p => p.Description == projetToUpdate.Description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projetToUpdate.IdProduit && p.IdProjet != projetToUpdate.IdProjet && p.Cout == projetToUpdate.Cout && p.Prix == projetToUpdate.Prix && !p.EstUnique && !projet.EstUnique))
                            {
                                projetFinded.Note = description;
                                requeteSql += projetFinded.UpdateString();
                            }
                            projetToUpdate.Note = description;
                            requeteSql += projetToUpdate.UpdateString();
                            if (!string.IsNullOrWhiteSpace(requeteSql))
                                isModify = Projet.ExecuteQueryText(requeteSql);

                        }

                        // Reached after both the product and note branches, and for any other row
                        // type in this column. Refusals above leave by break and skip it.
                        ReloadMateriauxOnValuePushed(false);
                        break;
                    case "ColQuantite":
                        // Quantity edits apply to this row only. Unlike cost or price, they are
                        // never copied to siblings.
                        if (projet.TypeDeLigne == Projet.TypeLigne.produits)
                        {
                            if (NePeutPasModifier(projet, null, true))
                            {
                                string texte = string.Empty;
                                if (Langue.IsAnglais()) texte = "You cannot bring changes to this product because it is part of a delivery / installation slip or a purchase order"; else texte = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de livraison / installation ou une commande";
                                MessageBox.Show(texte, "Attention");
                                break;
                            }
                            // A product row with IdUnite 0 has no unit of measure yet. The
                            // quantity is refused until a unit is chosen.
                            if (projet.IdUnite == 0)
                            {
                                string texte = string.Empty;
                                if (Langue.IsAnglais()) texte = "Please select the unit measure first before editing the quantity"; else texte = "Veuillez  d'abord sélectionner l'unité de mesure avant de modifier la quantité";
                                MessageBox.Show(texte, "Attention");
                                break;

                            }

                            // Methodes.champDecimal turns the raw cell value into a decimal. The
                            // result is then clamped by category rules and adjusted before saving.
                            decimal quantite = Methodes.champDecimal(e.Value);
                            Produit produitFinal = null;
                            Stock stockFinal = null;
                            Categories categorie = null;
                            // The product record is loaded only when the row points at one.
                            // Otherwise produitFinal stays null when passed on.
                            if (projet.IdProduit > 0)
                            {
                                produitFinal = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(projet.IdProduit, null, null, true);
                            }
                            // Fills produitFinal, stockFinal and categorie through ref for the
                            // product in progress. Any of them may come back null, and a null
                            // category skips the sign rule below.
                            IdentifierProduitEnCours(ref produitFinal, ref stockFinal, ref categorie, true);
                            // Sign rule: ordinary categories cannot take a negative quantity, and
                            // discount (escompte) categories cannot take a positive one. For
                            // example, -3 on an ordinary product becomes 0, and 2 on a discount
                            // line becomes 0, while -2 on a discount line is kept.
                            if (categorie != null && categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.escompte && quantite < 0)
                                quantite = 0;
                            else if (categorie != null && categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.escompte && quantite > 0)
                                quantite = 0;

                            // Methodes.AjusterQuantite may change quantite again through ref, so
                            // the saved quantity can differ from what was typed.
                            Methodes.AjusterQuantite(produitFinal, stockFinal, categorie, ref quantite);

                            // Modifie is cleared before the save, as in the ColLogement branch.
                            projet.Modifie = false;
                            projet.Quantite = quantite;
                            projet.Update();
                            // The row was saved with its own Update call, so isModify is set
                            // directly rather than taken from a batch result.
                            isModify = true;
                            ReloadMateriauxOnValuePushed(false);
                        }
                        break;
                    case "ColUnite":
                        if (projet.TypeDeLigne == Projet.TypeLigne.produits)
                        {
                            if (NePeutPasModifier(projet, null, true))
                            {
                                string texte = string.Empty;
                                if (Langue.IsAnglais()) texte = "You cannot bring changes to this product because it is part of a delivery / installation slip or a purchase order"; else texte = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de livraison / installation ou une commande";
                                MessageBox.Show(texte, "Attention");
                                break;
                            }
                            string requeteSql = string.Empty;
                            // The combo cell holds the unit id. It is converted and stored on this
                            // row before its statement is queued.
                            projet.IdUnite = System.Convert.ToInt32(e.Value);
                            requeteSql += projet.UpdateString();
                            // The unit is copied, without asking, to every row with the same
                            // product, cost and price whose description matches ignoring case.
                            // Group and EstUnique are not checked, so unique rows and rows in the
                            // same group are included.
                            foreach (Projet projetTmp in lstProjetsMateriaux.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.Description.ToUpper() == projet.Description.ToUpper() && p.IdProjet != projet.IdProjet && p.Cout == projet.Cout && p.Prix == projet.Prix))
                            {
                                projetTmp.IdUnite = projet.IdUnite;
                                requeteSql += projetTmp.UpdateString();
                            }
                            // All unit changes go to the database in one batch, and isModify
                            // reflects whether it ran.
                            if (!string.IsNullOrWhiteSpace(requeteSql))
                                isModify = Projet.ExecuteQueryText(requeteSql);
                            ReloadMateriauxOnValuePushed(false);
                        }
                        break;
                    case "ColLogement":
                        // NbrLogement belongs to the whole group. Editing it on one product row
                        // rewrites every product row of that group, in materials and in
                        // installation.
                        if (projet.TypeDeLigne == Projet.TypeLigne.produits)
                        {
                            if (NePeutPasModifier(projet, null, true))
                            {
                                string texte = string.Empty;
                                if (Langue.IsAnglais()) texte = "You cannot bring changes to this product because it is part of a delivery / installation slip or a purchase order"; else texte = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de livraison / installation ou une commande";
                                MessageBox.Show(texte, "Attention");
                                break;
                            }
                            // The installation list must be current before the locked-row checks
                            // and loops below read lstProjetsInstallation.
                            if (refreshInstallation)
                                RemplirTblTotalInstallation(true, false);
                            // The rest of the group is checked for locks as well, because the
                            // count will change on those rows too. Only other rows that carry a
                            // transaction line are passed in, since projet itself was checked
                            // above.
                            if (projet.IdGroupe > 0 && NePeutPasModifier(null, lstProjetsMateriaux.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.produits && p.IdGroupe == projet.IdGroupe && p.IdProjet != projet.IdProjet && p.IdGroupe > 0 && p.IdLigneTransaction > 0), true))
                            {
                                string texte = string.Empty;
                                if (Langue.IsAnglais()) texte = "You can not change the units of this group because one or more products are part of a delivery / installation slip or a purchase order"; else texte = "Vous ne pouvez pas modifier le nombre de logement de ce groupe car un ou plusieurs produits font parti d'un bon de livraison / installation ou une commande";
                                MessageBox.Show(texte, "Attention");
                                break;
                            }
                            // The installation rows of the group are checked next: products and
                            // subgroups with a transaction line. Any locked row stops the change
                            // with the work-order message.
                            if (projet.IdGroupe > 0 && NePeutPasModifier(null, lstProjetsInstallationGlobal.FindAll(p => (p.TypeDeLigne == Projet.TypeLigne.produits || p.TypeDeLigne == Projet.TypeLigne.sousgroupe) && p.IdGroupe == projet.IdGroupe && p.IdLigneTransaction > 0), false))
                            {
                                string texte = string.Empty;
                                if (Langue.IsAnglais()) texte = "You can not change the units of this group because one or more products are part of an installation work order"; else texte = "Vous ne pouvez pas modifier le nombre de logement de ce groupe car un ou plusieurs produits font parti d'un bon de commande poseur";
                                MessageBox.Show(texte, "Attention");
                                break;
                            }
                            string requeteSql = string.Empty;
                            // Convert.ToInt32 turns the pushed cell value into the new count,
                            // which is then copied onto every row this branch updates.
                            int valeur = System.Convert.ToInt32(e.Value);

                            // The IdGroupe > 0 filter means a row outside any group updates only
                            // itself.
                            foreach (Projet projetTmp in lstProjetsMateriaux.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.produits && p.IdGroupe == projet.IdGroupe && p.IdProjet != projet.IdProjet && p.IdGroupe > 0))
                            {
                                projetTmp.NbrLogement = valeur;
                                requeteSql += projetTmp.UpdateString();
                            }
                            if (projet.IdGroupe > 0)
                            {
                                // This repeats the conditional rebuild, so the membership test in
                                // the next loop reads the current installation list.
                                if (refreshInstallation) RemplirTblTotalInstallation(true, false);
                                // Global installation rows of the group that are missing from
                                // lstProjetsInstallation are updated here. Rows present in that
                                // list are left to the next loop, so no row gets two statements.
                                foreach (Projet projetTmp in lstProjetsInstallationGlobal.FindAll(p => (p.TypeDeLigne == Projet.TypeLigne.produits || p.TypeDeLigne == Projet.TypeLigne.sousgroupe) && p.IdGroupe == projet.IdGroupe && lstProjetsInstallation.Find(pr => pr.IdProjet == p.IdProjet) == null))
                                {
                                    projetTmp.NbrLogement = valeur;
                                    requeteSql += projetTmp.UpdateString();
                                    // A product inside a subgroup also adds the SQL returned by
                                    // updateSousGroupe to the batch. That call is made once per
                                    // such product, so a subgroup with three products adds it
                                    // three times.
                                    if (projetTmp.IdSousGroupe > 0 && projetTmp.TypeDeLigne == Projet.TypeLigne.produits)
                                        requeteSql += updateSousGroupe(projetTmp.IdGroupe, projetTmp.IdSousGroupe, true, valeur);
                                }
                                foreach (Projet projetTmp in lstProjetsInstallation.FindAll(p => (p.TypeDeLigne == Projet.TypeLigne.produits || p.TypeDeLigne == Projet.TypeLigne.sousgroupe) && p.IdGroupe == projet.IdGroupe))
                                {
                                    projetTmp.NbrLogement = valeur;
                                    requeteSql += projetTmp.UpdateString();
                                    if (projetTmp.IdSousGroupe > 0 && projetTmp.TypeDeLigne == Projet.TypeLigne.produits)
                                        requeteSql += updateSousGroupe(projetTmp.IdGroupe, projetTmp.IdSousGroupe, true, valeur);
                                }

                                // Setting this flag makes the next branch that checks
                                // refreshInstallation rebuild the installation table from the new
                                // counts.
                                refreshInstallation = true;

                                // The txtLogement box is kept in step only when the group combo
                                // currently shows this same group.
                                if (!string.IsNullOrWhiteSpace(cmbGroupe.Text.Trim()) && System.Convert.ToInt32(cmbGroupe.SelectedValue) > 0 && System.Convert.ToInt32(cmbGroupe.SelectedValue) == projet.IdGroupe)
                                {
                                    txtLogement.Text = valeur.ToString();
                                }
                            }
                            // This row's own statement is queued last, and the batch then runs
                            // once.
                            projet.Modifie = false;
                            projet.NbrLogement = valeur;
                            requeteSql += projet.UpdateString();
                            if (!string.IsNullOrWhiteSpace(requeteSql))
                                isModify = Projet.ExecuteQueryText(requeteSql);
                            ReloadMateriauxOnValuePushed(false);

                        }
                        break;
                    case "ColCoutMat":
                        // Cost edits recompute the price from the markup. A cost change can also
                        // be pushed to identical rows in other groups.
                        if (projet.TypeDeLigne == Projet.TypeLigne.produits)
                        {
                            if (NePeutPasModifier(projet, null, true))
                            {
                                string texte = string.Empty;
                                if (Langue.IsAnglais()) texte = "You cannot bring changes to this product because it is part of a delivery / installation slip or a purchase order"; else texte = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de livraison / installation ou une commande";
                                MessageBox.Show(texte, "Attention");
                                break;
                            }
                            // The cell value is converted to text before parsing, as in the price
                            // and markup branches.
                            decimal cout = Methodes.champDecimal(System.Convert.ToString(e.Value));

                            // Looks for a row in another group that already has the new cost. It
                            // compares against the current price, because the price has not been
                            // recomputed yet. If that row is locked, the edit is refused.
                            Projet projetFinded = lstProjetsMateriaux.Find(p => p.Description == projet.Description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.IdGroupe != projet.IdGroupe && p.Cout == cout && p.Prix == projet.Prix && !p.EstUnique && !projet.EstUnique);
                            if (projetFinded != null && projetFinded.IdLigneTransaction > 0)
                            {
                                if (NePeutPasModifier(projetFinded, null, true))
                                {
                                    string texte = string.Empty;
                                    if (Langue.IsAnglais()) texte = "You can no longer make changes to this product because it is part of a delivery / installation slip or a purchase order"; else texte = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de livraison / installation ou une commande";
                                    MessageBox.Show(texte, "Attention");
                                    break;
                                }
                            }



                            // isModify is set before anything is saved. It stays true on the No
                            // path, which never reassigns it.
                            isModify = true;
                            string requeteSql = string.Empty;
                            // Siblings are non-unique rows that share the old cost and price plus
                            // description and product.
                            if (lstProjetsMateriaux.FindAll(p => p.Description == projet.Description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.IdProjet != projet.IdProjet && p.Cout == projet.Cout && p.Prix == projet.Prix && !projet.EstUnique && !p.EstUnique).Count > 0)
                            {
                                string texte = string.Empty;
                                if (Langue.IsAnglais()) texte = "Would you like to edit this product cost in other groups as well?"; else texte = "Désirez-vous également modifier le coût de ce produit dans les autres groupes auxquels il s'y trouve ?";
                                if (MessageBox.Show(texte, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                {
                                    // The detached row starts with no transaction line. It may
                                    // then pick one up from an identical row in another group.
                                    projet.IdLigneTransaction = 0;
                                    Projet projetFinded_OU = lstProjetsMateriaux.Find(p => p.Description == projet.Description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.IdGroupe != projet.IdGroupe && p.Cout == cout && p.Prix == projet.Prix && !p.EstUnique);
                                    if (projetFinded_OU != null && projetFinded_OU.IdLigneTransaction > 0)
                                    {
                                        projet.IdLigneTransaction = projetFinded_OU.IdLigneTransaction;
                                    }

                                    // Majoration is treated as a fraction rounded to two places,
                                    // away from zero. For example, 0.255 becomes 0.26.
                                    decimal majoration = Math.Round(projet.Majoration, 2, MidpointRounding.AwayFromZero);
                                    projet.Cout = cout;
                                    // A negative markup keeps the current price, so only the cost
                                    // changes. The row is saved and the handler ends without
                                    // refilling or reloading the grid.
                                    if (majoration < 0)
                                    {
                                        projet.Update();
                                        break;
                                    }

                                    // Adding 1 turns the markup into a multiplier. For example,
                                    // cost 12.50 with markup 0.30 gives 12.50 × 1.30 = 16.25.
                                    majoration += 1;
                                    decimal prix = Math.Round(projet.Cout * majoration, 2, MidpointRounding.AwayFromZero);
                                    projet.Prix = prix;
                                    projet.IdLigneTransaction = 0;
                                    projetFinded_OU = lstProjetsMateriaux.Find(p => p.Description == projet.Description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.IdGroupe != projet.IdGroupe && p.Cout == cout && p.Prix == projet.Prix && !p.EstUnique);
                                    if (projetFinded_OU != null && projetFinded_OU.IdLigneTransaction > 0)
                                    {
                                        projet.IdLigneTransaction = projetFinded_OU.IdLigneTransaction;
                                    }
                                    // Saves only this row, keeps the scroll position, and refills
                                    // the materials table.
                                    projet.Update();
                                    currentScrollingIndex = dgvGroupes.FirstDisplayedScrollingRowIndex;
                                    RemplirTblTotalMateriaux(false, true);
                                    break;
                                }

                                // Predicts this row's new price from the new cost, keeping the
                                // current price when the markup is negative. That price is used to
                                // find the row in another group that everyone will match.
                                decimal majoration2 = Math.Round(projet.Majoration, 2, MidpointRounding.AwayFromZero);
                                decimal prix2 = projet.Prix;
                                if (majoration2 >= 0)
                                {
                                    majoration2 += 1;
                                    prix2 = Math.Round(cout * majoration2, 2, MidpointRounding.AwayFromZero);
                                }

                                // This is the row whose transaction line the updated rows will
                                // join, if it has one.
                                Projet projetFinded_FOU = lstProjetsMateriaux.Find(p => p.Description == projet.Description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.IdGroupe != projet.IdGroupe && p.Cout == cout && p.Prix == prix2 && !p.EstUnique);
                                if (projetFinded_FOU != null && projetFinded_FOU.IdLigneTransaction > 0)
                                {
                                    // This row's line is queued for deletion because the row will
                                    // share the existing line instead.
                                    if (projet.IdLigneTransaction > 0 && !lstSupprimerLigneTransaction.Contains(projet.IdLigneTransaction))
                                        lstSupprimerLigneTransaction.Add(projet.IdLigneTransaction);
                                }


                                // The sibling list is built before the loop writes Cout and Prix,
                                // so the old-value filter is evaluated only once.
                                foreach (Projet projetTmp in lstProjetsMateriaux.FindAll(p => p.Description == projet.Description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.IdProjet != projet.IdProjet && p.Cout == projet.Cout && p.Prix == projet.Prix && !p.EstUnique))
                                {
                                    if (projetFinded_FOU != null && projetFinded_FOU.IdLigneTransaction > 0)
                                    {
                                        projetTmp.IdLigneTransaction = projetFinded_FOU.IdLigneTransaction;
                                    }

                                    // Each sibling is repriced with its own Majoration. For
                                    // example, a new cost of 20.00 gives 24.00 for a sibling at
                                    // 0.20 and 25.00 for one at 0.25.
                                    decimal majoration = Math.Round(projetTmp.Majoration, 2, MidpointRounding.AwayFromZero);
                                    projetTmp.Cout = cout;
                                    // A sibling with a negative markup keeps its price and changes
                                    // only its cost.
                                    if (majoration < 0)
                                    {
                                        requeteSql += projetTmp.UpdateString();
                                        continue;
                                    }

                                    majoration += 1;
                                    decimal prix = Math.Round(projetTmp.Cout * majoration, 2, MidpointRounding.AwayFromZero);
                                    projetTmp.Prix = prix;
                                    requeteSql += projetTmp.UpdateString();



                                }
                            }

                            // The edited row itself now follows the same markup rule as its
                            // siblings.
                            decimal majoration3 = Math.Round(projet.Majoration, 2, MidpointRounding.AwayFromZero);
                            projet.Cout = cout;
                            // On a negative markup only the cost is saved. The queued sibling
                            // statements still run, but transaction-line matching and the grid
                            // reload are skipped.
                            if (majoration3 < 0)
                            {
                                requeteSql += projet.UpdateString();

                                if (!string.IsNullOrWhiteSpace(requeteSql))
                                    isModify = Projet.ExecuteQueryText(requeteSql);

                                break;
                            }
                            // Same computation as above. For example, cost 80.00 with markup 0.25
                            // gives price 100.00.
                            majoration3 += 1;
                            decimal prix3 = Math.Round(projet.Cout * majoration3, 2, MidpointRounding.AwayFromZero);
                            projet.Prix = prix3;




                            // This search runs after cost and price are final, so the row merges
                            // with an identical row in another group.
                            Projet projetModifier = lstProjetsMateriaux.Find(p => p.Description == projet.Description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.IdGroupe != projet.IdGroupe && p.Cout == projet.Cout && p.Prix == projet.Prix && !p.EstUnique && !projet.EstUnique);
                            if (projetModifier != null && projetModifier.IdLigneTransaction > 0)
                            {
                                if (projet.IdLigneTransaction > 0 && !lstSupprimerLigneTransaction.Contains(projet.IdLigneTransaction))
                                    lstSupprimerLigneTransaction.Add(projet.IdLigneTransaction);
                                projet.IdLigneTransaction = projetModifier.IdLigneTransaction;
                            }
                            else if (projetModifier != null && projetModifier.IdLigneTransaction == 0)
                            {
                                // Matching rows without a transaction line adopt this row's line.
                                foreach (Projet projetTmp in lstProjetsMateriaux.FindAll(p => p.Description == projet.Description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.IdGroupe != projet.IdGroupe && p.Cout == projet.Cout && p.Prix == projet.Prix && !p.EstUnique))
                                {
                                    projetTmp.IdLigneTransaction = projet.IdLigneTransaction;
                                    requeteSql += projetTmp.UpdateString();
                                }
                            }

                            // This row's statement is appended after the sibling statements, then
                            // the whole batch runs.
                            requeteSql += projet.UpdateString();

                            if (!string.IsNullOrWhiteSpace(requeteSql))
                                isModify = Projet.ExecuteQueryText(requeteSql);
                            ReloadMateriauxOnValuePushed(false);

                        }
                        break;
                    case "ColPrixMat":
                        // Price edits set Prix directly. Cost is left as it is, and Majoration is
                        // not assigned here.
                        if (projet.TypeDeLigne == Projet.TypeLigne.produits)
                        {
                            if (NePeutPasModifier(projet, null, true))
                            {
                                string texte = string.Empty;
                                if (Langue.IsAnglais()) texte = "You cannot bring changes to this product because it is part of a delivery / installation slip or a purchase order"; else texte = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de livraison / installation ou une commande";
                                MessageBox.Show(texte, "Attention");
                                break;
                            }
                            // The typed price is parsed, and both the lock test and the sibling
                            // matching work from this value.
                            decimal prix = Methodes.champDecimal(System.Convert.ToString(e.Value));

                            // Looks for the row in another group with the same cost and the new
                            // price. If it is locked, the edit is refused.
                            Projet projetFinded = lstProjetsMateriaux.Find(p => p.Description == projet.Description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.IdGroupe != projet.IdGroupe && p.Cout == projet.Cout && p.Prix == prix && !p.EstUnique && !projet.EstUnique);
                            if (projetFinded != null && projetFinded.IdLigneTransaction > 0)
                            {
                                if (NePeutPasModifier(projetFinded, null, true))
                                {
                                    string texte = string.Empty;
                                    if (Langue.IsAnglais()) texte = "You can no longer make changes to this product because it is part of a delivery / installation slip or a purchase order"; else texte = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de livraison / installation ou une commande";
                                    MessageBox.Show(texte, "Attention");
                                    break;
                                }
                            }
                            string requeteSql = string.Empty;
                            isModify = true;
                            // Siblings share the old price, cost, description and product, and
                            // both sides must be non-unique.
                            if (lstProjetsMateriaux.FindAll(p => p.Description == projet.Description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.IdProjet != projet.IdProjet && p.Cout == projet.Cout && p.Prix == projet.Prix && !projet.EstUnique && !p.EstUnique).Count > 0)
                            {
                                string texte = string.Empty;
                                if (Langue.IsAnglais()) texte = "Would you like to edit this product price in other groups as well?"; else texte = "Désirez-vous également modifier le prix de ce produit dans les autres groupes auxquels il s'y trouve ?";
                                // A No answer reprices only this row.
                                if (MessageBox.Show(texte, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                {
                                    // The detached row joins the transaction line of an identical
                                    // row in another group if one exists. Otherwise it stays at 0.
                                    projet.IdLigneTransaction = 0;
                                    Projet projetFinded_OU = lstProjetsMateriaux.Find(p => p.Description == projet.Description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.IdGroupe != projet.IdGroupe && p.Cout == projet.Cout && p.Prix == prix && !p.EstUnique);
                                    if (projetFinded_OU != null && projetFinded_OU.IdLigneTransaction > 0)
                                    {
                                        projet.IdLigneTransaction = projetFinded_OU.IdLigneTransaction;
                                    }

                                    // Saved alone, followed by a scroll-preserving refill of the
                                    // materials table.
                                    projet.Prix = prix;
                                    projet.Update();
                                    currentScrollingIndex = dgvGroupes.FirstDisplayedScrollingRowIndex;
                                    RemplirTblTotalMateriaux(false, true);
                                    break;
                                }

                                // This is the merge target for the repriced rows. When it has a
                                // line, this row's current line is queued for deletion.
                                Projet projetFinded_FOU = lstProjetsMateriaux.Find(p => p.Description == projet.Description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.IdGroupe != projet.IdGroupe && p.Cout == projet.Cout && p.Prix == prix && !p.EstUnique);
                                if (projetFinded_FOU != null && projetFinded_FOU.IdLigneTransaction > 0)
                                {
                                    if (projet.IdLigneTransaction > 0 && !lstSupprimerLigneTransaction.Contains(projet.IdLigneTransaction))
                                        lstSupprimerLigneTransaction.Add(projet.IdLigneTransaction);
                                }


                                // Every sibling gets the same new price. Their costs are unchanged
                                // and already equal to this row's cost.
                                foreach (Projet projetTmp in lstProjetsMateriaux.FindAll(p => p.Description == projet.Description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.IdProjet != projet.IdProjet && p.Cout == projet.Cout && p.Prix == projet.Prix && !p.EstUnique))
                                {
                                    if (projetFinded_FOU != null && projetFinded_FOU.IdLigneTransaction > 0)
                                    {
                                        projetTmp.IdLigneTransaction = projetFinded_FOU.IdLigneTransaction;
                                    }

                                    projetTmp.Prix = prix;
                                    requeteSql += projetTmp.UpdateString();

                                }
                            }

                            // This runs for the Yes answer and when no siblings exist.
                            projet.Prix = prix;
                            // Merges with an identical row in another group after repricing. The
                            // row either adopts that row's line or passes its own line to rows
                            // that have none.
                            Projet projetModifier = lstProjetsMateriaux.Find(p => p.Description == projet.Description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.IdGroupe != projet.IdGroupe && p.Cout == projet.Cout && p.Prix == projet.Prix && !p.EstUnique && !projet.EstUnique);
                            if (projetModifier != null && projetModifier.IdLigneTransaction > 0)
                            {
                                if (projet.IdLigneTransaction > 0 && !lstSupprimerLigneTransaction.Contains(projet.IdLigneTransaction))
                                    lstSupprimerLigneTransaction.Add(projet.IdLigneTransaction);
                                projet.IdLigneTransaction = projetModifier.IdLigneTransaction;
                            }
                            else if (projetModifier != null && projetModifier.IdLigneTransaction == 0)
                            {
                                // These rows have no transaction line, so this row's
                                // IdLigneTransaction is copied to them.
                                foreach (Projet projetTmp in lstProjetsMateriaux.FindAll(p => p.Description == projet.Description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.IdGroupe != projet.IdGroupe && p.Cout == projet.Cout && p.Prix == projet.Prix && !p.EstUnique))
                                {
                                    projetTmp.IdLigneTransaction = projet.IdLigneTransaction;
                                    requeteSql += projetTmp.UpdateString();
                                }
                            }


                            requeteSql += projet.UpdateString();

                            if (!string.IsNullOrWhiteSpace(requeteSql))
                                isModify = Projet.ExecuteQueryText(requeteSql);
                            ReloadMateriauxOnValuePushed(false);

                        }
                        break;
                    case "ColMajMat":
                        // Markup edits turn a percentage into a price from the row's cost, then
                        // follow the same sibling and transaction-line rules as a price edit.
                        if (projet.TypeDeLigne == Projet.TypeLigne.produits)
                        {
                            // When locked, the message is shown and the else block is skipped, so
                            // nothing is saved.
                            if (NePeutPasModifier(projet, null, true))
                            {
                                string texte = string.Empty;
                                if (Langue.IsAnglais()) texte = "You cannot bring changes to this product because it is part of a delivery / installation slip or a purchase order"; else texte = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de livraison / installation ou une commande";
                                MessageBox.Show(texte, "Attention");
                            }
                            else
                            {
                                // The cell holds a percentage. Dividing by 100 and rounding to two
                                // places gives the fraction, so 15 becomes 0.15, and 12.5 becomes
                                // 0.125, which rounds to 0.13.
                                decimal majoration = Math.Round(Methodes.champDecimal(System.Convert.ToString(e.Value)) / 100, 2, MidpointRounding.AwayFromZero);
                                // A negative markup ends the handler with nothing saved and no
                                // message.
                                if (majoration < 0)
                                    return;
                                majoration += 1;
                                // For example, cost 40.00 with markup 0.15 gives 40.00 × 1.15 =
                                // 46.00.
                                decimal prix = Math.Round(projet.Cout * majoration, 2, MidpointRounding.AwayFromZero);


                                // Looks for the row in another group with the same cost and the
                                // derived price. If it is locked, the change is refused.
                                Projet projetFinded = lstProjetsMateriaux.Find(p => p.Description == projet.Description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.IdGroupe != projet.IdGroupe && p.Cout == projet.Cout && p.Prix == prix && !p.EstUnique && !projet.EstUnique);
                                if (projetFinded != null && projetFinded.IdLigneTransaction > 0)
                                {
                                    if (NePeutPasModifier(projetFinded, null, true))
                                    {
                                        string texte = string.Empty;
                                        if (Langue.IsAnglais()) texte = "You can no longer make changes to this product because it is part of a delivery / installation slip or a purchase order"; else texte = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de livraison / installation ou une commande";
                                        MessageBox.Show(texte, "Attention");
                                        break;
                                    }
                                }


                                // isModify is set before any save, including on the No path below.
                                isModify = true;
                                string requeteSql = string.Empty;
                                // Siblings share the old price. The prompt text is the same as for
                                // a price edit, because the result is a new price.
                                if (lstProjetsMateriaux.FindAll(p => p.Description == projet.Description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.IdProjet != projet.IdProjet && p.Cout == projet.Cout && p.Prix == projet.Prix && !projet.EstUnique && !p.EstUnique).Count > 0)
                                {
                                    string texte = string.Empty;
                                    if (Langue.IsAnglais()) texte = "Would you like to edit this product price in other groups as well?"; else texte = "Désirez-vous également modifier le prix de ce produit dans les autres groupes auxquels il s'y trouve ?";
                                    if (MessageBox.Show(texte, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                    {
                                        // This row changes alone and joins the line of any
                                        // identical row in another group that has the derived
                                        // price.
                                        projet.IdLigneTransaction = 0;
                                        Projet projetFinded_OU = lstProjetsMateriaux.Find(p => p.Description == projet.Description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.IdGroupe != projet.IdGroupe && p.Cout == projet.Cout && p.Prix == prix && !p.EstUnique);
                                        if (projetFinded_OU != null && projetFinded_OU.IdLigneTransaction > 0)
                                        {
                                            projet.IdLigneTransaction = projetFinded_OU.IdLigneTransaction;
                                        }

                                        // Only Prix is assigned, and the markup itself is not
                                        // stored on the row.
                                        projet.Prix = prix;
                                        projet.Update();
                                        currentScrollingIndex = dgvGroupes.FirstDisplayedScrollingRowIndex;
                                        RemplirTblTotalMateriaux(false, true);
                                        break;
                                    }

                                    // This is the merge target for the repriced rows. When it has
                                    // a line, this row's current line is queued for deletion.
                                    Projet projetFinded_FOU = lstProjetsMateriaux.Find(p => p.Description == projet.Description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.IdGroupe != projet.IdGroupe && p.Cout == projet.Cout && p.Prix == prix && !p.EstUnique);
                                    if (projetFinded_FOU != null && projetFinded_FOU.IdLigneTransaction > 0)
                                    {
                                        if (projet.IdLigneTransaction > 0 && !lstSupprimerLigneTransaction.Contains(projet.IdLigneTransaction))
                                            lstSupprimerLigneTransaction.Add(projet.IdLigneTransaction);
                                    }


                                    // Siblings share this row's cost, so applying the same price
                                    // gives them the same markup.
                                    foreach (Projet projetTmp in lstProjetsMateriaux.FindAll(p => p.Description == projet.Description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.IdProjet != projet.IdProjet && p.Cout == projet.Cout && p.Prix == projet.Prix && !p.EstUnique))
                                    {
                                        if (projetFinded_FOU != null && projetFinded_FOU.IdLigneTransaction > 0)
                                        {
                                            projetTmp.IdLigneTransaction = projetFinded_FOU.IdLigneTransaction;
                                        }

                                        projetTmp.Prix = prix;
                                        requeteSql += projetTmp.UpdateString();


                                    }
                                }

                                // This runs for the Yes answer and when no siblings exist.
                                projet.Prix = prix;
                                // Merges with an identical row in another group now that the price
                                // is final.
                                Projet projetModifier = lstProjetsMateriaux.Find(p => p.Description == projet.Description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.IdGroupe != projet.IdGroupe && p.Cout == projet.Cout && p.Prix == projet.Prix && !p.EstUnique && !projet.EstUnique);
                                if (projetModifier != null && projetModifier.IdLigneTransaction > 0)
                                {
                                    if (projet.IdLigneTransaction > 0 && !lstSupprimerLigneTransaction.Contains(projet.IdLigneTransaction))
                                        lstSupprimerLigneTransaction.Add(projet.IdLigneTransaction);
                                    projet.IdLigneTransaction = projetModifier.IdLigneTransaction;
                                }
                                else if (projetModifier != null && projetModifier.IdLigneTransaction == 0)
                                {
                                    foreach (Projet projetTmp in lstProjetsMateriaux.FindAll(p => p.Description == projet.Description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet.IdProduit && p.IdGroupe != projet.IdGroupe && p.Cout == projet.Cout && p.Prix == projet.Prix && !p.EstUnique))
                                    {
                                        projetTmp.IdLigneTransaction = projet.IdLigneTransaction;
                                        requeteSql += projetTmp.UpdateString();
                                    }
                                }


                                requeteSql += projet.UpdateString();

                                if (!string.IsNullOrWhiteSpace(requeteSql))
                                    isModify = Projet.ExecuteQueryText(requeteSql);
                                // The grid is reloaded only after the batch has run.
                                ReloadMateriauxOnValuePushed(false);
                            }
                        }
                        break;
                }

            }
        }
    }
}
