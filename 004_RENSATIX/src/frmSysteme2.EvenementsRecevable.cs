/*
 * Event handlers for a settings form. They guard against losing unsaved work and fill the
 * accounts-receivable section from the database. Closing the form or switching tabs asks the user
 * to save pending division or settings changes, and a failed save cancels the action. Two flags,
 * isModify and isModifyDivision, together with the enabled state of qitmEnregistrer and
 * qitmAnnuler, form the shared "dirty" state that these handlers set and clear. Picking a
 * receivable loads its GL accounts, tax group, payment terms, payment methods and tax exemptions
 * into the controls. GL account boxes are filled by setting Text, then setting Modified to true,
 * then calling the matching _Validating handler directly.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

using RENSATIX.Entites;
using Microsoft.Web.WebView2.Core;
using DevExpress.XtraBars.Docking;

namespace RENSATIX
{
    public partial class frmSysteme2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Evènements

        /// <summary>
        /// Méthode qui vérifie l'état des controles avant la fermeture du formulaire
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmSysteme2_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unsaved divisions are handled first. If the user answers Yes and EnregistrerDivision
            // fails, the close is cancelled and the return skips the settings and export prompts.
            // Answering No lets the close continue and drops the division changes.
            if (isModifyDivision)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "Some changes have been made to the current divisions. Do you want to save?";
                else
                    message = "Certaines modifications ont été apportées aux divisions. Désirez-vous enregistrer?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!EnregistrerDivision())
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
            // Unlike the division branch, a failed save here sets Cancel without returning, so the
            // export prompt below can still appear. Answering that prompt does not clear the
            // Cancel already set.
            if(isModify)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "Some changes have been made to the current settings. Do you want to save?";
                else
                    message = "Certaines modifications ont été apportées aux paramètre en cours. Désirez-vous enregistrer?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer(true))
                        e.Cancel = true;
                }
            }
            // The exporting_inprogress flag is read under a lock on token. The message box is
            // shown while the lock is held, so any other code that locks token waits until the
            // user answers.
            lock (token)
            {
                if (exporting_inprogress)
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = "* Please note that a data export is currently in progress. Closing this window will cancel the export. Do you want to close the window and cancel the export ?";
                    else
                        message = "* Attention, une exportation des données est en cours présentement. En fermant cette fenêtre l'exportation sera annulée. Désirez-vous fermer la fenêtre et annuler l'exportation ?";
                    // Only No keeps the window open. Yes lets the close proceed, and the message
                    // warns that this cancels the export.
                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        e.Cancel = true;
                }
            }       
        }

        /// <summary>
        /// Évènement déclanché lorsque qu'on fait un mouvement sur les onglets.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void customTabCtrl1_SelectedIndexChanging(object sender, Syncfusion.Windows.Forms.Tools.SelectedIndexChangingEventArgs args)
        {
            // SelectedIndexChanging runs before the page actually changes, so setting args.Cancel
            // keeps the user on the current tab when a requested save fails.
            if (isModifyDivision)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "Some changes have been made to the current divisions. Do you want to save?";
                else
                    message = "Certaines modifications ont été apporté aux divisions. Désirez-vous enregistrer?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!EnregistrerDivision())
                    {
                        args.Cancel = true;
                        return;
                    }
                }
            }
            // A failed save returns before any loading, so the current tab and its flags stay as
            // they are.
            if (isModify)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "Some changes have been made to the current settings. Do you want to save?";
                else
                    message = "Certaines modifications ont été apporté aux paramètre en cours. Désirez-vous enregistrer?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer(true))
                    {
                        args.Cancel = true;
                        return;
                    }
                }
            }
            // Each page loads its data only when it is about to be shown, looked up by
            // args.NewSelectedIndex in TabPages. A page not in this chain, such as one added
            // later, loads nothing unless a branch is added for it.
            if (customTabCtrl1.TabPages[args.NewSelectedIndex] == tabInfoCompagnie)
                ChargerInfoCompagnie();
            else if (customTabCtrl1.TabPages[args.NewSelectedIndex] == tabComptabilite)
                ChargerComptabilite();
            else if (customTabCtrl1.TabPages[args.NewSelectedIndex] == tabSuccursale)
                ChargerSuccursale();
            else if (customTabCtrl1.TabPages[args.NewSelectedIndex] == tabFacturation)
                ChargerFacturation();
            else if (customTabCtrl1.TabPages[args.NewSelectedIndex] == tabFacturation2)
                ChargerFacturation2();
            else if (customTabCtrl1.TabPages[args.NewSelectedIndex] == tabDivision)
                ChargerDivision();
            else if (customTabCtrl1.TabPages[args.NewSelectedIndex] == tabInventaire)
                ChargerInventaire();
            else if (customTabCtrl1.TabPages[args.NewSelectedIndex] == tabNotification)
                ChargerNotification();
            else if (customTabCtrl1.TabPages[args.NewSelectedIndex] == tabEnvironnement)
                ChargerEnvironnement();
            else if (customTabCtrl1.TabPages[args.NewSelectedIndex] == tabAPIS)
                ChargerAPIs();
            else if (customTabCtrl1.TabPages[args.NewSelectedIndex] == tabCompagnies)
                ChargerCompagnies();
            // The flags are reset after the loader runs, so the new tab starts unmodified whatever
            // the loader did to the controls. Edits on the old tab that the user chose not to save
            // are discarded here.
            qitmAnnuler.Enabled = false;
            qitmEnregistrer.Enabled = false;
            isModify = false;
            isModifyDivision = false;
            btnEnregistrerDivision.Enabled = false;
        }

        /// <summary>
        /// Évènement déclanché lorsque qu'on change la devise général comptable
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbComptabiliteDevise_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clears any error highlight left on the combo before re-evaluating the selection.
            cmbDeviseComptabilite.BackColor = SystemColors.Window;
            if (cmbDeviseComptabilite.SelectedIndex > -1)
            {
                // SelectedValue holds the currency id, so it is converted to int for the lookup. A
                // real selection marks the settings as modified and enables Save and Cancel.
                Comptabilite.Devise dev = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(Convert.ToInt32(cmbDeviseComptabilite.SelectedValue));
                lblDescriptionDeviseGeneral.Text = Langue.IsAnglais() ? dev.DescriptionAn : dev.DescriptionFr;
                isModify = true;
                qitmEnregistrer.Enabled = true;
                qitmAnnuler.Enabled = true;
            }
            else
            {
                // With no selection (index -1) only the description label is cleared, and isModify
                // is left untouched.
                lblDescriptionDeviseGeneral.ResetText();
            }
        }

        /// <summary>
        /// Méthode déclanché lorsque la sélection du compte recevable a changé.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbRecevableComptabilite_SelectedIndexChanged(object sender, EventArgs e)
        {
            // RemplirMDRcevable runs before anything else, whether or not a receivable is
            // selected.
            RemplirMDRcevable();
            if (cmbRecevableComptabilite.SelectedIndex > -1)
            {
                // The selected value is the receivable id, and the record it returns drives every
                // control filled below.
                Comptabilite.Recevable rec = Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(Convert.ToInt32(cmbRecevableComptabilite.SelectedValue));
                // Setting the currency combo can fire cmbDeviseRecevable_SelectedIndexChanged,
                // which sets isModify and enables the buttons. This is why the flags are reset at
                // the end of this branch.
                cmbDeviseRecevable.SelectedValue = rec.IdDevise;
                chkActifRecevable.Checked = rec.Actif;

                // Remplissage des controles pour les comptes GL
                txtARecevoir.Text = Singleton.GetInstance.GetDatabase.GetCompteGL.GetNumeroParId(rec.IdCompteARecevoir);
                // The validators do nothing unless Modified is true, so it is forced before each
                // direct call. The null sender and args are unused by these validators.
                txtARecevoir.Modified = true;
                txtARecevoir_Validating(null, null);

                // Same sequence for the payment discount account: text, then Modified, then
                // validation, which fills the description label.
                txtEscPourPaiement.Text = Singleton.GetInstance.GetDatabase.GetCompteGL.GetNumeroParId(rec.IdCompteEscPaiement);
                txtEscPourPaiement.Modified = true;
                txtEscPourPaiement_Validating(null, null);

                // Same sequence for the interest charge account.
                txtInterets.Text = Singleton.GetInstance.GetDatabase.GetCompteGL.GetNumeroParId(rec.IdCompteChargeInteret);
                txtInterets.Modified = true;
                txtInterets_Validating(null, null);

                // Same sequence for the deposit account. Its validator also rejects accounts that
                // are neither assets nor liabilities.
                txtDepot.Text = Singleton.GetInstance.GetDatabase.GetCompteGL.GetNumeroParId(rec.IdCompteDepot);
                txtDepot.Modified = true;
                txtDepot_Validating(null, null);

                // Same sequence for the rounding account.
                txtArrondissement.Text = Singleton.GetInstance.GetDatabase.GetCompteGL.GetNumeroParId(rec.IdCompteArrondissement);
                txtArrondissement.Modified = true;
                txtArrondissement_Validating(null, null);

                // These two accounts are optional. A null id or an id of 0 both clear the box and
                // its label instead of looking up a number.
                if (rec.IdCompteDepotEchantillon.HasValue && rec.IdCompteDepotEchantillon.Value > 0)
                {
                    txtDepotEchantillon.Text = Singleton.GetInstance.GetDatabase.GetCompteGL.GetNumeroParId(rec.IdCompteDepotEchantillon.Value);
                    txtDepotEchantillon.Modified = true;
                    txtDepotEchantillon_Validating(null, null);
                }
                else
                {
                    txtDepotEchantillon.ResetText();
                    lblDescriptionDepotEchan.ResetText();
                }

                // Same optional handling for the contractual holdback account.
                if (rec.IdCompteRetenueContractuelle.HasValue && rec.IdCompteRetenueContractuelle.Value > 0)
                {
                    txtRetenue.Text = Singleton.GetInstance.GetDatabase.GetCompteGL.GetNumeroParId(rec.IdCompteRetenueContractuelle.Value);
                    txtRetenue.Modified = true;
                    txtRetenue_Validating(null, null);
                }
                else
                {
                    txtRetenue.ResetText();
                    lblDescriptionRetenue.ResetText();
                }
                
                // Remplissage des controles pour les taxes
                Comptabilite.Taxe.Groupe grpTaxe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(rec.IdGroupeTaxeDefaut, null, null);
                // A missing group clears both controls rather than leaving text from a previously
                // selected receivable.
                if (grpTaxe != null)
                {
                    txtGrTxRecevable.Text = grpTaxe.Numero;
                    lblDescriptionGrTxRecevable.Text = string.Format("{0} ({1})", grpTaxe.Description, grpTaxe.Abreviation);
                }
                else
                {
                    txtGrTxRecevable.ResetText();
                    lblDescriptionGrTxRecevable.ResetText();
                }

                // Remplissage des controles pour les termes de paiements
                Comptabilite.TermePaiement tmp = Singleton.GetInstance.GetDatabase.GetTermePaiement.GetTermePaiementParId(rec.IdTermePaiementDefaut);
                // The default payment term uses the same "Description (Abreviation)" label format
                // and is cleared the same way when it is not found.
                if (tmp != null)
                {
                    txtTermePaiementRecevable.Text = tmp.Numero;
                    lblDescriptionTermePaiementRecevable.Text = string.Format("{0} ({1})", tmp.Description, tmp.Abreviation);
                }
                else
                {
                    txtTermePaiementRecevable.ResetText();
                    lblDescriptionTermePaiementRecevable.ResetText();
                }

                // Remplissage des mode de paiements
                dgvModePaiementRecevable.Rows.Clear();
                // The payment-method grid holds only placeholder rows. Their cell values come from
                // this list by row index through dgvModePaiementRecevable_CellValueNeeded, so the
                // list order (by name) is the display order.
                lstModePaiementRecevable = Singleton.GetInstance.GetDatabase.GetRecevable.GetLstModePaiementParIdRec(rec.IdRecevable, false).OrderBy(mp => mp.NomModePaiement).ToList();
                // DataGridViewRowCollection.Add(int) requires a count of at least 1, so an empty
                // list must skip the call.
                if (lstModePaiementRecevable.Count > 0)
                    dgvModePaiementRecevable.Rows.Add(lstModePaiementRecevable.Count);
                // Clears the selection that adding rows can leave on the first row.
                dgvModePaiementRecevable.ClearSelection();

                // Remplissage de la liste d'exemption de taxes
                dgvExemptionTaxeRecevable.Rows.Clear();
                // The exemption grid is filled the same way: one empty row per exemption in
                // lstExemptionsRecevable.
                lstExemptionsRecevable = Singleton.GetInstance.GetDatabase.GetRecevable.GetLstExemptionParRecevable(rec.IdRecevable);
                if (lstExemptionsRecevable.Count > 0)
                    dgvExemptionTaxeRecevable.Rows.Add(lstExemptionsRecevable.Count);
                dgvExemptionTaxeRecevable.ClearSelection();

                // Loading a saved receivable is not an edit, so any dirty state raised while the
                // controls were filled is cleared and Save/Cancel are disabled.
                isModify = false;
                qitmAnnuler.Enabled = false;
                qitmEnregistrer.Enabled = false;
            }
            else
            {
                // With no receivable selected, the account boxes, their description labels, the
                // tax group and the payment term are blanked.
                lblDescriptionDeviseRecevable.ResetText();
                txtARecevoir.ResetText();
                txtEscPourPaiement.ResetText();
                txtInterets.ResetText();
                txtDepot.ResetText();
                txtArrondissement.ResetText();

                lblARecevoir.ResetText();
                lblEscPourPaiement.ResetText();
                lblInteret.ResetText();
                lblDepot.ResetText();
                lblArrondissement.ResetText();

                txtDepotEchantillon.ResetText();
                lblDescriptionDepotEchan.ResetText();

                txtGrTxRecevable.ResetText();
                lblDescriptionGrTxRecevable.ResetText();

                txtTermePaiementRecevable.ResetText();
                lblDescriptionTermePaiementRecevable.ResetText();
            }
        }

        /// <summary>
        /// Méthode qui valide la valeur du textbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtARecevoir_Validating(object sender, CancelEventArgs e)
        {
            // Runs only after the text changed, or when a caller forced Modified. Blank text just
            // clears the label and leaves Modified true. Otherwise the trimmed number is looked
            // up: a match rewrites the box with the stored number and shows its description, and a
            // miss highlights the box, refocuses it and selects its text. e.Cancel is never set,
            // so focus is pulled back with Focus() rather than by cancelling validation.
            if (txtARecevoir.Modified)
            {
                if (string.IsNullOrWhiteSpace(txtARecevoir.Text))
                {
                    lblARecevoir.ResetText();
                }
                else
                {
                    // Surrounding spaces are trimmed before the lookup, so " 1100 " is searched as
                    // "1100".
                    Comptabilite.CompteGL comptegl = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtARecevoir.Text.Trim());
                    if (comptegl != null)
                    {
                        // The box is rewritten with the number stored on the found account.
                        txtARecevoir.Text = comptegl.Numero;
                        lblARecevoir.Text = comptegl.Description;
                    }
                    else
                    {
                        txtARecevoir.BackColor = Util.GetCouleurTextbox;
                        txtARecevoir.Focus();
                        txtARecevoir.SelectAll();
                        lblARecevoir.ResetText();
                    }
                    // Clearing Modified stops the same value from being looked up again on the
                    // next Validating event.
                    txtARecevoir.Modified = false;
                }
            }
        }

        /// <summary>
        /// Méthode qui valide la valeur du textbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtEscPourPaiement_Validating(object sender, CancelEventArgs e)
        {
            // Same lookup and highlight behaviour as the receivable account box, applied to the
            // payment discount account.
            if (txtEscPourPaiement.Modified)
            {
                if (string.IsNullOrWhiteSpace(txtEscPourPaiement.Text))
                {
                    lblEscPourPaiement.ResetText();
                }
                else
                {
                    Comptabilite.CompteGL comptegl = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtEscPourPaiement.Text.Trim());
                    if (comptegl != null)
                    {
                        txtEscPourPaiement.Text = comptegl.Numero;
                        lblEscPourPaiement.Text = comptegl.Description;
                    }
                    else
                    {
                        txtEscPourPaiement.BackColor = Util.GetCouleurTextbox;
                        txtEscPourPaiement.Focus();
                        txtEscPourPaiement.SelectAll();
                        lblEscPourPaiement.ResetText();
                    }
                    txtEscPourPaiement.Modified = false;
                }
            }
        }

        /// <summary>
        /// Méthode qui valide la valeur du textbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtInterets_Validating(object sender, CancelEventArgs e)
        {
            // Same lookup and highlight behaviour, applied to the interest charge account.
            if (txtInterets.Modified)
            {
                if (string.IsNullOrWhiteSpace(txtInterets.Text))
                {
                    lblInteret.ResetText();
                }
                else
                {
                    Comptabilite.CompteGL comptegl = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtInterets.Text.Trim());
                    if (comptegl != null)
                    {
                        txtInterets.Text = comptegl.Numero;
                        lblInteret.Text = comptegl.Description;
                    }
                    else
                    {
                        txtInterets.BackColor = Util.GetCouleurTextbox;
                        txtInterets.Focus();
                        txtInterets.SelectAll();
                        lblInteret.ResetText();
                    }
                    txtInterets.Modified = false;
                }
            }
        }

        /// <summary>
        /// Méthode qui valide la valeur du textbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtDepot_Validating(object sender, CancelEventArgs e)
        {
            // Same lookup as the other account boxes, plus a check that the found account is an
            // asset or a liability.
            if (txtDepot.Modified)
            {
                if (string.IsNullOrWhiteSpace(txtDepot.Text))
                {
                    lblDepot.ResetText();
                }
                else
                {
                    Comptabilite.CompteGL comptegl = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtDepot.Text.Trim());
                    if (comptegl != null)
                    {
                        // An account of any other category shows a warning, clears the box and its
                        // label, and returns before Modified is reset. A later validation then
                        // sees blank text and only clears the label.
                        if (comptegl.CategorieDuCompte != Comptabilite.CompteGL.Categorie.actif && comptegl.CategorieDuCompte != Comptabilite.CompteGL.Categorie.passif)
                        {
                            string message;
                            if (Langue.IsAnglais())
                                message = "Your general ledger account must be of type Assets or Liabilities";
                            else
                                message = "Votre compte de grand livre doit être de type Actif ou Passif";
                            MessageBox.Show(message, "Attention");
                            txtDepot.BackColor = Util.GetCouleurTextbox;
                            txtDepot.ResetText();
                            txtDepot.Focus();
                            lblDepot.ResetText();
                            return;
                        }
                        txtDepot.Text = comptegl.Numero;
                        lblDepot.Text = comptegl.Description;
                    }
                    else
                    {
                        txtDepot.BackColor = Util.GetCouleurTextbox;
                        txtDepot.Focus();
                        txtDepot.SelectAll();
                        lblDepot.ResetText();
                    }
                    txtDepot.Modified = false;
                }
            }
        }

        /// <summary>
        /// Méthode qui valide la valeur du textbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtArrondissement_Validating(object sender, CancelEventArgs e)
        {
            // Same lookup and highlight behaviour, applied to the rounding account.
            if (txtArrondissement.Modified)
            {
                if (string.IsNullOrWhiteSpace(txtArrondissement.Text))
                {
                    lblArrondissement.ResetText();
                }
                else
                {
                    Comptabilite.CompteGL comptegl = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtArrondissement.Text.Trim());
                    if (comptegl != null)
                    {
                        txtArrondissement.Text = comptegl.Numero;
                        lblArrondissement.Text = comptegl.Description;
                    }
                    else
                    {
                        txtArrondissement.BackColor = Util.GetCouleurTextbox;
                        txtArrondissement.Focus();
                        txtArrondissement.SelectAll();
                        lblArrondissement.ResetText();
                    }
                    txtArrondissement.Modified = false;
                }
            }
        }

        /// <summary>
        /// Méthode pour la datagrid view des modes de paiements.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvModePaiementRecevable_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The grid asks for each cell's value by row and column. The row index is checked
            // against the list so that any row beyond the list's count gets no value.
            if (e.RowIndex > -1 && e.RowIndex < lstModePaiementRecevable.Count)
            {
                Comptabilite.Recevable.ModePaiement md = lstModePaiementRecevable[e.RowIndex];

                // Columns are matched by Name, so renaming a column in the designer leaves its
                // cells empty. The last column shows the delete icon for an active method and
                // tick_shield for an inactive one.
                switch (dgvModePaiementRecevable.Columns[e.ColumnIndex].Name)
                {
                    case "ColModePaiementRecevable":
                        e.Value = md.NomModePaiement;
                        return;
                    case "ColCompteModePaiementRecevable":
                        e.Value = md.NumeroCompte;
                        return;
                    case "ColDescriptionModePaiementRecevable":
                        e.Value = md.DescriptionCompte;
                        return;
                    case "ColSupprimerMPRecevable":
                        e.Value = md.Actif ? Properties.Resources.supprimer : Properties.Resources.tick_shield;
                        return;
                }
            }
        }

        /// <summary>
        /// Méthode qui change la couleur de fond lors de la modification du combobox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbDeviseRecevable_SelectedIndexChanged(object sender, EventArgs e)
        {
            ((ComboBox)sender).BackColor = SystemColors.Window;
            // Every selection change marks the settings as modified, including changes made in
            // code while a receivable loads. The loader clears the flag afterwards.
            isModify = true;
            qitmAnnuler.Enabled = true;
            qitmEnregistrer.Enabled = true;

            // Index -1 means nothing is selected, so only the label is reset. Otherwise the
            // currency is looked up by id and its description is shown in the current language.
            if (cmbDeviseRecevable.SelectedIndex > -1)
            {
                Comptabilite.Devise dev = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(Convert.ToInt32(cmbDeviseRecevable.SelectedValue));
                lblDescriptionDeviseRecevable.Text = Langue.IsAnglais() ? dev.DescriptionAn : dev.DescriptionFr;
            }
            else
            {
                lblDescriptionDeviseRecevable.ResetText();
            }
        }

        /// <summary>
        /// Méthode qui affiche les controles nécessaire pour l'ajout d'un recevable.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAjouterRecevable_Click(object sender, EventArgs e)
        {
            // Prepares an empty receivable: ReceivableFieldsEnableState(true) is called, then
            // every account box, tax group, payment term and grid is blanked along with its label.
            ReceivableFieldsEnableState(true);
            txtARecevoir.ResetText();
            lblARecevoir.ResetText();

            txtArrondissement.ResetText();
            lblArrondissement.ResetText();

            txtDepot.ResetText();
            lblDepot.ResetText();

            txtEscPourPaiement.ResetText();
            lblEscPourPaiement.ResetText();

            txtInterets.ResetText();
            lblInteret.ResetText();

            txtDepotEchantillon.ResetText();
            lblDescriptionDepotEchan.ResetText();

            txtGrTxRecevable.ResetText();
            lblDescriptionGrTxRecevable.ResetText();

            txtTermePaiementRecevable.ResetText();
            lblDescriptionTermePaiementRecevable.ResetText();

            txtExemptionTaxeRecevable.ResetText();
            dgvExemptionTaxeRecevable.Rows.Clear();

            dgvModePaiementRecevable.Rows.Clear();
            // The grid is cleared at the same time, so the grid does not ask for values from the
            // list while it is null.
            lstModePaiementRecevable = null;

            // Unbinding the combo and switching it to DropDown makes its text editable, so the new
            // receivable can be named by typing.
            cmbRecevableComptabilite.DataSource = null;
            cmbRecevableComptabilite.DropDownStyle = ComboBoxStyle.DropDown;
            cmbRecevableComptabilite.Focus();

            lblNouveauRecevable.Text = Langue.IsAnglais() ? "New receivable" : "Nouveau recevable";
            lblNouveauRecevable.ForeColor = SystemColors.ControlText;

            // Nothing is modified yet: Cancel is available to abandon the new receivable, and Save
            // stays disabled until an edit sets isModify.
            isModify = false;
            qitmAnnuler.Enabled = true;
            qitmEnregistrer.Enabled = false;
        }

        /// <summary>
        /// Méthode qui permet de rechercher un compte à recevoir.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRechercherCompteARecevoir_Click(object sender, EventArgs e)
        {
            // The search dialog is limited to asset accounts. A chosen account is pushed through
            // the same Text, Modified and validation path used when loading, so the description
            // label is filled. Closing the dialog without a choice changes nothing.
            Comptabilite.frmRechercheCompteGL frm = new Comptabilite.frmRechercheCompteGL(Comptabilite.CompteGL.Categorie.actif, true);
            frm.ShowDialog();
            if (frm.CompteSelectionne != null)
            {
                txtARecevoir.Text = frm.CompteSelectionne.Numero;
                txtARecevoir.Modified = true;
                txtARecevoir_Validating(null, null);
            }
        }

        /// <summary>
        /// Méthode qui permet de rechercher un compte d'escompte pour payment.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRechercherCompteEscPaiement_Click(object sender, EventArgs e)
        {
            // The payment discount search is limited to revenue accounts and feeds the result
            // through the same validation path.
            Comptabilite.frmRechercheCompteGL frm = new Comptabilite.frmRechercheCompteGL(Comptabilite.CompteGL.Categorie.revenus, true);
            frm.ShowDialog();
            if (frm.CompteSelectionne != null)
            {
                txtEscPourPaiement.Text = frm.CompteSelectionne.Numero;
                txtEscPourPaiement.Modified = true;
                txtEscPourPaiement_Validating(null, null);
            }
        }

        /// <summary>
        /// Méthode qui permet de rechercher un compte d'intérêt.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRechercherCompteInteret_Click(object sender, EventArgs e)
        {
            // The interest account search is also limited to revenue accounts.
            Comptabilite.frmRechercheCompteGL frm = new Comptabilite.frmRechercheCompteGL(Comptabilite.CompteGL.Categorie.revenus, true);
            frm.ShowDialog();
            if (frm.CompteSelectionne != null)
            {
                txtInterets.Text = frm.CompteSelectionne.Numero;
                txtInterets.Modified = true;
                txtInterets_Validating(null, null);
            }
        }

        /// <summary>
        /// Méthode qui permet de rechercher un compte de dépots.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRechercherCompteDepot_Click(object sender, EventArgs e)
        {
            // The search lists only liability accounts, while the deposit validator also accepts
            // assets that are typed in.
            Comptabilite.frmRechercheCompteGL frm = new Comptabilite.frmRechercheCompteGL(Comptabilite.CompteGL.Categorie.passif, true);
            frm.ShowDialog();
            if (frm.CompteSelectionne != null)
            {
                txtDepot.Text = frm.CompteSelectionne.Numero;
                txtDepot.Modified = true;
                txtDepot_Validating(null, null);
            }
        }

        /// <summary>
        /// Méthode qui permet de rechercher un compte pour les arrondissements.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRechercherCompteArrondissement_Click(object sender, EventArgs e)
        {
            // The rounding account search is limited to revenue accounts.
            Comptabilite.frmRechercheCompteGL frm = new Comptabilite.frmRechercheCompteGL(Comptabilite.CompteGL.Categorie.revenus, true);
            frm.ShowDialog();
            if(frm.CompteSelectionne != null)
            {
                txtArrondissement.Text = frm.CompteSelectionne.Numero;
                txtArrondissement.Modified = true;
                txtArrondissement_Validating(null, null);
            }
        }

        /// <summary>
        /// Méthode déclanchée lorsqu'on change d'onglet dans la partie de la comptabilité.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void customTabCtrl2_SelectedIndexChanging(object sender, Syncfusion.Windows.Forms.Tools.SelectedIndexChangingEventArgs args)
        {
            // The inner accounting tabs use the same save prompt as the main tabs. On any sub-tab
            // change the whole accounting section is reloaded through ChargerComptabilite, then
            // the dirty state is cleared.
            if (isModify)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "Some changes have been made to the current settings. Do you want to save?";
                else
                    message = "Certaines modifications ont été apporté aux paramètre en cours. Désirez-vous enregistrer?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer(true))
                    {
                        args.Cancel = true;
                        return;
                    }
                }
            }
            ChargerComptabilite();
            qitmAnnuler.Enabled = false;
            qitmEnregistrer.Enabled = false;
            isModify = false;
        }

        /// <summary>
        /// Méthode qui permet la recherche d'un compte GL pour les modes de paiements.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRechercherCompteMDRecevable_Click(object sender, EventArgs e)
        {
            // A null category means the search is not limited to one account category.
            Comptabilite.frmRechercheCompteGL frm = new Comptabilite.frmRechercheCompteGL(null, true);
            frm.ShowDialog();
            if (frm.CompteSelectionne != null)
            {
                txtCompteMDRecevable.Text = frm.CompteSelectionne.Numero;
                txtCompteMDRecevable.Modified = true;
                // Goes through the validator so the account description label is filled.
                txtCompteMDRecevable_Validating(null, null);
            }
        }

        /// <summary>
        /// Méthode qui valide la valeur du textbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtCompteMDRecevable_Validating(object sender, CancelEventArgs e)
        {
            // Same lookup and highlight behaviour as the receivable account boxes, applied to the
            // account used for a payment method.
            if (txtCompteMDRecevable.Modified)
            {
                if (string.IsNullOrWhiteSpace(txtCompteMDRecevable.Text))
                {
                    lblCompteMDRecevable.ResetText();
                }
                else
                {
                    Comptabilite.CompteGL comptegl = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtCompteMDRecevable.Text.Trim());
                    if (comptegl != null)
                    {
                        txtCompteMDRecevable.Text = comptegl.Numero;
                        lblCompteMDRecevable.Text = comptegl.Description;
                    }
                    else
                    {
                        txtCompteMDRecevable.BackColor = Util.GetCouleurTextbox;
                        txtCompteMDRecevable.Focus();
                        txtCompteMDRecevable.SelectAll();
                        lblCompteMDRecevable.ResetText();
                    }
                    txtCompteMDRecevable.Modified = false;
                }
            }
        }

        /// <summary>
        /// Méthode qui permet de joindre un mode de paiement à un receivable.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAjouterModePaiementRecevable_Click(object sender, EventArgs e)
        {
            // Checks run in order: a payment method must be chosen, the account box must not be
            // blank, and the account must exist. The first failure highlights its control and
            // stops.
            Comptabilite.ModePaiement mode;

            // On valide si tous les controles sont biens remplis.
            if (cmbModePaiementRecevable.SelectedIndex <= -1 || cmbModePaiementRecevable.SelectedValue == null)
            {
                cmbModePaiementRecevable.BackColor = Util.GetCouleurTextbox;
                cmbModePaiementRecevable.Focus();
                // Opens the list so the user can pick a payment method right away.
                cmbModePaiementRecevable.DroppedDown = true;
                return;
            }
            else if (string.IsNullOrWhiteSpace(txtCompteMDRecevable.Text))
            {
                txtCompteMDRecevable.BackColor = Util.GetCouleurTextbox;
                txtCompteMDRecevable.Focus();
                return;
            }
            else
            {
                // The account is looked up again instead of relying on the label, because the text
                // may have changed without passing validation.
                Comptabilite.CompteGL comptegl = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtCompteMDRecevable.Text.Trim());
                if (comptegl == null)
                {
                    txtCompteMDRecevable.BackColor = Util.GetCouleurTextbox;
                    txtCompteMDRecevable.Focus();
                    txtCompteMDRecevable.SelectAll();
                    return;
                }

                // On enregistre les modifications s'il y en avait.
                if (!Enregistrer(false))
                    return;

                // On trouve le id du recevable.
                int idRecev = 0;
                // When the combo has no selected item, as with a receivable typed after
                // btnAjouterRecevable, the id comes from GetLastIdRecevable. This lookup happens
                // after the Enregistrer(false) call above.
                if (cmbRecevableComptabilite.SelectedIndex <= -1 || cmbRecevableComptabilite.SelectedValue == null)
                    idRecev = Singleton.GetInstance.GetDatabase.GetRecevable.GetLastIdRecevable();
                else
                    idRecev = Convert.ToInt32(cmbRecevableComptabilite.SelectedValue);

                // On vérifie s'il y a une incohérance avec les modes de paiements qui sont un soit crédit et soit débit
                mode = Singleton.GetInstance.GetDatabase.GetModePaiement.GetModePaiementParId(Convert.ToInt32(cmbModePaiementRecevable.SelectedValue));
                // Methods whose card type is not na are limited to one active method per card
                // type. For example, adding a second method tied to the same card as an active one
                // shows the warning and inserts nothing. Methods with type na skip this check.
                if (mode != null && mode.TypeCarte != Comptabilite.ModePaiement.TypeDeCarte.na && lstModePaiementRecevable.Find(t => t.Actif && t.TypeDeCarte == mode.TypeCarte) != null)
                {
                    // The French message is built first and replaced when the interface is in
                    // English. Both name the conflicting active method and its card type.
                    string message = string.Format("Vous avez déjà activé un mode de paiement: {0} configuré avec la carte {1}, vous ne pouvez pas activer 2 modes de paiement liés à la même carte.", lstModePaiementRecevable.Find(t => t.Actif && t.TypeDeCarte == mode.TypeCarte).NomModePaiement, Comptabilite.ModePaiement.TypeCarteToString(mode.TypeCarte));
                    if (Langue.IsAnglais())
                        message = string.Format("You have already activated a payment method: {0} configured with card {1}, you cannot activate 2 payment methods linked to the same card.", lstModePaiementRecevable.Find(t => t.Actif && t.TypeDeCarte == mode.TypeCarte).NomModePaiement, Comptabilite.ModePaiement.TypeCarteToString(mode.TypeCarte));
                    MessageBox.Show(message, "Attention");
                }
                else
                {
                    // The new link is created as active, with the receivable id, the chosen method
                    // and the GL account id, and is inserted at once.
                    Comptabilite.Recevable.ModePaiement md = new Comptabilite.Recevable.ModePaiement(idRecev, Convert.ToInt32(cmbModePaiementRecevable.SelectedValue), comptegl.IdCompteGL, true);
                    md.Insert();

                    // Reloading the section and then reselecting the receivable by id can raise
                    // cmbRecevableComptabilite_SelectedIndexChanged. That reloads the
                    // payment-method list and grid so the new entry appears.
                    ChargerComptabilite();
                    cmbRecevableComptabilite.SelectedValue = idRecev;
                    cmbModePaiementRecevable.Focus();
                }
            }
        }

        #endregion

    }
}
