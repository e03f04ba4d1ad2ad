/*
 * Handles validation and the coupled option logic of the category form. When a code is entered, it
 * offers to save pending changes, then loads the matching category into every tab, or clears the
 * screen for a code with no match. The shared `afficherCat` flag is raised during that load so the
 * inventory-impact handlers skip their in-use guard while values are pushed into the checkboxes.
 * `isModify` is set by most handlers and cleared at the end of a load. It drives the save prompts
 * on code change and on form closing. The online photo, supplier and percentage fields get their
 * own small checks and formatting.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ListViewItem = System.Windows.Forms.ListViewItem;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmCategorie : QRibbonForm
    {
        #region Validation
        /// <summary>
        /// Runs only when the user has typed in the code box. It may save the current category
        /// first, then loads the category for the new code or prepares an empty screen.
        /// </summary>
        private void txtCode_Validating(object sender, CancelEventArgs e)
        {
            if (!txtCode.Modified)
                return;

            // Pending edits are offered for saving before another category replaces them on
            // screen. The prompt shows the loaded category's code, or the typed code when nothing
            // is loaded yet.
            if (isModify)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = string.Format("Some changes have been made to the current category (# {0}). Do you want to save?", categorieEnCours != null ? categorieEnCours.Code : txtCode.Text.Trim());
                else
                    msg = string.Format("Certaines modifications ont été apporté à la catégorie en cours (# {0}). Désirez-vous enregistrer?", categorieEnCours != null ? categorieEnCours.Code : txtCode.Text.Trim());

                // If the user accepts but `Enregistrer` reports failure, the method returns before
                // loading anything, so the unsaved values stay on screen. Answering No discards
                // them.
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    // L'enregistrement n'a pu se faire entièrement
                    if (!Enregistrer())
                        return;
                }
            }

            // A blank code clears the screen with an empty code. Note that `txtCode.Modified` is
            // not reset on this path.
            if (string.IsNullOrWhiteSpace(txtCode.Text))
                ViderEcran(string.Empty);
            else
            {
                // Photo state from the previous category is cleared before the lookup. This keeps
                // a new category from inheriting picked file paths or thumbnails.
                lstPhotoEnLigne = null;
                imgLstPhotoEnLigne.Images.Clear();
                lstViewImgEnLigne.Items.Clear();

                categorieEnCours = Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParCode(txtCode.Text.Trim());
                if (categorieEnCours != null)
                {
                    // Only the accounting-management setting of this object is read below.
                    Parametre para = new Parametre(null, null, true);

                    // Raised for the whole load so that setting the inventory checkboxes below
                    // does not trigger the in-use refusal in their `CheckedChanged` handlers. It
                    // is lowered again after the load.
                    afficherCat = true;
                    txtCode.Text = categorieEnCours.Code;
                    txtDescription.Text = categorieEnCours.DescriptionFr;
                    txtDescriptionAn.Text = categorieEnCours.DescriptionAn;
                    // Rates are stored as fractions and shown with the `P2` format, so 0.25 is
                    // displayed as 25.00 %.
                    txtTauxMinimum.Text = categorieEnCours.ProfitMinimum.ToString("P2");
                    txtCalculDeProfit.Text = categorieEnCours.CalculProfit.ToString("P2");

                    // The group box is filled only when accounting is managed. Calling its
                    // `Validating` handler sets `isModify`, which is cleared again at the end of
                    // the load.
                    if (para.GestionDeLaComptabilite != Parametre.GestionComptabilite.aucune)
                    {
                        txtGroupeAcomba.Text = categorieEnCours.CategorieAcomba;
                        txtGroupeAcomba_Validating(null, null);
                    }

                    if (Singleton.GetInstance.SynchronisationProduitRegroupement)
                    {
                        txtGroupeAcomba.Text = categorieEnCours.CategorieAcomba;
                        // Only the head-office visibility selects a radio button here. For other
                        // values the radios keep whatever state they already had.
                        if (categorieEnCours.VisibiliteCategorie == Categories.Visibilite.SiegeSocial)
                            rdxSiegeSocial.Checked = true;
                        chkSynchroniserCategorie.Checked = categorieEnCours.SynchroniserMiseAJourRegroupement;
                    }


                    // An id of zero or less means no sales account. That case, and an id with no
                    // matching account, both clear the number and description.
                    if (categorieEnCours.IdCompteGLVente > 0)
                    {
                        CompteGL compteGL = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(categorieEnCours.IdCompteGLVente);
                        if (compteGL != null)
                        {
                            txtGLVente.Text = compteGL.Numero;
                            lblDescripGLVente.Text = compteGL.Description;
                        }
                        else
                        {
                            txtGLVente.ResetText();
                            lblDescripGLVente.ResetText();
                        }
                    }
                    else
                    {
                        txtGLVente.ResetText();
                        lblDescripGLVente.ResetText();
                    }

                    // Same handling as the sales account, applied to the purchase account.
                    if (categorieEnCours.IdCompteGLAchat > 0)
                    {
                        CompteGL compteGL = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(categorieEnCours.IdCompteGLAchat);
                        if (compteGL != null)
                        {
                            txtGLAchat.Text = compteGL.Numero;
                            lblDescripGLAchat.Text = compteGL.Description;
                        }
                        else
                        {
                            txtGLAchat.ResetText();
                            lblDescripGLAchat.ResetText();
                        }
                    }
                    else
                    {
                        txtGLAchat.ResetText();
                        lblDescripGLAchat.ResetText();
                    }



                    // Checking these boxes runs their handlers. Checking automatic stock also
                    // forces the dye-lot radio, which the lot type set further down can override.
                    // Keep that order.
                    if (categorieEnCours.ModeDeReservation == Categories.ModeReservation.genereStock)
                        chkNumStockAutomatique.Checked = true;
                    else if (categorieEnCours.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible)
                        chkReserveDispo.Checked = true;

                    // At most one no-impact option is checked, and each one's handler disables the
                    // others. An unknown value leaves all of them as they were.
                    if (categorieEnCours.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.escompte)
                        chkEscompte.Checked = true;
                    else if (categorieEnCours.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.installation)
                        chkInstallation.Checked = true;
                    else if (categorieEnCours.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee)
                        chkEstService.Checked = true;
                    else if (categorieEnCours.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.transport)
                        chkTransport.Checked = true;
                    else if (categorieEnCours.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)
                        chkProduitCommandeExpedie.Checked = true;

                    // Square-foot and square-yard modes both check the roll box plus the matching
                    // unit. Any other value clears only the piece-adjustment and roll boxes.
                    if (categorieEnCours.CalculQuantite == Categories.CalculDeLaQuantite.ajusterAuMorceau)
                        chkAjusterMorceau.Checked = true;
                    else if (categorieEnCours.CalculQuantite == Categories.CalculDeLaQuantite.piedCarreAPiedLineaire)
                    {
                        chkProduitEnRouleau.Checked = true;
                        chkVenduAuPiedCarre.Checked = true;
                    }
                    else if (categorieEnCours.CalculQuantite == Categories.CalculDeLaQuantite.vergeCarreAPiedLineaire)
                    {
                        chkProduitEnRouleau.Checked = true;
                        chkVenduVergeCarre.Checked = true;
                    }
                    else
                    {
                        chkAjusterMorceau.Checked = false;
                        chkProduitEnRouleau.Checked = false;
                    }

                    chkCalculDeQuantiteParBoite.Checked = categorieEnCours.AffNbreBoiteLivraison;
                    chkInclureDansRapportSansPose.Checked = categorieEnCours.InclureDansRapportVente;
                    // affichage en ligne
                    chkEnLigne.Checked = categorieEnCours.EnLigne;
                    txtSEOTitleCategorieFrancais.Text = categorieEnCours.ESEOTitleFrancais;
                    txtSEOTitleCategorieAnglais.Text = categorieEnCours.ESEOTitleAnglais;
                    txtSEOCategorieDescriptionFrancais.Text = categorieEnCours.ESEODescriptionFrancais;
                    txtSEODescriptionCategorieAnglais.Text = categorieEnCours.ESEODescriptionAnglais;
                    // SEO Produit
                    txtSeoProduitTitleFrancais.Text = categorieEnCours.ESEOTitleFrancaisProduit;
                    txtSEOTitleProduitAnglais.Text = categorieEnCours.ESEOTitleAnglaisProduit;
                    txtSEOProduitDescriptionFrancais.Text = categorieEnCours.ESEODescriptionFrancaisProduit;
                    txtSEODescriptionProduitAnglais.Text = categorieEnCours.ESEODescriptionAnglaisProduit;
                    // catégorie à afficher
                    chkAffPageAccueil.Checked = categorieEnCours.EShowOnHomePage;
                    chkAfficherSpecificationsProduit.Checked = categorieEnCours.EAfficherSpecificationsProduit;
                    chkStoreToile.Checked = categorieEnCours.CategoriePourStoreToile;
                    chkNePasInclureQteEnCommandeEnLigne.Checked = categorieEnCours.ENePasInclureQteEnCommande;
                    chkNePasUnpublishedEnLigne.Checked = categorieEnCours.ENePasUnpublished;
                    // Shopify
                    cmbTemplateProduitShopify.SelectedItem = string.IsNullOrEmpty(categorieEnCours.ShopifyTemplate) ? string.Empty : categorieEnCours.ShopifyTemplate; 

                    // Type de Lot
                    if (categorieEnCours.TypeDeLot == Categories.TypeLot.lotteinture)
                        rdnLotTeinture.Checked = true;
                    else if (categorieEnCours.TypeDeLot == Categories.TypeLot.lotproduction)
                        rdnLotProduction.Checked = true;
                    else if (categorieEnCours.TypeDeLot == Categories.TypeLot.numeroserie)
                        rdnNumeroSerie.Checked = true;

                    // Stock en ligne
                    cmbDetailLivraison.SelectedIndexChanged -= cmbDetailLivraison_SelectedIndexChanged;
                    // Handlers are detached while the stored delivery delays are applied, so
                    // loading does not run their change logic. A null id is mapped to 0.
                    cmbDetailLivraison.SelectedValue = categorieEnCours.EIdDelaiLivraisonAvecQteEnMain.HasValue ? categorieEnCours.EIdDelaiLivraisonAvecQteEnMain.Value : 0;
                    cmbDetailLivraison.SelectedIndexChanged += cmbDetailLivraison_SelectedIndexChanged;

                    cmbDelaiLivSansQte.SelectedIndexChanged -= cmbDelaiLivSansQte_SelectedIndexChanged;
                    cmbDelaiLivSansQte.SelectedValue = categorieEnCours.EIdDelaiLivraisonSansQteEnMain.HasValue ? categorieEnCours.EIdDelaiLivraisonSansQteEnMain.Value : 0;
                    cmbDelaiLivSansQte.SelectedIndexChanged += cmbDelaiLivSansQte_SelectedIndexChanged;

                    // The same detach and reattach keeps the backorder and displayed-quantity
                    // handlers from firing during the load.
                    chkAutoriserBackorderEnLigne.CheckedChanged -= chkAutoriserBackorderEnLigne_CheckedChanged;
                    chkAutoriserBackorderEnLigne.Checked = categorieEnCours.EAutoriserBackorder;
                    chkAutoriserBackorderEnLigne.CheckedChanged += chkAutoriserBackorderEnLigne_CheckedChanged;

                    chkAffQteDispoEnLigne.CheckedChanged -= chkAffQteDispoEnLigne_CheckedChanged;
                    chkAffQteDispoEnLigne.Checked = categorieEnCours.EAfficherQuantite;
                    chkAffQteDispoEnLigne.CheckedChanged += chkAffQteDispoEnLigne_CheckedChanged;

                    // Recreate-stock and non-returnable are each derived from the single return
                    // mode, so at most one of them ends up checked.
                    if (categorieEnCours.RetourEnInv == Categories.Retour.genereStock)
                        chkRecreerStock.Checked = true;
                    else
                        chkRecreerStock.Checked = false;

                    if (categorieEnCours.RetourEnInv == Categories.Retour.nonRetournable)
                        chkNonRetournable.Checked = true;
                    else chkNonRetournable.Checked = false;

                    // Any reservation mode other than not-applicable selects the inventory-impact
                    // option. Otherwise the no-impact option is checked. Both handlers skip their
                    // in-use guard because `afficherCat` is raised.
                    if (categorieEnCours.ModeDeReservation != Categories.ModeReservation.nonApplicable)
                        radIncidence.Checked = true;
                    else chkIncidenceSurLesQuantitesEnInventaire.Checked = true;


                    List<Categories.ChampMAJRegroupement> lstChampExclus = new List<Categories.ChampMAJRegroupement>();
                    // The excluded fields are stored as comma-separated integers. For example
                    // "2,5" yields fields 2 and 5. Any token that is not an integer makes
                    // `int.Parse` throw.
                    if (!string.IsNullOrWhiteSpace(categorieEnCours.ChampExclureMAJRegroupement))
                        lstChampExclus = categorieEnCours.ChampExclureMAJRegroupement.Split(',').Select(s => (Categories.ChampMAJRegroupement)int.Parse(s)).ToList();

                    // Sélectionner les champs à exclure de la mise à jour
                    for (int index = 0; index < lstExclureChamps.Items.Count; index++)
                    {
                        // Each list item is a `DataRowView` whose "ID" column is the field's enum
                        // value. The item is checked exactly when that value is in the excluded
                        // list, and every other item is unchecked.
                        Categories.ChampMAJRegroupement champ = (Categories.ChampMAJRegroupement)Convert.ToInt16(((System.Data.DataRowView)lstExclureChamps.Items[index])["ID"]);

                        if (lstChampExclus.Contains(champ))
                            lstExclureChamps.SetItemChecked(index, true);
                        else
                            lstExclureChamps.SetItemChecked(index, false);
                    }

                    // Stored images are decoded from their bytes. Each list item's `Tag` holds the
                    // image id, which the photo delete uses to remove it from the database.
                    List<Entites.Image> lstImage = Singleton.GetInstance.GetDatabase.GetImage.GetLstImageEnLigne(categorieEnCours.IdCategorie, Entites.Image.Entite.categorie);
                    foreach (Entites.Image img in lstImage)
                    {
                        using (var stream = new System.IO.MemoryStream(img.ByteImage))
                        {
                            // The label shows the size in ko as bytes divided by 1000, so 45,300
                            // bytes gives "45.30 ko" followed by the MIME type. With several
                            // images the last one wins.
                            lblSize.Text = ((Convert.ToDecimal(img.ByteImage.Length) / 1000).ToString("N2") + " ko " + img.MimeType);

                            imgLstPhotoEnLigne.Images.Add(System.Drawing.Image.FromStream(stream));
                            // The item's image index is the position just added to the image list,
                            // which keeps thumbnails and items aligned.
                            ListViewItem itm = new ListViewItem(string.Empty, imgLstPhotoEnLigne.Images.Count - 1);
                            itm.Tag = img.IdImage;
                            lstViewImgEnLigne.Items.Add(itm);
                        }
                    }

                    // Alt text can only be edited when the category has at least one photo.
                    if (imgLstPhotoEnLigne.Images.Count > 0)
                        txtAltText.Enabled = true;
                    else
                    {
                        txtAltText.ResetText();
                        txtAltText.Enabled = false;
                    }

                    // Prix de contrôle
                    txtFournisseurControle.ResetText();
                    lblFournisseurControle.ResetText();
                    // Both box options are cleared on every load.
                    chkBoiteComplete.Checked = chkMultipleDe.Checked = false;

                    RemplirTblMarge();
                    RemplirTblControleQteVendue();
                    RemplirTblProcedeFabricationDefaut();

                    // Cleared last because many assignments above run handlers that set
                    // `isModify`. Without this, a freshly loaded category would look edited and
                    // trigger save prompts.
                    qitmEnregistrer.Enabled = false;
                    isModify = false;

                    qitmSupprimer.Enabled = true;
                    qitmChangerCode.Enabled = true;
                }
                else
                    ViderEcran(txtCode.Text.Trim());

                // Setting `Text` above already resets `Modified`, so this mainly covers the
                // not-found path. The next validation then runs only after a new edit.
                txtCode.Modified = false;
                afficherCat = false;
            }

        }

        /// <summary>
        /// Opens the account picker modally and copies the chosen group into the group box. Closing
        /// the picker with no selection changes nothing.
        /// </summary>
        private void btnRechercherGrandLivre_Click(object sender, EventArgs e)
        {
            frmGL frm = new frmGL();
            frm.ShowDialog();

            if (frm.CategorieSelectionnee == null)
                return;

            txtGroupeAcomba.Text = frm.CategorieSelectionnee.GroupeAcomba;
            // Called directly because a programmatic change does not raise `Validating`. The call
            // marks the category as modified.
            txtGroupeAcomba_Validating(null, null);
        }

        /// <summary>
        /// Any validation of the group box counts as a change, even when the text is unchanged.
        /// </summary>
        private void txtGroupeAcomba_Validating(object sender, CancelEventArgs e)
        {
            isModify = true;
        }

        private void txtGroupeAcomba_TextChanged(object sender, EventArgs e)
        {
            // Any edit restores the normal background colour.
            txtGroupeAcomba.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// Normalises the typed minimum rate. The number from `champDecimal` is clamped at 0, read
        /// as a percentage and shown as `P2`. Typing 25 becomes 0.25, displayed as 25.00 %. Typing
        /// -5 becomes 0.00 %.
        /// </summary>
        private void txtTauxMinimum_Validating(object sender, CancelEventArgs e)
        {
            if (!txtTauxMinimum.Modified)
                return;

            decimal tauxMin = Methodes.champDecimal(txtTauxMinimum.Text);
            if (tauxMin < 0)
                tauxMin = 0;

            tauxMin = tauxMin / 100;
            txtTauxMinimum.Text = tauxMin.ToString("P2");
            // Reset so that leaving the box again without editing does not divide the value by 100
            // a second time.
            txtTauxMinimum.Modified = false;
        }

        /// <summary>
        /// Offers to save the sub-category first, then the category. Either prompt can appear, and
        /// a failed save on either cancels the close so the form stays open.
        /// </summary>
        private void frmCategorie_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Vérifier si une sous-catégorie est en cours et qu'elle a été modifié
            if (isModifySousCat)
            {
                // The sub-category prompt shows its description in the interface language rather
                // than a code.
                string msg;
                if (Langue.IsAnglais())
                    msg = string.Format("Some changes have been made to the current sub-category (# {0}). Do you want to save?", Langue.IsAnglais() ? txtDescriptionAnglaisSousCat.Text : txtDescriptionSousCat.Text);
                else
                    msg = string.Format("Certaines modifications ont été apporté à la sous-catégorie en cours (# {0}). Désirez-vous enregistrer?", Langue.IsAnglais() ? txtDescriptionAnglaisSousCat.Text : txtDescriptionSousCat.Text);

                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!EnregistrerSousCategorie())
                        e.Cancel = true;
                }
            }

            // Answering No lets the form close and drops the unsaved category changes.
            if (isModify)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = string.Format("Some changes have been made to the current category (# {0}). Do you want to save?", categorieEnCours != null ? categorieEnCours.Code : txtCode.Text.Trim());
                else
                    msg = string.Format("Certaines modifications ont été apporté à la catégorie en cours (# {0}). Désirez-vous enregistrer?", categorieEnCours != null ? categorieEnCours.Code : txtCode.Text.Trim());

                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    // L'enregistrement n'a pu se faire entièrement
                    if (!Enregistrer())
                        e.Cancel = true;
                }
            }
        }

        private void txtGroupeAcomba_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Automatic stock numbering is incompatible with reserving available quantity. Checking it
        /// enables recreate-stock and the lot panel, defaults the lot type to dye lot, and disables
        /// reserve-available.
        /// </summary>
        private void chkNumStockAutomatique_CheckedChanged(object sender, EventArgs e)
        {
            if (chkNumStockAutomatique.Checked)
            {
                chkRecreerStock.Enabled = true;
                pnlTypeLot.Enabled = true;
                rdnLotTeinture.Checked = true;

                chkReserveDispo.Checked = false;
                chkReserveDispo.Enabled = false;
            }
            else
            {
                // Outside a load, a category that `EstUtilise` reports as in use cannot lose this
                // setting. The box is re-checked with its handler detached, so the refusal is not
                // re-entered, and the method returns without marking a change.
                if (!afficherCat && categorieEnCours != null && categorieEnCours.EstUtilise())
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "You can not change the category impact on inventory since it is used";
                    else
                        msg = "Vous ne pouvez pas modifier l'incidence en inventaire de cette catégorie puisqu'elle est utilisée";

                    MessageBox.Show(msg, "Attention");
                    chkNumStockAutomatique.CheckedChanged -= chkNumStockAutomatique_CheckedChanged;
                    chkNumStockAutomatique.Checked = true;
                    chkNumStockAutomatique.CheckedChanged += chkNumStockAutomatique_CheckedChanged;
                    return;
                }

                chkReserveDispo.Enabled = true;
            }

            isModify = true;
        }

        /// <summary>
        /// Choosing no inventory impact clears every impact option. Each cleared box runs its own
        /// handler. The no-impact group is enabled only while this box is checked.
        /// </summary>
        private void chkIncidenceSurLesQuantitesEnInventaire_CheckedChanged(object sender, EventArgs e)
        {
            if (chkIncidenceSurLesQuantitesEnInventaire.Checked)
            {
                // For an in-use category outside a load, the switch is undone by restoring the
                // inventory-impact option with its handler detached. The edit is then treated as
                // unmodified.
                if (!afficherCat && categorieEnCours != null && categorieEnCours.EstUtilise())
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "You can not change the category impact on inventory since it is used";
                    else
                        msg = "Vous ne pouvez pas modifier l'incidence en inventaire de cette catégorie puisqu'elle est utilisée";

                    MessageBox.Show(msg, "Attention");
                    radIncidence.CheckedChanged -= radIncidence_CheckedChanged;
                    radIncidence.Checked = true;
                    radIncidence.CheckedChanged += radIncidence_CheckedChanged;
                    grpIncidence.Enabled = true;
                    isModify = false;
                    return;
                }
                chkNumStockAutomatique.Checked = false;
                chkCalculDeQuantiteParBoite.Checked = false;
                chkRecreerStock.Checked = false;
                chkNonRetournable.Checked = false;
                chkReserveDispo.Checked = false;
            }

            grpAucuneIncidence.Enabled = chkIncidenceSurLesQuantitesEnInventaire.Checked;
            isModify = true;
        }

        /// <summary>
        /// Mirror of the no-impact handler. Selecting inventory impact clears the no-impact
        /// options, including the sales-report box, and enables only the impact group.
        /// </summary>
        private void radIncidence_CheckedChanged(object sender, EventArgs e)
        {
            if (radIncidence.Checked)
            {
                // Durant l'initialisation, on ne peut interdire le changement.
                if (!afficherCat && categorieEnCours != null &&  categorieEnCours.EstUtilise())
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "You can not change the category impact on inventory since it is used";
                    else
                        msg = "Vous ne pouvez pas modifier l'incidence en inventaire de cette catégorie puisqu'elle est utilisée";

                    MessageBox.Show(msg, "Attention");
                    chkIncidenceSurLesQuantitesEnInventaire.CheckedChanged -= chkIncidenceSurLesQuantitesEnInventaire_CheckedChanged;
                    chkIncidenceSurLesQuantitesEnInventaire.Checked = true;
                    chkIncidenceSurLesQuantitesEnInventaire.CheckedChanged += chkIncidenceSurLesQuantitesEnInventaire_CheckedChanged;
                    grpAucuneIncidence.Enabled = true;
                    isModify = false;
                    return;
                }

                chkEscompte.Checked = false;
                chkTransport.Checked = false;
                chkInstallation.Checked = false;
                chkInclureDansRapportSansPose.Checked = false;
                chkEstService.Checked = false;
                chkProduitCommandeExpedie.Checked = false;
            }

            grpIncidence.Enabled = radIncidence.Checked;
            isModify = true;
        }

        /// <summary>
        /// Discount, installation, transport and shipped-order are mutually exclusive, and service
        /// is disabled with them. Each uncheck below may fire that box's handler, which re-enables
        /// the others. The disable that follows each uncheck restores the intended state, so keep
        /// every disable after its uncheck.
        /// </summary>
        private void chkEscompte_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEscompte.Checked)
            {
                chkTransport.Checked = false;
                chkTransport.Enabled = false;

                chkInstallation.Checked = false;
                chkInstallation.Enabled = false;

                chkEstService.Checked = false;
                chkEstService.Enabled = false;

                chkProduitCommandeExpedie.Checked = false;
                chkProduitCommandeExpedie.Enabled = false;
            }
            else
            {
                chkTransport.Enabled = true;
                chkInstallation.Enabled = true;
                chkEstService.Enabled = true;
                chkProduitCommandeExpedie.Enabled = true;
            }
            isModify = true;
        }

        /// <summary>
        /// Same exclusion as the discount handler, with installation as the active choice.
        /// </summary>
        private void chkInstallation_CheckedChanged(object sender, EventArgs e)
        {
            if (chkInstallation.Checked)
            {
                chkTransport.Checked = false;
                chkTransport.Enabled = false;

                chkEscompte.Checked = false;
                chkEscompte.Enabled = false;

                chkEstService.Checked = false;
                chkEstService.Enabled = false;

                chkProduitCommandeExpedie.Checked = false;
                chkProduitCommandeExpedie.Enabled = false;
            }
            else
            {
                chkTransport.Enabled = true;
                chkEscompte.Enabled = true;
                chkEstService.Enabled = true;
                chkProduitCommandeExpedie.Enabled = true;
            }
            isModify = true;
        }

        /// <summary>
        /// Same exclusion, with transport as the active choice.
        /// </summary>
        private void chkTransport_CheckedChanged(object sender, EventArgs e)
        {
            if (chkTransport.Checked)
            {
                chkInstallation.Checked = false;
                chkInstallation.Enabled = false;

                chkEscompte.Checked = false;
                chkEscompte.Enabled = false;

                chkEstService.Checked = false;
                chkEstService.Enabled = false;

                chkProduitCommandeExpedie.Checked = false;
                chkProduitCommandeExpedie.Enabled = false;
            }
            else
            {
                chkInstallation.Enabled = true;
                chkEscompte.Enabled = true;
                chkEstService.Enabled = true;
                chkProduitCommandeExpedie.Enabled = true;
            }
            isModify = true;
        }

        /// <summary>
        /// Same exclusion, with shipped-order as the active choice. Service is also cleared and
        /// disabled.
        /// </summary>
        private void chkProduitCommandeExpedie_CheckedChanged(object sender, EventArgs e)
        {
            if (chkProduitCommandeExpedie.Checked)
            {
                chkInstallation.Checked = false;
                chkInstallation.Enabled = false;

                chkEscompte.Checked = false;
                chkEscompte.Enabled = false;

                chkTransport.Checked = false;
                chkTransport.Enabled = false;

                chkEstService.Checked = false;
                chkEstService.Enabled = false;
            }
            else
            {
                chkInstallation.Enabled = true;
                chkEscompte.Enabled = true;
                chkTransport.Enabled = true;
                chkEstService.Enabled = true;
            }
            isModify = true;
        }

        /// <summary>
        /// A non-returnable category cannot recreate stock on return. Unchecking re-enables
        /// recreate-stock only when automatic stock numbering is on, since that option depends on
        /// it.
        /// </summary>
        private void chkNonRetournable_CheckedChanged(object sender, EventArgs e)
        {
            if (chkNonRetournable.Checked)
            {
                chkRecreerStock.Checked = false;
                chkRecreerStock.Enabled = false;
            }
            else if (chkNumStockAutomatique.Checked)
                chkRecreerStock.Enabled = true;
        }

        /// <summary>
        /// Reserving available quantity excludes automatic stock and recreate-stock and resets the
        /// lot type to dye lot. Unchecking automatic stock here runs its handler, including that
        /// handler's in-use refusal.
        /// </summary>
        private void chkReserveDispo_CheckedChanged(object sender, EventArgs e)
        {
            if (chkReserveDispo.Checked)
            {
                chkRecreerStock.Checked = false;
                chkRecreerStock.Enabled = false;

                chkNumStockAutomatique.Checked = false;
                chkNumStockAutomatique.Enabled = false;
                pnlTypeLot.Enabled = false;
                rdnLotTeinture.Checked = true;
            }
            else
            {
                // Removing reservation from an in-use category outside a load is refused, and the
                // box is re-checked with its handler detached. Otherwise automatic stock becomes
                // available again.
                if (!afficherCat && categorieEnCours != null && categorieEnCours.EstUtilise())
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "You can not change the category impact on inventory since it is used";
                    else
                        msg = "Vous ne pouvez pas modifier l'incidence en inventaire de cette catégorie puisqu'elle est utilisée";

                    MessageBox.Show(msg, "Attention");
                    chkReserveDispo.CheckedChanged -= chkReserveDispo_CheckedChanged;
                    chkReserveDispo.Checked = true;
                    chkReserveDispo.CheckedChanged += chkReserveDispo_CheckedChanged;
                }
                else
                    chkNumStockAutomatique.Enabled = true;
            }
        }
        #endregion

        #region Affichage onglet en ligne

        /// <summary>
        /// Opens a help video page through the shell. Any exception from `Process.Start` is shown
        /// as a message instead of propagating.
        /// </summary>
        private void btnVideo_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("https://videos.example/categorie-en-ligne");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Asks for confirmation only when unchecking a category whose stored state is online.
        /// Answering No re-checks the box. That re-entry has `Checked` true, so it does not prompt
        /// again.
        /// </summary>
        private void chkEnLigne_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkEnLigne.Checked && categorieEnCours != null && categorieEnCours.EnLigne)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "Online sales for all products in this category will be disabled. Do you want to continue?";
                else
                    msg = "La vente en ligne pour tous les produits de cette catégorie sera désactivée. Désirez-vous continuer?";

                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    chkEnLigne.Checked = true;
            }
        }

        /// <summary>
        /// Adds one photo chosen from disk. A category may hold one photo only, whether it is
        /// already stored or picked earlier in this session.
        /// </summary>
        private void btnChargerPhoto_Click(object sender, EventArgs e)
        {
            if (lstViewImgEnLigne.Items.Count > 0)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "You are entitled to only one picture per category";
                else
                    msg = "Vous avez droit à seulement une photo par catégorie";

                MessageBox.Show(msg, "Attention");
                return;
            }

            var dialog = new OpenFileDialog();
            dialog.Filter = "Image files (*.jpg, *.jpeg, *.jpe, *.jfif, *.png)|*.jpg;*.jpeg;*.jpe;*.jfif;*.png";
            dialog.Multiselect = false;
            if (dialog.ShowDialog().Equals(DialogResult.Cancel))
                return;

            // The picked file paths are kept for a later save. The list is null after each
            // category load.
            if (lstPhotoEnLigne == null)
                lstPhotoEnLigne = new List<string>();

            // `Multiselect` is off, so this loop handles at most one file. A rejected file is
            // skipped with a message.
            foreach (String file in dialog.FileNames)
            {
                var info = new System.IO.FileInfo(file);
                // The file size limit is 20,000,000 bytes, measured in decimal units.
                if (info.Length > 20000000)
                {
                    string msg = file + Environment.NewLine + Environment.NewLine;
                    if (Langue.IsAnglais())
                        msg += "The size of your image cannot exceed 20 MB";
                    else
                        msg += "La taille de votre image ne peut pas dépasser 20 MB";

                    MessageBox.Show(msg, "Attention");
                    continue;
                }

                System.Drawing.Image image = System.Drawing.Image.FromFile(file);
                // Megapixels are computed with integer division. A 5000×4001 image gives
                // 20,005,000 / 1,000,000 = 20 and passes, while 6000×4000 gives 24 and is
                // rejected.
                int hauteur = (image.Width * image.Height) / 1000000;
                if (hauteur > 20)
                {
                    string msg = file + Environment.NewLine + Environment.NewLine;
                    if (Langue.IsAnglais())
                        msg += "Your image cannot exceed 20 mega pixel";
                    else
                        msg += "Votre image ne peut pas dépasser 20 mega pixel";

                    MessageBox.Show(msg, "Attention");
                    continue;
                }

                lstPhotoEnLigne.Add(file);
                imgLstPhotoEnLigne.Images.Add(image);
                // New items get no `Tag`, which tells the delete handler that the photo is not yet
                // in the database.
                lstViewImgEnLigne.Items.Add(new ListViewItem(string.Empty, imgLstPhotoEnLigne.Images.Count - 1));

                qitmEnregistrer.Enabled = true;
                isModify = true;
            }

            if (imgLstPhotoEnLigne.Images.Count > 0)
                txtAltText.Enabled = true;
        }

        /// <summary>
        /// Only a single right-click with exactly one selected photo opens the menu. The context
        /// menu is shared with sub-category photos, so only the category delete item is made
        /// visible.
        /// </summary>
        private void lstViewImgEnLigne_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Clicks != 1 || e.Button != MouseButtons.Right)
                return;
            if (lstViewImgEnLigne.SelectedItems.Count != 1)
                return;

            mnuSupprimerPhoto.Visible = true;
            mnuSupprimerPhotoSousCat.Visible = false;
            contextMenuStrip2.Show(Cursor.Position);
        }

        /// <summary>
        /// Deletes the selected photo after confirmation. A stored photo, one with an id in its
        /// `Tag`, is removed from the database immediately rather than on save. A newly picked one
        /// is only removed from the list.
        /// </summary>
        private void mnuSupprimerPhoto_Click(object sender, EventArgs e)
        {
            string msg;
            if (Langue.IsAnglais())
                msg = "Do you want to delete this photo?";
            else
                msg = "Désirez-vous supprimer cette photo?";

            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            var listView = lstViewImgEnLigne.SelectedItems[0];
            if (listView.Tag != null)
                Entites.Singleton.GetInstance.GetDatabase.GetImage.SupprimerImage(Convert.ToInt32(listView.Tag));

            lstViewImgEnLigne.Items.Remove(listView);
        }
        #endregion

        #region Contrôle d'incoming
        /// <summary>
        /// Resolves the typed supplier number. On a match, the box is normalised to the stored
        /// number and the name is shown. On no match, the box is highlighted, refocused and its
        /// text selected so it can be retyped.
        /// </summary>
        private void txtFournisseur_Validating(object sender, CancelEventArgs e)
        {
            if (!txtFournisseur.Modified)
                return;

            if (string.IsNullOrWhiteSpace(txtFournisseur.Text))
                lblFournisseur.ResetText();
            else
            {
                Fournisseur fournisseur = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());
                if (fournisseur != null)
                {
                    txtFournisseur.Text = fournisseur.Numero;
                    lblFournisseur.Text = fournisseur.Nom;
                }
                else
                {
                    lblFournisseur.ResetText();

                    // The highlight stays until the text changes, when the `TextChanged` handler
                    // restores the normal colour.
                    txtFournisseur.BackColor = Util.GetCouleurTextbox;
                    txtFournisseur.Focus();
                    txtFournisseur.SelectAll();
                }

                txtFournisseur.Modified = false;
            }
        }

        private void txtFournisseur_TextChanged(object sender, EventArgs e)
        {
            txtFournisseur.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// Fills the supplier box from the search dialog. A dialog closed with no selection changes
        /// nothing.
        /// </summary>
        private void btnRechercherFournisseur_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur frm = new frmRechercheFournisseur(false, false, false, false);
            frm.ShowDialog();

            if (frm.FournisseurSelectionne == null)
                return;

            txtFournisseur.Text = frm.FournisseurSelectionne.Numero;
            // Assigning `Text` resets `Modified` to false, so it is set back to true here. Without
            // it, the direct validation call would return immediately and the name would not be
            // resolved.
            txtFournisseur.Modified = true;
            txtFournisseur_Validating(null, null);
        }
        #endregion

        #region Référence au coutant

        /// <summary>
        /// Same normalisation as the minimum rate. Negative input becomes 0, the number is read as
        /// a percentage, and it is shown as `P2`, so 12 becomes 12.00 %.
        /// </summary>
        private void txtMajCoutant_Validating(object sender, CancelEventArgs e)
        {
            if (!txtMajCoutant.Modified)
                return;

            decimal profit = Methodes.champDecimal(txtMajCoutant.Text);
            if (profit < 0)
                profit = 0;

            profit = profit / 100;
            txtMajCoutant.Text = profit.ToString("P2");
            // Reset to stop a second, unedited validation from dividing the value again.
            txtMajCoutant.Modified = false;
        }

        /// <summary>
        /// Same rule for the price discount. Typing 10 gives 0.10, displayed as 10.00 %.
        /// </summary>
        private void txtEscomptePrix_Validating(object sender, CancelEventArgs e)
        {
            if (!txtEscomptePrix.Modified)
                return;

            decimal escompte = Methodes.champDecimal(txtEscomptePrix.Text);
            if (escompte < 0)
                escompte = 0;

            escompte = escompte / 100;
            txtEscomptePrix.Text = escompte.ToString("P2");
            txtEscomptePrix.Modified = false;
        }
        #endregion
    }
}
