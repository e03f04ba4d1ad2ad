/*
 * Moves accounting data from the local application into AcombaX: invoices become sales, payments
 * and sample deposits become AR receipts, and receipts are then settled against invoices, deposits
 * or earlier receipts. facturer builds and saves a sale, then feeds ecrireRapport with sales per
 * ledger account and period. paiement builds and saves a receipt, then hands off to reglement,
 * Remboursement or reglementEchantillon to create the matching settlement. Both entry points call
 * EnregistrerClientDansAcomba when the customer is missing in Acomba, then query again. All calls
 * go through the static Data.acombax client, and the settlement helpers also overwrite the shared
 * Data.arEntry and Data.arReceipt fields. Most failures are appended as bilingual messages to the
 * caller's StringBuilder instead of being thrown.
 */
using DevExpress.Spreadsheet;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RENSATIX
{
    /// <summary>
    /// Holds no instance state; the only field here is a static counter, and every other shared
    /// value sits in Data, so calls from several threads would share those values.
    /// </summary>
    internal static class MisesAJour
    {
        /// <summary>
        /// Counts invoices that facturer has fully transferred; it rises by one per success, and
        /// nothing in this class resets it.
        /// </summary>
        public static int MAJReussie = 0;

        /// <summary>
        /// Adds a sale amount to the report row for the same ledger account and period, or appends
        /// a new row when none matched. For example, two calls for account "4000", period 3, with
        /// 100 and 25 leave a single row holding 125.
        /// </summary>
        public static void ecrireRapport(List<ImpRapport.MAJRapport> ceRapport, int cettePeriode, string ceCompte, decimal ceMontant)
        {
            // Records whether at least one existing row took the amount, so that a new row is
            // appended only when nothing matched.
            bool b = false;
            foreach (ImpRapport.MAJRapport mAJRapport in ceRapport)
            {
                // The scan stops at the first row whose period is 0, so rows placed after such a
                // row are never examined or updated.
                if (mAJRapport.Periode == 0)
                {
                    break;
                }
                if (mAJRapport.CompteGL == ceCompte && mAJRapport.Periode == cettePeriode)
                {
                    // MAJRapport must be a class, because a foreach iteration variable of struct
                    // type cannot have its fields assigned; the update therefore changes the row
                    // stored in the list. Every matching row before the stop is incremented, not
                    // just the first.
                    mAJRapport.Montant += ceMontant;
                    b = true;
                }
            }
            if (!b)
            {
                // A call with period 0, which facturer passes when no Acomba period contains the
                // invoice date, appends a row with period 0, and that row then ends the scan for
                // every later call.
                ceRapport.Add(new ImpRapport.MAJRapport(cettePeriode, ceCompte, ceMontant));
            }
        }

        /// <summary>
        /// Looks up one Acomba product category by its number and returns null instead of throwing
        /// when none matches or the read fails.
        /// </summary>
        public static WELMEVEX.Acomba.PocoContext.ProductCategory GetCategorie(string numero)
        {
            WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.ProductCategory> queryParameters = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.ProductCategory>();
            // The filter is an expression that the WELMEVEX query builder receives; it compares
            // the category Number exactly with the argument.
            queryParameters.AddWhere((WELMEVEX.Acomba.PocoContext.ProductCategory x) => x.Number == numero);

            WELMEVEX.Acomba.PocoContext.ProductCategory lesCategories = null;
            try
            {
                // Enumerable.First throws InvalidOperationException on an empty result; the catch
                // below takes that exception and any read error, which leaves the result null.
                lesCategories = Data.acombax.Read<WELMEVEX.Acomba.PocoContext.ProductCategory>(queryParameters).First();
            }
            catch (Exception ex)
            {
                // on recupère l'erreur silencieagement et on laisse la valeur à null.
            }
            return lesCategories;
        }

        /// <summary>
        /// Unlike GetCategorie, this has no catch, so an unknown sales rep number makes First throw
        /// InvalidOperationException back to the caller.
        /// </summary>
        public static WELMEVEX.Acomba.PocoContext.SalesRep GetVendeurParNumero(string numero)
        {
            WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.SalesRep> queryParameters = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.SalesRep>();
            queryParameters.AddWhere((WELMEVEX.Acomba.PocoContext.SalesRep x) => x.Number == numero);

            WELMEVEX.Acomba.PocoContext.SalesRep vendeur = Data.acombax.Read<WELMEVEX.Acomba.PocoContext.SalesRep>(queryParameters).First();

            return vendeur;
        }

        public enum TypePaiement
        {
            Comptant,
            Cheque,
            CarteDeCredit,
            Interact,
            DepotDirect,
            Prelevement,
            Usager,
            Web
        }

        /// <summary>
        /// Turns one local payment, either on a transaction or on a sample, into an AR receipt in
        /// AcombaX and then settles it. Returns false before anything is saved when the transaction
        /// or sample is missing, the transaction's client is missing, no Acomba customer can be
        /// found or created, or no payment mode matches; also returns false when the receipt save
        /// raises a FaultException. Once the receipt is saved the method returns true, even when
        /// the later settlement fails.
        /// </summary>
        public static bool paiement(Entites.Transaction.Paiement paiement, string descriptionModePaiement, string ModePaiement, WELMEVEX.Acomba.PocoContext.ActivitySetup activitySetup, string descriptionModePaiementAn, System.Text.StringBuilder sb)
        {
            string descriptionFacture = string.Empty;
            string numeroTransaction = string.Empty;
            string numeroClient = string.Empty;
            string numeroFactureA = string.Empty;
            string factureAcomba = string.Empty;
            Entites.Transaction transaction = null;
            Entites.Transaction.Facture factureRensatix = null;

            // Each of the two branches resolves the same set of strings: the reference number, the
            // client number, the bill-to parent number and the text used as the receipt reference.
            if (paiement.ModulePaiement == Entites.Transaction.Paiement.Module.transaction)
            {
                // A missing transaction returns false at once; in this branch the client is also
                // required.
                transaction = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(paiement.IdTransaction);

                if (transaction != null)
                {
                    numeroTransaction = transaction.Reference.ToString();
                    Comptabilite.Client clientRensatix = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transaction.IdClient);

                    if (clientRensatix != null)
                    {
                        numeroClient = clientRensatix.Numero;

                        // When the client bills to a parent account, the parent's number is used
                        // later to choose the Acomba customer, so the receipt is filed under the
                        // parent rather than the client.
                        if (clientRensatix.IdFacturerA.HasValue && clientRensatix.IdFacturerA.Value > 0)
                        {
                            Comptabilite.Client clientParent = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(clientRensatix.IdFacturerA.Value);
                            if (clientParent != null) numeroFactureA = clientParent.Numero;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

                // The local invoice is loaded only for a positive IdFacture. Without it,
                // factureAcomba stays empty, so no Acomba sale is linked, and a positive payment
                // is then recorded as a deposit instead of a receivable.
                if (paiement.IdFacture.HasValue && paiement.IdFacture.Value > 0) factureRensatix = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(paiement.IdFacture.Value);

                if (factureRensatix != null)
                {
                    descriptionFacture = factureRensatix.Numero;

                    // The Acomba sale number recorded on the local invoice is kept only when it is
                    // not blank; it is used below to load the sale that this receipt settles.
                    if (!string.IsNullOrWhiteSpace(factureRensatix.NumeroAcomba))
                        factureAcomba = factureRensatix.NumeroAcomba;
                }
                else
                    descriptionFacture = transaction.StrFacture;
            }
            else
            {
                // The sample branch uses the same id field, IdTransaction, as the sample id.
                // Unlike the transaction branch, a missing client does not stop it; the client
                // number then stays empty.
                Entites.Echantillons echantillon = Entites.Echantillons.GetEchantillonParId(paiement.IdTransaction);
                if (echantillon != null)
                {
                    numeroTransaction = echantillon.IdEchantillon.ToString();
                    Comptabilite.Client clientRensatix = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(echantillon.IdClient);

                    if (clientRensatix != null)
                    {
                        numeroClient = clientRensatix.Numero;

                        if (clientRensatix.IdFacturerA.HasValue && clientRensatix.IdFacturerA.Value > 0)
                        {
                            Comptabilite.Client clientParent = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(clientRensatix.IdFacturerA.Value);
                            if (clientParent != null) numeroFactureA = clientParent.Numero;
                        }
                    }
                }
                else
                {
                    return false;
                }

                Entites.ModePaiement modePaiementRensatix = Entites.Singleton.GetInstance.LstModesPaiement.Find(m => m.IdModePaiement == paiement.IdModePaiement);

                // Samples have no invoice number, so the reference becomes a fixed word in the
                // user's interface language.
                if (Langue.IsAnglais())
                    descriptionFacture = "Sample";
                else
                    descriptionFacture = "Échantillon";
            }

            // The receipt description carries the local reference, and its Reference carries the
            // invoice number or the sample label; later error messages quote this reference.
            string description = "Ref.: " + numeroTransaction;
            string reference = descriptionFacture;

            WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Sale> qPInvoice = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Sale>();
            WELMEVEX.Acomba.PocoContext.Sale invoice = null;

            //Facture Acomba
            WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Customer> qPCustomer = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Customer>();

            WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.PaymentMode> qpPaymentMode = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.PaymentMode>();
            WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.ActivitySetup> qPActivitySetup = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.ActivitySetup>();

            WELMEVEX.Acomba.PocoContext.PaymentMode modePaiement = null;
            // Only the payment modes of the requested type are read. Within that list, the first
            // mode whose French name (Name_0) or English name (Name_1) equals the given
            // description, ignoring case, wins; Name_0 is tested before Name_1 on each mode.
            qpPaymentMode.AddWhere(x => x.TypeId == ModePaiement);
            var lstPaiement = Data.acombax.Read(qpPaymentMode).ToList();
            foreach (WELMEVEX.Acomba.PocoContext.PaymentMode paymentMode in lstPaiement)
            {
                // ToUpper uses the current culture on both sides, so the comparison follows the
                // same casing rules for both names.
                if (paymentMode.Name_0 != null && paymentMode.Name_0.ToUpper() == descriptionModePaiement.ToUpper())
                {
                    modePaiement = paymentMode;
                    break;
                }
                else if (paymentMode.Name_1 != null && paymentMode.Name_1.ToUpper() == descriptionModePaiementAn.ToUpper())
                {
                    modePaiement = paymentMode;
                    break;
                }
            }

            // A blank number or "0" means the local invoice was never transferred, so no Acomba
            // sale is searched for and the receipt stays unlinked.
            if(factureAcomba != "" && factureAcomba != "0")
            {
                qPInvoice.AddWhere(x => x.Number == factureAcomba);
                try
                {
                    // First throws when no sale has this number; the catch leaves invoice null,
                    // which later sends the payment to the no-settlement or refund path.
                    invoice = Data.acombax.Read<WELMEVEX.Acomba.PocoContext.Sale>(qPInvoice).First();
                }
                catch (Exception ex)
                {
                    // on récupère l'erreur silencieagesement et on laisse la valeur à null
                }
            }

            // refund selects the Remboursement path after the save, and reglementFait keeps the
            // fault handler below from settling the invoice a second time.
            bool refund = false;
            bool reglementFait = false;

            // GetNew only builds the receipt in memory; nothing is stored in Acomba until the Save
            // call further down, so every early return before that leaves Acomba unchanged.
            var newEncaissement = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.ARReceipt>();

            // Linking the sale on the receipt ties it to the invoice; the separate settlement is
            // still created afterwards by reglement.
            if (invoice != null)
            {
                newEncaissement.Sale = invoice;
                newEncaissement.SaleId = invoice.Id;
            }

            // The receipt type depends on the module and on the sign of the amount. Acomba
            // receives a positive Amount in every case; a negative local amount becomes a refund
            // of its absolute value.
            if (paiement.ModulePaiement == Entites.Transaction.Paiement.Module.transaction)
            {
                if (paiement.Montant < 0)
                {
                    newEncaissement.ReceiptType = "050_REFUND";
                    // Rounding goes away from zero, so a local amount of -25.005 becomes a refund
                    // of 25.01, not 25.00.
                    newEncaissement.Amount = Math.Round(paiement.Montant * -1, 2, MidpointRounding.AwayFromZero);

                    // For a transaction, the refund path is taken only when the transaction
                    // subtotal is zero or positive. With a negative subtotal, the receipt is still
                    // typed as a refund, but refund stays false and no settlement is made after
                    // the save.
                    if (Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTotaux(transaction.IdTransaction).soustotal >= 0)
                        refund = true;
                }
                else
                {
                    // A payment tied to a local invoice is a receivable; a payment with no
                    // invoice, such as an advance, is a deposit.
                    if (factureRensatix != null)
                        newEncaissement.ReceiptType = "010_RECEIVABLE";
                    else
                        newEncaissement.ReceiptType = "020_DEPOSIT";

                    newEncaissement.Amount = Math.Round(paiement.Montant, 2, MidpointRounding.AwayFromZero);
                }
            }
            else if (paiement.ModulePaiement == Entites.Transaction.Paiement.Module.echantillon)
            {
                if (paiement.Montant < 0)
                {
                    newEncaissement.ReceiptType = "050_REFUND";
                    newEncaissement.Amount = Math.Round(paiement.Montant * -1, 2, MidpointRounding.AwayFromZero);
                    // A negative sample payment is always a refund, and after the save it is
                    // settled against the sample's deposit by reglementEchantillon.
                    refund = true;
                }
                else
                {
                    newEncaissement.ReceiptType = "020_DEPOSIT";
                    newEncaissement.Amount = Math.Round(paiement.Montant, 2, MidpointRounding.AwayFromZero);
                }
            }

            // The receipt takes the payment's own date, which reglement later compares with the
            // invoice date to date the settlement.
            newEncaissement.Date = paiement.Date;
            newEncaissement.TransactionStatus = "010_ACTIVE";
            newEncaissement.Ledger = "030_SALES";
            newEncaissement.Module = "030_AR";

            newEncaissement.Description = description;
            newEncaissement.Reference = reference;

            // Amounts are posted in the base currency with a fixed rate of 1, and Total carries
            // the opposite sign of Amount, so a 40.00 receipt has a Total of -40.00.
            newEncaissement.BaseCurrencyAmount = newEncaissement.Amount;
            newEncaissement.ExchangeRate = 1;
            newEncaissement.IsExchangeRateManual = false;
            newEncaissement.Total = newEncaissement.Amount * -1;
            //----

            qPCustomer.AddInclude(x => x.ARAccountingSetup.ARControlAccounts);
            qPCustomer.AddInclude(x => x.ARAccountingSetup.Currency);
            // The bill-to parent's number takes precedence whenever it is not blank; otherwise the
            // client's own number is used.
            qPCustomer.AddWhere(x => x.Number == (!string.IsNullOrWhiteSpace(numeroFactureA) ? numeroFactureA : numeroClient));

            WELMEVEX.Acomba.PocoContext.Customer client = null;

            // Only InvalidOperationException, which First throws on an empty result, triggers the
            // create-then-retry path; any other read error leaves this method.
            try
            {
                client = Data.acombax.Read(qPCustomer).First();
            }
            catch (InvalidOperationException ex)
            {
                // on cherche le client dans rensatix    
                var surfaClient = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(!string.IsNullOrWhiteSpace(numeroFactureA) ? numeroFactureA : numeroClient);

                if (surfaClient != null)
                {
                    // EnregistrerClientDansAcomba writes its errors to sb and does not throw, so a
                    // failed creation shows up here only as a second empty read.
                    EnregistrerClientDansAcomba(surfaClient, reference, sb);

                    // après avoir crée le client on le recherche dans Acomba
                    try
                    {
                        client = Data.acombax.Read(qPCustomer).First();
                    }
                    catch (InvalidOperationException ie) 
                    {
                        // si l'enregistrement a échoué on passe à la suite 
                    }
                }
            }

            // The message quotes the client's own number, even when the lookup used the bill-to
            // parent's number.
            if (client == null)
            {
                if (Langue.IsAnglais())
                    sb.AppendLine("\n\nThis customer " + numeroClient + " doesn't exist in AcombaX");
                else
                    sb.AppendLine("\n\nCe client " + numeroClient + " n'existe pas dans AcombaX");

                return false;
            }

            //-------
            WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.ARAccountingSetup> qpARAccountingSetup = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.ARAccountingSetup>();
            // First throws when the customer's AR setup id matches no setup, which ends the method
            // with an exception rather than a false result.
            qpARAccountingSetup.AddWhere(x => x.Id == client.ARAccountingSetupId);
            WELMEVEX.Acomba.PocoContext.ARAccountingSetup arAccountingSetup = Data.acombax.Read(qpARAccountingSetup).First();
            //--------

            newEncaissement.CustomerId = client.Id;
            newEncaissement.Customer = client;

            // The payment mode is checked only after the customer has been resolved, so a missing
            // Acomba customer may already have been created when this returns false.
            if (modePaiement == null)
            {
                return false;
            }

            newEncaissement.PaymentMode = modePaiement;
            newEncaissement.PaymentModeId = modePaiement.Id;

            // The receipt number is taken from the company sequence whose type identifies AR
            // receipts; First throws if that sequence is missing.
            var queryParameters = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.CompanySequence>();
            queryParameters.AddWhere(x => x.SequenceType == "020_ARRECEIPTSEQUENCEID");

            var sequence = Data.acombax.Read(queryParameters).First();

            // The current value of the sequence is used both as the sequence reference and, as
            // text, as the receipt number that is later stored on the local payment.
            newEncaissement.ARReceiptSequence = sequence.Value;
            newEncaissement.Number = sequence.Value.ToString();//Auto Number désactivé -> entrer manuelement

            newEncaissement.Activity = activitySetup.DefaultActivity;
            // DefaultActivityId must have a value; reading Value on an empty Nullable throws
            // InvalidOperationException.
            newEncaissement.ActivityId = activitySetup.DefaultActivityId.Value;

            newEncaissement.ARAccountingSetupId = client.ARAccountingSetupId;
            newEncaissement.ARAccountingSetup = client.ARAccountingSetup;

            // These come from the ARAccountingSetup and Currency that were loaded by the Include
            // calls on the customer query.
            newEncaissement.CurrencyId = client.ARAccountingSetup.CurrencyId;
            newEncaissement.Currency = client.ARAccountingSetup.Currency;

            //insert ou update du réglement
            try
            {
                // The saved receipt returned by Save replaces the local object, so its Id and
                // Number are the ones used by the settlement calls below. Only a FaultException is
                // turned into a false result.
                newEncaissement = Data.acombax.Save(newEncaissement);
            }
            catch (System.ServiceModel.FaultException exs)
            {
                if (Langue.IsAnglais())
                    sb.AppendLine("\n\nRensatix invoice : " + reference + " - " + exs.Message);
                else
                    sb.AppendLine("\n\nFacture rensatix : " + reference + " - " + exs.Message);

                return false;
            }

            // From here on the receipt exists in Acomba, so both this block and its fault handler
            // record the receipt number locally rather than giving up.
            try
            {
                // The local payment keeps the receipt number; Remboursement later uses that number
                // to find the local payment behind each open Acomba receipt.
                paiement.NumeroAcomba = newEncaissement.Number;
                if (paiement.ModulePaiement == Entites.Transaction.Paiement.Module.transaction)
                {
                    // Note suivi de transaction
                    Entites.SuiviTransaction.Entete actionSuivi = new Entites.SuiviTransaction.Entete(DateTime.Now, transaction.IdTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.paiementTransfere, transaction.IdSuccursale, false);
                    actionSuivi.Facture = newEncaissement.Reference;
                    actionSuivi.Paiement = newEncaissement.Amount;
                    actionSuivi.Insert();

                    // Three cases: a linked invoice with no refund is settled against that
                    // invoice, a refund is paid out of the transaction's open receipts, and
                    // anything else leaves UsedAmount at 0.
                    if (invoice != null && !refund)
                    {
                        // A missing discount is sent as 0; reglement rounds whatever discount it
                        // receives to two places.
                        reglementFait = reglement(null, newEncaissement, client.Number, invoice, paiement.Escompte.HasValue ? paiement.Escompte.Value : 0, sb);

                        // UsedAmount is the part of the payment applied to the invoice. With an
                        // invoice total of 100, a payment of 60 gives 60, and a payment of 150
                        // gives 100; a failed settlement gives 0.
                        if (!reglementFait)
                            paiement.UsedAmount = 0;
                        else if (invoice.Total > newEncaissement.Amount)
                            paiement.UsedAmount = Math.Abs(paiement.Montant);
                        else
                            paiement.UsedAmount = Math.Abs(invoice.Total);
                    }
                    else if (refund)
                    {
                        // Remboursement returns 0 when its settlement cannot be saved, so
                        // UsedAmount then becomes 0.
                        decimal usedAmount = Remboursement(newEncaissement, client.Number, paiement.IdTransaction, sb, reference);
                        paiement.UsedAmount = Math.Abs(usedAmount);
                    }
                    else
                    {
                        paiement.UsedAmount = 0;
                    }

                    // état du compte payPal -> paiement transféré
                    if (transaction.IdCommandeEnLigne.HasValue && transaction.IdCommandeEnLigne.Value > 0)
                    {
                        // écrire la notification
                        Entites.Notification notification = new Entites.Notification();

                        // The amount is formatted with {1:C}, which uses the current culture's
                        // currency format, and is the signed local amount rather than the rounded
                        // receipt amount.
                        if (Langue.IsAnglais())
                            notification.Commentaire = string.Format("A payment {0} has been transferred to your ledger. Amount : {1:C}", descriptionModePaiement, paiement.Montant);
                        else
                            notification.Commentaire = string.Format("Un paiement {0} a été transferé à votre grand livre. Montant : {1:C}", descriptionModePaiement, paiement.Montant);

                        // The notification goes to the group named comptePayPal, carries the
                        // transaction's branch and reference, and is only written for transactions
                        // linked to an online order.
                        notification.AGroupeUsager = Entites.Notification.GroupNotification.comptePayPal;
                        notification.Date = DateTime.Now;
                        notification.DeUsager = Auth.Usager.Id;
                        notification.IdSuccursale = transaction.IdSuccursale;
                        notification.IdTransacPrincipale = transaction.IdTransaction;
                        notification.numReference = transaction.Reference.ToString();
                        notification.typeNotification = Entites.Notification.TypeNotification.paiementEnLigneMiseAJour;
                        notification.Insert(true);
                    }

                    // Called last in the transaction branch, after UsedAmount has been set, and
                    // also called on the fault path.
                    paiement.TransfereAcombaX();

                }
                else if (paiement.ModulePaiement == Entites.Transaction.Paiement.Module.echantillon)
                {
                    // Samples store the receipt number through Entites.Echantillons.Paiement
                    // rather than on the transaction payment itself.
                    Entites.Echantillons.Paiement.UpdateTransfere(paiement.IdPaiement, paiement.NumeroAcomba);

                    // Only a refund receipt needs a settlement here; it is matched with the
                    // deposit receipt of the same sample.
                    if (newEncaissement.ReceiptType == "050_REFUND")
                        reglementEchantillon(newEncaissement, client.Number, sb, paiement);
                }
            }
            catch (System.ServiceModel.FaultException exs)
            {
                // A FaultException at this point comes after the receipt was saved, so the handler
                // logs it and then repeats the local bookkeeping without the follow-up entry or
                // the notification.
                if (Langue.IsAnglais())
                    sb.AppendLine("\n\nRensatix invoice : " + reference + " - " + exs.Message);
                else
                    sb.AppendLine("\n\nFacture rensatix : " + reference + " - " + exs.Message);

                // on met à jour les paiements
                paiement.NumeroAcomba = newEncaissement.Number;
                if (paiement.ModulePaiement == Entites.Transaction.Paiement.Module.transaction)
                {
                    // A refund with a linked invoice leaves UsedAmount unchanged here, because the
                    // refund path is not retried on this path.
                    if (invoice != null)
                    {
                        // Passe le reglement
                        bool bReglement = reglementFait || (!refund && reglement(null, newEncaissement, client.Number, invoice, paiement.Escompte.HasValue ? paiement.Escompte.Value : 0, sb));
                        if (bReglement)
                        {
                            if (invoice.Total > newEncaissement.Amount)
                                paiement.UsedAmount = Math.Abs(paiement.Montant);
                            else
                                paiement.UsedAmount = Math.Abs(invoice.Total);
                        }
                    }
                    else
                    {
                        paiement.UsedAmount = 0;
                    }

                    // état du compte payPal -> paiement transféré
                    paiement.TransfereAcombaX();

                }
                else if (paiement.ModulePaiement == Entites.Transaction.Paiement.Module.echantillon)
                {
                    Entites.Echantillons.Paiement.UpdateTransfere(paiement.IdPaiement, paiement.NumeroAcomba);

                    if (newEncaissement.ReceiptType == "050_REFUND")
                        reglementEchantillon(newEncaissement, client.Number, sb, paiement);
                }
            }

            // A true result means the receipt exists in Acomba; whether it was settled shows only
            // in UsedAmount and in the messages written to sb.
            return true;
        }

        /// <summary>
        /// Settles a receipt against an AR entry with a two-line ARSettlement: one line on the
        /// entry, including the discount, and one on the receipt, both for the same amount. When no
        /// entry is passed, it is read by the sale's number. Returns false when no entry is found
        /// or the save throws; the latter also writes a message to sb.
        /// </summary>
        private static bool reglement(WELMEVEX.Acomba.PocoContext.AREntry laTransaction, WELMEVEX.Acomba.PocoContext.ARReceipt cetEncaissement, string ceClient, WELMEVEX.Acomba.PocoContext.Sale laFacture, decimal escompte, System.Text.StringBuilder sb)
        {

            if (laTransaction == null)
            {
                // on vérifie si la facture existe        
                WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.AREntry> qPInvoice = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.AREntry>();
                qPInvoice.AddInclude(x => x.ARAccountingSetup);
                // The AR entry is matched on the same Number as the Acomba sale, with its AR setup
                // included so its currency can be taken directly.
                qPInvoice.AddWhere(x => x.Number == laFacture.Number);

                try
                {
                    // First throws when no entry has this number; the catch keeps laTransaction
                    // null, which makes the method return false just below.
                    laTransaction = Data.acombax.Read(qPInvoice).First();
                }
                catch (Exception ex)
                {
                    // on récupère l'erreur silencieagesement et on laisse la valeur à null
                }
            }

            if (laTransaction == null)
                return false;

            // These static fields are shared with the other settlement helpers;
            // reglementEchantillon overwrites Data.arReceipt with its own receipt.
            Data.arEntry = laTransaction;
            Data.arReceipt = cetEncaissement;

            var arSettlement = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.ARSettlement>();

            arSettlement.Date = cetEncaissement.Date;

            // The settlement takes the later of the two dates: an invoice dated the 10th and paid
            // on the 5th is settled on the 10th.
            if (laTransaction.Date > cetEncaissement.Date)
                arSettlement.Date = laTransaction.Date;

            if (Data.arEntry != null)
            {
                arSettlement.ARAccountingSetupId = Data.arEntry.ARAccountingSetupId;
                arSettlement.CustomerId = Data.arEntry.BillToCustomerId;

                // When the entry's setup was not loaded, the setup, currency and customer are
                // taken from the Acomba customer with the given number instead of the entry's
                // bill-to customer.
                if (Data.arEntry.ARAccountingSetup != null)
                    arSettlement.CurrencyId = Data.arEntry.ARAccountingSetup.CurrencyId;
                else
                {
                    WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Customer> qPCustomer = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Customer>();
                    qPCustomer.AddInclude(x => x.ARAccountingSetup);
                    qPCustomer.AddWhere(x => x.Number == ceClient);
                    // First throws when no customer has this number, and that exception is not
                    // caught in this method.
                    WELMEVEX.Acomba.PocoContext.Customer client = Data.acombax.Read(qPCustomer).First();

                    arSettlement.ARAccountingSetupId = client.ARAccountingSetup.Id;
                    arSettlement.CurrencyId = client.ARAccountingSetup.CurrencyId;
                    arSettlement.CustomerId = client.Id;
                }
            }
            else
            {
                WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Customer> qPCustomer = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Customer>();
                qPCustomer.AddInclude(x => x.ARAccountingSetup);
                qPCustomer.AddWhere(x => x.Number == ceClient);
                WELMEVEX.Acomba.PocoContext.Customer client = Data.acombax.Read(qPCustomer).First();

                arSettlement.ARAccountingSetupId = client.ARAccountingSetup.Id;
                arSettlement.CurrencyId = client.ARAccountingSetup.CurrencyId;
                arSettlement.CustomerId = client.Id;
            }

            // The amount applied is the receipt's unused balance, capped by the entry's unpaid
            // balance. A receipt with 120 left against an entry owing 100 applies 100; with 80
            // left it applies 80. For negative balances the cap works the other way: -50 against
            // -30 applies -30.
            decimal montantAReglerParEncaissement = Data.arReceipt.Amount - Data.arReceipt.UsedAmount;
            decimal encaissementARegler = Data.arEntry.Amount - Data.arEntry.PaidAmount;

            if (montantAReglerParEncaissement > 0 && montantAReglerParEncaissement > encaissementARegler)
                montantAReglerParEncaissement = encaissementARegler;
            else if (montantAReglerParEncaissement < 0 && montantAReglerParEncaissement < encaissementARegler)
                montantAReglerParEncaissement = encaissementARegler;

            // GetNew lines are added to the settlement's collection and saved with it in one call;
            // none is stored on its own.
            var ARSettlementLine = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.ARSettlementLine>();

            ARSettlementLine.ARSettlementId = arSettlement.Id;
            ARSettlementLine.ARSettlement = arSettlement;

            ARSettlementLine.AREntry = Data.arEntry;

            if (Data.arEntry != null)
                ARSettlementLine.AREntryId = Data.arEntry.Id;

            ARSettlementLine.Amount = montantAReglerParEncaissement;
            // The discount goes only on the entry line; the receipt line carries the plain amount.
            ARSettlementLine.Discount = Math.Round(escompte, 2, MidpointRounding.AwayFromZero);

            var ARSettlementLine2 = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.ARSettlementLine>();

            ARSettlementLine2.ARSettlementId = arSettlement.Id;
            ARSettlementLine2.ARSettlement = arSettlement;

            ARSettlementLine2.ARReceipt = Data.arReceipt;
            ARSettlementLine2.ARReceiptId = Data.arReceipt.Id;

            ARSettlementLine2.Amount = montantAReglerParEncaissement;

            arSettlement.ARSettlementLines.Add(ARSettlementLine);
            arSettlement.ARSettlementLines.Add(ARSettlementLine2);

            try
            {
                // Every exception is caught here, not only service faults, so a failed save never
                // escapes this method.
                arSettlement = Data.acombax.Save(arSettlement);
            }
            catch (Exception ex)
            {
                if (Langue.IsAnglais())
                    sb.AppendLine("\n\nRensatix invoice : " + laFacture.Reference + " - Customer # : " + ceClient + " - " + ex.Message);
                else
                    sb.AppendLine("\n\nFacture rensatix : " + laFacture.Reference + " - No client : " + ceClient + " - " + ex.Message);

                return false;
            }

            return true;
        }

        /// <summary>
        ///  Retourne le montant suceptible d'être remboursé
        /// </summary>
        private static decimal Remboursement(WELMEVEX.Acomba.PocoContext.ARReceipt cetEncaissement, string ceClient, int idTransaction, System.Text.StringBuilder sb, string factureRensatix)
        {
            // Pays a refund receipt out of the customer's open receivable and deposit receipts
            // that belong to the same local transaction, with one ARSettlement whose lines draw
            // from those receipts and a last line on the refund itself. Returns the amount
            // applied, or 0 when the save fails. First throws if the refund's customer is missing.
            WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Customer> qPCustomer = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Customer>();
            qPCustomer.AddInclude(x => x.ARAccountingSetup);
            qPCustomer.AddWhere(x => x.Id == cetEncaissement.CustomerId);
            WELMEVEX.Acomba.PocoContext.Customer customer = Data.acombax.Read(qPCustomer).First();

            var arSettlement = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.ARSettlement>();

            arSettlement.Date = cetEncaissement.Date;
            arSettlement.CustomerId = customer.Id;
            arSettlement.Customer = customer;
            arSettlement.ARAccountingSetupId = customer.ARAccountingSetupId;
            arSettlement.CurrencyId = customer.ARAccountingSetup.CurrencyId;
            arSettlement.Currency = customer.ARAccountingSetup.Currency;

            // on récupère les encaissements du client pour voir s'il en possède qui n'ont pas étés réglées
            WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.ARReceipt> encaissementsARegler = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.ARReceipt>();
            // Only receivable and deposit receipts of this customer that still have an unused
            // balance are candidates; receipts of other types are never used to fund a refund.
            encaissementsARegler.AddWhere(x => x.CustomerId == customer.Id && (x.ReceiptType == "010_RECEIVABLE" || x.ReceiptType == "020_DEPOSIT") && x.Amount - x.UsedAmount > 0);
            var lstEncaissementsARegler = Data.acombax.Read(encaissementsARegler).ToList();

            decimal usedAmount = 0;
            decimal amountAPayer = cetEncaissement.Amount;
            List<Action> majLocales = new List<Action>();

            foreach (WELMEVEX.Acomba.PocoContext.ARReceipt arReceipt in lstEncaissementsARegler)
            {
                // Each Acomba receipt is traced back to the local payment that carries its number;
                // receipts that have no local payment, or that belong to another transaction, are
                // skipped.
                var transactionSql = Entites.Singleton.GetInstance.GetDatabase.GetPaiementClient.GetPaiementParNumeroAcomba(arReceipt.Number);

                if (transactionSql == null || transactionSql.IdTransaction != idTransaction)
                    continue;

                decimal montantAReglerParEncaissement = 0;
                decimal totalPaye = arReceipt.Amount - arReceipt.UsedAmount;

                // Receipts are drawn in the order the query returns them. A refund of 100 against
                // open balances of 30 and 90 takes 30, then 70, and stops with 100 applied.
                if (totalPaye >= amountAPayer)
                {
                    montantAReglerParEncaissement = amountAPayer;
                    usedAmount = usedAmount + amountAPayer;
                    amountAPayer = 0;
                }
                else
                {
                    montantAReglerParEncaissement = totalPaye;
                    usedAmount = usedAmount + totalPaye;
                    amountAPayer = amountAPayer - totalPaye;
                }

                var arSettlementLine = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.ARSettlementLine>();
                arSettlementLine.ARSettlement = arSettlement;
                arSettlementLine.ARSettlementId = arSettlement.Id;
                arSettlementLine.ARReceipt = arReceipt;
                arSettlementLine.ARReceiptId = arReceipt.Id;
                arSettlementLine.Amount = montantAReglerParEncaissement;

                arSettlement.ARSettlementLines.Add(arSettlementLine);

                // The local payment's used amount is raised only once the settlement below is saved.
                majLocales.Add(() =>
                {
                    // The lambda captures transactionSql and montantAReglerParEncaissement, both
                    // declared inside the loop body, so each deferred update keeps the values of
                    // its own receipt.
                    transactionSql.UsedAmount += Math.Abs(montantAReglerParEncaissement);
                    transactionSql.UpdateUsedAmount();
                });

                // Once the refund is covered, the remaining receipts are not touched, so a receipt
                // is never drawn on for more than the refund needs.
                if (amountAPayer <= 0)
                    break;
            }

            // règlement du remboursement
            var remboursementARSettlementLine = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.ARSettlementLine>();

            remboursementARSettlementLine.ARSettlement = arSettlement;
            remboursementARSettlementLine.ARSettlementId = arSettlement.Id;
            remboursementARSettlementLine.ARReceipt = cetEncaissement;
            remboursementARSettlementLine.ARReceiptId = cetEncaissement.Id;
            // The refund line carries only what was found. A refund of 100 with just 60 open on
            // the transaction's receipts gives a line of 60, and with no match the line is 0.
            remboursementARSettlementLine.Amount = usedAmount;

            arSettlement.ARSettlementLines.Add(remboursementARSettlementLine);

            // insert
            try
            {
                arSettlement = Data.acombax.Save(arSettlement);
            }
            catch (Exception ex)
            {
                if (Langue.IsAnglais())
                    sb.AppendLine("\n\nRensatix invoice : " + factureRensatix + " - Customer # : " + ceClient + " - " + ex.Message);
                else
                    sb.AppendLine("\n\nFacture rensatix : " + factureRensatix + " - No client : " + ceClient + " - " + ex.Message);

                // Returning before the deferred updates keeps the local used amounts unchanged
                // when Acomba rejected the settlement.
                return 0;
            }

            // The local payments' used amounts are raised only after the settlement is stored,
            // which keeps the two systems in step.
            foreach (Action majLocale in majLocales)
                majLocale();

            // The amount is returned only when the save succeeded; a failed save returns 0.
            return usedAmount;
        }

        /// <summary>
        /// Settles a sample's refund receipt against that sample's deposit receipt, whose number
        /// the local deposit record holds. Returns false when there is no deposit, the deposit has
        /// no Acomba number, the deposit receipt cannot be read or the settlement save fails; the
        /// last two also write to sb.
        /// </summary>
        private static bool reglementEchantillon(WELMEVEX.Acomba.PocoContext.ARReceipt cetEncaissement, string ceClient, System.Text.StringBuilder sb, Entites.Transaction.Paiement paiementEnCours)
        {
            Entites.Echantillons.Paiement depot = Entites.Echantillons.Paiement.GetDepot(paiementEnCours.IdTransaction);

            // Without a stored Acomba number there is no deposit receipt to offset, so nothing is
            // sent to Acomba.
            if (depot == null || string.IsNullOrWhiteSpace(depot.FactureAcomba))
                return false;

            WELMEVEX.Acomba.PocoContext.ARReceipt refund = null;
            try
            {
                var qPReceipt = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.ARReceipt>();
                qPReceipt.AddWhere(d => d.Number == depot.FactureAcomba);

                // Despite its name, refund holds the deposit receipt read by its number, and First
                // throws when that number is unknown.
                refund = Data.acombax.Read<WELMEVEX.Acomba.PocoContext.ARReceipt>(qPReceipt).First();
            }
            catch (Exception ex)
            {
                if (Langue.IsAnglais())
                    sb.AppendLine("\n\nRensatix sample : " + paiementEnCours.IdTransaction.ToString() + " - Customer # : " + ceClient + " - " + ex.Message);
                else
                    sb.AppendLine("\n\nÉchantillon rensatix : " + paiementEnCours.IdTransaction.ToString() + " - No client : " + ceClient + " - " + ex.Message);

                return false;
            }

            // Overwrites the shared Data.arReceipt that reglement also sets, so code reading it
            // afterwards sees this refund receipt.
            Data.arReceipt = cetEncaissement;

            var arSettlement = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.ARSettlement>();

            arSettlement.Date = cetEncaissement.Date;

            WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Customer> qPCustomer = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Customer>();
            qPCustomer.AddInclude(x => x.ARAccountingSetup);
            qPCustomer.AddWhere(x => x.Id == cetEncaissement.CustomerId);
            // The customer comes from the refund receipt's CustomerId, and First throws here when
            // it is missing, outside any catch in this method.
            WELMEVEX.Acomba.PocoContext.Customer customer = Data.acombax.Read(qPCustomer).First();

            arSettlement.ARAccountingSetupId = customer.ARAccountingSetup.Id;
            arSettlement.CurrencyId = customer.ARAccountingSetup.CurrencyId;
            arSettlement.CustomerId = customer.Id;

            decimal totalRefund = Data.arReceipt.Amount;
            decimal totalAPayer = refund.Amount - refund.UsedAmount;

            // A refund that exceeds the deposit's unused balance by 0.03 or less is reduced to
            // that balance. A refund of 50.02 against 50.00 left becomes 50.00; a refund of 50.05
            // stays 50.05.
            if (totalRefund > 0 && totalRefund > totalAPayer && totalRefund - totalAPayer <= 0.03m)
                totalRefund = totalRefund - (Data.arReceipt.Amount - totalAPayer);
            else if (totalRefund < 0 && totalRefund < totalAPayer && totalRefund - totalAPayer >= -0.03m)
                totalRefund = totalRefund - (Data.arReceipt.Amount - totalAPayer);

            // Both lines use the same amount, one on the deposit receipt and one on the refund
            // receipt, and are saved together with the settlement.
            var ARSettlementLine = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.ARSettlementLine>();

            ARSettlementLine.ARSettlementId = arSettlement.Id;
            ARSettlementLine.ARSettlement = arSettlement;

            ARSettlementLine.ARReceipt = refund;

            ARSettlementLine.ARReceiptId = refund.Id;

            ARSettlementLine.Amount = totalRefund;

            var ARSettlementLine2 = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.ARSettlementLine>();

            ARSettlementLine2.ARSettlementId = arSettlement.Id;
            ARSettlementLine2.ARSettlement = arSettlement;

            ARSettlementLine2.ARReceipt = Data.arReceipt;
            ARSettlementLine2.ARReceiptId = Data.arReceipt.Id;

            ARSettlementLine2.Amount = totalRefund;

            arSettlement.ARSettlementLines.Add(ARSettlementLine);
            arSettlement.ARSettlementLines.Add(ARSettlementLine2);

            try
            {
                // Any exception from the save is caught and logged with the sample id and customer
                // number.
                arSettlement = Data.acombax.Save(arSettlement);
            }
            catch (Exception ex)
            {
                if (Langue.IsAnglais())
                    sb.AppendLine("\n\nRensatix sample : " + paiementEnCours.IdTransaction.ToString() + " - Customer # : " + ceClient + " - " + ex.Message);
                else
                    sb.AppendLine("\n\nÉchantillon rensatix : " + paiementEnCours.IdTransaction.ToString() + " - No client : " + ceClient + " - " + ex.Message);

                return false;
            }

            return true;

        }

        /// <summary>
        /// Creates or updates the Acomba customer whose number matches the local client, copying
        /// the name, status, sales rep, bill-to, tax group, payment term, language, address, email
        /// and phones, then saves it. Failures are written to sb and never rethrown, so callers
        /// detect them only by querying the customer again.
        /// </summary>
        private static void EnregistrerClientDansAcomba(Comptabilite.Client clientSql, string factureRensatix, System.Text.StringBuilder sb)
        {
            // on ajoute le client au cas ou il n'existe pas encore dans Acomba
            try
            {
                WELMEVEX.Acomba.PocoContext.Customer clientAcomba = null;

                WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Customer> qPCustomer = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Customer>();

                // The related contact, phones, addresses, emails and lookups are loaded so that an
                // existing customer is updated in place rather than given fresh empty collections.
                qPCustomer.AddInclude(x => x.Contact);
                qPCustomer.AddInclude(x => x.Contact.Phones);
                qPCustomer.AddInclude(x => x.Contact.Addresses);
                qPCustomer.AddInclude(x => x.Contact.Emails);
                qPCustomer.AddInclude(x => x.CreditLine);
                qPCustomer.AddInclude(x => x.TaxGroup);
                qPCustomer.AddInclude(x => x.BillToCustomer);
                qPCustomer.AddInclude(x => x.SalesRep);
                qPCustomer.AddInclude(x => x.ARPaymentTerm);

                qPCustomer.AddWhere(x => x.Number == clientSql.Numero);


                try
                {
                    // A missing customer makes First throw; the catch leaves clientAcomba null,
                    // which switches to creating a new customer with the local number.
                    clientAcomba = Data.acombax.Read(qPCustomer).First();
                }
                catch (Exception ex)
                {
                    //null
                }


                if (clientAcomba == null)
                {
                    clientAcomba = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.Customer>();
                    clientAcomba.Number = clientSql.Numero;
                }

                // A customer read without a contact, or a new one, gets an empty contact so the
                // assignments below always have a target.
                if (clientAcomba.Contact == null)
                    clientAcomba.Contact = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.Contact>();

                clientAcomba.SortKey = clientSql.CleTri;
                clientAcomba.Contact.Name = clientSql.Nom;
                clientAcomba.IsActive = clientSql.Actif;

                // Both branches copy the first name the same way; only the IsIndividual flag
                // depends on whether the local client is a company.
                if(clientSql.TypeDeClient == Comptabilite.Client.TypeClient.compagnie)
                {
                    clientAcomba.Contact.IsIndividual = false;   
                    clientAcomba.Contact.FirstNameCareOf = clientSql.Prenom;
                }
                else
                {
                    clientAcomba.Contact.IsIndividual = true;                    
                    clientAcomba.Contact.FirstNameCareOf = clientSql.Prenom;
                }

                // Vendeur
                Entites.Usager user = null;
                // The local user is looked up only for a positive sales rep id.
                if (clientSql.IdVendeur.HasValue && clientSql.IdVendeur.Value > 0)
                    user = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(clientSql.IdVendeur.Value);

                if (user != null)
                {
                    var qpVendeur = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.SalesRep>();
                    qpVendeur.AddWhere(x => x.Number == user.NoVendeur);
                    WELMEVEX.Acomba.PocoContext.SalesRep vendeur = null;

                    try
                    {
                        vendeur = Data.acombax.Read(qpVendeur).First();
                    }
                    catch (Exception ex)
                    {
                        // null
                    }

                    // When the user exists but no Acomba sales rep has the user's rep number, the
                    // customer's sales rep is cleared; with no local user it is left as it was.
                    clientAcomba.SalesRep = vendeur;
                }

                // Facturer à
                Comptabilite.Client facturerA = null;
                // The bill-to link is always rewritten: it becomes null when the local client has
                // no parent or when the parent is not yet an Acomba customer.
                if (clientSql.IdFacturerA.HasValue && clientSql.IdFacturerA.Value > 0)
                    facturerA = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(clientSql.IdFacturerA.Value);

                if (facturerA != null)
                {
                    var qpCustomer = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Customer>();
                    qpCustomer.AddWhere(x => x.Number == facturerA.Numero);
                    WELMEVEX.Acomba.PocoContext.Customer customer = null;

                    try
                    {
                        customer = Data.acombax.Read(qpCustomer).First();
                    }
                    catch (Exception ex)
                    {
                        // null
                    }

                    // Only the parent's number is queried, without includes, so the bill-to
                    // reference carries no loaded related data.
                    clientAcomba.BillToCustomer = customer;
                }
                else
                    clientAcomba.BillToCustomer = null;

                // Groupe Taxe
                Comptabilite.Taxe.Groupe taxeSql = null;
                // Unlike the bill-to link, the tax group is left unchanged when the local client
                // has none.
                if (clientSql.IdTaxeGroupe.HasValue && clientSql.IdTaxeGroupe.Value > 0)
                    taxeSql = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(clientSql.IdTaxeGroupe.Value);

                if (taxeSql != null)
                {
                    var qpGroupeTaxe = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.TaxGroup>();
                    // The Acomba tax group is matched on the local group's abbreviation.
                    qpGroupeTaxe.AddWhere(x => x.Number == taxeSql.Abreviation);
                    WELMEVEX.Acomba.PocoContext.TaxGroup groupeTaxe = null;

                    try
                    {
                        groupeTaxe = Data.acombax.Read(qpGroupeTaxe).First();
                    }
                    catch (Exception ex)
                    {
                        // null
                    }

                    clientAcomba.TaxGroup = groupeTaxe;
                }

                // Modalités de paiement 
                Entites.ModalitePaiement modaliteSql = null;
                // The payment term is cleared when the local client has none, and also when no
                // Acomba term matches the local term's code.
                if (clientSql.IdTermePaiement.HasValue && clientSql.IdTermePaiement.Value > 0)
                    modaliteSql = Entites.ModalitePaiement.GetModaliteParId(clientSql.IdTermePaiement.Value);

                if (modaliteSql != null)
                {
                    var qpModalites = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.ARPaymentTerm>();
                    qpModalites.AddWhere(x => x.Number == modaliteSql.Modalite);
                    WELMEVEX.Acomba.PocoContext.ARPaymentTerm modalite = null;

                    try
                    {
                        modalite = Data.acombax.Read(qpModalites).First();
                    }
                    catch (Exception ex)
                    {
                        // null
                    }

                    clientAcomba.ARPaymentTerm = modalite;
                }
                else
                    clientAcomba.ARPaymentTerm = null;

                // changement de langue
                if (clientSql.LangueDuClient == Entites.Parametre.Langue.anglais)
                    clientAcomba.Contact.LanguageId = "EN-CA";
                else
                    clientAcomba.Contact.LanguageId = "FR-CA";

                // Région
                Comptabilite.Province province = Entites.Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(clientSql.IdProvince);
                // The region is found through a code that Entites.Province derives from the
                // province's English name; with no code the region stays null.
                string isoProv = Entites.Province.GetCodeParNom(province.NomAn);

                WELMEVEX.Acomba.PocoContext.Region region = null;
                if (!string.IsNullOrWhiteSpace(isoProv))
                {
                    var qpRegion = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Region>();
                    qpRegion.AddWhere(x => x.Code == isoProv);
                    try
                    {
                        region = Data.acombax.Read(qpRegion).First();
                    }
                    catch (Exception ex)
                    {

                    }
                }

                //Pays
                Comptabilite.Pays pays = Entites.Singleton.GetInstance.GetDatabase.GetPays.GetPaysParId(clientSql.IdPays);
                // The country is matched on its ISO code; First throws when it is missing, and the
                // outer catch then logs the error before the customer is saved.
                var qpCountry = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Country>();
                qpCountry.AddWhere(x => x.ISOCode == pays.IsoCode);
                WELMEVEX.Acomba.PocoContext.Country country = Data.acombax.Read(qpCountry).First();


                // ajout/modification des addresses
                if (clientAcomba.Contact.Addresses == null)
                    clientAcomba.Contact.Addresses = new WELMEVEX.Core.Poco.TrackableCollection<WELMEVEX.Acomba.PocoContext.Address>();

                // Only the first address is overwritten; any further addresses on an existing
                // customer are kept unchanged.
                if (clientAcomba.Contact.Addresses.Count > 0)
                {
                    clientAcomba.Contact.Addresses[0].StreetAddress = clientSql.Adresse;
                    clientAcomba.Contact.Addresses[0].City = clientSql.Ville;
                    clientAcomba.Contact.Addresses[0].ZipCode = clientSql.CodePostal;
                    clientAcomba.Contact.Addresses[0].Region = region;
                    clientAcomba.Contact.Addresses[0].Country = country;
                    clientAcomba.Contact.Addresses[0].TypeId = "AddressType.Other";
                }
                else
                {
                    WELMEVEX.Acomba.PocoContext.Address addresses = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.Address>();

                    addresses.StreetAddress = clientSql.Adresse;
                    addresses.City = clientSql.Ville;
                    addresses.ZipCode = clientSql.CodePostal;
                    addresses.Region = region;
                    addresses.Country = country;
                    // The address type is always "AddressType.Other", for new and updated
                    // addresses alike.
                    addresses.TypeId = "AddressType.Other";

                    clientAcomba.Contact.Addresses.Add(addresses);
                }

                //----
                clientAcomba.Contact.WebSite = clientSql.SiteWeb;
                
                // A blank local email removes every email from the Acomba contact; otherwise the
                // first email is overwritten or a primary one is added.
                if (!string.IsNullOrWhiteSpace(clientSql.Courriel))
                {
                    if (clientAcomba.Contact.Emails == null)
                        clientAcomba.Contact.Emails = new WELMEVEX.Core.Poco.TrackableCollection<WELMEVEX.Acomba.PocoContext.Email>();
                    if (clientAcomba.Contact.Emails.Count > 0)
                        clientAcomba.Contact.Emails[0].Address = clientSql.Courriel;
                    else
                    {
                        WELMEVEX.Acomba.PocoContext.Email email = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.Email>();
                        email.TypeId = "EmailType.Primary";
                        email.Address = clientSql.Courriel;
                        clientAcomba.Contact.Emails.Add(email);
                    }
                }
                else
                {
                    if (clientAcomba.Contact.Emails != null && clientAcomba.Contact.Emails.Count > 0)
                        clientAcomba.Contact.Emails.Clear();
                }


                if (clientAcomba.Contact.Phones == null)
                    clientAcomba.Contact.Phones = new WELMEVEX.Core.Poco.TrackableCollection<WELMEVEX.Acomba.PocoContext.Phone>();

                // Phones are rebuilt from scratch each time, so phones present only in Acomba are
                // removed and the local list becomes the full set.
                clientAcomba.Contact.Phones.Clear();

                foreach (Comptabilite.Client.Telephone telSurfa in Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLstTelephonesParClient(clientSql.IdClient))
                {
                    WELMEVEX.Acomba.PocoContext.Phone phone = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.Phone>();

                    // A local phone type not handled by the switch keeps whatever TypeId GetNew
                    // gave it.
                    switch (telSurfa.TypeTelephone)
                    {
                        case Entites.Parametre.TypeTelephone.cellulaire:
                            phone.TypeId = "PhoneType.Mobile";
                            break;
                        case Entites.Parametre.TypeTelephone.fax:
                            phone.TypeId = "PhoneType.Fax";
                            break;
                        case Entites.Parametre.TypeTelephone.pagette:
                            phone.TypeId = "PhoneType.Pager";
                            break;
                        case Entites.Parametre.TypeTelephone.telephone:
                            phone.TypeId = "PhoneType.Phone";
                            break;
                    }

                    phone.Number = telSurfa.Numero;
                    phone.Extension = telSurfa.Poste;

                    clientAcomba.Contact.Phones.Add(phone);
                }
                //----
                try
                {
                    // The customer is saved through the AR service, not Data.acombax.Save;
                    // authentication and service faults are logged and end the method here.
                    Data.acombax.ARService.SaveCustomer(clientAcomba);
                }
                catch (Microsoft.IdentityModel.SecurityTokenService.FailedAuthenticationException exf)
                {
                    if (Langue.IsAnglais())
                        sb.AppendLine("\n\nRensatix invoice : " + factureRensatix + " - " + exf.Message);
                    else
                        sb.AppendLine("\n\nFacture rensatix : " + factureRensatix + " - " + exf.Message);

                    return;
                }
                catch (System.ServiceModel.FaultException exs)
                {
                    if (Langue.IsAnglais())
                        sb.AppendLine("\n\nRensatix invoice : " + factureRensatix + " - " + exs.Message);
                    else
                        sb.AppendLine("\n\nFacture rensatix : " + factureRensatix + " - " + exs.Message);

                    return;
                }
            }
            catch (Exception ex)
            {
                // Catches everything else, including a failed country read, so no exception leaves
                // this method.
                if (Langue.IsAnglais())
                    sb.AppendLine("\n\nRensatix invoice : " + factureRensatix + " - " + ex.Message);
                else
                    sb.AppendLine("\n\nFacture rensatix : " + factureRensatix + " - " + ex.Message);
            }
        }

        /// <summary>
        /// Transfère une facture RENSATIX dans AcombaX : une vente au client (créé d'abord dans Acomba s'il n'y est pas) avec les lignes
        /// de la facture (ou ses lignes forfaitaires), ses taxes et le prochain numéro de vente; le numéro est reporté sur la facture,
        /// les ventes par compte de grand livre et par période vont au rapport de mise à jour, et les erreurs au journal sb.
        /// </summary>
        public static bool facturer(Entites.Transaction.TransfertAcombaX facture, List<ImpRapport.MAJRapport> infoMaj, WELMEVEX.Acomba.PocoContext.ActivitySetup activitySetup, WELMEVEX.Acomba.PocoContext.InventorySetup inventorySetup, System.Text.StringBuilder sb)
        {
            // Checks with Any that the customer exists; if not, it is created from the local
            // client and checked again, and the invoice is refused when it is still missing.
            WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Customer> qpClient = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Customer>();
            qpClient.AddWhere(x => x.Number == facture.NoClient);
            if (!Data.acombax.Read(qpClient).Any())
            {
                Comptabilite.Client clientRensatix = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(facture.NoClient);
                if (clientRensatix != null) EnregistrerClientDansAcomba(clientRensatix, facture.NoFacture, sb);
                if (!Data.acombax.Read(qpClient).Any())
                {
                    sb.AppendLine(Langue.IsAnglais() ? "\n\nThis customer " + facture.NoClient + " doesn't exist in AcombaX" : "\n\nCe client " + facture.NoClient + " n'existe pas dans AcombaX");
                    return false;
                }
            }

            // The calculator is filled from either the flat-rate lines or the regular detail
            // lines, never both, depending on the invoice type.
            Entites.CalculAcombaX calcul = new Entites.CalculAcombaX(facture.IdTransaction, facture.NoClient);
            bool forfaitaire = facture.TypeFacture == Entites.Transaction.Facture.TypeDeFacture.forfaitaire;
            List<Tuple<string, decimal>> ventesParCompte = new List<Tuple<string, decimal>>();
            // One connection serves both loaders and the per-account query; it is opened here and
            // closed at the end of the block.
            using (Connexion c = new Connexion(true))
            {
                MySqlConnector.MySqlCommand cmd = c.MySqlCommande;
                cmd.Connection.Open();
                if (forfaitaire) calcul.ChargerForfaitaire(Entites.Singleton.GetInstance.GetDatabase2.GetForfaitaire.GetLstDtlForfaitaireParFacture(cmd, facture.IdFacture));
                else calcul.ChargerDetail(Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDetailParFacture(cmd, facture.IdFacture));

                // Montant vendu par compte de ventes du grand livre, comme au journal des ventes.
                cmd.Parameters.Add("@idFact", MySqlConnector.MySqlDbType.Int32).Value = facture.IdFacture;
                // The first part sums each regular line as quantity times net price, rounded to
                // two places per line: 3 units at 10.00 with a 0.15 discount give 3 × 8.50 =
                // 25.50. Lines whose product maps to no ledger account are grouped under an empty
                // account. The second part sums flat-rate lines by type: type 0 uses the account
                // joined as glMat, any other type the one joined as glIns, both taken from
                // parametre row 1.
                cmd.CommandText = "select ifnull(gl.vente, ''), sum(cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))) " +
                    "from transactions_detail as dtl left join produit as p on p.id = dtl.idproduit left join categories as cat on cat.idcategories = p.categorieproduit " +
                    "left join grandlivre as gl on gl.groupeacomba = cat.categorie_acomba where dtl.idfacture = @idFact group by gl.vente " +
                    "union all select if (tf.type = 0, glMat.vente, glIns.vente), sum(tf.prix) from transactions_forfaitaire as tf " +
                    "join grandlivre as glMat on glMat.groupeacomba = (select p.mat_forfaitaire_compte from parametre as p where numero = 1) " +
                    "join grandlivre as glIns on glIns.groupeacomba = (select p.ins_forfaitaire_compte from parametre as p where numero = 1) " +
                    "where tf.idtransactions_facture = @idFact group by tf.type;";
                // A NULL sum is read as 0; the account column is never NULL because the query
                // wraps it in ifnull for regular lines.
                using (MySqlConnector.MySqlDataReader dr = cmd.ExecuteReader())
                    while (dr.Read()) ventesParCompte.Add(Tuple.Create(dr.GetString(0), dr.IsDBNull(1) ? 0 : dr.GetDecimal(1)));
                // Clearing the parameters lets the shared command be reused without a duplicate
                // @idFact.
                cmd.Parameters.Clear();
                cmd.Connection.Close();
            }

            // The sale comes from the calculator and matches whichever lines were loaded above.
            WELMEVEX.Acomba.PocoContext.Sale vente = forfaitaire ? calcul.GetForfaitaire : calcul.GetSale;
            Entites.Transaction.Facture factureRensatix = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(facture.IdFacture);
            vente.Reference = facture.NoFacture;
            vente.Date = facture.DateFacture;
            // The subtotal is recomputed from the sale lines and rounded away from zero: a line of
            // 1.5 at 10.333 gives 15.4995, which becomes 15.50.
            vente.SubTotal = Math.Round(vente.SaleLines.Sum(l => l.Price * l.QuantityCharged), 2, MidpointRounding.AwayFromZero);
            vente.Total = vente.SubTotal;
            if (factureRensatix != null)
            {
                // Each nonzero tax on the local invoice becomes its own tax line and is added to
                // the total unrounded, so a subtotal of 100 with taxes of 5 and 9.975 totals
                // 114.975. Without a local invoice no tax lines are added.
                foreach (decimal montantTaxe in new[] { factureRensatix.Taxe1, factureRensatix.Taxe2 }.Where(t => t != 0))
                {
                    WELMEVEX.Acomba.PocoContext.SaleTaxLine ligneTaxe = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.SaleTaxLine>();
                    ligneTaxe.Amount = montantTaxe;
                    vente.SaleTaxLines.Add(ligneTaxe);
                    vente.Total += montantTaxe;
                }
            }

            // La numérotation automatique est désactivée dans Acomba : la valeur courante de la séquence des ventes est reprise.
            WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.CompanySequence> qpSequence = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.CompanySequence>();
            // Any sequence type ending in "_SALESEQUENCEID" qualifies, and the first one read is
            // used; when none exists the sale keeps whatever number the calculator gave it.
            qpSequence.AddWhere(x => x.SequenceType.EndsWith("_SALESEQUENCEID"));
            WELMEVEX.Acomba.PocoContext.CompanySequence sequence = Data.acombax.Read(qpSequence).FirstOrDefault();
            if (sequence != null) vente.Number = sequence.Value.ToString();

            try
            {
                // Only a FaultException is turned into a logged false result; other errors from
                // the save propagate to the caller.
                vente = Data.acombax.Save(vente);
            }
            catch (System.ServiceModel.FaultException exs)
            {
                sb.AppendLine((Langue.IsAnglais() ? "\n\nRensatix invoice : " : "\n\nFacture rensatix : ") + facture.NoFacture + " - " + exs.Message);
                return false;
            }

            // The saved sale's number is written back to the local invoice, and paiement later
            // uses that number to find the Acomba sale to settle.
            facture.TransfereFacture(vente.Number);

            WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Period> qpPeriode = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Period>();
            // The period is the Acomba period whose dates contain the invoice date; with none, the
            // report rows are written under period 0.
            qpPeriode.AddWhere(x => x.StartDate <= facture.DateFacture.Date && x.EndDate >= facture.DateFacture.Date);
            WELMEVEX.Acomba.PocoContext.Period periode = Data.acombax.Read(qpPeriode).FirstOrDefault();
            foreach (Tuple<string, decimal> venteParCompte in ventesParCompte)
                ecrireRapport(infoMaj, periode != null ? periode.PeriodNumber : 0, venteParCompte.Item1, venteParCompte.Item2);

            // The counter rises only after the sale is saved and its rows are reported.
            MAJReussie++;
            return true;
        }
    }
}
