/*
 * Saves a customer payment entered on this form and spreads it over the client's selected entries
 * (invoices, transactions, multi-transactions). It first checks the client, date, fiscal period,
 * payment mode, receivable, exchange rate and how the amount is split, using only a read on the
 * connection. Inside one MySQL transaction it then locks every linked transaction, updates the
 * existing payment or builds a new one, and may charge a card terminal. It then writes the detail
 * rows, follow-up records and accounting entries before committing. It reads and changes form
 * state shared with the rest of the class: `lstInscriptionsClient`, `paiementEnCours`,
 * `paiementDuBonDeVente`, `isModify` and the input controls.
 */
using DevExpress.XtraReports.UI;
using DevExpress.XtraScheduler;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Entites.TerminalPaiement;
using static RENSATIX.Entites.Transaction.MultiTransaction;
using Paiement = RENSATIX.Entites.Transaction.Paiement;

namespace RENSATIX.Comptabilite
{
    public partial class frmPaiementClient : QRibbonForm
    {
        /// <summary>
        /// Returns false as soon as a check fails, a transaction is locked or the terminal reports
        /// an error, and true only after the commit. `viderEcran` chooses between clearing the form
        /// and keeping the saved payment open for further edits. `genererSuivi` turns off the
        /// follow-up records written for each entry.
        /// </summary>
        private bool Enregistrer(bool viderEcran = true, bool genererSuivi = true)
        {
            // A null list is replaced by an empty one so the later `Count`/`FindAll` calls do not
            // throw; an empty list then stops at the "payment is empty" check.
            if (lstInscriptionsClient == null) lstInscriptionsClient = new List<Client.InscriptionClient>();

            // Ends any edit still in progress in the invoice grid before the selected amounts are
            // read and summed.
            if (dgvFacture.IsCurrentCellDirty) dgvFacture.EndEdit();
            using (Connexion conn = new Connexion(true))
            {
                // The connection is opened here and closed explicitly, either after the commit or
                // on the terminal failure path.
                conn.MySqlCommande.Connection.Open();
                RENSATIX.Entites.Parametre.Comptabilite comptabilite = new RENSATIX.Entites.Parametre.Comptabilite(conn.MySqlCommande);

                // The currency counts as foreign only when it is found and differs from the
                // default currency in the accounting settings; an unknown currency is treated like
                // the default one, so no exchange rate is required for it.
                Devise? devise = Singleton.GetInstance.GetDatabase2.GetDevise.GetDeviseParId(conn.MySqlCommande, Convert.ToInt32(cmbDevise.SelectedValue));
                bool deviseEnDevise = false;
                if (devise != null && devise.IdDevise != comptabilite.IdDeviseDefaut) deviseEnDevise = true;

                Exercice.Periode? periode = null;
                Client? client = null;

                // Each check below highlights or focuses the control at fault and returns false
                // before anything is written.
                if (string.IsNullOrWhiteSpace(txtClient.Text))
                {
                    txtClient.BackColor = Util.GetCouleurTextbox;
                    txtClient.Focus();
                    return false;
                }
                else if (string.IsNullOrWhiteSpace(dtpDate.txtDate.Text) || dtpDate.Date.Date == new DateTime(1, 1, 1).Date)
                {
                    dtpDate.txtDate.BackColor = Util.GetCouleurTextbox;
                    dtpDate.txtDate.Focus();
                    return false;
                }
                else
                {
                    // The trimmed number must match an existing client; an unknown number is
                    // handled like an empty field.
                    client = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParNumero(conn.MySqlCommande, txtClient.Text.Trim());
                    if (client == null)
                    {
                        txtClient.BackColor = Util.GetCouleurTextbox;
                        txtClient.Focus();
                        txtClient.SelectAll();
                        return false;
                    }

                    // The payment date must fall in an existing period, and that period must not
                    // be closed.
                    periode = Singleton.GetInstance.GetDatabase2.GetExercice.GetPeriodeParDate(conn.MySqlCommande, dtpDate.Date);
                    if (periode == null)
                    {
                        string erreur;
                        if (Langue.IsAnglais()) erreur = "This period does not exist. You must create a new fiscal year. To generate a new fiscal year, go to the \"Accounting\" tab \"Fiscal year & Period\" window.";
                        else erreur = "Cette période n'existe pas. Vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité » fenêtre « Exercice financier & Période » .";
                        MessageBox.Show(erreur, "Attention");
                        return false;
                    }
                    else if (periode.Fermer)
                    {
                        string erreur;
                        if (Langue.IsAnglais()) erreur = string.Format("This period {0} - {1} is closed", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());
                        else erreur = string.Format("Cette période {0} - {1} est fermé", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());
                        MessageBox.Show(erreur, "Attention");
                        dtpDate.txtDate.Focus();
                        dtpDate.txtDate.SelectAll();
                        return false;
                    }
                    else if (cmbModePaiement.SelectedValue == null)
                    {
                        cmbModePaiement.BackColor = Util.GetCouleurTextbox;
                        cmbModePaiement.Focus();
                        cmbModePaiement.DroppedDown = true;
                        return false;
                    }
                    else if (cmbRecevable.SelectedValue == null)
                    {
                        string avertissement;
                        if (Langue.IsAnglais()) avertissement = "This currency must be associated with a receivable to be used";
                        else avertissement = "Cette devise doit être associée à un recevable pour être utilisée";
                        MessageBox.Show(avertissement, "Attention");
                        return false;
                    }
                    else if (deviseEnDevise && Methodes.champDecimal(txtTauxChange.Text) <= 0)
                    {
                        string avertissement;
                        if (Langue.IsAnglais()) avertissement = "You must enter a currency exchange rate";
                        else avertissement = "Vous devez saisir un taux de change";
                        MessageBox.Show(avertissement, "Attention");
                        txtTauxChange.Focus();
                        return false;
                    }
                    else if (paiementDuBonDeVente != null && Methodes.champDecimal(txtMontant.Text.Trim()) == 0)
                    {
                        txtMontant.BackColor = Util.GetCouleurTextbox;
                        txtMontant.Focus();
                        return false;
                    }
                    else if (GetMontantNonReparti(0) != 0)
                    {
                        if (paiementDuBonDeVente == null)
                        {
                            string erreur;
                            if (Langue.IsAnglais()) erreur = "The payment amount is not distributed in full";
                            else erreur = "Le montant du paiement n'est pas réparti en entier";
                            MessageBox.Show(erreur, "Attention");
                            return false;
                        }
                        else
                        {
                            string erreur;
                            if (Langue.IsAnglais()) erreur = "Do you want to apply the excess on the purchase agreement?";
                            else erreur = "Désirez-vous appliquer l'excédant sur le bon de vente?";
                            if (MessageBox.Show(erreur, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                return false;
                            else
                            {
                                // The remainder goes on the first entry that has no invoice (null
                                // or 0) and is not saved yet (`IdInscriptionClient` 0). That entry
                                // is also selected so it is included in the payment.
                                Client.InscriptionClient? ins = lstInscriptionsClient.Find((ins) => ((!(ins.IdFacture.HasValue) || ins.IdFacture.Value == 0) && ins.IdInscriptionClient == 0));
                                if (ins != null)
                                {
                                    ins.PaiementEnCours += GetMontantNonReparti(0);
                                    ins.Selectionner = true;
                                }
                                // If no such entry exists, or the addition does not bring the
                                // remainder to zero, the save stops with a generic error.
                                if ((GetMontantNonReparti(0) != 0))
                                {
                                    if (Langue.IsAnglais()) erreur = "An error has occurred";
                                    else erreur = "Une erreur s'est produite";
                                    MessageBox.Show(erreur, "Attention");
                                    return false;
                                }
                            }
                        }
                    }
                }

                // At least one entry must be selected; selection is what every sum and loop below
                // filters on.
                if (lstInscriptionsClient.Count(i => i.Selectionner) <= 0)
                {
                    string erreur;
                    if (Langue.IsAnglais()) erreur = "Your paiement is empty";
                    else erreur = "Votre paiement est vide";
                    MessageBox.Show(erreur, "Attention");
                    return false;
                }

                // `Convert.ToInt32` turns a null `SelectedValue` into 0, so 0 means no terminal or
                // mode 0. For example, terminal 3 with mode 0 and selected amounts that add up to
                // 0 is refused, because nothing could be charged.
                int terminalPaiement = Convert.ToInt32(cmbTerminalPaiement.SelectedValue);
                int idModePaiement = Convert.ToInt32(cmbModePaiement.SelectedValue);
                if (terminalPaiement > 0 && idModePaiement == 0 && lstInscriptionsClient.FindAll(p => p.Selectionner).Sum(p => p.PaiementEnCours) == 0)
                {
                    string erreur = "Vous ne pouvez pas envoyer au terminal de paiement un montant à zéro. Veuillez changer le terminal et sélectionner le bon mode de paiement";
                    if (Langue.IsAnglais()) erreur = "You cannot send a zero amount to the payment terminal. Please change the terminal and select the correct payment method.";
                    MessageBox.Show(erreur, "Attention");
                    return false;
                }

                // Only new entries, with neither a transaction nor an invoice, are compared
                // against the payment date. An entry dated the 10th with a payment dated the 5th
                // is refused.
                foreach (Client.InscriptionClient ins in lstInscriptionsClient.FindAll(i => i.Selectionner))
                {
                    if (ins.IdTransaction == null && ins.IdFacture == null && ins.Date.Date > dtpDate.Date.Date)
                    {
                        string erreur;
                        if (Langue.IsAnglais()) erreur = "Your payment date precedes your entry date. Please change your payment date.";
                        else erreur = "La date de votre paiement précède la date de l'inscription. Veuillez modifier la date de votre paiement.";
                        MessageBox.Show(erreur, "Attention");
                        return false;
                    }
                }

                // A blank or non-numeric cheque field gives 0 through the `FormatException` path.
                // Only a number above `Int32.MaxValue` stops the save.
                int numeroCheque = 0;
                try
                {
                    numeroCheque = Convert.ToInt32(txtCheque.Text.Trim());
                }
                catch (FormatException)
                {
                    numeroCheque = 0;
                }
                catch (OverflowException)
                {
                    string erreur;
                    if (Langue.IsAnglais()) erreur = "The maximum check number is 2147483647. Please enter a number below this maximum.";
                    else erreur = "Le numéro de chèque maximum est 2147483647. Svp veuillez saisir un numéro en dessous de ce maximum.";
                    MessageBox.Show(erreur, "Attention");
                    return false;
                }

                // The payment amount and the discount are the sums over the selected entries only.
                Decimal montant = lstInscriptionsClient.FindAll(p => p.Selectionner).Sum(p => p.PaiementEnCours);
                Decimal escompte = lstInscriptionsClient.FindAll(p => p.Selectionner).Sum(p => p.EscompteEnCours);

                // A negative total makes the payment a refund. Otherwise it is a payment if any
                // selected entry has an invoice id above 0, is of transaction type, or has neither
                // an invoice nor a transaction. It stays a deposit only when every selected entry
                // points to a transaction without an invoice and is not of transaction type.
                Paiement.Type typePaiement = Paiement.Type.depot;
                if (montant < 0) typePaiement = Paiement.Type.remboursement;
                else if (lstInscriptionsClient.Count(p => p.Selectionner && ((p.IdFacture != null && p.IdFacture.Value > 0) || p.TypeInscription == Client.InscriptionClient.Type.transaction || (p.IdFacture == null && p.IdTransaction == null))) > 0) typePaiement = Paiement.Type.paiement;

                // `modePaiement` is the receivable's mode item, used for its GL account.
                // `MPaiement` is the full mode record, used for its type.
                Recevable.ModePaiement modePaiement = (Recevable.ModePaiement)cmbModePaiement.SelectedItem;

                ModePaiement? MPaiement = Singleton.GetInstance.GetDatabase2.GetModePaiement.GetModePaiementParId(conn.MySqlCommande, Convert.ToInt32(cmbModePaiement.SelectedValue));

                CompteGL compteGL = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(conn.MySqlCommande, modePaiement.IdCompteGL);

                // A refund by cheque needs a positive cheque number. That number is then checked
                // against the mode's GL account, passing the current payment's id when one is
                // being edited and 0 otherwise.
                if (typePaiement == Paiement.Type.remboursement && MPaiement != null && MPaiement.TypeDePaiement == ModePaiement.Type.cheque && numeroCheque <= 0)
                {
                    string erreur;
                    if (Langue.IsAnglais()) erreur = "You must enter a check number";
                    else erreur = "Vous devez saisir un numéro de chèque";
                    MessageBox.Show(erreur, "Attention");
                    txtCheque.Focus();
                    return false;
                }
                else if (typePaiement == Paiement.Type.remboursement && MPaiement != null && MPaiement.TypeDePaiement == ModePaiement.Type.cheque && Singleton.GetInstance.GetDatabase2.GetEcritureComptable.NumeroChequeUtilise(conn.MySqlCommande, 0, 0, (paiementEnCours != null ? paiementEnCours.IdPaiement : 0), modePaiement.IdCompteGL, numeroCheque))
                {
                    string erreur;
                    if (Langue.IsAnglais()) erreur = "This check has already been used";
                    else erreur = "Ce chèque a déjà été utilisé";
                    MessageBox.Show(erreur, "Attention");
                    txtCheque.Focus();
                    txtCheque.SelectAll();
                    return false;
                }
                // From here on, every early return inside the transaction resets the cursor before
                // leaving.
                this.Cursor = Cursors.AppStarting;
                // Every write from here to `Commit` runs in this transaction; any return before
                // `Commit` disposes it without committing, so those writes are rolled back.
                using (MySqlTransaction mySqlTransaction = conn.MySqlCommande.Connection.BeginTransaction())
                {
                    conn.MySqlCommande.Transaction = mySqlTransaction;

                    // Concurrency check for each selected entry tied to a transaction. The invoice
                    // list is read first through `GetDatabase`, outside this connection. The
                    // transaction is then locked and the list is read again inside the
                    // transaction. A failed lock or a different invoice count stops the save; only
                    // the counts are compared.
                    foreach (Client.InscriptionClient ins in lstInscriptionsClient.FindAll(i => i.Selectionner))
                    {
                        if (ins.IdTransaction == null)
                            continue;

                        List<RENSATIX.Entites.Transaction.Facture> lstFacs = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstFacturesParTransaction(ins.IdTransaction.Value);

                        List<RENSATIX.Entites.Transaction.Facture> lstFacs2;

                        if (!Singleton.GetInstance.GetDatabase2.GetFacturation.LockTransaction(conn.MySqlCommande, ins.IdTransaction.Value))
                        {
                            RENSATIX.Entites.Transaction tr = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(conn.MySqlCommande, ins.IdTransaction.Value);
                            string erreur;
                            if (Langue.IsAnglais()) erreur = "A user is currently making changes to transaction #" + tr.Reference.ToString() + " and you are unable to complete this action. Please wait a few minutes and then refresh the window to view the updated information.";
                            else erreur = "Un usager procède en ce moment à des modifications de la transaction #" + tr.Reference.ToString() + " et il n'est pas possible pour vous d'exécuter cette action. Veuillez attendre quelques minutes et puis rafraichir la fenêtre pour consulter les informations à jour.";
                            this.Cursor = Cursors.Default;
                            System.Windows.Forms.MessageBox.Show(erreur, "Attention", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            return false;
                        };

                        lstFacs2 = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstFacturesParTransaction(conn.MySqlCommande, ins.IdTransaction.Value);

                        if (lstFacs.Count != lstFacs2.Count)
                        {
                            RENSATIX.Entites.Transaction tr = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(conn.MySqlCommande, ins.IdTransaction.Value);
                            string erreur;
                            if (Langue.IsAnglais()) erreur = "A user is currently making changes to transaction #" + tr.Reference.ToString() + " and you are unable to complete this action. Please wait a few minutes and then refresh the window to view the updated information.";
                            else erreur = "Un usager procède en ce moment à des modifications de la transaction #" + tr.Reference.ToString() + " et il n'est pas possible pour vous d'exécuter cette action. Veuillez attendre quelques minutes et puis rafraichir la fenêtre pour consulter les informations à jour.";
                            this.Cursor = Cursors.Default;
                            System.Windows.Forms.MessageBox.Show(erreur, "Attention", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            return false;
                        }
                    }

                    // A blank number field is looked up as -1. When a payment is already loaded,
                    // its own number replaces the field value.
                    int numero = Convert.ToInt32((string.IsNullOrWhiteSpace(txtNumero.Text) ? (-1).ToString() : txtNumero.Text.Trim()));
                    if (paiementEnCours != null) numero = paiementEnCours.Numero;

                    RENSATIX.Entites.Transaction.Paiement? pmt = Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetPaiementParNumero(conn.MySqlCommande, numero);
                    bool generiqueGL = false;
                    // An existing payment is updated in place and its detail rows are deleted; the
                    // loop further down inserts them again from the current selection.
                    if (pmt != null)
                    {
                        // An existing payment cannot be charged again: mode 0 or a card-type mode
                        // with a terminal would send it back to the card terminal.
                        if ((Convert.ToInt32(cmbModePaiement.SelectedValue) == 0 || (MPaiement != null && montant != 0 && (MPaiement.TypeDePaiement == ModePaiement.Type.carteCredit || MPaiement.TypeDePaiement == ModePaiement.Type.debitPreAutorise || MPaiement.TypeDePaiement == ModePaiement.Type.paiementDirect))) && terminalPaiement > 0)
                        {
                            string erreur = "Vous ne pouvez pas enregistrer de nouveau ce paiement en sélectionnant un terminal de paiement. Veuillez sélectionner « Aucun » comme terminal de paiement pour mettre le paiement en cours à jour.";
                            if (Langue.IsAnglais()) erreur = "You cannot re-register this payment by selecting a payment terminal. Please select “None” as the payment terminal to update the current payment.";
                            MessageBox.Show(erreur, "Attention");
                            this.Cursor = Cursors.Default;
                            return false;
                        }
                        // The amount, discount, type, period and cheque number are all recomputed
                        // from the form, so an edit fully replaces the earlier values.
                        pmt.IdModePaiement = Convert.ToInt32(cmbModePaiement.SelectedValue);
                        pmt.Date = dtpDate.Date;
                        pmt.Montant = montant;
                        pmt.Escompte = escompte;
                        pmt.TypeDePaiement = typePaiement;
                        pmt.IdPeriode = periode.IdPeriode;
                        pmt.Description = txtDescription.Text.Trim();
                        pmt.ExchangeRate = (deviseEnDevise ? Methodes.champDecimal(txtTauxChange.Text.Trim()) : 0);
                        pmt.NumeroCheque = numeroCheque;
                        pmt.IdSuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);

                        pmt.Update(conn.MySqlCommande);
                        pmt.DeleteDetail(conn.MySqlCommande);
                    }
                    else
                    {
                        // A new payment is only built here; it is inserted after the terminal
                        // step, so its `IdPaiement` is still 0 during the terminal call. The last
                        // two flags are both true only when the accounting settings post to the GL
                        // immediately.
                        generiqueGL = true;
                        pmt = new RENSATIX.Entites.Transaction.Paiement(0, 0, client.IdClient, Convert.ToInt32(cmbRecevable.SelectedValue),
                            0, 0, Convert.ToInt32(cmbModePaiement.SelectedValue), Convert.ToInt32(cmbSuccursale.SelectedValue), false, dtpDate.Date, montant, default, escompte,
                            null, 0, Auth.Usager.Id,
                            typePaiement, periode.IdPeriode, txtDescription.Text.Trim(), (deviseEnDevise ? Methodes.champDecimal(txtTauxChange.Text.Trim()) : 0), (comptabilite.ImpactGL == RENSATIX.Entites.Parametre.Comptabilite.ImpactAuGL.immediat ? true : false), (comptabilite.ImpactGL == RENSATIX.Entites.Parametre.Comptabilite.ImpactAuGL.immediat ? true : false));
                        pmt.NumeroCheque = numeroCheque;
                    }
                    // `mPaiement` decides whether the terminal is used. With mode 0, the first
                    // card-type mode of the receivable is taken, trying credit card, then
                    // pre-authorized debit, then direct payment.
                    ModePaiement mPaiement = null;
                    if (idModePaiement == 0)
                    {
                        int idRec = Convert.ToInt32(cmbRecevable.SelectedValue);
                        List<Recevable.ModePaiement> modes = Singleton.GetInstance.GetDatabase2.GetRecevable.GetLstModePaiementParIdRec(conn.MySqlCommande, idRec, true);
                        Recevable.ModePaiement modeTemp = modes.Find(m => m.TypeModePaiement == (ModePaiement.Type.carteCredit));
                        if (modeTemp == null) modeTemp = modes.Find(m => m.TypeModePaiement == (ModePaiement.Type.debitPreAutorise));
                        if (modeTemp == null) modeTemp = modes.Find(m => m.TypeModePaiement == (ModePaiement.Type.paiementDirect));

                        mPaiement = Singleton.GetInstance.GetDatabase2.GetModePaiement.GetModePaiementParId(conn.MySqlCommande, modeTemp.IdModePaiement);
                    }
                    else
                    {
                        mPaiement = Singleton.GetInstance.GetDatabase2.GetModePaiement.GetModePaiementParId(conn.MySqlCommande, idModePaiement);
                    }

                    // The terminal is only called for a card-type mode with a terminal chosen and
                    // a non-zero amount. The amount is always sent as an absolute value; a refund
                    // is signalled by the `Return` transaction type instead.
                    if ((mPaiement.TypeDePaiement == ModePaiement.Type.carteCredit || mPaiement.TypeDePaiement == ModePaiement.Type.debitPreAutorise || mPaiement.TypeDePaiement == ModePaiement.Type.paiementDirect) && terminalPaiement > 0 && pmt.Montant != 0)
                    {
                        RENSATIX.Entites.TerminalPaiement terminal = Singleton.GetInstance.GetDatabase2.GetPOS.GetTerminalParIdTerminal(conn.MySqlCommande, terminalPaiement);
                        if (terminal != null)
                        {
                            string erreurTerminal = string.Empty;
                            try
                            {
                                this.Cursor = Cursors.AppStarting;
                                // Each terminal type returns an error string that is empty on
                                // success, and may change `pmt` through `ref`.
                                if (terminal.TypeTerminal == RENSATIX.Entites.TerminalPaiement.Type.pandapay)
                                {
                                    RENSATIX.Entites.TerminalPandaPay.TransactionType transactionType = RENSATIX.Entites.TerminalPandaPay.TransactionType.Sale;
                                    if (typePaiement == RENSATIX.Entites.Transaction.Paiement.Type.remboursement) transactionType = TerminalPandaPay.TransactionType.Return;

                                    // PandaPay receives an exchange identifier generated by the
                                    // Monark helper and the payment number as reference.
                                    string exchangeIdentificationString = RENSATIX.Entites.TerminalVerifoneMonark.GenerateExchangeIdentification();
                                    erreurTerminal = RENSATIX.Entites.TerminalPandaPay.GetResponseTransactionPaiementPourDesktopApp(conn.MySqlCommande,
                                        terminal.TerminalID, terminal.AuthKey, transactionType, Math.Abs(montant), exchangeIdentificationString, pmt.Numero.ToString(), Convert.ToInt32(cmbRecevable.SelectedValue), ref pmt);
                                }
                                else if (terminal.TypeTerminal == RENSATIX.Entites.TerminalPaiement.Type.verifoneglobalpayment)
                                {
                                    RENSATIX.Entites.TerminalVerifoneGlobal.TransactionType transactionType = RENSATIX.Entites.TerminalVerifoneGlobal.TransactionType.Sale;
                                    if (typePaiement == RENSATIX.Entites.Transaction.Paiement.Type.remboursement) transactionType = TerminalVerifoneGlobal.TransactionType.Return;

                                    // The Verifone Global call gets an empty exchange identifier
                                    // by reference.
                                    string exchangeIdentificationString = string.Empty;
                                    erreurTerminal = RENSATIX.Entites.TerminalVerifoneGlobal.GetResponseTransactionPaiementPourDesktopApp(conn.MySqlCommande,
                                        terminal.TerminalID, transactionType, Math.Abs(montant), ref pmt,
                                        ref exchangeIdentificationString);
                                }
                                else if (terminal.TypeTerminal == RENSATIX.Entites.TerminalPaiement.Type.verifonemonarksolution)
                                {
                                    RENSATIX.Entites.TerminalVerifoneMonark.TransactionType transactionType = RENSATIX.Entites.TerminalVerifoneMonark.TransactionType.Sale;
                                    if (typePaiement == RENSATIX.Entites.Transaction.Paiement.Type.remboursement) transactionType = TerminalVerifoneMonark.TransactionType.Return;

                                    // The Monark call gets the whole terminal object and the MOTO
                                    // flag from the checkbox.
                                    string erreurVerifoneMonark = string.Empty;
                                    erreurTerminal = RENSATIX.Entites.TerminalVerifoneMonark.GetResponseTransactionPaiementPourDesktopApp(conn.MySqlCommande, terminal,
                                        transactionType, Math.Abs(montant), pmt.Numero.ToString(), ref pmt, ref erreurVerifoneMonark, chkPaiementMoto.Checked);
                                }

                                // On success the terminal id is kept on the payment, and written
                                // right away only when the payment already exists in the database.
                                // The mode and GL account are read again from
                                // `pmt.IdModePaiement`, since the terminal call may have changed
                                // the payment.
                                if (string.IsNullOrWhiteSpace(erreurTerminal) && pmt != null)
                                {
                                    pmt.IdTerminalPaiement = terminal.IdTerminal;
                                    if (pmt.IdPaiement > 0) pmt.UpdateTerminalPaiement(conn.MySqlCommande);

                                    MPaiement = Singleton.GetInstance.GetDatabase2.GetModePaiement.GetModePaiementParId(conn.MySqlCommande, pmt.IdModePaiement);
                                    List<Recevable.ModePaiement> modes = Singleton.GetInstance.GetDatabase2.GetRecevable.GetLstModePaiementParIdRec(conn.MySqlCommande, Convert.ToInt32(cmbRecevable.SelectedValue), true);
                                    compteGL = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(conn.MySqlCommande, modes.Find(r => r.IdModePaiement == pmt.IdModePaiement).IdCompteGL);
                                }
                            }
                            catch (Exception)
                            {
                                // An exception keeps any message already returned by the terminal
                                // and only supplies a generic one when there is none.
                                if (string.IsNullOrWhiteSpace(erreurTerminal)) erreurTerminal = Langue.IsAnglais() ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
                            }

                            this.Cursor = Cursors.Default;
                            // On a terminal error an existing payment is cancelled, the
                            // transaction is rolled back, the connection is closed and the message
                            // is shown.
                            if (!string.IsNullOrWhiteSpace(erreurTerminal))
                            {
                                if (pmt.IdPaiement > 0) pmt.AnnulePaiement(conn.MySqlCommande);
                                mySqlTransaction.Rollback();
                                conn.MySqlCommande.Connection.Close();
                                MessageBox.Show(erreurTerminal, "Attention");
                                return false;
                            }
                        }
                    }
                    // Reached by every save that gets past the terminal step, including saves
                    // without a terminal (0).
                    Methodes.EnregistrerTerminalPaiement(terminalPaiement);

                    // Only a new payment is inserted here, after the terminal has answered. A
                    // cheque refund also advances the cheque number on the mode's GL account.
                    if (generiqueGL)
                    {
                        pmt.InsertAvecMySqlTransaction(conn.MySqlCommande);
                        if (typePaiement == RENSATIX.Entites.Transaction.Paiement.Type.remboursement && MPaiement != null && MPaiement.TypeDePaiement == ModePaiement.Type.cheque)
                            Singleton.GetInstance.GetDatabase2.GetCompteGL.IncrementNumeroCheque(conn.MySqlCommande, modePaiement.IdCompteGL, numeroCheque);
                    }

                    // One detail row is written for each selected entry, after the entry is linked
                    // to its latest invoice when it has one.
                    foreach (Client.InscriptionClient ins in lstInscriptionsClient.FindAll(d => d.Selectionner))
                    {
                        if (ins.IdTransaction != null)
                        {
                            RENSATIX.Entites.Transaction? tr = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(conn.MySqlCommande, (int)ins.IdTransaction);

                            // An unsaved entry without an invoice, whose transaction is an
                            // invoice-type transaction with invoices, is moved onto the last
                            // invoice in the list and that invoice's entry. The detail row below
                            // then points at the invoice instead of only the transaction.
                            if ((ins.IdFacture == null || ins.IdFacture.Value == 0) && ins.IdInscriptionClient == 0)
                            {
                                if (tr != null)
                                {
                                    List<RENSATIX.Entites.Transaction.Facture> facs = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstFacturesParTransaction(conn.MySqlCommande, ins.IdTransaction.Value);
                                    if (tr.TypeTransaction == RENSATIX.Entites.Transaction.TypeDeTransaction.facture && facs.Count > 0)
                                    {
                                        RENSATIX.Entites.Transaction.Facture fac1 = facs.Last();
                                        Client.InscriptionClient ins2 = Singleton.GetInstance.GetDatabase2.GetInscriptionClient.GetInscriptionParIdFacture(conn.MySqlCommande, fac1.IdFacture);

                                        ins.IdFacture = fac1.IdFacture;
                                        ins.IdInscriptionClient = ins2.IdInscriptionClient;
                                        ins.TypeInscription = Client.InscriptionClient.Type.facture;
                                        ins.StrNumero = fac1.Numero;
                                    }
                                }

                            }

                            // For a transaction that comes from an online order, the payment and
                            // the name of the mode actually used are passed on for processing.
                            if (tr != null && tr.IdCommandeEnLigne != null && tr.IdCommandeEnLigne > 0)
                            {
                                Methodes.TraiterEnregistrementPaiementEnLigne(conn.MySqlCommande, tr, pmt, mPaiement.Nom);
                            }
                        }

                        // The detail takes the entry's current payment and discount, after any
                        // change made just above.
                        Paiement.Detail det = new Paiement.Detail(0, pmt.IdPaiement, ins.IdTransaction, ins.IdFacture, ins.IdInscriptionClient, ins.PaiementEnCours, ins.EscompteEnCours, null, null);
                        det.Insert(conn.MySqlCommande);

                        // A follow-up record is written for the transaction, with the invoice
                        // number when the entry has an invoice. Otherwise, for a multi-transaction
                        // entry, a multi-transaction follow-up is written instead.
                        if (genererSuivi && ins.IdTransaction != null && ins.IdTransaction.Value > 0)
                        {
                            RENSATIX.Entites.Transaction.Facture? fac = null;
                            if (ins.IdFacture != null && ins.IdFacture.Value > 0) fac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParId(conn.MySqlCommande, ins.IdFacture.Value);

                            RENSATIX.Entites.SuiviTransaction.Entete? ste = null;
                            if (fac == null && ins.IdTransaction != null) ste = new RENSATIX.Entites.SuiviTransaction.Entete(conn.MySqlCommande, DateTime.Now, (int)ins.IdTransaction, Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.paiementEffectue, Convert.ToInt32(cmbSuccursale.SelectedValue), false);
                            else if (ins.IdTransaction != null) ste = new RENSATIX.Entites.SuiviTransaction.Entete(conn.MySqlCommande, DateTime.Now, (int)ins.IdTransaction, Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.paiementEffectue, Convert.ToInt32(cmbSuccursale.SelectedValue), fac.Numero);
                            if (ste != null)
                            {
                                if (fac != null) ste.Facture = fac.Numero;
                                ste.Paiement = det.Montant;
                                ste.Insert2(conn.MySqlCommande);
                            }
                        }
                        else if (genererSuivi && ins.IdMultiTransaction > 0)
                        {
                            RENSATIX.Entites.Transaction.MultiTransaction? transac = Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetTransaction(conn.MySqlCommande, ins.IdMultiTransaction);

                            // The client name is the company name for a company and "first last"
                            // otherwise. The amount is formatted as currency and the subtotal
                            // defaults to 0. The paid total adds this payment to what was already
                            // paid, for example 40 already paid plus 25 now gives 65.
                            RENSATIX.Entites.Transaction.MultiTransaction.Suivi suivi = new RENSATIX.Entites.Transaction.MultiTransaction.Suivi(0, ins.IdMultiTransaction, transac.Reference, DateTime.Now, 
                                client.TypeDeClient == Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom, 
                                Auth.Usager.NomUsager, ((RENSATIX.Entites.Succursale)cmbSuccursale.SelectedItem).nom,
                                ins.PaiementEnCours.ToString("C"), ins.SousTotal ?? 0, ins.Paye + ins.PaiementEnCours, 
                                string.Empty, string.Empty, 0, 0, transac.ModeFacturation, 
                                RENSATIX.Entites.Transaction.MultiTransaction.Suivi.Statut.facturer, RENSATIX.Entites.Transaction.MultiTransaction.Suivi.Action.nouveauPaiement);

                            suivi.Insert(conn.MySqlCommande);
                        }
                    }

                    // Accounting entries are generated from the saved payment after all detail
                    // rows exist; the rate is 0 for the default currency.
                    MethodesComptabilite.GenererInscriptionPaiementClient(conn.MySqlCommande, pmt, (deviseEnDevise ? Methodes.champDecimal(txtTauxChange.Text.Trim()) : 0));

                    mySqlTransaction.Commit();

                    // When the screen is not cleared, the payment becomes `paiementEnCours`. A
                    // later save then reuses its number and updates this payment instead of
                    // inserting a new one.
                    if (viderEcran)
                    {
                        ViderEcran(string.Empty);
                        txtNumero.Focus();
                    }
                    else
                    {
                        txtNumero.Text = pmt.Numero.ToString();
                        txtNumero.Enabled = true;
                        btnRechercherEcriture.Enabled = true;
                        isModify = false;
                        qitmEnregistrer.Enabled = false;

                        if (paiementEnCours == null) paiementEnCours = pmt;
                    }
                }
                // Closes the connection after the transaction block on the success path.
                conn.MySqlCommande.Connection.Close();
            }
            this.Cursor = Cursors.Default;

            // A form opened from a sales order, or by a counter user, closes itself once the save
            // succeeds.
            if (paiementDuBonDeVente != null) Close();
            else if (Auth.UsagerComptoir != null) Close();
            return true;
        }
    }
}
