/*
 * Handlers on the quote-generation form that add one line to every group of the current
 * transaction at once. The button handler validates the entry fields and branches on the selected
 * tab. On the materials tab it adds a product line to each group. On the installation tab it adds
 * a product line to each group, or to each matching flat-rate sub-group, creating those sub-groups
 * first when needed. Insert statements are collected in a StringBuilder and run in one
 * ExecuteQueryText call; then the tables are refilled and the screen is cleared. The remaining
 * handlers keep the flat-rate product box, the sub-group combo and its label consistent.
 */
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using static RENSATIX.Methodes;

namespace RENSATIX
{
    public partial class frmGenererSoumission : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Checks run in a fixed order and each failure shows a bilingual message and returns. The
        /// description comes first, then the unit, the product number and the group. Only after all
        /// of them pass does the cursor change, so these early returns need no cursor reset.
        /// </summary>
        private void btnEnregistrerDansTousLesGroupes_Click(object sender, EventArgs e)
        {
            // A blank description is highlighted with the shared error colour and focused;
            // txtDescription's own TextChanged handling is not in this file.
            if (string.IsNullOrWhiteSpace(txtDescription.Text.Trim()))
            {
                string msg = string.Empty;
                if (Langue.IsAnglais())
                    msg = "You must enter a description";
                else
                    msg = "Veuillez spécifier une description";
                txtDescription.BackColor = Util.GetCouleurTextbox;
                txtDescription.Focus();
                MessageBox.Show(msg, "Attention");
                return;
            }
            else if (!string.IsNullOrWhiteSpace(txtQuantite.Text) && Methodes.champDecimal(txtQuantite.Text.Trim()) != 0 && cmbUM.SelectedIndex == 0)
            {
                string msg = string.Empty;
                if (Langue.IsAnglais())
                    msg = "You must enter a measure unit";
                else
                    msg = "Veuillez sélectionner une unité de mesure";
                MessageBox.Show(msg, "Attention");
                return;
            }

            // The product is optional: prod stays null for a free-text line, and the new rows then
            // get IdProduit 0.
            Produit prod = null;
            if (!string.IsNullOrEmpty(txtProduit.Text.Trim()))
            {
                prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtProduit.Text.Trim(), null, null, true);
                if (prod == null)
                {
                    string msg = string.Empty;
                    if (Langue.IsAnglais())
                        msg = "You must enter a valid product number";
                    else
                        msg = "Veuillez entrer un numéro de produit valide";
                    txtProduit.BackColor = Util.GetCouleurTextbox;
                    txtProduit.Focus();
                    MessageBox.Show(msg, "Attention");
                    return;
                }
            }

            // The entry with value -1 cannot be the target. The check is skipped when the combo
            // has no selected value.
            if (cmbGroupe.SelectedValue != null && Convert.ToInt32(cmbGroupe.SelectedValue) == -1)
            {
                string msg = string.Empty;
                if (Langue.IsAnglais())
                    msg = "You must select a valid group, you cannot make this action on the general group";
                else
                    msg = "Veuillez sélectionner un groupe valide, vous ne pouvez pas effectuer cette action sur le groupe générale";
                MessageBox.Show(msg, "Attention");
                return;
            }

            // From here every early return puts the cursor back to Default itself; the normal path
            // resets it at the end of the handler.
            Cursor = Cursors.AppStarting;
            if (customTabOutil.SelectedTab == tabMateriau)
            {
                // Duplicate rule for materials: with no product, any product line of the same
                // description (trimmed, case-insensitive) that has IdProduit 0 blocks the save.
                // With a product, only a non-unique line of that same product and description
                // blocks it.
                if (lstProjetsMateriaux.Find(p => p.TypeDeLigne == Projet.TypeLigne.produits && p.Description.Trim().ToUpper() == txtDescription.Text.Trim().ToUpper() && (prod == null ? p.IdProduit == 0 : p.IdProduit == prod.id && !p.EstUnique)) != null)
                {
                    string msg = string.Empty;
                    if (Langue.IsAnglais())
                        msg = "The description of this product already exists, please enter a different description";
                    else
                        msg = "La description de ce produit existe déjà dans un des groupes, veuillez entrer une description différente";
                    MessageBox.Show(msg, "Attention");
                    Cursor = Cursors.Default;
                    return;
                }

                // Only group header rows with IdGroupe >= 0 receive a copy, so negative ids such
                // as -1 are skipped. cmbGroupe plays no part beyond the earlier check.
                var matGroupes = lstProjetsMateriaux.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.groupe && !(p.IdGroupe < 0));
                decimal cout = Methodes.champDecimal(txtCout.Text);
                decimal prix = Methodes.champDecimal(txtPrix.Text);
                var commandBuilder = new StringBuilder();

