/*
 * Adds one product line, typed into the entry fields, to a named group of the current submission,
 * on either the materials tab or the installation tab. Checks run first, and each failure shows a
 * French or English message, chosen by Langue.IsAnglais, then returns before the product line is
 * saved. For a group that already exists, the new line is numbered after the highest order number
 * of the group, or of its sub-group on the installation tab. An unknown group name creates a group
 * line in both the materials and installation categories, with ids taken from the currentCount and
 * currentCountIns counters. Saved lines go through Insert and into the in-memory lists that later
 * lookups search, then the totals grid is refilled, isModify is set and the form is reset for the
 * next entry.
 */
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraRichEdit;
using DevExpress.XtraScheduler;
using MailKit.Net.Smtp;
using Microsoft.VisualBasic.PowerPacks;
using Microsoft.Web.WebView2.Core;
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using Resources = RENSATIX.Properties.Resources;

namespace RENSATIX
{
    public partial class frmGenererSoumission : QRibbonForm
    {
        /// <summary>
        /// Checks run in a fixed order: description, unit, product number, then the checks of the
        /// selected tab. The first failure stops the click, and for most failures it also
        /// highlights and focuses the field at fault.
        /// </summary>
        private void btnEnregistrerDansLeGroupe_Click(object sender, EventArgs e)
        {
            // A description made only of spaces counts as missing.
            if (string.IsNullOrWhiteSpace(txtDescription.Text.Trim()))
            {
                string message = string.Empty;

                if (Langue.IsAnglais())
                    message = "You must enter a description";
                else
                    message = "Veuillez spécifier une description";

                // The background colour flags the field, and focus moves there before the modal
                // message so the cursor is in it once the message is closed.
                txtDescription.BackColor = Util.GetCouleurTextbox;
                txtDescription.Focus();
                MessageBox.Show(message, "Attention");
            }
            else if (!string.IsNullOrWhiteSpace(txtQuantite.Text) && Methodes.champDecimal(txtQuantite.Text.Trim()) != 0 && cmbUM.SelectedIndex == 0)
            {
                // A unit is demanded only when a non-zero quantity was typed, and index 0 of cmbUM
                // counts as no unit. Example: a quantity of 12 with the first entry still selected
                // is refused, while an empty or zero quantity passes.
                string message = string.Empty;

                if (Langue.IsAnglais())
                    message = "You must enter a measure unit";
                else
                    message = "Veuillez sélectionner une unité de mesure";

                MessageBox.Show(message, "Attention");
            }
            else 
            {
                // The product number is optional. When it is empty, produit stays null, the line
                // is saved with product id 0, and every duplicate check below matches on id 0 in
                // that case.
                Produit produit = null;
                if (!string.IsNullOrEmpty(txtProduit.Text.Trim()))
                {
                    // A null result means the typed number matched no product, which stops the
                    // save before anything is written.
                    produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtProduit.Text.Trim(), null, null, true);

                    if (produit == null)
                    {
                        string message = string.Empty;

                        if (Langue.IsAnglais())
                            message = "You must enter a valid product number";
                        else
                            message = "Veuillez entrer un numéro de produit valide";

                        txtProduit.BackColor = Util.GetCouleurTextbox;
                        txtProduit.Focus();
                        MessageBox.Show(message, "Attention");
                        return;
                    }
                }

                // Only these two tabs save anything. With any other tab selected, the click goes
                // straight to setting isModify and resetting the form.
                if (customTabOutil.SelectedTab == tabMateriau)
                {
                    // A group name that is typed rather than picked leaves SelectedItem null.
                    // Setting SelectedValue to the IdGroupe of the matching group line lines the
                    // combo up, so the id-based lookups below see that group.
                    if (lstProjetsMateriaux.Find(p => p.TypeDeLigne == Projet.TypeLigne.groupe && p.NomGroupe == cmbGroupe.Text.Trim()) != null && cmbGroupe.SelectedItem == null)
                    {
                        cmbGroupe.SelectedValue = lstProjetsMateriaux.Find(p => p.TypeDeLigne == Projet.TypeLigne.groupe && p.NomGroupe == cmbGroupe.Text.Trim()).IdGroupe;
                    }
                    // A group counts as existing only when one group line matches both the typed
                    // name and the selected id. Otherwise the else branch creates a new group.
                    // Convert.ToInt32 turns a null SelectedValue into 0.
                    if (lstProjetsMateriaux.Find(p => p.NomGroupe == cmbGroupe.Text.Trim() && p.TypeDeLigne == Projet.TypeLigne.groupe && p.IdGroupe == Convert.ToInt32(cmbGroupe.SelectedValue)) != null)
                    {
                        // Any product line of the group serves as the reference for the unit
                        // count. If the materials side has none yet, the same group id is searched
                        // on the installation side, either for a product outside any sub-group or
                        // for a sub-group line.
                        Projet projetProduits = lstProjetsMateriaux.Find(p => p.TypeDeLigne == Projet.TypeLigne.produits && p.IdGroupe == Convert.ToInt32(cmbGroupe.SelectedValue));

                        if(projetProduits == null)
                            projetProduits = lstProjetsInstallationGlobal.Find(p => ((p.TypeDeLigne == Projet.TypeLigne.produits && p.IdSousGroupe==0) || p.TypeDeLigne == Projet.TypeLigne.sousgroupe ) && p.IdGroupe == Convert.ToInt32(cmbGroupe.SelectedValue));
                        // The unit count must match the NbrLogement of the reference line unless
                        // the group id is negative. Example: with a reference of 4, typing 3 is
                        // refused, and a blank field is refused too, because blank passes only
                        // when the reference is 0. Non-numeric text makes Convert.ToInt32 throw.
                        if (projetProduits != null && (((string.IsNullOrWhiteSpace(txtLogement.Text.Trim()) && projetProduits.NbrLogement != 0) ||
                            (!string.IsNullOrWhiteSpace(txtLogement.Text.Trim()) && Convert.ToInt32(txtLogement.Text.Trim()) != projetProduits.NbrLogement)) && projetProduits.IdGroupe >= 0))
                        {
                            string message = string.Empty;

                            if (Langue.IsAnglais())
                                message = "The number of units entered does not match the number of units of the selected group products, please enter a valid number of units";
                            else
                                message = "Le nombre de logement saisi ne correspond pas au nombre de logement des produits dans ce groupe, veuillez saisir le bon nombre de logement";
                            txtLogement.Focus();
                            txtLogement.BackColor = Util.GetCouleurTextbox;
                            MessageBox.Show(message, "Attention");
                            return;
                        }
                        // Duplicate check inside the selected group. Descriptions are compared
                        // trimmed and upper-cased, and the product id must also match (0 on both
                        // sides when no product number was given). Example: "Vis " and "vis" with
                        // no product number collide.
                        if (lstProjetsMateriaux.Find(p => p.TypeDeLigne == Projet.TypeLigne.produits && p.Description.Trim().ToUpper() == txtDescription.Text.Trim().ToUpper() && (produit == null ? p.IdProduit == 0 : p.IdProduit == produit.id) && p.IdGroupe == Convert.ToInt32(cmbGroupe.SelectedValue)) != null)
                        {
                            string message = string.Empty;
                            if (Langue.IsAnglais())
                                message = "The description of this product already exists in the selected group, please enter a different description";
                            else
                                message = "La description de ce produit existe déjà dans le groupe sélectionné, veuillez entrer une description différente";
                            MessageBox.Show(message, "Attention");
                            return;
                        }
                        // The same description and product already present in another non-negative
                        // group, with a different, non-zero unit, blocks the save. Lines with unit
                        // 0 are ignored by this check.
                        if (lstProjetsMateriaux.Find(p => p.TypeDeLigne == Projet.TypeLigne.produits && p.Description.Trim().ToUpper() == txtDescription.Text.Trim().ToUpper() && (produit == null ? p.IdProduit == 0 : p.IdProduit == produit.id) && p.IdGroupe != Convert.ToInt32(cmbGroupe.SelectedValue) && p.IdUnite != Convert.ToInt32(cmbUM.SelectedValue) && p.IdUnite != 0 && p.IdGroupe >= 0 ) != null)
                        {
                            string message = string.Empty;
                            if (Langue.IsAnglais())
                                message = "The unit of measurement of the selected product is different from one of the same product in another group, please select the correct unit of measurement";
                            else
                                message = "L'unité de mesure du produit sélectionné est différent de l'unité de mesure du même produit existant dans un autre groupe, veuillez choisir la bonne unité de mesure";
                            MessageBox.Show(message, "Attention");

                            return;
                        }
                        // These decimals feed both the new line and the equivalence search below,
                        // which needs exact equality of cost and price.
                        decimal cout = Methodes.champDecimal(txtCout.Text);
                        decimal prix = Methodes.champDecimal(txtPrix.Text);

                        // The group line is looked up by name only. The check above already
                        // ensured that a line with this name and the selected id exists.
                        Projet projetGroupe = lstProjetsMateriaux.Find(p => p.NomGroupe == cmbGroupe.Text.Trim() && p.TypeDeLigne == Projet.TypeLigne.groupe);
                        // An empty quantity becomes 0 and an empty unit count becomes 1. The last
                        // constructor argument is true only when the group id is negative, and the
                        // later IdGroupe >= 0 filters keep such groups out of the housing and unit
                        // checks.
                        Projet projet_produit = new Projet(0, idTransaction, projetGroupe.IdGroupe,
                            txtDescription.Text.Trim(), string.IsNullOrWhiteSpace(txtQuantite.Text.Trim()) ? 0 : Methodes.champDecimal(txtQuantite.Text.Trim()), Convert.ToInt32(cmbUM.SelectedValue), string.IsNullOrWhiteSpace(txtLogement.Text.Trim()) ? 1 : Convert.ToInt32(txtLogement.Text.Trim()),
                            Projet.TypeLigne.produits, produit == null ? 0 : produit.id, 0, "",
                            0, Projet.TypeCategorie.materiaux, 0, 0, false, cout, prix,
                            txtNote.Text.Trim(), projetGroupe.IdGroupe < 0 ? true : false);


                        // An equivalent line has the same product, the same exact case-sensitive
                        // description, and the same cost and price, but sits in another group.
                        // Neither line may be flagged EstUnique. When one is found, the new line
                        // shares its IdLigneTransaction.
                        Projet projet_equivalent = lstProjetsMateriaux.Find(p => p.Description == projet_produit.Description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet_produit.IdProduit
                        && p.IdGroupe != projet_produit.IdGroupe && p.Cout == projet_produit.Cout && p.Prix == projet_produit.Prix && !projet_produit.EstUnique && !p.EstUnique);
                        if (projet_equivalent != null)
                        {
                            // NePeutPasModifier, called with true as the third argument, decides
                            // whether the equivalent line is locked. If it is, the save is
                            // refused. If not, the new line takes over its IdLigneTransaction.
                            if (NePeutPasModifier(projet_equivalent, null, true))
                            {
                                string message = string.Empty;

                                if (Langue.IsAnglais())
                                    message = "You can no longer make changes to this product because it is part of a delivery / installation slip or a purchase order";
                                else
                                    message = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de livraison / installation ou une commande";
                                MessageBox.Show(message, "Attention");

                                return;
                            }
                            else
                                projet_produit.IdLigneTransaction = projet_equivalent.IdLigneTransaction;
                        }
                        // Order numbers inside a group come from the MaxOrdreGroupe of the group
                        // line, so the increment must come before the assignment. Example:
                        // MaxOrdreGroupe 5 gives the new line OrdreLigne 6 and leaves the counter
                        // at 6. The group line itself is not saved again here.
                        projetGroupe.MaxOrdreGroupe++;
                        projet_produit.OrdreLigne = projetGroupe.MaxOrdreGroupe;
                        // Insert stores the line. It is then added to lstProjetsMateriaux so that
                        // the duplicate and equivalence checks of the next click can see it.
                        projet_produit.Insert();

                        lstProjetsMateriaux.Add(projet_produit);
                    }
                    else
                    {
                        // New group path. currentCount is incremented first, so the group line and
                        // its first product share the new id.
                        currentCount++;
                        //Groupe
                        Projet projetGroupe = new Projet(0, idTransaction, currentCount, "", 0, 0, 0, Projet.TypeLigne.groupe, 0, 0, cmbGroupe.Text.Trim(), 0, Projet.TypeCategorie.materiaux, 0, 0, false, 0, 0, "", false);
                        decimal cout = Methodes.champDecimal(txtCout.Text);
                        decimal prix = Methodes.champDecimal(txtPrix.Text);
                        // Built with the same defaults as in the existing-group path, except that
                        // the last flag is always false here.
                        Projet projet_produit = new Projet(0, idTransaction, projetGroupe.IdGroupe,
                            txtDescription.Text.Trim(), string.IsNullOrWhiteSpace(txtQuantite.Text.Trim()) ? 0 : Methodes.champDecimal(txtQuantite.Text.Trim()), Convert.ToInt32(cmbUM.SelectedValue), string.IsNullOrWhiteSpace(txtLogement.Text.Trim()) ? 1 : Convert.ToInt32(txtLogement.Text.Trim()),
                            Projet.TypeLigne.produits, produit == null ? 0 : produit.id, 0, "",
                            0, Projet.TypeCategorie.materiaux, 0, 0, false, cout, prix,
                            txtNote.Text.Trim(), false);

                        // Same equivalence rule as in the existing-group path: the same product,
                        // exact description, cost and price in another group, with neither line
                        // flagged EstUnique.
                        Projet projet_equivalent = lstProjetsMateriaux.Find(p => p.Description == projet_produit.Description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet_produit.IdProduit
                        && p.IdGroupe != projet_produit.IdGroupe && p.Cout == projet_produit.Cout && p.Prix == projet_produit.Prix && !projet_produit.EstUnique && !p.EstUnique);
                        if (projet_equivalent != null)
                        {
                            if (NePeutPasModifier(projet_equivalent, null, true))
                            {
                                // Takes back the increment of currentCount, because no group line
                                // was inserted and the next attempt must reuse the same id.
                                currentCount--;
                                string message = string.Empty;

                                if (Langue.IsAnglais())
                                    message = "You can no longer make changes to this product because it is part of a delivery / installation slip or a purchase order";
                                else
                                    message = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de livraison / installation ou une commande";
                                MessageBox.Show(message, "Attention");

                                return;
                            }
                            else
                                projet_produit.IdLigneTransaction = projet_equivalent.IdLigneTransaction;
                        }
                        // The group line is saved only after the equivalence check has passed, so
                        // a refused product leaves no empty group behind.
                        projetGroupe.Insert();

                        lstProjetsMateriaux.Add(projetGroupe);

                        // Each new materials group gets a twin installation group with the same
                        // name, whose id comes from currentCountIns. It is inserted but not added
                        // to any list here. Instead, refreshInstallation is set.
                        currentCountIns++;
                        Projet projetGroupeIns = new Projet(0, idTransaction, currentCountIns, "", 0, 0, 0, Projet.TypeLigne.groupe, 0, 0, cmbGroupe.Text.Trim(), 0, Projet.TypeCategorie.installation, 0, 0, false, 0, 0, "", false);
                        projetGroupeIns.Insert();

                        // The first product of a brand-new group always takes order 1.
                        projet_produit.OrdreLigne = 1;
                        projet_produit.Insert();

                        lstProjetsMateriaux.Add(projet_produit);
                        refreshInstallation = true;
                        insertedNouveauGroupe = true;
                    }
                    // Runs after both the existing-group path and the new-group path of the
                    // materials tab.
                    RemplirTblTotalMateriaux(false, true);
                }
                else if (customTabOutil.SelectedTab == tabInstallation)
                {
                    // The flat-rate product number in txtProduitForf is optional and is matched
                    // against the IdProduit of sub-group lines. A number that matches nothing
                    // stops the save, just as the main product number does.
                    Produit produitForfetaire = null;
                    if (!string.IsNullOrEmpty(txtProduitForf.Text.Trim()))
                    {
                        produitForfetaire = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtProduitForf.Text.Trim(), null, null, true);

                        if (produitForfetaire == null)
                        {
                            string message = string.Empty;

                            if (Langue.IsAnglais())
                                message = "You must enter a valid product number";
                            else
                                message = "Veuillez entrer un numéro de produit valide";

                            txtProduitForf.BackColor = Util.GetCouleurTextbox;
                            txtProduitForf.Focus();
                            MessageBox.Show(message, "Attention");
                            return;
                        }
                    }

                    // Same combo alignment as on the materials tab, this time searching the
                    // installation lines.
                    if (lstProjetsInstallation.Find(p => p.TypeDeLigne == Projet.TypeLigne.groupe && p.NomGroupe == cmbGroupe.Text.Trim()) != null && cmbGroupe.SelectedItem == null)
                    {
                        cmbGroupe.SelectedValue = lstProjetsInstallation.Find(p => p.TypeDeLigne == Projet.TypeLigne.groupe && p.NomGroupe == cmbGroupe.Text.Trim()).IdGroupe;
                    }
                    // Declared outside both branches so that the sub-group refresh at the end can
                    // run whichever path created or found it.
                    Projet projet_sousgroupe = null;
                    // As on the materials tab, an existing group must match both the name and the
                    // selected id.
                    if (lstProjetsInstallation.Find(p => p.NomGroupe == cmbGroupe.Text.Trim() && p.TypeDeLigne == Projet.TypeLigne.groupe && p.IdGroupe == Convert.ToInt32(cmbGroupe.SelectedValue)) != null)
                    {
                        // The reference lookup runs in the opposite order from the materials tab:
                        // installation lines first (a product outside any sub-group, or a
                        // sub-group line), then a materials product of the same group.
                        Projet projet_ligne_installation = lstProjetsInstallation.Find(p => ((p.TypeDeLigne == Projet.TypeLigne.produits && p.IdSousGroupe == 0) || p.TypeDeLigne == Projet.TypeLigne.sousgroupe) && p.IdGroupe == Convert.ToInt32(cmbGroupe.SelectedValue));

                        if (projet_ligne_installation == null)
                            projet_ligne_installation = lstProjetsMateriaux.Find(p => p.TypeDeLigne == Projet.TypeLigne.produits && p.IdGroupe == Convert.ToInt32(cmbGroupe.SelectedValue));

                        // Same unit-count rule as on the materials tab. Example: a reference of 2
                        // with the field left blank is refused, because blank passes only when the
                        // reference is 0.
                        if (projet_ligne_installation != null && (((string.IsNullOrWhiteSpace(txtLogement.Text.Trim()) && projet_ligne_installation.NbrLogement != 0) || (!string.IsNullOrWhiteSpace(txtLogement.Text.Trim()) && Convert.ToInt32(txtLogement.Text.Trim()) != projet_ligne_installation.NbrLogement)) && projet_ligne_installation.IdGroupe >= 0))
                        {
                            string message = string.Empty;

                            if (Langue.IsAnglais())
                                message = "The number of units entered does not match the number of units of the selected group products, please enter a valid number of units";
                            else
                                message = "Le nombre de logement saisi ne correspond pas au nombre de logement des produits dans ce groupe, veuillez saisir le bon nombre de logement";
                            txtLogement.Focus();
                            txtLogement.BackColor = Util.GetCouleurTextbox;
                            MessageBox.Show(message, "Attention");
                            return;
                        }
                        // Refuses a product whose description and product id already exist under
                        // the chosen sub-group. This applies only when a sub-group with a positive
                        // id was picked and its sub-group line, matched on name and flat-rate
                        // product, exists in this group. The product side is searched in
                        // lstProjetsInstallationGlobal.
                        if (cmbSousGroupe.SelectedValue != null && Convert.ToInt32(cmbSousGroupe.SelectedValue) > 0 && lstProjetsInstallation.Find(p => p.TypeDeLigne == Projet.TypeLigne.sousgroupe && p.Description.ToUpper() == cmbSousGroupe.Text.Trim().ToUpper() && (produitForfetaire == null ? p.IdProduit == 0 : p.IdProduit == produitForfetaire.id) && p.IdGroupe == Convert.ToInt32(cmbGroupe.SelectedValue)) != null && lstProjetsInstallationGlobal.Find(p => p.TypeDeLigne == Projet.TypeLigne.produits && p.Description.Trim().ToUpper() == txtDescription.Text.Trim().ToUpper() && (produit == null ? p.IdProduit == 0 : p.IdProduit == produit.id) && p.IdGroupe == Convert.ToInt32(cmbGroupe.SelectedValue) && p.IdSousGroupe == Convert.ToInt32(cmbSousGroupe.SelectedValue)) != null)
                        {
                            string message = string.Empty;
                            if (Langue.IsAnglais())
                                message = "The description of this product already exists in one of the flat rate products, please enter a different description";
                            else
                                message = "La description du produit saisi existe déjà dans l'un des produits de la pose forfaitaire, veuillez entrer une description différente";
                            MessageBox.Show(message, "Attention");
                            return;
                        }
                        // With no sub-group typed, the duplicate search covers only the products
                        // that sit directly in the group (IdSousGroupe 0).
                        if (string.IsNullOrWhiteSpace(cmbSousGroupe.Text.Trim()) && lstProjetsInstallation.Find(p => p.TypeDeLigne == Projet.TypeLigne.produits && p.Description.Trim().ToUpper() == txtDescription.Text.Trim().ToUpper() && (produit == null ? p.IdProduit == 0 : p.IdProduit == produit.id) && p.IdGroupe == Convert.ToInt32(cmbGroupe.SelectedValue) && p.IdSousGroupe == 0) != null)
                        {
                            string message = string.Empty;

                            if (Langue.IsAnglais())
                                message = "The description of this product already exists in the selected group, please enter a different description";
                            else
                                message = "La description de ce produit existe déjà dans le groupe sélectionné, veuillez entrer une description différente";
                            MessageBox.Show(message, "Attention");
                            return;
                        }
                        // A sub-group name that is typed rather than picked (SelectedValue null)
                        // and matches an existing sub-group line of this group with the same
                        // flat-rate product is refused as a duplicate.
                        if (!string.IsNullOrWhiteSpace(cmbSousGroupe.Text.Trim()) && cmbSousGroupe.SelectedValue == null && lstProjetsInstallation.Find(p => p.TypeDeLigne == Projet.TypeLigne.sousgroupe && p.Description.Trim().ToUpper() == cmbSousGroupe.Text.Trim().ToUpper() && (produitForfetaire == null ? p.IdProduit == 0 : p.IdProduit == produitForfetaire.id) && p.IdGroupe == Convert.ToInt32(cmbGroupe.SelectedValue)) != null)
                        {
                            string message = string.Empty;
                            if (Langue.IsAnglais())
                                message = "The description of this flat rate product already exists in the selected group, please enter a different description";
                            else
                                message = "La description de la pose forfaitaire existe déjà dans le groupe sélectionné, veuillez entrer une description de pose forfétaire différente";
                            MessageBox.Show(message, "Attention");
                            return;
                        }

                        // Unit conflict check for products outside any sub-group. It fires only
                        // when the line in the other group also has the same price and cost, a
                        // non-zero unit and a non-negative group id.
                        if (string.IsNullOrWhiteSpace(cmbSousGroupe.Text.Trim()) && lstProjetsInstallation.Find(p => p.TypeDeLigne == Projet.TypeLigne.produits && p.Description.Trim().ToUpper() == txtDescription.Text.Trim().ToUpper() && (produit == null ? p.IdProduit == 0 : p.IdProduit == produit.id) && p.IdUnite != Convert.ToInt32(cmbUM.SelectedValue) && p.IdGroupe != Convert.ToInt32(cmbGroupe.SelectedValue) && p.IdSousGroupe == 0 && p.IdUnite != 0 && p.Prix == Methodes.champDecimal(txtPrix) && p.Cout == Methodes.champDecimal(txtCout) && p.IdGroupe >= 0) != null)
                        {
                            string message = string.Empty;
                            if (Langue.IsAnglais())
                                message = "The unit of measurement of the selected product is different from one of the same product in another group, please select the correct unit of measurement";
                            else
                                message = "L'unité de mesure du produit sélectionné est différent de l'unité de mesure du même produit existant dans un autre groupe, veuillez choisir la bonne unité de mesure";
                            MessageBox.Show(message, "Attention");

                            return;
                        }
                        //Groupe et Sous-groupe
                        Projet projetGroupe = lstProjetsInstallation.Find(p => p.NomGroupe == cmbGroupe.Text.Trim() && p.TypeDeLigne == Projet.TypeLigne.groupe && p.IdGroupe == Convert.ToInt32(cmbGroupe.SelectedValue));
                        // Records whether this click created the sub-group, so that it can be
                        // deleted again if the product is refused further down.
                        var nouveauSousGroupeInserted = false;
                        if (!string.IsNullOrWhiteSpace(cmbSousGroupe.Text.Trim()))
                        {
                            // The stored sub-group description is upper-cased but not trimmed
                            // before the comparison, unlike the check at the top of this branch.
                            projet_sousgroupe = lstProjetsInstallation.Find(p => p.TypeDeLigne == Projet.TypeLigne.sousgroupe && p.Description.ToUpper() == cmbSousGroupe.Text.Trim().ToUpper() && (produitForfetaire == null ? p.IdProduit == 0 : p.IdProduit == produitForfetaire.id) && p.IdGroupe == Convert.ToInt32(cmbGroupe.SelectedValue));

                            // A blank unit count counts as 1 here. Example: a sub-group with
                            // NbrLogement 2 and a blank field gives 1, which is not 2, so the save
                            // is refused.
                            int nbrLogement = string.IsNullOrWhiteSpace(txtLogement.Text.Trim()) ? 1 : Convert.ToInt32(txtLogement.Text.Trim());

                            if (projet_sousgroupe != null && projet_sousgroupe.NbrLogement != nbrLogement)
                            {
                                string message = string.Empty;

                                if (Langue.IsAnglais())
                                    message = "The number of units entered is not the same as the flat rate product units, please enter a valid number of units";
                                else
                                    message = "Le nombre de logement saisi ne correspond pas au nombre de logement du produit forfaitaire, veuillez saisir le même nombre de logement";

                                MessageBox.Show(message, "Attention");
                                txtLogement.BackColor = Util.GetCouleurTextbox;
                                txtLogement.Focus();


                                return;
                            }

                            if (projet_sousgroupe == null)
                            {
                                // The IdSousGroupe filter compares against the value of the
                                // sub-group combo, and a null SelectedValue converts to 0.
                                if (lstProjetsInstallation.Find(p => p.TypeDeLigne == Projet.TypeLigne.sousgroupe && p.Description.Trim().ToUpper() == cmbSousGroupe.Text.Trim().ToUpper() && (produitForfetaire == null ? p.IdProduit == 0 : p.IdProduit == produitForfetaire.id) && p.IdGroupe==Convert.ToInt32(cmbGroupe.SelectedValue) && p.IdSousGroupe == Convert.ToInt32(cmbSousGroupe.SelectedValue)) != null)
                                {
                                    string message = string.Empty;

                                    if (Langue.IsAnglais())
                                        message = "The flat rate product name already exists as a product in the selected group, please enter a different flat rate product name";
                                    else
                                        message = "Le nom de la description de la pose forfaitaire existe déjà comme un produit dans le groupe sélectionné, veuillez entrer une description de pose forfétaire différente";

                                    MessageBox.Show(message, "Attention");

                                    return;
                                }
                                // The new sub-group id is the highest sub-group id stored for this
                                // transaction and group, plus one. Example: a last id of 3 gives
                                // 4. Quantity, unit and unit count come from the same fields as
                                // the product, and the note comes from txtNotePose.
                                projet_sousgroupe = new Projet(0, idTransaction, projetGroupe.IdGroupe,
                                cmbSousGroupe.Text.Trim(), string.IsNullOrWhiteSpace(txtQuantite.Text.Trim()) ? 0 : Methodes.champDecimal(txtQuantite.Text.Trim()), Convert.ToInt32(cmbUM.SelectedValue), string.IsNullOrWhiteSpace(txtLogement.Text.Trim()) ? 1 : Convert.ToInt32(txtLogement.Text.Trim()),
                                Projet.TypeLigne.sousgroupe, produitForfetaire == null ? 0 : produitForfetaire.id, 0, "",
                                0, Projet.TypeCategorie.installation, Singleton.GetInstance.GetDatabase.GetFacturation.GetLastIdSousGroupeInstallationParIdTransactionEtIdGroupe(transactionEnCours.IdTransaction, Convert.ToInt32(cmbGroupe.SelectedValue)) + 1, 0, false, 0, 0,
                                txtNotePose.Text.Trim(), projetGroupe.IdGroupe < 0 ? true : false);

                                // The sub-group line takes the next order number in the group,
                                // just as a product placed directly in the group would.
                                projetGroupe.MaxOrdreGroupe++;
                                projet_sousgroupe.OrdreLigne = projetGroupe.MaxOrdreGroupe;
                                projet_sousgroupe.Insert();
                                // After Insert, the MaxOrdreGroupe of the sub-group is read back
                                // from the database as the last line order within this group and
                                // sub-group. Products placed inside the sub-group are numbered
                                // from that value.
                                projet_sousgroupe.MaxOrdreGroupe = Singleton.GetInstance.GetDatabase.GetFacturation.GetLastOrdreLigneInstallationParGroupeEtSousGroupe(idTransaction, projetGroupe.IdGroupe, projet_sousgroupe.IdSousGroupe);
                                // The line goes into lstProjetsInstallationGlobal, which the
                                // product linking below and the sub-group check at the top of this
                                // branch search.
                                lstProjetsInstallationGlobal.Add(projet_sousgroupe);
                                nouveauSousGroupeInserted = true;
                            }


                        }
                        // These values feed both the new line and the sub-group linking below,
                        // which needs exact equality of cost and price.
                        decimal cout = Methodes.champDecimal(txtCout.Text);
                        decimal prix = Methodes.champDecimal(txtPrix.Text);
                        //Produit
                        Projet projet_produit = new Projet(0, idTransaction, projetGroupe.IdGroupe,
                            txtDescription.Text.Trim(), string.IsNullOrWhiteSpace(txtQuantite.Text.Trim()) ? 0 : Methodes.champDecimal(txtQuantite.Text.Trim()), Convert.ToInt32(cmbUM.SelectedValue), string.IsNullOrWhiteSpace(txtLogement.Text.Trim()) ? 1 : Convert.ToInt32(txtLogement.Text.Trim()),
                            Projet.TypeLigne.produits, produit == null ? 0 : produit.id, 0, "",
                            0, Projet.TypeCategorie.installation, projet_sousgroupe == null ? 0 : projet_sousgroupe.IdSousGroupe, 0, false, cout, prix,
                            txtNote.Text.Trim(), projetGroupe.IdGroupe < 0 ? true : false);

                        // The installation equivalence ignores cost and price, unlike the
                        // materials tab. When a sub-group is involved, the equivalent line must
                        // also sit in a sub-group. NePeutPasModifier is called here without the
                        // third argument.
                        Projet projet_equivalent = lstProjetsInstallation.Find(p => p.Description == projet_produit.Description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet_produit.IdProduit && p.IdGroupe != projet_produit.IdGroupe && !projet_produit.EstUnique && !p.EstUnique && (projet_sousgroupe != null ? p.IdSousGroupe > 0 : true));
                        if (projet_equivalent != null)
                        {
                            if (NePeutPasModifier(projet_equivalent, null))
                            {
                                // Rolls back a sub-group created by this click by removing it from
                                // the list and deleting it. A sub-group that already existed is
                                // left as is.
                                if (nouveauSousGroupeInserted)
                                {
                                    lstProjetsInstallationGlobal.Remove(projet_sousgroupe);
                                    projet_sousgroupe.Delete();
                                }
                                string message = string.Empty;
                                if (Langue.IsAnglais())
                                    message = "You cannot bring changes to this product because it is part of an installation work order";
                                else
                                    message = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";
                                MessageBox.Show(message, "Attention");

                                return;
                            }
                            else
                                projet_produit.IdLigneTransaction = projet_equivalent.IdLigneTransaction;
                        }
                        // A product inside a sub-group of a non-negative group can share its
                        // installation line with the same product in another sub-group that has
                        // the same name and flat-rate product.
                        if (projet_sousgroupe != null && projet_sousgroupe.IdGroupe >= 0)
                        {
                            // The candidate is an already saved line (IdLigneTransaction > 0) in
                            // any sub-group, with the same product id, the same upper-cased
                            // description and the same cost and price, where neither line is
                            // flagged EstUnique.
                            Projet projetMemeProdDIffSG = lstProjetsInstallationGlobal.Find(p => p.TypeDeLigne == Projet.TypeLigne.produits && p.IdSousGroupe > 0 && p.IdProduit == projet_produit.IdProduit && p.Description.ToUpper() == projet_produit.Description.ToUpper() && p.Cout == projet_produit.Cout && p.Prix == projet_produit.Prix && p.IdLigneTransaction > 0 && !p.EstUnique && !projet_produit.EstUnique);

                            if (projetMemeProdDIffSG != null && projetMemeProdDIffSG.IdLigneInstallation>0)
                            {
                                // This is the sub-group line of the candidate, found by its group
                                // and sub-group ids.
                                Projet ancienSousGroupe = lstProjetsInstallation.Find(p => p.TypeDeLigne == Projet.TypeLigne.sousgroupe && p.IdSousGroupe == projetMemeProdDIffSG.IdSousGroupe && p.IdGroupe == projetMemeProdDIffSG.IdGroupe);

                                // The link is made only when both sub-groups have the same
                                // trimmed, upper-cased name and the same flat-rate product.
                                if (projet_sousgroupe.Description.Trim().ToUpper() == ancienSousGroupe.Description.Trim().ToUpper() && ancienSousGroupe.IdProduit==projet_sousgroupe.IdProduit)
                                {
                                    projet_produit.IdLigneInstallation = projetMemeProdDIffSG.IdLigneInstallation;
                                }
                            }
                            
                                // Products in a sub-group are numbered from the MaxOrdreGroupe of
                                // the sub-group, and OrdreSousGroupe records where the sub-group
                                // sits in the group. Example: a sub-group at OrdreLigne 7 with
                                // MaxOrdreGroupe 2 gives the product OrdreLigne 3 and
                                // OrdreSousGroupe 7.
                                projet_sousgroupe.MaxOrdreGroupe++;
                            projet_produit.OrdreLigne = projet_sousgroupe.MaxOrdreGroupe;
                            projet_produit.OrdreSousGroupe = projet_sousgroupe.OrdreLigne;
                        }
                        else if (projet_sousgroupe != null && projet_produit.IdGroupe < 0)
                        {
                            // For a negative group id, the same sub-group ordering applies without
                            // any attempt to share an installation line.
                            projet_sousgroupe.MaxOrdreGroupe++;
                            projet_produit.OrdreLigne = projet_sousgroupe.MaxOrdreGroupe;
                            projet_produit.OrdreSousGroupe = projet_sousgroupe.OrdreLigne;
                        }

                        else
                        {
                            // With no sub-group, the product is numbered in the group as on the
                            // materials tab, and OrdreSousGroupe is 0.
                            projetGroupe.MaxOrdreGroupe++;
                            projet_produit.OrdreLigne = projetGroupe.MaxOrdreGroupe;
                            projet_produit.OrdreSousGroupe = 0;
                        }
                        // The product is saved and added to the global installation list once all
                        // of its order fields are set.
                        projet_produit.Insert();

                        lstProjetsInstallationGlobal.Add(projet_produit);

                    }
                    else
                    {
                        // New installation group. currentCountIns is incremented first, so the
                        // group line, any sub-group and the product all use the new id.
                        currentCountIns++;
                        //Groupe
                        Projet projetGroupe = new Projet(0, idTransaction, currentCountIns, "", 0, 0, 0, Projet.TypeLigne.groupe, 0, 0, cmbGroupe.Text.Trim(), 0, Projet.TypeCategorie.installation, 0, 0, false, 0, 0, "", false);



                        // projet_sousgroupe is still null on this path, so any typed sub-group
                        // name creates a new sub-group line.
                        if (!string.IsNullOrWhiteSpace(cmbSousGroupe.Text.Trim()))
                        {

                            if (projet_sousgroupe == null)
                            {
                                // The sub-group id is the last stored id for the transaction and
                                // the selected combo value, plus one. This constructor call passes
                                // an extra 1 before the last flag, as the product below does.
                                projet_sousgroupe = new Projet(0, idTransaction, projetGroupe.IdGroupe,
                                cmbSousGroupe.Text.Trim(), string.IsNullOrWhiteSpace(txtQuantite.Text.Trim()) ? 0 : Methodes.champDecimal(txtQuantite.Text.Trim()), Convert.ToInt32(cmbUM.SelectedValue), string.IsNullOrWhiteSpace(txtLogement.Text.Trim()) ? 1 : Convert.ToInt32(txtLogement.Text.Trim()),
                                Projet.TypeLigne.sousgroupe, produitForfetaire == null ? 0 : produitForfetaire.id, 0, "",
                                0, Projet.TypeCategorie.installation, Singleton.GetInstance.GetDatabase.GetFacturation.GetLastIdSousGroupeInstallationParIdTransactionEtIdGroupe(transactionEnCours.IdTransaction, Convert.ToInt32(cmbGroupe.SelectedValue)) + 1, 0, false, 0, 0,
                                txtNotePose.Text.Trim(), 1, false);

                                // The sub-group is saved before its group line, which is inserted
                                // only further down. It is deleted again if the product is
                                // refused.
                                projet_sousgroupe.Insert();
                                lstProjetsInstallationGlobal.Add(projet_sousgroupe);
                            }
                        }
                        decimal cout = Methodes.champDecimal(txtCout.Text);
                        decimal prix = Methodes.champDecimal(txtPrix.Text);
                        //Produit
                        Projet projet_produit = new Projet(0, idTransaction, projetGroupe.IdGroupe,
                            txtDescription.Text.Trim(), string.IsNullOrWhiteSpace(txtQuantite.Text.Trim()) ? 0 : Methodes.champDecimal(txtQuantite.Text.Trim()), Convert.ToInt32(cmbUM.SelectedValue), string.IsNullOrWhiteSpace(txtLogement.Text.Trim()) ? 1 : Convert.ToInt32(txtLogement.Text.Trim()),
                            Projet.TypeLigne.produits, produit == null ? 0 : produit.id, 0, "",
                            0, Projet.TypeCategorie.installation, projet_sousgroupe == null ? 0 : projet_sousgroupe.IdSousGroupe, 0, false, cout, prix,
                            txtNote.Text.Trim(), 1, false);


                        // Same installation equivalence as in the existing-group path: cost and
                        // price are not compared, and a sub-group product needs an equivalent that
                        // is also in a sub-group.
                        Projet projet_equivalent = lstProjetsInstallation.Find(p => p.Description == projet_produit.Description && p.TypeDeLigne == Projet.TypeLigne.produits && p.IdProduit == projet_produit.IdProduit && p.IdGroupe != projet_produit.IdGroupe && !p.EstUnique && !projet_produit.EstUnique && (projet_sousgroupe != null ? p.IdSousGroupe > 0 : true));
                        if (projet_equivalent != null)
                        {

                            if (NePeutPasModifier(projet_equivalent, null))
                            {
                                // On this path any non-null sub-group was created by this click,
                                // so it is always rolled back on refusal.
                                if (projet_sousgroupe != null)
                                {

                                    lstProjetsInstallationGlobal.Remove(projet_sousgroupe);
                                    projet_sousgroupe.Delete();
                                }
                                string message = string.Empty;

                                if (Langue.IsAnglais())
                                    message = "You cannot bring changes to this product because it is part of an installation work order";
                                else
                                    message = "Vous ne pouvez plus apporter des modifications à ce produit car il fait parti d'un bon de commande poseur";
                                MessageBox.Show(message, "Attention");

                                return;
                            }
                            else
                                projet_produit.IdLigneTransaction = projet_equivalent.IdLigneTransaction;
                        }
                        // The product records the position of the sub-group, then it tries the
                        // same installation-line sharing as in the existing-group path.
                        if (projet_sousgroupe != null && !projet_sousgroupe.EstUnique)
                        {
                            projet_produit.OrdreSousGroupe = projet_sousgroupe.OrdreLigne;

                            Projet projetMemeProdDIffSG = lstProjetsInstallationGlobal.Find(p => p.TypeDeLigne == Projet.TypeLigne.produits && p.IdSousGroupe > 0 && p.IdProduit == projet_produit.IdProduit && p.Description.ToUpper() == projet_produit.Description.ToUpper() && p.Cout == projet_produit.Cout && p.Prix == projet_produit.Prix && p.IdLigneTransaction > 0 && !p.EstUnique && !projet_produit.EstUnique);

                            if (projetMemeProdDIffSG != null && projetMemeProdDIffSG.IdLigneInstallation > 0)
                            {
                                Projet ancienSousGroupe = lstProjetsInstallation.Find(p => p.TypeDeLigne == Projet.TypeLigne.sousgroupe && p.IdSousGroupe == projetMemeProdDIffSG.IdSousGroupe && p.IdGroupe == projetMemeProdDIffSG.IdGroupe);

                                if (projet_sousgroupe.Description.Trim().ToUpper() == ancienSousGroupe.Description.Trim().ToUpper() && ancienSousGroupe.IdProduit == projet_sousgroupe.IdProduit)
                                {
                                    projet_produit.IdLigneInstallation = projetMemeProdDIffSG.IdLigneInstallation;
                                }
                            }
                        }


                        // The group line is saved only now, after all checks. A twin materials
                        // group with the same name and the id from currentCount is then inserted.
                        // It is not added to lstProjetsMateriaux; refreshMateriaux is set instead.
                        projetGroupe.Insert();
                        lstProjetsInstallationGlobal.Add(projetGroupe);

                        currentCount++;
                        Projet projetGroupeMateriaux = new Projet(0, idTransaction, currentCount, "", 0, 0, 0, Projet.TypeLigne.groupe, 0, 0, cmbGroupe.Text.Trim(), 0, Projet.TypeCategorie.materiaux, 0, 0, false, 0, 0, "", false);

                        projetGroupeMateriaux.Insert();

                        // The product is inserted last, after its group lines, and then added to
                        // the global installation list.
                        projet_produit.Insert();

                        lstProjetsInstallationGlobal.Add(projet_produit);
                        refreshMateriaux = true;
                        insertedNouveauGroupeIns = true;
                    }

                    // Refills the installation totals after either path. When a sub-group is
                    // involved, it is then updated using its group and sub-group ids, and the
                    // sub-group combo is reloaded so a newly created sub-group can be picked.
                    RemplirTblTotalInstallation(false, true);
                    if (projet_sousgroupe != null)
                    {
                        updateSousGroupe(projet_sousgroupe.IdGroupe, projet_sousgroupe.IdSousGroupe, false);
                        RefreshComboBoxSousGroupe(false);
                    }
                }
                // Reached after every successful save, and also when neither tab is selected.
                // ViderEcran is then called and focus returns to the product number for the next
                // entry.
                isModify = true;
                ViderEcran();


                txtProduit.Focus();

            }
        }

    }
}
