/*
 * Records a customer payment against the transaction open in the form, from the amount, payment
 * mode, terminal, date and invoice fields. One click handler does all the work inside one MySQL
 * transaction opened on the form's connection. It checks rights and input, finds the accounting
 * period, and may ask for an exchange rate or create a missing invoice. It then takes one of two
 * paths: hand the payment to the distribution dialog, or charge an optional card terminal, insert
 * the payment, its detail, ledger entries and tracking, and commit. After the commit it may print
 * a refund cheque, notify the online order, and refresh the totals and payment grid.
 */
using ControlesRensatix;
using CsvHelper.Configuration.Attributes;
using Dapper;
using Ionic.Zlib;
using MailKit.Search;
using Microsoft.Web.WebView2.Core;
using Microsoft.Win32;
using MySqlConnector;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using RENSATIX.Flickering;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Security.Cryptography;
using System.Windows.Forms;
using ModePaiement = RENSATIX.Comptabilite.ModePaiement;
using Province = RENSATIX.Comptabilite.Province;

namespace RENSATIX
{
    public partial class frmTransaction2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Paiement

        #region Evenement
        /// <summary>
        /// Click handler for the save-payment button. Each validation failure inside the MySQL
        /// transaction rolls back and closes the connection before returning, so nothing written
        /// earlier in the click, such as an auto-created invoice, is kept.
        /// </summary>
        private void btnEnregistrerPaiement_Click(object sender, EventArgs e)
        {
            // The user must pass the "Paiement" authorization before any database work; on refusal
            // the handler returns with no message of its own.
            if (!frmAutorisation.Autoriser("Paiement")) return;

            // The connection object is disposed at the end of the handler, after the follow-up
            // steps that run outside the MySQL transaction.
            using (Connexion conn = new Connexion(true))
            {
                conn.MySqlCommande.Connection.Open();
                // Created only after the MySQL transaction ends, and used for the follow-up
                // queries that run with no transaction.
                MySqlCommand cmd;
                // Stays null until looked up from the payment date; a payment can only be built
                // once a period is found that is not closed.
                Comptabilite.Exercice.Periode periode = null;
                Parametre.Comptabilite paramCompta;
                Transaction.Paiement paiement;
                Comptabilite.ModePaiement modePaiement;
                decimal montant;

                // Every read and write from here to the commit goes through conn.MySqlCommande,
                // which is bound to this transaction on the next line.
                using (MySqlTransaction mySqlTransaction = conn.MySqlCommande.Connection.BeginTransaction())
                {
                    conn.MySqlCommande.Transaction = mySqlTransaction;
                    // When this check on the open transaction returns false, the handler stops
                    // here.
                    if (!VerifierTransactionAJour2(conn.MySqlCommande))
                        return;

                    // The typed amount is parsed with Methodes.champDecimal; a zero result is
                    // rejected just below, and a negative amount is treated as a refund further
                    // down.
                    montant = Methodes.champDecimal(txtMontantPaiement.Text.Trim());

                    periode = null;

                    if (montant == decimal.Zero)
                    {
                        mySqlTransaction.Rollback();
                        conn.MySqlCommande.Connection.Close();
                        Util.ShowMessageErreur(Langue.GetChaine("PaiementZero"));
                        return;
                    }

                    // A negative amount on a sales bill (bonDeVente) whose total is positive needs
                    // the extra "remboursement" right. Example: total 100, amount -20 prompts for
                    // it, while amount -20 on a total of 0 does not.
                    if (montant < decimal.Zero
                        && Methodes.champDecimal(txtTotal.Text.Trim()) > decimal.Zero
                        && (typeEnCours == Transaction.TypeDeTransaction.bonDeVente))
                    {
                        if (!frmAutorisation.Autoriser("remboursement"))
                        {
                            mySqlTransaction.Rollback();
                            conn.MySqlCommande.Connection.Close();
                            return;
                        }
                    }

                    // Rejects a missing mode, and rejects a mode id of 0 or less unless a terminal
                    // is selected. So mode 0 with a terminal passes, and a real mode is then
                    // picked from the receivable further down.
                    if (cmbModePaiement.SelectedValue == null
                        || (Convert.ToInt32(cmbModePaiement.SelectedValue) <= 0 && !(Convert.ToInt32(cmbTerminalPaiement.SelectedValue) > 0)))
                    {
                        mySqlTransaction.Rollback();
                        conn.MySqlCommande.Connection.Close();
                        Util.ShowMessageErreur(Langue.GetChaine("PaiementSansModePMT"));
                        return;
                    }

                    // The date is rejected when the picker text is blank or the date equals
                    // DateTime.MinValue (year 1), which stands for no date.
                    if (String.IsNullOrWhiteSpace(dtpDatePaiement.txtDate.Text) || dtpDatePaiement.Date.Date == new DateTime(1, 1, 1).Date)
                    {
                        mySqlTransaction.Rollback();
                        conn.MySqlCommande.Connection.Close();
                        string message;
                        if (Langue.IsAnglais())
                            message = "Your payment must have a date";
                        else
                            message = "Votre paiement doit posséder une date";
                        MessageBox.Show(message, "Attention");
                        return;
                    }
                    // The accounting period is looked up from the picker date. Its id is stored on
                    // the payment even when a terminal later replaces the payment date with the
                    // current time.
                    periode = Entites.Singleton.GetInstance.GetDatabase2.GetExercice.GetPeriodeParDate(conn.MySqlCommande, dtpDatePaiement.Date);
                    // The closed test comes before the null test and is guarded by a null check,
                    // so a missing period falls through to the next block.
                    if (periode != null && periode.Fermer)
                    {
                        mySqlTransaction.Rollback();
                        conn.MySqlCommande.Connection.Close();
                        string message;
                        if (Langue.IsAnglais())
                            message = string.Format("This period {0} - {1} is closed", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());
                        else
                            message = string.Format("Cette période {0} - {1} est fermé", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());
                        MessageBox.Show(message, "Attention");
                        return;
                    }
                    // With no period there is nothing to post the payment to; the message tells
                    // the user to create a new fiscal year.
                    if (periode == null)
                    {
                        mySqlTransaction.Rollback();
                        conn.MySqlCommande.Connection.Close();
                        string message;
                        if (Langue.IsAnglais())
                            message = "Unfortunately the payment cannot be made because the current accounting period does not exist. You need to create a new fiscal year. To generate a new fiscal year, go to the “Accounting” tab, “Fiscal Year & Period” button.";
                        else
                            message = "Malheureusement le paiement ne peut pas être effectué car la période comptable en cours n'existe pas. Vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, dirigez-vous vers l'onglet « Comptabilité », bouton « Exercice financier & Période » .";
                        MessageBox.Show(message, "Attention");
                        return;
                    }
                    // Remains null unless the receivable uses a foreign currency; it is passed to
                    // the invoice and payment entries and to the Paiement object.
                    decimal? tauxUtilisation = null;

                    Parametre parametre = new Parametre(conn.MySqlCommande);

                    paramCompta = new Parametre.Comptabilite(conn.MySqlCommande);
                    var recevable = Entites.Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(conn.MySqlCommande, transactionEnCours.IdRecevable);

                    // Only when accounting is not managed by Acomba and the receivable's currency
                    // differs from the default currency is an exchange rate asked for.
                    if (parametre.GestionDeLaComptabilite != Parametre.GestionComptabilite.acomba && recevable.IdDevise != paramCompta.IdDeviseDefaut)
                    {
                        string titre;
                        if (Langue.IsAnglais())
                            titre = "Please enter the exchange rate for this payment";
                        else
                            titre = "Veuillez saisir le taux de change pour ce paiement";
                        Comptabilite.frmTauxDeChange frm = new Comptabilite.frmTauxDeChange(recevable.IdDevise, titre);
                        frm.ShowDialog();
                        // A rate of zero or less, including one left that way when the dialog is
                        // dismissed, aborts the whole payment.
                        if (frm.Taux <= 0)
                        {
                            mySqlTransaction.Rollback();
                            conn.MySqlCommande.Connection.Close();
                            return;
                        }
                        tauxUtilisation = frm.Taux;
                    }
                    // An invoice is taken from the invoice combo only when its value is a positive
                    // id.
                    Transaction.Facture facture = null;
                    if (cmbFacture.SelectedValue != null && Convert.ToInt32(cmbFacture.SelectedValue) > 0)
                        facture = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParId(conn.MySqlCommande, Convert.ToInt32(cmbFacture.SelectedValue));
                    // For a direct invoice with no invoice selected, the code first looks for the
                    // invoice by the transaction's invoice number.
                    if (facture == null && typeEnCours == Transaction.TypeDeTransaction.factureDirecte)
                    {
                        facture = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParNumero(conn.MySqlCommande, transactionEnCours.StrFacture);
                        if (facture == null)
                        {
                            // If that also fails, a global invoice is created with the next
                            // invoice number, which is taken and incremented inside this
                            // transaction. The client accounting entry is then generated and the
                            // combo reloaded, so all of it is undone if a later step rolls back.
                            facture = new Transaction.Facture(0, transactionEnCours.IdTransaction, Entites.Parametre.GetProchainNoFactureEtIncrementerAvecMySqlTransaction(conn.MySqlCommande).ToString(), string.Empty, System.DateTime.Now, 0, 0, 0, string.Empty, string.Empty, null, Transaction.Facture.TypeDeFacture.globale, null, null, 0);
                            facture.Insert2(conn.MySqlCommande);
                            MethodesComptabilite.GenererInscriptionClient2(conn.MySqlCommande, paramCompta, recevable, Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(conn.MySqlCommande, transactionEnCours.IdClient), transactionEnCours, facture, tauxUtilisation);
                            ChargerCmbFacture2(conn.MySqlCommande);
                            CmbFactureSelectedIndexChanged(conn.MySqlCommande, parametre);
                        }
                    }

                    // Both stay 0 when there is no invoice, which makes the overpayment tests
                    // below false.
                    decimal totalFacture = 0;
                    decimal resteAPayer = 0;

                    if (facture != null)
                    {
                        var paiements = Entites.Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetLstPaiementsParFacture(conn.MySqlCommande, facture.IdFacture);

                        // Balance = subtotal + both taxes - sum of (amount + discount) already
                        // paid. Example: 100 + 5 + 9.98 = 114.98, with one payment of 50 and a 2
                        // discount, leaves 62.98.
                        totalFacture = facture.SousTotal + facture.Taxe1 + facture.Taxe2;
                        resteAPayer = totalFacture - paiements.Sum(p => p.Montant + (p.Escompte.HasValue ? p.Escompte.Value : 0));
                    }

                    // Collects the transaction's other invoices that still have a nonzero balance,
                    // skipping the selected one.
                    var lstFactures = new List<Transaction.Facture>();
                    var lstFacturesEnCours = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstFacturesParTransaction(conn.MySqlCommande, transactionEnCours.IdTransaction);
                    foreach (var item in lstFacturesEnCours)
                    {
                        if (facture != null && item.IdFacture == facture.IdFacture)
                            continue;

                        var totalInterFacture = item.SousTotal + item.Taxe1 + item.Taxe2;
                        var paiementsInter = Entites.Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetLstPaiementsParFacture(conn.MySqlCommande, item.IdFacture);
                        // Despite its name, this variable holds the amount already paid plus
                        // discounts; the balance is the difference on the next line.
                        var resteAPayerInter = paiementsInter.Sum(p => p.Montant + (p.Escompte.HasValue ? p.Escompte.Value : 0));
                        if ((totalInterFacture - resteAPayerInter) != 0)
                            lstFactures.Add(item);
                    }
                    // The amount goes to the distribution dialog in two cases. In the first, it
                    // overshoots the selected invoice's balance in either sign (balance 62.98 and
                    // amount 100 gives -37.02 < 0; balance -30 and amount -50 gives 20 > 0) on a
                    // sales bill or while other invoices are open. In the second, there is no
                    // invoice but other invoices are open.
                    if ((facture != null && ((resteAPayer > 0 && (resteAPayer - montant) < 0) || (resteAPayer < 0 && (resteAPayer - montant) > 0)) && (typeEnCours == Transaction.TypeDeTransaction.bonDeVente || lstFactures.Count > 0)) || facture == null && lstFactures.Count > 0)
                    {
                        modePaiement = Entites.Singleton.GetInstance.GetDatabase2.GetModePaiement.GetModePaiementParId(conn.MySqlCommande, Convert.ToInt32(cmbModePaiement.SelectedValue));

                        // The work done so far, including any invoice created above, is committed
                        // before the dialog opens, because the dialog runs outside this
                        // transaction.
                        mySqlTransaction.Commit();
                        // A deposit-type payment with no invoice id and the full amount is
                        // prepared for the dialog; it is not inserted here.
                        paiement = new Transaction.Paiement(
                            0,
                            0,
                            transactionEnCours.IdClient,
                            transactionEnCours.IdRecevable,
                            transactionEnCours.IdTransaction,
                            null,
                            Convert.ToInt32(cmbModePaiement.SelectedValue),
                            Auth.IdSuccursale,
                            false,
                            dtpDatePaiement.Date,
                            montant,
                            null,
                            0,
                            null,
                            0,
                            Auth.Usager.Id,
                            Transaction.Paiement.Type.depot,
                            periode.IdPeriode,
                            "",
                            tauxUtilisation,
                            paramCompta.ImpactGL == Parametre.Comptabilite.ImpactAuGL.immediat,
                            paramCompta.ImpactGL == Parametre.Comptabilite.ImpactAuGL.immediat, 0);
                        var frm = new Comptabilite.frmPaiementClient(paiement);
                        // The dialog is modal, so the follow-up steps after the transaction run
                        // only once it is closed.
                        frm.ShowDialog();
                    }

                    else
                    {
                        // On the direct path a missing invoice leaves id 0 and an empty number,
                        // and both are used for the type, the detail and the tracking entry.
                        var idFacture = 0;
                        var noFacture = string.Empty;
                        if (facture != null)
                        {
                            idFacture = facture.IdFacture;
                            noFacture = facture.Numero;
                        }

                        // Type rule: a negative amount is always a refund; otherwise no invoice
                        // makes it a deposit, and an invoice makes it a payment. Example: -20 with
                        // an invoice gives remboursement, and 50 with no invoice gives depot.
                        Transaction.Paiement.Type typePaiement = Transaction.Paiement.Type.paiement;

                        if (montant < 0)
                            typePaiement = Transaction.Paiement.Type.remboursement;
                        else if (idFacture <= 0)
                            typePaiement = Transaction.Paiement.Type.depot;

                        int ModePaiementId = Convert.ToInt32(cmbModePaiement.SelectedValue);
                        // A null combo value converts to 0, which means no terminal and skips the
                        // terminal block below.
                        int terminalId = Convert.ToInt32(cmbTerminalPaiement.SelectedValue);

                        // The search order is credit card, then pre-authorized debit, then direct
                        // payment. If none of these exists, the payment is refused.
                        if (ModePaiementId == 0) //Aucun mode de paiement de sélectionne et on prend le premier disponible (carte de crédit en priorité)
                        {
                            // The modes are read for the receivable selected in the form's
                            // receivable combo. The id found replaces 0, so the Paiement and the
                            // terminal test below use a real mode.
                            var idRecevable = Convert.ToInt32(cmbRecevable.SelectedValue);
                            var modePaiements = Entites.Singleton.GetInstance.GetDatabase2.GetRecevable.GetLstModePaiementParIdRec(conn.MySqlCommande, idRecevable, true);
                            var modePaiementEnCours = modePaiements.Find(m => m.TypeModePaiement == ModePaiement.Type.carteCredit);
                            if (modePaiementEnCours == null)
                                modePaiementEnCours = modePaiements.Find(m => m.TypeModePaiement == ModePaiement.Type.debitPreAutorise);
                            if (modePaiementEnCours == null)
                                modePaiementEnCours = modePaiements.Find(m => m.TypeModePaiement == ModePaiement.Type.paiementDirect);
                            if (modePaiementEnCours == null)
                            {
                                mySqlTransaction.Rollback();
                                conn.MySqlCommande.Connection.Close();
                                Util.ShowMessageErreur(Langue.GetChaine("PaiementSansModePMT"));
                                return;
                            }
                            ModePaiementId = modePaiementEnCours.IdModePaiement;
                            modePaiement = Entites.Singleton.GetInstance.GetDatabase2.GetModePaiement.GetModePaiementParId(conn.MySqlCommande, ModePaiementId);
                        }
                        else
                        {
                            modePaiement = Entites.Singleton.GetInstance.GetDatabase2.GetModePaiement.GetModePaiementParId(conn.MySqlCommande, ModePaiementId);
                        }




                        // The payment is only built in memory here with id 0. Terminal calls
                        // receive it by ref and may replace it or give it an id before the insert
                        // further down.
                        paiement = new Transaction.Paiement(
                            0,
                            0,
                            transactionEnCours.IdClient,
                            transactionEnCours.IdRecevable,
                            transactionEnCours.IdTransaction,
                            idFacture,
                            ModePaiementId,
                            Auth.IdSuccursale,
                            false,
                            dtpDatePaiement.Date,
                            montant,
                            null,
                            0,
                            null,
                            0,
                            Auth.Usager.Id,
                            typePaiement,
                            periode.IdPeriode,
                            "",
                            tauxUtilisation,
                            paramCompta.ImpactGL == Parametre.Comptabilite.ImpactAuGL.immediat,
                            paramCompta.ImpactGL == Parametre.Comptabilite.ImpactAuGL.immediat, 0);
                        // For a card, pre-authorized debit or direct payment handled by a
                        // terminal, the payment date becomes the current time instead of the
                        // picker date.
                        if ((modePaiement.TypeDePaiement == Comptabilite.ModePaiement.Type.carteCredit || modePaiement.TypeDePaiement == Comptabilite.ModePaiement.Type.debitPreAutorise || modePaiement.TypeDePaiement == Comptabilite.ModePaiement.Type.paiementDirect) && terminalId > 0) {
                            paiement.Date = DateTime.Now;
                        }
                        // The terminal reference is the invoice number when there is one,
                        // otherwise "Ref " followed by the transaction reference.
                        var reference = noFacture;
                        if (String.IsNullOrEmpty(reference))
                            reference = "Ref " + transactionEnCours.Reference.ToString();

                        //test terminal verifone
                        if ((modePaiement.TypeDePaiement == Comptabilite.ModePaiement.Type.carteCredit || modePaiement.TypeDePaiement == Comptabilite.ModePaiement.Type.debitPreAutorise || modePaiement.TypeDePaiement == Comptabilite.ModePaiement.Type.paiementDirect) && terminalId > 0)
                        {
                            // The terminal is read through GetDatabase rather than the
                            // transaction's command. If it is not found, no terminal is charged
                            // and the payment is still saved.
                            TerminalPaiement terminalPaiement = Entites.Singleton.GetInstance.GetDatabase.GetPOS.GetTerminalParIdTerminal(terminalId);
                            if (terminalPaiement != null)
                            {
                                string CodeErreur = string.Empty;
                                try
                                {
                                    // The busy cursor and photo panel are shown, and Refresh
                                    // paints the panel before the blocking terminal call.
                                    this.Cursor = Cursors.AppStarting;
                                    pnlPhotoPaiement.Visible = true;
                                    pnlPhotoPaiement.Refresh();
                                    // Each terminal type receives the absolute amount and a Return
                                    // operation for refunds. Example: -25 is sent as a Return of
                                    // 25. An unknown type leaves the error empty, which counts as
                                    // success.
                                    if (terminalPaiement.TypeTerminal == TerminalPaiement.Type.pandapay)
                                    {
                                        TerminalPandaPay.TransactionType typeTransaction = TerminalPandaPay.TransactionType.Sale;
                                        if (typePaiement == Transaction.Paiement.Type.remboursement)
                                            typeTransaction = TerminalPandaPay.TransactionType.Return;
                                        // PandaPay gets an exchange identification produced by the
                                        // Monark terminal helper.
                                        string exchangeIdentification = TerminalVerifoneMonark.GenerateExchangeIdentification();
                                        CodeErreur = TerminalPandaPay.GetResponseTransactionPaiementPourDesktopApp(conn.MySqlCommande, terminalPaiement.TerminalID, terminalPaiement.AuthKey, typeTransaction, Math.Abs(montant), exchangeIdentification, reference, Convert.ToInt32(cmbRecevable.SelectedValue), ref paiement);
                                    }
                                    else if (terminalPaiement.TypeTerminal == TerminalPaiement.Type.verifoneglobalpayment)
                                    {
                                        var typeOperation = TerminalVerifoneGlobal.TransactionType.Sale;
                                        if (typePaiement == Transaction.Paiement.Type.remboursement)
                                            typeOperation = TerminalVerifoneGlobal.TransactionType.Return;
                                        string reponseEtatTerminal = string.Empty;
                                        CodeErreur = TerminalVerifoneGlobal.GetResponseTransactionPaiementPourDesktopApp(conn.MySqlCommande, terminalPaiement.TerminalID, typeOperation, Math.Abs(montant), ref paiement, ref reponseEtatTerminal);
                                    }
                                    else if (terminalPaiement.TypeTerminal == TerminalPaiement.Type.verifonemonarksolution)
                                    {
                                        TerminalVerifoneMonark.TransactionType typeTransaction = TerminalVerifoneMonark.TransactionType.Sale;
                                        if (typePaiement == Transaction.Paiement.Type.remboursement)
                                            typeTransaction = TerminalVerifoneMonark.TransactionType.Return;
                                        string reponseEtatTerminal = string.Empty;
                                        // For Monark, a missing invoice number means the bare
                                        // transaction reference is sent, without the "Ref "
                                        // prefix.
                                        if (String.IsNullOrWhiteSpace(noFacture))
                                            reference = transactionEnCours.Reference.ToString();
                                        CodeErreur = TerminalVerifoneMonark.GetResponseTransactionPaiementPourDesktopApp(conn.MySqlCommande, terminalPaiement, typeTransaction, Math.Abs(montant), reference, ref paiement, ref reponseEtatTerminal, paiementmoto: chkPaiementMoto.Checked);
                                    }
                                    // Success means an empty error and a non-null payment. The
                                    // terminal id is stored on the payment, and written to the
                                    // database only if the terminal call already gave the payment
                                    // an id.
                                    if (String.IsNullOrWhiteSpace(CodeErreur) && paiement != null)
                                    {
                                        paiement.IdTerminalPaiement = terminalPaiement.IdTerminal;
                                        if (paiement.IdPaiement > 0)
                                            paiement.UpdateTerminalPaiement(conn.MySqlCommande);
                                    }
                                }
                                catch (Exception)
                                {
                                    // An exception keeps any error already returned by the
                                    // terminal, otherwise it supplies a generic connection message
                                    // in the UI language.
                                    if (String.IsNullOrWhiteSpace(CodeErreur))
                                        CodeErreur = Langue.IsAnglais() ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
                                }
                                // The cursor and panel are reset whether the call succeeded,
                                // failed or threw.
                                this.Cursor = Cursors.Default;
                                pnlPhotoPaiement.Visible = false;
                                if (!String.IsNullOrWhiteSpace(CodeErreur))
                                {
                                    // A payment that already has an id is cancelled before the
                                    // rollback; the error is shown and the handler stops.
                                    if (paiement.IdPaiement > 0)
                                        paiement.AnnulePaiement(conn.MySqlCommande);
                                    MessageBox.Show(CodeErreur, "Attention");
                                    mySqlTransaction.Rollback();
                                    conn.MySqlCommande.Connection.Close();
                                    return;
                                }
                            }
                        }
                        // Called on every direct-path payment, including when the terminal id is
                        // 0.
                        Methodes.EnregistrerTerminalPaiement(terminalId);
                        //FIN test terminal verifone

                        paiement.InsertAvecMySqlTransaction(conn.MySqlCommande);

                        // The payment is linked to the invoice's client entry only outside Acomba
                        // and only when an invoice exists; otherwise the link stays null.
                        int? idInscriptionClient = null;
                        if (parametre.GestionDeLaComptabilite != Parametre.GestionComptabilite.acomba && idFacture > 0)
                        {
                            var inscription = Entites.Singleton.GetInstance.GetDatabase2.GetInscriptionClient.GetInscriptionParIdFacture(conn.MySqlCommande, idFacture);
                            if (inscription != null)
                                idInscriptionClient = inscription.IdInscriptionClient;
                        }

                        // One detail line allocates the whole amount to the invoice, or to invoice
                        // id 0 when there is none. It needs paiement.IdPaiement, so it comes after
                        // the payment insert.
                        var detail = new Transaction.Paiement.Detail(
                            0,
                            paiement.IdPaiement,
                            transactionEnCours.IdTransaction,
                            idFacture,
                            idInscriptionClient,
                            montant);

                        detail.Insert(conn.MySqlCommande);

                        // The ledger entry for the payment is generated only when accounting is
                        // not handled by Acomba, and uses the same exchange rate as above.
                        if (parametre.GestionDeLaComptabilite != Parametre.GestionComptabilite.acomba)
                        {
                            MethodesComptabilite.GenererInscriptionPaiementClient(conn.MySqlCommande, paiement, tauxUtilisation);
                        }

                        SuiviTransaction.Entete sae = null;

                        // The tracking header constructor depends on whether the invoice combo has
                        // a nonzero selection, which can differ from idFacture when the invoice
                        // was found by number. Facture and Paiement are set afterwards in both
                        // cases.
                        if (cmbFacture.SelectedValue == null || Convert.ToInt32(cmbFacture.SelectedValue) == 0)
                            sae = new SuiviTransaction.Entete(conn.MySqlCommande,
                                    System.DateTime.Now,
                                    transactionEnCours.IdTransaction,
                                    Auth.Usager.Id,
                                    SuiviTransaction.ActionPosee.paiementEffectue,
                                    Auth.IdSuccursale, false);
                        else
                            sae = new SuiviTransaction.Entete(conn.MySqlCommande,
                                    System.DateTime.Now,
                                    transactionEnCours.IdTransaction,
                                    Auth.Usager.Id,
                                    SuiviTransaction.ActionPosee.paiementEffectue,
                                    Auth.IdSuccursale,
                                    noFacture);
                        if (sae != null)
                        {
                            sae.Facture = noFacture;
                            sae.Paiement = paiement.Montant;
                            sae.Insert2(conn.MySqlCommande);
                        }

                        // A single commit makes the auto-created invoice, payment, detail, entries
                        // and tracking permanent together.
                        mySqlTransaction.Commit();
                    }
                }

                // The transaction is disposed at this point, so the later reads and the
                // online-order step run without one on the same open connection.
                cmd = conn.MySqlCommande.Connection.CreateCommand();

                // Cheque printing is offered only for a saved refund (negative amount, id above 0)
                // whose selected mode is a cheque. The combo item is cast to the receivable mode
                // type to read its type.
                if (montant < 0 && paiement.IdPaiement > 0 && ((Comptabilite.Recevable.ModePaiement)cmbModePaiement.SelectedItem).TypeModePaiement == ModePaiement.Type.cheque)
                {
                    string _MessageBoxMessage;
                    if (Langue.IsAnglais())
                        _MessageBoxMessage = "Would you like to print the check ? This step can also be carried out later from the \"Payment\" window of the \"Customer\" menu.";
                    else
                        _MessageBoxMessage = "Désirez-vous imprimer le chèque ? Cette étape peut aussi être effectué plus tard à partir de la fenêtre \"Paiement\" du menu \"Client\".";
                    if (MessageBox.Show(_MessageBoxMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        // The mode's ledger account supplies the suggested cheque number, with 1
                        // when the account has none.
                        var compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(((Comptabilite.Recevable.ModePaiement)cmbModePaiement.SelectedItem).IdCompteGL);
                        string TBoxCaption, MessageBoxMessage, TBoxTextLabel;
                        if (Langue.IsAnglais())
                        {
                            TBoxCaption = "Reimbursement by check";
                            MessageBoxMessage = "Please confirm the check number used";
                            TBoxTextLabel = "Cancel printing";
                        }
                        else
                        {
                            TBoxCaption = "Remboursement par chèque";
                            MessageBoxMessage = "Veuillez confirmer le numéro de chèque utilisé";
                            TBoxTextLabel = "Annuler l'impression";
                        }
                        var noCheque = compte.NumeroCheque.HasValue ? compte.NumeroCheque.Value : 1;
                        var frmchk = new Comptabilite.frmPaiementFournisseurMsg(noCheque.ToString(), MessageBoxMessage, TBoxCaption, true, compte.IdCompteGL, TBoxTextLabel);
                        frmchk.ShowDialog();
                        // Only on confirmation is the typed number written to the payment and the
                        // account's cheque counter advanced; Convert.ToInt32 throws if the text is
                        // not a number.
                        if (frmchk.Output == Comptabilite.frmPaiementFournisseurMsg.Resultat.confirmer)
                        {
                            this.Cursor = Cursors.AppStarting;
                            string numeroCheque = frmchk.NumeroCheque;
                            paiement.UpdateNumeroCheque(Convert.ToInt32(numeroCheque));
                            Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.IncrementNumeroCheque(compte.IdCompteGL, Convert.ToInt32(numeroCheque));
                            Comptabilite.Client client = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transactionEnCours.IdClient, null, null, true);
                            Pays pays = Entites.Singleton.GetInstance.GetDatabase.GetPays.GetPaysParId(client.IdPays);
                            Province province = Entites.Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(client.IdProvince);
                            Comptabilite.XtraRapportComptabilite.Cheque.Cheque _Cheque = new Comptabilite.XtraRapportComptabilite.Cheque.Cheque();
                            _Cheque.Adresse = client.Adresse;
                            // A company is paid in its name; a person is paid as first name, a
                            // space, then last name.
                            _Cheque.Beneficiaire = client.TypeDeClient == Comptabilite.Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom;
                            _Cheque.ChequeAnnule = false;
                            _Cheque.CodePostal = client.CodePostal;
                            _Cheque.DatePaiement = paiement.Date;
                            _Cheque.NumeroCheque = numeroCheque;
                            _Cheque.NumeroPaiement = paiement.Numero.ToString();
                            if (pays != null)
                                _Cheque.Pays = Langue.IsAnglais() ? pays.NomAn : pays.NomFr;
                            if (province != null)
                                _Cheque.Province = !String.IsNullOrWhiteSpace(province.IsoCode) ? province.IsoCode : Langue.IsAnglais() ? province.NomAn : province.NomFr;
                            _Cheque.Telephone = client.GetTelephonePrincipal();
                            // The payment is negative for a refund, so the cheque shows its
                            // absolute value. Example: -40 prints 40.
                            _Cheque.TotalCheque = Math.Abs(paiement.Montant);
                            _Cheque.Ville = client.Ville;
                            DevExpress.XtraReports.UI.XtraReport _RapportLocal;
                            // With a default cheque template, the report class follows the
                            // template's language and its stored layout bytes are loaded. Without
                            // one, the UI language picks the class and the built-in layout.
                            if (paramCompta.IdChequeEcritureDefaut > 0)
                            {
                                Template modele = Entites.Singleton.GetInstance.GetDatabase.GetTemplate.GetTemplate(paramCompta.IdChequeEcritureDefaut);
                                if (modele.Langue == Parametre.Langue.anglais)
                                    _RapportLocal = new Comptabilite.XtraRapportComptabilite.Cheque.XtraChequeAn(_Cheque);
                                else
                                    _RapportLocal = new Comptabilite.XtraRapportComptabilite.Cheque.XtraChequeFr(_Cheque);
                                using (var strm = new System.IO.MemoryStream(modele.Fichier))
                                {
                                    _RapportLocal.LoadLayoutFromXml(strm);
                                }
                            }
                            else
                            {
                                if (Langue.IsAnglais())
                                    _RapportLocal = new Comptabilite.XtraRapportComptabilite.Cheque.XtraChequeAn(_Cheque);
                                else
                                    _RapportLocal = new Comptabilite.XtraRapportComptabilite.Cheque.XtraChequeFr(_Cheque);
                            }
                            // The document is built before it is passed to the print window, which
                            // is shown non-modally.
                            _RapportLocal.CreateDocument();
                            var p = new frmPrint(_RapportLocal);
                            p.Show();
                            this.Cursor = Cursors.Default;
                        }
                    }
                }

                // Linked online orders are updated with the saved payment and the mode's name;
                // both payment paths assign the mode, so it is never unset here.
                if (transactionEnCours.IdCommandeEnLigne.HasValue && transactionEnCours.IdCommandeEnLigne.Value > 0)
                {
                    Methodes.TraiterEnregistrementPaiementEnLigne(cmd, transactionEnCours, paiement, modePaiement.Nom);
                }



                // The inputs are cleared and the date reset to now so the next payment starts
                // fresh. The totals and payment grid are then recomputed through the
                // non-transaction command.
                txtMontantPaiement.ResetText();
                cmbModePaiement.SelectedIndex = -1;
                dtpDatePaiement.Date = DateTime.Now;
                chkPaiementMoto.Checked = false;
                CalculerTotal2(cmd);
                RemplirTblPaiement2(cmd);

                // The connection is closed explicitly before the using block disposes the
                // connection object.
                conn.MySqlCommande.Connection.Close();
            }
        }
        #endregion
        #endregion
    }
}
