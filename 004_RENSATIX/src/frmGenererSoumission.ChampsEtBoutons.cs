/*
 * Handles the quote form's first display, its closing and the price, cost, markup and quantity
 * fields, plus the button that produces preparation slips. On first show it reads the
 * transaction's material and installation lines over one connection. It resets product lines whose
 * cost or price differs from the quoted values back to those values and recomputes the affected
 * installation sub-group totals. All of those updates go out as one concatenated query before the
 * grids and combos are filled. On closing, pending deletions or edits decide whether
 * qitmGenerer_MenuItemActivated regenerates the quote grid or only VerifierPrixFermeture runs. The
 * cost, price and markup fields recompute one another on validation, and the price passes through
 * the stock authorization check when the product has stock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System.Media;
using RENSATIX.VirtualMode;

namespace RENSATIX
{
    public partial class frmGenererSoumission : QRibbonForm
    {
        private void frmGenererSoumission_Shown(object sender, EventArgs e)
        {
            // Repaints the form before the database reads below, which run synchronously on the UI
            // thread.
            Refresh();

            List<Projet> lstInstallation;

            // The connection is opened explicitly and every read below shares it; it is closed
            // before any price update is built.
            using (Connexion myConnection = new Connexion(true))
            {
                myConnection.MySqlCommande.Connection.Open();

                currentCount = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLastIdGroupeMateriauxParIdTransaction(myConnection.MySqlCommande, idTransaction);
                // A quote loads its material lines without shipped quantities, while any other
                // transaction type uses the variant that also returns quantities already shipped.
                if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission)
                    lstProjetsMateriaux = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstProjetMateriauxParIdTransaction(myConnection.MySqlCommande, idTransaction, false);
                else
                    lstProjetsMateriaux = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstProjetMateriauxParIdTransactionAvecQteExpedie(myConnection.MySqlCommande, idTransaction);
                // The installation lines are kept in a local list that is used only for the price
                // realignment below, not in lstProjetsInstallation.
                lstInstallation = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstProjetInstallationParIdTransaction(myConnection.MySqlCommande, idTransaction, false);

                myConnection.MySqlCommande.Connection.Close();
            }

            // Mettre à jour les matériaux avec leurs prix/couts de la soumission s'il sont différents
            string sQueryText = string.Empty;

            // Only product lines already tied to a transaction line (IdLigneTransaction > 0) and
            // whose cost or price differs from the quoted value are realigned. For example, Cout
            // 10 with CoutSoumission 12 becomes 12 and one update statement is appended.
            List<Projet> changementsPrx = lstProjetsMateriaux.FindAll(pr => pr.TypeDeLigne == Projet.TypeLigne.produits && pr.IdLigneTransaction > 0 && (pr.Cout != pr.CoutSoumission || pr.Prix != pr.PrixSoumission));
            foreach (Projet pr in changementsPrx)
            {
                pr.Cout = pr.CoutSoumission;
                pr.Prix = pr.PrixSoumission;
                // Statements accumulate in one string so that all changes are sent in a single
                // execution at the end.
                sQueryText += pr.UpdateCoutEtPrixString();
            }

            // Mettre à jour les installations sans sous groupe avec leurs prix/couts de la soumission s'il sont différents
            List<Projet> lstModifPrix = lstInstallation.FindAll(pr => pr.TypeDeLigne == Projet.TypeLigne.produits && pr.IdSousGroupe == 0 && pr.IdLigneTransaction > 0
                && (pr.Cout != pr.CoutSoumission || pr.Prix != pr.PrixSoumission));
            // Installation products outside any sub-group only need their own line rewritten.
            foreach (Projet pr in lstModifPrix)
            {
                pr.Cout = pr.CoutSoumission;
                pr.Prix = pr.PrixSoumission;
                sQueryText += pr.UpdateCoutEtPrixString();
            }

            // Sub-grouped installation products must also have an installation line id, and each
            // change forces the parent sub-group to be rebuilt from its children.
            lstModifPrix = lstInstallation.FindAll(pr => pr.TypeDeLigne == Projet.TypeLigne.produits && pr.IdSousGroupe > 0 && pr.IdLigneTransaction > 0
                && pr.IdLigneInstallation > 0 && (pr.Cout != pr.CoutSoumission || pr.Prix != pr.PrixSoumission));
            foreach (Projet pr in lstModifPrix)
            {
                pr.Cout = pr.CoutSoumission;
                pr.Prix = pr.PrixSoumission;
                sQueryText += pr.UpdateCoutEtPrixString();

                // Mettre à jour le sous groupe parent
                Projet? sousGroupeParentInstal = lstInstallation.Find(pro => pro.IdGroupe == pr.IdGroupe && pro.IdSousGroupe == pr.IdSousGroupe && pro.TypeDeLigne == Projet.TypeLigne.sousgroupe);
                // If no sub-group line matches the child's group and sub-group ids, only the
                // child's own update is kept.
                if (sousGroupeParentInstal != null)
                {
                    // The totals are zeroed first so that the loop below rebuilds them purely from
                    // the current children.
                    sousGroupeParentInstal.Quantite = 0;
                    sousGroupeParentInstal.NbrLogement = 0;
                    sousGroupeParentInstal.Total = 0;
                    sousGroupeParentInstal.Prix = 0;
                    sousGroupeParentInstal.Cout = 0;

                    List<Projet> lstElementsTrouve = lstInstallation.FindAll(pro => pro.IdGroupe == pr.IdGroupe && pro.IdSousGroupe == pr.IdSousGroupe && pro.TypeDeLigne == Projet.TypeLigne.produits);
                    foreach (Projet enfantInstal in lstElementsTrouve)
                    {
                        sousGroupeParentInstal.Quantite += enfantInstal.Quantite;
                        // NbrLogement is overwritten, not summed, so the parent ends up with the
                        // value of the last child in list order.
                        sousGroupeParentInstal.NbrLogement = enfantInstal.NbrLogement;
                        sousGroupeParentInstal.Total += enfantInstal.Total;
                        // The parent's Prix and Cout become extended amounts (Quantite ×
                        // NbrLogement × unit value). For example, children (2, 3, 5) and (1, 3, 4)
                        // give Prix 30 + 12 = 42, Quantite 3 and NbrLogement 3.
                        sousGroupeParentInstal.Prix += (enfantInstal.Quantite * enfantInstal.NbrLogement * enfantInstal.Prix);
                        sousGroupeParentInstal.Cout += (enfantInstal.Quantite * enfantInstal.NbrLogement * enfantInstal.Cout);
                    }

                    // The parent update is appended once for each changed child in that sub-group,
                    // each time with the totals recomputed from all children.
                    sQueryText += sousGroupeParentInstal.UpdateString();
                }           
            }

            // Exécuter la requête
            if (!string.IsNullOrWhiteSpace(sQueryText))
                Projet.ExecuteQueryText(sQueryText);

            // A group line with id -1 and a localized name is added only after the price pass, so
            // it never takes part in the realignment.
            Entites.Projet projGeneral = new Entites.Projet(-1, (Langue.IsAnglais() ? "General group" : "Groupe générale"), Entites.Projet.TypeLigne.groupe);
            projGeneral.EstUnique = false;
            lstProjetsMateriaux.Add(projGeneral);
            // The grids and the group combo are filled only after all in-memory values above have
            // been changed.
            RemplirTblTotalMateriaux(false, true);
            RemplirTblTotalInstallation(true, true);
            RefreshComboBox(true);
        }

        /// <summary>
        /// Looks up the installation sub-group line that matches both the selected group id and the
        /// selected sub-group id.
        /// </summary>
        private void cmbSousGroupe_SelectedIndexChanged(object sender, EventArgs e)
        {
            Entites.Projet sousGroupeEnCours = lstProjetsInstallation.Find(p => p.IdGroupe == Convert.ToInt32(cmbGroupe.SelectedValue) && p.IdSousGroupe == Convert.ToInt32(cmbSousGroupe.SelectedValue) && p.TypeDeLigne == Entites.Projet.TypeLigne.sousgroupe);

            // The note field stays disabled unless no sub-group line exists, which the code treats
            // as a new sub-group.
            txtNotePose.Enabled = false;

            // A sub-group with no product clears the flat-rate product box; one with a product
            // shows that product's number.
            if (sousGroupeEnCours != null && sousGroupeEnCours.IdProduit == 0)
                txtProduitForf.ResetText();
            else if (sousGroupeEnCours != null && sousGroupeEnCours.IdProduit > 0)
            {
                txtProduitForf.Text = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(sousGroupeEnCours.IdProduit).numero;
            }
            else if (sousGroupeEnCours == null)//Nouveau sous groupe
            {
                txtNotePose.Enabled = true;
            }

            // The note is only overwritten when the sub-group has one, so otherwise the text
            // already in the box stays.
            if(sousGroupeEnCours != null &&  !string.IsNullOrWhiteSpace(sousGroupeEnCours.Note))
            {
                txtNotePose.Text = sousGroupeEnCours.Note;
            }
        }

        /// <summary>
        /// Decides on closing whether pending changes require regenerating the quote grid, or
        /// whether only the closing price check should run.
        /// </summary>
        private void frmGenererSoumission_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Transaction types other than quotes and sales slips close with no check at all.
            if (transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission && transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.bonDeVente)
                return;

            // Any pending deletion or edit flag sends the close through the change analysis below.
            if (lstSupprimerInstallationTransaction.Count > 0 || lstSupprimerLigneTransaction.Count > 0 || isModify)
            {
                bool bCreerGroupeForfaitaire = true;

                // Remplir les tables
                if (customTabOutil.SelectedTab == tabInstallation)
                {
                    // The tables are refilled before the checks so that the lists reflect the
                    // current grid edits; the tab being shown changes only the second argument
                    // passed.
                    if (refreshInstallation) RemplirTblTotalInstallation(true);
                    if (refreshMateriaux) RemplirTblTotalMateriaux(true, false);
                }
                else
                {
                    if (refreshInstallation) RemplirTblTotalInstallation(true, false);
                    if (refreshMateriaux) RemplirTblTotalMateriaux(true);
                }

                // Vérifier si tous les items à supprimer sont associés avec un autre item à la table. S'ils ne le sont pas, créer un groupe forfaitaire
                bool bEnleverInstallationTrouver = false;
                // Distinct avoids checking a deleted line id more than once.
                foreach (var idligne in lstSupprimerLigneTransaction.Distinct())
                {
                    // Vérifier qu'un produit réfère à l'id de la ligne à supprimer
                    if ((lstProjetsInstallation.Find(p => p.IdLigneTransaction == idligne && (p.TypeDeLigne == Projet.TypeLigne.produits || p.TypeDeLigne == Projet.TypeLigne.sousgroupe)) != null) ||
                        (lstProjetsMateriaux.Find(p => p.IdLigneTransaction == idligne && p.TypeDeLigne == Projet.TypeLigne.produits) != null))
                    {
                        continue;
                    }

                    // The first deleted id that no remaining line references forces regeneration
                    // and marks the close as being caused by a removal.
                    bCreerGroupeForfaitaire = false;
                    bEnleverInstallationTrouver = true;
                    break;
                }

                // Deleted installation ids are checked only when no unreferenced transaction line
                // was already found.
                if (!bEnleverInstallationTrouver)
                {
                    foreach (var idinstallation in lstSupprimerInstallationTransaction.Distinct())
                    {
                        if (lstProjetsInstallation.Find(v => v.IdLigneInstallation == idinstallation && v.TypeDeLigne == Projet.TypeLigne.produits) != null)
                        {
                            continue;
                        }

                        bCreerGroupeForfaitaire = false;
                        bEnleverInstallationTrouver = true;
                        break;
                    }
                }

                // Nouveau item trouvé
                if (isModify && (lstProjetsMateriaux.Find(pr => pr.IdLigneTransaction > 0) != null || lstProjetsInstallation.Find(pr => pr.IdLigneTransaction > 0) != null))
                {                    
                    bCreerGroupeForfaitaire = false;
                }

                // Despite its name, when the flag stays true only the closing price check runs; a
                // false flag leads to regeneration.
                if (!bCreerGroupeForfaitaire)
                {
                    // A sales slip whose change is not an unreferenced removal lets the user
                    // choose; removals and quotes regenerate without asking.
                    if (Entites.Transaction.TypeDeTransaction.bonDeVente == transactionEnCours.TypeTransaction && !bEnleverInstallationTrouver )
                    {
                        string message = string.Empty;
                        message = (Langue.IsAnglais() ? "Some changes have been made in the current window. Would you like to update the quotation grid to reflect current changes?"
                                : "Certains changements importants ont été effectués dans la fenêtre en cours. Désirez-vous mettre à jour la grille de soumission pour réfléter les changements actuels?");
                        if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                        {
                            // Cancel is set before the regeneration call, so the form stays open
                            // unless that call sets fermerFenetre.
                            ignorerMessageGenerer = true;
                            e.Cancel = true;
                            qitmGenerer_MenuItemActivated(null, null);
                            if (fermerFenetre)
                                e.Cancel = false;
                        }
                    }
                    else
                    {
                        string message = string.Empty;
                        message = (Langue.IsAnglais() ? "Some changes have been made in the current window. The quotation grid will be updated to reflect those changes"
                                : "Certains changements importants ont été effectués dans la fenêtre en cours. La grille de la soumission sera mise à jour pour refléter ces changements.");
                        // fermerFenetre is reset first, so the close proceeds only if the
                        // regeneration sets it again.
                        fermerFenetre = false;
                        MessageBox.Show(message, "Attention");
                        e.Cancel = true;
                        qitmGenerer_MenuItemActivated(null, null);
                        if (fermerFenetre)
                            e.Cancel = false;
                    }
                }
                else
                {
                    // The closing price check is skipped when fermerFenetre is already set.
                    if (!fermerFenetre)
                    {
                        VerifierPrixFermeture();
                    }
                }
            }
            else
            {
                // With no pending change, the same closing price check applies.
                if (!fermerFenetre)
                    VerifierPrixFermeture();
            }
        }

        /// <summary>
        /// Runs only after the user edits the field. A negative cost is clamped to 0, and the value
        /// is reformatted as currency.
        /// </summary>
        private void txtCout_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtCout.Modified)
                return;

            decimal cout = Methodes.champDecimal(txtCout.Text);
            if (cout < 0) cout = 0;
            txtCout.Text = cout.ToString("C");

            // Marking the markup field as modified and validating it recomputes the price from the
            // new cost and the existing markup.
            txtMaj.Modified = true;
            txtMaj_Validating(null, null);

            // Clearing Modified stops the same edit from being processed again on the next
            // validation.
            txtCout.Modified = false;
        }

        /// <summary>
        /// Normalizes an edited price, passes it through the authorization check when the product
        /// has stock, then derives the markup from it.
        /// </summary>
        private void txtPrix_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtPrix.Modified)
                return;

            var prix = Methodes.champDecimal(txtPrix.Text);
            if (prix < 0) prix = 0;
            
            Produit? prod = null;
            Stock? stock = null;
            Categories? cat = null;
            // The product is looked up by the trimmed number typed in the product box; without a
            // product, stock or category, no authorization check happens.
            if (!string.IsNullOrWhiteSpace(txtProduit.Text))
                prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtProduit.Text.Trim());
            if (prod != null)
            {
                cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParIdProduit(prod.id);
            }

            if (stock != null)
            {
                decimal coutMinimum = 0m;
                // The price is passed by reference, so the authorization check may replace the
                // value entered by the user before it is displayed.
                Methodes.ValiderPrixAvecAuthorization(stock, Methodes.champDecimal(txtCout.Text), ref prix, ref coutMinimum, cat, Convert.ToDecimal(stock.PrixDetail), 0, Convert.ToDecimal(stock.prixTransport));
            }

            txtPrix.Text = prix.ToString("C");
            txtPrix.Modified = false;

            // Markup is profit over cost. For example, cost 80 and price 100 give 20 / 80 = 0.25,
            // shown with two decimals as a percentage; a zero cost shows 100 %.
            decimal nouProfit = prix - Methodes.champDecimal(txtCout.Text.Trim());
            decimal pourcentage = 1;
            if (Methodes.champDecimal(txtCout.Text.Trim()) != 0)
                pourcentage = nouProfit / Methodes.champDecimal(txtCout.Text.Trim());

            txtMaj.Text = pourcentage.ToString("P2");
                
        }

        private void txtCout_Enter(object sender, EventArgs e)
        {
            // Keeps the numeric value the field held when focus arrived in its Tag.
            txtCout.Tag = Methodes.champDecimal(txtCout.Text.Trim());
        }

        private void txtPrix_Enter(object sender, EventArgs e)
        {
            // Keeps the numeric value the price field held when focus arrived in its Tag.
            txtPrix.Tag = Methodes.champDecimal(txtPrix.Text.Trim());
        }

        private void cmbGroupe_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void txtLogement_TextChanged(object sender, EventArgs e)
        {
            // Any edit restores the default window background, removing whatever highlight color
            // the field had.
            txtLogement.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Derives the price from cost and markup. The entry is read as a percentage number and
        /// rounded to two decimals, so "12.5" gives 0.125, which rounds away from zero to 0.13.
        /// </summary>
        private void txtMaj_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtMaj.Modified || string.IsNullOrWhiteSpace(txtMaj.Text))
                return;

            decimal pourcentageMajore = Math.Round(Methodes.champDecimal(txtMaj.Text.Trim()) / 100, 2, MidpointRounding.AwayFromZero);
            // A negative markup is ignored and leaves both fields unchanged.
            if (pourcentageMajore < 0) return;

            pourcentageMajore += 1;
            // For example, markup 0.25 becomes a factor of 1.25, and cost 80 gives a price of
            // 100.00.
            decimal nouPrix = Math.Round(Methodes.champDecimal(txtCout.Text.Trim()) * pourcentageMajore, 2, MidpointRounding.AwayFromZero);

            Produit? prod = null;
            Stock? stock = null;
            Categories? cat = null;
            if (!string.IsNullOrWhiteSpace(txtProduit.Text))
                prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtProduit.Text.Trim());
            if (prod != null)
            {
                cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParIdProduit(prod.id);
            }

            // The price goes through the same authorization check as in the price field.
            if (stock != null)
            {
                decimal coutMinimum = 0m;
                Methodes.ValiderPrixAvecAuthorization(stock, Methodes.champDecimal(txtCout.Text), ref nouPrix, ref coutMinimum, cat, Convert.ToDecimal(stock.PrixDetail), 0, Convert.ToDecimal(stock.prixTransport));
            }

            // The markup is recomputed from the price actually kept, so the box reflects any
            // change made by the authorization check.
            txtPrix.Text = nouPrix.ToString("C");
            decimal nouProfit = nouPrix - Methodes.champDecimal(txtCout.Text.Trim());

            if (Methodes.champDecimal(txtCout.Text.Trim()) != 0)
                pourcentageMajore = nouProfit / Methodes.champDecimal(txtCout.Text.Trim());
            else
                pourcentageMajore = 1;

            txtMaj.Text = pourcentageMajore.ToString("P2");
        }

        private void txtCout_TextChanged(object sender, EventArgs e)
        {
            txtCout.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Runs on every validation, edited or not. IdentifierProduitEnCours fills the product,
        /// stock and category by reference.
        /// </summary>
        private void txtQuantite_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            decimal quantite = Methodes.champDecimal(txtQuantite.Text.Trim());
            Produit? prod = null;
            Stock? stock = null;
            Categories? cat = null;
            IdentifierProduitEnCours(ref prod, ref stock, ref cat, true);

            // Discount categories allow only zero or negative quantities, and other categories
            // only zero or positive ones. For example, -3 on a normal product or 2 on a discount
            // both become 0.
            if (cat != null && cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.escompte && quantite < 0)
                quantite = 0m;
            else if (cat != null && cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.escompte && quantite > 0)
                quantite = 0;

            // AjusterQuantite may further change the clamped quantity before it is written back as
            // text.
            Methodes.AjusterQuantite(prod, stock, cat, ref quantite, false, false);
            txtQuantite.Text = Methodes.DecimalToString(quantite);
        }

        private void dgvGroupesIns_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicking content in the unit column commits the cell edit immediately; the row bound
            // comes from the installation list count.
            if (e.RowIndex > -1 && e.RowIndex < lstProjetsInstallation.Count && dgvGroupesIns.Columns[e.ColumnIndex].Name == ColUniteIns.Name)
            {
                dgvGroupesIns.EndEdit();
            }
        }

        #region Bouton
        private void chkAffNotesInstallations_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling the notes display refills the installation table.
            RemplirTblTotalInstallation(false);
        }

        private void chkAffNotesMateriaux_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling the notes display refills the materials table.
            RemplirTblTotalMateriaux(false);
        }

        /// <summary>
        /// Creates one or more preparation slips from the selected group's material products, after
        /// authorization and user confirmation.
        /// </summary>
        private void btnGenererBonLivraison_Click(object sender, EventArgs e)
        {
            if (!frmAutorisation.Autoriser("FactureBonDeLivraison"))
                return;

            // The group must match the combo on both its trimmed, case-insensitive name and its
            // id.
            Projet? groupeSelectionne = lstProjetsMateriaux.Find(p => p.TypeDeLigne == Projet.TypeLigne.groupe && p.NomGroupe.Trim().ToUpper() == cmbGroupe.Text.Trim().ToUpper()
                                                                && p.IdGroupe == Convert.ToInt32(cmbGroupe.SelectedValue));
            if (groupeSelectionne == null)
            {
                string message = string.Empty;
                if(Langue.IsAnglais())
                    message = "The selected group does not exist, please choose a valid one";
                else
                    message = "Le groupe sélectionné n'existe pas, veuillez en choisir un valide";
                MessageBox.Show(message, "Attention");
                return;
            }

            string message2 = string.Empty;
            string label = string.Empty;

            if (Langue.IsAnglais())
            {
                message2 = "Generate preparation slips for the group " + groupeSelectionne.NomGroupe;
                label = "How many preparation slip do you want to generate (e.g. one preparation slip per unit)?";
            }
            else
            {
                message2 = "Générer des bons de préparation pour le groupe " + groupeSelectionne.NomGroupe;
                label = "Combien de bon de préparation désirez-vous générer (ex : un bon de préparation par unité) ?";
            }
                
            frmInputBox input = new frmInputBox(message2, label, "", 1, true);
           
            input.ShowDialog();

            // A cancelled dialog or an answer of 0 stops here.
            if (!input.Answer.HasValue || input.Answer == 0)
                return;

            // Chercher les projets du groupe sélectionné
            Projet? sousGroupeEnCours = lstProjetsMateriaux.Find(p => p.TypeDeLigne == Projet.TypeLigne.produits && p.IdGroupe == groupeSelectionne.IdGroupe);
            // The group needs at least one product line; its NbrLogement is the limit for the
            // number of slips.
            if (sousGroupeEnCours == null)
                return;

            // For example, asking for 5 slips when that first product line has NbrLogement 4 is
            // refused.
            if (input.Answer > sousGroupeEnCours.NbrLogement)
            {
                string message = string.Empty;
                if (Langue.IsAnglais())
                    message = "The number of units selected is greater than the number of units that can be delivered on products in this group, please choose a valid number of units";
                else
                    message = "Le nombre de logement sélectionné est supérieur au nombre de logement des produits de ce groupe, veuillez sélectionner un nombre de logement valide";

                MessageBox.Show(message, "Attention");
                return;
            }

            Cursor = System.Windows.Forms.Cursors.AppStarting;
            List<VmLivraison> lstALivrer = new List<VmLivraison>();
            
            // Only products that are tied to a transaction line and have a product id become
            // delivery rows.
            lstProjetsMateriaux.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.produits && p.IdGroupe == groupeSelectionne.IdGroupe &&  p.IdLigneTransaction > 0 && p.IdProduit > 0).ForEach(dtl => lstALivrer.Add(dtl.ToVmLivraison()));

            bool bRefreshTable = false;
            string msgProdNonSelectionnes = string.Empty;
            // Lines flagged IgnorerPourLivraison are named in the confirmation message so that the
            // user can stop before any slip is created.
            foreach (Projet dtl in lstProjetsMateriaux.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.produits && p.IdGroupe == groupeSelectionne.IdGroupe && p.IdLigneTransaction > 0 && p.IdProduit > 0 && p.IgnorerPourLivraison))
            {
                msgProdNonSelectionnes += dtl.NumeroProduit + " : " + dtl.Description + Environment.NewLine;
            }

            if (!string.IsNullOrWhiteSpace(msgProdNonSelectionnes))
            {
                string message = Langue.IsAnglais() ? ("The following items will not be on the preparation slip because their maximum quantity that can be shipped in the selected group has been reached and/or the detail line linked to this product in the transaction has no quantity reserved and / or the quantity that can be sold on the detail line in the transaction has all been shipped. " +
                    "Would you like to continue? ") : "Les produits suivants ne seront pas transférés dans le bon de préparation car leur quantité maximale pouvant être expédiée dans le groupe sélectionné a été atteinte et/ou la ligne de détail reliée à ce produit dans la transaction n'a pas de quantité réservée et/ou toute la quantité pouvant être vendue sur la ligne de détail dans la transaction a  été expédiée. " + 
                    "Désirez-vous continuer?" + Environment.NewLine + Environment.NewLine + msgProdNonSelectionnes;
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    Cursor = System.Windows.Forms.Cursors.Default;

                    if (bRefreshTable)
                        RemplirTblTotalMateriaux(true);

                    return; 
                }
            }

            // Removes any null entries before the emptiness check.
            lstALivrer = lstALivrer.Where(p => p != null).ToList();

            Cursor = System.Windows.Forms.Cursors.Default;

            if (lstALivrer.Count == 0)
            {
                string message = "Il n'existe aucun produit pouvant être transféré dans un bon de préparation";
                if (Langue.IsAnglais())
                    message = "There is no product that can be transferred in a preparation slip";
                MessageBox.Show(message, "Attention");

                if (bRefreshTable)
                    RemplirTblTotalMateriaux(true);

                return;
            }

            // The user picks the lines and quantities in this dialog; cancelling it ends without
            // creating slips.
            frmGenererLivraisonOutilConception vmPreparation = new frmGenererLivraisonOutilConception(lstALivrer, Convert.ToInt32(input.Answer));
            vmPreparation.ShowDialog();

            if (vmPreparation.Cancel)
            {
                if (bRefreshTable)
                    RemplirTblTotalMateriaux(true);

                return;
            }

            lstALivrer = vmPreparation.lstDetails.FindAll(m => m.Selectionne);

            // With delivery tracking disabled, slips are created directly with the disabled
            // delivery type, without asking for a delivery choice.
            if (Singleton.GetInstance.Parametre.DesactiverSuiviLivraison == true)
            {
                for (int iNb = 0; iNb < Convert.ToInt32(input.Answer); iNb++)
                {
                    // Quantities are reset before each slip so that every slip starts from the
                    // maximum deliverable quantity with nothing shipped.
                    lstALivrer.ForEach(l => l.QteALiv = l.QteMaxALiv);
                    lstALivrer.ForEach(l => l.QteExp = 0);

                    frmBonPreparation formPreparation = new frmBonPreparation(transactionEnCours.IdTransaction, lstALivrer, groupeSelectionne.IdProjet, Entites.Livraisons.TypeLivraison.desactiver);
                    if (!formPreparation.IsDisposed)
                        formPreparation.ShowDialog();
                }
            }
            else
            {
                 frmChoixLivraison choixEvenement = new frmChoixLivraison(transactionEnCours, lstALivrer);
                choixEvenement.ShowDialog();

                // A choice of -5 ends without creating slips.
                if (choixEvenement.Choix == -5)
                {
                    if (bRefreshTable)
                        RemplirTblTotalMateriaux(true);

                    return;
                }

                for (int i = 0; i < Convert.ToInt32(input.Answer); i++)
                {
                    lstALivrer.ForEach(l => l.QteALiv = l.QteMaxALiv);
                    lstALivrer.ForEach(l => l.QteExp = 0);

                    // The chosen value is cast directly to the delivery type passed to each slip.
                    frmBonPreparation formPreparation = new frmBonPreparation(transactionEnCours.IdTransaction, lstALivrer, groupeSelectionne.IdProjet, (Entites.Livraisons.TypeLivraison)choixEvenement.Choix);
                    if (!formPreparation.IsDisposed)
                        formPreparation.ShowDialog();
                }
            }

            // The materials table is refilled after the slips so that it shows the new shipped
            // quantities.
            RemplirTblTotalMateriaux(true);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container before the base form releases its own
            // resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