                foreach (var matGroupe in matGroupes)
                {
                    // The dwelling count is copied from an existing line of the same group. The
                    // first materials product line is tried first. Failing that, the first
                    // installation line with no sub-group, or a sub-group row, is used. Only when
                    // neither exists do txtLogement or 1 apply.
                    var pmGroupe = lstProjetsMateriaux.Find(p => p.TypeDeLigne == Projet.TypeLigne.produits && p.IdGroupe == matGroupe.IdGroupe);
                    if (pmGroupe == null)
                        pmGroupe = lstProjetsInstallationGlobal.Find(p => (p.TypeDeLigne == Projet.TypeLigne.produits && p.IdSousGroupe == 0 || p.TypeDeLigne == Projet.TypeLigne.sousgroupe) && p.IdGroupe == matGroupe.IdGroupe);

                    // Each copy is a materials product line in matGroupe's group. It carries the
                    // same description, quantity, unit, cost, price and note, with sub-group 0.
                    var newProjet = new Projet(0, idTransaction, matGroupe.IdGroupe, txtDescription.Text.Trim(),
                        string.IsNullOrWhiteSpace(txtQuantite.Text.Trim()) ? 0 : Methodes.champDecimal(txtQuantite.Text.Trim()),
                        Convert.ToInt32(cmbUM.SelectedValue),
                        pmGroupe != null ? pmGroupe.NbrLogement : (string.IsNullOrWhiteSpace(txtLogement.Text.Trim()) ? 1 : Convert.ToInt32(txtLogement.Text.Trim())),
                        Projet.TypeLigne.produits, prod == null ? 0 : prod.id, 0, "", 0, Projet.TypeCategorie.materiaux, 0, 0, true, cout, prix,
                        txtNote.Text.Trim(), false);
                    // Only one line is added per group, so MaxOrdreGroupe + 1 places it last
                    // without updating the header. For example, a header at 7 gives the line order
                    // 8.
                    newProjet.OrdreLigne = matGroupe.MaxOrdreGroupe + 1;

                    commandBuilder.Append(newProjet.InsertString());
                }

                // The batch is skipped when there are no eligible groups. isModify takes whatever
                // ExecuteQueryText returns.
                if (!string.IsNullOrWhiteSpace(commandBuilder.ToString()))
                    isModify = Projet.ExecuteQueryText(commandBuilder.ToString());

