/*
 * Validates and saves the inventory update being edited on this form, and also holds helpers for
 * the product grid and the quantity progress bar. Enregistrer checks the update type, then the
 * description, then the dates, in that order. It stops at the first failure with a bilingual
 * message and a focused, recoloured field. On success it inserts a new record or updates the one
 * held in inventaireEnCours, then clears isModify and disables the save item. SetProgress,
 * SetQuantite and SetMax move calls from other threads onto the UI thread, and
 * AfficherColomneModif shows and unlocks the product columns used for modification updates.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ControlesRensatix;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Views.Base;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Comptabilite.Client;
using DevExpress.XtraGrid;


namespace RENSATIX.Solvaria_Regroupement
{
    public partial class frmInventaireUpdate : QRibbonForm
    {
        #region "Privé"

        /// <summary>
        /// Enregistrer l'inventaire update en cours.
        /// </summary>
        private bool Enregistrer()
        {
            // Index 0 counts as no type chosen, so the first entry of the list is never accepted
            // as a type.
            if (cmbTypeUpdate.SelectedIndex  == 0)
            {
                string msg = Langue.IsAnglais() ? "You must select the type of update to do" : "Vous devez sélectionner le type de mise à jour à faire";
                MessageBox.Show(msg, "Attention");
                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtDescription.Text))
            {
                string msg = Langue.IsAnglais() ? "You must enter a description" : "Vous devez entrer une description";
                txtDescription.Focus();
                // The highlight colour marks the field in error; the same focus, colour and
                // message pattern is repeated for each date check below.
                txtDescription.BackColor = Util.GetCouleurTextbox;
                MessageBox.Show(msg, "Attention");
                return false;
            }
            else
            {

                // A date picker counts as filled only when its text box holds non-blank text, and
                // its Date is read only then, so an empty picker yields null.
                DateTime? dateDebut = null, dateFinPromotion = null, dateFinCoutantPromotion = null;

                if (!string.IsNullOrWhiteSpace(chxDateDebut.txtDate.Text))
                    dateDebut = chxDateDebut.Date;
                if (!string.IsNullOrWhiteSpace(chxDateFinPromotion.txtDate.Text))
                    dateFinPromotion = chxDateFinPromotion.Date;
                if (!string.IsNullOrWhiteSpace(chxDateFinCoutantPromotion.txtDate.Text))
                    dateFinCoutantPromotion = chxDateFinCoutantPromotion.Date;

                // The start date is required for every type; only the wording of the message
                // depends on the selected type, which is read from SelectedValue as a 16-bit value
                // and compared with the TypeUpdate enum.
                if (!dateDebut.HasValue)
                {
                    string msg = string.Empty;

                    if (Convert.ToInt16(cmbTypeUpdate.SelectedValue) == (Int16)InventaireUpdate.TypeUpdate.modification || Convert.ToInt16(cmbTypeUpdate.SelectedValue) == (Int16)InventaireUpdate.TypeUpdate.changementcode)
                    {
                        msg = Langue.IsAnglais() ? "You must enter the effective date for merchants" : "Vous devez saisir la date d'entrée en vigueur chez les marchands";
                    }
                    else if (Convert.ToInt16(cmbTypeUpdate.SelectedValue) == (Int16)InventaireUpdate.TypeUpdate.promotion)
                    {
                        msg = Langue.IsAnglais() ? "You must enter the promo start date" : "Vous devez saisir la date de début de promotion";
                    }
                    else if (Convert.ToInt16(cmbTypeUpdate.SelectedValue) == (Int16)InventaireUpdate.TypeUpdate.retrait)
                    {
                        msg = Langue.IsAnglais() ? "You must enter the withdrawal date for merchants" : "Vous devez saisir la date de retrait chez les marchands";
                    }

                    chxDateDebut.txtDate.Focus();
                    chxDateDebut.txtDate.BackColor = Util.GetCouleurTextbox;
                    MessageBox.Show(msg, "Attention");
                    return false;
                }
                else
                {
                    // Only promotions require the two end dates and the ordering checks; for other
                    // types those dates are saved as entered, possibly null.
                    if (Convert.ToInt16(cmbTypeUpdate.SelectedValue) == (Int16)InventaireUpdate.TypeUpdate.promotion)
                    {
                        if (!dateFinPromotion.HasValue)
                        {
                            string msg = Langue.IsAnglais() ? "You must enter the promo end date" : "Vous devez saisir la date de la fin de la promotion";
                            chxDateFinPromotion.txtDate.Focus();
                            chxDateFinPromotion.txtDate.BackColor = Util.GetCouleurTextbox;
                            MessageBox.Show(msg, "Attention");
                            return false;
                        }

                        if (!dateFinCoutantPromotion.HasValue)
                        {
                            string msg = Langue.IsAnglais() ? "You must enter the promo cost end date" : "Vous devez saisir la date de fin des prix coûtants de la promotion";
                            chxDateFinCoutantPromotion.txtDate.Focus();
                            chxDateFinCoutantPromotion.txtDate.BackColor = Util.GetCouleurTextbox;
                            MessageBox.Show(msg, "Attention");
                            return false;
                        }

                        // Dates are compared without their time part. Example: a promo ending on
                        // the 10th with a cost end on the 8th fails here, while a cost end on the
                        // 10th or later passes. This check runs before the end-versus-start check,
                        // so a form with both problems reports this one first.
                        if (dateFinCoutantPromotion.Value.Date < dateFinPromotion.Value.Date)
                        {
                            string msg = Langue.IsAnglais() ? "The promo cost end date cannot be lower than the promo end date" : "Vous ne pouvez pas sélectionner une date de fin des prix coûtants inférieur à la date de la fin de promotion";
                            chxDateFinCoutantPromotion.txtDate.Focus();
                            chxDateFinCoutantPromotion.txtDate.BackColor = Util.GetCouleurTextbox;
                            MessageBox.Show(msg, "Attention");
                            return false;
                        }

                        // Example: a start on the 5th and an end on the 4th fails; ending on the
                        // same day as the start passes, since only a strictly earlier end is
                        // refused.
                        if (dateFinPromotion.Value.Date < dateDebut.Value.Date)
                        {
                            string msg = Langue.IsAnglais() ? "The promo end date cannot be lower than the promo start date" : "La date de fin de la promotion ne peut pas être inférieur à la date du début de la promotion";
                            chxDateFinPromotion.txtDate.Focus();
                            chxDateFinPromotion.txtDate.BackColor = Util.GetCouleurTextbox;
                            MessageBox.Show(msg, "Attention");
                            return false;
                        }
                    }

                    // With no update loaded yet a new record is created; otherwise the loaded one
                    // is changed in place.
                    if (inventaireEnCours == null)
                    {
                        // Identifier 0 and the current time are passed, the start date is stored
                        // without its time part, and the type is cast from the combo value.
                        var inventaireUpdate = new InventaireUpdate(0, DateTime.Now, dateDebut.Value.Date, dateFinPromotion, dateFinCoutantPromotion, txtDescription.Text.Trim(), (InventaireUpdate.TypeUpdate)Convert.ToInt16(cmbTypeUpdate.SelectedValue),false, string.Empty,0, null, null, false, false);
                        inventaireUpdate.Insert(null, null, true);
                        inventaireEnCours = inventaireUpdate;

                        // The number shown is IdInventaireUpdate read after Insert, and
                        // inventaireEnCours now points at the new record, so a second save takes
                        // the update branch.
                        txtNumero.Text = inventaireEnCours.IdInventaireUpdate.ToString();
                        txtNumero.Modified = true;

                        // Modified is set just above so the number box reads as user-edited before
                        // its validating handler is run directly with null arguments, as if the
                        // user had left the field.
                        txtNumero_Validating(null, null);
                    }
                    else
                    {
                        // Only the description and the dates are written back; the type chosen in
                        // cmbTypeUpdate is not copied onto an existing record.
                        inventaireEnCours.Description = txtDescription.Text.Trim();
                        inventaireEnCours.DateDebut = dateDebut.Value.Date;
                        inventaireEnCours.DateFinPromotion = dateFinPromotion;
                        inventaireEnCours.DateFinCoutantPromotion = dateFinCoutantPromotion;
                        inventaireEnCours.Update(null, null, true);
                    }

                    // Reached only after a successful insert or update; clearing the flag and
                    // disabling the save item marks the form as saved.
                    isModify = false;
                    qitmEnregistrer.Enabled = false;

                    return true;
                }
            }
        }

        /// <summary>
        /// Déterminer si on est dans la zone du produit dans la cellule.
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool GetInSelectedCell(MouseEventArgs e)
        {
            // Hit-tests the mouse point against the product grid view.
            GridHitInfo hitInfo = dgvProduits.CalcHitInfo(e.Location);
            // True only when the point is on a data cell that is currently selected; headers, row
            // indicators and empty space give false.
            return hitInfo.InRowCell && hitInfo.InRowCell && dgvProduits.IsCellSelected(hitInfo.RowHandle, hitInfo.Column);
        }

        #endregion

        #region verification progressbar invoke
        /// <summary>
        /// Posts the call to the UI thread with BeginInvoke and returns without waiting, unlike
        /// SetQuantite and SetMax, which wait with Invoke.
        /// </summary>
        public void SetProgress(int value)
        {
            if (this.pbQuantite.InvokeRequired)
            {
                myDelegate d = new myDelegate(SetProgress);
                base.BeginInvoke(d, new object[] { value });
            }
            else
            {
                // Values above the current Maximum are ignored, so SetMax has to run before values
                // in a larger range are sent.
                if (value <= this.pbQuantite.Maximum)
                {
                    this.pbQuantite.Value = value;
                    // Update repaints the bar at once instead of waiting for the next paint
                    // message.
                    pbQuantite.Update();
                }
            }
        }
        public void SetQuantite(string message)
        {
            // The thread test uses pbQuantite even though the label is what changes.
            if (this.pbQuantite.InvokeRequired)
            {
                myLabelDelegate d = new myLabelDelegate(SetQuantite);
                base.Invoke(d, new object[] { message });
            }
            else
            {
                this.lblQuantite.Text = message;
                lblQuantite.Update();
            }
        }
        public void SetMax(int value)
        {
            if (this.pbQuantite.InvokeRequired)
            {
                myMaxDelegate d = new myMaxDelegate(SetMax);
                base.Invoke(d, new object[] { value });
            }
            else
            {
                this.pbQuantite.Maximum = value;
                pbQuantite.Update();
            }
        }
        #endregion


        private void AfficherColomneModif()
        {
            // Shows the columns edited in a modification update. ColUniteAchat and
            // ColControleQteVendue are shown here but are not in the edit settings below, so their
            // editability stays as set elsewhere.
            ColLongueur.Visible = ColLargeur.Visible = ColCouleur.Visible = ColStyle.Visible = ColCollection.Visible = ColNbrUnite.Visible = ColPcTotal.Visible = ColDescriptionAcombaAn.Visible = ColDescriptionAcombaFr.Visible = ColMarquePriveeAn.Visible = ColMarquePriveeFr.Visible = ColCodeSolvaria.Visible = ColUniteAchat.Visible = ColControleQteVendue.Visible = ColCUP.Visible = ColBoiteParPalette.Visible = ColVenduEnLigne.Visible =ColConceptF.Visible = ColHorsProgramme.Visible = ColPoids.Visible = ColEpaisseur.Visible = ColUmPoids.Visible = ColNonTaxable.Visible = ColMultipleDe.Visible = ColPDSF.Visible = true;
            // ColDescriptionFr and ColDescriptionAn are unlocked here and on the next line,
            // although this method does not set their visibility.
            ColLongueur.OptionsColumn.ReadOnly = ColLargeur.OptionsColumn.ReadOnly = ColCouleur.OptionsColumn.ReadOnly = ColCollection.OptionsColumn.ReadOnly = ColStyle.OptionsColumn.ReadOnly = ColNbrUnite.OptionsColumn.ReadOnly = ColPcTotal.OptionsColumn.ReadOnly = ColDescriptionFr.OptionsColumn.ReadOnly = ColDescriptionAn.OptionsColumn.ReadOnly = ColDescriptionAcombaAn.OptionsColumn.ReadOnly = ColDescriptionAcombaFr.OptionsColumn.ReadOnly = ColMarquePriveeAn.OptionsColumn.ReadOnly = ColMarquePriveeFr.OptionsColumn.ReadOnly = ColCodeSolvaria.OptionsColumn.ReadOnly = ColCUP.OptionsColumn.ReadOnly = ColBoiteParPalette.OptionsColumn.ReadOnly = ColVenduEnLigne.OptionsColumn.ReadOnly = ColConceptF.OptionsColumn.ReadOnly = ColHorsProgramme.OptionsColumn.ReadOnly = ColPoids.OptionsColumn.ReadOnly = ColEpaisseur.OptionsColumn.ReadOnly = ColUmPoids.OptionsColumn.ReadOnly = ColNonTaxable.OptionsColumn.ReadOnly = ColMultipleDe.OptionsColumn.ReadOnly = ColPDSF.OptionsColumn.ReadOnly = false;
            ColLongueur.OptionsColumn.AllowEdit = ColLargeur.OptionsColumn.AllowEdit = ColCouleur.OptionsColumn.AllowEdit = ColCollection.OptionsColumn.AllowEdit = ColStyle.OptionsColumn.AllowEdit = ColNbrUnite.OptionsColumn.AllowEdit = ColPcTotal.OptionsColumn.AllowEdit = ColDescriptionFr.OptionsColumn.AllowEdit = ColDescriptionAn.OptionsColumn.AllowEdit = ColDescriptionAcombaAn.OptionsColumn.AllowEdit = ColDescriptionAcombaFr.OptionsColumn.AllowEdit = ColMarquePriveeAn.OptionsColumn.AllowEdit = ColMarquePriveeFr.OptionsColumn.AllowEdit = ColCodeSolvaria.OptionsColumn.AllowEdit = ColCUP.OptionsColumn.AllowEdit = ColBoiteParPalette.OptionsColumn.AllowEdit = ColVenduEnLigne.OptionsColumn.AllowEdit = ColConceptF.OptionsColumn.AllowEdit = ColHorsProgramme.OptionsColumn.AllowEdit = ColPoids.OptionsColumn.AllowEdit = ColEpaisseur.OptionsColumn.AllowEdit = ColUmPoids.OptionsColumn.AllowEdit = ColNonTaxable.OptionsColumn.AllowEdit = ColMultipleDe.OptionsColumn.AllowEdit = ColPDSF.OptionsColumn.AllowEdit = true;
            // colRetarderSynchro and colDateEnVigueurEnLigne are hidden and locked for this
            // display.
            colRetarderSynchro.Visible = colDateEnVigueurEnLigne.Visible = false;
            colRetarderSynchro.OptionsColumn.ReadOnly = this.colDateEnVigueurEnLigne.OptionsColumn.ReadOnly = true;
            colRetarderSynchro.OptionsColumn.AllowEdit = this.colDateEnVigueurEnLigne.OptionsColumn.AllowEdit = false;
            // For a client whose grouping is solvariaMembreAcheteur, the sale and promo price
            // columns are hidden and removed from the customization form, so users cannot add them
            // back through the column chooser.
            if (Singleton.GetInstance.RegroupementDuClient == ControleRensatix.Regroupement.solvariaMembreAcheteur)
            {
                ColPrixVente.Visible = false;
                // ColPrixPromo copies the values just set on ColPrixVente, so both columns end in
                // the same state.
                ColPrixPromo.Visible = ColPrixVente.Visible;
                ColPrixVente.OptionsColumn.ShowInCustomizationForm = false;
                ColPrixPromo.OptionsColumn.ShowInCustomizationForm = ColPrixVente.OptionsColumn.ShowInCustomizationForm;
            }

            // Runs after every setting above, so any column it also sets keeps the value it gives.
            GestionDesColonnesSiegeSocialSolvariaSeulement();
        }
    }
}
