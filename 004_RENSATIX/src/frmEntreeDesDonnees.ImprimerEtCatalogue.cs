/*
 * Event handlers for the data-entry form: printing stock labels, tidying numeric text boxes on
 * validation, opening a supplier catalogue from a menu item and loading the chosen product,
 * recomputing cost when the manufacturer changes, and disposing the form's components. The
 * handlers share the form's state: produitEnCours and stockEnCours hold the loaded product and
 * stock, dgvLocStck lists the stock locations, and isProduitModifie records edits. The catalogue
 * handler reuses txtCodeProduit_Validating and ChargerDetails, so a product picked there loads
 * through the same path as a typed code.
 */
using System;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using static RENSATIX.Entites.Produit;

namespace RENSATIX
{
    public partial class frmEntreeDesDonnees : QRibbonForm
    {
        /// <summary>
        /// Does nothing unless a product is loaded and the location grid has at least one row.
        /// Label, supplier and dye lot values typed in the boxes are copied onto stockEnCours only
        /// where that field is still blank, so values already on the stock are kept and the label
        /// carries anything the user has typed.
        /// </summary>
        private void btnImprimer_Click(object sender, EventArgs e)
        {
            if (produitEnCours != null && dgvLocStck.RowCount > 0)
            {
                if (string.IsNullOrWhiteSpace(stockEnCours.etiquette) && !string.IsNullOrWhiteSpace(txtEtiquette.Text))
                {
                    stockEnCours.etiquette = txtEtiquette.Text.Trim();
                }
                if (string.IsNullOrWhiteSpace(stockEnCours.fournisseur) && !string.IsNullOrWhiteSpace(txtFournisseur.Text))
                {
                    stockEnCours.fournisseur = txtFournisseur.Text.Trim();
                }
                if (string.IsNullOrWhiteSpace(stockEnCours.lotTeinture) && !string.IsNullOrWhiteSpace(txtLotTeinture.Text))
                {
                    stockEnCours.lotTeinture = txtLotTeinture.Text.Trim();
                }
                // With several locations the user must pick a row. With exactly one row, the else
                // branch below uses row 0 with no selection needed.
                if (dgvLocStck.Rows.Count > 1)
                {
                    if (dgvLocStck.SelectedCells.Count == 0)
                    {
                        string msg = string.Empty;
                        if (Langue.IsAnglais()) { msg = "Please select a location in the table above."; } else { msg = "Veuillez sélectionner une localisation dans le tableau ci-dessus."; }
                        System.Windows.Forms.MessageBox.Show(msg, "Attention");
                    }
                    else
                    {
                        var cells = dgvLocStck.SelectedCells;
                        // Only the row of the first cell in SelectedCells is used, even when cells
                        // in several rows are selected. The location id is read from column 0 of
                        // that row.
                        int rowIndex = cells[0].RowIndex;
                        Entites.LocalisationStock loc = Entites.LocalisationStock.GetLocalisationStockParId((int)dgvLocStck.Rows[rowIndex].Cells[0].Value);
                        // Printing goes straight to the printer only when both a printer and a
                        // label model are chosen. Otherwise frmEtiquette opens so the user can
                        // customise the label for this stock and location.
                        if (cmbImprimante.SelectedIndex > -1 && cmbModele.SelectedIndex > -1)
                        {
                            // Prints once per copy. For example, 3 prints three labels, and 0 or a
                            // negative value prints nothing. The label model is looked up by name
                            // again on each pass.
                            int copie = Convert.ToInt32(copies.Value);
                            while (copie > 0)
                            {
                                Methodes.ImprimerEtiquette(stockEnCours, loc, Entites.Singleton.GetInstance.GetDatabase.GetEtiquette.GetModeleEtiquetteParNom((string)cmbModele.SelectedItem), (string)cmbImprimante.SelectedItem);
                                copie--;
                            }
                        }
                        else
                        {
                            //Chargement de l'écran pour personnaliser l'étiquette
                            frmEtiquette frmEtiquette = new frmEtiquette(stockEnCours, loc);
                            frmEtiquette.ShowDialog();
                        }
                    }
                }
                else
                {
                    // Single-location case: same printing logic as above, applied to the only row.
                    Entites.LocalisationStock loc = Entites.LocalisationStock.GetLocalisationStockParId((int)dgvLocStck.Rows[0].Cells[0].Value);
                    if (cmbImprimante.SelectedIndex > -1 && cmbModele.SelectedIndex > -1)
                    {
                        int copie = Convert.ToInt32(copies.Value);
                        while (copie > 0)
                        {
                            Methodes.ImprimerEtiquette(stockEnCours, loc, Entites.Singleton.GetInstance.GetDatabase.GetEtiquette.GetModeleEtiquetteParNom((string)cmbModele.SelectedItem), (string)cmbImprimante.SelectedItem);
                            copie--;
                        }
                    }
                    else
                    {
                        //Chargement de l'écran pour personnaliser l'étiquette
                        frmEtiquette frmEtiquette = new frmEtiquette(stockEnCours, loc);
                        frmEtiquette.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Reformats only when the user has edited the text. Clearing Modified stops the next
        /// validation from reformatting unchanged text. Negative values are clamped, so "-5"
        /// becomes 0 formatted by DecimalToString.
        /// </summary>
        private void txtBoiteParPalette_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (txtBoiteParPalette.Modified)
            {
                txtBoiteParPalette.Modified = false;
                decimal valeur = Methodes.champDecimal(txtBoiteParPalette.Text.Trim());
                if (valeur < 0)
                    valeur = 0;
                txtBoiteParPalette.Text = Methodes.DecimalToString(valeur);
            }
        }

        private void txtMultipleDe_TextChanged(object sender, EventArgs e)
        {
            // Restores the default window background as soon as the text changes, replacing any
            // other colour given to the box.
            txtMultipleDe.BackColor = System.Drawing.SystemColors.Window;
        }
        /// <summary>
        /// Unlike the boxes-per-pallet field, this reformats on every validation, edited or not,
        /// with the same clamping of negatives to 0.
        /// </summary>
        private void txtMultipleDe_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            decimal valeur = Methodes.champDecimal(txtMultipleDe.Text.Trim());
            if (valeur < 0)
                valeur = 0;
            txtMultipleDe.Text = Methodes.DecimalToString(valeur);
        }

        /// <summary>
        /// The manufacturer is taken from the menu item's name by removing the
        /// "qitmCatalogueFournisseur" prefix, so an item named qitmCatalogueFournisseurX gives "X".
        /// When the catalogue module is inactive, only internal-type suppliers get through; every
        /// other type opens the subscription form instead.
        /// </summary>
        private void qitmCatalogueFournisseur_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            string fabricant = e.MenuItem.ItemName.Replace("qitmCatalogueFournisseur", "");
            var typeFournisseur = Comptabilite.Fournisseur.CatalogueFournisseur.GetTypeFournisseurParCompagnie(fabricant);
            if (!Entites.Singleton.GetInstance.GetModuleCatalogueFournisseurActif && typeFournisseur != Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.interne)
            {
                CatalalogueProduitFournisseur.frmAbonnementCatalogueProduit frmAbonnement = new CatalalogueProduitFournisseur.frmAbonnementCatalogueProduit();
                frmAbonnement.ShowDialog();
            }
            else
            {
                // The configuration is looked up by manufacturer and supplier type and may be
                // null; the checks below decide whether that is acceptable.
                var fournisseur = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseurParType(fabricant, typeFournisseur);
                // Types for which FournisseurLumen returns true need a username, password and
                // customer number. Every other type except grandeurflooring needs an activation
                // key. A grandeurflooring supplier, or an internal one, goes ahead even with no
                // configuration.
                if (Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurLumen(typeFournisseur))
                {
                    if (fournisseur == null || string.IsNullOrWhiteSpace(fournisseur.UsernameFournisseur) || string.IsNullOrWhiteSpace(fournisseur.PasswordFournisseur) || string.IsNullOrWhiteSpace(fournisseur.NumeroClientFournisseur))
                    {
                        string messageErreur = "Ce fournisseur n'a pas été configuré pour le catalogue de produits. Veuillez vous rendre dans sa fiche fournisseur, onglet « Catalogue de produit », et entrer les informations d'accès Lumen (usager, mot de passe et numéro client).";
                        if (Langue.IsAnglais())
                            messageErreur = "This supplier has not been configured for the product catalog. Please go to the supplier record, \"Product Catalog\" tab, and enter the Lumen access information (username, password and customer number).";
                        System.Windows.Forms.MessageBox.Show(messageErreur, "Attention");
                        return;
                    }
                }
                else if (typeFournisseur != Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.grandeurflooring)
                {
                    if (fournisseur == null || string.IsNullOrWhiteSpace(fournisseur.CleActivation))
                    {
                        string messageErreur = "Vous n'avez pas configuré la clé d'activation pour le fournisseur sélectionné. Veuillez communiquer avec le fournisseur pour obtenir votre clé d'activation et l'activer dans sa fiche fournisseur, onglet « Catalogue de produit »";
                        if (Langue.IsAnglais())
                            messageErreur = "You have not configured the activation key for the selected supplier. Please contact the supplier to obtain your activation key and activate it in their supplier record, \"Product Catalog\" tab";
                        System.Windows.Forms.MessageBox.Show(messageErreur, "Attention");
                        return;
                    }
                }

                // If the code box still shows the loaded product's own number, an empty product
                // number is passed to the catalogue instead. The comparison ignores case and
                // surrounding spaces in the box.
                string numeroProduit = txtCodeProduit.Text;
                if (produitEnCours != null && produitEnCours.numero.ToLower() == txtCodeProduit.Text.Trim().ToLower())
                    numeroProduit = string.Empty;
                CatalalogueProduitFournisseur.frmCatalogueFournisseur frmCatalogueFournisseur = new CatalalogueProduitFournisseur.frmCatalogueFournisseur(true, typeFournisseur, numeroProduit, fabricant, "");
                frmCatalogueFournisseur.ShowDialog();
                if (frmCatalogueFournisseur.ProduitSelectionne != null)
                {
                    // After the dialog closes, checks whether the chosen product's company code
                    // already exists as a local product.
                    Entites.Produit nouveauProduit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(frmCatalogueFournisseur.ProduitSelectionne.CodeProduitCompagnie, null, null, true);

                    if (nouveauProduit != null)
                    {
                        // An existing product is loaded as if its code had been typed: the code
                        // goes into the box and the validating handler is called directly with
                        // null arguments.
                        txtCodeProduit.Text = frmCatalogueFournisseur.ProduitSelectionne.CodeProduitCompagnie;
                        txtCodeProduit_Validating(null, null);
                    }
                    else if (fournisseur == null)
                    {
                        // A new product can only be built from catalogue details with a supplier
                        // id, so without a configuration an error is shown instead.
                        string messageErreur = "Ce fournisseur n'a pas été configuré pour le catalogue de produits.";
                        if (Langue.IsAnglais())
                            messageErreur = "This supplier has not been configured for the product catalog.";
                        System.Windows.Forms.MessageBox.Show(messageErreur, "Attention");
                    }
                    else
                    {
                        // Loads the chosen catalogue product's details, using the configured
                        // supplier's id.
                        ChargerDetails(frmCatalogueFournisseur.ProduitSelectionne, fournisseur.IdFournisseur);
                    }
                }
            }
        }

        /// <summary>
        /// Any edit to the English description flags the product as modified.
        /// </summary>
        private void txtDescriptionAn_TextChanged(object sender, EventArgs e)
        {
            txtDescription.BackColor = System.Drawing.SystemColors.Window;
            isProduitModifie = true;
        }

        /// <summary>
        /// Clamps negative values to 0 and reformats, but only when the text has been edited.
        /// </summary>
        private void txtEpaisseur_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (txtEpaisseur.Modified)
            {
                txtEpaisseur.Modified = true;
                decimal valeur = Methodes.champDecimal(txtEpaisseur.Text.Trim());
                if (valeur < 0)
                    valeur = 0;
                txtEpaisseur.Text = Methodes.DecimalToString(valeur);
            }
        }

