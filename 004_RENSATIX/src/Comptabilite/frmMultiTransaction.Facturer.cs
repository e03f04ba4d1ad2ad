/*
 * Handles the Bill menu action of the multi-transaction form by turning the selected details into
 * a single invoice. It checks the grid input and saves the form. On one open connection it then
 * checks billing mode, currency, fiscal period, user confirmation and customer credit, and works
 * out any contractual holdback. The database writes (row locks, invoice number, invoice, flat-rate
 * lines, holdback records, expense billing, customer entry, deposit links, completion status and a
 * follow-up record) share one MySQL transaction committed only at the end. After the commit the
 * form reloads its details, invoice view, totals and payments. The form's shared details list and
 * modeTransaction decide whether whole transactions are billed by amount or product lines by
 * quantity or percentage.
 */
using WELMEVEX;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Facture = RENSATIX.Entites.Transaction.Facture;

namespace RENSATIX.Comptabilite
{
    public partial class frmMultiTransaction : QRibbonForm
    {
        private void qitmFacturer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            int htr = 1;
            // Commits any pending grid edit so the quantities and amounts read from details below
            // are the ones just typed; if the edit cannot be ended, nothing is billed.
            if (!dgvProduits.EndEdit())
                return;

            // In transactions mode each detail is a whole transaction billed by amount
            // (TotalAFacturer); otherwise each detail is a product line billed by
            // QuantiteFacturer.
            bool transactionsCompletes = modeTransaction == MultiTransaction.ModeTransaction.transactions;

