/*
 * Event handlers for a product data-entry form, most of which share the form fields produitEnCours
 * (the loaded product), stockEnCours (the selected stock entry) and the isProduitModifie
 * unsaved-changes flag. Text and selection changes set the flag and reset field highlights, while
 * the save handler runs a fixed chain of checks that stops at the first failure. After those
 * checks it either creates a product or copies the controls onto produitEnCours and saves it.
 * Navigation and closing both offer to save first by calling the save handler directly. Label
 * printing reads the location grid and the printer/model combos.
 */
using ControlesRensatix;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using static RENSATIX.CatalalogueProduitFournisseur.CatalogueProduit;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using RENSATIX.Etiquettes;
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmEntreeDesDonnees : QRibbonForm
    {
        /// <summary>
        /// Steps back to the product before the current one. If there are unsaved changes, it
        /// offers to save first by calling the save handler with null arguments. Navigation goes
        /// ahead whether the user answers Yes or No, and whether or not the save passed its checks.
        /// </summary>
        private void qitmPrecedent_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Without a loaded product there is no numero to step back from.
            if (produitEnCours == null) return;

            if (isProduitModifie)
            {
                string strMessage;
                if (Langue.IsAnglais())
                    strMessage = "Some changes to the current product have not been saved. Do you want to save?";
                else
                    strMessage = "Certaines modifications apportées au produit en cours n'ont pas été enregistré. Désirez-vous enregistrer?";
                if (System.Windows.Forms.MessageBox.Show(strMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    qitmEnregistrer_MenuItemActivated(null, null);
            }

            // The lookup is keyed on the current product's numero and returns null when nothing
            // precedes it, in which case the form is left as it is.
            Produit produit = Singleton.GetInstance.GetDatabase.GetProduit.GetPrecedentProduit(produitEnCours.numero);
            if (produit == null) return;
            txtCodeProduit.Text = produit.numero;
            // The previous product is loaded by putting its number in the code box and running
            // that box's validating handler. The save handler uses the same handler after creating
            // a product.
            txtCodeProduit_Validating(null, null);
        }

        private void qCreerLocalisation_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // The dialog is modal, so the branch combo is touched only after the user has finished
            // creating locations.
            frmLocalisation frm = new frmLocalisation();
            frm.ShowDialog();
            // Setting the index to -1 and then back makes SelectedIndexChanged fire again, because
            // reassigning the same index raises no event. Any handler on the branch combo
            // therefore reruns after the dialog. If nothing was selected (-1), neither assignment
            // changes the index.
            int temp = cmboxSuccursale.SelectedIndex;
            cmboxSuccursale.SelectedIndex = -1;
            cmboxSuccursale.SelectedIndex = temp;
        }

        /// <summary>
        /// Normalizes the quantity per container without ever cancelling validation. The text is
        /// parsed, negatives are clamped to zero and the value is written back through
        /// DecimalToString. For example, "-3" becomes the formatted form of 0.
        /// </summary>
        private void txtQteParContenant_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            decimal dbl = Methodes.champDecimal(txtQteParContenant.Text.Trim());
            if (dbl < 0) dbl = 0;
            txtQteParContenant.Text = Methodes.DecimalToString(dbl);
        }

        private void txtLongueur_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The length is parsed as a double, floored at zero, and written with the "F" format,
            // which uses the current culture's default decimal count, typically two. For example,
            // 12.5 becomes "12.50", or "12,50" under a French culture.
            double dbl = Methodes.champDouble(txtLongueur.Text);
            if (dbl < 0) dbl = 0;
            txtLongueur.Text = dbl.ToString("F");
        }

        private void txtLargeur_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same normalization as the length: clamped at zero and "F"-formatted.
            double dbl = Methodes.champDouble(txtLargeur.Text);
            if (dbl < 0) dbl = 0;
            txtLargeur.Text = dbl.ToString("F");
        }

        /// <summary>
        /// Saves the form. Checks run in a fixed order and only the first failure is reported,
        /// either by colouring the field or by a message box. The order is code, description,
        /// description uniqueness, category, sales unit, cost, box total, multiple quantity, and
        /// finally the adjustment products that may not be deactivated. With no product loaded it
        /// creates one; otherwise it copies the controls onto produitEnCours. Navigation and form
        /// closing also call it, with null arguments.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // With no product loaded, the method goes on only when the category combo is enabled,
            // and that combination leads to the creation branch further down.
            if ((produitEnCours == null) && (!cmboxCategorie.Enabled)) return;

            // An empty code or description only gets the highlight colour. The matching
            // TextChanged handlers put the Window colour back as soon as the user types.
            if (string.IsNullOrWhiteSpace(txtCodeProduit.Text))
                txtCodeProduit.BackColor = Util.GetCouleurTextbox;
            else if (string.IsNullOrWhiteSpace(txtDescription.Text))
                txtDescription.BackColor = Util.GetCouleurTextbox;
            else if (produitEnCours != null && Singleton.GetInstance.GetDatabase.GetProduit.IsExistParDescription(txtDescription.Text, produitEnCours.id))
            {
                // For an existing product, the duplicate-description check also passes its id. The
                // creation check in the next branch passes only the text.
                System.Windows.Forms.MessageBox.Show(Langue.GetChaine("DescriptionExistante"), Langue.GetChaine("erreur"));
                txtDescription.BackColor = Util.GetCouleurTextbox;
            }
            else if (produitEnCours == null && Singleton.GetInstance.GetDatabase.GetProduit.IsExistParDescription(txtDescription.Text))
            {
                System.Windows.Forms.MessageBox.Show(Langue.GetChaine("DescriptionExistante"), Langue.GetChaine("erreur"));
                txtDescription.BackColor = Util.GetCouleurTextbox;
            }
            else
            {
                // The selected text is matched against both the English and French category
                // descriptions, so either language's list resolves. The result is null when
                // nothing is selected.
                Categories cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => (c.DescriptionAn == (string)cmboxCategorie.SelectedItem) || (c.DescriptionFr == (string)cmboxCategorie.SelectedItem));
                if (cat == null)
                {
                    string strMessage;
                    if (Langue.IsAnglais())
                        strMessage = "The category is a required field.";
                    else
                        strMessage = "La catégorie est un champ obligatoire.";
                    System.Windows.Forms.MessageBox.Show(strMessage, "Attention");
                    return;
                }
                // The sales unit is resolved from its displayed description. It is null when no
                // unit is selected, which stops the save with a message.
                Mesure mesureVente = Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParDesc((string)cmboxUVente.SelectedItem);
                if (mesureVente == null)
                {
                    string strMessage;
                    if (Langue.IsAnglais())
                        strMessage = "The unit of sell is a required field.";
                    else
                        strMessage = "L'unité de vente est un champ obligatoire.";
                    System.Windows.Forms.MessageBox.Show(strMessage, "Attention");
                    return;
                }
                else if (Methodes.champDouble(txtCout.Text) <= 0)
                    txtCout.BackColor = Util.GetCouleurTextbox;
                else if (chkBoiteComplete.Checked && Methodes.champDouble(txtPiedCarreTotal.Text) <= 0)
                {
                    // A product sold by the box needs a positive total, so the save stops and
                    // focus moves to that field. A non-positive cost, checked just before this,
                    // only highlights the cost box.
                    string strMessage;
                    if (Langue.IsAnglais())
                        strMessage = "The parameter \"Sells to the box\" is checked and therefore it is mandatory to enter the total square foot for this product";
                    else
                        strMessage = "Le paramètre « Se vend à la boîte » est coché et donc il est obligatoire de saisir le pied carré total pour ce produit";
                    System.Windows.Forms.MessageBox.Show(strMessage, "Attention");
                    txtPiedCarreTotal.Focus();
                    txtPiedCarreTotal.BackColor = Util.GetCouleurTextbox;
                }
                else if (chkMultipleDe.Checked && Methodes.champDouble(txtMultipleDe.Text) <= 0)
                {
                    // Same rule for multiples: a ticked "multiple of" needs a positive multiple
                    // quantity.
                    string strMessage;
                    if (Langue.IsAnglais())
                        strMessage = "The parameter \"Sells in multiples of\" is checked and therefore it is mandatory to enter the multiple quantity for this product";
                    else
                        strMessage = "Le paramètre « Se vend en multiple » est coché et donc il est obligatoire de saisir la quantité en multiple pour ce produit";
                    System.Windows.Forms.MessageBox.Show(strMessage, "Attention");
                    txtMultipleDe.Focus();
                    txtMultipleDe.BackColor = Util.GetCouleurTextbox;
                }
                else
                {
                    // Parameters are read again on every save. A positive adjustment product id
                    // marks a product that may not be unticked as active. Both tests apply only to
                    // an existing product whose id equals that parameter.
                    Parametre parametres = new Entites.Parametre(null, null, true);
                    if (parametres.IdProduitAjustementEnsembleProduit > 0 && !chboxProduitActif.Checked && produitEnCours != null && produitEnCours.id == parametres.IdProduitAjustementEnsembleProduit)
                    {
                        string strMessage = string.Empty;
                        if (Langue.IsAnglais())
                            strMessage = "You cannot set this product as inactive because it is being used as an adjustment code on the selling price of set of products.";
                        else
                            strMessage = "Vous ne pouvez pas rendre inactif ce produit car il est utilisé pour les ajustements de prix de vente sur les ensembles de produits";
                        System.Windows.Forms.MessageBox.Show(strMessage, "Attention");
                    }
                    else if (parametres.IdProduitAjustementRetourMarchandise > 0 && !chboxProduitActif.Checked && produitEnCours != null && produitEnCours.id == parametres.IdProduitAjustementRetourMarchandise)
                    {
                        string strMessage = string.Empty;
                        if (Langue.IsAnglais())
                            strMessage = "You cannot set this product as inactive because it is being used as an adjustment code on the cost of the returned product of your P.A. when making merchandise returns without crediting.";
                        else
                            strMessage = "Vous ne pouvez pas rendre inactif ce produit car il est utilisé comme code d'ajustement sur le coût du produit retourné non crédité de vos transactions lors des retours de marchandise";
                        System.Windows.Forms.MessageBox.Show(strMessage, "Attention");
                    }
                    else
                    {
                        // The AppStarting cursor is shown while saving. Every exit from this block
                        // shown below sets it back to Default.
                        this.Cursor = Cursors.AppStarting;

                        // Creation branch.
                        if (produitEnCours == null) //Création
                        {
                            // The supplier is found from the typed supplier number. When it exists
                            // and has a quantity-sold control for this category, that control is
                            // compared with what the checkboxes express.
                            Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text, null, null);
                            if (fournisseur != null)
                            {
                                Categories.ControleQteVendueFournisseur ctrlQte = Singleton.GetInstance.GetDatabase.GetCategorie.GetControleQteVendue(cat.IdCategorie, fournisseur.IdFournisseur);
                                if (ctrlQte != null)
                                {
                                    // The form's control is derived from the checkboxes, with the
                                    // box taking precedence. Their CheckedChanged handlers keep at
                                    // most one of them ticked.
                                    Produit.ControleDeLaQuantite qte = Produit.ControleDeLaQuantite.aucun;
                                    if (chkBoiteComplete.Checked)
                                        qte = Produit.ControleDeLaQuantite.seVendALaBoite;
                                    else if (chkMultipleDe.Checked)
                                        qte = Produit.ControleDeLaQuantite.seVendEnMultipleDe;

                                    // The prompt appears only on a mismatch. For example, with
                                    // "multiple of" ticked the form gives seVendEnMultipleDe. If
                                    // the supplier is set to seVendALaBoite, the user is asked
                                    // whether to switch.
                                    if (qte != ctrlQte.ControleQteVendue)
                                    {
                                        // The French message is built first and replaced when the
                                        // interface is in English.
                                        string strMessage = "Le fournisseur sélectionné a été configuré pour que le contrôle de la quantité vendue de la catégorie choisie soit « " + Entites.Produit.ControleDeLaQuantiteVendueToString(ctrlQte.ControleQteVendue) + " » , désirez-vous l'appliquer?";
                                        if (Langue.IsAnglais())
                                            strMessage = "The selected supplier  has been configured so that the control of the quantity sold of the chosen category is \" " + Entites.Produit.ControleDeLaQuantiteVendueToString(ctrlQte.ControleQteVendue) + " \" , would you like to apply it?";
                                        if (System.Windows.Forms.MessageBox.Show(strMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                        {
                                            // Applying "none" unticks both boxes. The
                                            // CheckedChanged handlers then run and, with the boxes
                                            // unchecked, only disable the multiple field.
                                            if (ctrlQte.ControleQteVendue == Produit.ControleDeLaQuantite.aucun)
                                            {
                                                chkBoiteComplete.Checked = false;
                                                chkMultipleDe.Checked = false;
                                            }
                                            else if (ctrlQte.ControleQteVendue == Produit.ControleDeLaQuantite.seVendALaBoite)
                                            {
                                                // The box handler is detached so that ticking the
                                                // box here does not focus and highlight the total
                                                // itself. The same test is done just below.
                                                // Unticking "multiple of" on the next lines still
                                                // runs its own handler, which disables the multiple
                                                // field.
                                                chkBoiteComplete.CheckedChanged -= new System.EventHandler(this.chkBoiteComplete_CheckedChanged);
                                                chkBoiteComplete.Checked = true;
                                                chkMultipleDe.Checked = false;
                                                // If the total is still missing, creation stops so
                                                // the user can fill it in. The handler is reattached
                                                // before this return, as well as on the normal path.
                                                // Otherwise the box would lose its exclusivity and
                                                // highlighting for the rest of the form's life.
                                                if (Methodes.champDouble(txtPiedCarreTotal.Text) <= 0)
                                                {
                                                    txtPiedCarreTotal.Focus();
                                                    txtPiedCarreTotal.BackColor = Util.GetCouleurTextbox;
                                                    chkBoiteComplete.CheckedChanged += new System.EventHandler(this.chkBoiteComplete_CheckedChanged);
                                                    this.Cursor = Cursors.Default;
                                                    return;
                                                }
                                                chkBoiteComplete.CheckedChanged += new System.EventHandler(this.chkBoiteComplete_CheckedChanged);
                                            }
                                            else if (ctrlQte.ControleQteVendue == Produit.ControleDeLaQuantite.seVendEnMultipleDe)
                                            {
                                                // Same pattern for multiples. Because the multiple
                                                // handler is detached, the multiple field is enabled
                                                // by hand here, since that handler would normally do
                                                // it.
                                                chkMultipleDe.CheckedChanged -= new System.EventHandler(this.chkMultipleDe_CheckedChanged);
                                                chkMultipleDe.Checked = true;
                                                chkBoiteComplete.Checked = false;
                                                txtMultipleDe.Enabled = true;
                                                if (Methodes.champDouble(txtMultipleDe.Text) <= 0)
                                                {
                                                    txtMultipleDe.Focus();
                                                    txtMultipleDe.BackColor = Util.GetCouleurTextbox;
                                                    chkMultipleDe.CheckedChanged += new System.EventHandler(this.chkMultipleDe_CheckedChanged);
                                                    this.Cursor = Cursors.Default;
                                                    return;
                                                }
                                                chkMultipleDe.CheckedChanged += new System.EventHandler(this.chkMultipleDe_CheckedChanged);
                                            }
                                        }
                                    }
                                }
                            }

                            // Creer builds the new product from the form. What follows concerns
                            // only the label for stockEnCours.
                            Produit prod = Creer();

                            // Automatic printing prints a label for the current stock at the
                            // default location of the signed-in user's branch.
                            if (rdnAutomatique.Checked)
                            {
                                // This location-stock record exists only in memory, with quantity
                                // 0, to feed the label.
                                LocalisationStock localisationStock = new LocalisationStock();
                                Localisation localisation = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(Singleton.GetInstance.GetDatabase
                                                                                                                        .GetLocalisation.GetLocalisationParDefault
                                                                                                                        (Auth.IdSuccursale));
                                localisationStock.idLocalisation = localisation.Id;
                                localisationStock.idStock = stockEnCours.id;
                                localisationStock.idSuccursale = localisation.IdSuccursale;
                                localisationStock.nom = localisation.Nom;
                                localisationStock.quantite = 0M;

                                // When both a printer and a model are chosen, printing runs on the
                                // thread pool and the save does not wait for it. Otherwise the
                                // label dialog opens modally.
                                if (cmbImprimante.SelectedIndex > -1 && cmbModele.SelectedIndex > -1)
                                {
                                    string imprimante = (string)cmbImprimante.SelectedItem;
                                    string modele = (string)cmbModele.SelectedItem;

                                    //L'instance ci-dessous va nous permettre de lancer l'impression à partir du Task sans attendre que le formulaire se ferme avant d'imprimer.
                                    Processe process = new Processe(imprimante, Singleton.GetInstance.GetDatabase.GetEtiquette.GetModeleEtiquetteParNom(modele), stockEnCours, localisationStock);
                                    // The task only touches process, whose printer name, model and
                                    // stock were all read on the UI thread beforehand. The task is
                                    // not awaited.
                                    Task.Run(() =>
                                    {
                                        process.ImprimerNouvelleEtiquette();
                                    });
                                }
                                else
                                {
                                    frmEtiquette frm = new frmEtiquette(stockEnCours, localisationStock);
                                    frm.ShowDialog();
                                }
                            }

                            this.Cursor = Cursors.Default;
                            // After creation, the form is reloaded from the typed code through the
                            // code box's validating handler.
                            txtCodeProduit_Validating(null, null);
                        }
                        else
                        {
                            bool estNouveau = produitEnCours.IsExisting();

                            // Update branch: control values are copied onto the loaded product.
                            // The one private-brand box is written to both the English and the
                            // French brand fields.
                            produitEnCours.descriptionAn = txtDescriptionAn.Text.Trim();
                            produitEnCours.descriptionFr = txtDescription.Text.Trim();
                            produitEnCours.marquePriveeAn = txtMarquePrive.Text.Trim();
                            produitEnCours.marquePriveeFr = txtMarquePrive.Text.Trim();
                            produitEnCours.categorie = cat.IdCategorie;
                            produitEnCours.uniteMesure = mesureVente.Id;
                            produitEnCours.actif = chboxProduitActif.Checked;
                            produitEnCours.CUP = txtCup.Text.Trim();
                            produitEnCours.Collection = txtCollection.Text.Trim();
                            // Length and width are stored as float, while the multiple, weight and
                            // thickness are stored as decimal.
                            produitEnCours.Longueur = Methodes.champFloat(txtLongueur.Text);
                            produitEnCours.Largeur = Methodes.champFloat(txtLargeur.Text);
                            produitEnCours.EnMultipleDe = Methodes.champDecimal(txtMultipleDe.Text);
                            produitEnCours.Poid = Methodes.champDecimal(txtPoid.Text.Trim());
                            // The weight unit comes from the combo's SelectedValue.
                            // Convert.ToInt16 turns a null value into 0 before the enum cast.
                            produitEnCours.UniteMesurePoid = (Produit.MesurePoid)Convert.ToInt16(cmbPoid.SelectedValue);
                            produitEnCours.Epaisseur = Methodes.champDecimal(txtEpaisseur.Text.Trim());
                            produitEnCours.Fabricant = cmbFabricant.Text.Trim();

                            // The quantity control mirrors the checkboxes, and the box wins if
                            // both are ticked.
                            if (!chkBoiteComplete.Checked && !chkMultipleDe.Checked)
                                produitEnCours.ControleQuantite = Produit.ControleDeLaQuantite.aucun;
                            else if (chkBoiteComplete.Checked)
                                produitEnCours.ControleQuantite = Produit.ControleDeLaQuantite.seVendALaBoite;
                            else if (chkMultipleDe.Checked)
                                produitEnCours.ControleQuantite = Produit.ControleDeLaQuantite.seVendEnMultipleDe;
                            produitEnCours.EstNonTaxable = chkProduitNonTaxable.Checked;
                            // The dirty flag is cleared only after this call, and only on the
                            // update branch.
                            Produit.EnregistrerProduit(produitEnCours);
                            isProduitModifie = false;
                            this.Cursor = Cursors.Default;
                        }
                    }
                }
            }
        }

        private void txtDescription_TextChanged(object sender, EventArgs e)
        {
            // Typing in the description removes the error highlight and marks the product as
            // modified.
            txtDescription.BackColor = SystemColors.Window;
            isProduitModifie = true;
        }

        private void txtCout_TextChanged(object sender, EventArgs e)
        {
            // Cost edits only reset the highlight; they do not set isProduitModifie.
            txtCout.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Prints labels for the selected stock. It needs a loaded product and at least one
        /// location row. The label, supplier, dye lot and expiry from the form are first copied
        /// onto stockEnCours, so the label shows what is on screen even if it has not been saved.
        /// </summary>
        private void qitmEtiquettes_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (produitEnCours == null || dgvLocStck.RowCount <= 0)
                return;

            stockEnCours.etiquette = txtEtiquette.Text.Trim();
            stockEnCours.fournisseur = txtFournisseur.Text.Trim();
            stockEnCours.lotTeinture = txtLotTeinture.Text.Trim();

            // An empty date text means no expiry date, and the picker's Date value is then
            // ignored. The stock-selection handler relies on this by clearing the text.
            if (!string.IsNullOrWhiteSpace(dtpDateExpiration.txtDate.Text))
                stockEnCours.DateExpiration = dtpDateExpiration.Date;
            else
                stockEnCours.DateExpiration = null;

            int index;
            LocalisationStock localisationStock;
            // With several location rows the user must pick one. With a single row, that row is
            // used without asking.
            if (dgvLocStck.Rows.Count > 1)
            {
                if (dgvLocStck.SelectedCells.Count == 0)
                {
                    string strMessage;
                    if (Langue.IsAnglais())
                        strMessage = "Please select a location in the table below.";
                    else
                        strMessage = "Veuillez sélectionner une localisation dans le tableau ci-dessous.";
                    System.Windows.Forms.MessageBox.Show(strMessage, "Attention");
                    return;
                }
                index = dgvLocStck.SelectedCells[0].RowIndex;
                // Column 0 of the grid holds the location-stock id, cast to int.
                localisationStock = LocalisationStock.GetLocalisationStockParId((int)dgvLocStck.Rows[index].Cells[0].Value);

                if (cmbImprimante.SelectedIndex > -1 && cmbModele.SelectedIndex > -1)
                {
                    // Each copy is one synchronous ImprimerEtiquette call on the UI thread. For
                    // example, 3 copies means three calls, and 0 prints nothing. Unlike the
                    // creation path, nothing runs in the background here.
                    int temp = Convert.ToInt32(copies.Value);
                    while (temp > 0)
                    {
                        Methodes.ImprimerEtiquette(stockEnCours, localisationStock, Singleton.GetInstance.GetDatabase.GetEtiquette.GetModeleEtiquetteParNom((string)cmbModele.SelectedItem), (string)cmbImprimante.SelectedItem);
                        temp--;
                    }
                }
                else
                {
                    frmEtiquette frm = new frmEtiquette(stockEnCours, localisationStock);
                    frm.ShowDialog();
                }
            }
            else
            {
                // A single row is taken directly from row 0.
                localisationStock = LocalisationStock.GetLocalisationStockParId((int)dgvLocStck.Rows[0].Cells[0].Value);

                if (cmbImprimante.SelectedIndex > -1 && cmbModele.SelectedIndex > -1)
                {
                    int temp = Convert.ToInt32(copies.Value);
                    while (temp > 0)
                    {
                        Methodes.ImprimerEtiquette(stockEnCours, localisationStock, Singleton.GetInstance.GetDatabase.GetEtiquette.GetModeleEtiquetteParNom((string)cmbModele.SelectedItem), (string)cmbImprimante.SelectedItem);
                        temp--;
                    }
                }
                else
                {
                    frmEtiquette frm = new frmEtiquette(stockEnCours, localisationStock);
                    frm.ShowDialog();
                }
            }
        }

        private void txtMarquePrive_TextChanged(object sender, EventArgs e)
        {
            // Brand edits only mark the product as modified.
            isProduitModifie = true;
        }

        /// <summary>
        /// On a sales-unit change, the handler marks the product as modified and labels the total
        /// field with the unit code. When a catalogue module is active and the loaded supplier
        /// catalogue product has the same code, it also recomputes cost and price from that
        /// catalogue.
        /// </summary>
        private void cmboxUVente_SelectedIndexChanged(object sender, EventArgs e)
        {
            isProduitModifie = true;
            if (cmboxUVente.SelectedIndex == -1) return;
            Mesure mesureVente = Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParDesc((string)cmboxUVente.SelectedItem);
            if (mesureVente != null)
                lblPiedCarreTotal.Text = mesureVente.Code + " total";

            // The codes are compared in upper case, so "abc1" matches "ABC1".
            if ((Singleton.GetInstance.GetModuleCatalogueFournisseurActif || Singleton.GetInstance.GetModuleCatalogueInterneActif) && mesureVente != null && produitFournisseur != null && produitFournisseur.CodeProduitCompagnie.ToUpper() == txtCodeProduit.Text.ToUpper())
            {
                // The conversion below works on this local copy passed by ref, not on
                // produitFournisseur.
                Product product = new Product();
                product.CodeUM = produitFournisseur.CodeUM;
                product.MSRP = produitFournisseur.MSRP;
                product.Cout = produitFournisseur.Cout;
                product.QteTotal = produitFournisseur.QteTotal;
                product.CodeProduitCompagnie = produitFournisseur.CodeProduitCompagnie;
                product.Largeur = produitFournisseur.Largeur;

                // When the catalogue unit and the sales unit are of different measurement types,
                // the conversion dialog asks for the total and width. Cancelling abandons the
                // whole recalculation and leaves cost and price unchanged, although the product is
                // already marked as modified.
                if (mesureVente != null && produitFournisseur.TypeMesure != mesureVente.TypeMesure)
                {
                    CatalalogueProduitFournisseur.frmConversionPrixCout frm = new CatalalogueProduitFournisseur.frmConversionPrixCout(Methodes.champDecimal(txtLargeur.Text), Methodes.champDecimal(txtPiedCarreTotal.Text), lblPiedCarreTotal.Text, mesureVente.TypeMesure, produitFournisseur.TypeMesure, Langue.IsAnglais() ? mesureVente.CodeAn : mesureVente.Code, produitFournisseur.CodeUM);
                    frm.ShowDialog();
                    if (frm.Cancel) return;
                    txtPiedCarreTotal.Text = Methodes.DecimalToString(frm.QteTotale);
                    // The width is written back only when either side is measured in linear feet.
                    if (produitFournisseur.TypeMesure == Mesure.TypeUniteMesure.piedlineraire || mesureVente.TypeMesure == Mesure.TypeUniteMesure.piedlineraire)
                    {
                        txtLargeur.Text = Methodes.DecimalToString(frm.Largeur);
                    }
                }
                // Cost and price are computed from the total and width as they are after any
                // conversion.
                Methodes.GetReelCostEtPrix(ref product, product.CodeUM, mesureVente, Methodes.champDecimal(txtPiedCarreTotal.Text), Methodes.champDecimal(txtLargeur.Text), produitFournisseur.TypeMesure);
                txtCout.Text = product.Cout.ToString("C2");
                // With no category selected, the retail price is the catalogue MSRP. Otherwise the
                // category combo's change handler runs instead of copying the MSRP.
                if (cmboxCategorie.SelectedIndex == -1)
                    txtPrixDetail.Text = product.MSRP.ToString("C2");
                else
                    cmboxCategorie_SelectedIndexChanged(null, null);
            }
        }

        private void cmboxUAchat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Purchase-unit and active-state changes only mark the product as modified.
            isProduitModifie = true;
        }

        private void chboxProduitActif_CheckedChanged(object sender, EventArgs e)
        {
            isProduitModifie = true;
        }

        /// <summary>
        /// Offers to save on close. e.Cancel is never set, so the form closes whatever the answer
        /// and even if the save stopped on a failed check.
        /// </summary>
        private void frmEntreDesDonnees_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isProduitModifie)
            {
                string strMessage;
                if (Langue.IsAnglais())
                    strMessage = "Some changes were not saved. Do you want to save?";
                else
                    strMessage = "Certaines modifications apportées n'ont pas été enregistré. Désirez-vous enregistrer?";
                if (System.Windows.Forms.MessageBox.Show(strMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    qitmEnregistrer_MenuItemActivated(null, null);
            }
        }

        private void dgvLocStck_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Column 2 holds the stock number. Empty cells are skipped; otherwise entering any
            // cell of a row makes that row's stock the current one.
            if (dgvLocStck.Rows[e.RowIndex].Cells[2].Value == null) return;
            stockEnCours = Singleton.GetInstance.GetDatabase.GetStock.GetStockParNumero((int)dgvLocStck.Rows[e.RowIndex].Cells[2].Value);
        }

        /// <summary>
        /// Switches between the taller layout (610) and the shorter one (485). The extra fields
        /// join or leave the tab order so the keyboard follows the layout.
        /// </summary>
        private void chkModifier_CheckedChanged(object sender, EventArgs e)
        {
            if (chkModifier.Checked)
            {
                this.Height = 610;
                txtCup.TabStop = true;
                cmboxUAchat.TabStop = true;
                txtQteParContenant.TabStop = true;
                txtLongueur.TabStop = true;
                txtLargeur.TabStop = true;
                txtProvisionTransport.TabStop = true;
                txtCollection.TabStop = true;
                txtPiedCarreTotal.TabStop = true;
                txtMultipleDe.TabStop = true;
            }
            else
            {
                this.Height = 485;
                txtCup.TabStop = false;
                cmboxUAchat.TabStop = false;
                txtQteParContenant.TabStop = false;
                txtLongueur.TabStop = false;
                txtLargeur.TabStop = false;
                txtProvisionTransport.TabStop = false;
                txtCollection.TabStop = false;
                txtPiedCarreTotal.TabStop = false;
                txtMultipleDe.TabStop = false;
            }
        }

        private void frmEntreDesDonnees_Shown(object sender, EventArgs e)
        {
            // Manual printing is taken out of the tab order. When a notification object is set,
            // focus goes to the branch list and the list is opened.
            rdnImpressionManuelle.TabStop = false;
            if (notif != null)
            {
                cmboxSuccursale.Focus();
                cmboxSuccursale.DroppedDown = true;
            }
        }

        private void txtProvisionTransport_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The transport allowance is reformatted as currency in the current culture.
            txtProvisionTransport.Text = Methodes.champDouble(txtProvisionTransport.Text).ToString("C");
        }

        private void txtCodeProduit_TextChanged(object sender, EventArgs e)
        {
            // Typing a code removes the highlight that the save handler puts on an empty code.
            txtCodeProduit.BackColor = SystemColors.Window;
        }

        private void cmbStock_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Entry 0 stands for a new stock entry, so a blank Stock replaces the current one and
            // the dye lot and expiry are cleared. Other entries are stock numbers cast to int.
            if (cmbStock.SelectedIndex == 0)
            {
                stockEnCours = new Stock();
                txtLotTeinture.ResetText();
                // The date is reset to now and its text is then cleared. The empty text is what
                // the label handler reads as "no expiry".
                dtpDateExpiration.Date = DateTime.Now;
                dtpDateExpiration.txtDate.ResetText();
            }
            else
            {
                stockEnCours = Singleton.GetInstance.GetDatabase.GetStock.GetStockParNumero((int)cmbStock.SelectedItem);

                if (stockEnCours != null)
                {
                    txtLotTeinture.Text = stockEnCours.lotTeinture;

                    if (stockEnCours.DateExpiration.HasValue)
                        dtpDateExpiration.Date = stockEnCours.DateExpiration.Value;
                    else
                    {
                        dtpDateExpiration.Date = DateTime.Now;
                        dtpDateExpiration.txtDate.ResetText();
                    }
                }
            }
        }

        private void cmboxLocalisation_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // An empty location opens the list instead of cancelling validation, so focus can
            // still leave the combo.
            if (cmboxLocalisation.SelectedIndex == -1)
            {
                cmboxLocalisation.DroppedDown = true;
            }
        }

        private void frmEntreeDesDonnees_Load(object sender, EventArgs e)
        {
            ChargerTraductions();
        }

        private void cmbModele_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing a model preselects its default printer when the model defines one.
            if (cmbModele.SelectedItem == null) return;
            ModeleEtiquette modele = Singleton.GetInstance.GetDatabase.GetEtiquette.GetModeleEtiquetteParNom((string)cmbModele.SelectedItem);
            if ((modele != null) && !string.IsNullOrWhiteSpace(modele.ImprimanteDefaut)) cmbImprimante.SelectedItem = modele.ImprimanteDefaut;
        }

        private void btnLienExterne_Click(object sender, EventArgs e)
        {
            // The URL is asked for with the Visual Basic InputBox, prefilled with the current URL.
            // InputBox returns an empty string on Cancel, so cancelling clears the URL. With no
            // product loaded, the value stays only in urlSaisie. The product is marked as modified
            // in every case.
            urlSaisie = (produitEnCours != null ? produitEnCours.URL : string.Empty);
            string strMessage;
            if (Langue.IsAnglais())
                strMessage = "Please enter a valid URL for this product.";
            else
                strMessage = "Veuillez saisir un Url valide pour ce produit.";
            urlSaisie = Microsoft.VisualBasic.Interaction.InputBox(strMessage, "URL", urlSaisie);

            if (produitEnCours != null)
                produitEnCours.URL = urlSaisie;
            isProduitModifie = true;
        }

        private void chkBoiteComplete_CheckedChanged(object sender, EventArgs e)
        {
            // The box and "multiple of" options exclude each other: ticking one unticks the other.
            // Each handler then flags a missing quantity by focusing and highlighting it.
            if (chkBoiteComplete.Checked)
                chkMultipleDe.Checked = false;

            if (chkBoiteComplete.Checked && Methodes.champDouble(txtPiedCarreTotal.Text) <= 0)
            {
                txtPiedCarreTotal.Focus();
                txtPiedCarreTotal.BackColor = Util.GetCouleurTextbox;
            }
        }

        private void txtPiedCarreTotal_TextChanged(object sender, EventArgs e)
        {
            txtPiedCarreTotal.BackColor = SystemColors.Window;
        }

        private void txtPiedCarreTotal_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same normalization as the quantity per container: clamped at zero and written back
            // through DecimalToString.
            decimal dbl = Methodes.champDecimal(txtPiedCarreTotal.Text.Trim());
            if (dbl < 0) dbl = 0;
            txtPiedCarreTotal.Text = Methodes.DecimalToString(dbl);
        }

        private void chkMultipleDe_CheckedChanged(object sender, EventArgs e)
        {
            // The multiple field is editable only while "multiple of" is ticked.
            if (chkMultipleDe.Checked)
            {
                chkBoiteComplete.Checked = false;
                txtMultipleDe.Enabled = true;
            }
            else
            {
                txtMultipleDe.Enabled = false;
            }

            if (chkMultipleDe.Checked && Methodes.champDouble(txtMultipleDe.Text) <= 0)
            {
                txtMultipleDe.Focus();
                txtMultipleDe.BackColor = Util.GetCouleurTextbox;
            }
        }

        private void lblQuantite_Click(object sender, EventArgs e)
        {
            // The quantity label acts as a link only when its cursor is Hand and a stock is
            // selected.
            if (lblQuantite.Cursor == Cursors.Hand && stockEnCours != null)
            {
                if (produitEnCours != null)
                {
                    Categories p = Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParId(produitEnCours.categorie);
                    string strMessage = "Veuillez saisir la quantité";
                    if (Langue.IsAnglais())
                        strMessage = "Please enter the quantity";

                    // This temporary Stock only carries the packaging values on screen (total,
                    // units and boxes per pallet) to the quantity dialog.
                    Stock currentStock = new Stock();
                    currentStock.ContenantTotal = Methodes.champDecimal(txtPiedCarreTotal.Text.Trim());
                    currentStock.NbreUnite = Methodes.champDecimal(txtQteParContenant.Text.Trim());
                    currentStock.BoiteParPalette = Methodes.champDecimal(txtBoiteParPalette.Text.Trim());

                    frmChoixBoiteQuantite frm = new frmChoixBoiteQuantite(strMessage, this.produitEnCours, currentStock, p, Methodes.champDecimal(txtQuantite.Text), false, frmChoixBoiteQuantite.Provenance.na);
                    frm.ShowDialog();
                    // Cancelling leaves the quantity untouched. Otherwise the entered value is
                    // written and normalized through the quantity box's validating handler.
                    if (frm.Cancel) return;

                    txtQuantite.Text = Methodes.DecimalToString(frm.QteSaisie);
                    txtQuantite_Validating(null, null);
                }
            }
        }
    }
}
