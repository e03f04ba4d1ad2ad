/*
 * Fills the inventory-update form from the record held in inventaireEnCours and configures the
 * product grid for that record's update type. RemplirChamp first opens or leaves the editing
 * rights, then copies the record's header values into the controls. It resets the type-dependent
 * buttons, and one branch per update type sets captions, visibility and layout. It then loads the
 * products and, for an uploaded record, locks the form, clearing the modified flag at the end.
 * RemplirTblConfiguration rebuilds the configuration grid rows from the type selected in
 * cmbTypeUpdate, either reloading the list from the database or reusing the list already in
 * lstConfigs.
 */
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraNavBar;
using ShopifySharp;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Solvaria_Regroupement.InventaireUpdate;
namespace RENSATIX.Solvaria_Regroupement
{
    public partial class frmInventaireUpdate : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Order matters throughout: the defaults, then the type branch, then the lock for uploaded
        /// records, and the modified-flag reset last. Each later step overrides what an earlier
        /// step set on the same column or control.
        /// </summary>
        private void RemplirChamp()
        {
            // Hidden on entry so the button shows only when the uploaded-record block near the end
            // turns it back on. It also stays hidden when there is no record to display.
            btnMarchandSelectionnes.Visible = false;
            if (inventaireEnCours == null) return;

            #region Ajustements de l'affichage selon le contexte
            // This block mirrors the lock block for uploaded records at the end of the method. It
            // restores edit rights and commands that a previous load of an uploaded record may
            // have turned off. It does not run when UploadedFtp is true, so those columns keep
            // whatever state they had until the lock block sets them.
            if (!inventaireEnCours.UploadedFtp)
            {
                // ColActif is opened here but closed again in every type branch, so it ends up
                // read-only for all types. ColNouveauCodeProduit and ColCodeSolvaria are not in
                // these lists. Their rights come only from the code-change branch and the lock
                // block.
                ColPrixPromo.OptionsColumn.AllowEdit = ColCout.OptionsColumn.AllowEdit = ColActif.OptionsColumn.AllowEdit = ColRetire.OptionsColumn.AllowEdit = ColDiscontinue.OptionsColumn.AllowEdit = ColNouveau.OptionsColumn.AllowEdit = ColSelectionPartiel.OptionsColumn.AllowEdit = true;
                ColPrixPromo.OptionsColumn.ReadOnly = ColCout.OptionsColumn.ReadOnly = ColActif.OptionsColumn.ReadOnly = ColRetire.OptionsColumn.ReadOnly = ColDiscontinue.OptionsColumn.ReadOnly = ColNouveau.OptionsColumn.ReadOnly = ColSelectionPartiel.OptionsColumn.ReadOnly = false;


                // The product attribute columns get both flags, ReadOnly false and AllowEdit true,
                // so the grid both opens an editor and accepts changes in them.
                ColPDSF.OptionsColumn.ReadOnly = ColLongueur.OptionsColumn.ReadOnly = ColLargeur.OptionsColumn.ReadOnly = ColCouleur.OptionsColumn.ReadOnly = ColStyle.OptionsColumn.ReadOnly = ColNbrUnite.OptionsColumn.ReadOnly
                    = ColPcTotal.OptionsColumn.ReadOnly = ColCollection.OptionsColumn.ReadOnly = ColCUP.OptionsColumn.ReadOnly = ColBoiteParPalette.OptionsColumn.ReadOnly = ColVenduEnLigne.OptionsColumn.ReadOnly
                    = colRetarderSynchro.OptionsColumn.ReadOnly = colDateEnVigueurEnLigne.OptionsColumn.ReadOnly = ColConceptF.OptionsColumn.ReadOnly = ColHorsProgramme.OptionsColumn.ReadOnly
                    = ColPoids.OptionsColumn.ReadOnly = ColEpaisseur.OptionsColumn.ReadOnly = ColUmPoids.OptionsColumn.ReadOnly = ColNonTaxable.OptionsColumn.ReadOnly = ColMultipleDe.OptionsColumn.ReadOnly = false;
                ColPDSF.OptionsColumn.AllowEdit = ColLongueur.OptionsColumn.AllowEdit = ColLargeur.OptionsColumn.AllowEdit = ColCouleur.OptionsColumn.AllowEdit = ColStyle.OptionsColumn.AllowEdit
                    = ColNbrUnite.OptionsColumn.AllowEdit = ColPcTotal.OptionsColumn.AllowEdit = ColCollection.OptionsColumn.AllowEdit = ColCUP.OptionsColumn.AllowEdit = ColBoiteParPalette.OptionsColumn.AllowEdit
                    = ColVenduEnLigne.OptionsColumn.AllowEdit = colRetarderSynchro.OptionsColumn.AllowEdit = colDateEnVigueurEnLigne.OptionsColumn.AllowEdit = ColConceptF.OptionsColumn.AllowEdit
                    = ColHorsProgramme.OptionsColumn.AllowEdit = ColPoids.OptionsColumn.AllowEdit = ColEpaisseur.OptionsColumn.AllowEdit = ColUmPoids.OptionsColumn.AllowEdit = ColNonTaxable.OptionsColumn.AllowEdit = ColMultipleDe.OptionsColumn.AllowEdit = true;
                // These commands and inputs are disabled again by the lock block when the record
                // is uploaded.
                qitmGenererDetaillant.Enabled = true;
                qitmAnnuler.Enabled = true;
                qitmExporter.Enabled = true;
                btnSelectionneTous.Enabled = true;
                btnRetireTout.Enabled = true;
                txtDescription.Enabled = true;
                chxDateDebut.Enabled = true;
                pnlPromotion.Enabled = true;
                cmbTypeUpdate.Enabled = true;

            }
            // For example, record id 42 shows "Update #42" in English or "Mise à jour #42" in
            // French.
            lblNumero.Text = Langue.IsAnglais() ? "Update #" + inventaireEnCours.IdInventaireUpdate.ToString() : "Mise à jour #" + inventaireEnCours.IdInventaireUpdate.ToString();
            txtNumero.Text = inventaireEnCours.IdInventaireUpdate.ToString();
            txtDescription.Text = inventaireEnCours.Description;
            chxDateDebut.Date = inventaireEnCours.DateDebut;
            // The combo values are the enum's integer written as a string. For example, a type
            // whose underlying value is 2 selects the item "2". RemplirTblConfiguration converts
            // that same value back to the type.
            cmbTypeUpdate.SelectedValue = ((int)inventaireEnCours.Type).ToString();
            #endregion
            #region Paramètrage des checkbox (enlever les checkbox si pas nécessaire)
            // Resets the type-dependent controls to hidden or disabled so a previous record's type
            // does not leave them showing. Each branch below turns on only what it needs. The
            // select-all button returns for modification, retrait and nouveau, the remove-all
            // button only for retrait, the promotion checkbox only for promotion, and the
            // supplier-catalogue command for modification, retrait and nouveau.
            btnSelectionneTous.Visible = false;
            btnRetireTout.Visible = false;
            chkAfficherPromotion.Visible = false;
            chkAfficherPromotion.Checked = false;
            qitmMAJCatalogueFournisseur.Enabled = false;
            #endregion
            // If the type matches none of the five branches, no captions, column visibility or
            // grid configuration are set here. The columns keep the state from the previous load.
            if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.promotion)
            {

                // Rendre visible le bouton "Afficher promotion"
                chkAfficherPromotion.Visible = true;

                // A promotion record must carry both end dates. Reading .Value on an empty
                // nullable DateTime throws InvalidOperationException, so a missing date stops the
                // fill here.
                chxDateFinCoutantPromotion.Date = inventaireEnCours.DateFinCoutantPromotion.Value.Date;
                chxDateFinPromotion.Date = inventaireEnCours.DateFinPromotion.Value.Date;
                ColPrixPromo.Caption = Langue.IsAnglais() ? "Promo price" : "Prix promo";
                ColCout.Caption = Langue.IsAnglais() ? "Promo cost" : "Coût promo";
                ColCoutOriginal.Caption = Langue.IsAnglais() ? "Original cost" : "Coût original";
                ColPrixVente.Caption = Langue.IsAnglais() ? "Orignal price" : "Prix orignal";

                pnlPromotion.Visible = true;
                // The filter panel sits 57 pixels lower (203 instead of 146) than in the other
                // four types, below the promotion panel shown just above.
                pnlDescriptionFiltres.Location = new Point(1, 203);

                // ShowInCustomizationForm false also removes the column from the grid's column
                // chooser, so the user cannot bring a hidden column back by hand.
                ColDiscontinue.Visible = false;
                ColDiscontinue.OptionsColumn.ShowInCustomizationForm = false;
                ColRetire.Visible = false;
                ColRetire.OptionsColumn.ShowInCustomizationForm = false;
                ColNouveau.Visible = false;
                ColNouveau.OptionsColumn.ShowInCustomizationForm = false;
                ColSelectionPartiel.Visible = false;
                ColSelectionPartiel.OptionsColumn.ShowInCustomizationForm = false;
                ColNouveauCodeProduit.Visible = false;
                ColNouveauCodeProduit.OptionsColumn.ShowInCustomizationForm = false;
                ColCout.Visible = true;
                ColCout.OptionsColumn.ShowInCustomizationForm = true;
                ColPrixPromo.Visible = true;
                ColPrixPromo.OptionsColumn.ShowInCustomizationForm = true;
                ColCoutOriginal.Visible = ColPrixVente.Visible = true;
                ColCoutOriginal.OptionsColumn.ShowInCustomizationForm = ColPrixVente.OptionsColumn.ShowInCustomizationForm = true;

                ColActif.OptionsColumn.ReadOnly = true;
                ColActif.OptionsColumn.AllowEdit = false;

                // GroupIndex -1 ungroups the grid by this column before it is hidden, so rows are
                // not left grouped on a column the user cannot see.
                ColModifieFiche.GroupIndex = -1;
                ColModifieFiche.Visible = false;
                ColDetails.Visible = false;

                // Every branch ends with the same three calls; only the middle call varies by
                // type. The change-code branch runs them in a different order.
                MasquerColonneCoutPrixPourSolvariaMembreAcheteur();
                CacherColomneModif();
                SetConfigurationEnCoursGrille();
            }
            else if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.modification)
            {
                // The same button reads "Select all" here and in nouveau, but "Discontinue all" in
                // retrait.
                btnSelectionneTous.Visible = true;
                btnSelectionneTous.Text = Langue.IsAnglais() ? "Select all" : "Sélectionner tous";
                ColPrixPromo.Caption = Langue.IsAnglais() ? "New price" : "Prix modifié";
                ColCout.Caption = Langue.IsAnglais() ? "New cost" : "Coût modifié";
                ColCoutOriginal.Caption = Langue.IsAnglais() ? "Original cost" : "Coût original";
                ColPrixVente.Caption = Langue.IsAnglais() ? "Orignal price" : "Prix orignal";
                // Unlike promotion and change-code, this type enables the supplier-catalogue
                // update command.
                qitmMAJCatalogueFournisseur.Enabled = true;

                pnlPromotion.Visible = false;
                pnlDescriptionFiltres.Location = new Point(1, 146);

                ColRetire.Visible = false;
                ColRetire.OptionsColumn.ShowInCustomizationForm = false;
                ColDiscontinue.Visible = false;
                ColDiscontinue.OptionsColumn.ShowInCustomizationForm = false;
                ColNouveau.Visible = false;
                ColNouveau.OptionsColumn.ShowInCustomizationForm = false;
                // The partial-selection column is shown only for this type; every other branch
                // hides it.
                ColSelectionPartiel.Visible = true;
                ColSelectionPartiel.OptionsColumn.ShowInCustomizationForm = true;
                ColNouveauCodeProduit.Visible = false;
                ColNouveauCodeProduit.OptionsColumn.ShowInCustomizationForm = false;
                ColCout.Visible = true;
                ColCout.OptionsColumn.ShowInCustomizationForm = true;
                ColPrixPromo.Visible = true;
                ColPrixPromo.OptionsColumn.ShowInCustomizationForm = true;

                ColActif.OptionsColumn.ReadOnly = true;
                ColActif.OptionsColumn.AllowEdit = false;

                ColModifieFiche.GroupIndex = -1;
                ColModifieFiche.Visible = false;
                // The modification type is the only one that shows the details column and calls
                // AfficherColomneModif instead of CacherColomneModif.
                ColDetails.Visible = true;

                MasquerColonneCoutPrixPourSolvariaMembreAcheteur();
                AfficherColomneModif();
                SetConfigurationEnCoursGrille();
            }
            else if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.retrait)
            {
                btnSelectionneTous.Visible = true;

                btnRetireTout.Visible = true;
                // For withdrawals the select-all button is relabelled to discontinue every
                // product, and the remove-all button is shown next to it.
                btnSelectionneTous.Text = Langue.IsAnglais() ? "Discontinue all" : "Discontinuer tous";

                pnlDescriptionFiltres.Location = new Point(1, 146);
                // With the promo price and cost columns hidden below, the original-cost and
                // sale-price columns are relabelled as the plain cost and retail price.
                ColCoutOriginal.Caption = Langue.IsAnglais() ? "Cost" : "Coût";
                ColPrixVente.Caption = Langue.IsAnglais() ? "Retail price" : "Prix détail";
                qitmMAJCatalogueFournisseur.Enabled = true;

                ColRetire.Visible = true;
                ColRetire.OptionsColumn.ShowInCustomizationForm = true;
                ColDiscontinue.Visible = true;
                ColDiscontinue.OptionsColumn.ShowInCustomizationForm = true;
                // Re-opens the withdrawn and discontinued flags explicitly for this type. If the
                // record is uploaded, the lock block after the branches closes them again.
                ColRetire.OptionsColumn.ReadOnly = ColDiscontinue.OptionsColumn.ReadOnly = false;
                ColRetire.OptionsColumn.AllowEdit = ColDiscontinue.OptionsColumn.AllowEdit = true;

                ColNouveau.Visible = false;
                ColNouveau.OptionsColumn.ShowInCustomizationForm = false;
                ColSelectionPartiel.Visible = false;
                ColSelectionPartiel.OptionsColumn.ShowInCustomizationForm = false;
                ColNouveauCodeProduit.Visible = false;
                ColNouveauCodeProduit.OptionsColumn.ShowInCustomizationForm = false;

                ColActif.OptionsColumn.ReadOnly = true;
                ColActif.OptionsColumn.AllowEdit = false;


                // Withdrawals edit no price or cost, so both modified-value columns are hidden and
                // kept out of the column chooser.
                ColPrixPromo.Visible = false;
                ColPrixPromo.OptionsColumn.ShowInCustomizationForm = false;
                ColCout.Visible = false;
                ColCout.OptionsColumn.ShowInCustomizationForm = false;

                ColModifieFiche.GroupIndex = -1;
                ColModifieFiche.Visible = false;
                ColDetails.Visible = false;

                MasquerColonneCoutPrixPourSolvariaMembreAcheteur();
                CacherColomneModif();
                SetConfigurationEnCoursGrille();
            }
            else if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.nouveau)
            {
                // For new products the ColNouveau column is shown instead of the withdrawal or
                // price columns.
                btnSelectionneTous.Visible = true;
                btnSelectionneTous.Text = Langue.IsAnglais() ? "Select all" : "Sélectionner tous";
                ColCoutOriginal.Caption = Langue.IsAnglais() ? "Cost" : "Coût";
                ColPrixVente.Caption = Langue.IsAnglais() ? "Retail price" : "Prix détail";
                qitmMAJCatalogueFournisseur.Enabled = true;

                pnlDescriptionFiltres.Location = new Point(1, 146);
                ColRetire.Visible = false;
                ColRetire.OptionsColumn.ShowInCustomizationForm = false;
                ColDiscontinue.Visible = false;
                ColDiscontinue.OptionsColumn.ShowInCustomizationForm = false;
                ColCout.Visible = false;
                ColCout.OptionsColumn.ShowInCustomizationForm = false;
                ColPrixPromo.Visible = false;
                ColPrixPromo.OptionsColumn.ShowInCustomizationForm = false;
                ColNouveau.Visible = true;
                ColNouveau.OptionsColumn.ShowInCustomizationForm = true;
                ColSelectionPartiel.Visible = false;
                ColSelectionPartiel.OptionsColumn.ShowInCustomizationForm = false;
                ColNouveauCodeProduit.Visible = false;
                ColNouveauCodeProduit.OptionsColumn.ShowInCustomizationForm = false;

                ColActif.OptionsColumn.ReadOnly = true;
                ColActif.OptionsColumn.AllowEdit = false;

                ColModifieFiche.GroupIndex = -1;
                ColModifieFiche.Visible = false;
                ColDetails.Visible = false;


                MasquerColonneCoutPrixPourSolvariaMembreAcheteur();
                CacherColomneModif();
                SetConfigurationEnCoursGrille();
            }
            else if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.changementcode)
            {
                // The change-code branch shows no select-all button and leaves the
                // supplier-catalogue command disabled.
                ColCoutOriginal.Caption = Langue.IsAnglais() ? "Cost" : "Coût";
                ColPrixVente.Caption = Langue.IsAnglais() ? "Retail price" : "Prix détail";
                pnlDescriptionFiltres.Location = new Point(1, 146);
                ColRetire.Visible = false;
                ColRetire.OptionsColumn.ShowInCustomizationForm = false;
                ColDiscontinue.Visible = false;
                ColDiscontinue.OptionsColumn.ShowInCustomizationForm = false;
                ColCout.Visible = false;
                ColCout.OptionsColumn.ShowInCustomizationForm = false;
                ColPrixPromo.Visible = false;
                ColPrixPromo.OptionsColumn.ShowInCustomizationForm = false;
                ColNouveau.Visible = false;
                ColNouveau.OptionsColumn.ShowInCustomizationForm = false;
                ColSelectionPartiel.Visible = false;
                ColSelectionPartiel.OptionsColumn.ShowInCustomizationForm = false;

                ColActif.OptionsColumn.ReadOnly = true;
                ColActif.OptionsColumn.AllowEdit = false;

                ColModifieFiche.GroupIndex = -1;
                ColModifieFiche.Visible = false;
                ColDetails.Visible = false;


                // CacherColomneModif runs before the new-code column is configured, so the
                // visibility and edit rights set on ColNouveauCodeProduit just below are what this
                // branch ends with.
                CacherColomneModif();
                ColNouveauCodeProduit.Visible = true;
                ColNouveauCodeProduit.OptionsColumn.ShowInCustomizationForm = true;
                // This is the only place that opens the new-code column for editing. The lock
                // block closes it if the record is uploaded.
                ColNouveauCodeProduit.OptionsColumn.ReadOnly = false;
                ColNouveauCodeProduit.OptionsColumn.AllowEdit = true;

                MasquerColonneCoutPrixPourSolvariaMembreAcheteur();
                SetConfigurationEnCoursGrille();
            }
            remplirTblProduit(true);
            // The product list for this update is loaded by the record's id. The grid fill on the
            // previous line runs before this assignment.
            lstProduitUpdate = Singleton.GetInstance.GetDatabase.GetSolvaRia.getLstProduitsParIdventaireUpdate(inventaireEnCours.IdInventaireUpdate);

            // This block runs after the type branches on purpose: its locks override the edit
            // rights those branches granted, such as ColRetire in retrait or ColNouveauCodeProduit
            // in change-code. It also covers ColCodeSolvaria and ColNouveauCodeProduit, which the
            // defaults block does not touch.
            if (inventaireEnCours.UploadedFtp)
            {
                txtDescription.Enabled = false;
                chxDateDebut.Enabled = false;
                pnlPromotion.Enabled = false;
                qitmGenererDetaillant.Enabled = false;
                qitmAnnuler.Enabled = false;
                qitmMAJCatalogueFournisseur.Enabled = false;
                cmbTypeUpdate.Enabled = false;

                btnSelectionneTous.Visible = false;
                btnRetireTout.Visible = false;
                // Export is the one command left enabled on an uploaded record.
                qitmExporter.Enabled = true;
                ColPrixPromo.OptionsColumn.AllowEdit = ColCout.OptionsColumn.AllowEdit = ColActif.OptionsColumn.AllowEdit = ColRetire.OptionsColumn.AllowEdit = ColDiscontinue.OptionsColumn.AllowEdit = ColNouveau.OptionsColumn.AllowEdit = ColSelectionPartiel.OptionsColumn.AllowEdit = false;
                ColPrixPromo.OptionsColumn.ReadOnly = ColCout.OptionsColumn.ReadOnly = ColActif.OptionsColumn.ReadOnly = ColRetire.OptionsColumn.ReadOnly = ColDiscontinue.OptionsColumn.ReadOnly = ColNouveau.OptionsColumn.ReadOnly = ColSelectionPartiel.OptionsColumn.ReadOnly = true;
                ColPDSF.OptionsColumn.ReadOnly = ColLongueur.OptionsColumn.ReadOnly = ColLargeur.OptionsColumn.ReadOnly = ColCouleur.OptionsColumn.ReadOnly = ColStyle.OptionsColumn.ReadOnly = ColNbrUnite.OptionsColumn.ReadOnly
                    = ColPcTotal.OptionsColumn.ReadOnly = ColCollection.OptionsColumn.ReadOnly = ColCodeSolvaria.OptionsColumn.ReadOnly = ColNouveauCodeProduit.OptionsColumn.ReadOnly = ColCUP.OptionsColumn.ReadOnly = ColBoiteParPalette.OptionsColumn.ReadOnly = ColVenduEnLigne.OptionsColumn.ReadOnly
                    = colRetarderSynchro.OptionsColumn.ReadOnly = colDateEnVigueurEnLigne.OptionsColumn.ReadOnly = ColConceptF.OptionsColumn.ReadOnly = ColHorsProgramme.OptionsColumn.ReadOnly
                    = ColPoids.OptionsColumn.ReadOnly = ColEpaisseur.OptionsColumn.ReadOnly = ColUmPoids.OptionsColumn.ReadOnly = ColNonTaxable.OptionsColumn.ReadOnly = ColMultipleDe.OptionsColumn.ReadOnly = true;
                ColPDSF.OptionsColumn.AllowEdit = ColLongueur.OptionsColumn.AllowEdit = ColLargeur.OptionsColumn.AllowEdit = ColCouleur.OptionsColumn.AllowEdit = ColStyle.OptionsColumn.AllowEdit
                    = ColNbrUnite.OptionsColumn.AllowEdit = ColPcTotal.OptionsColumn.AllowEdit = ColCollection.OptionsColumn.AllowEdit = ColCodeSolvaria.OptionsColumn.AllowEdit = ColNouveauCodeProduit.OptionsColumn.AllowEdit = ColCUP.OptionsColumn.AllowEdit = ColBoiteParPalette.OptionsColumn.AllowEdit
                    = ColVenduEnLigne.OptionsColumn.AllowEdit = colRetarderSynchro.OptionsColumn.AllowEdit = colDateEnVigueurEnLigne.OptionsColumn.AllowEdit = ColConceptF.OptionsColumn.AllowEdit
                    = ColHorsProgramme.OptionsColumn.AllowEdit = ColPoids.OptionsColumn.AllowEdit = ColEpaisseur.OptionsColumn.AllowEdit = ColUmPoids.OptionsColumn.AllowEdit = ColNonTaxable.OptionsColumn.AllowEdit = ColMultipleDe.OptionsColumn.AllowEdit = false;

                // Shown only for uploaded records. It was hidden at the top of the method.
                btnMarchandSelectionnes.Visible = true;


            }
            RefreshNumberOfSelectedProducts();
            GestionDesColonnesSiegeSocialSolvariaSeulement();
            // Reset last, after every control has been filled, so the form opens unmodified with
            // save disabled, whatever the filling steps above changed.
            isModify = false;
            qitmEnregistrer.Enabled = false;
        }
        /// <summary>
        /// Rebuilds the configuration grid rows. With loadfromDB false it reuses the current
        /// lstConfigs, which must already hold a list. With loadfromDB true it reloads the list for
        /// the type selected in the combo.
        /// </summary>
        private void RemplirTblConfiguration(bool loadfromDB = true)
        {
            dgvConfiguration.Rows.Clear();
            if (loadfromDB)
            {
                // A negative selected value means no usable type. The list is replaced by an empty
                // one and the grid is left with no rows.
                if (Convert.ToInt32(cmbTypeUpdate.SelectedValue) < 0)
                {
                    lstConfigs = new List<InventaireUpdateState>();
                    dgvConfiguration.ClearSelection();
                    return;
                }
                // The selected string is converted to a number and cast to the update type. For
                // example, "2" selects the configurations of the type whose value is 2.
                lstConfigs = Singleton.GetInstance.GetDatabase.GetSolvaRia.GetListeConfigurationGrille((InventaireUpdate.TypeUpdate)Convert.ToInt16(cmbTypeUpdate.SelectedValue));
            }
            // DataGridViewRowCollection.Add(int) throws when the count is below 1, hence the
            // guard. One row is added per configuration, and this method does not fill their
            // cells.
            if (lstConfigs.Count > 0) dgvConfiguration.Rows.Add(lstConfigs.Count);
            // Called after the rows are added so that no row starts out selected.
            dgvConfiguration.ClearSelection();
        }
    }
}
