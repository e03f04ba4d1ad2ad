/*
 * Event handlers for the payables part of a settings form, plus a few unrelated settings: the
 * direct-sale client, a shipping-status parameter, profit margin, delivery addresses and a date
 * check. Account and tax-group boxes share one pattern. A search dialog or the user fills the
 * text, Modified is set, and the box's Validating handler looks up the number. That handler either
 * shows the stored number and its description or paints the box with the warning color and puts
 * focus back. Choosing a payable in cmbPayableComptabilite loads every field and
 * lstModePaiementPayable, and that list supplies the grid's cells. Add, copy, reactivate,
 * deactivate and delete actions write through the entity objects, then call ChargerComptabilite
 * and reselect the payable id to reload. isModify and the Cancel/Save menu items track unsaved
 * changes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using RENSATIX.Comptabilite;
using System.Drawing;
using static RENSATIX.Comptabilite.Taxe;
using MySqlConnector;
using RENSATIX.CustomCtrl;

namespace RENSATIX
{
    public partial class frmSysteme2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// The search is limited to expense accounts. After a pick, the box is marked Modified and
        /// its Validating handler is called directly, so the description lookup happens now rather
        /// than when focus leaves. Cancelling the dialog leaves the box untouched.
        /// </summary>
        private void btnRechercherTransportPayable_Click(object sender, EventArgs e)
        {
            frmRechercheCompteGL frmRechCompte = new frmRechercheCompteGL(CompteGL.Categorie.depenses);
            frmRechCompte.ShowDialog();
            if (frmRechCompte.CompteSelectionne == null)
                return;

            txtTransportPayable.Text = frmRechCompte.CompteSelectionne.Numero;
            txtTransportPayable.Modified = true;
            txtTransportPayable_Validating(null, null);

        }

        /// <summary>
        /// Any currency change marks the payable as changed and enables Cancel and Save. The
        /// conversion account controls are shown only when the chosen currency differs from the
        /// accounting currency in cmbDeviseComptabilite. For example, payable currency id 2 against
        /// accounting id 1 shows them, and equal ids hide them.
        /// </summary>
        private void cmbDevisePayable_SelectedIndexChanged(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;
            isModify = true;
            qitmAnnuler.Enabled = true;
            qitmEnregistrer.Enabled = true;
            if (cmbDevisePayable.SelectedIndex > -1)
            {
                // The label shows the English or French description of the selected currency,
                // depending on the interface language.
                Devise devise = Entites.Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(Convert.ToInt32(cmbDevisePayable.SelectedValue));
                lblDevisePayable.Text = Langue.IsAnglais() ? devise.DescriptionAn : devise.DescriptionFr;
                if (devise.IdDevise != Convert.ToInt32(cmbDeviseComptabilite.SelectedValue))
                    CompteConversionVisible(true);
                else
                    CompteConversionVisible(false);
            }
            else
            {
                CompteConversionVisible(false);
                lblDevisePayable.ResetText();
            }
        }

        /// <summary>
        /// Runs only when the text was changed by the user or by code (Modified). A blank box just
        /// clears the description. Otherwise the trimmed number is looked up. A match rewrites the
        /// box with the stored number and shows "Description (Abbreviation)". A miss paints the
        /// warning color and returns focus with the text selected. Modified is cleared after a
        /// lookup so that leaving the box again does not repeat it.
        /// </summary>
        private void txtGrTxPayable_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (txtGrTxPayable.Modified)
            {
                if (string.IsNullOrWhiteSpace(txtGrTxPayable.Text))
                {
                    lblDescriptionGrTxPayable.ResetText();
                }
                else
                {
                    Groupe groupe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParNumero(txtGrTxPayable.Text.Trim());
                    if (groupe != null)
                    {
                        txtGrTxPayable.Text = groupe.Numero;
                        lblDescriptionGrTxPayable.Text = string.Format("{0} ({1})", groupe.Description, groupe.Abreviation);
                    }
                    else
                    {
                        lblDescriptionGrTxPayable.ResetText();
                        txtGrTxPayable.BackColor = Util.GetCouleurTextbox;
                        txtGrTxPayable.Focus();
                        txtGrTxPayable.SelectAll();
                    }
                    txtGrTxPayable.Modified = false;
                }
            }
        }

        private void btnRechercherGrTxPayable_Click(object sender, EventArgs e)
        {
            frmRechercheGroupeTaxeC frmRechGrpTx = new frmRechercheGroupeTaxeC();
            frmRechGrpTx.ShowDialog();
            if (frmRechGrpTx.GroupeSelectionne == null)
                return;

            txtGrTxPayable.Text = frmRechGrpTx.GroupeSelectionne.Numero;
            txtGrTxPayable.Modified = true;
            txtGrTxPayable_Validating(null, null);
        }

        /// <summary>
        /// The grid's rows carry no data of their own. Each cell's value is fetched here from
        /// lstModePaiementPayable by row index and chosen by column name. Indexes outside the list
        /// get no value.
        /// </summary>
        private void dgvModePaiementPayable_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstModePaiementPayable.Count)
            {
                RENSATIX.Comptabilite.Payable.ModePaiement modePmt = lstModePaiementPayable[e.RowIndex];
                switch (this.dgvModePaiementPayable.Columns[e.ColumnIndex].Name)
                {
                    case "colModePmtPayable":
                        e.Value = modePmt.NomModePaiement;
                        break;
                    case "colCompteAssocieModePmtPayable":
                        e.Value = modePmt.NumeroCompte;
                        break;
                    case "colDescriptionModePmtPayable":
                        e.Value = modePmt.DescriptionCompte;
                        break;
                    case "colSupprimerModePmtPayable":
                        // The action column's icon follows the mode's state: the delete icon for
                        // an active mode, the tick-shield icon for an inactive one.
                        // dgvModePaiementPayable_CellClick uses the same Actif flag to decide what
                        // a click does.
                        e.Value = modePmt.Actif ? RENSATIX.Properties.Resources.supprimer : RENSATIX.Properties.Resources.tick_shield;
                        break;
                }
            }
        }

        /// <summary>
        /// Loads the selected payable into every field. Each account box receives the number for
        /// its stored id and is then marked Modified and passed to its validator. That way the
        /// description label is filled by the same lookup the user path uses.
        /// </summary>
        private void cmbPayableComptabilite_SelectedIndexChanged(object sender, EventArgs e)
        {
            RemplirMDPayable();
            if (cmbPayableComptabilite.SelectedIndex > -1)
            {
                Payable payable = Entites.Singleton.GetInstance.GetDatabase.GetPayable.GetPayableParId(Convert.ToInt32(cmbPayableComptabilite.SelectedValue));
                // Setting these combo values can raise cmbDevisePayable_SelectedIndexChanged,
                // which marks the form as changed. That is why isModify and the Cancel/Save items
                // are reset only at the end of this branch.
                cmbDevisePayable.SelectedValue = payable.IdDevise;
                cmbChequeFournisseur.SelectedValue = payable.IdChequeFournisseurDefaut;
                chkActifPayable.Checked = payable.Actif;
                txtAPayer.Text = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetNumeroParId(payable.IdCompteAPayer);
                txtAPayer.Modified = true;
                txtAPayer_Validating(null, null);
                txtEscomptePayable.Text = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetNumeroParId(payable.IdCompteEscompte);
                txtEscomptePayable.Modified = true;
                txtEscomptePayable_Validating(null, null);
                txtTransportPayable.Text = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetNumeroParId(payable.IdCompteTransport);
                txtTransportPayable.Modified = true;
                txtTransportPayable_Validating(null, null);
                txtEscomptePosePayable.Text = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetNumeroParId(payable.IdCompteEscomptePose);
                txtEscomptePosePayable.Modified = true;
                txtEscomptePosePayable_Validating(null, null);
                txtFraisRetourPayable.Text = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetNumeroParId(payable.IdCompteFraisRetour);
                txtFraisRetourPayable.Modified = true;
                txtFraisRetourPayable_Validating(null, null);
                // The conversion account is optional. It is loaded only when an id above zero is
                // stored; otherwise the box is cleared.
                if (payable.IdCompteConversion != null && payable.IdCompteConversion.Value > 0)
                {
                    txtCompteConversion.Text = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetNumeroParId(payable.IdCompteConversion.Value);
                    txtCompteConversion.Modified = true;
                    txtCompteConversion_Validating(null, null);
                }
                else
                {
                    txtCompteConversion.ResetText();
                    txtCompteConversion.Modified = true;
                    txtCompteConversion_Validating(null, null);
                }
                // The tax group is filled directly rather than through txtGrTxPayable_Validating,
                // so a stored id that matches no group just empties the box with no warning color.
                Groupe groupe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(payable.IdGroupeTaxeDefaut);
                if (groupe != null)
                {
                    txtGrTxPayable.Text = groupe.Numero;
                    lblDescriptionGrTxPayable.Text = string.Format("{0} ({1})", groupe.Description, groupe.Abreviation);
                }
                else
                {
                    txtGrTxPayable.ResetText();
                    lblDescriptionGrTxPayable.ResetText();
                }
                dgvModePaiementPayable.Rows.Clear();
                // Modes are sorted by name. The grid then receives one empty row per mode and
                // CellValueNeeded supplies the contents, so the list and the row count must stay
                // in step.
                lstModePaiementPayable = Entites.Singleton.GetInstance.GetDatabase.GetPayable.GetLstModePaiementParIdPayable(payable.IdPayable, false).OrderBy(mp => mp.NomModePaiement).ToList();
                if (lstModePaiementPayable.Count > 0)
                    dgvModePaiementPayable.Rows.Add(lstModePaiementPayable.Count);
                dgvModePaiementPayable.ClearSelection();
                isModify = false;
                qitmAnnuler.Enabled = false;
                qitmEnregistrer.Enabled = false;
            }
            else
            {
                // With no payable selected, the account and tax-group boxes and their labels are
                // emptied.
                lblDevisePayable.ResetText();
                txtAPayer.ResetText();
                txtEscomptePayable.ResetText();
                txtTransportPayable.ResetText();
                lblAPayer.ResetText();
                lblEscomptePayable.ResetText();
                lblTransportPayable.ResetText();
                txtGrTxPayable.ResetText();
                lblDescriptionGrTxPayable.ResetText();
                txtEscomptePosePayable.ResetText();
                lblEscomptePosePayable.ResetText();
                txtFraisRetourPayable.ResetText();
                lblFraisRetourPayable.ResetText();
            }
        }

        /// <summary>
        /// Switches to entering a new payable. The fields are enabled and cleared, and the payable
        /// list is detached (DataSource null) and made editable (DropDown) so a new name can be
        /// typed. Cancel is available at once. Save stays disabled until a change handler, such as
        /// the currency one, marks the form as changed.
        /// </summary>
        private void btnAjouterPayable_Click(object sender, EventArgs e)
        {
            PayableFieldsEnableState(true);
            txtAPayer.ResetText();
            lblAPayer.ResetText();
            txtEscomptePayable.ResetText();
            lblEscomptePayable.ResetText();
            txtTransportPayable.ResetText();
            lblTransportPayable.ResetText();
            txtEscPourPaiement.ResetText();
            lblEscPourPaiement.ResetText();
            txtGrTxPayable.ResetText();
            lblDescriptionGrTxPayable.ResetText();
            dgvModePaiementPayable.Rows.Clear();
            lstModePaiementPayable = null;
            cmbPayableComptabilite.DataSource = null;
            cmbPayableComptabilite.DropDownStyle = ComboBoxStyle.DropDown;
            cmbPayableComptabilite.Focus();
            lblNouveauPayable.Text = Langue.IsAnglais() ? "New payable" : "Nouveau payable";
            lblNouveauPayable.ForeColor = SystemColors.ControlText;
            isModify = false;
            qitmAnnuler.Enabled = true;
            qitmEnregistrer.Enabled = false;
        }

        /// <summary>
        /// Same lookup pattern as txtGrTxPayable_Validating, but against general ledger accounts by
        /// number. The warning color it sets is cleared by txtCompteMDPayable_TextChanged as soon
        /// as the text is edited.
        /// </summary>
        private void txtCompteMDPayable_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (txtCompteMDPayable.Modified)
            {
                if (string.IsNullOrWhiteSpace(txtCompteMDPayable.Text))
                {
                    txtCompteMDPayable.ResetText();
                }
                else
                {
                    CompteGL compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtCompteMDPayable.Text.Trim());
                    if (compte != null)
                    {
                        txtCompteMDPayable.Text = compte.Numero;
                        lblCompteMDPayable.Text = compte.Description;
                    }
                    else
                    {
                        txtCompteMDPayable.BackColor = Util.GetCouleurTextbox;
                        txtCompteMDPayable.Focus();
                        txtCompteMDPayable.SelectAll();
                        lblCompteMDPayable.ResetText();
                    }
                    txtCompteMDPayable.Modified = false;
                }
            }
        }

        private void btnRechercherCompteAssociePayable_Click(object sender, EventArgs e)
        {
            // Unlike the transport and posted-discount searches, this one has no category filter,
            // so any account can be associated with a payment mode.
            frmRechercheCompteGL frmRechercheCompteGL = new frmRechercheCompteGL();
            frmRechercheCompteGL.ShowDialog();
            if (frmRechercheCompteGL.CompteSelectionne == null)
                return;
            txtCompteMDPayable.Text = frmRechercheCompteGL.CompteSelectionne.Numero;
            txtCompteMDPayable.Modified = true;
            txtCompteMDPayable_Validating(null, null);
        }

        /// <summary>
        /// Adds a payment mode to the current payable. The checks run in order and stop at the
        /// first failure, highlighting the offending control: a mode must be chosen (the list is
        /// dropped open), an account number entered, and that number must exist.
        /// </summary>
        private void btnAjouterModePmtPayable_Click(object sender, EventArgs e)
        {
            if (cmbMDPaiementPayable.SelectedIndex <= -1 || cmbMDPaiementPayable.SelectedValue == null)
            {
                cmbMDPaiementPayable.BackColor = Util.GetCouleurTextbox;
                cmbMDPaiementPayable.Focus();
                cmbMDPaiementPayable.DroppedDown = true;
                return;
            }

            if (string.IsNullOrWhiteSpace(txtCompteMDPayable.Text))
            {
                txtCompteMDPayable.BackColor = Util.GetCouleurTextbox;
                txtCompteMDPayable.Focus();
                return;
            }

            // The number is looked up again here rather than relying on the label, so a mode is
            // only inserted with an account that exists even if the box was never validated.
            CompteGL compteGLModePmt = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtCompteMDPayable.Text.Trim());
            if (compteGLModePmt == null)
            {
                txtCompteMDPayable.BackColor = Util.GetCouleurTextbox;
                txtCompteMDPayable.Focus();
                txtCompteMDPayable.SelectAll();
                return;
            }

            // The payable is saved first, and if saving fails nothing is inserted. A payable that
            // was just created has no selected value, so its id is taken as the last payable id.
            // This relies on the save above having created it.
            if (!Enregistrer(false))
                return;

            int idPayable = 0;
            if (cmbPayableComptabilite.SelectedIndex <= -1 || cmbPayableComptabilite.SelectedValue == null)
                idPayable = Entites.Singleton.GetInstance.GetDatabase.GetPayable.GetLastIdPayable();
            else
                idPayable = Convert.ToInt32(cmbPayableComptabilite.SelectedValue);

            RENSATIX.Comptabilite.Payable.ModePaiement modePmt = new RENSATIX.Comptabilite.Payable.ModePaiement(idPayable,
                Convert.ToInt32(cmbMDPaiementPayable.SelectedValue), compteGLModePmt.IdCompteGL, true);
            modePmt.Insert();

            // Reloading and reselecting the id raises cmbPayableComptabilite_SelectedIndexChanged,
            // which rebuilds lstModePaiementPayable and the grid with the new mode.
            ChargerComptabilite();
            cmbPayableComptabilite.SelectedValue = idPayable;
            cmbMDPaiementPayable.Focus();
        }

        private void txtCompteMDPayable_TextChanged(object sender, EventArgs e)
        {
            txtCompteMDPayable.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// Reacts only to clicks on the action column. An inactive mode is offered reactivation. An
        /// active mode that is in use cannot be removed, so deactivation is offered. An active,
        /// unused mode is deleted after confirmation. Every accepted change reloads and reselects
        /// the payable.
        /// </summary>
        private void dgvModePaiementPayable_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstModePaiementPayable.Count && dgvModePaiementPayable.Columns[e.ColumnIndex].Name == "colSupprimerModePmtPayable")
            {
                string message;
                // The id is read before ChargerComptabilite repopulates the lists, so the same
                // payable can be reselected afterwards.
                int idPayable = Convert.ToInt32(cmbPayableComptabilite.SelectedValue);
                if (!lstModePaiementPayable[e.RowIndex].Actif)
                {
                    message = Langue.IsAnglais() ? "This payment method is inactive. Do you want to reactivate it?" : "Ce mode de paiement est inactif. Désirez-vous le réactiver?";
                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        lstModePaiementPayable[e.RowIndex].Reactiver();
                        ChargerComptabilite();
                        cmbPayableComptabilite.SelectedValue = idPayable;
                    }
                }
                else
                {
                    if (lstModePaiementPayable[e.RowIndex].EstUtilise())
                    {
                        message = Langue.IsAnglais() ?
                            "You can not remove this payment method from this payable because it is used. Do you want to make it inactive?" :
                            "Vous ne pouvez pas retirer ce mode de paiement de ce payable puisqu'il est utilisé. Désirez-vous le désactiver?";
                        if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                        {
                            lstModePaiementPayable[e.RowIndex].Desactiver();
                            ChargerComptabilite();
                            cmbPayableComptabilite.SelectedValue = idPayable;
                        }
                    }
                    else
                    {
                        message = Langue.IsAnglais() ? "Would you like to remove this payment method from this payable?" : "Désirez-vous retirer ce mode de paiement de ce payable?";
                        if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                            return;
                        lstModePaiementPayable[e.RowIndex].Delete();
                        ChargerComptabilite();
                        cmbPayableComptabilite.SelectedValue = idPayable;
                    }
                }
            }
        }

        /// <summary>
        /// Opens a dialog to copy payment modes into this payable. It uses the same
        /// save-then-resolve-id steps as btnAjouterModePmtPayable_Click. It reloads after the
        /// dialog closes, whatever was done there, so the grid shows any copied modes.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (!Enregistrer(false))
                return;

            int idPayable = 0;
            if (cmbPayableComptabilite.SelectedIndex <= -1 || cmbPayableComptabilite.SelectedValue == null)
                idPayable = Entites.Singleton.GetInstance.GetDatabase.GetPayable.GetLastIdPayable();
            else
                idPayable = Convert.ToInt32(cmbPayableComptabilite.SelectedValue);

            frmCopierModePmtRecevableOuPayable frmCopyFromPmt = new frmCopierModePmtRecevableOuPayable(idPayable, frmCopierModePmtRecevableOuPayable.Module.payable);
            frmCopyFromPmt.ShowDialog();
            ChargerComptabilite();
            cmbPayableComptabilite.SelectedValue = idPayable;
        }

        private void btnSupprimerPayable_Click(object sender, EventArgs e)
        {
            // With no selection, Convert.ToInt32 turns the null value into 0, and the method exits
            // if no payable comes back.
            Payable payable = Entites.Singleton.GetInstance.GetDatabase.GetPayable.GetPayableParId(Convert.ToInt32(cmbPayableComptabilite.SelectedValue));
            if (payable == null)
                return;
            string message;
            // A payable in use can only be reported, never deleted. An unused one is deleted after
            // a Yes, and the accounting lists are reloaded.
            if (payable.EstUtilise())
            {
                message = Langue.IsAnglais() ? "You can not delete this payable because it is used" : "Vous ne pouvez pas supprimer ce payable puisqu'il est utilisé";
                MessageBox.Show(message, "Attention");
            }
            else
            {
                message = Langue.IsAnglais() ? "Do you want to delete this payable?" : "Désirez-vous supprimer ce payable?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;
                payable.Delete();
                ChargerComptabilite();
            }
        }

        /// <summary>
        /// Same lookup pattern as txtCompteMDPayable_Validating, applied to the posted-discount
        /// account box.
        /// </summary>
        private void txtEscomptePosePayable_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (txtEscomptePosePayable.Modified)
            {
                if (string.IsNullOrWhiteSpace(txtEscomptePosePayable.Text))
                {
                    lblEscomptePosePayable.ResetText();
                }
                else
                {
                    CompteGL compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtEscomptePosePayable.Text.Trim());
                    if (compte != null)
                    {
                        txtEscomptePosePayable.Text = compte.Numero;
                        lblEscomptePosePayable.Text = compte.Description;
                    }
                    else
                    {
                        txtEscomptePosePayable.BackColor = Util.GetCouleurTextbox;
                        txtEscomptePosePayable.Focus();
                        txtEscomptePosePayable.SelectAll();
                        lblEscomptePosePayable.ResetText();
                    }

                    txtEscomptePosePayable.Modified = false;
                }
            }
        }

        /// <summary>
        /// Limited to expense accounts, then validated at once, as with the transport account
        /// search.
        /// </summary>
        private void btnRechercherEscomptePosePayable_Click(object sender, EventArgs e)
        {
            frmRechercheCompteGL frmRechercheCompteGL = new frmRechercheCompteGL(CompteGL.Categorie.depenses);
            frmRechercheCompteGL.ShowDialog();
            if (frmRechercheCompteGL.CompteSelectionne == null)
                return;
            txtEscomptePosePayable.Text = frmRechercheCompteGL.CompteSelectionne.Numero;
            txtEscomptePosePayable.Modified = true;
            txtEscomptePosePayable_Validating(null, null);
        }

        private void btnRechercherClientFactDirecte_Click(object sender, EventArgs e)
        {
            frmRechercheClient frmRechClient = new frmRechercheClient(false, true);
            frmRechClient.ShowDialog();
            if (frmRechClient.ClientSelectionne != null)
            {
                txtFactureNumeroVenteDirecte.Text = frmRechClient.ClientSelectionne.Numero;
            }
        }

        /// <summary>
        /// An unknown client number is erased and the box painted with the warning color. A known
        /// number restores the default background. The text is looked up as typed, without
        /// trimming.
        /// </summary>
        private void txtFactureNumeroVenteDirecte_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (txtFactureNumeroVenteDirecte.Modified)
            {
                RENSATIX.Comptabilite.Client client = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtFactureNumeroVenteDirecte.Text);
                if (client == null)
                {
                    txtFactureNumeroVenteDirecte.Clear();
                    txtFactureNumeroVenteDirecte.BackColor = Util.GetCouleurTextbox;
                }
                else
                {
                    txtFactureNumeroVenteDirecte.ResetBackColor();
                }
                txtFactureNumeroVenteDirecte.Modified = false;
            }
        }

        /// <summary>
        /// Only the checked transition does work. After a No the box is unchecked again, which
        /// re-enters this handler with Checked false, and that pass does nothing. After a Yes,
        /// existing delivery slips of invoiced files are updated in bulk and the parameter row is
        /// flagged, all in one batch on a single command.
        /// </summary>
        private void chkStatutExpLorsqueDossierFacture_CheckedChanged(object sender, EventArgs e)
        {
            if (chkStatutExpLorsqueDossierFacture.Checked)
            {
                string message = Langue.IsAnglais() ?
                    "By checking this parameter, all the statuses of existing « Ready to ship » delivery slips will automatically be changed to \"Completed\" if the purchase agreement is invoiced. Would you like to continue?" :
                    "En cochant se paramètre, tous les statuts des bons de livraison « Prêt à partir » existant seront automatiquement changés pour « Complété » si le dossier est facturé. Désirez-vous continuer?";
                // Without inventory management, both the wording and the SQL cover an extra
                // status: three status numbers are matched instead of one.
                if (Entites.Singleton.GetInstance.NonGestionInventaire)
                {
                    message = Langue.IsAnglais() ?
                    "By checking this parameter, all the statuses of existing « Ready to ship » or « P.S. issued » delivery slips will automatically be changed to \"Completed\" if the purchase agreement is invoiced. Would you like to continue?" :
                    "En cochant se paramètre, tous les statuts des bons de livraison « Prêt à partir » ou « B.P. émis » existant seront automatiquement changés pour « Complété » si le dossier est facturé. Désirez-vous continuer?";
                }
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    chkStatutExpLorsqueDossierFacture.Checked = false;
                }
                else
                {
                    this.Cursor = Cursors.AppStarting;
                    using (Connexion cnn = new Connexion(true))
                    {
                        MySqlCommand cmd = cnn.MySqlCommande;
                        cmd.Parameters.Add("@date", MySqlConnector.MySqlDbType.DateTime).Value = DateTime.Now;
                        if (Entites.Singleton.GetInstance.NonGestionInventaire)
                        {
                            // Statement order matters. The two occurrence updates join on the
                            // deliveries' current status, so they must run before the delivery
                            // update changes that status, or they would no longer find those
                            // deliveries. Occurrences are linked through either idoccurence or
                            // idoccurence_livraison, hence two statements. Only transactions with
                            // type_transaction 3 are touched.
                            cmd.CommandText = "update installationoccurence as occ " +
        "join livraisons as l on l.idoccurence = occ.id and l.statut in (select ty.id from typeentite as ty where ty.type = 7 and (ty.numero = 3 or ty.numero = 2 or ty.numero = 8)) " +
        "join transactions as t on t.idtransactions = l.idtransaction and t.type_transaction = 3 " +
        "set occ.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 9);" +

        "update installationoccurence as occ " +
        "join livraisons as l on l.idoccurence_livraison = occ.id and l.statut in (select ty.id from typeentite as ty where ty.type = 7 and (ty.numero = 3 or ty.numero = 2 or ty.numero = 8)) " +
        "join transactions as t on t.idtransactions = l.idtransaction and t.type_transaction = 3 " +
        "set occ.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 9);" +

        "update livraisons as l " +
        "join transactions as t on t.idtransactions = l.idtransaction and t.type_transaction = 3 " +
        "set l.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 9) where l.statut in (select ty.id from typeentite as ty where ty.type = 7 and (ty.numero = 3 or ty.numero = 2 or ty.numero = 8));" +

        "update parametre set statutexpedielorsquedossierfacture = 1 where numero = 1; ";
                        }
                        else
                        {
                            cmd.CommandText = "update installationoccurence as occ " +
        "join livraisons as l on l.idoccurence = occ.id and l.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 3) " +
        "join transactions as t on t.idtransactions = l.idtransaction and t.type_transaction = 3 " +
        "set occ.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 9);" +

        "update installationoccurence as occ " +
        "join livraisons as l on l.idoccurence_livraison = occ.id and l.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 3) " +
        "join transactions as t on t.idtransactions = l.idtransaction and t.type_transaction = 3 " +
        "set occ.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 9);" +

        "update livraisons as l " +
        "join transactions as t on t.idtransactions = l.idtransaction and t.type_transaction = 3 " +
        "set l.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 9) where l.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 3);" +

        "update parametre set statutexpedielorsquedossierfacture = 1 where numero = 1;";
                        }
                        // The whole batch runs as a single ExecuteNonQuery on an explicitly opened
                        // connection, and the using block disposes the Connexion afterwards.
                        cmd.Connection.Open();
                        cmd.ExecuteNonQuery();
                        cmd.Connection.Close();
                    }
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Normalises the margin to a fraction and shows it as a percentage with two decimals.
        /// Negative values become 0, and values above 1 are read as percentages. For example, 25
        /// becomes 0.25 and is shown as 25.00 %, while 0.4 stays 0.4 and is shown as 40.00 %. The
        /// exact format follows the current culture.
        /// </summary>
        private void txtMargeProfit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (txtMargeProfit.Modified)
            {
                decimal margeProfit = Methodes.champDecimal(txtMargeProfit.Text.Trim());
                if (margeProfit < 0)
                    margeProfit = 0;
                if (margeProfit > 1)
                    margeProfit = margeProfit / 100;
                txtMargeProfit.Text = margeProfit.ToString("P2");
                txtMargeProfit.Modified = false;
            }
        }

        /// <summary>
        /// Saves a delivery address, and its first line is required. A selected id above zero loads
        /// the existing address to update. Otherwise, or if no address comes back, a new one is
        /// inserted with id 0. A null SelectedValue converts to 0 and therefore also leads to an
        /// insert.
        /// </summary>
        private void btnEnregistrerAdrLivraison_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtAdresseLivraison.Text))
            {
                txtAdresseLivraison.BackColor = Util.GetCouleurTextbox;
                txtAdresseLivraison.Focus();
                return;
            }
            RENSATIX.Entites.Parametre.AdresseLivraison adr = null;
            if (Convert.ToInt32(cmbAdresseLivraison.SelectedValue) > 0)
                adr = Entites.Singleton.GetInstance.GetDatabase.GetAdresseLivraison.GetAdrLivraison(Convert.ToInt32(cmbAdresseLivraison.SelectedValue));
            // RemoveDefault runs before the insert or update, so the default flag stored for this
            // address is written after it.
            if (chkAdrLivraisonDefaut.Checked)
                Entites.Singleton.GetInstance.GetDatabase.GetAdresseLivraison.RemoveDefault();
            if (adr == null)
            {
                adr = new RENSATIX.Entites.Parametre.AdresseLivraison(0, txtAdresseLivraison.Text.Trim(), txtAdresseLivraison2.Text.Trim(),
                    txtAdresseLivraison3.Text.Trim(), chkAdrLivraisonDefaut.Checked);
                adr.Insert();
            }
            else
            {
                adr.AdresseLivraison1 = txtAdresseLivraison.Text.Trim();
                adr.AdresseLivraison2 = txtAdresseLivraison2.Text.Trim();
                adr.AdresseLivraison3 = txtAdresseLivraison3.Text.Trim();
                adr.Default = chkAdrLivraisonDefaut.Checked;
                adr.Update();
            }
            // The address list is refilled so that a newly inserted or renamed address appears.
            RemplirCmbAdresseLivraison();
        }

        /// <summary>
        /// Clears the warning color from the date picker's inner text box when the control reports
        /// a valid date.
        /// </summary>
        private void dtpLivExpedie_DateValide(object sender, EventArgs e)
        {
            dtpLivExpedie.txtDate.BackColor = System.Drawing.SystemColors.Window;
        }
    }
}
