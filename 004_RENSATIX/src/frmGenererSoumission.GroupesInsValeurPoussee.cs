/*
 * Takes each value committed in the installation grid, picks a branch by column name and row kind,
 * refuses the edit when NePeutPasModifier reports a lock, and writes the value into the Projet
 * items behind the grid. Rows with the same description (ignoring case) and IdProduit count as one
 * product, so edits spread to those rows in lstProjetsInstallation, in
 * lstProjetsInstallationGlobal and, for group names and NbrLogement, in lstProjetsMateriaux. Line
 * ids that a row gives up are queued in lstSupprimerLigneTransaction or
 * lstSupprimerInstallationTransaction. After saving, the global list is reloaded before totals are
 * rebuilt, and sub-groups are recalculated last.
 */
using MySqlConnector;
using Newtonsoft.Json;
using DevExpress.XtraEditors;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using Svg;
using System;
using System.ComponentModel;
using System.Linq;
using System.Media;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using static System.Net.Mime.MediaTypeNames;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using static RENSATIX.Entites.Fournisseur;
using static RENSATIX.Entites.Produit;
using static RENSATIX.Entites.Projet;
using static RENSATIX.Entites.Transaction;
using ListView = System.Windows.Forms.ListView;
namespace RENSATIX
{
    public partial class frmGenererSoumission : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Handles a value committed in the installation grid. Row e.RowIndex is the item at the
        /// same index in lstProjetsInstallation. Changes are saved in one of two ways: a single
        /// Update() on the row, or several UpdateString() fragments joined and run at once through
        /// Projet.ExecuteQueryText. When the switch ends normally (break), the code after it shows
        /// "Saved!", reloads the lists and recalculates totals. Branches that return skip that step
        /// unless they do the same refresh themselves.
        /// </summary>
        private void dgvGroupesIns_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            // Row -1 is the header row, and indexes past the list have no backing row. Both are
            // ignored so the indexer below cannot go out of range.
            if (e.RowIndex > -1 && e.RowIndex < lstProjetsInstallation.Count)
            {
                // Only transaction types whose integer value is 2 or less accept edits. For any
                // other type the edit is dropped silently, with no save, no message and no
                // refresh.
                if ((((int)(transactionEnCours.TypeTransaction)) <= 2))
                {
                    // This is a reference to the item held in the list. Setting its fields changes
                    // what the grid shows even before the save.
                    Projet projet = lstProjetsInstallation[e.RowIndex];
                    // Dispatch is on the column's Name, so renaming a column in the designer stops
                    // its edits from being handled here.
                    switch (dgvGroupesIns.Columns[e.ColumnIndex].Name)
                    {

                        #region colonne produits
                        // Group name. It applies only to group header rows; on any other row type
                        // the edit does nothing except trigger the common refresh.
                        case "ColProduitIns":
                            {
                                // The checks run in a fixed order: negative id, blank name, then
                                // duplicate name. The first one that fails returns before either
                                // list or storage changes, and before the common refresh after the
                                // switch.
                                if ((projet.TypeDeLigne == Projet.TypeLigne.groupe))
                                {
                                    // Groups with a negative IdGroupe are never renamed from this
                                    // grid.
                                    if (projet.IdGroupe < 0)
                                        return;

                                    // Convert.ToString turns a null cell value into an empty
                                    // string, so a cleared cell reaches this check instead of
                                    // throwing.
                                    if (String.IsNullOrWhiteSpace(System.Convert.ToString(e.Value).Trim()))
                                    {
                                        // The warning text follows Langue.IsAnglais. Every refusal
                                        // in this handler builds its message this way, shows it,
                                        // then returns without saving.
                                        string msg = string.Empty;
                                        if (Langue.IsAnglais())
                                            msg = "Please enter a group name";
                                        else
                                            msg = "Veuillez entrer un nom de groupe";

                                        // The dialog is modal, so the handler waits here until it
                                        // is closed. Nothing has been assigned yet, so NomGroupe
                                        // keeps its previous value in both lists.
                                        MessageBox.Show(msg, "Attention");
                                        return;
                                    }

                                    // The comparison is case-insensitive through ToUpper. The
                                    // current row is not excluded, so retyping the same name with
                                    // different casing is also rejected as a duplicate.
                                    if (lstProjetsInstallation.Find(x => x.NomGroupe.ToUpper() == System.Convert.ToString(e.Value).Trim().ToUpper()) != null)
                                    {
                                        // This test is reached only with a non-blank name. The
                                        // search reads NomGroupe on every row of
                                        // lstProjetsInstallation, whatever its row kind, so a
                                        // product row holding that text also blocks the rename.
                                        string msg = string.Empty;
                                        if (Langue.IsAnglais())
                                            msg = "The group name already exists, please enter a group name";
                                        else
                                            msg = "Le nom de ce groupe existe déjà , veuillez entrer un nom de groupe différent ";

                                        MessageBox.Show(msg, "Attention");
                                        // Leaving here saves nothing, and the grid keeps its
                                        // previous state because no refill runs.
                                        return;
                                    }
                                    // Reload the materials list first when it is flagged stale, so
                                    // the matching group below is looked up in current data.
                                    if (refreshMateriaux)
                                        RemplirTblTotalMateriaux(true, false);

                                    // Find returns only the first materials row with this
                                    // IdGroupe. Only that row receives the new name.
                                    Projet projet_temp = lstProjetsMateriaux.Find(x => x.IdGroupe == projet.IdGroupe);

                                    // A null result means no materials row belongs to this
                                    // IdGroupe. In that case only the installation row is renamed
                                    // and saved.
                                    if (projet_temp != null)
                                    {
                                        // The same trimmed text goes to both lists, so an entry of
                                        // "  Lot A " is stored as "Lot A" on the materials row and
                                        // on the installation row.
                                        projet_temp.NomGroupe = System.Convert.ToString(e.Value).Trim();

                                        // The materials copy is saved before the installation row.
                                        // If either Update fails, the two lists can end up holding
                                        // different names.
                                        projet_temp.Update();
                                    }

                                    projet.NomGroupe = System.Convert.ToString(e.Value).Trim();

                                    // The group rename is saved through Update on this single row.
                                    // It does not use the SQL batch that other columns build with
                                    // UpdateString.
                                    projet.Update();

                                    // The group combo lists group names, so it is refilled to show
                                    // the new name.
                                    RefreshComboBox(true);
                                }

                                break;
                            }
                        #endregion
                        #region colonne description
                        // Description. Four row kinds are handled: a plain product (IdSousGroupe
                        // == 0), a product inside a detailed installation sub-group (IdSousGroupe
                        // > 0), a sub-group (flat-rate) line, and a note.
                        case "ColDescriptionIns":
                            {
                                //Description produit
                                if ((projet.TypeDeLigne == Projet.TypeLigne.produits) && (projet.IdSousGroupe == 0))
                                {
                                    // This check is repeated in every branch. Once a line belongs
                                    // to an installation work order, it stays locked for any
                                    // change made from this grid.
                                    if (NePeutPasModifier(projet, null, false))
                                    {
                                        // The plain-product path validates in this order: lock on
                                        // the edited row, duplicate description, blank value. Only
                                        // after all three pass does it change any row.
                                        string msg = string.Empty;
                                        if (Langue.IsAnglais())
                                            msg = "You cannot bring changes to this product because it is part of an installation work order";
                                        else
                                            msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                                        MessageBox.Show(msg, "Attention");
                                        // An early return skips the common refresh. The row, its
                                        // transaction line and both deletion queues stay as they
                                        // were.
                                        return;
                                    }
                                    // Duplicate test across the whole installation list,
                                    // case-insensitive. It runs before the empty-value test below,
                                    // so an empty entry is first compared against existing
                                    // descriptions.
                                    if (lstProjetsInstallation.Find(x => x.Description.ToUpper() == System.Convert.ToString(e.Value).Trim().ToUpper()) != null)
                                    {
                                        // The message mentions the selected group, but the Find
                                        // above checks every displayed row. Retyping the current
                                        // description in any casing matches the edited row itself,
                                        // so it also ends here.
                                        string msg = string.Empty;
                                        if (Langue.IsAnglais())
                                            msg = "The description of this product already exists in the selected group, please enter a different description";
                                        else
                                            msg = "La description de ce produit existe déjà dans le groupe sélectionné, veuillez entrer une description différente";

                                        MessageBox.Show(msg, "Attention");
                                        return;
                                    }
                                    // The raw value is tested without Trim. IsNullOrWhiteSpace
                                    // already treats null and whitespace-only text as empty, so
                                    // the result is the same as a trimmed test.
                                    if (String.IsNullOrWhiteSpace(System.Convert.ToString(e.Value)))
                                    {
                                        string msg = string.Empty;
                                        if (Langue.IsAnglais())
                                            msg = "Please enter the product description";
                                        else
                                            msg = "Vous devez saisir une description de produit";

                                        MessageBox.Show(msg, "Attention");
                                        return;
                                    }

                                    // Every comparison below trims and upper-cases both sides. "
                                    // Cable " and "CABLE" therefore count as the same description.
                                    string description = System.Convert.ToString(e.Value).Trim();

                                    // Rows that share a product are identified by the pair (old
                                    // description, IdProduit). Because the row being edited also
                                    // matches, the first match may be the row itself.
                                    Projet projet_temp = lstProjetsInstallation.Find(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit);

                                    // A matching row already tied to a transaction line must also
                                    // be unlocked, because the change can spread to it.
                                    if (projet_temp != null && projet_temp.IdLigneTransaction > 0)
                                    {
                                        // projet_temp can be the edited row itself. In that case
                                        // this repeats the first lock check on the same row.
                                        if (NePeutPasModifier(projet_temp, null, false))
                                        {
                                            string msg = string.Empty;
                                            if (Langue.IsAnglais())
                                                msg = "You cannot bring changes to this product because it is part of an installation work order";
                                            else
                                                msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                                            MessageBox.Show(msg, "Attention");
                                            return;
                                        }
                                    }

                                    // req collects UpdateString fragments in the order the rows
                                    // are visited. Nothing is sent until ExecuteQueryText at the
                                    // end of the branch, unless a "No" answer saves the row on its
                                    // own first.
                                    string req = String.Empty;

                                    // Asks whether the rename should reach every other row with
                                    // the same old description and product.
                                    if (lstProjetsInstallation.FindAll(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit).Count > 0)
                                    {
                                        // The edited row matches its own description and product,
                                        // so the count above is at least 1. This question is
                                        // therefore asked on every plain-product description edit
                                        // that passes the checks.
                                        string msg = string.Empty;
                                        if (Langue.IsAnglais())
                                            msg = "Would you like to edit this product description in other groups as well?";
                                        else
                                            msg = "Désirez-vous également modifier la description de ce produit dans les autres groupes auxquels il s'y trouve ?";

                                        // "No": only this row changes. It leaves its current
                                        // transaction line (set to 0) and joins the line of any
                                        // row that already carries the new description. It is
                                        // saved on its own, followed by an immediate refresh and
                                        // return.
                                        if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                        {
                                            // The new text is assigned before the lookup below, so
                                            // that lookup compares against this renamed row as
                                            // well as any other row.
                                            projet.Description = description;
                                            // Clearing the id detaches this row from the
                                            // transaction line it shared with rows that keep the
                                            // old description. On this path the old id is not
                                            // added to lstSupprimerLigneTransaction.
                                            projet.IdLigneTransaction = 0;

                                            // Looked up by the new description, so the row merges
                                            // with an existing entry of that name instead of
                                            // creating a second transaction line.
                                            Projet pro_temp = lstProjetsInstallation.Find(x => x.Description.ToUpper() == description.ToUpper() && x.IdProduit == projet.IdProduit);
                                            if (pro_temp != null && pro_temp.IdLigneTransaction > 0)
                                            {
                                                projet.IdLigneTransaction = pro_temp.IdLigneTransaction;
                                            }

                                            // Update saves only this row. Rows that still carry
                                            // the old description keep their text and their
                                            // transaction line.
                                            projet.Update();

                                            // isModify is set without checking any result from
                                            // Update, unlike the batch paths, which take the value
                                            // returned by ExecuteQueryText.
                                            isModify = true;

                                            // The scroll position is captured before the grid is
                                            // refilled, so the view can return to where the user
                                            // was.
                                            currentScrollingIndexIns = dgvGroupesIns.FirstDisplayedScrollingRowIndex;

                                            // The reload and the totals run here because the
                                            // return below skips the code after the switch. As a
                                            // result, the "Saved!" label is not shown on this
                                            // path.
                                            UpdateListeGlobaleInstallation(projet.IdProjet);

                                            RemplirTblTotalInstallation(false, true);

                                            return;
                                        }
                                        else
                                        {
                                            // "Yes": the reference row is the first one with the
                                            // old description. Its transaction line becomes the
                                            // shared line for every renamed row.
                                            Projet proj = lstProjetsInstallation.Find(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit);

                                            // proj has the old description and is the first row in
                                            // list order with it. When its line id is above 0, the
                                            // loop below gives that id to every renamed row.
                                            if (proj != null && proj.IdLigneTransaction > 0)
                                            {
                                                // This row is about to take over another row's
                                                // transaction line, so its own line id is queued for
                                                // deletion once. The Contains test keeps the queue
                                                // free of duplicates.
                                                if (projet.IdLigneTransaction > 0 && lstSupprimerLigneTransaction.Contains(projet.IdLigneTransaction) == false)
                                                    lstSupprimerLigneTransaction.Add(projet.IdLigneTransaction);
                                            }

                                            // All rows with the old description are renamed in one
                                            // batch. This includes the edited row, because its
                                            // Description still holds the old value at this point.
                                            foreach (Projet pr in lstProjetsInstallation.FindAll(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit))
                                            {

                                                if (proj != null && proj.IdLigneTransaction > 0)
                                                {
                                                    pr.IdLigneTransaction = proj.IdLigneTransaction;
                                                }
                                                pr.Description = description;
                                                // Each renamed row adds its own fragment. The edited
                                                // row is one of them, so its fragment is added here
                                                // and again at the end of the branch, possibly with
                                                // a different line id the second time.
                                                req += pr.UpdateString();
                                            }
                                        }
                                    }

                                    // The new description is set before the lookup that follows,
                                    // so that lookup can match this row or rows renamed just
                                    // above.
                                    projet.Description = description;

                                    // If some row with this description already has a transaction
                                    // line, this row adopts it and its own line is queued for
                                    // deletion. If the matching row has none (0), every matching
                                    // row takes this row's line instead. Either way, rows with the
                                    // same description and product end up sharing one transaction
                                    // line id.
                                    Projet p = lstProjetsInstallation.Find(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit);
                                    // p is the first row now carrying the new description and
                                    // product. After a "Yes" answer, this can be any of the
                                    // renamed rows, including the edited row.
                                    if (p != null && p.IdLigneTransaction > 0)
                                    {
                                        if (projet.IdLigneTransaction > 0 && lstSupprimerLigneTransaction.Contains(projet.IdLigneTransaction) == false)
                                            lstSupprimerLigneTransaction.Add(projet.IdLigneTransaction);

                                        // From here on, the edited row and p hold the same
                                        // IdLigneTransaction.
                                        projet.IdLigneTransaction = p.IdLigneTransaction;
                                    }
                                    else if (p != null && p.IdLigneTransaction == 0)
                                    {
                                        // Here p exists but has no transaction line. Every row
                                        // with the new description takes the edited row's
                                        // IdLigneTransaction, which may itself be 0.
                                        foreach (Projet pr in lstProjetsInstallation.FindAll(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit))
                                        {
                                            pr.IdLigneTransaction = projet.IdLigneTransaction;
                                            // These fragments go into the same batch as the edited
                                            // row's fragment, so one ExecuteQueryText call saves
                                            // the whole group of rows.
                                            req += pr.UpdateString();
                                        }
                                    }

                                    // The edited row's fragment goes last, after the fragments of
                                    // the rows it was merged with.
                                    req += projet.UpdateString();

                                    // An empty batch is not sent. isModify takes the result of the
                                    // query, so a failed batch leaves it false.
                                    if (String.IsNullOrWhiteSpace(req) == false)
                                        isModify = Projet.ExecuteQueryText(req);
                                }
                                //Description produit installation
                                else if ((projet.TypeDeLigne == Projet.TypeLigne.produits) && (projet.IdSousGroupe > 0))
                                {
                                    // The sub-group product path first finds the flat-rate and
                                    // detailed counterparts through IdLigneInstallation. It then
                                    // decides whether to ask about spreading the change, and
                                    // finally applies the fallback link rules.
                                    if (NePeutPasModifier(projet, null, false))
                                    {
                                        string msg = string.Empty;
                                        if (Langue.IsAnglais())
                                            msg = "You cannot bring changes to this product because it is part of an installation work order";
                                        else
                                            msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                                        MessageBox.Show(msg, "Attention");
                                        return;
                                    }

                                    // As for plain products, the duplicate test covers all
                                    // displayed rows, whatever their group, and runs before the
                                    // blank test.
                                    if (lstProjetsInstallation.Find(x => x.Description.ToUpper() == System.Convert.ToString(e.Value).Trim().ToUpper()) != null)
                                    {
                                        string msg = string.Empty;
                                        if (Langue.IsAnglais())
                                            msg = "The description of this product already exists in this detailed installation products, please enter a different description";
                                        else
                                            msg = "La description de ce produit existe déjà dans les produits de cet installation détaillé, veuillez entrer une description différente";

                                        MessageBox.Show(msg, "Attention");
                                        return;
                                    }

                                    // A blank entry is refused with its own message. It is reached
                                    // only when no stored description equals the empty text.
                                    if (String.IsNullOrWhiteSpace(System.Convert.ToString(e.Value)))
                                    {
                                        string msg = string.Empty;
                                        if (Langue.IsAnglais())
                                            msg = "Please enter the product description";
                                        else
                                            msg = "Vous devez saisir une description de produit";

                                        MessageBox.Show(msg, "Attention");
                                        return;
                                    }

                                    // description is the trimmed text used in every assignment
                                    // below. Comparisons against other rows still use their stored
                                    // descriptions, converted to upper case.
                                    string description = System.Convert.ToString(e.Value).Trim();

                                    // projet_temp uses the same filter as the loops below, so the
                                    // continue test inside them never skips a row. The first row
                                    // whose installation line exists in the global list is the one
                                    // kept.
                                    Projet projet_temp = lstProjetsInstallation.Find(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit);

                                    // All four lookups start null. They stay null when no
                                    // candidate row shares an installation line with a global row
                                    // of the matching kind.
                                    Projet projet_detail = null;

                                    Projet projet_forfaitaire = null;

                                    Projet projetGlobalDetail = null;

                                    Projet projetGlobalForfaitaire = null;
                                    // The loop stops at the first displayed candidate whose
                                    // installation line also exists in the global list with a
                                    // sub-group. The edited row is one of the candidates, so its
                                    // own line can be the match.
                                    foreach (Projet pr in lstProjetsInstallation.FindAll(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit))
                                    {
                                        if (pr.Description.ToUpper() != projet_temp.Description.ToUpper() || pr.IdProduit != projet_temp.IdProduit)
                                            continue;

                                        // projetGlobalDetail is the global row on the same installation line
                                        // that sits inside a sub-group, the "detailed"
                                        // counterpart.
                                        projetGlobalDetail = lstProjetsInstallationGlobal.Find(x => x.IdLigneInstallation == pr.IdLigneInstallation && x.IdSousGroupe > 0);

                                        if (projetGlobalDetail != null)
                                            break;

                                    }

                                    // This scan looks for the flat-rate counterpart and runs
                                    // independently of the previous loop. Both, one or neither
                                    // counterpart may be found.
                                    foreach (Projet pr in lstProjetsInstallation.FindAll(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit))
                                    {
                                        if (pr.Description.ToUpper() != projet_temp.Description.ToUpper() || pr.IdProduit != projet_temp.IdProduit)
                                            continue;

                                        // projetGlobalForfaitaire is the global row on the same installation line
                                        // with no sub-group, the "flat-rate" counterpart.
                                        projetGlobalForfaitaire = lstProjetsInstallationGlobal.Find(x => x.IdLigneInstallation == pr.IdLigneInstallation && x.IdSousGroupe == 0);

                                        if (projetGlobalForfaitaire != null)
                                            break;
                                    }

                                    // The local (displayed) counterparts are resolved from the
                                    // global ones. They are null exactly when projetGlobalDetail or projetGlobalForfaitaire is
                                    // null.
                                    projet_detail = projetGlobalDetail == null ? null : lstProjetsInstallation.Find(x => x.IdLigneInstallation == projetGlobalDetail.IdLigneInstallation && x.IdSousGroupe > 0);

                                    projet_forfaitaire = projetGlobalForfaitaire == null ? null : lstProjetsInstallation.Find(x => x.IdLigneInstallation == projetGlobalForfaitaire.IdLigneInstallation && x.IdSousGroupe == 0);

                                    // A flat-rate counterpart already tied to a work order blocks
                                    // this edit too, because the two rows share an installation
                                    // line.
                                    if (projetGlobalForfaitaire != null && projetGlobalForfaitaire.IdLigneTransaction > 0)
                                    {
                                        if (NePeutPasModifier(projetGlobalForfaitaire, null, false))
                                        {
                                            string msg = string.Empty;
                                            if (Langue.IsAnglais())
                                                msg = "You cannot bring changes to this product because it is part of an installation work order";
                                            else
                                                msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                                            MessageBox.Show(msg, "Attention");
                                            return;
                                        }
                                    }

                                    // req is sent only on the path that spreads the change. The
                                    // fallback at the end of this branch saves with a single
                                    // Update and leaves req unused.
                                    string req = string.Empty;

                                    // The propagation question appears only when the row is not
                                    // marked unique and a detailed counterpart with the same old
                                    // description exists. Because && short-circuits, projet_detail
                                    // is only read when projetGlobalDetail is not null.
                                    if (projet.EstUnique == false && projetGlobalDetail != null && projet_detail.Description.ToUpper() == projet_temp.Description.ToUpper() && projet_detail.IdProduit == projet_temp.IdProduit)
                                    {
                                        // The question is skipped for unique rows and when no
                                        // detailed counterpart keeps the old description. Those
                                        // cases go straight to the fallback rules after this
                                        // block.
                                        string msg = string.Empty;
                                        if (Langue.IsAnglais())
                                            msg = "Would you like to edit this  product description in other flat rate products as well?";

                                        else
                                            msg = "Désirez-vous également modifier la description de ce produit dans les autres produits forfaitaires auxquels il s'y trouve ?";

                                        // A "No" answer does not return. It falls through to the
                                        // fallback rules below, which adjust only the edited row.
                                        if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                        {
                                            // Empty branches: in these cases the installation line
                                            // is left unchanged and processing continues with the
                                            // loop.
                                            if (projetGlobalDetail == null && projetGlobalForfaitaire == null)
                                            {
                                            }
                                            else if (projetGlobalForfaitaire != null && projet.IdLigneTransaction > 0)
                                            {
                                                // Move this row onto the flat-rate row's
                                                // installation line. Its own line is queued for
                                                // deletion only when no detailed counterpart exists
                                                // (projetGlobalDetail == null).
                                                if (projet_forfaitaire.Description.ToUpper() != projet_temp.Description.ToUpper() && projet_forfaitaire.IdProduit != projet_temp.IdProduit)
                                                {
                                                    if (projet.IdLigneInstallation > 0 && lstSupprimerInstallationTransaction.Contains(projet.IdLigneInstallation) == false && projetGlobalDetail == null)
                                                        lstSupprimerInstallationTransaction.Add(projet.IdLigneInstallation);

                                                    projet.IdLigneInstallation = projetGlobalForfaitaire.IdLigneInstallation;
                                                }

                                            }
                                            else if (projetGlobalDetail != null && projetGlobalForfaitaire == null)
                                            {
                                            }

                                            // Global rows with the same old description are
                                            // updated only if their displayed row still matches
                                            // the reference, which keeps unrelated rows in the
                                            // global list out of the change. Each updated row is
                                            // moved onto this row's installation line.
                                            foreach (Projet pr in lstProjetsInstallationGlobal.FindAll(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit))
                                            {
                                                // pro is the first displayed row on the same
                                                // installation line as the global row. A global row
                                                // is changed only when pro still has the reference
                                                // description and product.
                                                Projet pro = lstProjetsInstallation.Find(x => x.IdLigneInstallation == pr.IdLigneInstallation);

                                                if (pro.Description.ToUpper() != projet_temp.Description.ToUpper() || pro.IdProduit != projet_temp.IdProduit)
                                                    continue;


                                                // The global row gets the trimmed new text, so after
                                                // the reload it matches the edited row.
                                                pr.Description = description;
                                                // Every updated global row is moved to the edited
                                                // row's IdLigneInstallation, which the block above
                                                // may already have switched to the flat-rate row's
                                                // line.
                                                pr.IdLigneInstallation = projet.IdLigneInstallation;

                                                req += pr.UpdateString();
                                                // With true, updateSousGroupe returns SQL, which is
                                                // appended so the sub-group recalculation is saved
                                                // in the same batch.
                                                req += updateSousGroupe(pr.IdGroupe, pr.IdSousGroupe, true, 0);
                                            }

                                            // The edited row is renamed only after the loop,
                                            // because the loop's filter depends on its old
                                            // description.
                                            projet.Description = description;

                                            req += projet.UpdateString();

                                            if (String.IsNullOrWhiteSpace(req) == false)
                                                isModify = Projet.ExecuteQueryText(req);

                                            // The scroll position is captured here because this
                                            // path returns before the code after the switch, where
                                            // the same capture would otherwise happen.
                                            currentScrollingIndexIns = dgvGroupesIns.FirstDisplayedScrollingRowIndex;

                                            UpdateListeGlobaleInstallation(projet.IdProjet);

                                            RemplirTblTotalInstallation(false, true);

                                            // Called again with false after the reload. Its return
                                            // value is ignored, so this call only serves to
                                            // recalculate the sub-group from current data.
                                            if (projet.IdSousGroupe > 0)
                                                updateSousGroupe(projet.IdGroupe, projet.IdSousGroupe, false, 0);

                                            return;
                                        }
                                    }

                                    // No counterpart in either list means the product is no longer
                                    // part of the installation, so only the description changes.
                                    if (projetGlobalDetail == null && projetGlobalForfaitaire == null)
                                    {
                                        //lorsque le produit est retiré complètement de l'installation
                                    }
                                    else if (projetGlobalForfaitaire != null && projet.IdLigneTransaction > 0)
                                    {
                                        // The row joins the flat-rate installation line, but only
                                        // when that row still has the old description. Its own
                                        // line is queued for deletion once, and only if there is
                                        // no detailed counterpart.
                                        if (projet_forfaitaire.Description.ToUpper() == projet_temp.Description.ToUpper() && projet_forfaitaire.IdProduit == projet_temp.IdProduit)
                                        {
                                            if (projet.IdLigneInstallation > 0 && lstSupprimerInstallationTransaction.Contains(projet.IdLigneInstallation) == false && projetGlobalDetail == null)
                                                lstSupprimerInstallationTransaction.Add(projet.IdLigneInstallation);

                                            projet.IdLigneInstallation = projetGlobalForfaitaire.IdLigneInstallation;
                                        }
                                    }
                                    else if (projetGlobalDetail != null && projetGlobalForfaitaire == null)
                                    {
                                        // Only a detailed counterpart exists: both links are
                                        // cleared, so the row is saved as a standalone line and is
                                        // no longer shared.
                                        if (projet_detail.Description.ToUpper() == projet_temp.Description.ToUpper() && projet_detail.IdProduit == projet_temp.IdProduit)
                                        {
                                            projet.IdLigneInstallation = 0;
                                            projet.IdLigneTransaction = 0;
                                        }
                                    }

                                    // The description is assigned after the link rules, which
                                    // compared rows through projet_temp and the old text.
                                    projet.Description = description;

                                    // The fallback saves only the edited row. No other row
                                    // changes, and isModify is set without a result.
                                    projet.Update();

                                    isModify = true;
                                }

                                //Description sous_groupe
                                else if ((projet.TypeDeLigne == Projet.TypeLigne.sousgroupe))
                                {
                                    // Sub-group lines follow the same plan as plain products and
                                    // use the same description-and-product pair to find related
                                    // rows.
                                    if (NePeutPasModifier(projet, null, false))
                                    {
                                        string msg = string.Empty;
                                        if (Langue.IsAnglais())
                                            msg = "You cannot bring changes to this product because it is part of an installation work order";
                                        else
                                            msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                                        MessageBox.Show(msg, "Attention");
                                        return;
                                    }
                                    // The duplicate test covers every displayed row. Retyping the
                                    // current text in another casing also ends here, because the
                                    // edited line matches itself.
                                    if (lstProjetsInstallation.Find(x => x.Description.ToUpper() == System.Convert.ToString(e.Value).Trim().ToUpper()) != null)
                                    {
                                        string msg = string.Empty;
                                        if (Langue.IsAnglais())
                                            msg = "The description of this product already exists in the selected group, please enter a different description";
                                        else
                                            msg = "La description de ce produit existe déjà dans le groupe sélectionné, veuillez entrer une description différente";

                                        MessageBox.Show(msg, "Attention");
                                        return;
                                    }

                                    string description = System.Convert.ToString(e.Value).Trim();

                                    // The row is found again by IdLigneInstallation, which can
                                    // return a different row that shares the same installation
                                    // line.
                                    Projet pr_toUpdate = lstProjetsInstallation.Find(x => x.IdLigneInstallation == projet.IdLigneInstallation);

                                    // The second lock check runs only when pr_toUpdate has a
                                    // transaction line. A line without one is checked only once,
                                    // by the first test.
                                    if (pr_toUpdate != null && pr_toUpdate.IdLigneTransaction > 0)
                                    {
                                        if (NePeutPasModifier(pr_toUpdate, null, false))
                                        {
                                            string msg = string.Empty;
                                            if (Langue.IsAnglais())
                                                msg = "You cannot bring changes to this product because it is part of an installation work order";
                                            else
                                                msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                                            MessageBox.Show(msg, "Attention");
                                            return;
                                        }
                                    }

                                    string req = String.Empty;

                                    // The edited line matches its own description and product, so
                                    // this count is never 0, and the question always appears once
                                    // the checks pass.
                                    if (lstProjetsInstallation.FindAll(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit).Count > 0)
                                    {
                                        string msg = string.Empty;
                                        if (Langue.IsAnglais())
                                            msg = "Would you like to edit this flat rate product description in other groups as well?";
                                        else
                                            msg = "Désirez-vous également modifier la description de ce produit forfaitaire dans les autres groupes auxquels il s'y trouve ?";

                                        // "No": only this line is renamed and detached, then
                                        // re-attached to an existing line with the new description
                                        // if there is one.
                                        if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                        {
                                            // On "No", the line is renamed first, so the lookup
                                            // below can find it by its new name.
                                            projet.Description = description;

                                            projet.IdLigneTransaction = 0;

                                            Projet pr_forf = lstProjetsInstallation.Find(x => x.Description.ToUpper() == description.ToUpper() && x.IdProduit == projet.IdProduit);

                                            if (pr_forf != null && pr_forf.IdLigneTransaction > 0)
                                            {
                                                projet.IdLigneTransaction = pr_forf.IdLigneTransaction;
                                            }

                                            projet.Update();

                                            isModify = true;

                                            // Capturing the scroll position, reloading and
                                            // recalculating here take the place of the code after
                                            // the switch. The return below skips that code,
                                            // including the "Saved!" label.
                                            currentScrollingIndexIns = dgvGroupesIns.FirstDisplayedScrollingRowIndex;

                                            UpdateListeGlobaleInstallation(projet.IdProjet);

                                            RemplirTblTotalInstallation(false, true);

                                            return;
                                        }
                                        else
                                        {
                                            // Unlike the plain-product branch, the reference row
                                            // here is looked up by the new description. A line
                                            // that already exists under that name becomes the
                                            // target for every renamed row.
                                            Projet pro = lstProjetsInstallation.Find(x => x.Description.ToUpper() == description.ToUpper() && x.IdProduit == projet.IdProduit);

                                            if (pro != null && pro.IdLigneTransaction > 0)
                                            {
                                                if (projet.IdLigneTransaction > 0 && lstSupprimerLigneTransaction.Contains(projet.IdLigneTransaction) == false)
                                                    lstSupprimerLigneTransaction.Add(projet.IdLigneTransaction);
                                            }

                                            // The filter uses projet.Description, which still
                                            // holds the old text. The edited line is therefore
                                            // renamed inside this loop too.
                                            foreach (Projet pr in lstProjetsInstallation.FindAll(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit))
                                            {
                                                if (pro != null && pro.IdLigneTransaction > 0)
                                                {
                                                    pr.IdLigneTransaction = pro.IdLigneTransaction;
                                                }

                                                pr.Description = description;

                                                req += pr.UpdateString();
                                            }
                                        }
                                    }

                                    // Looked up by the new description; in the "Yes" case this can
                                    // be one of the rows renamed just above.
                                    Projet p = lstProjetsInstallation.Find(x => x.Description.ToUpper() == description.ToUpper() && x.IdProduit == projet.IdProduit);

                                    if (p != null && p.IdLigneTransaction > 0)
                                    {
                                        if (projet.IdLigneTransaction > 0 && lstSupprimerLigneTransaction.Contains(projet.IdLigneTransaction) == false)
                                            lstSupprimerLigneTransaction.Add(projet.IdLigneTransaction);

                                        projet.IdLigneTransaction = p.IdLigneTransaction;

                                        // projet.Description still holds the old text here. The
                                        // global rows under that old name lose their transaction
                                        // and installation lines, and each non-zero installation
                                        // line is queued for deletion. Unlike other places, there
                                        // is no Contains test, so an id can be queued more than
                                        // once.
                                        foreach (Projet pr in lstProjetsInstallationGlobal.FindAll(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit))
                                        {
                                            pr.IdLigneTransaction = 0;

                                            if (pr.IdLigneInstallation > 0)
                                                lstSupprimerInstallationTransaction.Add(pr.IdLigneInstallation);
                                            pr.IdLigneInstallation = 0;

                                            req += pr.UpdateString();
                                        }
                                    }
                                    else if (p != null && p.IdLigneTransaction == 0)
                                    {
                                        // This filter still matches the old description, because
                                        // projet.Description is replaced only after this block.
                                        foreach (Projet pr in lstProjetsInstallation.FindAll(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit))
                                        {
                                            pr.IdLigneTransaction = projet.IdLigneTransaction;
                                            req += pr.UpdateString();
                                        }
                                    }

                                    projet.Description = description;

                                    req += projet.UpdateString();

                                    // isModify takes the batch result. If req is empty, isModify
                                    // keeps whatever value it had before.
                                    if (String.IsNullOrWhiteSpace(req) == false)
                                        isModify = Projet.ExecuteQueryText(req);
                                }

                                else if ((projet.TypeDeLigne == Projet.TypeLigne.note))
                                {
                                    // Notes go through the lock check only. There is no duplicate
                                    // or blank test.
                                    if (NePeutPasModifier(projet, null, false))
                                    {
                                        string msg = string.Empty;
                                        if (Langue.IsAnglais())
                                            msg = "You cannot bring changes to this product because it is part of an installation work order";
                                        else
                                            msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                                        MessageBox.Show(msg, "Attention");
                                        return;
                                    }


                                    // A cleared cell becomes an empty string through
                                    // Convert.ToString and Trim, and is saved as an empty note.
                                    string note = System.Convert.ToString(e.Value).Trim();

                                    // The target is the first row on the same installation line.
                                    // It can be the note row itself.
                                    Projet projet_ac_update = lstProjetsInstallation.Find(x => x.IdLigneInstallation == projet.IdLigneInstallation);

                                    string req = string.Empty;

                                    // For a sub-group line or a plain product, the note goes to
                                    // every displayed row in the same group and sub-group.
                                    if (projet_ac_update.TypeDeLigne == Projet.TypeLigne.sousgroupe)
                                    {

                                        // The filter uses the note row's own IdGroupe and
                                        // IdSousGroupe, so the note row is among the rows updated.
                                        foreach (Projet pr in lstProjetsInstallation.FindAll(x => x.IdGroupe == projet.IdGroupe && x.IdSousGroupe == projet.IdSousGroupe))
                                        {
                                            pr.Note = note;

                                            req += pr.UpdateString();
                                        }
                                    }
                                    else if (projet_ac_update.TypeDeLigne == Projet.TypeLigne.produits && projet_ac_update.IdSousGroupe == 0)
                                    {
                                        // This spread is the same as for a sub-group line. It is
                                        // used when the target is a plain product with no
                                        // sub-group.
                                        foreach (Projet pr in lstProjetsInstallation.FindAll(x => x.IdGroupe == projet.IdGroupe && x.IdSousGroupe == projet.IdSousGroupe))
                                        {
                                            pr.Note = note;

                                            req += pr.UpdateString();
                                        }
                                    }
                                    else if (projet_ac_update.TypeDeLigne == Projet.TypeLigne.produits && projet_ac_update.IdSousGroupe > 0 && projet.EstUnique == false)
                                    {
                                        // pro is found with the same query as projet_ac_update, so
                                        // both refer to the same row.
                                        Projet pro = lstProjetsInstallation.Find(x => x.IdLigneInstallation == projet.IdLigneInstallation);

                                        // A global row that shares the target's description and
                                        // product gets the note only when the displayed row on its
                                        // installation line still matches pro.
                                        foreach (Projet pr in lstProjetsInstallationGlobal.FindAll(x => x.Description.ToUpper() == projet_ac_update.Description.ToUpper() && x.IdProduit == projet_ac_update.IdProduit))
                                        {

                                            Projet pr_verif = lstProjetsInstallation.Find(x => x.IdLigneInstallation == pr.IdLigneInstallation);

                                            if (pr_verif.Description.ToUpper() != pro.Description.ToUpper() || pr_verif.IdProduit != pro.IdProduit)
                                                continue;

                                            pr.Note = note;

                                            req += pr.UpdateString();
                                        }
                                    }

                                    // The target row is always saved, whichever branch ran above.
                                    projet_ac_update.Note = note;

                                    // projet_ac_update may already have a fragment from the loops
                                    // above. Appending it again writes the same note a second time
                                    // in the batch.
                                    req += projet_ac_update.UpdateString();

                                    if (String.IsNullOrWhiteSpace(req) == false)
                                        isModify = Projet.ExecuteQueryText(req);
                                }

                                // Rows of other kinds, such as group rows, reach this break
                                // unchanged and still trigger the code after the switch.
                                break;
                            }
                        #endregion
                        #region colonne quantité installation
                        // Quantity. It applies to product rows only. The unit must be chosen
                        // first, so IdUnite 0 is refused.
                        case "ColQuantiteIns":
                            {
                                if ((projet.TypeDeLigne == Projet.TypeLigne.produits))
                                {
                                    if (NePeutPasModifier(projet, null, false))
                                    {
                                        string msg = string.Empty;
                                        if (Langue.IsAnglais())
                                            msg = "You cannot bring changes to this product because it is part of an installation work order";
                                        else
                                            msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                                        MessageBox.Show(msg, "Attention");
                                        return;
                                    }

                                    // A row with IdUnite 0 keeps its quantity until a unit is
                                    // chosen in the unit column.
                                    if (projet.IdUnite == 0)
                                    {
                                        string msg = string.Empty;
                                        if (Langue.IsAnglais())
                                            msg = "Please select the unit measure first before editing the quantity";
                                        else
                                            msg = "Veuillez  d'abord sélectionner l'unité de mesure avant de modifier la quantité";

                                        MessageBox.Show(msg, "Attention");
                                        return;
                                    }

                                    // The entered text is parsed by champDecimal. The adjustments
                                    // below can change the value before it is stored.
                                    decimal Quantite = Methodes.champDecimal(System.Convert.ToString(e.Value));

                                    // The three lookups start null. When IdProduit is 0 or less,
                                    // no product is read and IdentifierProduitEnCours receives a
                                    // null produit.
                                    Produit produit = null;
                                    Stock stock = null;
                                    Categories categorieProduit = null;

                                    if (projet.IdProduit > 0)
                                    {
                                        // The product is read through
                                        // Singleton.GetInstance.GetDatabase by its id, and can be
                                        // null if none is found.
                                        produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(projet.IdProduit);
                                    }

                                    // Takes produit by ref and can fill in stock and category,
                                    // which the sign rule and adjustment depend on.
                                    IdentifierProduitEnCours(ref produit, ref stock, ref categorieProduit, true);

                                    // Sign rule from the category. When AucuneIncidenceEnInv is
                                    // anything other than Aucun, negatives become 0 (-3 gives 0).
                                    // When it is Aucun, positives become 0 (5 gives 0). With no
                                    // category, the value is kept as typed.
                                    if (categorieProduit != null && categorieProduit.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.escompte && Quantite < decimal.Zero)
                                        Quantite = decimal.Zero;
                                    else if (categorieProduit != null && categorieProduit.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.escompte && Quantite > decimal.Zero)
                                        Quantite = decimal.Zero;

                                    // Receives the quantity by ref and can change it again. The
                                    // value stored afterwards is whatever it leaves.
                                    Methodes.AjusterQuantite(produit, stock, categorieProduit, ref Quantite, false, false);

                                    // Modifie is set to false before the save for quantity and
                                    // logement edits.
                                    projet.Modifie = false;

                                    // The adjusted value is stored. For example, with a category
                                    // whose AucuneIncidenceEnInv is escompte, typing 4 becomes 0
                                    // before AjusterQuantite runs.
                                    projet.Quantite = Quantite;

                                    // Only this row is saved. Quantity edits do not spread to
                                    // other rows with the same product.
                                    projet.Update();

                                    isModify = true;
                                }
                                // Non-product rows reach the code after the switch without any
                                // change.
                                break;
                            }
                        #endregion                    
                        #region colonne unité du produit                   
                        // Unit. Product rows pass their unit to every row with the same
                        // description and product. Sub-group lines pass it to every row in the
                        // same group and sub-group.
                        case "ColUniteIns":
                            {
                                if ((projet.TypeDeLigne == Projet.TypeLigne.produits))
                                {
                                    if (NePeutPasModifier(projet, null, false))
                                    {
                                        string msg = string.Empty;
                                        if (Langue.IsAnglais())
                                            msg = "You cannot bring changes to this product because it is part of an installation work order";
                                        else
                                            msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                                        MessageBox.Show(msg, "Attention");
                                        return;
                                    }

                                    string req = string.Empty;

                                    // Convert.ToInt32 turns a null cell value into 0 and throws if
                                    // the value is not numeric.
                                    projet.IdUnite = System.Convert.ToInt32(e.Value);

                                    // The row is also in the loop below, so its fragment appears
                                    // twice in the batch with the same values.
                                    req += projet.UpdateString();

                                    // The spread goes by description and product across every
                                    // displayed row, so the unit changes in every group that holds
                                    // the product.
                                    foreach (Projet pr in lstProjetsInstallation.FindAll(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit))
                                    {
                                        pr.IdUnite = projet.IdUnite;
                                        req += pr.UpdateString();
                                    }

                                    if (String.IsNullOrWhiteSpace(req) == false)
                                        isModify = Projet.ExecuteQueryText(req);
                                }
                                else if ((projet.TypeDeLigne == Projet.TypeLigne.sousgroupe))
                                {
                                    if (NePeutPasModifier(projet, null, false))
                                    {
                                        string msg = string.Empty;
                                        if (Langue.IsAnglais())
                                            msg = "You cannot bring changes to this product because it is part of an installation work order";
                                        else
                                            msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                                        MessageBox.Show(msg, "Attention");
                                        return;
                                    }

                                    string req = string.Empty;

                                    projet.IdUnite = System.Convert.ToInt32(e.Value);

                                    req += projet.UpdateString();

                                    // Every displayed row in this group and sub-group takes the
                                    // unit, including the sub-group line itself.
                                    foreach (Projet pr in lstProjetsInstallation.FindAll(x => x.IdGroupe == projet.IdGroupe && x.IdSousGroupe == projet.IdSousGroupe))
                                    {
                                        pr.IdUnite = projet.IdUnite;
                                        req += pr.UpdateString();
                                    }

                                    if (String.IsNullOrWhiteSpace(req) == false)
                                        isModify = Projet.ExecuteQueryText(req);
                                }

                                break;
                            }
                        #endregion
                        //Nombre de logement
                        #region colonne nombre de logement
                        case "ColLogementIns":
                            {
                                //on vérifie si le bon peut être edité encore
                                if (NePeutPasModifier(projet, null, false))
                                {
                                    string msg = string.Empty;
                                    if (Langue.IsAnglais())
                                        msg = "You cannot bring changes to this product because it is part of an installation work order";
                                    else
                                        msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                                    MessageBox.Show(msg, "Attention");
                                    return;
                                }

                                // Materials are reloaded first so the group lock check reads
                                // current rows.
                                if (refreshMateriaux)
                                    RemplirTblTotalMateriaux(true, false);

                                // The materials check passes true and the installation check
                                // passes false. The two lists are checked with different settings
                                // and different messages.
                                if ((projet.IdGroupe > 0) && (NePeutPasModifier(null, lstProjetsMateriaux.FindAll(x => x.IdGroupe == projet.IdGroupe), true)))
                                {
                                    // A lock on any materials row of the group blocks the
                                    // NbrLogement change for the whole group, not only for the
                                    // edited row.
                                    string msg = string.Empty;
                                    if (Langue.IsAnglais())
                                        msg = "You can not change the units of this group because one or more products are part of a delivery / installation slip or a purchase order";
                                    else
                                        msg = "Vous ne pouvez pas modifier le nombre de logement de ce groupe car un ou plusieurs produits font parti d'un bon de livraison / installation ou une commande";

                                    MessageBox.Show(msg, "Attention");
                                    return;
                                }
                                // This check reads lstProjetsInstallationGlobal, so it covers
                                // every row of the group in the global list, not only the rows in
                                // lstProjetsInstallation.
                                if ((projet.IdGroupe > 0) && (NePeutPasModifier(null, lstProjetsInstallationGlobal.FindAll(x => x.IdGroupe == projet.IdGroupe), false)))
                                {
                                    string msg = string.Empty;
                                    if (Langue.IsAnglais())
                                        msg = "You can not change the units of this group because one or more products are part of an installation work order";
                                    else
                                        msg = "Vous ne pouvez pas modifier le nombre de logement de ce groupe car un ou plusieurs produits font parti d'un bon de commande poseur";

                                    MessageBox.Show(msg, "Attention");
                                    return;
                                }

                                // request gathers fragments from the edited row, the global rows
                                // and the materials rows. One ExecuteQueryText call at the end
                                // sends them all.
                                string request = string.Empty;

                                // IdSousGroupe >= 0 accepts both plain products (0) and products
                                // inside a sub-group.
                                if (projet.TypeDeLigne == Projet.TypeLigne.produits && projet.IdSousGroupe >= 0)
                                {
                                    projet.Modifie = false;

                                    // Convert.ToInt32 turns a null cell into 0 and throws when the
                                    // value cannot be converted to an integer.
                                    projet.NbrLogement = System.Convert.ToInt32(e.Value);

                                    request += projet.UpdateString();
                                }
                                else if (projet.TypeDeLigne == Projet.TypeLigne.sousgroupe)
                                {
                                    projet.Modifie = false;
                                    projet.NbrLogement = System.Convert.ToInt32(e.Value);
                                    request += projet.UpdateString();

                                    // Groups with a negative id also push the new count to their
                                    // global rows right away.
                                    if (projet.IdGroupe < 0)
                                    {
                                        // The rows in this loop also match the loop below, so
                                        // their fragments enter the batch twice with the same
                                        // count.
                                        foreach (Projet pr in lstProjetsInstallationGlobal.FindAll(x => x.IdGroupe == projet.IdGroupe && x.IdSousGroupe == projet.IdSousGroupe))
                                        {
                                            pr.NbrLogement = projet.NbrLogement;

                                            request += pr.UpdateString();
                                        }
                                    }
                                }


                                // Group rows skip this block, so for them only the lock checks and
                                // the materials reload run before the code after the switch.
                                if ((projet.TypeDeLigne == Projet.TypeLigne.produits || projet.TypeDeLigne == Projet.TypeLigne.sousgroupe))
                                {
                                    // itemvalue is passed to updateSousGroupe as its last
                                    // argument. It equals the count just stored on the edited row.
                                    int itemvalue = System.Convert.ToInt32(e.Value);

                                    // Every global row in the same group and sub-group takes the
                                    // count. Sub-group products also get their sub-group
                                    // recalculated, with the new count passed in.
                                    foreach (Projet pr in lstProjetsInstallationGlobal.FindAll(x => x.IdGroupe == projet.IdGroupe && x.IdSousGroupe == projet.IdSousGroupe))
                                    {
                                        pr.NbrLogement = projet.NbrLogement;

                                        request += pr.UpdateString();

                                        // Each product row in a sub-group adds one recalculation.
                                        // A sub-group holding three such products adds three
                                        // updateSousGroupe results to the batch.
                                        if (pr.IdSousGroupe > 0 && pr.TypeDeLigne == Projet.TypeLigne.produits)
                                            request += updateSousGroupe(projet.IdGroupe, pr.IdSousGroupe, true, itemvalue);


                                    }

                                    // Materials rows of a real group (IdGroupe > 0) get the same
                                    // count, so materials and installation stay equal.
                                    if (projet.IdGroupe > 0)
                                    {
                                        if (refreshMateriaux)
                                            RemplirTblTotalMateriaux(true, false);
                                        // Every materials row of the group takes the count,
                                        // whatever its row kind.
                                        foreach (Projet p in lstProjetsMateriaux.FindAll(x => x.IdGroupe == projet.IdGroupe))
                                        {
                                            p.NbrLogement = projet.NbrLogement;
                                            request += p.UpdateString();
                                        }
                                    }
                                    // The materials list is marked stale because it was changed
                                    // through SQL and not reloaded. The next use reloads it first.
                                    refreshMateriaux = true;

                                    // The group text box shows this count only when the combo
                                    // currently shows this same group.
                                    if (string.IsNullOrWhiteSpace(cmbGroupe.Text.Trim()) == false && System.Convert.ToInt32(cmbGroupe.SelectedValue) > 0
                                        && System.Convert.ToInt32(cmbGroupe.SelectedValue) == projet.IdGroupe)
                                    {
                                        txtLogement.Text = projet.NbrLogement.ToString();
                                    }
                                }

                                if (String.IsNullOrWhiteSpace(request) == false)
                                    isModify = Projet.ExecuteQueryText(request);
                                break;
                            }
                        #endregion
                        #region colonne coût du produit
                        // Cost. Price follows as cost × (1 + markup), with the markup first
                        // rounded to 2 decimals and the product rounded to 2 decimals, midpoint
                        // away from zero. For example, cost 12.50 and markup 0.35 give 12.50 ×
                        // 1.35 = 16.875, stored as 16.88. A negative markup leaves the price
                        // unchanged and stores only the cost.
                        case "ColCout":
                            {
                                if (projet.TypeDeLigne == Projet.TypeLigne.produits && projet.IdSousGroupe == 0)
                                {
                                    if (NePeutPasModifier(projet, null, false))
                                    {
                                        string msg = string.Empty;
                                        if (Langue.IsAnglais())
                                            msg = "You cannot bring changes to this product because it is part of an installation work order";
                                        else
                                            msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                                        MessageBox.Show(msg, "Attention");
                                        return;
                                    }

                                    // champDecimal parses the cell text, and that cost is applied
                                    // to every row updated below.
                                    decimal cout = Methodes.champDecimal(System.Convert.ToString(e.Value));

                                    string msgg = string.Empty;
                                    if (Langue.IsAnglais())
                                        msgg = "Would you like to edit this product cost in other groups as well?";
                                    else
                                        msgg = "Désirez-vous également modifier le coût de ce produit dans les autres groupes auxquels il s'y trouve ?";

                                    // proj and pr_temp use the same query on the global list, so
                                    // both are null or both are set.
                                    Projet proj = lstProjetsInstallationGlobal.Find(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit);

                                    // The edited row's markup is rounded to 2 decimals before 1 is
                                    // added. For example, 0.345 becomes 0.35, and the factor is
                                    // 1.35.
                                    decimal prix_origin = Math.Round((projet.Majoration), 2, MidpointRounding.AwayFromZero);

                                    // prix2_x starts from the current price and is replaced only
                                    // when the rounded markup is 0 or more.
                                    decimal prix2_x = projet.Prix;

                                    // A markup of exactly 0 still passes, so a cost of 25 gives a
                                    // price of 25.00.
                                    if (prix_origin >= decimal.Zero)
                                    {
                                        prix_origin += decimal.One;
                                        prix2_x = Math.Round((cout * prix_origin), 2, MidpointRounding.AwayFromZero);
                                    }

                                    Projet pr_temp = lstProjetsInstallationGlobal.Find(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit);

                                    // A global match tied to a transaction line must also be
                                    // editable. Otherwise the cost change is refused before any
                                    // row is touched.
                                    if (pr_temp != null && pr_temp.IdLigneTransaction > 0)
                                    {
                                        if (NePeutPasModifier(pr_temp, null, false))
                                        {
                                            string msg = string.Empty;
                                            if (Langue.IsAnglais())
                                                msg = "You cannot bring changes to this product because it is part of an installation work order";
                                            else
                                                msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                                            MessageBox.Show(msg, "Attention");
                                            return;
                                        }
                                    }

                                    string request = string.Empty;
                                    // The question appears only when a displayed row in the same
                                    // group and sub-group matches. Because && short-circuits,
                                    // there is no dialog when none matches.
                                    if (lstProjetsInstallation.Find(x => x.IdGroupe == projet.IdGroupe && x.IdSousGroupe == projet.IdSousGroupe && x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit) != null && MessageBox.Show(msgg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                    {
                                        if (proj == null && pr_temp == null)
                                        {
                                        }
                                        else if (pr_temp != null)
                                        {
                                            // This row takes the shared transaction line. Its own
                                            // line is queued for deletion only when no global
                                            // match exists.
                                            if (projet.IdLigneTransaction > 0 && lstSupprimerLigneTransaction.Contains(projet.IdLigneTransaction) == false && proj == null)
                                                lstSupprimerLigneTransaction.Add(projet.IdLigneTransaction);

                                            projet.IdLigneTransaction = pr_temp.IdLigneTransaction;

                                        }
                                        else if (proj != null && pr_temp == null)
                                        {
                                        }

                                        // Every matching displayed row gets the new cost. Each
                                        // row's price is recalculated from its own markup, and
                                        // rows with a negative markup keep their price.
                                        foreach (Projet pr in lstProjetsInstallation.FindAll(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit))
                                        {
                                            // Every matching row moves to the edited row's
                                            // transaction line, which was set from pr_temp just
                                            // above when pr_temp exists.
                                            pr.IdLigneTransaction = projet.IdLigneTransaction;
                                            // Each row uses its own markup. For example, 0.125
                                            // rounds to 0.13, so a cost of 100 gives a price of
                                            // 113.00.
                                            decimal prix_org = Math.Round((pr.Majoration), 2, MidpointRounding.AwayFromZero);

                                            pr.Cout = cout;

                                            if (prix_org < decimal.Zero)
                                            {
                                                // With a negative markup, only the new cost enters
                                                // the fragment, and the row's price stays as it was.
                                                request += pr.UpdateString();
                                            }
                                            else
                                            {
                                                prix_org += decimal.One;
                                                // Rounding happens twice: the markup first, then the
                                                // product. A markup of 0.125 and a cost of 7 give 7
                                                // × 1.13 = 7.91.
                                                decimal pric = Math.Round((pr.Cout * prix_org), 2, MidpointRounding.AwayFromZero);

                                                pr.Prix = pric;

                                                request += pr.UpdateString();
                                            }
                                        }

                                        // The edited row also matched the loop's filter, so it
                                        // already holds the new cost and price. Its fragment is
                                        // added a second time below.
                                        decimal prix2 = Math.Round((projet.Majoration), 2, MidpointRounding.AwayFromZero);

                                        projet.Cout = cout;

                                        if (prix2 < decimal.Zero)
                                        {
                                            request += projet.UpdateString();

                                            if (String.IsNullOrWhiteSpace(request) == false)
                                                isModify = Projet.ExecuteQueryText(request);

                                            // break leaves the switch, so the common save label
                                            // and refresh still run.
                                            break;
                                        }

                                        prix2 += decimal.One;

                                        // For example, a cost of 40 and a markup of 0.10 give 40 ×
                                        // 1.10 = 44.00.
                                        decimal pri = Math.Round((projet.Cout * prix2), 2, MidpointRounding.AwayFromZero);

                                        projet.Prix = pri;

                                        request += projet.UpdateString();

                                        if (String.IsNullOrWhiteSpace(request) == false)
                                            isModify = Projet.ExecuteQueryText(request);
                                        break;
                                    }

                                    // The Find above matches the edited row itself, so the
                                    // question is always asked and this point is reached only
                                    // after a "No" answer.
                                    if (proj == null && pr_temp == null)
                                    {
                                    }
                                    else if (pr_temp != null)
                                    {
                                        if (projet.IdLigneTransaction > 0 && lstSupprimerLigneTransaction.Contains(projet.IdLigneTransaction) == false && proj == null)
                                            lstSupprimerLigneTransaction.Add(projet.IdLigneTransaction);

                                        projet.IdLigneTransaction = pr_temp.IdLigneTransaction;

                                    }
                                    else if (proj != null && pr_temp == null)
                                    {
                                        // This branch is reached only when pr_temp is null while
                                        // proj is not.
                                        projet.IdLigneTransaction = 0;
                                    }

                                    // The "No" path prices the row the same way as the loop, from
                                    // its own markup and the new cost.
                                    decimal prix = Math.Round((projet.Majoration), 2, MidpointRounding.AwayFromZero);

                                    projet.Cout = cout;

                                    if (prix < decimal.Zero)
                                    {
                                        // With a negative markup only the cost is saved. isModify
                                        // is not set on this path.
                                        projet.Update();
                                        break;
                                    }

                                    prix += decimal.One;

                                    // For example, a markup of 0.50 and a cost of 3.33 give 4.995,
                                    // which midpoint rounding away from zero stores as 5.00.
                                    decimal pri2 = Math.Round((projet.Cout * prix), 2, MidpointRounding.AwayFromZero);

                                    projet.Prix = pri2;

                                    projet.Update();

                                    isModify = true;
                                }
                                //cout installation
                                else if ((projet.TypeDeLigne == Projet.TypeLigne.produits) && (projet.IdSousGroupe > 0))
                                {
                                    if (NePeutPasModifier(projet, null, false))
                                    {
                                        string msg = string.Empty;
                                        if (Langue.IsAnglais())
                                            msg = "You cannot bring changes to this product because it is part of an installation work order";
                                        else
                                            msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                                        MessageBox.Show(msg, "Attention");
                                        return;
                                    }

                                    decimal cout = Methodes.champDecimal(System.Convert.ToString(e.Value));

                                    // pr_temp is the first displayed row with the edited row's
                                    // description and product. Both counterpart scans below
                                    // compare their candidates against it.
                                    Projet pr_temp = lstProjetsInstallation.Find(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit);

                                    Projet projet_detail = null;

                                    Projet projet_forfaitaire = null;

                                    Projet projetGlobalDetail = null;

                                    Projet projetGlobalForfaitaire = null;

                                    foreach (Projet pr in lstProjetsInstallation.FindAll(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit))
                                    {
                                        if (pr.Description.ToUpper() != pr_temp.Description.ToUpper() || pr.IdProduit != pr_temp.IdProduit)
                                            continue;

                                        projetGlobalDetail = lstProjetsInstallationGlobal.Find(x => x.IdLigneInstallation == pr.IdLigneInstallation && x.IdSousGroupe > 0);

                                        if (projetGlobalDetail != null)
                                            break;
                                    }

                                    foreach (Projet pr in lstProjetsInstallation.FindAll(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit))
                                    {
                                        if (pr.Description.ToUpper() != pr_temp.Description.ToUpper() || pr.IdProduit != pr_temp.IdProduit)
                                            continue;

                                        // These values are computed inside the loop but not used
                                        // afterwards. The search loop only sets projetGlobalForfaitaire.
                                        decimal majoration = Math.Round(projet.Majoration, 2, MidpointRounding.AwayFromZero);

                                        decimal prix2_x = projet.Prix;

                                        if (majoration >= decimal.Zero)
                                        {
                                            majoration += decimal.One;
                                            prix2_x = Math.Round((cout * majoration), 2, MidpointRounding.AwayFromZero);
                                        }

                                        projetGlobalForfaitaire = lstProjetsInstallationGlobal.Find(x => x.IdLigneInstallation == pr.IdLigneInstallation && x.IdSousGroupe == 0);

                                        if (projetGlobalForfaitaire != null)
                                            break;
                                    }

                                    projet_detail = projetGlobalDetail == null ? null : lstProjetsInstallation.Find(x => x.IdLigneInstallation == projetGlobalDetail.IdLigneInstallation && x.IdSousGroupe > 0);

                                    projet_forfaitaire = projetGlobalForfaitaire == null ? null : lstProjetsInstallation.Find(x => x.IdLigneInstallation == projetGlobalForfaitaire.IdLigneInstallation && x.IdSousGroupe == 0);

                                    // The flat-rate counterpart is checked for a lock only when it
                                    // has a transaction line, just as in the description column.
                                    if (projetGlobalForfaitaire != null && projetGlobalForfaitaire.IdLigneTransaction > 0)
                                    {
                                        if (NePeutPasModifier(projetGlobalForfaitaire, null, false))
                                        {
                                            string msg = string.Empty;
                                            if (Langue.IsAnglais())
                                                msg = "You cannot bring changes to this product because it is part of an installation work order";
                                            else
                                                msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                                            MessageBox.Show(msg, "Attention");
                                            return;
                                        }
                                    }

                                    string request = string.Empty;

                                    // The question needs a detailed counterpart with the old
                                    // description. projet_detail is read only after projetGlobalDetail != null
                                    // has been checked.
                                    if (projetGlobalDetail != null && projet_detail.Description.ToUpper() == pr_temp.Description.ToUpper() && projet_detail.IdProduit == pr_temp.IdProduit)
                                    {
                                        string msg = string.Empty;
                                        if (Langue.IsAnglais())
                                            msg = "Would you like to edit this  product cost in other flat rate products as well?";
                                        else
                                            msg = "Désirez-vous également modifier le coût de ce produit dans les autres types auxquels il s'y trouve ?";

                                        // Unique rows never see the question and skip propagation.
                                        if (projet.EstUnique == false && MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                        {
                                            if (projetGlobalDetail == null && projetGlobalForfaitaire == null)
                                            {
                                            }
                                            else if (projetGlobalForfaitaire != null && projet.IdLigneTransaction > 0)
                                            {
                                                if (projet_forfaitaire.Description.ToUpper() != pr_temp.Description.ToUpper() && projet_forfaitaire.IdProduit != pr_temp.IdProduit)
                                                {
                                                    if (projet.IdLigneInstallation > 0 && lstSupprimerInstallationTransaction.Contains(projet.IdLigneInstallation) == false && projetGlobalDetail == null)
                                                        lstSupprimerInstallationTransaction.Add(projet.IdLigneInstallation);

                                                    projet.IdLigneInstallation = projetGlobalForfaitaire.IdLigneInstallation;
                                                }
                                            }
                                            else if (projetGlobalDetail != null && projetGlobalForfaitaire == null)
                                            {
                                            }

                                            // Global rows are selected by the edited row's
                                            // description, which this column does not change. Each
                                            // one is then filtered through the displayed row on
                                            // the same installation line.
                                            foreach (Projet pr in lstProjetsInstallationGlobal.FindAll(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit))
                                            {
                                                Projet pro = lstProjetsInstallation.Find(x => x.IdLigneInstallation == pr.IdLigneInstallation);

                                                if (pro.Description.ToUpper() != pr_temp.Description.ToUpper() || pro.IdProduit != pr_temp.IdProduit)
                                                    continue;

                                                // Each updated global row moves to the edited row's
                                                // installation line, as in the description column.
                                                pr.IdLigneInstallation = projet.IdLigneInstallation;

                                                // Propagated rows get their price from the edited
                                                // row's markup, not their own. With markup 0.20 and
                                                // cost 10, every updated row gets price 12.00.
                                                decimal pris = Math.Round((projet.Majoration), 2, MidpointRounding.AwayFromZero);

                                                // The cost is set before the sign test, so rows with
                                                // a negative markup still receive the new cost.
                                                pr.Cout = cout;

                                                if (pris < decimal.Zero)
                                                {
                                                    request += pr.UpdateString();
                                                }
                                                else
                                                {
                                                    pris += decimal.One;
                                                    decimal prix_final = Math.Round((pr.Cout * pris), 2, MidpointRounding.AwayFromZero);

                                                    pr.Prix = prix_final;

                                                    request += pr.UpdateString();
                                                    // The sub-group total is only appended when the
                                                    // price changes; rows with a negative markup are not
                                                    // recalculated.
                                                    request += updateSousGroupe(pr.IdGroupe, pr.IdSousGroupe, true, 0);
                                                }
                                            }

                                            // The edited row is priced last with its own markup,
                                            // which is also the markup the loop used for every
                                            // global row.
                                            decimal prisF = Math.Round((projet.Majoration), 2, MidpointRounding.AwayFromZero);

                                            projet.Cout = cout;

                                            if (prisF < decimal.Zero)
                                            {
                                                request += projet.UpdateString();

                                                if (String.IsNullOrWhiteSpace(request) == false)
                                                    isModify = Projet.ExecuteQueryText(request);

                                                // With a negative markup the batch is run and the
                                                // switch is left without the local refresh. The
                                                // common refresh after the switch runs instead.
                                                break;
                                            }

                                            prisF += decimal.One;

                                            // For example, a cost of 9.99 and a markup of 0.15
                                            // give 9.99 × 1.15 = 11.4885, stored as 11.49.
                                            decimal pri = Math.Round((projet.Cout * prisF), 2, MidpointRounding.AwayFromZero);

                                            projet.Prix = pri;

                                            request += projet.UpdateString();

                                            if (String.IsNullOrWhiteSpace(request) == false)
                                                isModify = Projet.ExecuteQueryText(request);

                                            // The full refresh runs here because the return below
                                            // skips the common one.
                                            currentScrollingIndexIns = dgvGroupesIns.FirstDisplayedScrollingRowIndex;

                                            UpdateListeGlobaleInstallation(projet.IdProjet);

                                            RemplirTblTotalInstallation(false, true);

                                            if (projet.IdSousGroupe > 0)
                                                updateSousGroupe(projet.IdGroupe, projet.IdSousGroupe, false, 0);

                                            return;
                                        }
                                    }

                                    // Without spreading, these rules only adjust the edited row's
                                    // installation and transaction links before its own save.
                                    if (projetGlobalDetail == null && projetGlobalForfaitaire == null)
                                    {
                                        //lorsque le produit est retiré complètement de l'installation
                                    }
                                    else if (projetGlobalForfaitaire != null && projet.IdLigneTransaction > 0)
                                    {
                                        if (projet_forfaitaire.Description.ToUpper() == pr_temp.Description.ToUpper() && projet_forfaitaire.IdProduit == pr_temp.IdProduit)
                                        {
                                            if (projet.IdLigneInstallation > 0 && lstSupprimerInstallationTransaction.Contains(projet.IdLigneInstallation) == false && projetGlobalDetail == null)
                                                lstSupprimerInstallationTransaction.Add(projet.IdLigneInstallation);

                                            projet.IdLigneInstallation = projetGlobalForfaitaire.IdLigneInstallation;
                                        }
                                    }
                                    else if (projetGlobalDetail != null && projetGlobalForfaitaire == null)
                                    {
                                        if (projet_detail.Description.ToUpper() == pr_temp.Description.ToUpper() && projet_detail.IdProduit == pr_temp.IdProduit)
                                        {
                                            projet.IdLigneInstallation = 0;
                                            projet.IdLigneTransaction = 0;
                                        }
                                    }

                                    // Same price rule as above: cost 8.00 and markup 0.25 give
                                    // 8.00 × 1.25 = 10.00.
                                    decimal maj = Math.Round((projet.Majoration), 2, MidpointRounding.AwayFromZero);

                                    projet.Cout = cout;

                                    if (maj < decimal.Zero)
                                    {
                                        // With a negative markup, Update saves the new cost while
                                        // the price stays as it was.
                                        projet.Update();
                                        break;
                                    }

                                    maj += decimal.One;

                                    decimal priF = Math.Round((projet.Cout * maj), 2, MidpointRounding.AwayFromZero);

                                    projet.Prix = priF;

                                    projet.Update();

                                    isModify = true;
                                }

                                break;
                            }
                        #endregion
                        #region colonne prix du produit
                        // Price. The typed price is stored as is; cost and markup are left
                        // untouched.
                        case "ColPrix":
                            {
                                if (projet.TypeDeLigne == Projet.TypeLigne.produits && projet.IdSousGroupe == 0)
                                {
                                    if (NePeutPasModifier(projet, null, false))
                                    {
                                        string msg = string.Empty;
                                        if (Langue.IsAnglais())
                                            msg = "You cannot bring changes to this product because it is part of an installation work order";
                                        else
                                            msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                                        MessageBox.Show(msg, "Attention");
                                        return;
                                    }

                                    // The parsed price is used for every row updated below, with
                                    // no link to cost or markup.
                                    decimal prix = Methodes.champDecimal(System.Convert.ToString(e.Value));

                                    // pr_temp and pr_temp_noloading use the same query, so they
                                    // are both null or both set.
                                    Projet pr_temp = lstProjetsInstallationGlobal.Find(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit);

                                    Projet pr_temp_noloading = lstProjetsInstallationGlobal.Find(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit);

                                    string request = string.Empty;

                                    string msgg = string.Empty;
                                    if (Langue.IsAnglais())
                                        msgg = "Would you like to edit this product price  in other groups as well?";
                                    else
                                        msgg = "Désirez-vous également modifier le prix de ce produit dans les autres groupes auxquels il s'y trouve ?";

                                    if (pr_temp_noloading != null && pr_temp_noloading.IdLigneTransaction > 0)
                                    {
                                        if (NePeutPasModifier(pr_temp_noloading, null, false))
                                        {
                                            string msge = string.Empty;
                                            if (Langue.IsAnglais())
                                                msge = "You cannot bring changes to this product because it is part of an installation work order";
                                            else
                                                msge = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                                            MessageBox.Show(msge, "Attention");
                                            return;
                                        }
                                    }

                                    // The question appears only when a displayed row in the same
                                    // group and sub-group matches. "Yes" gives every row with the
                                    // same description and product this price and the shared
                                    // transaction line.
                                    if (lstProjetsInstallation.Find(x => x.IdGroupe == projet.IdGroupe && x.IdSousGroupe == projet.IdSousGroupe && x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit) != null && MessageBox.Show(msgg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                    {
                                        if (pr_temp == null && pr_temp_noloading == null)
                                        {
                                        }
                                        else if (pr_temp_noloading != null)
                                        {
                                            if (projet.IdLigneTransaction > 0 && lstSupprimerLigneTransaction.Contains(projet.IdLigneTransaction) == false && pr_temp == null)
                                                lstSupprimerLigneTransaction.Add(projet.IdLigneTransaction);

                                            projet.IdLigneTransaction = pr_temp_noloading.IdLigneTransaction;

                                        }
                                        else if (pr_temp != null && pr_temp_noloading == null)
                                        {
                                        }

                                        // The loop's filter includes the edited row, so its
                                        // fragment is added here and again after the loop.
                                        foreach (Projet pr in lstProjetsInstallation.FindAll(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit))
                                        {
                                            // Every matching row takes the same price, whatever
                                            // its own cost or markup.
                                            pr.Prix = prix;
                                            pr.IdLigneTransaction = projet.IdLigneTransaction;
                                            request += pr.UpdateString();
                                        }

                                        projet.Prix = prix;

                                        request += projet.UpdateString();

                                        if (String.IsNullOrWhiteSpace(request) == false)
                                            isModify = Projet.ExecuteQueryText(request);

                                        // break leads to the code after the switch: the label, the
                                        // reload and the totals. The sub-group step there is
                                        // skipped because IdSousGroupe is 0 on this path.
                                        break;
                                    }
                                    else
                                    {
                                        if (pr_temp == null && pr_temp_noloading == null)
                                        {
                                        }
                                        else if (pr_temp_noloading != null)
                                        {
                                            if (projet.IdLigneTransaction > 0 && lstSupprimerLigneTransaction.Contains(projet.IdLigneTransaction) == false && pr_temp == null)
                                                lstSupprimerLigneTransaction.Add(projet.IdLigneTransaction);

                                            projet.IdLigneTransaction = pr_temp_noloading.IdLigneTransaction;

                                        }
                                        else if (pr_temp != null && pr_temp_noloading == null)
                                        {
                                            // This branch is reached only when pr_temp is set and
                                            // pr_temp_noloading is null.
                                            projet.IdLigneTransaction = 0;
                                        }

                                        // Only the edited row changes on this path. Other rows
                                        // with the same product keep their prices.
                                        projet.Prix = prix;

                                        projet.Update();

                                        isModify = true;


                                    }
                                }
                                //prix installation
                                else if ((projet.TypeDeLigne == Projet.TypeLigne.produits) && (projet.IdSousGroupe > 0))
                                {
                                    if (NePeutPasModifier(projet, null, false))
                                    {
                                        string msg = string.Empty;
                                        if (Langue.IsAnglais())
                                            msg = "You cannot bring changes to this product because it is part of an installation work order";
                                        else
                                            msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                                        MessageBox.Show(msg, "Attention");
                                        return;
                                    }

                                    // The parsed price is copied as is to the edited row and, when
                                    // the change spreads, to the matching global rows.
                                    decimal prix = Methodes.champDecimal(System.Convert.ToString(e.Value));

                                    Projet pr_temp = lstProjetsInstallation.Find(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit);

                                    Projet projet_detail = null;

                                    Projet projet_forfaitaire = null;

                                    Projet projetGlobalDetail = null;

                                    Projet projetGlobalForfaitaire = null;

                                    foreach (Projet pr in lstProjetsInstallation.FindAll(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit))
                                    {
                                        if (pr.Description.ToUpper() != pr_temp.Description.ToUpper() || pr.IdProduit != pr_temp.IdProduit)
                                            continue;

                                        projetGlobalDetail = lstProjetsInstallationGlobal.Find(x => x.IdLigneInstallation == pr.IdLigneInstallation && x.IdSousGroupe > 0);

                                        if (projetGlobalDetail != null)
                                            break;
                                    }

                                    foreach (Projet pr in lstProjetsInstallation.FindAll(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit))
                                    {
                                        if (pr.Description.ToUpper() != pr_temp.Description.ToUpper() || pr.IdProduit != pr_temp.IdProduit)
                                            continue;

                                        projetGlobalForfaitaire = lstProjetsInstallationGlobal.Find(x => x.IdLigneInstallation == pr.IdLigneInstallation && x.IdSousGroupe == 0);

                                        if (projetGlobalForfaitaire != null)
                                            break;
                                    }

                                    projet_detail = projetGlobalDetail == null ? null : lstProjetsInstallation.Find(x => x.IdLigneInstallation == projetGlobalDetail.IdLigneInstallation && x.IdSousGroupe > 0);

                                    projet_forfaitaire = projetGlobalForfaitaire == null ? null : lstProjetsInstallation.Find(x => x.IdLigneInstallation == projetGlobalForfaitaire.IdLigneInstallation && x.IdSousGroupe == 0);

                                    if (projetGlobalForfaitaire != null && projetGlobalForfaitaire.IdLigneTransaction > 0)
                                    {
                                        if (NePeutPasModifier(projetGlobalForfaitaire, null, false))
                                        {
                                            string msg = string.Empty;
                                            if (Langue.IsAnglais())
                                                msg = "You cannot bring changes to this product because it is part of an installation work order";
                                            else
                                                msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                                            MessageBox.Show(msg, "Attention");
                                            return;
                                        }
                                    }

                                    string req = string.Empty;

                                    // The question needs a detailed counterpart with the old
                                    // description, and is shown only when the row is not unique.
                                    if (projetGlobalDetail != null && projet_detail.Description.ToUpper() == pr_temp.Description.ToUpper() && projet_detail.IdProduit == pr_temp.IdProduit)
                                    {
                                        string msg = string.Empty;
                                        if (Langue.IsAnglais())
                                            msg = "Would you like to edit this  product price in other flat rate products as well?";
                                        else
                                            msg = "Désirez-vous également modifier le prix de ce produit dans les autres types auxquels il s'y trouve ?";

                                        if (projet.EstUnique == false && MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                        {
                                            if (projetGlobalDetail == null && projetGlobalForfaitaire == null)
                                            {
                                            }
                                            else if (projetGlobalForfaitaire != null && projet.IdLigneTransaction > 0)
                                            {
                                                if (projet_forfaitaire.Description.ToUpper() != pr_temp.Description.ToUpper() && projet_forfaitaire.IdProduit != pr_temp.IdProduit)
                                                {
                                                    if (projet.IdLigneInstallation > 0 && lstSupprimerInstallationTransaction.Contains(projet.IdLigneInstallation) == false && projetGlobalDetail == null)
                                                        lstSupprimerInstallationTransaction.Add(projet.IdLigneInstallation);

                                                    projet.IdLigneInstallation = projetGlobalForfaitaire.IdLigneInstallation;
                                                }
                                            }
                                            else if (projetGlobalDetail != null && projetGlobalForfaitaire == null)
                                            {
                                            }

                                            foreach (Projet pr in lstProjetsInstallationGlobal.FindAll(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit))
                                            {
                                                Projet pro = lstProjetsInstallation.Find(x => x.IdLigneInstallation == pr.IdLigneInstallation);

                                                if (pro.Description.ToUpper() != pr_temp.Description.ToUpper() || pro.IdProduit != pr_temp.IdProduit)
                                                    continue;

                                                // Global rows take the typed price even when their
                                                // own cost or markup is different.
                                                pr.Prix = prix;
                                                pr.IdLigneInstallation = projet.IdLigneInstallation;

                                                req += pr.UpdateString();
                                                // Each updated row's sub-group total is appended to
                                                // the same batch so totals match the new price.
                                                req += updateSousGroupe(pr.IdGroupe, pr.IdSousGroupe, true, 0);
                                            }

                                            projet.Prix = prix;

                                            req += projet.UpdateString();

                                            if (String.IsNullOrWhiteSpace(req) == false)
                                                isModify = Projet.ExecuteQueryText(req);

                                            currentScrollingIndexIns = dgvGroupesIns.FirstDisplayedScrollingRowIndex;

                                            UpdateListeGlobaleInstallation(projet.IdProjet);

                                            RemplirTblTotalInstallation(false, true);

                                            // Sub-group recalculation after the reload, with its
                                            // return value ignored.
                                            if (projet.IdSousGroupe > 0)
                                                updateSousGroupe(projet.IdGroupe, projet.IdSousGroupe, false, 0);

                                            return;
                                        }
                                    }

                                    if (projetGlobalDetail == null && projetGlobalForfaitaire == null)
                                    {
                                        //lorsque le produit est retiré complètement de l'installation
                                    }
                                    else if (projetGlobalForfaitaire != null && projet.IdLigneTransaction > 0)
                                    {
                                        if (projet_forfaitaire.Description.ToUpper() == pr_temp.Description.ToUpper() && projet_forfaitaire.IdProduit == pr_temp.IdProduit)
                                        {
                                            if (projet.IdLigneInstallation > 0 && lstSupprimerInstallationTransaction.Contains(projet.IdLigneInstallation) == false && projetGlobalDetail == null)
                                                lstSupprimerInstallationTransaction.Add(projet.IdLigneInstallation);

                                            projet.IdLigneInstallation = projetGlobalForfaitaire.IdLigneInstallation;
                                        }
                                    }
                                    else if (projetGlobalDetail != null && projetGlobalForfaitaire == null)
                                    {
                                        if (projet_detail.Description.ToUpper() == pr_temp.Description.ToUpper() && projet_detail.IdProduit == pr_temp.IdProduit)
                                        {
                                            projet.IdLigneInstallation = 0;
                                            projet.IdLigneTransaction = 0;
                                        }
                                    }

                                    // The price is set after the links are settled, so a single
                                    // Update saves the price and the links together.
                                    projet.Prix = prix;

                                    projet.Update();

                                    isModify = true;

                                }


                                break;
                            }
                        #endregion
                        #region colonne %
                        // Markup %. The entry is a percentage: it is divided by 100 and rounded to
                        // 2 decimals, so 35 becomes 0.35 and 12.345 becomes 0.12. Only the
                        // resulting price is assigned to the row here.
                        case "ColMaj":
                            {
                                if (projet.TypeDeLigne == Projet.TypeLigne.produits && projet.IdSousGroupe == 0)
                                {
                                    if (NePeutPasModifier(projet, null, false))
                                    {
                                        string msg = string.Empty;
                                        if (Langue.IsAnglais())
                                            msg = "You cannot bring changes to this product because it is part of an installation work order";
                                        else
                                            msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                                        MessageBox.Show(msg, "Attention");
                                        return;
                                    }

                                    // For example, typing 7.5 gives 0.075, rounded to 0.08. Typing
                                    // -5 gives -0.05, and the check below returns.
                                    decimal prix = Math.Round((Methodes.champDecimal(System.Convert.ToString(e.Value)) / 100), 2, MidpointRounding.AwayFromZero);

                                    // A negative markup is dropped without saving or refreshing.
                                    if (prix < decimal.Zero)
                                        return;

                                    prix += decimal.One;

                                    // Price = cost × (1 + markup), rounded to 2 decimals. For
                                    // example, cost 20 and 35 give 20 × 1.35 = 27.00, and cost 0
                                    // always gives 0.
                                    prix = Math.Round((projet.Cout * prix), 2, MidpointRounding.AwayFromZero);

                                    Projet pr_temp = lstProjetsInstallationGlobal.Find(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit);

                                    Projet pr_temp_noloading = lstProjetsInstallationGlobal.Find(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit);

                                    if (pr_temp_noloading != null && pr_temp_noloading.IdLigneTransaction > 0)
                                    {
                                        if (NePeutPasModifier(pr_temp_noloading, null, false))
                                        {
                                            string msg = string.Empty;
                                            if (Langue.IsAnglais())
                                                msg = "You cannot bring changes to this product because it is part of an installation work order";
                                            else
                                                msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                                            MessageBox.Show(msg, "Attention");
                                            return;
                                        }
                                    }

                                    string msgg = string.Empty;
                                    if (Langue.IsAnglais())
                                        msgg = "Would you like to edit this product price  in other groups as well?";
                                    else
                                        msgg = "Désirez-vous également modifier le prix de ce produit dans les autres groupes auxquels il s'y trouve ?";

                                    string request = string.Empty;
                                    // Unlike the price column, this test does not limit the match
                                    // to the same group and sub-group. Any displayed row with this
                                    // description and product shows the question.
                                    if (lstProjetsInstallation.Find(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit) != null && MessageBox.Show(msgg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                    {
                                        if (pr_temp == null && pr_temp_noloading == null)
                                        {
                                        }
                                        else if (pr_temp_noloading != null)
                                        {
                                            if (projet.IdLigneTransaction > 0 && lstSupprimerLigneTransaction.Contains(projet.IdLigneTransaction) == false && pr_temp == null)
                                                lstSupprimerLigneTransaction.Add(projet.IdLigneTransaction);

                                            projet.IdLigneTransaction = pr_temp_noloading.IdLigneTransaction;

                                        }
                                        else if (pr_temp != null && pr_temp_noloading == null)
                                        {
                                        }

                                        foreach (Projet pr in lstProjetsInstallation.FindAll(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit))
                                        {
                                            // Rows that share the product take the price
                                            // calculated from the edited row's cost, not their
                                            // own.
                                            pr.Prix = prix;
                                            pr.IdLigneTransaction = projet.IdLigneTransaction;
                                            request += pr.UpdateString();
                                        }

                                        projet.Prix = prix;

                                        request += projet.UpdateString();

                                        if (String.IsNullOrWhiteSpace(request) == false)
                                            isModify = Projet.ExecuteQueryText(request);

                                        break;
                                    }
                                    else
                                    {

                                        if (pr_temp == null && pr_temp_noloading == null)
                                        {
                                        }
                                        else if (pr_temp_noloading != null)
                                        {
                                            if (projet.IdLigneTransaction > 0 && lstSupprimerLigneTransaction.Contains(projet.IdLigneTransaction) == false && pr_temp == null)
                                                lstSupprimerLigneTransaction.Add(projet.IdLigneTransaction);

                                            projet.IdLigneTransaction = pr_temp_noloading.IdLigneTransaction;

                                        }
                                        else if (pr_temp != null && pr_temp_noloading == null)
                                        {
                                            projet.IdLigneTransaction = 0;
                                        }

                                        projet.Prix = prix;

                                        projet.Update();

                                        isModify = true;


                                    }
                                }
                                else if ((projet.TypeDeLigne == Projet.TypeLigne.produits) && (projet.IdSousGroupe > 0))
                                {
                                    if (NePeutPasModifier(projet, null, false))
                                    {
                                        string msg = string.Empty;
                                        if (Langue.IsAnglais())
                                            msg = "You cannot bring changes to this product because it is part of an installation work order";
                                        else
                                            msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                                        MessageBox.Show(msg, "Attention");
                                        return;
                                    }

                                    // This is the same conversion as for plain products: 20
                                    // becomes 0.20, and a cost of 15 then gives 18.00.
                                    decimal prix = Math.Round((Methodes.champDecimal(System.Convert.ToString(e.Value)) / 100), 2, MidpointRounding.AwayFromZero);

                                    if (prix < decimal.Zero)
                                        return;

                                    prix += decimal.One;

                                    prix = Math.Round((projet.Cout * prix), 2, MidpointRounding.AwayFromZero);


                                    Projet pr_temp = lstProjetsInstallation.Find(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit);

                                    Projet projet_detail = null;

                                    Projet projet_forfaitaire = null;

                                    Projet projetGlobalDetail = null;

                                    Projet projetGlobalForfaitaire = null;
                                    foreach (Projet pr in lstProjetsInstallation.FindAll(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit))
                                    {
                                        if (pr.Description.ToUpper() != pr_temp.Description.ToUpper() || pr.IdProduit != pr_temp.IdProduit)
                                            continue;

                                        projetGlobalDetail = lstProjetsInstallationGlobal.Find(x => x.IdLigneInstallation == pr.IdLigneInstallation && x.IdSousGroupe > 0);

                                        if (projetGlobalDetail != null)
                                            break;

                                    }

                                    foreach (Projet pr in lstProjetsInstallation.FindAll(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit))
                                    {
                                        if (pr.Description.ToUpper() != pr_temp.Description.ToUpper() || pr.IdProduit != pr_temp.IdProduit)
                                            continue;

                                        projetGlobalForfaitaire = lstProjetsInstallationGlobal.Find(x => x.IdLigneInstallation == pr.IdLigneInstallation && x.IdSousGroupe == 0);

                                        if (projetGlobalForfaitaire != null)
                                            break;
                                    }

                                    projet_detail = projetGlobalDetail == null ? null : lstProjetsInstallation.Find(x => x.IdLigneInstallation == projetGlobalDetail.IdLigneInstallation && x.IdSousGroupe > 0);

                                    projet_forfaitaire = projetGlobalForfaitaire == null ? null : lstProjetsInstallation.Find(x => x.IdLigneInstallation == projetGlobalForfaitaire.IdLigneInstallation && x.IdSousGroupe == 0);

                                    if (projetGlobalForfaitaire != null && projetGlobalForfaitaire.IdLigneTransaction > 0)
                                    {
                                        if (NePeutPasModifier(projetGlobalForfaitaire, null, false))
                                        {
                                            string msg = string.Empty;
                                            if (Langue.IsAnglais())
                                                msg = "You cannot bring changes to this product because it is part of an installation work order";
                                            else
                                                msg = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";

                                            MessageBox.Show(msg, "Attention");
                                            return;
                                        }
                                    }

                                    string req = string.Empty;

                                    // Same counterpart rules as the price column.
                                    if (projetGlobalDetail != null && projet_detail.Description.ToUpper() == pr_temp.Description.ToUpper() && projet_detail.IdProduit == pr_temp.IdProduit)
                                    {
                                        string msg = string.Empty;
                                        if (Langue.IsAnglais())
                                            msg = "Would you like to edit this  product price in other flat rate products as well?";
                                        else
                                            msg = "Désirez-vous également modifier le prix de ce produit dans les autres types auxquels il s'y trouve ?";

                                        if (projet.EstUnique == false && MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                        {
                                            if (projetGlobalDetail == null && projetGlobalForfaitaire == null)
                                            {
                                            }
                                            else if (projetGlobalForfaitaire != null && projet.IdLigneTransaction > 0)
                                            {
                                                if (projet_forfaitaire.Description.ToUpper() != pr_temp.Description.ToUpper() && projet_forfaitaire.IdProduit != pr_temp.IdProduit)
                                                {
                                                    if (projet.IdLigneInstallation > 0 && lstSupprimerInstallationTransaction.Contains(projet.IdLigneInstallation) == false && projetGlobalDetail == null)
                                                        lstSupprimerInstallationTransaction.Add(projet.IdLigneInstallation);

                                                    projet.IdLigneInstallation = projetGlobalForfaitaire.IdLigneInstallation;
                                                }

                                            }
                                            else if (projetGlobalDetail != null && projetGlobalForfaitaire == null)
                                            {
                                            }

                                            foreach (Projet pr in lstProjetsInstallationGlobal.FindAll(x => x.Description.ToUpper() == projet.Description.ToUpper() && x.IdProduit == projet.IdProduit))
                                            {
                                                Projet pro = lstProjetsInstallation.Find(x => x.IdLigneInstallation == pr.IdLigneInstallation);

                                                if (pro.Description.ToUpper() != pr_temp.Description.ToUpper() || pro.IdProduit != pr_temp.IdProduit)
                                                    continue;

                                                // Global rows take the price computed from the
                                                // edited row's cost, not from their own cost.
                                                pr.Prix = prix;
                                                pr.IdLigneInstallation = projet.IdLigneInstallation;

                                                req += pr.UpdateString();
                                                // Sub-group totals are appended to the batch for
                                                // each updated row.
                                                req += updateSousGroupe(pr.IdGroupe, pr.IdSousGroupe, true, 0);
                                            }

                                            projet.Prix = prix;

                                            req += projet.UpdateString();

                                            if (String.IsNullOrWhiteSpace(req) == false)
                                                isModify = Projet.ExecuteQueryText(req);

                                            currentScrollingIndexIns = dgvGroupesIns.FirstDisplayedScrollingRowIndex;

                                            UpdateListeGlobaleInstallation(projet.IdProjet);

                                            RemplirTblTotalInstallation(false, true);

                                            if (projet.IdSousGroupe > 0)
                                                updateSousGroupe(projet.IdGroupe, projet.IdSousGroupe, false, 0);

                                            return;
                                        }
                                    }

                                    if (projetGlobalDetail == null && projetGlobalForfaitaire == null)
                                    {
                                        //lorsque le produit est retiré complètement de l'installation
                                    }
                                    else if (projetGlobalForfaitaire != null && projet.IdLigneTransaction > 0)
                                    {
                                        if (projet_forfaitaire.Description.ToUpper() == pr_temp.Description.ToUpper() && projet_forfaitaire.IdProduit == pr_temp.IdProduit)
                                        {
                                            if (projet.IdLigneInstallation > 0 && lstSupprimerInstallationTransaction.Contains(projet.IdLigneInstallation) == false && projetGlobalDetail == null)
                                                lstSupprimerInstallationTransaction.Add(projet.IdLigneInstallation);

                                            projet.IdLigneInstallation = projetGlobalForfaitaire.IdLigneInstallation;
                                        }
                                    }
                                    else if (projetGlobalDetail != null && projetGlobalForfaitaire == null)
                                    {
                                        if (projet_detail.Description.ToUpper() == pr_temp.Description.ToUpper() && projet_detail.IdProduit == pr_temp.IdProduit)
                                        {
                                            projet.IdLigneInstallation = 0;
                                            projet.IdLigneTransaction = 0;
                                        }
                                    }

                                    projet.Prix = prix;

                                    projet.Update();

                                    isModify = true;

                                }

                                break;
                            }
                            #endregion
                    }

                    // Reached after any break, including a column no case handles, so "Saved!" can
                    // appear even when nothing was stored.
                    if (Langue.IsAnglais())
                        lblEnregistreInstallation.Text = "Saved!";
                    else
                        lblEnregistreInstallation.Text = "Enregistré!";

                    // Refresh paints the label right away instead of at the next idle repaint,
                    // because the reload steps below run on the same UI thread.
                    lblEnregistreInstallation.Visible = true;
                    lblEnregistreInstallation.Refresh();

                    // The label is hidden after 5 seconds. The wait runs on a pool thread so the
                    // UI stays responsive, and Invoke moves the change back to the UI thread as
                    // WinForms requires.
                    Task.Run(() =>
                    {
                        Thread.Sleep(5000);

                        // Control.Invoke blocks the pool thread until the UI thread has run the
                        // delegate.
                        this.Invoke((MethodInvoker)delegate
                        {
                            lblEnregistreInstallation.Visible = false;
                        });
                    });

                    // The scroll position is captured before the refill so the grid can return to
                    // the same place.
                    currentScrollingIndexIns = dgvGroupesIns.FirstDisplayedScrollingRowIndex;

                    // The global list is reloaded from the saved data before totals are
                    // recalculated, so totals reflect this edit.
                    UpdateListeGlobaleInstallation(projet.IdProjet);

                    RemplirTblTotalInstallation(false, true);

                    // For rows in a sub-group, the sub-group is recalculated last, after the
                    // reload, with its return value ignored.
                    if (projet.IdSousGroupe > 0)
                        updateSousGroupe(projet.IdGroupe, projet.IdSousGroupe, false, 0);

                }

            }
        }
    }
}
