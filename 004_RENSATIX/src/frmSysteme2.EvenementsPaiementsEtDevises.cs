/*
 * Event handlers for the accounting setup screens of a ribbon form: payment methods attached to a
 * receivable, the general list of payment methods, payment terminals, active currencies, and
 * branches with their phone numbers. The grids fill their cells on demand from in-memory lists
 * (lstModePaiementRecevable, lstModePaiements, lstTerminauxPaiements, lstDevisesActive,
 * lstSuccursales, lstTelephonesSuccursaleEnCours), so each handler first checks that the row index
 * falls inside its list. Removal follows one pattern: an entity that reports EstUtilise is
 * refused, or deactivated or reactivated instead, and an unused one is deleted after a Yes/No
 * confirmation. After a change, the screen is reloaded through ChargerComptabilite, or through
 * RemplirTblTerminaux for terminals. Every message is chosen in English or French through
 * Langue.IsAnglais.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GMap.NET.MapProviders;
using GMap.NET;
using GMap.NET.WindowsForms;
using Qios.DevSuite.Components.Ribbon;

using System.Security.Principal;
using System.Security;
using System.Linq;
using System.ComponentModel;

namespace RENSATIX
{
    public partial class frmSysteme2 : QRibbonForm
    {
        #region Gestion des modes de paiement

        /// <summary>
        /// Handles a click in the delete column of the grid of payment methods linked to the
        /// selected receivable. There are three outcomes: an inactive row offers reactivation, a
        /// row in use offers deactivation, and any other row offers removal. Each change reloads
        /// through ChargerComptabilite and then selects the same receivable again.
        /// </summary>
        private void dgvModePaiementRecevable_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header click gives RowIndex -1, and an index at or past the list count has no
            // entity behind it, so both cases are ignored.
            if (e.RowIndex > -1 && e.RowIndex < lstModePaiementRecevable.Count
                && dgvModePaiementRecevable.Columns[e.ColumnIndex].Name == "ColSupprimerMPRecevable")
            {
                string message;
                // The receivable id is read before any reload so the combo can be set back to it
                // afterwards.
                int idRecevableEncours = Convert.ToInt32(cmbRecevableComptabilite.SelectedValue);

                // On an inactive row, the delete column works as a reactivation request rather
                // than a removal.
                if (!lstModePaiementRecevable[e.RowIndex].Actif)
                {
                    // chercher si il y a un autre de mode de paiement actif associé à cette carte sinon impossible.
                    if (lstModePaiementRecevable[e.RowIndex].TypeDeCarte != RENSATIX.Comptabilite.ModePaiement.TypeDeCarte.na)
                    {
                        // At most one active method per card type is allowed in this list. For
                        // example, if method A with a given card is active and method B with the
                        // same card is inactive, clicking B shows this warning and stops. Methods
                        // whose card type is na skip the check.
                        if (lstModePaiementRecevable.Find(t => t.Actif && t.TypeDeCarte == lstModePaiementRecevable[e.RowIndex].TypeDeCarte && t.IdModePaiement != lstModePaiementRecevable[e.RowIndex].IdModePaiement) != null)
                        {
                            // This Find has the same predicate as the test above, so it returns
                            // the conflicting active method whose name goes into the message.
                            message = $"Vous avez déjà activé un mode de paiement: {lstModePaiementRecevable.Find(t => t.Actif && t.TypeDeCarte == lstModePaiementRecevable[e.RowIndex].TypeDeCarte && t.IdModePaiement != lstModePaiementRecevable[e.RowIndex].IdModePaiement).NomModePaiement} configuré avec la carte {RENSATIX.Comptabilite.ModePaiement.TypeCarteToString(lstModePaiementRecevable[e.RowIndex].TypeDeCarte)}, vous ne pouvez pas activer 2 modes de paiement liés à la même carte.";
                            if (Langue.IsAnglais()) message = $"You have already activated a payment method: {lstModePaiementRecevable.Find(t => t.Actif && t.TypeDeCarte == lstModePaiementRecevable[e.RowIndex].TypeDeCarte && t.IdModePaiement != lstModePaiementRecevable[e.RowIndex].IdModePaiement).NomModePaiement} configured with card {RENSATIX.Comptabilite.ModePaiement.TypeCarteToString(lstModePaiementRecevable[e.RowIndex].TypeDeCarte)}, you cannot activate 2 payment methods linked to the same card.";
                            MessageBox.Show(message, "Attention");
                            return;
                        }
                    }
                    if (Langue.IsAnglais()) message = "This payment method is inactive. Do you want to reactivate it?";
                    else message = "Ce mode de paiement est inactif. Désirez-vous le réactiver?";
                    // Only a Yes answer reactivates; a No answer still ends the handler through
                    // the return below.
                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        lstModePaiementRecevable[e.RowIndex].Reactiver();
                        ChargerComptabilite();
                        cmbRecevableComptabilite.SelectedValue = idRecevableEncours;
                    }
                    return;
                }

                // A method in use cannot be unlinked from the receivable, so the only choice
                // offered is to deactivate it.
                if (lstModePaiementRecevable[e.RowIndex].EstUtilise())
                {
                    if (Langue.IsAnglais()) message = "You can not remove this payment method from this receivable because it is used. Do you want to make it inactive?";
                    else message = "Vous ne pouvez pas retirer ce mode de paiement de ce recevable puisqu'il est utilisé. Désirez-vous le désactiver?";

                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        lstModePaiementRecevable[e.RowIndex].Desactiver();
                        ChargerComptabilite();
                        cmbRecevableComptabilite.SelectedValue = idRecevableEncours;
                    }
                    return;
                }
                if (Langue.IsAnglais()) message = "Would you like to remove this payment method from this receivable?";
                else message = "Désirez-vous retirer ce mode de paiement de ce recevable?";

                // A No answer leaves the link untouched; a Yes answer removes it and reloads.
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

                lstModePaiementRecevable[e.RowIndex].Delete();
                ChargerComptabilite();
                cmbRecevableComptabilite.SelectedValue = idRecevableEncours;
            }

        }

        /// <summary>
        /// Deletes the receivable currently selected in cmbRecevableComptabilite. It is looked up
        /// by the combo's value and refused if EstUtilise reports it is in use; otherwise it is
        /// deleted after confirmation and the accounting data is reloaded.
        /// </summary>
        private void btnSupprimerRecevable_Click(object sender, EventArgs e)
        {
            RENSATIX.Comptabilite.Recevable recevable = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(Convert.ToInt32(cmbRecevableComptabilite.SelectedValue));
            string message;
            if (recevable.EstUtilise())
            {
                if (Langue.IsAnglais()) message = "You can not delete this receivable because it is used";
                else message = "Vous ne pouvez pas supprimer ce recevable puisqu'il est utilisé";
                MessageBox.Show(message, "Attention");
                return;
            }

            if (Langue.IsAnglais()) message = "Do you want to delete this receivable?";
            else message = "Désirez-vous supprimer ce recevable?";

            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
            recevable.Delete();
            ChargerComptabilite();
        }

        /// <summary>
        /// Supplies each cell of the payment method grid from lstModePaiements, choosing the value
        /// by column name. Unknown columns, and rows outside the list, get no value.
        /// </summary>
        private void dgvModePaiement_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1) return;
            if (e.RowIndex >= lstModePaiements.Count) return;
            RENSATIX.Comptabilite.ModePaiement mode = lstModePaiements[e.RowIndex];
            switch (dgvModePaiement.Columns[e.ColumnIndex].Name)
            {
                case "ColNomModePaiement":
                    e.Value = mode.Nom;
                    break;
                case "ColTypeModePaiement":
                    e.Value = RENSATIX.Comptabilite.ModePaiement.TypePaiementToString(mode.TypeDePaiement);
                    break;
                case "ColCartePaiement":
                    // A method with card type na leaves the card cell empty.
                    if (mode.TypeCarte != RENSATIX.Comptabilite.ModePaiement.TypeDeCarte.na)
                        e.Value = RENSATIX.Comptabilite.ModePaiement.TypeCarteToString(mode.TypeCarte);
                    break;
                case "ColUtiliseParTerminaux":
                    // Credit card, pre-authorized debit and direct payment are the three types
                    // flagged as used by terminals; the double-click editor checks the same three
                    // to show the card panel.
                    if (mode.TypeDePaiement == RENSATIX.Comptabilite.ModePaiement.Type.carteCredit || mode.TypeDePaiement == RENSATIX.Comptabilite.ModePaiement.Type.debitPreAutorise || mode.TypeDePaiement == RENSATIX.Comptabilite.ModePaiement.Type.paiementDirect)
                    {
                        string value = "Utilisé par les terminaux de paiement";
                        if (Langue.IsAnglais()) value = "Used by a payment terminals";
                        e.Value = value;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Loads the selected payment method into the edit fields and stores it in
        /// modePaiementEnCours. The method is taken from the grid's single selected row, not from
        /// e.RowIndex, and nothing happens unless exactly one row is selected.
        /// </summary>
        private void dgvModePaiement_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && lstModePaiements != null)
            {
                if (dgvModePaiement.SelectedRows.Count == 1)
                {
                    modePaiementEnCours = lstModePaiements[dgvModePaiement.SelectedRows[0].Index];
                    txtModePaiement.Text = modePaiementEnCours.Nom;
                    // The type combo's SelectedIndexChanged handler is detached while its value is
                    // set from code, so it does not run for this load, and it is attached again
                    // right after.
                    cmbTypeModePaiement.SelectedIndexChanged -= cmbTypeModePaiement_SelectedIndexChanged;
                    cmbTypeModePaiement.SelectedValue = (int)modePaiementEnCours.TypeDePaiement;
                    cmbTypeModePaiement.SelectedIndexChanged += cmbTypeModePaiement_SelectedIndexChanged;
                    cmbTypeCarte.SelectedValue = (int)modePaiementEnCours.TypeCarte;
                    chkActifModePaiement.Checked = modePaiementEnCours.Actif;

                    // A default value above zero is shown in currency format for the current
                    // culture; for example, 25 shows as $25.00 under en-US. Zero or less clears
                    // the box.
                    if (modePaiementEnCours.ValeurDefaut > 0)
                        txtValeurCertificatCadeau.Text = ((decimal) modePaiementEnCours.ValeurDefaut).ToString("C");
                    else
                        txtValeurCertificatCadeau.ResetText();

                    // The card panel is visible only for credit card, pre-authorized debit and
                    // direct payment, and the gift certificate value panel only for
                    // certificatCadeau.
                    if (modePaiementEnCours.TypeDePaiement == RENSATIX.Comptabilite.ModePaiement.Type.carteCredit || modePaiementEnCours.TypeDePaiement == RENSATIX.Comptabilite.ModePaiement.Type.debitPreAutorise || modePaiementEnCours.TypeDePaiement == RENSATIX.Comptabilite.ModePaiement.Type.paiementDirect)
                    {
                        pnlCarteCredit.Visible = true;
                    }
                    else
                    {
                        pnlCarteCredit.Visible = false;
                    }
                    if (modePaiementEnCours.TypeDePaiement == RENSATIX.Comptabilite.ModePaiement.Type.certificatCadeau)
                    {
                        pnlValeurCertificatCadeau.Visible = true;
                    }
                    else
                    {
                        pnlValeurCertificatCadeau.Visible = false;
                    }
                    // The header switches to edit wording in dark red. Save stays off and isModify
                    // false until the user changes something, while Cancel is enabled so the edit
                    // can be left.
                    lblNouveauModePaiement.Text = Langue.IsAnglais() ? "Edit payment method" : "Modifier mode de paiement";
                    lblNouveauModePaiement.ForeColor = Color.DarkRed;
                    isModify = false;
                    qitmEnregistrer.Enabled = false;
                    qitmAnnuler.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Handles the delete column of the general payment method grid. Unlike the receivable
        /// grid, a method in use is refused outright with no deactivation offered; an unused one is
        /// deleted after confirmation and the data reloaded.
        /// </summary>
        private void dgvModePaiement_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && lstModePaiements != null && e.RowIndex < lstModePaiements.Count)
            {
                if (dgvModePaiement.Columns[e.ColumnIndex].Name == "ColSupprimerModePaiement")
                {
                    string message;
                    if (lstModePaiements[e.RowIndex].EstUtilise())
                    {
                        if (Langue.IsAnglais()) message = "You can not delete this payment method because it is used";
                        else message = "Vous ne pouvez pas supprimer ce mode de paiement puisqu'il est utilisé";
                        MessageBox.Show(message, "Attention");
                        return;
                    }

                    if (Langue.IsAnglais()) message = "Do you want to delete this payment method?";
                    else message = "Désirez-vous supprimer ce mode de paiement?";

                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

                    lstModePaiements[e.RowIndex].Delete();
                    ChargerComptabilite();
                }
            }
        }
        #endregion

        #region Gestion des terminaux de paiement

        /// <summary>
        /// Handles the delete column of the terminal grid. A terminal in use is never deleted: the
        /// same click disables it when active or reactivates it when inactive. A terminal not in
        /// use is deleted after confirmation.
        /// </summary>
        private void dgvTerminaux_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && lstTerminauxPaiements != null && e.RowIndex < lstTerminauxPaiements.Count)
            {
                if (dgvTerminaux.Columns[e.ColumnIndex].Name == "colSupprimerTerminal")
                {
                    string message;

                    if (lstTerminauxPaiements[e.RowIndex].EstUtilise())
                    {
                        if (lstTerminauxPaiements[e.RowIndex].Actif)
                        {
                            if (Langue.IsAnglais()) message = "This payment terminal is used and cannot be deleted. Do you want to disable it?";
                            else message = "Ce terminal de paiement est utilisé et ne peut pas être supprimé. Désirez-vous le désactiver?";
                        }
                        else
                        {
                            // Only the first active terminal found is compared against the one
                            // being reactivated.
                            RENSATIX.Entites.TerminalPaiement terminalActif = lstTerminauxPaiements.Find(t => t.Actif == true);
                            // Reactivation is blocked when an active terminal exists whose type
                            // differs and MemeCompagnieDePaiement does not group the two types
                            // together. With no active terminal, any type can be reactivated.
                            if (terminalActif != null && terminalActif.TypeTerminal != lstTerminauxPaiements[e.RowIndex].TypeTerminal && !RENSATIX.Entites.TerminalPaiement.MemeCompagnieDePaiement(terminalActif.TypeTerminal, lstTerminauxPaiements[e.RowIndex].TypeTerminal))
                            {

                                message = "Vous ne pouvez pas réactiver ce terminal car son type diffère des autres terminaux actifs. Veuillez créer un nouveau terminal.";
                                if (Langue.IsAnglais()) message = "You cannot reactivate this terminal because its type differs from other active terminals. Please create a new terminal.";
                                MessageBox.Show(message, "Attention");
                                return;
                            }

                            if (Langue.IsAnglais()) message = "Would you like to reactivate this payment terminal?";
                            else message = "Désirez-vous réactiver ce terminal de paiement?";
                        }
                        if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

                        // Flipping Actif serves both directions of the toggle; UpdateActif then
                        // writes the new state.
                        lstTerminauxPaiements[e.RowIndex].Actif = !lstTerminauxPaiements[e.RowIndex].Actif;
                        lstTerminauxPaiements[e.RowIndex].UpdateActif();
                        RemplirTblTerminaux();
                    }
                    else // la terminal n'est pas utilisé
                    {
                        if (Langue.IsAnglais()) message = "Would you like to delete this terminal of payment?";
                        else message = "Désirez-vous supprimer ce terminal de paiement?";

                        if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

                        lstTerminauxPaiements[e.RowIndex].Delete();
                    }
                    // The grid is refilled after a deletion as well as after a toggle, so the list
                    // and the row count match the stored terminals.
                    RemplirTblTerminaux();
                }
            }
        }

        /// <summary>
        /// Opens the configuration dialog modally for the terminal in the single selected row. The
        /// grid is refilled only after the dialog closes, so changes made there show up.
        /// </summary>
        private void dgvTerminaux_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && lstTerminauxPaiements != null)
            {
                if (dgvTerminaux.SelectedRows.Count == 1)
                {
                    terminalPaiementEnCours = lstTerminauxPaiements[dgvTerminaux.SelectedRows[0].Index];
                    new frmConfigurationTerminalPaiement(terminalPaiementEnCours.TypeTerminal, true, terminalPaiementEnCours).ShowDialog();
                    RemplirTblTerminaux();
                }
            }
        }

        /// <summary>
        /// Supplies terminal grid cells from lstTerminauxPaiements. The branch column looks up the
        /// branch by numero in the singleton's LstSuccursales and stays blank when none matches.
        /// </summary>
        private void dgvTerminaux_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if(e.RowIndex > -1 && e.RowIndex < lstTerminauxPaiements.Count)
            {
                RENSATIX.Entites.TerminalPaiement terminal = lstTerminauxPaiements[e.RowIndex];
                switch (dgvTerminaux.Columns[e.ColumnIndex].Name)
                {
                    case "colTerminalID":
                        e.Value = terminal.TerminalID;
                        break;
                    case "colNomTerminal":
                        e.Value = terminal.NomTerminal;
                        break;
                    case "colTypeTerminal":
                        e.Value = RENSATIX.Entites.TerminalPaiement.GetTypeTerminalToString(terminal.TypeTerminal);
                        break;
                    case "colSuccursaleTerminal":
                        RENSATIX.Entites.Succursale succursaleEnCours = RENSATIX.Entites.Singleton.GetInstance.LstSuccursales.Find(s => s.numero == terminal.IdSuccursale);
                        if (succursaleEnCours != null)
                            e.Value = succursaleEnCours.nom;
                        break;
                    case "colSupprimerTerminal":
                        // The icon shows the action the click will perform: supprimer for an
                        // active terminal, which would be disabled or deleted, and tick_shield for
                        // an inactive one, which would be reactivated.
                        if (terminal.Actif)
                            e.Value = Properties.Resources.supprimer;
                        else e.Value = Properties.Resources.tick_shield;
                        break;
                    default:
                        break;
                }
            }
        }

        #endregion

        #region Gestions des Devises

        /// <summary>
        /// Supplies active currency cells from lstDevisesActive. The two account columns query the
        /// database by id each time a cell is requested, and stay blank when the id is null or no
        /// account is found.
        /// </summary>
        private void dgvDeviseActive_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstDevisesActive.Count)
            {
                RENSATIX.Comptabilite.Devise devise = lstDevisesActive[e.RowIndex];
                switch (dgvDeviseActive.Columns[e.ColumnIndex].Name)
                {
                    case "ColDevise":
                        // The currency column joins the ISO code and symbol with a space.
                        e.Value = $"{devise.IsoCode} {devise.Symbol}";
                        break;
                    case "ColDescriptionDevise":
                        e.Value = Langue.IsAnglais() ? devise.DescriptionAn : devise.DescriptionFr;
                        break;
                    case "ColCompteVariationDevise":
                        RENSATIX.Comptabilite.CompteGL compteVariation = null;
                        if (devise.IdCompteVariation != null) compteVariation = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId((int)devise.IdCompteVariation);
                        if (compteVariation != null) e.Value = compteVariation.Description;
                        break;
                    case "ColCompteGainsPertesDevise":
                        RENSATIX.Comptabilite.CompteGL compteGainsPertes = null;
                        if (devise.IdCompteGainsPertes != null) compteGainsPertes = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId((int)devise.IdCompteGainsPertes);
                        if (compteGainsPertes != null) e.Value = compteGainsPertes.Description;
                        break;
                }
            }
        }

        /// <summary>
        /// Opens the currency search dialog modally. When a currency is picked, its ISO code is
        /// written to the box and Modified is set to true, because the Validating handler does
        /// nothing while Modified is false. The handler is then called directly with null
        /// arguments, which works because it never reads them.
        /// </summary>
        private void btnRechercherDevise_Click(object sender, EventArgs e)
        {
            RENSATIX.Comptabilite.frmRechercheDevise frmRechercheDevise = new RENSATIX.Comptabilite.frmRechercheDevise();
            frmRechercheDevise.ShowDialog();
            if (frmRechercheDevise.DeviseSelectionne != null)
            {
                txtDevise.Text = frmRechercheDevise.DeviseSelectionne.IsoCode;
                txtDevise.Modified = true;
                txtDevise_Validating(null, null);
            }
        }

        /// <summary>
        /// Checks the typed ISO code against the database and shows the description and symbol in
        /// the user's language. An unknown code clears the label, colours the box with
        /// Util.GetCouleurTextbox, and puts the focus back with the text selected. Cancel is never
        /// set, so focus can still leave through other means.
        /// </summary>
        private void txtDevise_Validating(object sender, CancelEventArgs e)
        {
            if (txtDevise.Modified)
            {
                // A blank box only clears the label and returns before Modified is reset.
                if (string.IsNullOrWhiteSpace(txtDevise.Text))
                {
                    lblDescriptionDevise.ResetText();
                    return;
                }
                RENSATIX.Comptabilite.Devise devise = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParIsoCode(txtDevise.Text.Trim());
                if (devise != null) lblDescriptionDevise.Text = $"{(Langue.IsAnglais() ? devise.DescriptionAn : devise.DescriptionFr)} ({devise.Symbol})";
                else
                {
                    lblDescriptionDevise.ResetText();
                    txtDevise.BackColor = Util.GetCouleurTextbox;
                    txtDevise.Focus();
                    txtDevise.SelectAll();
                }
                // Resetting Modified means a later validation with no new typing does not query
                // the database again.
                txtDevise.Modified = false;
            }
        }

        /// <summary>
        /// Same pattern as currency validation, applied to the variation account number. When a
        /// match is found, the box is rewritten with the account's Numero from the database, so the
        /// stored form replaces what was typed.
        /// </summary>
        private void txtCompteVariation_Validating(object sender, CancelEventArgs e)
        {
            if (txtCompteVariation.Modified)
            {
                if (string.IsNullOrWhiteSpace(txtCompteVariation.Text))
                {
                    lblCompteVariation.ResetText();
                    return;
                }
                RENSATIX.Comptabilite.CompteGL compte = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtCompteVariation.Text.Trim());
                if (compte != null)
                {
                    txtCompteVariation.Text = compte.Numero;
                    lblCompteVariation.Text = compte.Description;
                }
                else
                {
                    txtCompteVariation.BackColor = Util.GetCouleurTextbox;
                    txtCompteVariation.Focus();
                    txtCompteVariation.SelectAll();
                    lblCompteVariation.ResetText();
                }
                txtCompteVariation.Modified = false;
            }
        }

        /// <summary>
        /// Opens the account search dialog and sends a pick through txtCompteVariation_Validating,
        /// after setting Modified so the handler does not skip it.
        /// </summary>
        private void btnRechercherCompteVariation_Click(object sender, EventArgs e)
        {
            RENSATIX.Comptabilite.frmRechercheCompteGL frmRechercheCompteGL = new RENSATIX.Comptabilite.frmRechercheCompteGL();
            frmRechercheCompteGL.ShowDialog();
            if (frmRechercheCompteGL.CompteSelectionne != null)
            {
                txtCompteVariation.Text = frmRechercheCompteGL.CompteSelectionne.Numero;
                txtCompteVariation.Modified = true;
                txtCompteVariation_Validating(null, null);
            }
        }

        /// <summary>
        /// Same validation as the variation account, applied to the gains and losses account box
        /// and its label.
        /// </summary>
        private void txtCompteGainsPerte_Validating(object sender, CancelEventArgs e)
        {
            if (txtCompteGainsPerte.Modified)
            {
                if (string.IsNullOrWhiteSpace(txtCompteGainsPerte.Text))
                {
                    lblCompteGainsPertes.ResetText();
                    return;
                }
                RENSATIX.Comptabilite.CompteGL compte = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtCompteGainsPerte.Text.Trim());
                if (compte != null)
                {
                    txtCompteGainsPerte.Text = compte.Numero;
                    lblCompteGainsPertes.Text = compte.Description;
                }
                else
                {
                    txtCompteGainsPerte.BackColor = Util.GetCouleurTextbox;
                    txtCompteGainsPerte.Focus();
                    txtCompteGainsPerte.SelectAll();
                    lblCompteGainsPertes.ResetText();
                }
                txtCompteGainsPerte.Modified = false;
            }
        }

        /// <summary>
        /// Account search for the gains and losses box, sending the pick through the same
        /// Validating path by setting Modified first.
        /// </summary>
        private void btnRechercherCompteGainsPertes_Click(object sender, EventArgs e)
        {
            RENSATIX.Comptabilite.frmRechercheCompteGL frmRechercheCompteGL = new RENSATIX.Comptabilite.frmRechercheCompteGL();
            frmRechercheCompteGL.ShowDialog();
            if (frmRechercheCompteGL.CompteSelectionne != null)
            {
                txtCompteGainsPerte.Text = frmRechercheCompteGL.CompteSelectionne.Numero;
                txtCompteGainsPerte.Modified = true;
                txtCompteGainsPerte_Validating(null, null);
            }
        }

        /// <summary>
        /// Deactivates an active currency from the grid's ColDesactiverDevise column. A currency in
        /// use is refused; otherwise, after confirmation, DesactiverDevise is called and
        /// ChargerComptabilite reloads the data.
        /// </summary>
        private void dgvDeviseActive_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && lstDevisesActive != null && e.RowIndex < lstDevisesActive.Count)
            {
                if (dgvDeviseActive.Columns[e.ColumnIndex].Name == "ColDesactiverDevise")
                {
                    string message;
                    if (lstDevisesActive[e.RowIndex].EstUtilise())
                    {
                        if (Langue.IsAnglais()) message = "You can not disable this currency because it is used";
                        else message = "Vous ne pouvez pas désactiver cette devise puisqu'elle est utilisée";
                        MessageBox.Show(message, "Attention");
                        return;
                    }

                    if (Langue.IsAnglais()) message = "Do you want to disable this currency?";
                    else message = "Désirez-vous désactiver cette devise?";

                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

                    lstDevisesActive[e.RowIndex].DesactiverDevise();
                    ChargerComptabilite();
                }
            }
        }
        #endregion

        #region Gestion des succursales

        /// <summary>
        /// When the country changes, the province combo is rebound to that country's provinces,
        /// with names in the user's language. An autocomplete list is built from those same names.
        /// </summary>
        private void cmbPaysSuccursale_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo is first passed to TextChangedEvent, with no event arguments.
            TextChangedEvent(cmbPaysSuccursale, null);

            if (cmbPaysSuccursale.SelectedIndex > -1)
            {
                List<RENSATIX.Comptabilite.Province> listeProvinces = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProvince.GetLstProvincesParPays(Convert.ToInt32(cmbPaysSuccursale.SelectedValue));
                // DisplayMember and ValueMember are set before DataSource so the binding uses
                // these members from the start.
                cmbProvinceSuccursale.DisplayMember = Langue.IsAnglais() ? "NomAn" : "NomFr";
                cmbProvinceSuccursale.ValueMember = "IdProvince";
                cmbProvinceSuccursale.DataSource = listeProvinces;

                AutoCompleteStringCollection data = new AutoCompleteStringCollection();
                data.AddRange(Langue.IsAnglais() ? listeProvinces.Select(p => p.NomAn).ToArray() : listeProvinces.Select(p => p.NomFr).ToArray());
                cmbProvinceSuccursale.AutoCompleteCustomSource = data;
            }
        }

        /// <summary>
        /// In the address box, the Return key is marked handled in KeyDown.
        /// </summary>
        private void txtAdresseSuccursale_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) e.Handled = true;
        }

        /// <summary>
        /// Lets the user choose a logo image file for the branch. The path is kept in the picture
        /// box's ImageLocation and in the button text, and the image is loaded with Image.FromFile.
        /// The form is then marked modified so Save and Cancel become active.
        /// </summary>
        private void label64_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Image files (jpg, jpeg, jpe, jfif, png, Bitmap) | *.jpg; *.jpeg; *.jpe; *.jfif; *.png; *.Bitmap";
            ofd.Multiselect = false;

            // Cancelling the dialog changes nothing.
            if (ofd.ShowDialog().Equals(DialogResult.Cancel)) return;

            picLogoSuccursale.ImageLocation = ofd.FileName;
            btnSelectionerLogo.Text = ofd.FileName;
            picLogoSuccursale.Image = Image.FromFile(ofd.FileName);
            isModify = true;
            qitmAnnuler.Enabled = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Supplies branch grid cells from lstSuccursales. Warehouses get a suffix after the name,
        /// in the user's language.
        /// </summary>
        private void dgvSuccursales_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstSuccursales.Count)
            {
                RENSATIX.Entites.Succursale succursaleEnCours = lstSuccursales[e.RowIndex];

                switch (dgvSuccursales.Columns[e.ColumnIndex].Name)
                {
                    case "ColSuccursale":
                        e.Value = succursaleEnCours.nom;
                        if (succursaleEnCours.EstEntrepot)
                            e.Value = e.Value + (Langue.IsAnglais() ? " (WAREHOUSE)" : " (ENTREPÔT)");
                        break;
                    case "ColAdresseSuccursale":
                        // The country and province are looked up by id each time this cell is
                        // requested.
                        RENSATIX.Comptabilite.Pays paysEncours = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetPays.GetPaysParId(succursaleEnCours.IdPays);
                        RENSATIX.Comptabilite.Province provinceEnCours = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(succursaleEnCours.IdProvince);
                        // The address reads "adresse Ville (province country), CodePostal" and is
                        // shown only when both the country and the province are found; otherwise
                        // the cell stays blank.
                        if (paysEncours != null && provinceEnCours != null)
                            e.Value = $"{succursaleEnCours.adresse} {succursaleEnCours.Ville} ({(Langue.IsAnglais() ? provinceEnCours.NomAn : provinceEnCours.NomFr)} {(Langue.IsAnglais() ? paysEncours.NomAn : paysEncours.NomFr)}), {succursaleEnCours.CodePostal}";
                        break;
                    case "ColTelephoneSuccursale":
                        e.Value = succursaleEnCours.GetTelephonePrincipal();
                        break;
                    case "ColStatutSuccursale":
                        e.Value = RENSATIX.Entites.Succursale.StatutToString(succursaleEnCours.statut);
                        break;
                }
            }
        }

        /// <summary>
        /// Supplies the cells of the current branch's phone grid from
        /// lstTelephonesSuccursaleEnCours, which may be null when no branch data is loaded.
        /// </summary>
        private void dgvTelephonesSuccursale_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && lstTelephonesSuccursaleEnCours != null && e.RowIndex < lstTelephonesSuccursaleEnCours.Count)
            {
                RENSATIX.Entites.Succursale.Telephone telephoneEncours = lstTelephonesSuccursaleEnCours[e.RowIndex];
                switch (dgvTelephonesSuccursale.Columns[e.ColumnIndex].Name)
                {
                    case "colTypeTelephoneSuccursale":
                        // The type column is a combo cell whose items are DataRowView rows. The
                        // cell value is set to the first column of the item matching the phone's
                        // TypeTelephone, and stays empty when no item matches.
                        var cellCombo = (DataGridViewComboBoxCell)dgvTelephonesSuccursale.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        foreach (DataRowView item in cellCombo.Items)
                        {
                            if (Convert.ToInt32(item.Row.ItemArray[0]) == (int)telephoneEncours.TypeTelephone)
                            {
                                e.Value = item.Row.ItemArray[0];
                                break;
                            }
                        }
                        break;
                    case "ColNumeroTelephoneSuccursale":
                        e.Value = telephoneEncours.Numero;
                        break;
                    case "ColPosteTelephoneSuccursale":
                        e.Value = telephoneEncours.Poste;
                        break;
                }
            }
        }

        /// <summary>
        /// Writes edited phone cells back to the matching Telephone in the list, then marks the
        /// form modified and enables Save and Cancel.
        /// </summary>
        private void dgvTelephonesSuccursale_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && lstTelephonesSuccursaleEnCours != null && e.RowIndex < lstTelephonesSuccursaleEnCours.Count)
            {
                RENSATIX.Entites.Succursale.Telephone telephoneEncours = lstTelephonesSuccursaleEnCours[e.RowIndex];
                switch (dgvTelephonesSuccursale.Columns[e.ColumnIndex].Name)
                {
                    case "colTypeTelephoneSuccursale":
                        // A null type or number returns before anything is changed, so the form is
                        // not marked modified for it.
                        if (e.Value == null) return;
                        telephoneEncours.TypeTelephone = (RENSATIX.Entites.Parametre.TypeTelephone)Convert.ToInt32(e.Value);
                        break;
                    case "ColNumeroTelephoneSuccursale":
                        if (e.Value == null) return;
                        // The number is stored after passing through Methodes.formatTelephone, not
                        // as typed.
                        telephoneEncours.Numero = Methodes.formatTelephone(Convert.ToString(e.Value));
                        break;
                    case "ColPosteTelephoneSuccursale":
                        // A cleared extension is stored as an empty string rather than null.
                        if (e.Value == null) e.Value = string.Empty;
                        telephoneEncours.Poste = Convert.ToString(e.Value);
                        break;
                    default:
                        break;
                }
                isModify = true;
                qitmEnregistrer.Enabled = true;
                qitmAnnuler.Enabled = true;
            }
        }

        /// <summary>
        /// When the grid adds a row, a new blank Telephone of type telephone is appended to the
        /// list, so grid row indices keep pointing at list entries for the value handlers above.
        /// The list is created first if it is still null.
        /// </summary>
        private void dgvTelephonesSuccursale_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            if(lstTelephonesSuccursaleEnCours == null) lstTelephonesSuccursaleEnCours = new List<RENSATIX.Entites.Succursale.Telephone>();
            lstTelephonesSuccursaleEnCours.Add(new RENSATIX.Entites.Succursale.Telephone(0, 0, string.Empty, null, RENSATIX.Entites.Parametre.TypeTelephone.telephone));
        }
        #endregion
    }
}
