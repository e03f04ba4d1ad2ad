/*
 * Handles clicks on the installation groups grid, whose rows map one-to-one by index onto
 * lstProjetsInstallation. The clicked column and the row's TypeDeLigne pick the action: deleting a
 * product, flat-rate product or group, toggling a flat-rate row's expansion through lstProjetsVM,
 * selecting a group in cmbGroupe, attaching a note, or swapping the row's product. Changes are
 * made on the in-memory Projet objects, turned into SQL text by their DeleteString, UpdateString
 * and related methods, concatenated, and run by one Projet.ExecuteQueryText call per step.
 * Transaction and installation line ids to drop are collected in lstSupprimerLigneTransaction and
 * lstSupprimerInstallationTransaction, and the write actions end by saving the scroll position and
 * refilling the grid through RemplirTblTotalInstallation.
 */
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmGenererSoumission : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Checks the deletion column first, then ColPlus on flat-rate and total rows, then row
        /// type for group selection, notes and product change. A later branch is tried only when
        /// the earlier ones do not match, so a ColPlus click on a group row ends in group
        /// selection, and a ColSupprimerIns click on a group row deletes the group instead of
        /// selecting it.
        /// </summary>
        private void dgvGroupesIns_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the header row. The upper bound stops clicks on grid rows with no
            // list entry, because the row index is used directly as a list index.
            if (e.RowIndex > -1 && e.RowIndex < lstProjetsInstallation.Count)
            {
                // projet refers to the list's own object, so every field changed below also
                // changes the data the grid is rebuilt from, even before any SQL runs.
                var projet = lstProjetsInstallation[e.RowIndex];

                // Total rows respond only to the ColPlus column, and any other column on them is
                // ignored. vide rows are ignored for every column.
                if (projet.TypeDeLigne == Projet.TypeLigne.total && dgvGroupesIns.Columns[e.ColumnIndex].Name != ColPlus.Name) return;
                    
                if (projet.TypeDeLigne == Projet.TypeLigne.vide) return;

                // rep collects the SQL text of a whole action so it runs as a single
                // ExecuteQueryText call. msgRep holds the confirmation text for the dialog.
                string rep = string.Empty;
                string msgRep = string.Empty;

                // Deletion branch. It handles top-level products (IdSousGroupe 0), products inside
                // a detailed installation (IdSousGroupe above 0), flat-rate rows (sousgroupe) and
                // groups. Each asks for confirmation, and a No answer returns before anything is
                // written.
                if (dgvGroupesIns.Columns[e.ColumnIndex].Name == ColSupprimerIns.Name)
                {
                    if(projet.TypeDeLigne == Projet.TypeLigne.produits && projet.IdSousGroupe == 0)
                    {
                        // A row that NePeutPasModifier reports as locked cannot be deleted. The
                        // handler shows the work-order message and stops before asking for
                        // confirmation.
                        if(NePeutPasModifier(projet))
                        {
                            string msg = string.Empty;

                            if (Langue.IsAnglais())
                                msg = "You cannot bring changes to this product because it is part of an installation work order";
                            else
                                msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                            MessageBox.Show(msg, "Attention");
                            return;
                        }

                        rep = string.Empty;
                        msgRep = string.Empty;

                        if (Langue.IsAnglais())
                            msgRep = "Would you like to delete this product from this group ?";
                        else
                            msgRep = "Désirez-vous supprimer ce produit du groupe ?";

                        //supprimer simplement de ce groupe
                        if (System.Windows.Forms.MessageBox.Show(msgRep, "Attention", MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.No))
                        {
                            return;
                        }

                        // Closes the gap in the group's ordering: top-level rows that come after
                        // the deleted one move up by one. If OrdreLigne 3 is deleted and rows sit
                        // at 4 and 5, they become 3 and 4. A row is skipped only when it both has
                        // a note and is flat-rate. When OrdreLigne is 0, no renumbering is done.
                        if (projet.OrdreLigne > 0)
                        {
                            foreach (var f in lstProjetsInstallation.FindAll(x => x!= null && x.IdGroupe == projet.IdGroupe && x.IdSousGroupe == 0 && x.OrdreLigne > projet.OrdreLigne && (string.IsNullOrWhiteSpace(x.Note) || !x.EstForfaitaire)))
                            {
                                f.OrdreLigne--;
                                rep += f.UpdateOrdreLigneString();
                            }
                        }

                        // The delete statement follows the reorder updates in the same batch, so
                        // this group's changes go out in one call.
                        rep += projet.DeleteString();

                        if (!string.IsNullOrWhiteSpace(rep)) isModify = Projet.ExecuteQueryText(rep);

                        // rep is cleared so that the optional second batch for the other groups
                        // does not resend statements that have already run.
                        rep = string.Empty;

                        // Rows that share the deleted row's IdLigneInstallation are the same
                        // installation product placed in other groups. When any are found, the
                        // user is offered to delete them all.
                        if (lstProjetsInstallation.FindAll(x => x.IdLigneInstallation == projet.IdLigneInstallation).Count > 0)
                        {
                            string result = string.Empty;

                            if (Langue.IsAnglais())
                                result = "Would you like to delete this product from other groups?";
                            else
                                result = "Désirez-vous supprimer ce produit dans les autres groupes auxquels il s'y trouve ?";

                            //supprimer de ce groupe et les autres
                            if (System.Windows.Forms.MessageBox.Show(result, "Attention", MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.No))
                            {
                                // Declining keeps the copies in the other groups. The first
                                // deletion is already committed, so the grid is refilled at the
                                // saved scroll position and the handler returns without queueing
                                // the transaction line.
                                currentScrollingIndexIns = dgvGroupesIns.FirstDisplayedScrollingRowIndex;

                                RemplirTblTotalInstallation(true);
                                return;
                            }

                            // Each copy closes the ordering gap in its own group with the same
                            // skip rule as above, and then its delete statement is appended. The
                            // whole set runs as one batch.
                            foreach (var p in lstProjetsInstallation.FindAll(x => x != null && x.IdLigneInstallation == projet.IdLigneInstallation))
                            {
                                foreach (var f in lstProjetsInstallation.FindAll(x => x != null && x.IdGroupe == p.IdGroupe && x.IdSousGroupe == 0 && x.OrdreLigne > p.OrdreLigne && (string.IsNullOrWhiteSpace(x.Note) || !x.EstForfaitaire)))
                                {
                                    f.OrdreLigne--;
                                    rep += f.UpdateOrdreLigneString();
                                }

                                rep += p.DeleteString();
                            }

                            if (!string.IsNullOrWhiteSpace(rep)) isModify = Projet.ExecuteQueryText(rep);

                            // The transaction line is queued only when it is positive and not
                            // already queued, so the list holds no duplicates. Both outcomes of
                            // the other-groups check queue it the same way.
                            if (projet.IdLigneTransaction > 0 && !lstSupprimerLigneTransaction.Contains(projet.IdLigneTransaction)) lstSupprimerLigneTransaction.Add(projet.IdLigneTransaction);
                        }
                        else
                        {
                            if (projet.IdLigneTransaction > 0 && !lstSupprimerLigneTransaction.Contains(projet.IdLigneTransaction)) lstSupprimerLigneTransaction.Add(projet.IdLigneTransaction);
                        }
                    }
                    else if (projet.TypeDeLigne == Projet.TypeLigne.produits && projet.IdSousGroupe > 0)
                    {
                        if (NePeutPasModifier(projet))
                        {
                            string msg = string.Empty;

                            if (Langue.IsAnglais())
                                msg = "You cannot bring changes to this product because it is part of an installation work order";
                            else
                                msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                            MessageBox.Show(msg, "Attention");
                            return;
                        }

                        rep = string.Empty;
                        msgRep = string.Empty;

                        if (Langue.IsAnglais())
                            msgRep = "Would you like to delete this product from this detailed installation?";
                        else
                            msgRep = "Désirez-vous supprimer ce produit de cet installation détaillée ?";

                        // installation détaillée, supprimer simplement cette ligne
                        if (System.Windows.Forms.MessageBox.Show(msgRep, "Attention", MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.No))
                        {
                            return;
                        }

                        rep = string.Empty;

                        // Inside a detailed installation, OrdreLigne drops by one for every listed
                        // row on the same installation line or in the same sub-group, using the
                        // same note and flat-rate skip rule. Unlike the group case, rows are not
                        // compared against the deleted row's position.
                        if (projet.OrdreLigne > 0)
                        {
                            foreach (var l in lstProjetsInstallation.FindAll(x => x != null && (x.IdLigneInstallation == projet.IdLigneInstallation || x.IdSousGroupe == projet.IdSousGroupe) && (string.IsNullOrWhiteSpace(x.Note) || !x.EstForfaitaire)))
                            {
                                l.OrdreLigne--;
                                rep += l.UpdateOrdreLigneString();
                            }
                        }

                        rep += projet.DeleteString();

                        if (!string.IsNullOrWhiteSpace(rep)) isModify = Projet.ExecuteQueryText(rep);

                        // The installation line is queued for deletion only if
                        // lstProjetsInstallationGlobal holds no row on it. A line that is still
                        // present in the global list is kept.
                        var prj_installation_lines = lstProjetsInstallationGlobal.Find(x => x.IdLigneInstallation == projet.IdLigneInstallation);
                        if (projet.IdLigneInstallation > 0 && !lstSupprimerInstallationTransaction.Contains(projet.IdLigneInstallation) && prj_installation_lines == null) lstSupprimerInstallationTransaction.Add(projet.IdLigneInstallation);
                    }
                    else if(projet.TypeDeLigne == Projet.TypeLigne.sousgroupe)
                    {
                        // A flat-rate row locked by NePeutPasModifier stops the handler before the
                        // confirmation dialog.
                        if (NePeutPasModifier(projet))
                        {
                            string msg = string.Empty;

                            if (Langue.IsAnglais())
                                msg = "You cannot bring changes to this product because it is part of an installation work order";
                            else
                                msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                            MessageBox.Show(msg, "Attention");
                            return;
                        }

                        rep = string.Empty;
                        msgRep = string.Empty;

                        if (Langue.IsAnglais())
                            msgRep = "Would you like to delete this flat rate product: " + projet.Description + " ?";
                        else
                            msgRep = "Désirez-vous supprimer le produit forfaitaire " + projet.Description + " ?";
                          
                        // produit forfaitaire
                        if (System.Windows.Forms.MessageBox.Show(msgRep, "Attention", MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.No))
                        {
                            return;
                        }

                        rep = string.Empty;

                        // Every global row on the flat-rate row's installation line is deleted
                        // with it. Each line id is queued for installation-transaction deletion
                        // unless it is already in the list.
                        foreach(var p in lstProjetsInstallationGlobal.FindAll(x => x.IdLigneInstallation == projet.IdLigneInstallation))
                        {
                            if (p.IdLigneInstallation > 0 && !lstSupprimerInstallationTransaction.Contains(p.IdLigneInstallation)) lstSupprimerInstallationTransaction.Add(p.IdLigneInstallation);
                            rep += p.DeleteString();
                        }

                        // The flat-rate row's own transaction line is queued separately from the
                        // installation lines handled above.
                        if (projet.IdLigneTransaction > 0 && !lstSupprimerLigneTransaction.Contains(projet.IdLigneTransaction)) lstSupprimerLigneTransaction.Add(projet.IdLigneTransaction);

                        // Renumbering here is stricter than for products. Only rows with no note
                        // that are not flat-rate move up, and rows on the same installation line
                        // are skipped because this batch deletes them.
                        if (projet.OrdreLigne > 0)
                        {
                            foreach (var t in lstProjetsInstallation.FindAll(x => x != null && x.IdGroupe == projet.IdGroupe && x.IdSousGroupe == 0 && x.OrdreLigne > projet.OrdreLigne && x.IdLigneInstallation != projet.IdLigneInstallation && string.IsNullOrWhiteSpace(x.Note) && !x.EstForfaitaire))
                            {
                                t.OrdreLigne--;
                                rep += t.UpdateOrdreLigneString();
                            }
                        }

                        rep += projet.DeleteString();

                        if (!string.IsNullOrWhiteSpace(rep)) isModify = Projet.ExecuteQueryText(rep);
                        rep = string.Empty;

                        // Expansion entries for this installation line are removed from
                        // lstProjetsVM, so no expanded state is kept for rows that are gone.
                        lstProjetsVM.RemoveAll(x => x != null && x.IdLigneInstallation == projet.IdLigneInstallation);

                        msgRep = string.Empty;

                        if (Langue.IsAnglais())
                            msgRep = "Would you like to delete this flat rate product in other groups as well? ";
                        else
                            msgRep = "Désirez-vous également supprimer le produit forfaitaire dans les autres groupes auxquels il s'y trouve ?";

                        // Because && short-circuits, the question is asked only when another
                        // listed row still shares the installation line. Declining leaves those
                        // copies in place.
                        if (lstProjetsInstallation.Find(x => x.IdLigneInstallation == projet.IdLigneInstallation) != null && System.Windows.Forms.MessageBox.Show(msgRep, "Attention", MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.Yes))
                        {
                            // For each copy, the handler deletes its global installation rows and
                            // closes the ordering gap in its group, here without the note and
                            // flat-rate filter. It then deletes the copy, drops its expansion
                            // entries and queues its transaction line.
                            var forfaitaires = lstProjetsInstallation.FindAll(x => x != null && x.IdLigneInstallation == projet.IdLigneInstallation);

                            foreach (var forf in forfaitaires)
                            {
                                foreach (var p in lstProjetsInstallationGlobal.FindAll(x => x != null && x.IdLigneInstallation == forf.IdLigneInstallation)) 
                                {
                                    if (p.IdLigneInstallation > 0 && !lstSupprimerInstallationTransaction.Contains(p.IdLigneInstallation)) lstSupprimerInstallationTransaction.Add(p.IdLigneInstallation);
                                    rep += p.DeleteString();
                                }

                                foreach (var t in lstProjetsInstallation.FindAll(x => x != null && x.IdGroupe == forf.IdGroupe && x.IdSousGroupe == 0 && x.OrdreLigne > forf.OrdreLigne && x.IdLigneInstallation != forf.IdLigneInstallation))
                                {
                                    t.OrdreLigne--;
                                    rep += t.UpdateOrdreLigneString();
                                }

                                rep += forf.DeleteString();
                                lstProjetsVM.RemoveAll(x => x != null && x.IdLigneInstallation == forf.IdLigneInstallation);

                                if (forf.IdLigneTransaction > 0 && !lstSupprimerLigneTransaction.Contains(forf.IdLigneTransaction)) lstSupprimerLigneTransaction.Add(forf.IdLigneTransaction);
                            }

                            // All copies go out in one batch. rep was cleared after the first
                            // batch, so nothing already run is sent again.
                            if (!string.IsNullOrWhiteSpace(rep)) isModify = Projet.ExecuteQueryText(rep);
                        }
                    }
                    else if (projet.TypeDeLigne == Projet.TypeLigne.groupe)
                    {
                        // A group row whose IdGroupe is -1 is never deleted, and the click is
                        // ignored.
                        if (projet.IdGroupe == -1) return;

                        rep = string.Empty;
                        msgRep = string.Empty;

                        if (Langue.IsAnglais())
                            msgRep = "Would you like to delete this group: " + projet.NomGroupe + " ?";
                        else
                            msgRep = "Désirez-vous supprimer le groupe " + projet.NomGroupe + " ?";

                        //supprimer le groupe, seulement possible s'il n'y a pas aucune ligne attachée dans les autre table soit matériaux et soumission.
                        if (System.Windows.Forms.MessageBox.Show(msgRep, "Attention", MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.No))
                        {
                            return;
                        }

                        // When refreshMateriaux is set, the materials table is refilled first so
                        // that lstProjetsMateriaux reflects earlier changes before it is checked.
                        // A group deletion that touches materials sets the flag again below.
                        if(refreshMateriaux) RemplirTblTotalMateriaux(true, false);

                        // prj_mat is the materials row for the same group, if one exists. The
                        // group can be blocked by materials rows derived from it, through
                        // IdGroupeDerive, as well as by its installation rows.
                        var prj_mat = lstProjetsMateriaux.Find(x => x.IdGroupe == projet.IdGroupe);

                        // This uses the list overload of NePeutPasModifier with a null row. The
                        // materials check is skipped entirely when the group has no materials row.
                        if (prj_mat != null && NePeutPasModifier(null, lstProjetsMateriaux.FindAll(x => x.IdGroupeDerive == prj_mat.IdGroupe), true))
                        {
                            string msg = string.Empty;

                            if (Langue.IsAnglais())
                                msg = "You can not delete this group because one or more products are part of a delivery / installation slip or a purchase order";
                            else
                                msg = "Vous ne pouvez pas supprimer ce groupe car un ou plusieurs produits font parti d'un bon de livraison / installation ou une commande";

                            MessageBox.Show(msg, "Attention");
                            return;
                        }

                        // Every global installation row of the group goes to the lock check. If it
                        // reports a block, nothing is written.
                        if(NePeutPasModifier(null, lstProjetsInstallationGlobal.FindAll(x => x.IdGroupe == projet.IdGroupe) ))
                        {
                            string msg = string.Empty;

                            if (Langue.IsAnglais())
                                msg = "You can not delete this group because one or more products are part of an installation work order";
                            else
                                msg = "Vous ne pouvez pas supprimer ce groupe car un ou plusieurs produits font parti d'un bon de commande poseur";

                            MessageBox.Show(msg, "Attention");
                            return;
                        }


                        rep = string.Empty;

                        // On the materials side, rows derived from the group are detached by
                        // setting IdGroupeDerive to 0 and writing them back. The group's own
                        // materials rows and the materials group row are then deleted.
                        if (prj_mat != null)
                        {
                            foreach (var p in lstProjetsMateriaux.FindAll(x => x.IdGroupeDerive == prj_mat.IdGroupe))
                            {
                                p.IdGroupeDerive = 0;
                                rep += p.UpdateString();
                            }

                            foreach (var p in lstProjetsMateriaux.FindAll(x => x.IdGroupe == prj_mat.IdGroupe))
                            {
                                // A materials transaction line is queued only when all four
                                // conditions hold: it is positive, it is not queued yet, no
                                // materials row carries that id after Convert.ToInt32, and the row
                                // is not EstUnique.
                                if (p.IdLigneTransaction > 0 && !lstSupprimerLigneTransaction.Contains(p.IdLigneTransaction) && lstProjetsMateriaux.FindAll(x => Convert.ToInt32(x.IdLigneTransaction) == p.IdLigneTransaction).Count == 0 && !p.EstUnique) lstSupprimerLigneTransaction.Add(p.IdLigneTransaction);
                                rep += p.DeleteString();
                            }

                            rep += prj_mat.DeleteString();
                            // These flags make the materials grid refill later at its current
                            // scroll position. refreshMateriaux also forces a reload before the
                            // next group deletion reads lstProjetsMateriaux.
                            insertedNouveauGroupe = true;
                            currentScrollingIndex = dgvGroupes.FirstDisplayedScrollingRowIndex;
                            refreshMateriaux = true;
                        }

                        // Installation rows derived from the deleted group stay in place but lose
                        // the link: IdGroupeDerive becomes 0 and is written back.
                        foreach (var p in lstProjetsInstallationGlobal.FindAll(x => x.IdGroupeDerive == projet.IdGroupe)) 
                        {
                            p.IdGroupeDerive = 0;
                            rep += p.UpdateString();
                        }

                        // Every global installation row of the group is deleted. Transaction lines
                        // are queued for all of them, but installation lines only for products
                        // inside detailed installations. Their expansion entries are removed by
                        // IdProjet.
                        foreach(var p in lstProjetsInstallationGlobal.FindAll(x =>x.IdGroupe == projet.IdGroupe))
                        {
                            if (p.IdLigneTransaction > 0 && !lstSupprimerLigneTransaction.Contains(p.IdLigneTransaction)) lstSupprimerLigneTransaction.Add(p.IdLigneTransaction);

                            if(p.TypeDeLigne == Projet.TypeLigne.produits && p.IdSousGroupe > 0)
                            {
                                if (p.IdLigneInstallation > 0 && !lstSupprimerInstallationTransaction.Contains(p.IdLigneInstallation)) lstSupprimerInstallationTransaction.Add(p.IdLigneInstallation);
                            }

                            rep += p.DeleteString();

                            lstProjetsVM.RemoveAll(x => x.IdProjet == p.IdProjet);
                        }

                        // The group row's own delete is appended last, after its members and the
                        // detaching updates, and the whole group goes out in one batch.
                        rep += projet.DeleteString();
                        if (!string.IsNullOrWhiteSpace(rep)) isModify = Projet.ExecuteQueryText(rep);

                        insertedNouveauGroupeIns = true;
                    }

                    // Common tail of the deletion branches, also reached when the row matches none
                    // of them. isModify is set to true here whatever ExecuteQueryText returned,
                    // and the grid is refilled at the saved scroll position.
                    currentScrollingIndexIns = dgvGroupesIns.FirstDisplayedScrollingRowIndex;
                    isModify = true;
                    RemplirTblTotalInstallation(true);

                    // Only deleting a flat-rate row changes the sub-group choices, so only that
                    // case refreshes the combo box.
                    if (projet.TypeDeLigne == Projet.TypeLigne.sousgroupe)
                        RefreshComboBoxSousGroupe(true);

                    // Recalculates the clicked row's sub-group with false as the third argument.
                    // The return value is ignored here, whereas the product-change path passes
                    // true and appends the result to its batch.
                    updateSousGroupe(projet.IdGroupe, projet.IdSousGroupe, false, 0);                    
                }
                else if (dgvGroupesIns.Columns[e.ColumnIndex].Name == ColPlus.Name && projet.TypeDeLigne == Projet.TypeLigne.sousgroupe)
                {
                    // Toggles expansion of a flat-rate row. If lstProjetsVM already holds an entry
                    // for its installation line, the line counts as expanded and all its entries
                    // are removed. Otherwise each listed row on the line is added once, matched by
                    // installation line and OrdreLigne. For a line present in groups A and B, a
                    // first click adds both rows and a second removes both.
                    var prj = lstProjetsVM.Find(x => x.IdLigneInstallation == projet.IdLigneInstallation);

                    foreach (var p in lstProjetsInstallation.FindAll(x => x.IdLigneInstallation == projet.IdLigneInstallation))
                    {
                        if (prj != null)
                        {
                            lstProjetsVM.RemoveAll(x => x != null && x.IdLigneInstallation == p.IdLigneInstallation);
                        }
                        else
                        {
                            if (lstProjetsVM.Find(x => x.IdLigneInstallation == p.IdLigneInstallation && x.OrdreLigne == p.OrdreLigne) == null) lstProjetsVM.Add(p);
                        }

                    }

                    currentScrollingIndexIns = dgvGroupesIns.FirstDisplayedScrollingRowIndex;
                    RemplirTblTotalInstallation(false);
                }
                else if (dgvGroupesIns.Columns[e.ColumnIndex].Name == ColPlus.Name && projet.TypeDeLigne == Projet.TypeLigne.total && projet.EstForfaitaire)
                {
                    // Flat-rate total rows toggle a single entry. The first entry found for the
                    // installation line is removed; if there is none, the total row itself is
                    // added.
                    var prj = lstProjetsVM.Find(x => x.IdLigneInstallation == projet.IdLigneInstallation);

                    if (prj != null)
                    {
                        lstProjetsVM.Remove(prj);
                    }
                    else
                    {
                        lstProjetsVM.Add(projet);
                    }

                    currentScrollingIndexIns = dgvGroupesIns.FirstDisplayedScrollingRowIndex;
                    // Expansion changes nothing in the database, so no batch is built. The refill
                    // passes false, whereas the deletion tail passes true.
                    RemplirTblTotalInstallation(false);
                }
                else if (projet.TypeDeLigne == Projet.TypeLigne.groupe)
                {
                    // Transaction types are compared by their enum order. From bonDeVente onward
                    // the group is only selected; below it, ViderEcran clears the screen first.
                    if (transactionEnCours.TypeTransaction >= Transaction.TypeDeTransaction.bonDeVente)
                    {
                        cmbGroupe.SelectedValue = projet.IdGroupe;
                    }
                    else
                    {
                        ViderEcran();
                        cmbGroupe.SelectedValue = projet.IdGroupe;
                    }
                }
                else if((projet.TypeDeLigne == Projet.TypeLigne.produits || projet.TypeDeLigne == Projet.TypeLigne.sousgroupe) && dgvGroupesIns.Columns[e.ColumnIndex].Name == ColAjoutNoteIns.Name)
                {
                    // A row that NePeutPasModifier reports as locked cannot receive a note.
                    if(NePeutPasModifier(projet))
                    {
                        string msg = string.Empty;

                        if (Langue.IsAnglais())
                            msg = "You cannot bring changes to this product because it is part of an installation work order";
                        else
                            msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                        MessageBox.Show(msg, "Attention");
                        return;
                    }

                    // The note dialog opens only when the row has no note yet. If the row already
                    // has a note, the click does nothing.
                    if(string.IsNullOrWhiteSpace(projet.Note))
                    {
                        frmAjouterNote add = new frmAjouterNote();
                        add.ShowDialog();

                        // If the dialog leaves NoteProduit blank, nothing is written.
                        if (!string.IsNullOrWhiteSpace(add.NoteProduit))
                        {
                            string rp = string.Empty;

                            // How far the note spreads depends on the row kind. A flat-rate row
                            // passes it to every listed row on its installation line. A top-level
                            // product passes it to listed rows with the same IdProjet. A
                            // non-unique product in a detailed installation passes it to global
                            // rows derived from its sub-group that hold the same product.
                            if (projet.TypeDeLigne == Projet.TypeLigne.sousgroupe)
                            {
                                foreach (var p in lstProjetsInstallation.FindAll(x => x.IdLigneInstallation == projet.IdLigneInstallation))
                                {
                                    p.Note = add.NoteProduit;
                                    rp += p.UpdateString();
                                }
                            }
                            else if (projet.TypeDeLigne == Projet.TypeLigne.produits && projet.IdSousGroupe == 0)
                            {
                                foreach (var p in lstProjetsInstallation.FindAll(x => x.IdProjet == projet.IdProjet))
                                {
                                    p.Note = add.NoteProduit;
                                    rp += p.UpdateString();
                                }
                            }
                            else if (projet.TypeDeLigne == Projet.TypeLigne.produits && projet.IdSousGroupe > 0 && !projet.EstUnique)
                            {
                                var prj = lstProjetsInstallation.Find(x => x.IdProjet == projet.IdProjet);

                                // For each derived global row, the handler looks up the listed row
                                // on its installation line. The global row takes the note only if
                                // that listed row's description, compared case-insensitively, and
                                // its product id both match the clicked product's listed row.
                                foreach (var p in lstProjetsInstallationGlobal.FindAll(x => x.IdSousGroupeDerive == projet.IdSousGroupe)) 
                                {
                                    var sous_gr_inst = lstProjetsInstallation.Find(x => x.IdLigneInstallation == p.IdLigneInstallation);
                                    if (sous_gr_inst.Description.ToUpper() != prj.Description.ToUpper() || sous_gr_inst.IdProduit != prj.IdProduit) continue;

                                    p.Note = add.NoteProduit;
                                    rp += p.UpdateString();
                                }
                            }

                            // The clicked row receives the note last, whichever branch ran above,
                            // and its update joins the same batch.
                            projet.Note = add.NoteProduit;
                            rp += projet.UpdateString();

                            if (!string.IsNullOrWhiteSpace(rp)) isModify = Projet.ExecuteQueryText(rp);
                            currentScrollingIndexIns = dgvGroupesIns.FirstDisplayedScrollingRowIndex;
                            RemplirTblTotalInstallation(false);
                        }
                    }
                }
                else if ((projet.TypeDeLigne == Projet.TypeLigne.produits || projet.TypeDeLigne == Projet.TypeLigne.sousgroupe) && dgvGroupesIns.Columns[e.ColumnIndex].Name == ColProduitIns.Name)
                {
                    // From bonDeVente onward, product changes are refused with no message.
                    if (transactionEnCours.TypeTransaction >= Transaction.TypeDeTransaction.bonDeVente) return;

                    if (NePeutPasModifier(projet))
                    {
                        string msg = string.Empty;

                        if (Langue.IsAnglais())
                            msg = "You cannot bring changes to this product because it is part of an installation work order";
                        else
                            msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                        MessageBox.Show(msg, "Attention");
                        return;
                    }

                    // The search form starts from the text in txtProduit. If nothing is selected,
                    // the row is left untouched because nothing has changed yet.
                    frmRechercheInv3 mod = new frmRechercheInv3(txtProduit.Text.Trim(), false, false, false);
                    mod.ShowDialog();

                    if (mod.ProduitSelectionne == null) return;

                    // The chosen product is reloaded by id, and its category decides whether it
                    // can go into installations. While the installation tab is selected,
                    // categories marked nonApplicable or nonGestionInventaire are rejected.
                    var produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(mod.ProduitSelectionne.IdProduit);
                    var category = Singleton.GetInstance.LstCategories2.Find(x => x.IdCategorie == produit.categorie);

                    if ((category.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonApplicable || category.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire) && customTabOutil.SelectedTab == tabInstallation)
                    {
                        string msg = string.Empty;

                        if (Langue.IsAnglais())
                            msg = "The selected product is invalid, you cannot add this product in installations";
                        else
                            msg = "Le produit sélectionné n'est pas valide, vous ne pouvez pas ajouter ce produit dans les installations";

                        MessageBox.Show(msg, "Attention");
                        return;                    
                    }

                    // Saves the fields about to change so the row can be rolled back when a later
                    // check rejects the product. Nothing is written to the database before those
                    // checks.
                    var oldId = projet.IdProduit;
                    var oldCost = projet.Cout;
                    var oldPrice = projet.Prix;
                    var oldDescription = projet.Description;
                    var oldNo = projet.NumeroProduit;
                    int oldUnite = projet.IdUnite;

                    // The id and number switch to the new product whatever the answer. Cost, price
                    // and unit switch only on Yes: the unit comes from the product, and cost and
                    // price come from its latest stock record.
                    projet.IdProduit = produit.id;
                    projet.NumeroProduit = produit.numero;

                    string msgR = Langue.IsAnglais() ? "Would you like to change the current cost, price and unit of measurement with those of the new product selected?" : "Désirez-vous changer le coûtant, le prix et l'unité de mesure actuel avec ceux du nouveau produit sélectionné?";

                    if (System.Windows.Forms.MessageBox.Show(msgR, "Attention", MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.Yes))
                    {
                        projet.IdUnite = produit.uniteMesure;

                        var st = Singleton.GetInstance.GetDatabase.GetFacturation.GetDernierStockPourProduit(produit.id);
                        projet.Cout = Convert.ToDecimal(st.coutAchat);
                        projet.Prix = Convert.ToDecimal(st.PrixDetail);
                    }

                    // The private-label name is used when either language's label is filled, and
                    // the name is taken in the interface language. For example, with only a French
                    // label set, a French interface shows that label.
                    if (string.IsNullOrWhiteSpace(produit.marquePriveeFr) && string.IsNullOrWhiteSpace(produit.marquePriveeAn))
                    {
                        if (Langue.IsAnglais()) projet.Description = produit.descriptionAn;
                        else projet.Description = produit.descriptionFr;
                    }
                    else
                    {
                        if (Langue.IsAnglais()) projet.Description = produit.marquePriveeAn;
                        else projet.Description = produit.marquePriveeFr;
                    }

                    // rep is cleared before the per-kind checks begin the batch that the shared
                    // write at the end of this branch completes.
                    rep = string.Empty;

                    //s'assurer qu'aucun autre ligne ait le même produit dans ce groupe
                    if (projet.TypeDeLigne == Projet.TypeLigne.produits && projet.IdSousGroupe == 0)
                    {
                        // The change is rejected when another top-level row with IdSousGroupe 0
                        // holds the new product id. This check applies only when the new
                        // description differs from the old one, ignoring case, so a product whose
                        // description equals the old one skips it.
                        if (lstProjetsInstallation.Find(x => x != null && x.IdProjet != projet.IdProjet && x.IdSousGroupe == projet.IdSousGroupe && oldDescription.ToUpper() != projet.Description.ToUpper() && x.IdProduit == projet.IdProduit) != null)
                        {
                            string msg = string.Empty;

                            if (Langue.IsAnglais())
                                msg = "This product already exists in the current group, please select a different product";
                            else
                                msg = "Ce produit existe déjà dans le groupe actuel, veuillez sélectionner un produit différent";

                            MessageBox.Show(msg, "Attention");

                            projet.IdProduit = oldId;
                            projet.Description = oldDescription;
                            projet.Cout = oldCost;
                            projet.Prix = oldPrice;
                            projet.NumeroProduit = oldNo;
                            projet.IdUnite = oldUnite;

                            if (projet.IdProduit == 0) projet.NumeroProduit = string.Empty;
                            return;
                        }

                        // Lock check on the listed copy. Only a row with a transaction line is
                        // checked, and a locked row is rolled back to the saved values before the
                        // message appears.
                        var prj = lstProjetsInstallation.Find(x => x.IdProjet == projet.IdProjet);

                        //vérifier s'il fait parti d'un installation détaillée on ne peut pas le modifier
                        if (prj != null && prj.IdLigneTransaction > 0)
                        {
                            if (NePeutPasModifier(prj))
                            {
                                projet.IdProduit = oldId;
                                projet.Description = oldDescription;
                                projet.Cout = oldCost;
                                projet.Prix = oldPrice;
                                projet.NumeroProduit = oldNo;
                                projet.IdUnite = oldUnite;

                                if (projet.IdProduit == 0) projet.NumeroProduit = string.Empty;

                                string msg = string.Empty;

                                if (Langue.IsAnglais())
                                    msg = "You cannot bring changes to this product because it is part of an installation work order";
                                else
                                    msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                                MessageBox.Show(msg, "Attention");
                                return;
                            }
                        }

                        // When copies exist on the same installation line, the user chooses the
                        // scope. On No, only this row is written, keeping the listed row's
                        // transaction line if it has one; the global list is resynced and the grid
                        // refilled before returning. On Yes, every copy takes the new product,
                        // cost, price, unit and number.
                        if (lstProjetsInstallation.FindAll(x => x.IdLigneInstallation == projet.IdLigneInstallation).Count > 0)
                        {
                            string result = string.Empty;

                            if (Langue.IsAnglais())
                                result = "Would you like to apply this product change in other groups as well?";
                            else
                                result = "Désirez-vous également appliquer ce changement de produit dans les autres groupes auxquels il s'y trouve ?";

                            if (System.Windows.Forms.MessageBox.Show(result, "Attention", MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.No))
                            {
                                projet.IdLigneTransaction = 0;

                                var projetDansListe = lstProjetsInstallation.Find(x => x.IdProjet == projet.IdProjet);
                                if (projetDansListe != null && projetDansListe.IdLigneTransaction > 0)
                                {
                                    projet.IdLigneTransaction = projetDansListe.IdLigneTransaction;
                                }

                                rep += projet.UpdateString();
                                rep += projet.UpdateIdProduitEtDescriptionString();

                                currentScrollingIndexIns = dgvGroupesIns.FirstDisplayedScrollingRowIndex;

                                if (!string.IsNullOrWhiteSpace(rep)) isModify = Projet.ExecuteQueryText(rep);
                                UpdateListeGlobaleInstallation(projet.IdProjet);
                                RemplirTblTotalInstallation(false);
                                return;
                            }
                            else
                            {
                                // The first listed row on the line decides the shared transaction
                                // line. When it has one, the clicked row's current id is queued
                                // for deletion and every copy is set to the shared id.
                                var prj_transaction_ligne = lstProjetsInstallation.Find(x => x.IdLigneInstallation == projet.IdLigneInstallation);
                                if (prj_transaction_ligne != null && prj_transaction_ligne.IdLigneTransaction > 0)
                                {
                                    if (projet.IdLigneTransaction > 0 && !lstSupprimerLigneTransaction.Contains(projet.IdLigneTransaction)) lstSupprimerLigneTransaction.Add(projet.IdLigneTransaction);
                                }

                                foreach (var p in lstProjetsInstallation.FindAll(x => x.IdLigneInstallation == projet.IdLigneInstallation))
                                {
                                    if(prj_transaction_ligne != null && prj_transaction_ligne.IdLigneTransaction > 0)
                                    {
                                        p.IdLigneTransaction = prj_transaction_ligne.IdLigneTransaction;
                                    }

                                    p.IdProduit = projet.IdProduit;
                                    p.Prix = projet.Prix;
                                    p.Cout = projet.Cout;
                                    p.Description = projet.Description;
                                    p.IdUnite = projet.IdUnite;
                                    p.NumeroProduit = projet.NumeroProduit;

                                    rep += p.UpdateString();
                                    rep += p.UpdateIdProduitEtDescriptionString();
                                }
                            }
                        }

                        // Next, the clicked row adopts the listed row's transaction line and
                        // queues its own previous id. If the listed row has none, every row on the
                        // installation line gets the clicked row's IdLigneTransaction instead.
                        var prjTransactionProduit = lstProjetsInstallation.Find(x => x.IdProjet == projet.IdProjet);

                        if (prjTransactionProduit != null && prjTransactionProduit.IdLigneTransaction > 0)
                        {
                            if (projet.IdLigneTransaction > 0 && !lstSupprimerLigneTransaction.Contains(projet.IdLigneTransaction)) lstSupprimerLigneTransaction.Add(projet.IdLigneTransaction);
                            projet.IdLigneTransaction = prjTransactionProduit.IdLigneTransaction;
                        }
                        else if(prjTransactionProduit!= null && prjTransactionProduit.IdLigneTransaction == 0)
                        {                                                     
                            foreach (var l in lstProjetsInstallation.FindAll(x => x.IdLigneInstallation == projet.IdLigneInstallation))
                            {
                                l.IdLigneTransaction = projet.IdLigneTransaction;

                                rep += l.UpdateString();
                            }
                        }
                    }
                    else if(projet.TypeDeLigne == Projet.TypeLigne.produits && projet.IdSousGroupe > 0)
                    {
                        //check if the new selected product already exists in the detailed installation product, you raise a message and return
                        if (lstProjetsInstallation.Find(x => x != null && x.IdProjet != projet.IdProjet && x.IdSousGroupe == projet.IdSousGroupe && oldDescription.ToUpper() != projet.Description.ToUpper() && x.IdProduit == projet.IdProduit) != null)
                        {
                            string msg = string.Empty;

                            if (Langue.IsAnglais())
                                msg = "This product already exists in this detailed installation products, please select a different product";
                            else
                                msg = "Le produit sélectionné existe déjà dans les produits de cet installation détaillé, veuillez sélectionner un produit différent";

                            MessageBox.Show(msg, "Attention");

                            projet.IdProduit = oldId;
                            projet.Description = oldDescription;
                            projet.Cout = oldCost;
                            projet.Prix = oldPrice;
                            projet.NumeroProduit = oldNo;

                            if (projet.IdProduit == 0) projet.NumeroProduit = string.Empty;
                            return;
                        }

                        // sous_groupe_1 is the first listed row on the clicked row's installation
                        // line. Its description and product id form the key used to find matching
                        // rows elsewhere.
                        var sous_groupe_1 = lstProjetsInstallation.Find(x => x.IdLigneInstallation == projet.IdLigneInstallation);
                        Projet sous_groupe_2 = null;
                        Projet sous_groupe_2_glob = null;
                        Projet ligneGlobaleDerivee = null, ligneGlobaleSousGroupe = null;

                        //on ne change que le reste de la ligne qu'il n'y a pas déjà le même produit dans les autres installations détaillés dans le même groupe. on peut avoir deux
                        // installations détaillés avant
                        foreach (var p in lstProjetsInstallation.FindAll(x => x != null && x.IdSousGroupeDerive == projet.IdSousGroupe))
                        {
                            if (p.Description.ToUpper() != sous_groupe_1.Description.ToUpper() || p.IdProduit != sous_groupe_1.IdProduit)
                                continue;

                            //trouver la ligne correspondant en base
                            ligneGlobaleDerivee = lstProjetsInstallationGlobal.Find(x => x.IdLigneInstallation == p.IdLigneInstallation);

                            if(ligneGlobaleDerivee != null) 
                                break;                            
                        }

                        // trouver le sous groupe qu'il a coché pour le changer
                        foreach (var p in lstProjetsInstallation.FindAll(x => x != null && x.IdSousGroupe == projet.IdSousGroupe))
                        {
                            if (p.Description.ToUpper() != sous_groupe_1.Description.ToUpper() || p.IdProduit != sous_groupe_1.IdProduit)
                                continue;

                            //trouver la ligne correspondant en base
                            ligneGlobaleSousGroupe = lstProjetsInstallationGlobal.Find(x => x.IdLigneInstallation == p.IdLigneInstallation);

                            if(ligneGlobaleSousGroupe != null) 
                                break;
                        }

                        // sous_groupe_2 and sous_groupe_2_glob are the listed rows for ligneGlobaleDerivee and
                        // ligneGlobaleSousGroupe. Each is null only when that row is null.
                        sous_groupe_2 = ligneGlobaleDerivee == null ? null : lstProjetsInstallation.Find(x => x.IdLigneInstallation == ligneGlobaleDerivee.IdLigneInstallation);
                        sous_groupe_2_glob = ligneGlobaleSousGroupe == null ? null : lstProjetsInstallation.Find(x => x.IdLigneInstallation == ligneGlobaleSousGroupe.IdLigneInstallation);

                        // A matching sub-group line that has a transaction line goes to the lock
                        // check. If it is locked, the clicked row is rolled back in full, unit
                        // included.
                        if (ligneGlobaleSousGroupe != null && ligneGlobaleSousGroupe.IdLigneTransaction > 0)
                        {
                            if(NePeutPasModifier(ligneGlobaleSousGroupe))
                            {
                                projet.IdProduit = oldId;
                                projet.Description = oldDescription;
                                projet.Cout = oldCost;
                                projet.Prix = oldPrice;
                                projet.NumeroProduit = oldNo;
                                projet.IdUnite = oldUnite;

                                if (projet.IdProduit == 0) projet.NumeroProduit = string.Empty;
                                string msg = string.Empty;

                                if (Langue.IsAnglais())
                                    msg = "You cannot bring changes to this product because it is part of an installation work order";
                                else
                                    msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                                MessageBox.Show(msg, "Attention");
                                return;
                            }
                        }

                        // Offered only for non-unique products that have a derived match. On Yes,
                        // every matching derived global row moves onto the clicked row's
                        // installation line and copies the new product fields. The SQL that
                        // updateSousGroupe returns when given true is appended to refresh each
                        // row's sub-group cost, all in one batch.
                        if (!projet.EstUnique && ligneGlobaleDerivee != null && sous_groupe_2.Description.ToUpper() == sous_groupe_1.Description.ToUpper() && sous_groupe_2.IdProduit == sous_groupe_1.IdProduit)
                        {
                            string result = string.Empty;

                            if (Langue.IsAnglais())
                                result = "Would you like to apply this product change in other flat rate products as well?";
                            else
                                result = "Désirez-vous également appliquer ce changement de produit dans les autres produits forfaitaires auxquels il s'y trouve ?";

                            if (System.Windows.Forms.MessageBox.Show(result, "Attention", MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.Yes))
                            {
                                // When a sub-group match exists and the row has a transaction
                                // line, the clicked row may first move to the match's installation
                                // line. Its old line is queued for deletion only when no derived
                                // match was found.
                                if(ligneGlobaleSousGroupe != null && projet.IdLigneTransaction > 0)
                                {
                                    if(sous_groupe_2_glob.Description.ToUpper() != sous_groupe_1.Description.ToUpper() && sous_groupe_2_glob.IdProduit != sous_groupe_1.IdProduit)
                                    {
                                        if (projet.IdLigneInstallation > 0 && !lstSupprimerInstallationTransaction.Contains(projet.IdLigneInstallation) && ligneGlobaleDerivee == null) lstSupprimerInstallationTransaction.Add(projet.IdLigneInstallation);
                                        projet.IdLigneInstallation = ligneGlobaleSousGroupe.IdLigneInstallation;
                                    }
                                }                           

                                foreach (var p in lstProjetsInstallationGlobal.FindAll(x => x.IdSousGroupeDerive == projet.IdSousGroupe))
                                {
                                    var pr = lstProjetsInstallation.Find(x => x.IdLigneInstallation == p.IdLigneInstallation);
                                    if (pr.Description.ToUpper() != sous_groupe_1.Description.ToUpper() || pr.IdProduit != sous_groupe_1.IdProduit) continue;
                                    
                                    p.IdLigneInstallation = projet.IdLigneInstallation;
                                    p.IdProduit = projet.IdProduit;
                                    p.Prix = projet.Prix;
                                    p.Cout = projet.Cout;
                                    p.Description = projet.Description;
                                    p.IdUnite = projet.IdUnite;
                                    p.NumeroProduit = projet.NumeroProduit;

                                    rep += p.UpdateString();
                                    rep += p.UpdateIdProduitEtDescriptionString();

                                    //il faut changer le cout de transaction de sous groupe aussi
                                    rep += updateSousGroupe(p.IdGroupe, p.IdSousGroupe, true, 0);
                                }

                                // The clicked row is written after the derived rows. The global
                                // list is then resynced, the grid refilled and the clicked row's
                                // sub-group recalculated before the handler returns.
                                rep += projet.UpdateString();
                                rep += projet.UpdateIdProduitEtDescriptionString();

                                currentScrollingIndexIns = dgvGroupesIns.FirstDisplayedScrollingRowIndex;

                                if (!string.IsNullOrWhiteSpace(rep)) isModify = Projet.ExecuteQueryText(rep);
                                UpdateListeGlobaleInstallation(projet.IdProjet);
                                RemplirTblTotalInstallation(false);

                                if (projet.IdSousGroupe > 0) updateSousGroupe(projet.IdGroupe, projet.IdSousGroupe, false, 0);
                                return;                             
                            }
                        }                        

                        // Without propagation, a sub-group match whose listed row still holds the
                        // key moves the clicked row to that installation line. If only a derived
                        // match exists, the clicked row is detached by clearing both its
                        // installation and transaction line ids, and the shared write at the end
                        // saves it.
                        if (ligneGlobaleSousGroupe != null && projet.IdLigneTransaction > 0)
                        {
                            if (sous_groupe_2_glob.Description.ToUpper() == sous_groupe_1.Description.ToUpper() && sous_groupe_2_glob.IdProduit == sous_groupe_1.IdProduit)
                            {
                                if (projet.IdLigneInstallation > 0 && !lstSupprimerInstallationTransaction.Contains(projet.IdLigneInstallation) && ligneGlobaleDerivee == null) lstSupprimerInstallationTransaction.Add(projet.IdLigneInstallation);
                                projet.IdLigneInstallation = ligneGlobaleSousGroupe.IdLigneInstallation;
                            }
                        }
                        else if( ligneGlobaleDerivee != null && ligneGlobaleSousGroupe == null)
                        {
                            if (sous_groupe_2.Description.ToUpper() == sous_groupe_1.Description.ToUpper() && sous_groupe_2.IdProduit == sous_groupe_1.IdProduit)
                            {
                                projet.IdLigneInstallation = 0;
                                projet.IdLigneTransaction = 0;
                            }
                        }
                        
                    }
                    else if(projet.TypeDeLigne == Projet.TypeLigne.sousgroupe)
                    {
                        // trouver si ce nouveau produit n'est pas déjà dans le même groupe
                        if (lstProjetsInstallation.Find(x => x != null && x.IdProjet != projet.IdProjet && x.IdGroupe == projet.IdGroupe && x.IdSousGroupe == 0 && oldDescription.ToUpper() != projet.Description.ToUpper() && x.IdProduit == projet.IdProduit) != null)
                        {
                            string msg = string.Empty;

                            if (Langue.IsAnglais())
                                msg = "This product already exists in the current group, please select a different product";
                            else
                                msg = "Ce produit existe déjà dans le groupe actuel, veuillez sélectionner un produit différent";

                            MessageBox.Show(msg, "Attention");

                            projet.IdProduit = oldId;
                            projet.Description = oldDescription;
                            projet.Cout = oldCost;
                            projet.Prix = oldPrice;
                            projet.NumeroProduit = oldNo;

                            if (projet.IdProduit == 0) projet.NumeroProduit = string.Empty;
                            return;
                        }

                        var prj = lstProjetsInstallation.Find(x => x.IdProjet == projet.IdProjet);

                        //vérifier s'il fait parti d'un installation détaillée on ne peut pas le modifier
                        if (prj != null && prj.IdLigneTransaction > 0)
                        {
                            if (NePeutPasModifier(prj))
                            {
                                projet.IdProduit = oldId;
                                projet.Description = oldDescription;
                                projet.Cout = oldCost;
                                projet.Prix = oldPrice;
                                projet.NumeroProduit = oldNo;
                                projet.IdUnite = oldUnite;

                                if (projet.IdProduit == 0) projet.NumeroProduit = string.Empty;

                                string msg = string.Empty;

                                if (Langue.IsAnglais())
                                    msg = "You cannot bring changes to this product because it is part of an installation work order";
                                else
                                    msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                                MessageBox.Show(msg, "Attention");
                                return;
                            }
                        }

                        // Same scope choice as for top-level products. The difference is that
                        // copies receive the new id, description, unit and number but keep their
                        // own cost and price.
                        if (lstProjetsInstallation.FindAll(x => x.IdLigneInstallation == projet.IdLigneInstallation).Count > 0)
                        {
                            string result = string.Empty;

                            if (Langue.IsAnglais())
                                result = "Would you like to apply this product change in other groups as well?";
                            else
                                result = "Désirez-vous également appliquer ce changement de produit dans les autres groupes auxquels il s'y trouve ?";

                            if (System.Windows.Forms.MessageBox.Show(result, "Attention", MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.No))
                            {
                                projet.IdLigneTransaction = 0;

                                var projetDansListe = lstProjetsInstallation.Find(x => x.IdProjet == projet.IdProjet);
                                if (projetDansListe != null && projetDansListe.IdLigneTransaction > 0)
                                {
                                    projet.IdLigneTransaction = projetDansListe.IdLigneTransaction;
                                }

                                rep += projet.UpdateString();
                                rep += projet.UpdateIdProduitEtDescriptionString();

                                currentScrollingIndexIns = dgvGroupesIns.FirstDisplayedScrollingRowIndex;

                                if (!string.IsNullOrWhiteSpace(rep)) isModify = Projet.ExecuteQueryText(rep);
                                UpdateListeGlobaleInstallation(projet.IdProjet);
                                RemplirTblTotalInstallation(false);
                                return;
                            }
                            else
                            {
                                var prj_transaction_ligne = lstProjetsInstallation.Find(x => x.IdLigneInstallation == projet.IdLigneInstallation);
                                if (prj_transaction_ligne != null && prj_transaction_ligne.IdLigneTransaction > 0)
                                {
                                    if (projet.IdLigneTransaction > 0 && !lstSupprimerLigneTransaction.Contains(projet.IdLigneTransaction)) lstSupprimerLigneTransaction.Add(projet.IdLigneTransaction);
                                }

                                foreach (var p in lstProjetsInstallation.FindAll(x => x.IdLigneInstallation == projet.IdLigneInstallation))
                                {
                                    if (prj_transaction_ligne != null && prj_transaction_ligne.IdLigneTransaction > 0)
                                    {
                                        p.IdLigneTransaction = prj_transaction_ligne.IdLigneTransaction;
                                    }

                                    p.IdProduit = projet.IdProduit;
                                    p.Description = projet.Description;
                                    p.IdUnite = projet.IdUnite;
                                    p.NumeroProduit = projet.NumeroProduit;

                                    rep += p.UpdateString();
                                    rep += p.UpdateIdProduitEtDescriptionString();
                                }
                            }
                        }

                        // When the listed row has a transaction line, the clicked row adopts it
                        // and queues its previous id. Every global row on the installation line is
                        // then detached: its transaction and installation ids become 0, and the
                        // installation id is queued for deletion.
                        var prjTransactionForfaitaire = lstProjetsInstallation.Find(x => x.IdProjet == projet.IdProjet);

                        if (prjTransactionForfaitaire != null && prjTransactionForfaitaire.IdLigneTransaction > 0)
                        {
                            if (projet.IdLigneTransaction > 0 && !lstSupprimerLigneTransaction.Contains(projet.IdLigneTransaction)) lstSupprimerLigneTransaction.Add(projet.IdLigneTransaction);
                            projet.IdLigneTransaction = prjTransactionForfaitaire.IdLigneTransaction;

                            foreach(var p in lstProjetsInstallationGlobal.FindAll(x => x.IdLigneInstallation == projet.IdLigneInstallation))
                            {
                                p.IdLigneTransaction = 0;
                                if (p.IdLigneInstallation > 0) lstSupprimerInstallationTransaction.Add(p.IdLigneInstallation);
                                p.IdLigneInstallation = 0;
                                rep += p.UpdateString();
                            }
                        }
                        else if(prjTransactionForfaitaire != null && prjTransactionForfaitaire.IdLigneTransaction == 0)
                        {
                            foreach (var l in lstProjetsInstallation.FindAll(x => x.IdLigneInstallation == projet.IdLigneInstallation))
                            {
                                l.IdLigneTransaction = projet.IdLigneTransaction;

                                rep += l.UpdateString();
                            }
                        }
                    }

                    // Shared end of the product change for paths that did not return. The clicked
                    // row's update and its id-and-description update close the batch, which runs
                    // once. UpdateListeGlobaleInstallation is then called with the row's IdProjet
                    // before the grid is refilled at the saved scroll position.
                    rep += projet.UpdateString();
                    rep += projet.UpdateIdProduitEtDescriptionString();

                    if (!string.IsNullOrWhiteSpace(rep)) isModify = Projet.ExecuteQueryText(rep);

                    currentScrollingIndexIns = dgvGroupesIns.FirstDisplayedScrollingRowIndex;
                    
                    UpdateListeGlobaleInstallation(projet.IdProjet);

                    RemplirTblTotalInstallation(false);
                }
            }
        }
    }
}
