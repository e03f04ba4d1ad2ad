/*
 * Migrates records read from an external accounting source through Data.acombax into local
 * entities. Open deposits become sale transactions with a deposit payment and a GL entry, and
 * supplier direct-deposit emails and customer payment emails become contacts. Supplier invoices
 * get their external number recorded or their GL flag cleared, and reconciliation sessions become
 * bank reconciliations linked to journal lines. Every method follows one shape: load local lists
 * once, set the dev key and log in, build QueryParameters with includes or filters, read, then
 * loop with in-memory Find lookups while SetMax, SetProgress and SetQuantite drive the progress
 * display. Each method logs in itself, so none depends on another having run first.
 */
using WELMEVEX.Acomba.PocoContext;
using MySqlConnector;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Entites.Parametre;

namespace RENSATIX
{
    public partial class frmImportation : Form
    {
        /// <summary>
        /// Turns each external receipt of type "020_DEPOSIT" that still has a balance into a local
        /// sale transaction, a deposit payment for that balance, one payment detail line and a GL
        /// entry. Clients, periods, receivables and payment modes are loaded once so each receipt
        /// is matched in memory by number or name.
        /// </summary>
        private void MigrerSeulementDepot()
        {
            List<Comptabilite.Client> lstClient = Singleton.GetInstance.GetDatabase.GetClient.GetLstClient();

            List<Comptabilite.Exercice.Periode> lstPeriode = Singleton.GetInstance.GetDatabase.GetExercice.GetLstPeriode();

            List<Comptabilite.Recevable> lstRecevables = Singleton.GetInstance.GetDatabase.GetRecevable.GetLstRecevables();

            List<Comptabilite.ModePaiement> lstModePaiement = Singleton.GetInstance.GetDatabase.GetModePaiement.GetLstModePaiement(false);

            // Built once and passed to every GenererInscriptionPaiementClient call in the loop.
            Entites.Parametre.Comptabilite parametreCompta = new Entites.Parametre.Comptabilite(null, null);


            Data.acombax.DevKey = "ACOMBA_DEV_KEY";
            Data.acombax.Login("supervisor", "supervisor", new Parametre(null, null, true).SocieteAcomba);

            // The includes load customer, lines, receivable setup and payment mode with each
            // receipt, because the loop reads Customer.Number, ARAccountingSetup.Number and the
            // PaymentMode names.
            var param = new WELMEVEX.QueryParameters<ARReceipt>();

            param.AddInclude(q => q.Customer);
            param.AddInclude(q => q.TransactionLines);
            param.AddInclude(q => q.ARAccountingSetup);
            param.AddInclude(q => q.PaymentMode);

            List<ARReceipt> arInvoice = new List<ARReceipt>();

            // A failed read shows the message and returns before anything is written locally.
            try
            {
                arInvoice = Data.acombax.Read(param).ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            // Only deposits not fully used are migrated. For example, Amount 500 with UsedAmount
            // 500 is skipped, while UsedAmount 200 leaves 300 to carry over. This count is the
            // progress bar maximum.
            int toMigrate = arInvoice.Count(p => p.ReceiptType == "020_DEPOSIT" && p.UsedAmount < p.Amount);
            int count = 0;
            SetMax(toMigrate);

            foreach (ARReceipt depot in arInvoice.FindAll(p => p.ReceiptType == "020_DEPOSIT" && p.UsedAmount < p.Amount))
            {

                count++;
                var client = lstClient.Find(c => c.Numero == depot.Customer.Number);
                // The period is the one whose Debut to Fin range, compared by date only, contains
                // the deposit date. With no match, idperiode stays 0.
                var periode = lstPeriode.Find(p => depot.Date.Date >= p.Debut.Date && depot.Date.Date <= p.Fin.Date);
                var recevable = lstRecevables.Find(r => r.Numero == depot.ARAccountingSetup.Number);

                // The payment mode matches case-insensitively on either of the receipt mode's two
                // names, Name_0 or Name_1.
                var modePaie = lstModePaiement.Find(m => m.Nom.ToUpper() == depot.PaymentMode.Name_0.ToUpper() || m.Nom.ToUpper() == depot.PaymentMode.Name_1.ToUpper());
                int idperiode = 0;
                if (periode != null) idperiode = periode.IdPeriode;

                // The number comes from GetProchainTransactionEtIncrementer, so each migrated
                // deposit consumes the next transaction number in sequence.
                Entites.Transaction trans = new Entites.Transaction(0, Entites.Parametre.GetProchainTransactionEtIncrementer(), Singleton.GetInstance.SuccursaleActive.numero,
                Auth.Usager.Id, client.IdClient, Entites.Transaction.TypeDeTransaction.bonDeVente, depot.Date);
                // The two ship-to lines mark the transaction as an open deposit created by the
                // migration.
                trans.ExpedieA1 = "DÉPÔT EN COURS";
                trans.ExpedieA2 = "PROVIENT DE LA MIGRATION";
                trans.IdRecevable = recevable.IdRecevable;

                trans.IdTaxeGroupe = recevable.IdGroupeTaxeDefaut;

                // The insert must come before the payment is built, since the payment takes
                // trans.IdTransaction.
                trans.Insert();

                // The amount is the unused balance (Amount - UsedAmount), typed as depot, and it
                // keeps the receipt's HasGLImpact and IsCommitedToGL flags.
                Entites.Transaction.Paiement transPaiement = new Entites.Transaction.Paiement(0, 0, client.IdClient, recevable.IdRecevable,
                trans.IdTransaction, null, modePaie.IdModePaiement, Auth.IdSuccursale, false, depot.Date, depot.Amount - depot.UsedAmount,
                null, 0m, null, 0, Auth.Usager.Id, Entites.Transaction.Paiement.Type.depot, idperiode, string.Empty, null, depot.HasGLImpact, depot.IsCommitedToGL, 0);

                transPaiement.Insert();

                // The detail ties the payment to the transaction for the same balance and keeps
                // the external receipt number as its reference.
                Entites.Transaction.Paiement.Detail lignePaiement = new Entites.Transaction.Paiement.Detail(0, transPaiement.IdPaiement, trans.IdTransaction,
                null, null, depot.Amount - depot.UsedAmount, null, depot.Number);

                lignePaiement.Insert();

                // The GL account for the entry comes from the receivable's configuration for this
                // payment mode, looked up with the ids of the payment just inserted.
                Comptabilite.Recevable.ModePaiement reference = Singleton.GetInstance.GetDatabase.GetRecevable.GetModePaiementParIdMPEtIdRec(transPaiement.IdModePaiement, transPaiement.IdRecevable);
                var compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(reference.IdCompteGL);

                MethodesComptabilite.GenererInscriptionPaiementClient(transPaiement, parametreCompta, compte, null);

                SetProgress(count);
                SetQuantite(count.ToString() + "/" + arInvoice.Count.ToString());
            }
        }

        /// <summary>
        /// For each external supplier, reads the email operations of type "020_DIRECTDEPOSIT" for
        /// every contact email and inserts one local supplier contact of type depotDirect per
        /// operation found. Unlike the deposit migration, the supplier read here has no try/catch.
        /// </summary>
        private void MigrerContactDepotDirect()
        {
            Data.acombax.DevKey = "ACOMBA_DEV_KEY";
            Data.acombax.Login("supervisor", "supervisor", new Parametre(null, null, true).SocieteAcomba);

            var param = new WELMEVEX.QueryParameters<Supplier>();

            param.AddInclude(q => q.Contact);
            param.AddInclude(q => q.Contact.Emails);

            List<Supplier> toRead = Data.acombax.Read(param).ToList();
            int toDownload = 0;
            SetMax(toRead.Count);
            foreach (Supplier supplier in toRead)
            {
                foreach (Email email in supplier.Contact.Emails)
                {
                    // One query per email, filtered on both email id and operation type.
                    var param1 = new WELMEVEX.QueryParameters<EMailOperation>();
                    param1.AddWhere(q => q.EmailId == email.Id && q.Type == "020_DIRECTDEPOSIT");
                    List<EMailOperation> me = Data.acombax.Read(param1).ToList();

                    foreach (var mail in me)
                    {

                        // The local supplier is looked up by external supplier number inside the
                        // innermost loop, once per matching operation.
                        Comptabilite.Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(supplier.Number);
                        Comptabilite.Fournisseur.Contact contact = new Comptabilite.Fournisseur.Contact(0, fournisseur.IdFournisseur, String.Empty, String.Empty, String.Empty, email.Address, Parametre.TypeContact.depotDirect);
                        contact.Insert();
                    }
                }
                // Progress advances once per supplier, whatever the number of emails or
                // operations.
                toDownload++;
                SetProgress(toDownload);
                SetQuantite(toDownload.ToString() + "/" + toRead.Count.ToString());
            }
        }

        /// <summary>
        /// Gives each local client that matches by number a contact of type comptabilite for every
        /// customer email of type "EmailType.Payments". An existing contact with the same address,
        /// compared case-insensitively, is retyped, and otherwise a new contact is inserted.
        /// </summary>
        private void MigrerContactClientEtatDeCompte()
        {
            var lstClient = Singleton.GetInstance.GetDatabase.GetClient.GetLstClient();
            var listContact = Singleton.GetInstance.GetDatabase.GetClient.GetLstContactsAll();

            Data.acombax.DevKey = "ACOMBA_DEV_KEY";
            Data.acombax.Login("supervisor", "supervisor", new Parametre(null, null, true).SocieteAcomba);

            var param = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Customer>();
            param.AddInclude(q => q.Contact);
            param.AddInclude(q => q.Contact.Emails);

            List<WELMEVEX.Acomba.PocoContext.Customer> lstAcombaCustomer = Data.acombax.Read(param).ToList();

            int toDownload = 0;
            SetMax(lstAcombaCustomer.Count);
            foreach (var client in lstAcombaCustomer)
            {
                toDownload++;
                Comptabilite.Client client_rensatix = lstClient.Find(c => c.Numero == client.Number);
                SetProgress(toDownload);
                SetQuantite(toDownload.ToString() + "/" + lstAcombaCustomer.Count.ToString());
                // Customers with no local client of the same number still advance progress but are
                // otherwise skipped.
                if (client_rensatix == null)
                    continue;
                foreach (var email in client.Contact.Emails)
                {
                    if (email.TypeId != "EmailType.Payments") continue;

                    // Contacts inserted in this loop are not added to listContact, so later emails
                    // for the same client are matched only against contacts that existed before
                    // the run.
                    var matchingContact = listContact.Find(c => c.IdClient == client_rensatix.IdClient && c.Courriel != null && c.Courriel.ToUpper() == email.Address.ToUpper());

                    // Three outcomes: a contact already of type comptabilite is left as is, a
                    // contact of another type is updated, and a missing contact is inserted.
                    if (matchingContact != null && matchingContact.TypeDeContact != TypeContact.comptabilite)
                    {
                        matchingContact.TypeDeContact = TypeContact.comptabilite;
                        matchingContact.Update();
                    }
                    else if (matchingContact == null)
                    {
                        matchingContact = new Comptabilite.Client.Contact(0, client_rensatix.IdClient, String.Empty, String.Empty, String.Empty,
                        email.Address, TypeContact.comptabilite);

                        matchingContact.Insert();
                    }

                    // A company client with a blank email takes the first payment email found.
                    // Once Courriel is set, later emails no longer pass this test.
                    if (client_rensatix.TypeDeClient == Comptabilite.Client.TypeClient.compagnie && String.IsNullOrWhiteSpace(client_rensatix.Courriel))
                    {
                        client_rensatix.Courriel = email.Address;
                        client_rensatix.UpdateCourriel();
                    }
                }
            }
        }

        /// <summary>
        /// Records the external entry number on each local supplier invoice that matches by
        /// supplier number and then invoice number, through TransfererAcombaX.
        /// </summary>
        private void MigrerNumAcombaPayableFourn()
        {
            var lstFactures = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstFacture();
            var lstFourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseur(false, null, null, true);

            Data.acombax.DevKey = "ACOMBA_DEV_KEY";
            Data.acombax.Login("supervisor", "supervisor", new Parametre(null, null, true).SocieteAcomba);

            var param = new WELMEVEX.QueryParameters<APEntry>();
            param.AddInclude(q => q.Supplier);

            List<APEntry> toRead = new List<APEntry>();

            try
            {
                toRead = Data.acombax.Read(param).ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            int toDownload = 0;
            SetMax(toRead.Count);
            foreach (APEntry entry in toRead)
            {
                toDownload++;
                var fourn = lstFourn.Find(f => f.Numero == entry.Supplier.Number);
                // Entries whose supplier or invoice has no local match are skipped before the
                // progress update, so the bar advances only for matched invoices.
                if (fourn == null) continue;
                var fact = lstFactures.Find(f => f.IdFournisseur == fourn.IdFournisseur && f.Numero == entry.Number);
                if (fact == null) continue;
                fact.TransfererAcombaX(entry.Number);
                SetProgress(toDownload);
                SetQuantite(toDownload.ToString() + "/" + toRead.Count.ToString());
            }
        }

        /// <summary>
        /// Clears inscrit_gl on local supplier invoices whose external entries are not committed to
        /// the GL. The user first confirms the entry count shown in a message box.
        /// </summary>
        private void InscritGLFalsePayableFourn()
        {
            var lstFactures = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstFacture();
            var lstFourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseur(false, null, null, true);

            Data.acombax.DevKey = "ACOMBA_DEV_KEY";
            Data.acombax.Login("supervisor", "supervisor", new Parametre(null, null, true).SocieteAcomba);

            var param = new WELMEVEX.QueryParameters<APEntry>();
            param.AddInclude(q => q.Supplier);
            param.AddWhere(q => q.IsCommitedToGL == false);

            List<APEntry> toRead = new List<APEntry>();

            try
            {
                toRead = Data.acombax.Read(param).ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            // Cancel returns with nothing changed, and OK proceeds with the updates.
            if (MessageBox.Show(toRead.Count.ToString(), "", MessageBoxButtons.OKCancel).Equals(DialogResult.Cancel))
                return;

            int toDownload = 0;
            SetMax(toRead.Count);

            // One command and one open connection serve every update. Only the @idFact value
            // changes per invoice.
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand command = cnn.MySqlCommande;
                command.Parameters.Add("@idFact", DbType.Int32);
                command.CommandText = @"update fournisseur_s_facture set inscrit_gl = 0 where idfacture = @idFact;";

                command.Connection.Open();

                // Matching is by supplier number, then by invoice number within that supplier, as
                // in MigrerNumAcombaPayableFourn.
                foreach (var entry in toRead)
                {
                    toDownload++;
                    var fourn = lstFourn.Find(f => f.Numero == entry.Supplier.Number);
                    if (fourn == null) continue;
                    var fact = lstFactures.Find(f => f.IdFournisseur == fourn.IdFournisseur && f.Numero == entry.Number);
                    if (fact == null) continue;
                    command.Parameters["@idFact"].Value = fact.IdFacture;
                    command.ExecuteNonQuery();
                    SetProgress(toDownload);
                    SetQuantite(toDownload.ToString() + "/" + toRead.Count.ToString());
                }

                command.Connection.Close();
                // Clearing the parameters after the loop leaves the command without @idFact once
                // the method ends.
                command.Parameters.Clear();
            }
        }

        /// <summary>
        /// Recreates each external reconciliation session as a local bank reconciliation on the GL
        /// account with the same number. It then links the local journal lines on each line's
        /// account as no longer outstanding.
        /// </summary>
        private void MigrerConciliationBancaire()
        {
            var lstComptesGl = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstCompteGL();
            var lstEcriture = Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetLstEcriture();
            var lstLigneEcriture = Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetLstDetail();

            Data.acombax.DevKey = "ACOMBA_DEV_KEY";
            Data.acombax.Login("supervisor", "supervisor", new Parametre(null, null, true).SocieteAcomba);

            var param = new WELMEVEX.QueryParameters<ReconciliationSession>();
            param.AddInclude(q => q.TransactionLines);
            param.AddInclude(q => q.Account);

            List<ReconciliationSession> toRead = new List<ReconciliationSession>();

            try
            {
                toRead = Data.acombax.Read(param).ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            int count = 0;
            int count1 = 0;
            SetMax(toRead.Count);

            // Sessions are inserted in date order, oldest first.
            foreach (var conciliation in toRead.OrderBy(c => c.Date))
            {
                count1++;
                var compte = lstComptesGl.Find(c => c.Numero == conciliation.Account.Number);

                ConciliationBancaire conciliationBancaire =
                    new ConciliationBancaire(0, compte.IdCompteGL, 0, conciliation.Date, conciliation.Balance, 0);

                conciliationBancaire.Insert();

                // Each line costs up to two further reads: its accounting transaction for status
                // and number, and its account.
                foreach (var line in conciliation.TransactionLines)
                {
                    var param1 = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Account>();
                    param1.AddWhere(q => q.Id == line.AccountId);

                    var param2 = new WELMEVEX.QueryParameters<AccountingTransaction>();
                    param2.AddWhere(q => q.Id == line.AccountingTransactionId);

                    var entry = Data.acombax.Read(param2).First();
                    // Deleted and unnumbered transactions are skipped. The account is read only
                    // after these checks pass.
                    if (entry.TransactionStatus == "010_DELETED")
                        continue;

                    if (!entry.Number.HasValue) continue;

                    var account = Data.acombax.Read(param1).First();
                    var matchingCompte = lstComptesGl.Find(c => c.Numero == account.Number);

                    // Local entries match on entry number. Only those dated on or before the
                    // session date, compared by date only, are linked.
                    var matchingEcritures = lstEcriture.FindAll(e => e.Numero == entry.Number);

                    foreach (var ecriture in matchingEcritures)
                    {
                        if (ecriture.Date.Date > conciliation.Date.Date) continue;
                        var matchingLigne = lstLigneEcriture.FindAll(d => d.IdEcriture == ecriture.IdEcritureComptable && d.IdCompte == matchingCompte.IdCompteGL);
                        // FindAll returns an empty list rather than null, so the Count test
                        // decides. count tallies entries that have no line on the matching
                        // account.
                        if (matchingLigne == null || matchingLigne.Count <= 0)
                            count++;
                        foreach (EcritureComptable.Detail ligne in matchingLigne)
                        {
                            // Every matching line becomes a reconciliation detail flagged
                            // NestPlusEnCirculation.
                            ConciliationBancaire.Detail ligneConci = new ConciliationBancaire.Detail(0, conciliationBancaire.IdConciliationBancaire);
                            ligneConci.IdEcritureComptableDetail = ligne.IdDetail;
                            ligneConci.NestPlusEnCirculation = true;
                            ligneConci.Insert();
                        }
                    }
                }

                SetProgress(count1);
                SetQuantite(count1.ToString() + "/" + toRead.Count.ToString());
            }

            // Shows how many matched entries lacked a line on the reconciled line's account.
            MessageBox.Show(count.ToString());
        }
    }
}
