/*
 * These are the event handlers of the client payment form. They cover entering payment, discount
 * and selection values for the client's invoice registrations in the invoice grid, loading a saved
 * payment by its number, moving to the first, last, next or previous payment, and switching a
 * loaded payment into and out of edit mode. Grid rows map by index onto lstInscriptionsClient.
 * paiementEnCours holds the loaded payment, or null when none is loaded. isModify marks unsaved
 * changes, and the same save prompt checks it before clearing, navigating, closing or loading
 * another number. Every loading path sets txtNumero.Text, marks it Modified and calls
 * txtNumero_Validating directly, so that method is the one place where a payment is read back onto
 * the screen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Parametre = RENSATIX.Entites.Parametre;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System.Linq;

namespace RENSATIX.Comptabilite
{
    public partial class frmPaiementClient : QRibbonForm
    {
        #region Events

        #region Facture

        /// <summary>
        /// Receives a value the user committed in the invoice grid. The row index is used directly
        /// as an index into lstInscriptionsClient, so the grid's row order must match that list.
        /// Each recognised column writes into the registration, then locks the payment number and
        /// search button, enables save and sets isModify, so later clear, navigate or close actions
        /// ask to save first.
        /// </summary>
        private void dgvFacture_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            // Any row index outside the list is ignored, including -1 and any index at or past the
            // list count.
            if(e.RowIndex > -1 && e.RowIndex < lstInscriptionsClient.Count)
            {
                Client.InscriptionClient inscClient = lstInscriptionsClient[e.RowIndex];
                switch(dgvFacture.Columns[e.ColumnIndex].Name)
                {
                    case "ColPaiement":
                        decimal montant = Methodes.champDecimal(e.Value);
                        
                        inscClient.PaiementEnCours = montant;

                        // Any non-zero payment, positive or negative, selects the row. A zero
                        // payment deselects it only when the discount is zero or below, so a row
                        // that still carries a positive discount stays selected.
                        if(inscClient.PaiementEnCours != 0)
                        {
                            inscClient.Selectionner = true;
                        }
                        else
                        {
                            if(inscClient.EscompteEnCours <= 0)
                                inscClient.Selectionner = false;
                        }

                        dgvFacture.Refresh();
                        AfficherMontant();
                        VerifierNouveauSolde(inscClient);

                        // Once an amount has been typed, another payment can't be loaded by number
                        // or search until this one is saved or the screen is cleared.
                        txtNumero.Enabled = false;
                        btnRechercherEcriture.Enabled = false;
                        qitmEnregistrer.Enabled = true;
                        isModify = true;
                        break;
                    case "ColEscompte":
                        // The discount must not have the opposite sign of the invoice amount; a
                        // wrong sign is replaced by 0. For example, with Montant -50 a discount of
                        // 5 becomes 0, and with Montant 100 a discount of -5 becomes 0. With
                        // Montant 0 either sign is kept.
                        decimal montantEsc = Methodes.champDecimal(e.Value);

                        //Annuler l'input s'il est positif, alors que le montant est negatif.
                        bool isInvalid = inscClient.Montant < 0 ? montantEsc > 0 : false;
                        if(isInvalid)
                            montantEsc = 0;
                        else if(inscClient.Montant > 0 && montantEsc < 0)
                            montantEsc = 0;

                        inscClient.EscompteEnCours = montantEsc;

                        // Selection follows the same rule as the payment column: any non-zero
                        // discount selects the row, and a zero discount deselects it only when no
                        // payment is entered.
                        if(inscClient.EscompteEnCours != 0)
                            inscClient.Selectionner = true;
                        else if(inscClient.PaiementEnCours == 0)
                            inscClient.Selectionner = false;

                        dgvFacture.Refresh();
                        VerifierNouveauSolde(inscClient);

                        txtNumero.Enabled = false;
                        btnRechercherEcriture.Enabled = false;
                        qitmEnregistrer.Enabled = true;
                        isModify = true;
                        break;
                    case "ColSelectionner":
                        // Unchecking the row clears its discount first. ValiderMtnSaisi then
                        // receives the full Solde when the row is checked, or zero when it is
                        // unchecked, together with the registration.
                        bool select = Convert.ToBoolean(e.Value);

                        //Vider le contenu des champs si inscClient n'est pas selectionné.
                        if(!select)
                        {
                            inscClient.EscompteEnCours = 0;
                        }

                        ValiderMtnSaisi(select ? inscClient.Solde : decimal.Zero, inscClient);
                        // When the row is checked, a suggested discount exists, a payment is set
                        // and no discount is entered yet, the suggestion is applied, rounded to 2
                        // decimals with halves away from zero (1.005 becomes 1.01). NouveauSolde
                        // is then read after the discount is in place: a value of -2.50 lowers the
                        // payment by 2.50, and +2.50 raises it by 2.50.
                        if(select && inscClient.EscompteSuggere != 0 && inscClient.PaiementEnCours != 0 && inscClient.EscompteEnCours == 0)
                        {
                            inscClient.EscompteEnCours = Math.Round(inscClient.EscompteSuggere,2,MidpointRounding.AwayFromZero);

                            if(inscClient.NouveauSolde < decimal.Zero)
                                inscClient.PaiementEnCours -= Math.Round(Math.Abs(inscClient.NouveauSolde),2,MidpointRounding.AwayFromZero);
                            else if(inscClient.NouveauSolde > decimal.Zero)
                                inscClient.PaiementEnCours += Math.Round(Math.Abs(inscClient.NouveauSolde),2,MidpointRounding.AwayFromZero);
                        }

                        // 1er input: paiement ,2e input: Retenue monétaire
                        if(select == true && inscClient.RetenueMonetaire > decimal.Zero && inscClient.RetenueMonetaire < inscClient.PaiementEnCours && inscClient.PaiementEnCours == inscClient.Montant)
                            inscClient.PaiementEnCours -= inscClient.RetenueMonetaire;

                        // Before this redraw, a positive monetary withholding smaller than the
                        // payment is taken off the payment, but only when the row is checked and
                        // the payment equals the full invoice amount. For example, Montant 100,
                        // payment 100 and withholding 5 leave a payment of 95.
                        dgvFacture.Refresh();
                        AfficherMontant();

                        txtNumero.Enabled = false;

                        btnRechercherEcriture.Enabled = false;
                        qitmEnregistrer.Enabled = true;
                        isModify = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// A checkbox cell normally commits its value only when the cell loses focus. EndEdit
        /// commits it on the click itself, so CellValuePushed runs at once for the selection
        /// column.
        /// </summary>
        private void dgvFacture_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if(e.RowIndex > -1 && e.RowIndex < lstInscriptionsClient.Count)
            {
                if(dgvFacture.Columns[e.ColumnIndex].Name == "ColSelectionner")
                {
                    dgvFacture.EndEdit();
                }
            }
        }

        /// <summary>
        /// Double-clicking the selection column header toggles every row. The new state is the
        /// opposite of the first row's current state, whatever the other rows hold.
        /// </summary>
        private void dgvFacture_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if(e.Button == MouseButtons.Left && e.Clicks == 2)
                if(lstInscriptionsClient != null && lstInscriptionsClient.Count > 0)
                    if(e.RowIndex == -1 && e.RowIndex < lstInscriptionsClient.Count)
                    {
                        if(dgvFacture.Columns[e.ColumnIndex].Name == "ColSelectionner")
                        {
                            bool select = !lstInscriptionsClient[0].Selectionner;

                            foreach(var inscClient in lstInscriptionsClient)
                            {
                                // A synthetic event is built for each registration, using its list
                                // position as the row index, so every row goes through exactly the
                                // same selection rules as a user click.
                                DataGridViewCellValueEventArgs args = new DataGridViewCellValueEventArgs(dgvFacture.Columns["ColSelectionner"].Index,lstInscriptionsClient.IndexOf(inscClient));


                                args.Value = select;
                                // After each row, the loop stops as soon as
                                // GetMontantNonReparti(0) returns zero, so rows further down the
                                // list keep their previous state. This check runs whether rows are
                                // being selected or deselected.
                                dgvFacture_CellValuePushed(dgvFacture,args);

                                //Quitter la boucle,si tout est réparti.
                                if(GetMontantNonReparti(0) == decimal.Zero)
                                    break;
                            }
                        }
                    }
        }

        #endregion Facture

        #region ToolBar

        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // The result of Enregistrer is not used here; a failed save leaves the screen as it
            // is.
            Enregistrer();
        }

        /// <summary>
        /// Runs once a valid date has been entered. The text box colour is reset, then the date
        /// must fall inside an existing fiscal period. If no period matches, a message is shown,
        /// the date is kept and nothing is marked modified.
        /// </summary>
        private void dtpDate_DateValide(object sender,EventArgs e)
        {
            dtpDate.txtDate.BackColor = SystemColors.Window;

            //Verifier si periode existe
            Exercice.Periode periode = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(
                dtpDate.Date);

            if(periode == null)
            {
                string message;
                if(Langue.IsAnglais())
                    message = "This period does not exist. You must create a new fiscal year. " +
                              "To generate a new fiscal year, go to the \"Accounting\" tab \"Fiscal year & Period\" window.";
                else
                    message = "Cette période n'existe pas. Vous devez créer un nouvel exercice financier. " +
                              "Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité » fenêtre « Exercice financier & Période » .";
                MessageBox.Show(message,"Attention");
            }
            else
            {
                // A closed period blocks the date only when no saved payment is loaded. In that
                // case the user is warned, the date is reset to now, and the method returns before
                // marking the form modified. A loaded payment may keep a date in a closed period.
                if(paiementEnCours == null && periode != null && periode.Fermer)
                {
                    string message;
                    if(Langue.IsAnglais())
                        message = string.Format("This period {0} - {1} is closed",
                            periode.Debut.ToShortDateString(),periode.Fin.ToShortDateString());
                    else
                        message = string.Format("Cette période {0} - {1} est fermé",
                            periode.Debut.ToShortDateString(),periode.Fin.ToShortDateString());
                    MessageBox.Show(message,"Attention");
                    dtpDate.txtDate.Focus();
                    dtpDate.txtDate.SelectAll();

                    dtpDate.Date = DateTime.Now;

                    return;
                }

                txtNumero.Enabled = false;
                btnRechercherEcriture.Enabled = false;
                isModify = true;
                qitmEnregistrer.Enabled = true;
            }
        }

        /// <summary>
        /// Clears the screen. With unsaved changes the user is asked to save: Yes saves, and a
        /// failed save leaves everything in place; No discards the changes and clears.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender,QMenuEventArgs e)
        {
            if(isModify)
            {
                String message;

                if(Langue.IsAnglais())
                    message = String.Format("Some changes have been made to the current payment (# {0}). Do you want to save?",
                        paiementEnCours != null ? paiementEnCours.Numero.ToString() : txtNumero.Text.Trim());
                else
                    message = String.Format("Certaines modifications ont été apporté au paiement en cours (# {0}). Désirez-vous enregistrer?",
                        paiementEnCours != null ? paiementEnCours.Numero.ToString() : txtNumero.Text.Trim());

                if(MessageBox.Show(message,"Attention",MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if(!Enregistrer())
                        return;
                }
            }

            ViderEcran(String.Empty);
        }
        #endregion ToolBar

        /// <summary>
        /// The same save prompt runs on closing. A failed save cancels the close; answering No
        /// closes without saving.
        /// </summary>
        private void frmPaiementClient_FormClosing(object sender,FormClosingEventArgs e)
        {
            if(isModify)
            {
                String message;

                if(Langue.IsAnglais())
                    message = String.Format("Some changes have been made to the current payment (# {0}). Do you want to save?",
                        paiementEnCours != null ? paiementEnCours.Numero.ToString() : txtNumero.Text.Trim());
                else
                    message = String.Format("Certaines modifications ont été apporté au paiement en cours (# {0}). Désirez-vous enregistrer?",
                        paiementEnCours != null ? paiementEnCours.Numero.ToString() : txtNumero.Text.Trim());

                if(MessageBox.Show(message,"Attention",MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if(!Enregistrer())
                        e.Cancel = true;
                }
            }
        }

        private void txtNumero_KeyPress(object sender,KeyPressEventArgs e)
        {
            // Only digits and control keys such as backspace get through, but this filter applies
            // to typed keys only.
            if(!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
                e.Handled =  true;
        }

        /// <summary>
        /// This is the central loader. It does nothing unless the number text was modified, which
        /// the navigation and search commands set themselves before calling it with null arguments.
        /// The event argument is never read, so those null calls are fine. Unsaved changes are
        /// offered for saving first, and a failed save stops the load.
        /// </summary>
        private void txtNumero_Validating(object sender,CancelEventArgs e)
        {
            if(!txtNumero.Modified)
                return;

            if(isModify)
            {
                String message;

                if(Langue.IsAnglais())
                    message = String.Format("Some changes have been made to the current payment (# {0}). Do you want to save?",
                        paiementEnCours != null ? paiementEnCours.Numero.ToString() : txtNumero.Text.Trim());
                else
                    message = String.Format("Certaines modifications ont été apporté au paiement en cours (# {0}). Désirez-vous enregistrer?",
                        paiementEnCours != null ? paiementEnCours.Numero.ToString() : txtNumero.Text.Trim());

                if(MessageBox.Show(message,"Attention",MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if(!Enregistrer())
                        return;
                }
            }

            // An empty or blank number clears the screen instead of loading.
            if(string.IsNullOrWhiteSpace(txtNumero.Text))
            {
                ViderEcran(string.Empty);
            }
            else
            {
                try
                {
                    paiementEnCours = Entites.Singleton.GetInstance.GetDatabase.GetPaiementClient.GetPaiementParNumero(Convert.ToInt32(txtNumero.Text.Trim()));
                }
                catch(OverflowException)
                {
                    // A number beyond the int range is treated the same as a payment that does not
                    // exist.
                    paiementEnCours = null;
                }

                if(paiementEnCours != null)
                {
                    txtNumero.Text = paiementEnCours.Numero.ToString();
                    dtpDate.Date = paiementEnCours.Date;
                    txtDescription.Text = paiementEnCours.Description;
                    // The exchange rate is shown with 10 decimals, or left blank when the payment
                    // has none.
                    txtTauxChange.Text = paiementEnCours.ExchangeRate.HasValue ? paiementEnCours.ExchangeRate.Value.ToString("N10") : string.Empty;
                    if(paiementEnCours.NumeroCheque.HasValue)
                        txtCheque.Text = paiementEnCours.NumeroCheque.Value.ToString();

                    // Desactiver l'event pour eviter de reremplir dgv ! Sera activé plus tard dans le code...
                    cmbSuccursale.SelectedIndexChanged -= cmbSuccursale_SelectedIndexChanged;
                    // The SelectedIndexChanged handler is reattached right after this assignment,
                    // so later changes made by the user still fire it.
                    cmbSuccursale.SelectedValue = paiementEnCours.IdSuccursale;
                    cmbSuccursale.SelectedIndexChanged += cmbSuccursale_SelectedIndexChanged;
                    cmbSuccursale.Enabled = false;

                    // The receivable drives both the currency combo and the receivable combo.
                    Recevable recevableEnCours =
                        Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(paiementEnCours.IdRecevable);

                    cmbDevise.SelectedValue = recevableEnCours.IdDevise;
                    cmbRecevable.SelectedValue = recevableEnCours.IdRecevable;

                    Client client =
                        Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(paiementEnCours.IdClient);
                    txtClient.Text = client.Numero;
                    // A company client shows only its name; any other client type shows first name
                    // and last name.
                    lblClient.Text = (client.TypeDeClient == Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom);
                    txtMontant.Text = paiementEnCours.Montant.ToString("C");
                    // Setting SelectedValue to the value it already holds raises no
                    // SelectedIndexChanged event. The handler is therefore called directly in that
                    // case, so its logic still runs for the loaded payment.
                    if( cmbModePaiement.SelectedValue != null && Convert.ToInt32(cmbModePaiement.SelectedValue) == paiementEnCours.IdModePaiement)
                        cmbModePaiement_SelectedIndexChanged(null, null);
                    else
                        cmbModePaiement.SelectedValue = paiementEnCours.IdModePaiement;
                        
                    label13.Visible = false;
                    lblBalanceDu.ResetText();

                    // The grid is filled from this payment's entries before the amounts are
                    // displayed.
                    RemplirTblPaiementExistant(true);
                    AfficherMontant();

                    //Activer le btn modifier payment
                    btnModifierPmt.Visible = true;
                    lblAnnule.Visible = false;

                    //Rendre en lecture seule la facture
                    txtClient.Enabled = false;
                    btnRechercherClient.Enabled = false;
                    cmbDevise.Enabled = false;
                    cmbRecevable.Enabled = false;
                    txtMontant.Enabled = false;
                    txtTauxChange.Enabled = false;
                    btnTauxActuel.Enabled = false;
                    cmbSuccursale.Enabled = false;
                    chkFiltrerParSuccursale.Enabled = false;

                    DgvFactureReadOnly(true);

                    // The accounting settings decide whether the loaded payment can still be
                    // edited. A canceled payment is locked and shows the canceled label. With
                    // immediate GL impact, a payment in a closed period is locked. With
                    // transferred GL impact, a payment already posted to the GL is locked. Any
                    // other payment is editable.
                    Parametre.Comptabilite paramTar = new Parametre.Comptabilite();

                    //Si le paiement est Annule :
                    if(paiementEnCours.Annule.HasValue && paiementEnCours.Annule.Value)
                    {
                        EnableStateField(false);
                        lblAnnule.Visible = true;
                    }
                    //Si l'impact au GL = Immediat + Si l'exercice est fermé.
                    else if(paramTar.ImpactGL == Parametre.Comptabilite.ImpactAuGL.immediat
                        && Entites.Singleton.GetInstance.GetDatabase.GetExercice.PeriodeFerme(paiementEnCours.IdPeriode))
                    {
                        EnableStateField(false);
                    }
                    // Si l'impact au GL = TimeCals et que la facture est inscrite a GL.
                    else if(paramTar.ImpactGL == Parametre.Comptabilite.ImpactAuGL.transfere
                        && paiementEnCours.InscritAuGL)
                    {
                        EnableStateField(false);
                    }
                    else
                        EnableStateField(true);

                    btnModifierPmt.Text = Langue.IsAnglais() ? "Edit payment" : "Modifier ce paiement";
                    lblModifEnCours.Visible = false;

                    // The window title names the payment type; any other type leaves the title
                    // unchanged.
                    switch(paiementEnCours.TypeDePaiement)
                    {
                        case Entites.Transaction.Paiement.Type.annule:
                            this.Text = Langue.IsAnglais() ? "Payment - Canceled" : "Paiement - Annulé";
                            break;

                        case Entites.Transaction.Paiement.Type.depot:
                            this.Text = Langue.IsAnglais() ? "Payment - Deposit" : "Paiement - Dépôt";
                            break;

                        case Entites.Transaction.Paiement.Type.paiement:
                            this.Text = Langue.IsAnglais() ? "Payment - Cashing" : "Paiement - Encaissement";
                            break;

                        case Entites.Transaction.Paiement.Type.remboursement:
                            this.Text = Langue.IsAnglais() ? "Payment - Refund" : "Paiement - Remboursement";
                            break;

                        default:
                            break;
                    }

                    btnModifierPmt.Focus();

                    // After loading, number entry, search and reversal are available again, save
                    // is disabled and isModify is cleared, so the loaded payment counts as
                    // unchanged.
                    txtNumero.Enabled = true;
                    btnRechercherEcriture.Enabled = true;
                    qitmRenverser.Enabled = true;
                    qitmEnregistrer.Enabled = false;
                    isModify = false;
                }
                else
                {
                    // When no payment is found, the screen is cleared but the typed number is
                    // kept, then highlighted and selected so the user can correct it. The early
                    // return skips clearing Modified.
                    ViderEcran(txtNumero.Text.Trim());
                    txtNumero.BackColor = Util.GetCouleurTextbox;
                    txtNumero.Focus();
                    txtNumero.SelectAll();

                    return;
                }

                // Clearing Modified stops the payment from being reloaded when the field is left
                // again without any new typing.
                txtNumero.Modified = false;
            }
        }

        private void txtNumero_TextChanged(object sender,EventArgs e)
        {
            // Removes the not-found highlight as soon as the number is edited.
            txtNumero.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Goes to the first payment. After the usual save prompt the screen is cleared, then the
        /// payment is loaded through txtNumero_Validating. If no payment exists, the screen stays
        /// empty.
        /// </summary>
        private void qitmPremier_MenuItemActivated(object sender,QMenuEventArgs e)
        {
            if(isModify)
            {
                String message;

                if(Langue.IsAnglais())
                    message = String.Format("Some changes have been made to the current payment (# {0}). Do you want to save?",
                        paiementEnCours != null ? paiementEnCours.Numero.ToString() : txtNumero.Text.Trim());
                else
                    message = String.Format("Certaines modifications ont été apporté au paiement en cours (# {0}). Désirez-vous enregistrer?",
                        paiementEnCours != null ? paiementEnCours.Numero.ToString() : txtNumero.Text.Trim());

                if(MessageBox.Show(message,"Attention",MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if(!Enregistrer())
                        return;
                }
            }

            ViderEcran(String.Empty);

            Entites.Transaction.Paiement paiement = Entites.Singleton.GetInstance.GetDatabase.GetPaiementClient.GetPremierPaiement();

            if(paiement != null)
            {
                txtNumero.Text = paiement.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null,null);
            }
        }

        /// <summary>
        /// Goes to the last payment by the same steps as the first-payment command.
        /// </summary>
        private void qitmDernier_MenuItemActivated(object sender,QMenuEventArgs e)
        {
            if(isModify)
            {
                String message;

                if(Langue.IsAnglais())
                    message = String.Format("Some changes have been made to the current payment (# {0}). Do you want to save?",
                        paiementEnCours != null ? paiementEnCours.Numero.ToString() : txtNumero.Text.Trim());
                else
                    message = String.Format("Certaines modifications ont été apporté au paiement en cours (# {0}). Désirez-vous enregistrer?",
                        paiementEnCours != null ? paiementEnCours.Numero.ToString() : txtNumero.Text.Trim());

                if(MessageBox.Show(message,"Attention",MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if(!Enregistrer())
                        return;
                }
            }

            ViderEcran(String.Empty);

            Entites.Transaction.Paiement paiement = Entites.Singleton.GetInstance.GetDatabase.GetPaiementClient.GetDernierPaiement();

            if(paiement != null)
            {
                txtNumero.Text = paiement.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null,null);
            }
        }

        /// <summary>
        /// Moves to the next payment after the number currently typed. A blank, out-of-range or
        /// unknown number returns before the screen is cleared.
        /// </summary>
        private void qitmSuivant_MenuItemActivated(object sender,QMenuEventArgs e)
        {
            if(isModify)
            {
                String message;

                if(Langue.IsAnglais())
                    message = String.Format("Some changes have been made to the current payment (# {0}). Do you want to save?",
                        paiementEnCours != null ? paiementEnCours.Numero.ToString() : txtNumero.Text.Trim());
                else
                    message = String.Format("Certaines modifications ont été apporté au paiement en cours (# {0}). Désirez-vous enregistrer?",
                        paiementEnCours != null ? paiementEnCours.Numero.ToString() : txtNumero.Text.Trim());

                if(MessageBox.Show(message,"Attention",MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if(!Enregistrer())
                        return;
                }
            }

            Entites.Transaction.Paiement paiement = null;
            if(string.IsNullOrWhiteSpace(txtNumero.Text))
                return;
            try
            {
                paiement = Entites.Singleton.GetInstance.GetDatabase.GetPaiementClient.GetPaiementParNumero(Convert.ToInt32(txtNumero.Text.Trim()));
            }
            catch(OverflowException)
            {
                return;
            }

            if( paiement == null)
                return;

            // The screen is cleared before the next payment is looked up, so if there is no next
            // payment the screen ends up empty.
            ViderEcran(String.Empty);
            paiement = Entites.Singleton.GetInstance.GetDatabase.GetPaiementClient.GetSuivantPaiement(paiement.Numero);

            if(paiement != null)
            {
                txtNumero.Text = paiement.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null,null);
            }
        }

        /// <summary>
        /// Moves to the previous payment by the same steps as the next-payment command: nothing
        /// changes for an invalid current number, and the screen is left empty when there is no
        /// earlier payment.
        /// </summary>
        private void qitmPrecedent_MenuItemActivated(object sender,QMenuEventArgs e)
        {
            if(isModify)
            {
                String message;

                if(Langue.IsAnglais())
                    message = String.Format("Some changes have been made to the current payment (# {0}). Do you want to save?",
                        paiementEnCours != null ? paiementEnCours.Numero.ToString() : txtNumero.Text.Trim());
                else
                    message = String.Format("Certaines modifications ont été apporté au paiement en cours (# {0}). Désirez-vous enregistrer?",
                        paiementEnCours != null ? paiementEnCours.Numero.ToString() : txtNumero.Text.Trim());

                if(MessageBox.Show(message,"Attention",MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if(!Enregistrer())
                        return;
                }
            }

            Entites.Transaction.Paiement paiement = null;
            if(string.IsNullOrWhiteSpace(txtNumero.Text))
                return;
            try
            {
                paiement = Entites.Singleton.GetInstance.GetDatabase.GetPaiementClient.GetPaiementParNumero(Convert.ToInt32(txtNumero.Text.Trim()));
            }
            catch(OverflowException)
            {
                return;
            }

            if(paiement == null)
                return;

            ViderEcran(String.Empty);
            paiement = Entites.Singleton.GetInstance.GetDatabase.GetPaiementClient.GetPrecedentPaiement(paiement.Numero);

            if(paiement != null)
            {
                txtNumero.Text = paiement.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null,null);
            }
        }

        /// <summary>
        /// Opens the search dialog modally. If the dialog returns no selection, nothing changes;
        /// otherwise the chosen number goes through the usual loading path.
        /// </summary>
        private void btnRechercherEcriture_Click(object sender,EventArgs e)
        {
            frmRecherchePaiementClient wiRecherchePaiementClient = new frmRecherchePaiementClient();
            wiRecherchePaiementClient.ShowDialog();

            if(wiRecherchePaiementClient.PaiementSelectionne == null)
                return;

            txtNumero.Text = wiRecherchePaiementClient.PaiementSelectionne.Numero.ToString();
            txtNumero.Modified = true;
            txtNumero_Validating(null,null);
        }

        /// <summary>
        /// The grid's ReadOnly state decides what the click does. A read-only grid means a loaded
        /// payment, and the click enters edit mode; otherwise the click offers to discard the edits
        /// in progress.
        /// </summary>
        private void btnModifierPmt_Click(object sender,EventArgs e)
        {
            if(paiementEnCours == null || lstInscriptionsClient == null)
                return;

            //mode modification
            if(dgvFacture.ReadOnly)
            {
                // Payments taken on a payment terminal can't be edited.
                if(paiementEnCours.IdTerminalPaiement > 0)
                {
                    string msg = "Vous ne pouvez pas modifier un paiement qui a été pris sur un terminal de paiement";
                    if(Langue.IsAnglais())
                        msg = "You cannot modify a payment that has been taken from a payment terminal.";
                    MessageBox.Show(msg,"Attention");
                    return;
                }

                //Remettre les montants déjà utilisés par le paiement actuel.
                lstInscriptionsClient.ForEach(p => 
                {
                    // This payment's own amount and discount are taken out of each row's paid
                    // total, so rows show what was owed before this payment. For example, Paye 300
                    // with this payment 100 and discount 5 becomes 195.
                    p.Paye -= (p.PaiementEnCours + p.EscompteEnCours);
                });

                //Ajouter tous les inscriptions du client pour cette device.
                int idSucc = 0;
                // When the branch filter is off, 0 is passed as the branch id.
                if(chkFiltrerParSuccursale.Checked)
                    idSucc = Convert.ToInt32(cmbSuccursale.SelectedValue);

                var lstInscClient = Entites.Singleton.GetInstance.GetDatabase.GetInscriptionClient
                    .GetLstInscriptionClientParClientPourPaiement(paiementEnCours.IdClient, idSucc);

                // The client's other registrations are added only when their id is not already in
                // the list, so the rows already present keep their in-progress amounts.
                foreach(var ins in lstInscClient)
                {
                    //Vérifier si l'inscription n'est déjà pas dans la liste.
                    if(!lstInscriptionsClient.Exists(p => p.IdInscriptionClient == ins.IdInscriptionClient))
                        lstInscriptionsClient.Add(ins);
                }

                //Remplir le dgv, mais sans activer les events et effacer les montants entrés.
                //Contrairement au remplissage True, ou il y a la gestion des montant entrés para une facture.
                RemplirTblPaiementExistant(false);

                // The amount, exchange rate and branch become editable, while client, currency and
                // receivable stay locked.
                txtMontant.Enabled = true;
                btnTauxActuel.Enabled = true;
                txtTauxChange.Enabled = true;

                cmbSuccursale.Enabled = true;
                chkFiltrerParSuccursale.Enabled = true;

                DgvFactureReadOnly(false);

                txtMontant.Focus();
                txtMontant.SelectAll();

                // The button now offers to discard the changes, and the edit-in-progress label is
                // shown.
                btnModifierPmt.Text = Langue.IsAnglais() ? "Discard changes" : "Annuler les modifications";
                lblModifEnCours.Visible = true;
            }
            else
            {
                String message;

                if(Langue.IsAnglais())
                    message = "Do you want to cancel the changes made to the current payment?";
                else
                    message = "Désirez-vous annuler les modifications apportées au paiement en cours?";

                // Answering No keeps editing. Answering Yes clears isModify first, so the reload
                // does not ask to save, then reloads the stored payment number and drops all
                // edits.
                if(MessageBox.Show(message,"Attention",MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;
                isModify = false;
                txtNumero.Text = paiementEnCours.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null,null);
            }
        }
        #endregion Events
    }
}