            // The first three branches only warn and stop before anything is saved: an empty
            // selection, any zero amount or quantity, or, in transactions mode, a detail that is
            // not a full transaction or has a blank description.
            if (details == null || details.Count <= 0)
                MessageBox.Show(transactionsCompletes ? (Langue.IsAnglais() ? "Select transactions to bill." : "Sélectionnez les transactions à facturer.") : (Langue.IsAnglais() ? "There are no products to bill. Please select products to bill." : "Il n'y a aucun produit à facturer. Veuillez sélectionner des produits à facturer."), "Attention");
            else if (details.Any(p => transactionsCompletes ? p.TotalAFacturer == 0M : p.QuantiteFacturer == 0M))
                MessageBox.Show(transactionsCompletes ? (Langue.IsAnglais() ? "Enter a nonzero amount or percentage for each transaction." : "Saisissez un montant ou un pourcentage non nul pour chaque transaction.") : (Langue.IsAnglais() ? "You have one or more products without any quantity to bill. Please enter the quantity to bill directly in the product table in the \"Qty to bill\" column." : "Vous avez un ou des produits sans aucune quantité à facturer. Veuillez saisir la quantité à facturer directement dans le tableau des produits dans la colonne \"Qté à facturer\"."), "Attention");
            else if (transactionsCompletes && details.Any(d => !d.EstTransactionComplete || string.IsNullOrWhiteSpace(d.Description)))
                MessageBox.Show(Langue.IsAnglais() ? "Enter a description for each transaction." : "Saisissez une description pour chaque transaction.", "Attention");
            else
            {
                // The form is saved before billing, so the invoice is built from stored data; a
                // failed save ends the action.
                if (!Enregistrer())
                    return;

                using (Connexion connexion = new Connexion(true))
                {
                    connexion.MySqlCommande.Connection.Open();

                    // Revenue accounts are only checked when whole transactions are billed, and
                    // only after the connection is open because the check runs on it.
                    if (transactionsCompletes && !ValiderComptesRevenu(connexion.MySqlCommande))
                        return;

                    // The billing method chosen on the ribbon is quantity unless the percentage
                    // item is checked.
                    Facture.TypeDeFacture typeFact = Facture.TypeDeFacture.multiFacturationParQuantite;
                    if (qitmModeFactParPrc.Checked)
                        typeFact = Facture.TypeDeFacture.multiFacturationParPourcentage;

                    // A product line that was already invoiced keeps its method, so a detail whose
                    // recorded mode differs from the current one blocks the whole invoice. Details
                    // with no recorded mode (HasValue false) pass.
                    foreach (var detail in details.Where(d => !d.EstTransactionComplete))
                    {
                        Facture.TypeDeFacture? modeFacture = Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetModeFacturerParDetail(connexion.MySqlCommande, detail);
                        if (modeFacture.HasValue && modeFacture.Value != typeFact)
                        {
                            string message = Langue.IsAnglais() ? "You cannot invoice this transaction because the product " + detail.Description + " has already been invoiced but with a different billing method than the current one." : "Vous ne pouvez pas facturer cette transaction car le produit " + detail.Description + " a déjà été facturé mais avec un mode de facturation différent de celui en cours.";
                            MessageBox.Show(message, "Attention");
                            return;
                        }
                    }

                    // Stays null when the customer's receivable uses the default currency; it is
                    // only set from the exchange-rate dialog.
                    decimal? txChange = null;

                    Parametre parametre = new Parametre(connexion.MySqlCommande);
                    RENSATIX.Entites.Parametre.Comptabilite pComptabilite = new RENSATIX.Entites.Parametre.Comptabilite(connexion.MySqlCommande);
                    MultiTransaction multiTransaction = Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetTransactionParReference(connexion.MySqlCommande, Convert.ToInt32(txtReference.Text.Trim()));
                    Client client = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(connexion.MySqlCommande, multiTransaction.IdClient);
                    Recevable recevableClient = Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(connexion.MySqlCommande, client.IdRecevable);

                    // A foreign-currency receivable needs a rate for this invoice; a rate of zero
                    // or less from the dialog aborts billing.
                    if (recevableClient.IdDevise != pComptabilite.IdDeviseDefaut)
                    {
                        string message = Langue.IsAnglais() ? "Please enter the exchange rate for this invoice" : "Veuillez saisir le taux de change pour cette facture";
                        frmTauxDeChange frm = new frmTauxDeChange(recevableClient.IdDevise, message);
                        frm.ShowDialog();
                        if (frm.Taux <= 0)
                            return;
                        else
                            txChange = frm.Taux;
                    }

                    // The invoice is dated now, so an accounting period covering today must
                    // already exist.
                    Exercice.Periode periode = Singleton.GetInstance.GetDatabase2.GetExercice.GetPeriodeParDate(connexion.MySqlCommande, DateTime.Now);
                    if (periode == null)
                    {
                        string message = Langue.IsAnglais() ? "This period does not exist. You must create a new fiscal year. To generate a new fiscal year, go to the \"Accounting\" tab \"Fiscal year & Period\" window." : "Cette période n'existe pas. Vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité » fenêtre « Exercice financier & Période » .";
                        MessageBox.Show(message, "Attention");
                        return;
                    }

                    // Last chance to cancel; nothing has been written to the database yet for this
                    // invoice.
                    if (MessageBox.Show(Langue.IsAnglais() ? "Do you wish to invoice for these retail lines ?" : "Désirez-vous facturer ces lignes de détail ?", "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        return;

                    // Both totals are taken before any holdback. The taxable subtotal leaves out
                    // NonTaxable details, e.g. lines of 600 and 400 with the 400 non-taxable give
                    // total 1000 and taxable 600.
                    decimal total = details.Sum(d => d.TotalAFacturer);
                    decimal totalSujetTaxes = details.FindAll(d => !d.NonTaxable).Sum(d => d.TotalAFacturer);
                    int autorisePar = 0;

                    // Credit approval is asked only when the customer's credit is found in the
                    // cached list and is not unlimited; otherwise autorisePar stays 0.
                    Credit credit = Singleton.GetInstance.LstCredits.Find(cr => cr.IdCredit == client.IdCredit);
                    if (credit != null)
                    {
                        if (credit.TypeDeCredit != Credit.Type.illimite)
                        {
                            frmAutoriserCredit frmCredit = new frmAutoriserCredit(connexion.MySqlCommande, client, 0, total, Langue.IsAnglais() ? "Total billed" : "Total facturé", true);
                            // The dialog is shown only when it is not already disposed, but its
                            // Action is read either way, so only an explicit cancel stops the
                            // billing.
                            if (!frmCredit.IsDisposed)
                                frmCredit.ShowDialog();

                            if (frmCredit.Action == frmAutoriserCredit.ActionPosee.annule)
                                return;

                            autorisePar = frmCredit.AutorisePar;
                        }
                    }

                    Cursor = Cursors.AppStarting;
                    var projets = Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetProjetsParTransaction(connexion.MySqlCommande, multiTransaction.IdMultiTransaction);

                    // Holdback percentage and amount stay 0 unless a rule below applies and the
                    // receivable has a holdback account.
                    decimal retenueCtr = 0;
                    decimal retenuePct = 0;

                    // The rules are exclusive. One project uses its own percentage. Several
                    // projects need the same percentage. The customer's default applies only when
                    // there is no project at all. For example, one project at 0.05 with total
                    // 1234.57 gives 61.7285, rounded away from zero to 61.73.
                    if (projets.Count == 1)
                    {
                        if (projets[0].RetenueContractuelle > 0 && recevableClient.IdCompteRetenueContractuelle > 0)
                        {
                            retenuePct = projets[0].RetenueContractuelle.Value;
                            retenueCtr = Math.Round(total * retenuePct, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (projets.Count > 1)
                    {
                        // Projects with differing percentages get no holdback. If every project
                        // has a null percentage, Distinct still gives one value and
                        // GetValueOrDefault yields 0, so the amount is 0.
                        if (projets.Select(p => p.RetenueContractuelle).Distinct().Count() == 1 && recevableClient.IdCompteRetenueContractuelle > 0)
                        {
                            retenuePct = projets[0].RetenueContractuelle.GetValueOrDefault();
                            retenueCtr = Math.Round(total * retenuePct, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (client.RetenueContractuelle.HasValue && client.RetenueContractuelle.Value > 0 && recevableClient.IdCompteRetenueContractuelle > 0)
                    {
                        retenuePct = client.RetenueContractuelle.Value;
                        retenueCtr = Math.Round(total * retenuePct, 2, MidpointRounding.AwayFromZero);
                    }

                    // Whole-transaction billing asks explicitly for ReadCommitted; product billing
                    // uses the connection's default level. Any return before Commit disposes
                    // myTrans, which rolls back what this command wrote since here.
                    using (MySqlTransaction myTrans = transactionsCompletes ? connexion.MySqlCommande.Connection.BeginTransaction(IsolationLevel.ReadCommitted) : connexion.MySqlCommande.Connection.BeginTransaction())
                    {
                        connexion.MySqlCommande.Transaction = myTrans;

                        connexion.MySqlCommande.Parameters.Add("@idMulti", DbType.Int32).Value = multiTransaction.IdMultiTransaction;

                        // Locks the multi-transaction row, so two users billing the same entry are
                        // serialised and the already-billed check below sees the other's committed
                        // invoice.
                        connexion.MySqlCommande.CommandText = "select idmultitransaction from facturation_multitransaction where idmultitransaction = @idMulti for update;";
                        connexion.MySqlCommande.ExecuteScalar();

                        // Parameters are cleared after each statement so the next Add does not
                        // meet a leftover parameter on the shared command.
                        connexion.MySqlCommande.Parameters.Clear();

                        if (Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParMultiTransaction(connexion.MySqlCommande, multiTransaction.IdMultiTransaction) != null)
                        {
                            Cursor = Cursors.Default;
                            MessageBox.Show(Langue.IsAnglais() ? "This entry is already billed." : "Cette inscription est déjà facturée.", "Attention");
                            return;
                        }

                        if (transactionsCompletes)
                        {
                            // On verrouille les transactions avant de valider les soldes afin que les transactions finales simultanées n'utilisent pas des soldes périmés.
                            foreach (int idTransaction in details.Select(d => d.IdTransaction).Distinct().OrderBy(id => id))
                            {
                                connexion.MySqlCommande.Parameters.Add("@idTransaction", DbType.Int32).Value = idTransaction;
                                connexion.MySqlCommande.CommandText = "select idtransactions from transactions where idtransactions = @idTransaction for update;";
                                connexion.MySqlCommande.ExecuteScalar();
                                connexion.MySqlCommande.Parameters.Clear();
                            }

                            // Balances are checked only now, while the rows are locked; a failure
                            // returns and the transaction is rolled back.
                            if (!ActualiserEtValiderSoldesTransactions(connexion.MySqlCommande))
                            {
                                Cursor = Cursors.Default;
                                return;
                            }
                        }

                        // The next invoice number is drawn through the transactional command,
                        // after the locks and checks that can still abort.
                        string noFacture = Parametre.GetProchainNoFactureEtIncrementerAvecMySqlTransaction(connexion.MySqlCommande).ToString();
                        // Taxes are computed on the net amount: with total 1000, all taxable, and
                        // a 50 holdback, taxes are based on 950 and the invoice total is 950.
                        total -= retenueCtr;
                        totalSujetTaxes -= retenueCtr;
                        RENSATIX.Entites.GetDatabase.StructTotaux totaux = MethodesComptabilite.GetTotauxParSousTotal2(connexion.MySqlCommande, total, totalSujetTaxes, multiTransaction.IdGroupeTaxe, multiTransaction.IdClient, client.IdRecevable);
                        // Whole-transaction invoices are always flat-rate; product invoices take
                        // the multi-transaction's stored billing mode.
                        Facture.TypeDeFacture typeFacture = transactionsCompletes ? Facture.TypeDeFacture.forfaitaire : multiTransaction.ModeFacturation;

                        Facture facture = new Facture(0, 0, noFacture, null, DateTime.Now, total,
                            totaux.taxe1, totaux.taxe2, totaux.libelleTaxe1, totaux.libelleTaxe2, multiTransaction.CommentaireFacturation, typeFacture, null, retenuePct, multiTransaction.IdMultiTransaction);

                        // The flat-rate lines, holdback rows, expenses and deposits below are
                        // linked through facture.IdFacture, so the insert must come first.
                        facture.Insert2(connexion.MySqlCommande);

                        if (transactionsCompletes)
                        {
                            // Each transaction's amount is spread over its remaining billable
                            // content, then read back. If the allocated total differs, e.g. 500
                            // requested with only 300 left, billing stops and everything is rolled
                            // back.
                            foreach (var d in details.OrderBy(d => d.IdTransaction))
                            {
                                decimal montantAFacturer = d.TotalAFacturer;
                                MethodesComptabilite.CalculerDetailForfaitaire(connexion.MySqlCommande, d.IdTransaction, noFacture, montantAFacturer);
                                var (coutTotal, montantTotalFacture) = Singleton.GetInstance.GetDatabase2.GetForfaitaire.GetTotauxParTransaction(connexion.MySqlCommande, d.IdTransaction, noFacture);
                                if (montantTotalFacture != montantAFacturer)
                                {
                                    Cursor = Cursors.Default;
                                    MessageBox.Show((Langue.IsAnglais() ? "The amount cannot be fully allocated to transaction " : "Le montant ne peut pas être réparti entièrement sur la transaction ")
                                        + d.Reference + (Langue.IsAnglais() ? ". Check its remaining billable amount. No invoice was generated." : ". Vérifiez son montant restant à facturer. Aucune facture n'a été générée."), "Attention");
                                    return;
                                }

                                // One flat-rate invoice line per transaction carries the user's
                                // description and GL account, the requested amount, and the cost
                                // gathered by the allocation.
                                new Forfaitaire(0, facture.IdFacture, null, null, d.IdCompteGL, d.Description, montantAFacturer, htr, Forfaitaire.Type.descriptionPerso)
                                {
                                    Cout = coutTotal
                                }.Insert(connexion.MySqlCommande);
                            }
                        }

                        // The holdback becomes a detail with quantity -1 and a positive amount,
                        // e.g. retenueCtr 50 gives quantity -1 and amount 50. A negative holdback
                        // gives quantity 1. The holdback record then links that detail to the
                        // invoice with both percentage and amount.
                        if (retenueCtr != 0 && recevableClient.IdCompteRetenueContractuelle > 0)
                        {
                            MultiTransaction.Detail detailRetenue = new MultiTransaction.Detail(0, multiTransaction.IdMultiTransaction, 0, 0, 0);
                            detailRetenue.QuantiteFacturer = retenueCtr > 0 ? -1 : 1;
                            detailRetenue.RetenueMontant = Math.Abs(retenueCtr);
                            detailRetenue.RetenueContractuelle = true;
                            detailRetenue.Insert(connexion.MySqlCommande);

                            RetenueContractuelle rtc = new RetenueContractuelle(0, facture.IdFacture);
                            rtc.IdLigneTransaction = detailRetenue.IdDetail;
                            rtc.RetenuePourcentage = retenuePct;
                            rtc.RetenueMontant = retenueCtr;
                            rtc.Insert(connexion.MySqlCommande);

                            // In flat-rate mode a negative line of -retenueCtr is added, so the
                            // lines add up to the net total: 1000 of transaction lines minus 50
                            // gives the invoice's 950.
                            if (transactionsCompletes)
                            {
                                var fRtc = new Forfaitaire(0, facture.IdFacture, Langue.IsAnglais() ? "CONTRACTUAL HOLDBACK" : "RETENUE CONTRACTUELLE", string.Empty, -retenueCtr, -retenueCtr, Forfaitaire.Type.retenueContractuelle);
                                fRtc.Insert(connexion.MySqlCommande);
                            }
                        }

                        // Grouping by IdTransaction bills each transaction's expenses once, even
                        // when it has several details.
                        foreach (var item in details.GroupBy(d => d.IdTransaction))
                        {
                            Singleton.GetInstance.GetDatabase2.GetFacturation.FacturerLesDepenses(connexion.MySqlCommande, item.Key, facture.IdFacture);
                        }

                        // The customer entry is generated after the invoice rows exist; its id is
                        // needed to link the deposits below.
                        Client.InscriptionClient ins = MethodesComptabilite.GenererInscriptionClientPourMultiFacturation(connexion.MySqlCommande, pComptabilite, recevableClient, client, multiTransaction, facture, txChange);

                        foreach (var item in details.GroupBy(d => d.IdTransaction))
                        {
                            List<RENSATIX.Entites.Transaction.Paiement.Detail> lstDepots = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDepotParTransac(connexion.MySqlCommande, item.Key);
                            foreach (RENSATIX.Entites.Transaction.Paiement.Detail dep in lstDepots)
                            {
                                // On lie les lignes de dépôts à la facture
                                dep.UpdateFacture(connexion.MySqlCommande, facture.IdFacture, ins.IdInscriptionClient);

                                int? idCompteControle = Singleton.GetInstance.GetDatabase2.GetFacturation.GetIdCompteControle(connexion.MySqlCommande, dep.IdDetail);

                                // No settlement is generated when the deposit's control account is
                                // the receivable account. The same holds when there is no control
                                // account and the receivable's deposit account equals its
                                // receivable account. Any other case generates a settlement
                                // against this invoice.
                                if (idCompteControle.HasValue && idCompteControle.Value == recevableClient.IdCompteARecevoir)
                                {
                                    continue;
                                }
                                else if (!idCompteControle.HasValue && recevableClient.IdCompteARecevoir == recevableClient.IdCompteDepot)
                                {
                                    continue;
                                }
                                else
                                    MethodesComptabilite.GenererReglementDepotMobile(connexion.MySqlCommande, recevableClient.IdRecevable, client.IdClient, 0, facture, txChange, dep, Langue.IsAnglais(), false);
                            }
                        }

                        // Decides for each billed transaction whether it is now fully invoiced,
                        // comparing two totals obtained according to the billing mode.
                        foreach (var item in details.GroupBy(d => d.IdTransaction))
                        {
                            decimal quantiteTotaleFacturee = 0;
                            decimal quantiteTotaleDansFacture = 0;

                            if (transactionsCompletes)
                            {
                                // In transactions mode the first figure comes from the
                                // percentage-mode query and the second from the transaction's
                                // flat-rate totals.
                                quantiteTotaleFacturee = Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetFacturerParTransactionPourModePourcentage(connexion.MySqlCommande, item.Key).Item1;
                                (_, quantiteTotaleDansFacture) = Singleton.GetInstance.GetDatabase2.GetForfaitaire.GetTotauxParTransaction(connexion.MySqlCommande, item.Key);
                            }
                            else if (facture.Type == Facture.TypeDeFacture.multiFacturationParPourcentage)
                            {
                                (quantiteTotaleFacturee, quantiteTotaleDansFacture) = Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetFacturerParTransactionPourModePourcentage(connexion.MySqlCommande, item.Key);
                            }
                            else if (facture.Type == Facture.TypeDeFacture.multiFacturationParQuantite)
                            {
                                (quantiteTotaleFacturee, quantiteTotaleDansFacture) = Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetFacturerParTransactionPourModeQuantite(connexion.MySqlCommande, item.Key);
                            }

                            // A gap of at most 0.10 counts as fully billed, e.g. 99.95 against
                            // 100.00. The transaction is then marked complete, optionally set to
                            // shipped, and its ready-to-bill notification is removed.
                            if (Math.Abs(quantiteTotaleFacturee - quantiteTotaleDansFacture) <= 0.10M)
                            {
                                Singleton.GetInstance.GetDatabase2.GetFacturation.UpdateTypeTransaction(connexion.MySqlCommande, item.Key, TypeDeTransaction.complete);

                                if (Singleton.GetInstance.Parametre.StatutExpedieLorsqueDossierFacture)
                                    Livraisons.UpdateStatutExpedieParTransac(connexion.MySqlCommande, item.Key, Singleton.GetInstance.NonGestionInventaire);

                                // The notification is found by the transaction's reference
                                // converted to text, together with the ready-to-bill type.
                                Singleton.GetInstance.GetDatabase2.GetNotification.SupprimerNotifParRefEtType(connexion.MySqlCommande, Singleton.GetInstance.GetDatabase2.GetFacturation.GetReferenceParTransac(connexion.MySqlCommande, item.Key).ToString(), Notification.TypeNotification.dossierPretAFacturer);
                            }

                        }

                        // The follow-up record shows a company by its name and a person by first
                        // and last name. Its subtotal and paid amounts are read from the form's
                        // text boxes.
                        MultiTransaction.Suivi suivi = new MultiTransaction.Suivi(0, multiTransaction.IdMultiTransaction,
                            multiTransaction.Reference, DateTime.Now, (client.TypeDeClient == Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom), Auth.Usager.NomUsager,
                                ((Succursale)cmbsuccursale.SelectedItem).nom, string.Empty, Methodes.champDecimal(txtSousTotal.Text.Trim()),
                                Methodes.champDecimal(txtPaye.Text.Trim()), string.Empty, string.Empty, 0, 0,
                                multiTransaction.ModeFacturation, RENSATIX.Entites.Transaction.MultiTransaction.Suivi.Statut.facturer, RENSATIX.Entites.Transaction.MultiTransaction.Suivi.Action.facturer);

                        suivi.Insert(connexion.MySqlCommande);

                        // Commit happens only after every write above has succeeded, so the
                        // invoice, its lines and the status changes appear together.
                        myTrans.Commit();

                        // A fresh command on the same connection is used for the refresh, after
                        // the commit, so the reads are not bound to the finished transaction.
                        MySqlCommand myCmd = connexion.MySqlCommande.Connection.CreateCommand();
                        details = Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetDetailsPourAffichage(myCmd, multiTransaction.IdMultiTransaction);
                        RemplirTbl();
                        AffichageFacture(myCmd, facture);
                        CalculerTotaux(myCmd, client, facture);
                        RemplirTblPaiement(myCmd, facture.IdFacture);
                    }

                    // Early returns before the transaction reset the cursor themselves or happen
                    // before it is changed, and leaving the using block also disposes the
                    // connection object.
                    Cursor = Cursors.Default;
                    connexion.MySqlCommande.Connection.Close();
                }
            }
        }
    }
}
