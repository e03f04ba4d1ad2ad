/*
 * Event handlers for a system settings form covering branch printers, applying settings to all
 * users, adjustment and freight product codes, branch coordinates, the conversion ledger account
 * and client price agreement templates. Several handlers follow the same pattern: check the entry
 * against database records, show a message in French or English depending on Langue.IsAnglais(),
 * then reset or highlight the field and give it focus again. The search buttons write the chosen
 * code into a text box, set its Modified flag and call its Validating handler, so a product or
 * account picked from a list goes through the same checks as a typed one. The "apply to all users"
 * handlers first save any pending edit through Enregistrer when isModify is set. They then insert
 * or update one record for each active user. Handlers that mark a change set isModify and enable
 * the Cancel and Save menu items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RENSATIX.Entites;

namespace RENSATIX
{
    partial class frmSysteme2
    {
        //------------------------------------------------------------------------------------------------------------------
        // Sélectionner l'imprimante de cueillette par défaut pour l'usager en cours.
        //------------------------------------------------------------------------------------------------------------------
        private void cmbImpCueilletteDefaut_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Users with the Systeme permission are never blocked. For other users, choosing any
            // entry other than index 0 requires a current branch. Resetting to index 0 raises this
            // handler again, but index 0 fails the first test, so the handler does not loop.
            if (cmbImpCueilletteDefaut.SelectedIndex != 0 && !Auth.Usager.Permissions.Systeme)
            {
                if (succursaleEnCours == null)
                {
                    String messageErreur = "Veuillez sélectionner une succursale";
                    if (Langue.IsAnglais()) messageErreur = "Please select a branch first";

                    MessageBox.Show(messageErreur);
                    // Reverting to index 0 undoes the choice that was made without a branch.
                    cmbImpCueilletteDefaut.SelectedIndex = 0;
                }
            }
        }
        //------------------------------------------------------------------------------------------------------------------
        // Sélectionner l'imprimante de livraison par défaut pour l'usager en cours.
        //------------------------------------------------------------------------------------------------------------------
        private void cmbImpLivraisonDefaut_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same rule as the pickup printer combo, applied to the delivery printer combo.
            if (cmbImpLivraisonDefaut.SelectedIndex != 0 && !Auth.Usager.Permissions.Systeme)
            {
                if (succursaleEnCours == null)
                {
                    String messageErreur = "Veuillez sélectionner une succursale";
                    if (Langue.IsAnglais()) messageErreur = "Please select a branch first";

                    MessageBox.Show(messageErreur);
                    cmbImpLivraisonDefaut.SelectedIndex = 0;
                }
            }
        }
        //------------------------------------------------------------------------------------------------------------------
        // Sélectionner l'imprimante de recu par défaut pour l'usager en cours.
        //------------------------------------------------------------------------------------------------------------------
        private void cmbImpRecuDefaut_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same rule, applied to the receipt printer combo.
            if (cmbImpRecuDefaut.SelectedIndex != 0 && !Auth.Usager.Permissions.Systeme)
            {
                if (succursaleEnCours == null)
                {
                    String messageErreur = "Veuillez sélectionner une succursale";
                    if (Langue.IsAnglais()) messageErreur = "Please select a branch first";

                    MessageBox.Show(messageErreur);
                    cmbImpRecuDefaut.SelectedIndex = 0;
                }
            }
        }
        //------------------------------------------------------------------------------------------------------------------
        // Sélectionner l'imprimante d'étiquette par défaut pour l'usager en cours.
        //------------------------------------------------------------------------------------------------------------------
        private void cmbImpEtiDefaut_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same rule, applied to the label printer combo.
            if (cmbImpEtiDefaut.SelectedIndex != 0 && !Auth.Usager.Permissions.Systeme)
            {
                if (succursaleEnCours == null)
                {
                    String messageErreur = "Veuillez sélectionner une succursale";
                    if (Langue.IsAnglais()) messageErreur = "Please select a branch first";

                    MessageBox.Show(messageErreur);
                    cmbImpEtiDefaut.SelectedIndex = 0;
                }
            }
        }
        //------------------------------------------------------------------------------------------------------------------
        // Appliquer la configuration des imprimantes de la succursale à l'ensemble des usagers.
        //------------------------------------------------------------------------------------------------------------------
        private void btnApplyPrintersAllUsers_Click(object sender, EventArgs e)
        {
            // A branch is required because each default-printer record is keyed by branch number
            // and user id.
            if (succursaleEnCours == null)
            {
                String message = "Veuillez sélectionner une succursale";
                if (Langue.IsAnglais()) message = "Please select a branch";

                MessageBox.Show(message, "Attention");
            }
            else
            {
                #region Confirmation message
                String message = "Désirez-vous appliquer la configuration des imprimantes actuelles à tous les usagers?";
                if (Langue.IsAnglais()) message = "Would you like to apply the printers configuration to all users?";

                // Any answer other than No continues with the update.
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;
                #endregion

                // Unsaved changes on the form are saved first. If Enregistrer(false) reports
                // failure, nothing is applied to the users.
                if (isModify)
                {
                    if (!this.Enregistrer(false)) return;
                }
                // The AppStarting cursor stays on while the database is updated once for each
                // user, and the normal cursor comes back at the end.
                this.Cursor = Cursors.AppStarting;
                // Only users returned as active get the branch's printer configuration; other
                // users keep what they have.
                List<RENSATIX.Entites.Usager> listUsagers = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetListeUsagersActifs();
                foreach(Usager usager in listUsagers)
                {
                    // Looks up the existing default-printer record for this branch and user. If
                    // there is none, a new record is created instead of updated.
                    Succursale.ImprimanteDefaut impDefaut = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetImprimantesDefaut(succursaleEnCours.numero, usager.Id);

                    if (impDefaut == null)
                    {
                        // A new record gets the trimmed text of all four printer combos and is
                        // inserted.
                        impDefaut = new RENSATIX.Entites.Succursale.ImprimanteDefaut(succursaleEnCours.numero, usager.Id);
                        impDefaut.ImprimanteCueillette = cmbImpCueilletteDefaut.Text.Trim();
                        impDefaut.ImprimanteEtiquette = cmbImpEtiDefaut.Text.Trim();
                        impDefaut.ImprimanteLivraison = cmbImpLivraisonDefaut.Text.Trim();
                        impDefaut.ImprimanteRecu = cmbImpRecuDefaut.Text.Trim();
                        impDefaut.Insert();
                    }
                    else
                    {
                        // An existing record has all four printer names overwritten with the combo
                        // texts and is updated in place.
                        impDefaut.ImprimanteCueillette = cmbImpCueilletteDefaut.Text.Trim();
                        impDefaut.ImprimanteEtiquette = cmbImpEtiDefaut.Text.Trim();
                        impDefaut.ImprimanteLivraison = cmbImpLivraisonDefaut.Text.Trim();
                        impDefaut.ImprimanteRecu = cmbImpRecuDefaut.Text.Trim();
                        impDefaut.Update();
                    }
                }

                // Reloading the branch makes the form show the default printers that were just
                // written.
                ChargerSuccursale();                // Recharger la succursale pour mettre à jour les nouvelles imprimantes par défaut.
                this.Cursor = Cursors.Default;
            }
        }
        //------------------------------------------------------------------------------------------------------------------
        // Appliquer les répertoires de l'usager à l'ensemble des autres usagers.
        //------------------------------------------------------------------------------------------------------------------
        private void btnApplyDirectoriesAllUsers_Click(object sender, EventArgs e)
        {
            #region Confirmation message
            // Only the attachments directory is copied to the other users. The other environment
            // paths are left as they are.
            String message = "Désirez-vous appliquer la configuration des répertoires à tous les usagers?";
            if (Langue.IsAnglais()) message = "Would you like to apply the directories configuration to all users?";

            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;
            #endregion

            // As with the printers, a failed save of pending changes stops the operation before
            // any user is changed.
            if (isModify)
            {
                if (!this.Enregistrer(false)) return;
            }
            this.Cursor = Cursors.AppStarting;
            List<RENSATIX.Entites.Usager> listUsagers = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetListeUsagersActifs();
            foreach (Usager usager in listUsagers)
            {
                // Fetches the user's environment record. Passing false as the second argument is
                // kept as is.
                Usager.Environnement env = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetEnvironnementParUsager(usager.Id, false);

                if (env == null)
                {
                   // A user with no environment record gets a new one where only the attachments
                   // path is set and the other four paths are null.
                   env = new Usager.Environnement(usager.Id, null, null, null, null, txtPiecesJointes.Text.Trim());
                   env.Insert();
                }
                else
                {
                    // For an existing record, only RepertoirePiecesJointes changes, so that user's
                    // other paths stay as they were.
                    env.RepertoirePiecesJointes = txtPiecesJointes.Text.Trim();
                    env.Update();
                }
            }

            this.Cursor = Cursors.Default;
        }
        //------------------------------------------------------------------------------------------------------------------
        // Appliquer les applications de l'usager à l'ensemble des autres usagers.
        //------------------------------------------------------------------------------------------------------------------
        private void btnApplyApplicationsAllUsers_Click(object sender, EventArgs e)
        {
            #region Confirmation message
            String message = "Désirez-vous appliquer la configuration des applications à tous les usagers?";
            if (Langue.IsAnglais()) message = "Would you like to apply the applications configuration to all users?";

            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;
            #endregion

            if (isModify)
            {
                if (!this.Enregistrer(false)) return;
            }
            this.Cursor = Cursors.AppStarting;
            List<RENSATIX.Entites.Usager> listUsagers = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetListeUsagersActifs();
            foreach (Usager usager in listUsagers)
            {
                // Each active user's environment record is read. If it is missing, one is created
                // with the four application paths and a null attachments path.
                Usager.Environnement env = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetEnvironnementParUsager(usager.Id, false);
                if (env == null)
                {
                    env = new Usager.Environnement(usager.Id, txtCourrielEnvironnement.Text.Trim(), txtRepertoireNuage.Text.Trim(), txtLecteurDeTextes.Text.Trim(), txtTableur.Text.Trim(), null);
                    env.Insert();
                }
                else
                {
                    // On an existing record, only the cloud, email, word-processing and
                    // spreadsheet paths are replaced; the attachments path is kept.
                    env.RepertoireNuage = txtRepertoireNuage.Text.Trim();
                    env.RepertoireCourriel = txtCourrielEnvironnement.Text.Trim();
                    env.RepertoireTraitementTexte = txtLecteurDeTextes.Text.Trim();
                    env.RepertoireTableur = txtTableur.Text.Trim();
                    env.Update();
                }

                // The email platform is copied from the radio button that is checked. If none of
                // the three is checked, the user keeps the platform value already loaded on the
                // object.
                if(rdnOutlook.Checked)
                    usager.PlatformeCourrielUsager = Usager.PlatformeCourriel.outlook365;
                else if(rdnThunderbird.Checked)
                    usager.PlatformeCourrielUsager = Usager.PlatformeCourriel.thunderbird;
                else if(rdnEMClient.Checked)
                    usager.PlatformeCourrielUsager = Usager.PlatformeCourriel.eMClient;

                // UpdatePlatformeCourriel runs for every active user, whether or not a radio
                // button set a new value.
                usager.UpdatePlatformeCourriel();
            }
            this.Cursor = Cursors.Default;
        }

        #region Méthodes liées à la licence

        private void txtLicenceComplete_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void txtLicenceLite_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        #endregion


        private void btnListeDePrix_Click(object sender, EventArgs e)
        {
            // The chosen folder path replaces the price-list text. Cancelling the dialog leaves
            // the field and the form's modified state as they were.
            FolderBrowserDialog FileBrowserDialog1 = new FolderBrowserDialog();
            if (FileBrowserDialog1.ShowDialog().Equals(DialogResult.Cancel)) return;

            txtListeDePrix.Text = FileBrowserDialog1.SelectedPath;

            // Marks the form as changed so the folder choice can be saved or cancelled from the
            // menu.
            this.isModify = true;
            qitmAnnuler.Enabled = true;
            qitmEnregistrer.Enabled = true;
        }

        private void chkListePrixMode_CheckedChanged(object sender, EventArgs e)
        {
            // The price-list panel is visible exactly when the price-list mode checkbox is
            // checked.
            if (chkListePrixMode.Checked)
            {
                this.pnlListeDePrix.Visible = true;
            }
            else
            {
                this.pnlListeDePrix.Visible = false;
            }
        }

        private void btnInfo_Click(object sender, EventArgs e)
        {
            String message = "Lorsque vous manipulez les produits d'un ensemble à partir de la création d'ensemble de produits ou dans une transaction et que le prix de vente est gelé, ce code de produit sera utilisé pour ajuster le prix de vente de votre ensemble au prix fixé au préalable.";

            if (Langue.IsAnglais()) message = "When editing products in a set from the set of products creation or in a transaction and the selling price is locked, this product code will be used to adjust the selling price of your set to the fixed price beforehand.";

            // The dialog title follows the interface language, just like the message text.
            MessageBox.Show(message, Langue.IsAnglais() ? "Adjustment code" : "Code ajustement", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void txtCodeProduit_Validating(object sender, CancelEventArgs e)
        {
            // Checks run only after the text was edited. Clearing the flag right away means focus
            // leaving the field again without a new edit skips the lookup.
            if (!txtCodeProduitEnsemble.Modified) return;
            txtCodeProduitEnsemble.Modified = false; 

            // An empty or blank code is accepted as is, with no lookup.
            if (String.IsNullOrWhiteSpace(txtCodeProduitEnsemble.Text.Trim()))
                return;

            // GetProduitStock returns a plain object. Only a result whose exact runtime type is
            // Entites.Produit is treated as a product; anything else counts as not found.
            object produit = Methodes.GetProduitStock(txtCodeProduitEnsemble.Text.Trim(), Methodes.TypeDeRecherche.AucuneCondition, true, false);
            Entites.Produit produitVerif = null;

            if (produit != null && produit.GetType() == typeof(Entites.Produit))
            {
                produitVerif = (Entites.Produit)produit;
            }


            // For an unknown code, the typed text is kept, the box is coloured with
            // Util.GetCouleurTextbox and focus goes back to it. The TextChanged handler puts the
            // normal colour back at the next keystroke.
            if (produitVerif == null)
            {
                String message = String.Empty;
                if (Langue.IsAnglais()) message = "The product number is invalid"; else message = "Le numero du produit entré n'est pas valide";
                MessageBox.Show(message, "Attention");

                this.txtCodeProduitEnsemble.BackColor = Util.GetCouleurTextbox;

                this.txtCodeProduitEnsemble.Focus();
            }

            else if (!produitVerif.actif)
            {
                String message = String.Empty;
                if (Langue.IsAnglais()) message = "The product is inactive, please select an active product";
                else message = "Le produit entré n'est pas actif, veuillez sélectionnez un produit actif";

                MessageBox.Show(message, "Attention");

                // An inactive product clears the field instead of keeping the rejected code.
                this.txtCodeProduitEnsemble.ResetText();

                this.txtCodeProduitEnsemble.Focus();
            }
            else
            {
                // The product's category decides whether it may serve as the set adjustment code.
                Entites.Categories categorie = Entites.Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParId(produitVerif.categorie);

                //Vérification que le produit est dans une catégorie
                if (categorie == null)
                {
                    String message = String.Empty;
                    if (Langue.IsAnglais()) message = "The selected product is not linked to a category of products";
                    else message = "Le produit choisi n'est pas rattaché à une catégorie de produits.";

                    MessageBox.Show(message, "Attention");

                    this.txtCodeProduitEnsemble.ResetText();

                    this.txtCodeProduitEnsemble.Focus();
                }
                else
                {
                    // The category is rejected if it has any reservation mode other than
                    // nonApplicable, or if its inventory flag is nonGestionInventaire. Otherwise
                    // the field is rewritten with the product's stored number, which replaces the
                    // typed form of the code.
                    if (categorie.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable || categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)
                    {
                        String message = String.Empty;
                        if (Langue.IsAnglais()) message = "The selected product should not have an impact on the quantities in inventory.";
                        else message = "Le produit choisi ne doit pas avoir de l'incidence en inventaire.";

                        MessageBox.Show(message, "Attention");

                        txtCodeProduitEnsemble.ResetText();

                        this.txtCodeProduitEnsemble.Focus();
                    }
                    else
                        this.txtCodeProduitEnsemble.Text = produitVerif.numero;
                }
            }
        }
        private void btnRechercherProduit_Click(object sender, EventArgs e)
        {
            //Ouvrir le dialog de recherche de produit
            //On appelle la classe généralisée de recherche de produit
            frmRechercheInv3 form = new frmRechercheInv3();
            // Search dialog shown modally. Closing it without choosing leaves ProduitSelectionne
            // null, and the handler returns without changing the field.
            form.ShowDialog();

            if (form.ProduitSelectionne == null)
                return;

            //On sait que le produit est actif et respecte la condition sur le stock.
            txtCodeProduitEnsemble.Text = form.ProduitSelectionne.CodeProduit;
            // Setting Modified makes the Validating handler below pass its first guard. The
            // handler does not read sender or e, so nulls are passed.
            txtCodeProduitEnsemble.Modified = true;
            this.txtCodeProduit_Validating(null, null);
        }
        private void txtCodeProduit_TextChanged(object sender, EventArgs e)
        {
            // Any edit removes the error colour set by the Validating handler.
            txtCodeProduitEnsemble.BackColor = System.Drawing.SystemColors.Window;
        }

        private void txtCodeProduit_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter asks for focus to move to the label. If the text box loses focus, its
            // Validating handler runs the product checks.
            if (e.KeyCode == Keys.Return)
            {
                lblCodeProduitEnsemble.Focus();
            }
        }

        private void btnInfoRetour_Click(object sender, EventArgs e)
        {
            String message = "Lorsque vous effectuez des retours de marchandise non crédités au dossier, ce code sera utilisé dans votre transaction pour ajuster le coût du produit retourné et ainsi refléter la vraie profitabilité du dossier. Cette fonction ne s'applique pas si aucun code n'est spécifié.";

            if (Langue.IsAnglais()) message = "When making merchandise returns without crediting the purchase agreement, this code will be used in your P.A. to adjust the cost of the returned product and therefore reflect the true profitability of your P.A. . This function does not apply if no code is specified.";

            MessageBox.Show(message, Langue.IsAnglais() ? "Adjustment code" : "Code ajustement", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnRecherherProduitRetour_Click(object sender, EventArgs e)
        {
            //Ouvrir le dialog de recherche de produit
            //On appelle la classe généralisée de recherche de produit
            frmRechercheInv3 form = new frmRechercheInv3();
            form.ShowDialog();

            if (form.ProduitSelectionne == null)
                return;

            //On sait que le produit est actif et respecte la condition sur le stock.
            txtCodeProduitRetour.Text = form.ProduitSelectionne.CodeProduit;
            // Same approach as the set code: flag the field as modified, then run the return-code
            // checks directly on the chosen product.
            txtCodeProduitRetour.Modified = true;
            this.txtCodeProduitRetour_Validating(null, null);
        }

        private void txtCodeProduitRetour_TextChanged(object sender, EventArgs e)
        {
            txtCodeProduitRetour.BackColor = System.Drawing.SystemColors.Window;
        }

        private void txtCodeProduitRetour_Validating(object sender, CancelEventArgs e)
        {
            // Same once-per-edit guard as the set adjustment code.
            if (!txtCodeProduitRetour.Modified) return;
            txtCodeProduitRetour.Modified = false;

            if (String.IsNullOrWhiteSpace(txtCodeProduitRetour.Text.Trim()))
                return;

            // Lookup and exact-type test are the same as for the set adjustment code.
            object produit = Methodes.GetProduitStock(txtCodeProduitRetour.Text.Trim(), Methodes.TypeDeRecherche.AucuneCondition, true, false);
            Entites.Produit produitVerif = null;

            if (produit != null && produit.GetType() == typeof(Entites.Produit))
            {
                produitVerif = (Entites.Produit)produit;
            }



            // An unknown code keeps the typed text and shows the error colour until the next edit.
            if (produitVerif == null)
            {
                String message = String.Empty;
                if (Langue.IsAnglais()) message = "The product number is invalid"; else message = "Le numero du produit entré n'est pas valide";
                MessageBox.Show(message, "Attention");

                this.txtCodeProduitRetour.BackColor = Util.GetCouleurTextbox;

                this.txtCodeProduitRetour.Focus();
            }
            else
            {
                // Reads the stored parameters. The saved return-adjustment product id gives the
                // value the field reverts to when the new entry is rejected.
                Entites.Parametre parametres = new Entites.Parametre();

                String valueYearsImmobilisation = String.Empty;
                String valueYearsGLCategory = String.Empty;

                // When the stored id is 0 or less, the revert value stays empty. For example, with
                // id 0 a rejected entry leaves the field blank; with a valid stored id it shows
                // that product's number again.
                if (parametres.IdProduitAjustementRetourMarchandise > 0)
                {
                    RENSATIX.Entites.Produit value = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(parametres.IdProduitAjustementRetourMarchandise);

                    valueYearsImmobilisation = value.numero;
                    valueYearsGLCategory = GetCompteGlParIdCategorie(value.categorie);
                }

                // An inactive product is refused and the field goes back to the stored product
                // number instead of being cleared.
                if (!produitVerif.actif)
                {
                    String message = String.Empty;
                    if (Langue.IsAnglais()) message = "The product is inactive, please select an active product"; else message = "Le produit entré n'est pas actif, veuillez sélectionnez un produit actif";

                    MessageBox.Show(message, "Attention");

                    this.txtCodeProduitRetour.Text = valueYearsImmobilisation;

                    this.txtCodeProduitRetour.Focus();
                }
                else
                {
                    // The category check is the same as for the set code, but here a rejection
                    // restores the stored number.
                    Entites.Categories categorie = Entites.Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParId(produitVerif.categorie);

                    //Vérification que le produit est dans une catégorie
                    if (categorie == null)
                    {
                        String message = String.Empty;
                        if (Langue.IsAnglais()) message = "The selected product is not linked to a category of products."; else message = "Le produit choisi n'est pas rattaché à une catégorie de produits.";

                        MessageBox.Show(message, "Attention");

                        this.txtCodeProduitRetour.Text = valueYearsImmobilisation;

                        this.txtCodeProduitRetour.Focus();

                    }
                    else
                    {
                        // Same category rule as the set adjustment code: a reservation mode other
                        // than nonApplicable, or nonGestionInventaire, is refused.
                        if (categorie.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable || categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)
                        {
                            String message = String.Empty;
                            if (Langue.IsAnglais()) message = "The selected product should not have an impact on the quantities in inventory."; else message = "Le produit choisi ne doit pas avoir de l'incidence en inventaire.";

                            MessageBox.Show(message, "Attention");

                            this.txtCodeProduitRetour.Text = valueYearsImmobilisation;

                            this.txtCodeProduitRetour.Focus();
                        }
                        else
                        {
                            // An accepted product with flat-rate billing set to nePasInclure is
                            // changed to inclureDansMateriaux in the database right away, before
                            // the form is saved.
                            if (produitVerif.ENFacturationForfaitaire == Entites.Produit.FacturationForfaitaire.nePasInclure)
                                produitVerif.UpdateFacturationForfaitaire(Entites.Produit.FacturationForfaitaire.inclureDansMateriaux);

                            // The field is rewritten with the product's stored number.
                            this.txtCodeProduitRetour.Text = produitVerif.numero;
                        }
                }
            }
        }
        }

        private void txtCodeProduitRetour_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter requests focus for the label next to the field, in the same way as for the
                // set code.
                lblCodeProduitRetour.Focus();
            }
        }


        private void lstBoxColonnes_ItemCheck(object sender, ItemCheckEventArgs e)
        {

            // Checking or unchecking any column marks the form as changed and enables Cancel and
            // Save.
            isModify = true;
            qitmAnnuler.Enabled = true;
            qitmEnregistrer.Enabled = true;
        }

        private void btnCodeFraisTransportHelp_Click(object sender, EventArgs e)
        {
            String message;
            String messageBoxTitle;

            if (Langue.IsAnglais())
            {
                messageBoxTitle = "Help";
                message = "Product code used by the system when you want to bill a transport fee into a purchase agreement";
            }
            else
            {
                messageBoxTitle = "Aide";
                message = "Code produit utiliser par le système lorsque l'on veut charger un frais de transport dans un bon de vente";
            }

            MessageBox.Show(message, messageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Question);
        }

        private void txtProduitFraisTransport_Validating(object sender, CancelEventArgs e)
        {
            // Same once-per-edit guard. This handler uses its own database connection instead of
            // the shared accessor.
            if (!txtProduitFraisTransport.Modified) return;
            txtProduitFraisTransport.Modified = false;

            if (String.IsNullOrWhiteSpace(txtProduitFraisTransport.Text))
                return;

            // The connection opened here is closed and disposed on each of the three exit paths
            // below, including the early returns.
            RENSATIX.Connexion connect = new RENSATIX.Connexion(true);
            connect.MySqlCommande.Connection.Open();

            // Looks the product up by number through the command of this connection.
            Entites.Produit transport = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParNumero(connect.MySqlCommande,txtProduitFraisTransport.Text.Trim());

            if (transport != null)
            {
                if (!transport.actif)
                {
                    String message;
                  
                    if (Langue.IsAnglais()) message = "This product is inactive"; else message = "Ce produit inactif";

                    MessageBox.Show(message, "Attention");

                    txtProduitFraisTransport.ResetText();

                    txtProduitFraisTransport.Focus();

                    //Fermer la connexion
                    connect.MySqlCommande.Connection.Close();
                    connect.Dispose();
                    return;
                }

                // The category is read from the cached LstCategories2 list, not from the database.
                Entites.Categories categorie = RENSATIX.Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == transport.categorie);

                // Only a product whose category is of type transport is accepted. A missing
                // category is refused in the same way.
                if (categorie == null || categorie.AucuneIncidenceEnInv != Entites.Categories.AucuneIncidenceInv.transport)
                {
                    String message;
                  
                    if (Langue.IsAnglais()) message = "The product must be of type \"Freight charge\". Please select a product whose category is \"Freight charge\"."; else message = "Le produit doit être de type « Frais de transport ». Veuillez sélectionner un produit dont la catégorie est de type « Frais de transport ».";

                    MessageBox.Show(message, "Attention");

                    txtProduitFraisTransport.ResetText();

                    txtProduitFraisTransport.Focus();

                    //Fermer la connexion
                    connect.MySqlCommande.Connection.Close();
                    connect.Dispose();
                    return;
                }

                // Display happens while the connection is still open, because the open command is
                // passed on. The connection is closed only after this call.
                AfficherProduitFraisTransport(connect.MySqlCommande, transport, categorie);
            }
            else
            {
                // When no product matches, the text is kept, coloured, focused and fully selected
                // so it can be typed over.
                this.txtProduitFraisTransport.BackColor = Util.GetCouleurTextbox;

                this.txtProduitFraisTransport.Focus();

                this.txtProduitFraisTransport.SelectAll();
            }

            //Fermer la connexion
            connect.MySqlCommande.Connection.Close();
            connect.Dispose();
            return;
        }

        private void btnTrouverLatitudeLongitude_Click(object sender, EventArgs e)
        {
            // Process.Start with a web address opens it in the default browser. Any exception is
            // shown to the user instead of being raised.
            try
            {
                System.Diagnostics.Process.Start("https://www.google.ca/maps/preview");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnHelpTrouverLatitudeLongitude_Click(object sender, EventArgs e)
        {
            try
            {
                // The help page language parameter is "en" or "fr", following the interface
                // language.
                System.Diagnostics.Process.Start("https://support.google.com/maps/answer/18539?hl=" + (Langue.IsAnglais() ? "en" : "fr") + "&co=GENIE.Platform%3DDesktop");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void txtLatitudeSuccursale_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through control keys such as Backspace, digits, '.' and '-'. For example,
            // "-45.5" can be typed but a letter is dropped. Only single characters are filtered,
            // so the order of characters is not checked.
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != '-')
                e.Handled = true;
        }

        private void txtLongitudeSuccursale_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same character filter for longitude.
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != '-')
                e.Handled = true;
        }

        private void btnConfigurerMesLivraisons_Click(object sender, EventArgs e)
        {
            // Delivery zones belong to a saved branch, so the zone window opens only when a
            // current branch exists.
            if (succursaleEnCours == null)
            {
                String message;

                
                if (Langue.IsAnglais()) message = "You must select an existing branch in the bottom table or save your new branch for the first time"; else message = "Vous devez sélectionner une succursale existante dans le tableau du bas ou enregistrer pour une première fois votre nouvelle succursale";
                MessageBox.Show(message, "Attention");
            }
            else
            {
                RENSATIX.Entites.Parametre.Configuration config = new Entites.Parametre.Configuration();
              
                // The zone window opens modally and receives the current branch.
                frmZoneLivraison form = new frmZoneLivraison(this.succursaleEnCours);
                form.ShowDialog();
            }
        }

        private void btnRechercherProduitFraisTransport_Click(object sender, EventArgs e)
        {
            // Unlike the typed code, the chosen product is checked here directly, looked up by id
            // instead of by number, and the Validating handler is not used.
            frmRechercheInv3 form = new frmRechercheInv3();
            form.ShowDialog();

            if (form.ProduitSelectionne == null)
                return;

            RENSATIX.Connexion connect = new RENSATIX.Connexion(true);
            connect.MySqlCommande.Connection.Open();
            // A null result changes nothing, and the connection is then closed.
            Entites.Produit transport = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(connect.MySqlCommande, form.ProduitSelectionne.IdProduit);

            if (transport != null)
            {
                // Same inactive and transport-category checks as the typed freight code. Each
                // early return closes the connection first.
                if (!transport.actif)
                {
                    String message;

                    if (Langue.IsAnglais()) message = "This product is inactive"; else message = "Ce produit inactif";

                    MessageBox.Show(message, "Attention");

                    txtProduitFraisTransport.ResetText();

                    txtProduitFraisTransport.Focus();

                    //Fermer la connexion
                    connect.MySqlCommande.Connection.Close();
                    connect.Dispose();
                    return;
                }

                Entites.Categories categorie = RENSATIX.Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == transport.categorie);

                if (categorie == null || categorie.AucuneIncidenceEnInv != Entites.Categories.AucuneIncidenceInv.transport)
                {
                    String message;

                    if (Langue.IsAnglais()) message = "The product must be of type \"Freight charge\". Please select a product whose category is \"Freight charge\"."; else message = "Le produit doit être de type « Frais de transport ». Veuillez sélectionner un produit dont la catégorie est de type « Frais de transport ».";

                    MessageBox.Show(message, "Attention");

                    txtProduitFraisTransport.ResetText();

                    txtProduitFraisTransport.Focus();

                    //Fermer la connexion
                    connect.MySqlCommande.Connection.Close();
                    connect.Dispose();
                    return;
                }

                // The connection stays open while the product is displayed.
                AfficherProduitFraisTransport(connect.MySqlCommande, transport, categorie);
            }
            //Fermer la connexion
            connect.MySqlCommande.Connection.Close();
            // Closed and disposed on the normal path as well.
            connect.Dispose();
        }
   
        private void txtCompteConversion_Validating(object sender, CancelEventArgs e)
        {
            // Same once-per-edit guard for the conversion account.
            if (!txtCompteConversion.Modified) return;
            txtCompteConversion.Modified = false;

            // An empty account also clears the description label, so no stale description stays
            // displayed.
            if (String.IsNullOrWhiteSpace(txtCompteConversion.Text))
            {
                lblCompteConversion.ResetText();
            }
            else
            {
                // Looks the general ledger account up by its trimmed number.
                Comptabilite.CompteGL compte = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtCompteConversion.Text.Trim());

                if (compte != null)
                {
                    RENSATIX.Entites.Parametre.Comptabilite paramCpt = new RENSATIX.Entites.Parametre.Comptabilite();
                    // The account must use the company's default currency from the accounting
                    // parameters. Otherwise it is cleared and focus comes back.
                    if (compte.IdDevise != paramCpt.IdDeviseDefaut)
                    {
                        String message;
                        
                        if (Langue.IsAnglais()) message = "You must select a general ledger account in your company's currency"; else message = "Vous devez sélectionner un compte de grand livre dans la devise de votre société";

                        MessageBox.Show(message, "Attention");
                        txtCompteConversion.ResetText();
                        txtCompteConversion.Focus();
                    }
                    else
                    {
                        // On success, the stored account number replaces the typed text and the
                        // label shows the account description.
                        txtCompteConversion.Text = compte.Numero;
                        lblCompteConversion.Text = compte.Description;
                    }
                }
                else
                {
                    // For an unknown account, the field is coloured, focused and selected, and its
                    // text is then reset.
                    txtCompteConversion.BackColor = Util.GetCouleurTextbox;
                    txtCompteConversion.Focus();
                    txtCompteConversion.SelectAll();
                    txtCompteConversion.ResetText();
                }
            }
        }

        private void btnRechercheCompteConversion_Click(object sender, EventArgs e)
        {
            // The account search opens on the liability category. The second argument is false.
            Comptabilite.frmRechercheCompteGL form = new Comptabilite.frmRechercheCompteGL(Comptabilite.CompteGL.Categorie.passif, false);
            form.ShowDialog();

            if (form.CompteSelectionne == null)
                return;

            txtCompteConversion.Text = form.CompteSelectionne.Numero;
            // Flagging the field as modified makes the Validating handler recheck the chosen
            // account, including its currency.
            txtCompteConversion.Modified = true;
            this.txtCompteConversion_Validating(null, null);
        }

        private void btnHelpCompteConversion_Click(object sender, EventArgs e)
        {
            String texteBulle;
            String titreBulle;

            if (Langue.IsAnglais())
            {
                titreBulle = "Variation / Conversion Account";
                texteBulle = "This account is used when entering invoices in foreign currency and count the difference between your account payable (in foreign currency) and expenses (in company currency). We suggest a liability account.";
            }
            else
            {
                titreBulle = "Compte de variation / conversion";
                texteBulle = "Ce compte est utilisé lors de la saisie de facture en devise étrangère et comptabilise la différence entre votre compte à payer (en devise étrangère) et les dépenses (dans la devise de la société). Nous vous suggérons un compte de passif.";
            }

            MessageBox.Show(texteBulle, titreBulle, MessageBoxButtons.OK, MessageBoxIcon.Question);
        }

        private void lblNouveauEntentePrixClient_Click(object sender, EventArgs e)
        {
            // Creates a new client price agreement print template, with this form passed as the
            // first argument.
            Comptabilite.MethodesComptabilite.NouvelleImpression(this, Comptabilite.Template.Type.ententeDePrixClient);
        }

        private void lblSupprimerEntenteDePrixClient_Click(object sender, EventArgs e)
        {
            // Deletes a client price agreement template. The third argument is null.
            Comptabilite.MethodesComptabilite.SupprimerImpression(this, Comptabilite.Template.Type.ententeDePrixClient, null);
        }

        private void lblModifierEntenteDePrixClient_Click(object sender, EventArgs e)
        {
            // Opens the client price agreement template for editing.
            Comptabilite.MethodesComptabilite.ModifierImpression(this, Comptabilite.Template.Type.ententeDePrixClient);
        }

        private void btnHelpCompteARecevoirEComm_Click(object sender, EventArgs e)
        {
            String message;

            if (Langue.IsAnglais()) message = "Ledger account where the money to receive from the buying group will be temporarily deposited";
            else message = "Compte de grand livre où l'argent à recevoir du regroupement sera déposé temporairement";

            // The title and text follow the interface language, with a question icon as in the
            // other help buttons.
            MessageBox.Show(message, Langue.IsAnglais() ? "Help" : "Aide", MessageBoxButtons.OK, MessageBoxIcon.Question);
        }
    }
}
