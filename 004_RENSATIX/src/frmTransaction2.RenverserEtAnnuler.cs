/*
 * Reverses invoices, cancels quotations and sales orders, fills two virtual-mode grids, links
 * other transactions by reference and opens the measurement dialog for the transaction form.
 * Invoice reversal runs every write on one MySQL connection inside one database transaction. It
 * flags the original invoice and creates a new direct-invoice transaction, with its own invoice
 * number, that holds the reversing lines, the customer entry and a daily record. It can also
 * create a copy transaction for a client chosen in the dialog, then reloads the form on the
 * reversing transaction after commit. Cancellation checks that the form is current and that the
 * user is authorised, then branches on typeEnCours: quotations and sales orders become cancelled
 * and optional module hooks run, while invoices are refused. The grid handlers read
 * lstAppelService and lstTransacExtra by row index.
 */
using CsvHelper;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using MailKit;
using Microsoft.Identity.Client;
using Microsoft.Web.WebView2.Core;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using static RENSATIX.Comptabilite.Client;
using static RENSATIX.Comptabilite.Exercice;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.IO.Compression;
using System.IO.Ports;
using System.Linq;
using System.Net.Http;
using System.Net.Mail;
using System.Net.Sockets;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using System.Security.Cryptography;
using System.Windows.Forms;


namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        /// <summary>
        /// Guards run in this order: the invoice is found, it is not already reversed, an
        /// accounting period exists for today, authorisation is granted and the user confirms. Only
        /// after all of them pass does the method write anything, and all writes share one
        /// MySqlTransaction, so leaving the using block without reaching Commit discards them.
        /// </summary>
        private void qitmRenverserFacture_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Assigned only just before the transaction block ends; every path that skips that
            // assignment returns first, which is what lets the code after the using block read it.
            int refTransac;
            using (Connexion helper = new Connexion(true))
            {
                // The connection must be open before the lookups below and before
                // BeginTransaction.
                helper.MySqlCommande.Connection.Open();
                // Assumes cmbFacture has a selected value holding the invoice id as an int.
                Entites.Transaction.Facture facturation = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParId(helper.MySqlCommande, (int)cmbFacture.SelectedValue);
                // An id with no matching invoice ends the handler without any message.
                if (facturation == null)
                    return;
                // The Renverse flag set by UpdateRenverser below is what stops the same invoice
                // being reversed twice.
                if (facturation.Renverse == true)
                {
                    if (Langue.IsAnglais())
                        MessageBox.Show("This invoice is already reversed", "Attention");
                    else
                        MessageBox.Show("Cette facture est déjà renversée", "Attention");
                    return;
                }
                // The reversal is dated now, so a period covering today's date has to exist before
                // anything is posted.
                Periode periode = Singleton.GetInstance.GetDatabase2.GetExercice.GetPeriodeParDate(helper.MySqlCommande, DateTime.Now);
                if (periode == null)
                {
                    if (Langue.IsAnglais())
                        MessageBox.Show("Unfortunately the reversal cannot be made because the current accounting period does not exist. You need to create a new fiscal year. To generate a new fiscal year, go to the “Accounting” tab, “Fiscal Year & Period” button.", "Attention");
                    else
                        MessageBox.Show("Malheureusement le renversement ne peut pas être effectué car la période comptable en cours n'existe pas. Vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité », bouton « Exercice financier & Période » .", "Attention");
                    return;
                }

                if (!frmAutorisation.Autoriser("authoriser_margecredit", ""))
                    return;

                // The dialog result decides the path: annule stops here, renverserEtCopier adds
                // the copy branch further down, and any other value only reverses.
                frmMsgRenverserFacture msg = new frmMsgRenverserFacture(facturation.Numero);
                msg.ShowDialog();
                if (msg.ActionPosee == frmMsgRenverserFacture.Action.annule)
                    return;

                // Opened after every prompt, so the database transaction never stays open while
                // waiting on the user.
                using (MySqlTransaction sqlTransaction = helper.MySqlCommande.Connection.BeginTransaction()) {
                    // MySqlConnector requires a command that runs on a connection with an active
                    // transaction to reference that transaction; every call below reuses this
                    // command.
                    helper.MySqlCommande.Transaction = sqlTransaction;
                    // Called with the command, so the check runs inside the open transaction;
                    // returning here leaves the using block, which disposes the transaction before
                    // anything has been written.
                    if (!VerifierTransactionAJour2(helper.MySqlCommande, false))
                        return;
                    // Restored to the default cursor after the form reloads at the end.
                    this.Cursor = Cursors.AppStarting;

                    // Flags the original invoice inside the same transaction, so the flag is kept
                    // only if the whole reversal commits.
                    facturation.UpdateRenverser(helper.MySqlCommande);

                    // Audit entry on the original transaction recording the reversal of this
                    // invoice number.
                    SuiviTransaction.Entete suiviRenverser = new SuiviTransaction.Entete(helper.MySqlCommande, DateTime.Now, transactionEnCours.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.factureRenverse, transactionEnCours.IdSuccursale, facturation.Numero);
                    suiviRenverser.Facture = facturation.Numero;
                    suiviRenverser.Insert2(helper.MySqlCommande);

                    // The reversing transaction belongs to the same client and is built from
                    // transactionEnCours as a factureDirecte.
                    Transaction creditDebit = Methodes.CreateNewTransaction(helper.MySqlCommande, 
                        transactionEnCours.IdClient, 
                        transactionEnCours, 
                        Transaction.TypeDeTransaction.factureDirecte);
                    // The invoice row starts with zero amounts and takes the next invoice number
                    // from the counter read and incremented through this command.
                    Entites.Transaction.Facture facture = new Entites.Transaction.Facture(0, creditDebit.IdTransaction, Parametre.GetProchainNoFactureEtIncrementerAvecMySqlTransaction(helper.MySqlCommande).ToString(), null, DateTime.Now, 0m, 0m, 0m, string.Empty, string.Empty, null, default(Entites.Transaction.Facture.TypeDeFacture), null, null, 0);
                    facture.Insert2(helper.MySqlCommande);                    
                    // Audit entry recording the creation of the reversing transaction under its
                    // new invoice number.
                    SuiviTransaction.Entete suiviNouvelleTransaction = new SuiviTransaction.Entete(helper.MySqlCommande, DateTime.Now, creditDebit.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.nouvelleTransaction, creditDebit.IdSuccursale, facture.Numero);
                    suiviNouvelleTransaction.Facture = facture.Numero;
                    suiviNouvelleTransaction.Insert2(helper.MySqlCommande);
                    // Receives both the original invoice (facturation) and the new one (facture),
                    // plus the dialog action and a true flag; the copy branch calls it with false.
                    Methodes.CreateNewTransactionLine(helper.MySqlCommande, transactionEnCours.Reference, creditDebit, facturation, facture, msg.ActionPosee, true, Auth.IdSuccursale);
                    // The balance returned here is stored in the daily record below.
                    decimal balanceUsager = Methodes.CreateNewCustomerEntry(helper.MySqlCommande, creditDebit, facture, facturation);
                    // Cost is read after the lines are inserted; the query uses the same
                    // transaction, so it sees those uncommitted rows.
                    decimal cout = Singleton.GetInstance.GetDatabase2.GetFacturation.GetCoutTotalParTransaction(helper.MySqlCommande, creditDebit.IdTransaction);
                    // Daily record for the reversing transaction, tagged factureRenverser, with
                    // the cost and balance just computed.
                    Transaction.DuJour duJourCreditDebit = new Transaction.DuJour(0, creditDebit.IdTransaction, DateTime.Now, cout, balanceUsager, creditDebit.TypeTransaction, Transaction.DuJour.ActionPosee.factureRenverser, creditDebit.IdSuccursale);
                    duJourCreditDebit.Insert2(helper.MySqlCommande, null, null);

                    // Copy branch: a new facture-type transaction for the client picked in the
                    // dialog, which may differ from the original invoice's client.
                    if (msg.ActionPosee == frmMsgRenverserFacture.Action.renverserEtCopier)
                    {                        
                        Transaction newPreviousTransac = Methodes.CreateNewTransaction(helper.MySqlCommande,
                            msg.ClientSelectionne.IdClient,
                            transactionEnCours,
                            Transaction.TypeDeTransaction.facture);
                        // Like the reversing invoice, it draws the next invoice number, but it
                        // also carries over RetenueContractuelle from the original invoice.
                        Entites.Transaction.Facture newFacture = new Entites.Transaction.Facture(0, newPreviousTransac.IdTransaction, Parametre.GetProchainNoFactureEtIncrementerAvecMySqlTransaction(helper.MySqlCommande).ToString(), null, DateTime.Now, 0m, 0m, 0m, string.Empty, string.Empty, null, default(Entites.Transaction.Facture.TypeDeFacture), null, facturation.RetenueContractuelle, 0);
                        newFacture.Insert2(helper.MySqlCommande);                        
                        SuiviTransaction.Entete suiviNewPreviousTransaction = new SuiviTransaction.Entete(helper.MySqlCommande, DateTime.Now, newPreviousTransac.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.nouvelleTransaction, newPreviousTransac.IdSuccursale, newFacture.Numero);
                        suiviNewPreviousTransaction.Facture = newFacture.Numero;
                        suiviNewPreviousTransaction.Insert2(helper.MySqlCommande);                        
                        // Here the reversing invoice is the source, the copy is the target, and
                        // the original invoice is passed last; the false flag differs from the
                        // reversal call.
                        Methodes.CreateNewTransactionLine(helper.MySqlCommande, transactionEnCours.Reference, newPreviousTransac, facture, newFacture, frmMsgRenverserFacture.Action.renverserEtCopier, false, Auth.IdSuccursale, facturation);
                        // Customer entry for the copy, built against the original invoice; its
                        // balance goes into the copy's daily record.
                        decimal balanceUsagerPrevious = Methodes.CreateNewCustomerEntry(helper.MySqlCommande, newPreviousTransac, newFacture, facturation);
                        decimal newPreviousTransacCost = Singleton.GetInstance.GetDatabase2.GetFacturation.GetCoutTotalParTransaction(helper.MySqlCommande, newPreviousTransac.IdTransaction);
                        // The copy's daily record is tagged nouveauDetail rather than
                        // factureRenverser.
                        Transaction.DuJour duJourNewPreviousTransac = new Transaction.DuJour(0, newPreviousTransac.IdTransaction, DateTime.Now, newPreviousTransacCost, balanceUsagerPrevious, newPreviousTransac.TypeTransaction, Transaction.DuJour.ActionPosee.nouveauDetail, newPreviousTransac.IdSuccursale);
                        duJourNewPreviousTransac.Insert2(helper.MySqlCommande, null, null);
                    }   
                    // Only this call makes the writes permanent; the reversal, the counter
                    // increments and the optional copy are committed together.
                    sqlTransaction.Commit();
                    // The form reloads on the reversing transaction, not on the copy.
                    refTransac = creditDebit.Reference;
                }
                helper.MySqlCommande.Connection.Close();
            }
            // Puts the new reference in txtReference, marks it modified and runs its validation
            // handler directly, so the form displays the reversing transaction.
            isModify = false;
            txtReference.Text = refTransac.ToString();
            txtReference.Modified = true;
            txtReference_Validating(null, null);
            this.Cursor = Cursors.Default;            
        }

        /// <summary>
        /// Cancels the current transaction according to typeEnCours: quotations after one
        /// confirmation, sales orders only when no blocking condition holds, and invoices never.
        /// Other types do nothing once the checks pass.
        /// </summary>
        private void qitmAnnulerTransaction_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // If the transaction changed since it was loaded, the form is refreshed and nothing is
            // cancelled.
            if (!VerifierTransactionAJour())
            {
                RafraichirTransaction();
                return;
            }

            // The permission check comes before any prompt, so an unauthorised user never sees the
            // confirmation.
            if (!frmAutorisation.Autoriser("AnnulerFacture", ""))
                return;

            if (typeEnCours == Transaction.TypeDeTransaction.soumission)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "Do you want to cancel this quotation ?";
                else
                    msg = "Désirez-vous annuler cette soumission ?";
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;
                
                // Sets the stored type to cancelled and clears the import link when one exists.
                transactionEnCours.UpdateTypeTransaction(Transaction.TypeDeTransaction.annule, null, null);
                if (transactionEnCours.IdEntiteImporte != null)
                    transactionEnCours.UpdateIdEntiteImporte(null, null, null);
                
                // Keeps the form's own type in step with the stored one for the later display
                // calls.
                typeEnCours = Transaction.TypeDeTransaction.annule;
                // Audit entry recording the cancellation.
                SuiviTransaction.Entete suiviAnnulerSoumission = new SuiviTransaction.Entete(System.DateTime.Now, transactionEnCours.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.annulerTransaction, transactionEnCours.IdSuccursale, false, null, null);
                suiviAnnulerSoumission.Insert();
                this.Cursor = Cursors.AppStarting;
                
                // Distributed-catalogue module: every line of the transaction is re-read from the
                // database and passed to TraiterDemandeModificationAnnulation on a separate
                // connection, which is closed and disposed afterwards.
                if (Singleton.GetInstance.GetModuleCatalogueDistribueActif)
                {
                    Connexion helper = new Connexion(true);
                    helper.MySqlCommande.Connection.Open();
                    List<Transaction.Detail> lstLigneACommander = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDetailParTransac(helper.MySqlCommande, transactionEnCours.IdTransaction);
                    lstLigneACommander.ForEach(d => Methodes.TraiterDemandeModificationAnnulation(helper.MySqlCommande, false, true, d.IdLigneTransaction));
                    helper.MySqlCommande.Connection.Close();
                    helper.Dispose();                    
                }
                // CRM: completes the system notes for the transaction, updates the matching
                // activity when GetActiviteParCtc returns one, then refreshes the notes table.
                if (Singleton.GetInstance.GetCrmActif)
                {
                    Singleton.GetInstance.GetDatabase.GetClient.CompleterNotesSystemeSurTransactionAnnule(transactionEnCours.IdTransaction);
                    Activite rendezVous = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(transactionEnCours.IdClient, transactionEnCours.IdTransaction, 2, 1);
                    if (rendezVous != null)
                    {
                        Singleton.GetInstance.GetDatabase.GetCrm.UpdateActivite(rendezVous);
                    }
                    remplirTblNoteMessage(true);
                }
                // Switches the display to the cancelled state and unlocks the fields.
                AfficherAnnuler();
                DebloquerChamps(new Parametre(null, null, true));
                this.Cursor = Cursors.Default;
            }
            else if (typeEnCours == Transaction.TypeDeTransaction.bonDeVente)
            {
                // Four blocking conditions are computed first and reported in a fixed priority
                // order (invoiced, reserved, delivered, in processing), so only the first one that
                // applies produces a message.
                string msg;
                bool transactionFacturee = false;
                bool transactionEnReservation = false;
                bool transactionEnLivraison = false;                
                bool transactionEnTraitement = false;
                if (Singleton.GetInstance.GetDatabase.GetFacturation.GetLstFacturesParTransaction(transactionEnCours.IdTransaction).Count > 0)
                    transactionFacturee = true;
                if (Singleton.GetInstance.GetDatabase.GetFacturation.TransactionAvecReserve(transactionEnCours.IdTransaction))
                    transactionEnReservation = true;
                List<Transaction.Detail> lstLigne = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstDetailParTransac(transactionEnCours.IdTransaction);
                // A line counts as delivered when QteExpedie has a value above zero; a null
                // quantity counts as not shipped.
                if (lstLigne.Count(d => d.QteExpedie != null && d.QteExpedie.Value > decimal.Zero) > 0)
                    transactionEnLivraison = true;
                // Reads the form's lstDetail, not lstLigne, and looks for a current status of
                // aTransferer or aCommander.
                if (lstDetail.Count(d => d.StatutEnCours != null && d.StatutEnCours.Exists(dd => dd == Transaction.Detail.Statut.aTransferer ||dd == Transaction.Detail.Statut.aCommander)) > 0)
                    transactionEnTraitement = true;
                if (transactionFacturee)
                {
                    if (Langue.IsAnglais())
                        msg = "You can not cancel this purchase agreement since some lines are invoiced";
                    else
                        msg = "Vous ne pouvez pas annuler ce bon de vente puisque certaines lignes sont facturées";
                    MessageBox.Show(msg, "Attention");
                }
                else if (transactionEnReservation)
                {
                    if (Langue.IsAnglais())
                        msg = "You can not cancel this purchase agreement since some lines are reserved";
                    else
                        msg = "Vous ne pouvez pas annuler ce bon de vente puisque certaines lignes sont réservées";
                    MessageBox.Show(msg, "Attention");
                }
                else if (transactionEnLivraison)
                {
                    if (Langue.IsAnglais())
                        msg = "You can not cancel this purchase agreement since some lines are delivered";
                    else
                        msg = "Vous ne pouvez pas annuler ce bon de vente puisque certaines lignes sont livrées";
                    MessageBox.Show(msg, "Attention");
                }                
                else if (transactionEnTraitement)
                {
                    if (Langue.IsAnglais())
                        msg = "You cannot cancel this purchase agreement as some lines are being processed. You must cancel the ongoing processing.";
                    else
                        msg = "Vous ne pouvez pas annuler ce bon de vente puisque certaines lignes sont en traitement. Vous devez annuler les traitements en cours.";
                    MessageBox.Show(msg, "Attention");
                }
                else
                {
                    // Payments block cancellation only when their amounts add up to a nonzero
                    // value; a payment of 50 and a refund of -50 sum to zero and lead to a
                    // confirmation prompt instead.
                    List<Transaction.Paiement> paiements = Singleton.GetInstance.GetDatabase.GetPaiementClient.GetLstPaiementsParTransac(transactionEnCours.IdTransaction);
                    if (paiements.Count > 0 && paiements.Sum(p => p.Montant) != decimal.Zero)
                    {
                        if (Langue.IsAnglais())
                            msg = "You can not cancel this purchase agreement since there are one or more payments made";
                        else
                            msg = "Vous ne pouvez pas annuler ce bon de vente puisqu'il y a un ou plusieurs paiements effectués";
                        MessageBox.Show(msg, "Attention");
                    }
                    else
                    {
                        if (paiements.Count > 0 && paiements.Sum(p => p.Montant) == decimal.Zero)
                        {
                            if (Langue.IsAnglais())
                                msg = "There are one or more payments to this transaction. Would you like to continue?";
                            else
                                msg = "Il y a un ou plusieurs paiements à cette transaction. Désirez-vous continuer?";
                            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                return;
                        }

                        // The confirmation wording depends on whether an online order id above
                        // zero is linked.
                        if (transactionEnCours.IdCommandeEnLigne.HasValue && transactionEnCours.IdCommandeEnLigne.Value > 0)
                        {
                            if (Langue.IsAnglais())
                                msg = "Do you want to cancel this online order?";
                            else
                                msg = "Désirez-vous annuler cette commande en ligne?";
                        }
                        else
                        {
                            if (Langue.IsAnglais())
                                msg = "Do you want to cancel this purchase agreement?";
                            else
                                msg = "Désirez-vous annuler ce bon de vente?";
                        }                            
                        if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                            return;
                        // Same sequence as the quotation branch: change the type, clear the import
                        // link, update typeEnCours and log the cancellation.
                        transactionEnCours.UpdateTypeTransaction(Transaction.TypeDeTransaction.annule, null, null);
                        if (transactionEnCours.IdEntiteImporte != null)
                            transactionEnCours.UpdateIdEntiteImporte(null, null, null);
                        typeEnCours = Transaction.TypeDeTransaction.annule;
                        SuiviTransaction.Entete suiviAnnulerBDV = new SuiviTransaction.Entete(System.DateTime.Now, transactionEnCours.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.annulerTransaction, transactionEnCours.IdSuccursale, false, null, null);
                        suiviAnnulerBDV.Insert();

                        // A nonzero subtotal produces a daily entry that negates cost and
                        // subtotal: with a cost of 80.00 and a subtotal of 120.00, the entry
                        // records -80.00 and -120.00 under type annule. A zero subtotal records
                        // nothing.
                        GetDatabase.StructTotaux totaux = Singleton.GetInstance.GetDatabase.GetFacturation.GetTotaux(transactionEnCours.IdTransaction);
                        if (totaux.soustotal != decimal.Zero)
                        {
                            decimal cout = Singleton.GetInstance.GetDatabase.GetFacturation.GetCoutTotalParTransaction(transactionEnCours.IdTransaction);
                            Transaction.DuJour duJour = new Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, cout * -1m, totaux.soustotal * -1m, Transaction.TypeDeTransaction.annule, Transaction.DuJour.ActionPosee.annulerTransaction, transactionEnCours.IdSuccursale);
                            duJour.Insert();
                        }

                        if (Singleton.GetInstance.GetModuleCatalogueDistribueActif)
                        {
                            Connexion helper = new Connexion(true);
                            helper.MySqlCommande.Connection.Open();
                            // Uses lstLigne, the list read before the blocking checks, for the
                            // catalogue cancellation requests.
                            lstLigne.ForEach(d=> Methodes.TraiterDemandeModificationAnnulation(helper.MySqlCommande, false, true, d.IdLigneTransaction));
                            helper.MySqlCommande.Connection.Close();
                            helper.Dispose();
                        }

                        if (Singleton.GetInstance.GetCrmActif)
                        {
                            Singleton.GetInstance.GetDatabase.GetClient.CompleterNotesSystemeSurTransactionAnnule(transactionEnCours.IdTransaction);
                            Activite rendezVous = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(transactionEnCours.IdClient, transactionEnCours.IdTransaction, 2, 1);
                            if (rendezVous != null)
                            {
                                Singleton.GetInstance.GetDatabase.GetCrm.UpdateActivite(rendezVous);
                            }
                            remplirTblNoteMessage(true);
                        }

                        // For a linked online order, the store order is fetched and cancelled;
                        // when the fetch returns null, no remote cancel is attempted.
                        if (transactionEnCours.IdCommandeEnLigne.HasValue && transactionEnCours.IdCommandeEnLigne.Value > 0)
                        {
                            var shopifyOrder = Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetOrder(transactionEnCours.IdCommandeEnLigne.Value, transactionEnCours.BoutiqueDeLaCommandeEnLigne);
                            if (shopifyOrder != null) Singleton.GetInstance.GetDatabase.GetShopifyAPI.CancelOrder(shopifyOrder, transactionEnCours.BoutiqueDeLaCommandeEnLigne);                                
                        }

                        AfficherAnnuler();
                        DebloquerChamps(new Parametre(null, null, true));
                    }
                }                
            }
            else if (typeEnCours == Transaction.TypeDeTransaction.facture || typeEnCours == Transaction.TypeDeTransaction.factureDirecte)
            {
                // Invoices of either type cannot be cancelled; the message points to a credit note
                // instead.
                string msg;
                if (Langue.IsAnglais())
                    msg = "You can't cancel an invoice. You must apply a credit note.";
                else
                    msg = "Vous ne pouvez pas annuler une facture. Vous devez appliquer une note de crédit.";
                MessageBox.Show(msg, "Attention");
            }
        }

        /// <summary>
        /// Virtual-mode handler: the grid asks for each cell, and the value comes from
        /// lstAppelService at the same row index. Indexes outside the list, such as the new-row
        /// placeholder, leave the cell empty.
        /// </summary>
        private void dgvAppelService_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= lstAppelService.Count)
                return;
            Transaction.VmAppelService appel = lstAppelService[e.RowIndex];
            switch (dgvAppelService.Columns[e.ColumnIndex].Name)
            {
                case "ColNumeroAS":
                    e.Value = appel.Numero;
                    break;
                case "ColDateAS":
                    // Formatted as a short date in the current culture.
                    e.Value = appel.Date.ToShortDateString();
                    break;
                case "ColStatutAS":
                    e.Value = appel.Statut;
                    break;
                case "ColTypeAS":
                    // The type text follows the interface language.
                    if (Langue.IsAnglais())
                        e.Value = appel.TypeAn;
                    else
                        e.Value = appel.TypeFr;
                    break;
                case "ColDescriptionAS":
                    e.Value = appel.Description;
                    break;
            }
        }

        /// <summary>
        /// Links another transaction to the current one by its reference number. Blank text is
        /// ignored. Non-numeric text or an unknown reference highlights the box and refocuses it.
        /// The current transaction and existing links are refused with a message. Otherwise the
        /// link is saved and the grid refreshed.
        /// </summary>
        private void txtReferenceTransacAssoc_Validating(object sender, CancelEventArgs e)
        {
            if (String.IsNullOrWhiteSpace(txtReferenceTransacAssoc.Text))
                return;

            int reference;
            try
            {
                // Leading and trailing spaces are trimmed before parsing; a FormatException is
                // handled as invalid input below.
                reference = Convert.ToInt32(txtReferenceTransacAssoc.Text.Trim());
            }
            catch (System.FormatException)
            {
                txtReferenceTransacAssoc.BackColor = Util.GetCouleurTextbox;
                txtReferenceTransacAssoc.Focus();
                txtReferenceTransacAssoc.SelectAll();
                return;
            }

            // A transaction cannot be associated with itself.
            if (transactionEnCours.Reference == reference)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "You can not add the current transaction as an associated transaction";
                else
                    msg = "Vous ne pouvez pas ajouter la transaction en cours comme étant une transaction associée";
                MessageBox.Show(msg, "Attention");
                txtReferenceTransacAssoc.ResetText();
                return;
            }

            Transaction transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(reference);
            if (transaction == null)
            {
                txtReferenceTransacAssoc.BackColor = Util.GetCouleurTextbox;
                txtReferenceTransacAssoc.Focus();
                txtReferenceTransacAssoc.SelectAll();
                return;
            }

            // The pair is built as (current id, other id), and Exist is checked first so the same
            // link is not inserted twice.
            Transaction.Extra transacAssoc = new Transaction.Extra(transactionEnCours.IdTransaction, transaction.IdTransaction);
            if (transacAssoc.Exist())
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "This transaction is already associated";
                else
                    msg = "Cette transaction est déjà associée";
                MessageBox.Show(msg, "Attention");
                txtReferenceTransacAssoc.ResetText();
                return;
            }

            // After saving, the box is cleared and the associated-transaction grid is reloaded
            // from RemplirTblTransactionExtra.
            transacAssoc.Insert();
            txtReferenceTransacAssoc.ResetText();
            RemplirTblTransactionExtra();
        }

        private void txtReferenceTransacAssoc_TextChanged(object sender, EventArgs e)
        {
            // Typing removes the highlight that Validating applies on bad input.
            txtReferenceTransacAssoc.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Virtual-mode handler for the associated-transaction grid, reading lstTransacExtra by row
        /// index with the same bounds guard as the service-call grid.
        /// </summary>
        private void dgvTransacAssoc_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= lstTransacExtra.Count)
                return;
            Transaction.Extra.VM transacAssoc = lstTransacExtra[e.RowIndex];
            switch (dgvTransacAssoc.Columns[e.ColumnIndex].Name)
            {
                case "ColReferenceTA":
                    e.Value = transacAssoc.Reference;
                    break;
                case "ColDateTransacTA":
                    e.Value = transacAssoc.DateTransac.ToShortDateString();
                    break;
                case "ColFactureTA":
                    e.Value = transacAssoc.Facture;
                    break;
                case "ColDateFactureTA":
                    // A date equal to DateTime's default (year 1) means there is no invoice date,
                    // so the cell stays blank.
                    if (transacAssoc.DateFacture.Date != new DateTime(1,1,1))
                        e.Value = transacAssoc.DateFacture.ToShortDateString();
                    break;
                case "ColClientTA":
                    e.Value = transacAssoc.Client;
                    break;
                case "ColVendeurTA":
                    e.Value = transacAssoc.Vendeur;
                    break;
                // Each rate is applied to the taxable subtotal and rounded to 2 decimals away from
                // zero on its own, then the non-taxable amount is added. Example: 100.05 at 0.05
                // gives 5.0025, rounded to 5.00; 100.05 at 0.09975 gives 9.9799875, rounded to
                // 9.98; adding 10.00 non-taxable gives 125.03, shown as currency in the current
                // culture.
                case "ColTotalTA":
                    decimal total = transacAssoc.STTaxable;
                    total += Math.Round(transacAssoc.STTaxable * transacAssoc.Taux1, 2, MidpointRounding.AwayFromZero);
                    total += Math.Round(transacAssoc.STTaxable * transacAssoc.Taux2, 2, MidpointRounding.AwayFromZero);
                    total += transacAssoc.STNonTaxable;
                    e.Value = total.ToString("C");
                    break;
                case "ColTypeTransacTA":
                    e.Value = transacAssoc.TypeTransactionToString();
                    break;
            }
        }

        /// <summary>
        /// Opens a new sales-order form modally with IdTransactionInitiale set to the current
        /// transaction, then reloads the associated list once that form closes.
        /// </summary>
        private void btnBonDeVenteExtra_Click(object sender, EventArgs e)
        {
            frmTransaction2 frm = new frmTransaction2(Transaction.TypeDeTransaction.bonDeVente, 0, 0);
            frm.IdTransactionInitiale = transactionEnCours.IdTransaction;
            frm.ShowDialog();
            RemplirTblTransactionExtra();
        }

        /// <summary>
        /// Same as the sales-order button but opens a direct invoice.
        /// </summary>
        private void btnFactureExtra_Click(object sender, EventArgs e)
        {
            frmTransaction2 frm = new frmTransaction2(Transaction.TypeDeTransaction.factureDirecte, 0, 0);
            frm.IdTransactionInitiale = transactionEnCours.IdTransaction;
            frm.ShowDialog();
            RemplirTblTransactionExtra();
        }

        /// <summary>
        /// Collects the lines checked for measuring that are not yet measured and opens frmMesure
        /// on them; with none, it opens frmMesure for the whole transaction. The transaction is
        /// refreshed afterwards either way.
        /// </summary>
        private void qitmMesurer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Finishes any pending new line and commits the grid edit first, so the Mesurer check
            // boxes read below are current.
            if (detailEnCours != null)
                ReinitialiserNouvelleLigne(string.Empty, true);
            if (dgvDetail.IsCurrentCellDirty)
                dgvDetail.EndEdit();

            List<Transaction.Detail> lstCocher = new List<Transaction.Detail>();
            if (lstDetail != null)
                lstCocher = lstDetail.FindAll(d => d.Mesurer && !d.EstMesurer()).ToList();
            // For each checked set line whose set id is not in lstIdTransactionEnsembleOuvert,
            // adds that set's detail lines from lstLignesEnsembleDetail that PeutSelectionne
            // allows for the Mesurer column.
            foreach (var dtl in lstCocher.FindAll(d => d.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble && d.Mesurer && d.IdTransactionEnsemble != null))
            {
                if (lstIdTransactionEnsembleOuvert.Contains(dtl.IdTransactionEnsemble.Value))
                    continue;
                lstLignesEnsembleDetail.FindAll(dt=>dt.IdTransactionEnsemble == dtl.IdTransactionEnsemble && dt.TypeLigne == Transaction.Detail.TypeDeLigne.detail).ForEach(d =>
                {
                    if(PeutSelectionne(d, ColMesurer.Name))
                {
                        lstCocher.Add(d);
                }
                });
            }
            // Set header lines are dropped, so only detail lines are sent for measuring.
            lstCocher.RemoveAll(d=> d.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble);
            if (lstCocher.Count > 0)
            {
                List<Entites.MesuresSurface.Detail> lstDetailMesure = new List<Entites.MesuresSurface.Detail>();
                foreach (var d in lstCocher)
                {
                    // Each line is copied into a new measurement detail with id 0; a null sold
                    // quantity becomes 0 and a null set id becomes 0.
                    Entites.MesuresSurface.Detail detailMesure = new Entites.MesuresSurface.Detail(0, d.IdLigneTransaction);
                    detailMesure.Ligne = d.Ligne;
                    detailMesure.Description = d.Description;
                    detailMesure.QteCommande = (d.QteVendue.HasValue) ? d.QteVendue.Value : 0m;
                    detailMesure.Notes = d.Note;
                    detailMesure.Pieces = d.Piece;
                    detailMesure.UM = d.UM;
                    detailMesure.IdTransactionEnsemble = (d.IdTransactionEnsemble != null) ? d.IdTransactionEnsemble.Value : 0;
                    lstDetailMesure.Add(detailMesure);
                }
                
                frmMesure frm = new frmMesure(lstDetailMesure, transactionEnCours);
                frm.ShowDialog();
            }
            else
            {
                frmMesure frm = new frmMesure(transactionEnCours);
                frm.ShowDialog();
            }
            // Refreshes the transaction after the measurement dialog closes, whichever dialog was
            // shown.
            qitmRafraichir_MenuItemActivated(null, null);
        }
    }
}