        /// <summary>
        /// Always reformats the value from champDecimal with "N2", which gives two decimals and
        /// culture group separators. For example, 1234.5 shows as "1,234.50" under an English
        /// culture. Negatives are not clamped here.
        /// </summary>
        private void txtPoid_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            txtPoid.Text = Methodes.champDecimal(txtPoid.Text).ToString("N2");
        }

        /// <summary>
        /// Recomputes cost when the manufacturer changes. The category is found by matching the
        /// selected category text against either its English or its French description; with no
        /// match, nothing happens.
        /// </summary>
        private void cmbFabricant_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(cmbFabricant.Text))
                return;
            var categorie = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.DescriptionAn == (string)cmboxCategorie.SelectedItem || c.DescriptionFr == (string)cmboxCategorie.SelectedItem);
            if (categorie != null)
            {
                // DeterminerMargeProfit receives the cost, retail price, category, supplier and
                // manufacturer. Item1 is written back in currency format only when it is positive,
                // so a result of 0 or less leaves the old cost text unchanged.
                var resultat = Methodes.DeterminerMargeProfit(Methodes.champDecimal(txtCout.Text.Trim()), Methodes.champDecimal(txtPrixDetail.Text.Trim()), 0, categorie.IdCategorie, txtFournisseur.Text.Trim(), Methodes.MontantValide.prix, true, TypeConversion.na, cmbFabricant.Text);
                decimal nouveauCout = resultat.Item1;
                decimal profit = resultat.Item2;
                if (nouveauCout > 0)
                    txtCout.Text = nouveauCout.ToString("C");
            }
        }

        /// <summary>
        /// Releases the designer's components container only when disposing is true, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