                // The fields are cleared only after the batch has run, because every row above
                // reads the text boxes directly.
                ViderEcran();
                RemplirTblTotalMateriaux(true, true);
                txtProduit.Focus();
            }
            else if (customTabOutil.SelectedTab == tabInstallation)
            {
                // The flat-rate product is validated here as well, since txtProduitForf_Validating
                // only runs when the box was modified.
                Produit prodForfetaire = null;
                if (!string.IsNullOrEmpty(txtProduitForf.Text.Trim()))
                {
                    prodForfetaire = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtProduitForf.Text.Trim(), null, null, true);
                    if (prodForfetaire == null)
                    {
                        string msg = string.Empty;
                        if (Langue.IsAnglais())
                            msg = "You must enter a valid product number";
                        else
                            msg = "Veuillez entrer un numéro de produit valide";
                        txtProduitForf.BackColor = Util.GetCouleurTextbox;
                        txtProduitForf.Focus();
                        MessageBox.Show(msg, "Attention");
                        Cursor = Cursors.Default;
                        return;
                    }
                }

                // lstPf collects the flat-rate sub-group rows whose totals must be recomputed
                // after the installation inserts.
                List<Projet> lstPf = new List<Projet>();
                // This branch is taken when a sub-group name is typed and no non-unique sub-group
                // row already has that description and flat-rate product. It creates a new
                // sub-group in every group.
                if (!string.IsNullOrWhiteSpace(cmbSousGroupe.Text.Trim()) &&
                    lstProjetsInstallation.Find(p => p.TypeDeLigne == Projet.TypeLigne.sousgroupe && p.Description.Trim().ToUpper() == cmbSousGroupe.Text.Trim().ToUpper() && (prodForfetaire == null ? p.IdProduit == 0 : p.IdProduit == prodForfetaire.id) && !p.EstUnique) == null)
                {
                    // With no flat-rate product, a unique sub-group row of the same description
                    // still stops the save here. With a product, the outer test has already ruled
                    // out a match.
                    if (lstProjetsInstallation.Find(p => p.TypeDeLigne == Projet.TypeLigne.sousgroupe && p.Description.Trim().ToUpper() == cmbSousGroupe.Text.Trim().ToUpper() && (prodForfetaire == null ? p.IdProduit == 0 : p.IdProduit == prodForfetaire.id && !p.EstUnique)) != null)
                    {
                        string msg = string.Empty;
                        if (Langue.IsAnglais())
                            msg = "The flat rate product already exists in one group, please enter a different description";
                        else
                            msg = "La pose forfaitaire existe déjà dans un des groupes, veuillez entrer une description différente";
                        MessageBox.Show(msg, "Attention");
                        Cursor = Cursors.Default;
                        return;
                    }

                    // Target groups are the installation group headers with IdGroupe >= 0.
                    var instGroupes = lstProjetsInstallation.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.groupe && !(p.IdGroupe < 0));
                    decimal cout = Methodes.champDecimal(txtCout.Text);
                    decimal prix = Methodes.champDecimal(txtPrix.Text);
                    var queryPoseForfaitaire = new StringBuilder();

                    foreach (var instGroupe in instGroupes)
                    {
                        // The lookup order is reversed from the materials branch: installation
                        // lines of the group are tried before materials product lines.
                        var pmGrp = lstProjetsInstallation.Find(p => (p.TypeDeLigne == Projet.TypeLigne.produits && p.IdSousGroupe == 0 || p.TypeDeLigne == Projet.TypeLigne.sousgroupe) && p.IdGroupe == instGroupe.IdGroupe);
                        if (pmGrp == null)
                            pmGrp = lstProjetsMateriaux.Find(p => p.TypeDeLigne == Projet.TypeLigne.produits && p.IdGroupe == instGroupe.IdGroupe);

                        // The new sub-group id is the transaction's last installation sub-group id
                        // for that group, read from the database, plus one; for example, a last id
                        // of 3 gives 4. The row carries cost and price 0 and the pose note.
                        var projet = new Projet(0, idTransaction, instGroupe.IdGroupe, cmbSousGroupe.Text.Trim(),
                            string.IsNullOrWhiteSpace(txtQuantite.Text.Trim()) ? 0 : Methodes.champDecimal(txtQuantite.Text.Trim()),
                            Convert.ToInt32(cmbUM.SelectedValue),
                            pmGrp != null ? pmGrp.NbrLogement : (string.IsNullOrWhiteSpace(txtLogement.Text.Trim()) ? 1 : Convert.ToInt32(txtLogement.Text.Trim())),
                            Projet.TypeLigne.sousgroupe,
                            prodForfetaire == null ? 0 : prodForfetaire.id, 0, "", 0, Projet.TypeCategorie.installation,
                            Singleton.GetInstance.GetDatabase.GetFacturation.GetLastIdSousGroupeInstallationParIdTransactionEtIdGroupe(transactionEnCours.IdTransaction, instGroupe.IdGroupe) + 1,
                            0, false, 0, 0, txtNotePose.Text.Trim(), false);
                        // The sub-group row is placed after the group's current last line, without
                        // updating the header.
                        projet.OrdreLigne = instGroupe.MaxOrdreGroupe + 1;
                        queryPoseForfaitaire.Append(projet.InsertString());
                        // The row is kept so its totals can be rebuilt once the batch has run.
                        lstPf.Add(projet);

                        // This product line is tied to the sub-group row just built through
                        // projet.IdSousGroupe. It is appended after that row, so both insert in
                        // that order within the same batch.
                        var newProjet = new Projet(0, idTransaction, instGroupe.IdGroupe, txtDescription.Text.Trim(),
                            string.IsNullOrWhiteSpace(txtQuantite.Text.Trim()) ? 0 : Methodes.champDecimal(txtQuantite.Text.Trim()),
                            Convert.ToInt32(cmbUM.SelectedValue),
                            pmGrp != null ? pmGrp.NbrLogement : (string.IsNullOrWhiteSpace(txtLogement.Text.Trim()) ? 1 : Convert.ToInt32(txtLogement.Text.Trim())),
                            Projet.TypeLigne.produits,
                            prod == null ? 0 : prod.id, 0, "", 0, Projet.TypeCategorie.installation,
                            projet.IdSousGroupe, 0, true, cout, prix,
                            txtNote.Text.Trim(), 1, false);
                        queryPoseForfaitaire.Append(newProjet.InsertString());
                    }

                    // Both the sub-group rows and their product lines go to the database in this
                    // single call.
                    if (!string.IsNullOrWhiteSpace(queryPoseForfaitaire.ToString()))
                        isModify = Projet.ExecuteQueryText(queryPoseForfaitaire.ToString());

                    // The combo is reloaded so the sub-groups created above appear in it.
                    RefreshComboBoxSousGroupe(true);
                }
                else
                {
                    // Here either no sub-group name was given or a matching non-unique sub-group
                    // already exists. Statements gathered below run together at the end of the
                    // branch.
                    var queryInstallation = new StringBuilder();
                    // An item must actually be selected in the sub-group combo; typed text alone
                    // falls to the plain no-sub-group path below.
                    if (cmbSousGroupe.SelectedValue != null && !string.IsNullOrWhiteSpace(cmbSousGroupe.Text.Trim()))
                    {
                        // This looks up the non-unique sub-group row for the selected group and
                        // sub-group ids.
                        var forfaitaire = lstProjetsInstallation.Find(p => p.IdGroupe == Convert.ToInt32(cmbGroupe.SelectedValue) && p.IdSousGroupe == Convert.ToInt32(cmbSousGroupe.SelectedValue) && !p.EstUnique && p.TypeDeLigne == Projet.TypeLigne.sousgroupe);
                        List<Projet> lstIposG = new List<Projet>();
                        bool isNewForfaitaire = false;
                        // The selected sub-group has no row in this group yet, so one is created
                        // here before the product is added.
                        if (forfaitaire == null)
                        {
                            // The group header must match cmbGroupe's value and have IdGroupe >=
                            // 0. Otherwise nothing is created and lstIposG stays empty, so no
                            // lines are added.
                            var groupe = lstProjetsInstallation.Find(p => p.TypeDeLigne == Projet.TypeLigne.groupe && !(p.IdGroupe < 0) && !string.IsNullOrWhiteSpace(cmbGroupe.Text.Trim()) && p.IdGroupe == Convert.ToInt32(cmbGroupe.SelectedValue));
                            if (groupe != null)
                            {
                                var pmiGrp = lstProjetsInstallation.Find(p => (p.TypeDeLigne == Projet.TypeLigne.produits && p.IdSousGroupe == 0 || p.TypeDeLigne == Projet.TypeLigne.sousgroupe) && p.IdGroupe == groupe.IdGroupe);
                                if (pmiGrp == null)
                                    pmiGrp = lstProjetsMateriaux.Find(p => p.TypeDeLigne == Projet.TypeLigne.produits && p.IdGroupe == groupe.IdGroupe);

                                // The new sub-group row follows the same rules as in the
                                // all-groups branch: the next sub-group id from the database, cost
                                // and price 0, and the pose note.
                                forfaitaire = new Projet(0, idTransaction, groupe.IdGroupe, cmbSousGroupe.Text.Trim(),
                                    string.IsNullOrWhiteSpace(txtQuantite.Text.Trim()) ? 0 : Methodes.champDecimal(txtQuantite.Text.Trim()),
                                    Convert.ToInt32(cmbUM.SelectedValue),
                                    pmiGrp != null ? pmiGrp.NbrLogement : (string.IsNullOrWhiteSpace(txtLogement.Text.Trim()) ? 1 : Convert.ToInt32(txtLogement.Text.Trim())),
                                    Projet.TypeLigne.sousgroupe,
                                    prodForfetaire == null ? 0 : prodForfetaire.id, 0, "", 0, Projet.TypeCategorie.installation,
                                    Singleton.GetInstance.GetDatabase.GetFacturation.GetLastIdSousGroupeInstallationParIdTransactionEtIdGroupe(transactionEnCours.IdTransaction, groupe.IdGroupe) + 1, 0,
                                    false, 0, 0, txtNotePose.Text.Trim(), false);

                                // Setting MaxOrdreGroupe to 0 means the first product line later
                                // added under this sub-group gets order 1.
                                forfaitaire.OrdreLigne = groupe.MaxOrdreGroupe + 1;
                                // The increment in the insert loop below starts from this value.
                                forfaitaire.MaxOrdreGroupe = 0;

                                // Unlike the batched rows, this row is written to the database
                                // immediately. That is why the duplicate check below must delete
                                // it again on failure.
                                forfaitaire.Insert();

                                // The new product line goes into every non-unique sub-group
                                // sharing this description and flat-rate product, in whichever
                                // groups they exist. The new row is then added to that set.
                                lstIposG = lstProjetsInstallation.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.sousgroupe && p.Description.Trim().ToUpper() == forfaitaire.Description.Trim().ToUpper() && forfaitaire.IdProduit == p.IdProduit && !p.EstUnique);
                                lstIposG.Add(forfaitaire);
                                lstProjetsInstallation.Add(forfaitaire);
                                isNewForfaitaire = true;
                                // A pose note typed now overwrites the note of every other
                                // matching sub-group. With no note typed, the new row instead
                                // inherits the note of the first other match that has one.
                                if (!string.IsNullOrWhiteSpace(txtNotePose.Text.Trim()))
                                {
                                    foreach (var p in lstIposG.FindAll(prod => prod.IdProjet != forfaitaire.IdProjet))
                                    {
                                        p.Note = txtNotePose.Text.Trim();

                                        queryInstallation.Append(p.UpdateNoteString());
                                    }
                                }
                                else
                                {
                                    var pSelect = lstIposG.Find(prod => prod.IdProjet != forfaitaire.IdProjet);
                                    if (pSelect != null && !string.IsNullOrWhiteSpace(pSelect.Note))
                                    {
                                        forfaitaire.Note = pSelect.Note;
                                        queryInstallation.Append(forfaitaire.UpdateNoteString());
                                    }
                                }
                            }
                        }
                        else
                        {
                            // An existing sub-group gathers all its non-unique twins with the same
                            // description and product, the selected one included.
                            lstIposG = lstProjetsInstallation.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.sousgroupe
                                                                      && p.Description.Trim().ToUpper() == forfaitaire.Description.Trim().ToUpper() &&
                                                                      forfaitaire.IdProduit == p.IdProduit && !p.EstUnique);
                        }

                        // The duplicate test uses the global installation list and matches on
                        // sub-group id only. A product line of the same description in any of
                        // these sub-groups blocks the whole save.
                        foreach (var fo in lstIposG)
                        {
                            if (lstProjetsInstallationGlobal.Find(p => p.TypeDeLigne == Projet.TypeLigne.produits && p.IdSousGroupe == fo.IdSousGroupe && p.Description.Trim().ToUpper() == txtDescription.Text.Trim().ToUpper() && (prod == null ? p.IdProduit == 0 : p.IdProduit == prod.id && !p.EstUnique)) != null)
                            {
                                string msg = string.Empty;
                                if (Langue.IsAnglais())
                                    msg = "The description of this installation already exists in one of the flat rate products, please enter a different description";
                                else
                                    msg = "La description de cet installation existe déjà dans l'une des poses forfaitaires, veuillez entrer une description différente";
                                // The sub-group inserted above is removed from both the database
                                // and the in-memory list, so a refused save leaves no empty
                                // sub-group behind.
                                if (isNewForfaitaire)
                                {
                                    forfaitaire.Delete();
                                    lstProjetsInstallation.Remove(forfaitaire);
                                }
                                MessageBox.Show(msg, "Attention");
                                Cursor = Cursors.Default;
                                return;
                            }
                        }

                        decimal cout = Methodes.champDecimal(txtCout.Text);
                        decimal prix = Methodes.champDecimal(txtPrix.Text);
                        // Each product line takes the sub-group row's group, sub-group id and
                        // dwelling count.
                        foreach (var fo in lstIposG)
                        {
                            var newProjet = new Projet(0, idTransaction, fo.IdGroupe, txtDescription.Text.Trim(),
                                string.IsNullOrWhiteSpace(txtQuantite.Text.Trim()) ? 0 : Methodes.champDecimal(txtQuantite.Text.Trim()),
                                Convert.ToInt32(cmbUM.SelectedValue),
                                fo.NbrLogement,
                                Projet.TypeLigne.produits,
                                prod == null ? 0 : prod.id, 0, "", 0, Projet.TypeCategorie.installation,
                                fo.IdSousGroupe, 0, true, cout, prix, txtNote.Text.Trim(), false);
                            // The sub-group row's counter is incremented in memory so the line is
                            // placed after the existing ones. For example, 4 becomes 5 and the
                            // line gets order 5.
                            fo.MaxOrdreGroupe++;
                            newProjet.OrdreLigne = fo.MaxOrdreGroupe;
                            queryInstallation.Append(newProjet.InsertString());
                        }
                        // Every sub-group that received a line has its totals rebuilt after the
                        // batch.
                        lstPf = lstIposG;
                        // The combo is reloaded only when a new sub-group was created.
                        if (isNewForfaitaire)
                            RefreshComboBoxSousGroupe(true);
                    }
                    else
                    {
                        // This is the plain installation line, outside any sub-group. It uses the
                        // same duplicate rule as materials, applied to installation lines whose
                        // IdSousGroupe is 0.
                        if (lstProjetsInstallation.Find(p => p.TypeDeLigne == Projet.TypeLigne.produits && p.IdSousGroupe == 0 && p.Description.Trim().ToUpper() == txtDescription.Text.Trim().ToUpper() && (prod == null ? p.IdProduit == 0 : p.IdProduit == prod.id && !p.EstUnique)) != null)
                        {
                            string msg = string.Empty;
                            if (Langue.IsAnglais())
                                msg = "The description of this installation already exists, please enter a different description";
                            else
                                msg = "La description de cet installation existe déjà dans un des groupes, veuillez entrer une description différente";
                            MessageBox.Show(msg, "Attention");
                            Cursor = Cursors.Default;
                            return;
                        }

                        // Despite the variable name, these are the installation group headers with
                        // IdGroupe >= 0.
                        var matGroupes = lstProjetsInstallation.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.groupe && !(p.IdGroupe < 0));

                        decimal cout = Methodes.champDecimal(txtCout.Text);
                        decimal prix = Methodes.champDecimal(txtPrix.Text);

                        foreach (var matGroupe in matGroupes)
                        {
                            var pmGrp = lstProjetsInstallation.Find(p => (p.TypeDeLigne == Projet.TypeLigne.produits && p.IdSousGroupe == 0 || p.TypeDeLigne == Projet.TypeLigne.sousgroupe) && p.IdGroupe == matGroupe.IdGroupe);
                            if (pmGrp == null)
                                pmGrp = lstProjetsMateriaux.Find(p => p.TypeDeLigne == Projet.TypeLigne.produits && p.IdGroupe == matGroupe.IdGroupe);

                            var newProjet = new Projet(0, idTransaction, matGroupe.IdGroupe, txtDescription.Text.Trim(),
                            string.IsNullOrWhiteSpace(txtQuantite.Text.Trim()) ? 0 : Methodes.champDecimal(txtQuantite.Text.Trim()),
                            Convert.ToInt32(cmbUM.SelectedValue),
                            pmGrp != null ? pmGrp.NbrLogement : (string.IsNullOrWhiteSpace(txtLogement.Text.Trim()) ? 1 : Convert.ToInt32(txtLogement.Text.Trim())),
                            Projet.TypeLigne.produits,
                            prod == null ? 0 : prod.id, 0, "", 0, Projet.TypeCategorie.installation,
                            0, 0, true, cout, prix,
                            txtNote.Text.Trim(), false);

                            // Here the header's counter is advanced in memory before use, unlike
                            // the materials branch.
                            matGroupe.MaxOrdreGroupe++;
                            newProjet.OrdreLigne = matGroupe.MaxOrdreGroupe;

                            queryInstallation.Append(newProjet.InsertString());
                        }
                    }

                    // An empty builder means no group or sub-group qualified, so nothing is
                    // executed.
                    if (!string.IsNullOrWhiteSpace(queryInstallation.ToString()))
                        isModify = Projet.ExecuteQueryText(queryInstallation.ToString());
                }

                // The installation table is refilled before the sub-group totals are updated.
                RemplirTblTotalInstallation(true, true);
                var querySousGroupe = new StringBuilder();
                // updateSousGroupe returns a statement for each flat-rate row; these statements
                // are batched and run together. lstPf is empty on the plain path, so nothing runs
                // there.
                foreach (var projetForfaitaire in lstPf)
                {
                    querySousGroupe.Append(updateSousGroupe(projetForfaitaire.IdGroupe, projetForfaitaire.IdSousGroupe, true, 0));
                }

                // isModify ends up holding the result of this last call whenever it runs.
                if (!string.IsNullOrWhiteSpace(querySousGroupe.ToString()))
                    isModify = Projet.ExecuteQueryText(querySousGroupe.ToString());

                // The fields are cleared only after every query has read them.
                ViderEcran();
                txtProduit.Focus();
            }

            // This resets the cursor for both tabs; it is also a no-op when neither tab is
            // selected.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The label reflects whether a sub-group name is present. Losing the selection clears the
        /// flat-rate product and pose note so they cannot stay attached to another name.
        /// </summary>
        private void cmbSousGroupe_TextChanged(object sender, EventArgs e)
        {
            // A blank name means a plain installation line; any text means a line inside a
            // flat-rate sub-group.
            if (string.IsNullOrWhiteSpace(cmbSousGroupe.Text.Trim()))
            {
                label8.Text = Langue.IsAnglais() ? "Add an installation" : "Ajouter une installation";
            }
            else
            {
                label8.Text = Langue.IsAnglais() ? "Add a detailed installation" : "Ajouter une installation détaillée";
            }
            // SelectedValue is null when the text matches no chosen item. The flat-rate product
            // and pose note are then emptied and the note box re-enabled.
            if (cmbSousGroupe.SelectedValue == null)
            {
                txtProduitForf.ResetText();
                txtNotePose.ResetText();
                txtNotePose.Enabled = true;

            }


        }

        /// <summary>
        /// The box returns to the normal window colour as soon as it is edited, which removes the
        /// error highlight set by validation.
        /// </summary>
        private void txtProduitForf_TextChanged(object sender, EventArgs e)
        {
            txtProduitForf.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// The product entered in the flat-rate box is looked up and checked against the current
        /// tab. On success, its number and name are written into the form.
        /// </summary>
        private void txtProduitForf_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The Modified flag gates the lookup and is cleared at once, so leaving an unchanged
            // box does not repeat it.
            if (!txtProduitForf.Modified)
                return;

            // A blank box is accepted with no lookup.
            txtProduitForf.Modified = false;
            if (string.IsNullOrWhiteSpace(txtProduitForf.Text.Trim()))
            {

            }
            else
            {
                // GetProduitStock can return other types; only an exact Produit is accepted, so a
                // derived type also counts as invalid.
                var prod = GetProduitStock(txtProduitForf.Text.Trim(), TypeDeRecherche.AucuneCondition, true, false);
                Produit prodGet = null;
                // This is a type check only; prodGet stays null for null or any other returned
                // type.
                if (prod != null && prod.GetType() == typeof(Produit))
                    prodGet = (Produit)prod;
                if (prodGet == null)
                {
                    string msg = string.Empty;
                    msg = Langue.IsAnglais() ? "The product number is invalid" : "Le numero du produit entré n'est pas valide";

                    MessageBox.Show(msg, "Attention");
                    txtProduitForf.BackColor = Util.GetCouleurTextbox;
                    txtProduitForf.Focus();
                }
                else
                {
                    // The product's category decides where it may go. On the materials tab, it is
                    // refused when reservation is not applicable and inventory is still managed.
                    // On the installation tab, it is refused when inventory incidence is not
                    // applicable or not managed. A refused entry is cleared.
                    var cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prodGet.categorie);
                    if (cat.ModeDeReservation == Categories.ModeReservation.nonApplicable && cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire && customTabOutil.SelectedTab == tabMateriau)
                    {
                        string msg = string.Empty;
                        if (Langue.IsAnglais())
                            msg = "The product number is invalid, you cannot add this product in materials";
                        else
                            msg = "Le numero du produit entré n'est pas valide, vous ne pouvez pas ajouter ce produit dans les matériaux";
                        MessageBox.Show(msg, "Attention");
                        txtProduitForf.ResetText();
                    }
                    else if ((cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonApplicable || cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire) && customTabOutil.SelectedTab == tabInstallation)
                    {
                        string msg = string.Empty;
                        if (Langue.IsAnglais())
                            msg = "The product number is invalid, you cannot add this product in installations";
                        else
                            msg = "Le numero du produit entré n'est pas valide, vous ne pouvez pas ajouter ce produit dans les installations";
                        MessageBox.Show(msg, "Attention");
                        txtProduitForf.ResetText();
                    }
                    else
                    {
                        // The box is rewritten with the product's stored number, so a search term
                        // is replaced by the real number.
                        txtProduitForf.Text = prodGet.numero;
                        // The TextChanged handler is detached while the combo text is set.
                        // Otherwise its null-selection branch would clear the product number and
                        // note just filled in.
                        cmbSousGroupe.TextChanged -= cmbSousGroupe_TextChanged;
                        // The private-label name is used when either private-label field is
                        // filled; otherwise the regular description is used. In both cases the
                        // language is picked by Langue.
                        if (string.IsNullOrWhiteSpace(prodGet.marquePriveeFr) && string.IsNullOrWhiteSpace(prodGet.marquePriveeAn))
                        {
                            if (Langue.IsAnglais())
                                cmbSousGroupe.Text = prodGet.descriptionAn;
                            else
                                cmbSousGroupe.Text = prodGet.descriptionFr;
                        }
                        else
                        {
                            if (Langue.IsAnglais())
                                cmbSousGroupe.Text = prodGet.marquePriveeAn;
                            else
                                cmbSousGroupe.Text = prodGet.marquePriveeFr;
                        }
                        txtNotePose.Enabled = true;
                        txtNotePose.ResetText();
                        // The label is set by hand because the handler that normally updates it is
                        // detached at this point.
                        label8.Text = Langue.IsAnglais() ? "Add a detailed installation" : "Ajouter une installation détaillée";
                        // The handler is re-attached only on this success path; the error paths
                        // never detach it.
                        cmbSousGroupe.TextChanged += new EventHandler(cmbSousGroupe_TextChanged);
                    }
                }
            }
        }

        /// <summary>
        /// The flat-rate search dialog opens modally, pre-filled with the box's current text.
        /// </summary>
        private void btnRechercherForf_Click(object sender, EventArgs e)
        {
            // The three false flags are passed as they stand to the search form.
            frmRechercheInv3 rinv = new frmRechercheInv3(txtProduitForf.Text.Trim(), false, false, false);
            rinv.ShowDialog();
            if (rinv.ProduitSelectionne != null)
            {
                // The chosen product is reloaded by id so its number comes from the database
                // record.
                var prCopy = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(rinv.ProduitSelectionne.IdProduit);

                txtProduitForf.Text = prCopy.numero;
                // Setting Modified is required; without it the validation below would return at
                // once and skip the lookup.
                txtProduitForf.Modified = true;
                // Validation is run directly with null arguments, which is acceptable because the
                // method reads neither sender nor e.
                txtProduitForf_Validating(null, null);
            }
        }

    }
}
