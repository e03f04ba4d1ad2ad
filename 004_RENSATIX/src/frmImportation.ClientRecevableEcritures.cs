/*
 * Copies data from an external accounting source, read through Data.acombax, into the local
 * database. It has two migrations. MigrerClientRecevable sets the receivable, tax group and
 * payment term of each existing local client. MigrerEcritureComptable imports journal entries with
 * their detail lines and cheques, creating missing general ledger accounts as it goes. Each
 * migration logs in before reading and reports progress through SetMax, SetProgress and
 * SetQuantite.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using CsvHelper;
using CsvHelper.Configuration;
using Microsoft.Web.WebView2.Core;
using MySqlConnector;
using Newtonsoft.Json;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;

namespace RENSATIX
{
	public partial class frmImportation : Form
	{
        /// <summary>
        /// Local lists are loaded once and searched in memory, so each customer costs one update
        /// and no further reads. Customers are matched to local clients by Numero against the
        /// customer Number, and customers with no local client are skipped.
        /// </summary>
        private void MigrerClientRecevable()
        {
            List<Recevable> lstRec = Singleton.GetInstance.GetDatabase.GetRecevable.GetLstRecevables();
            List<Client> lstClients = Singleton.GetInstance.GetDatabase.GetClient.GetLstClient();
            List<Comptabilite.Taxe.Groupe> lstGroupeTaxe = Singleton.GetInstance.GetDatabase.GetTaxe.GetLstGroupeTaxe(false);
            List<TermePaiement> lstTermePaiement = Singleton.GetInstance.GetDatabase.GetTermePaiement.GetLstTermePaiement();

            // Login must come before the Read call below; the device key is set first.
            Data.acombax.DevKey = "<ACOMBA_DEV_KEY>";
            Data.acombax.Login("supervisor", "<ACOMBA_PASSWORD>", new Parametre().SocieteAcomba);

            // The three includes load the related setup, tax group and payment term with each
            // customer, so the lookups in the loop need no extra reads.
            var qp = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Customer>();
            qp.AddInclude(q => q.ARAccountingSetup);
            qp.AddInclude(x => x.TaxGroup);
            qp.AddInclude(x => x.ARPaymentTerm);
            List<WELMEVEX.Acomba.PocoContext.Customer> lstCustomer = Data.acombax.Read<WELMEVEX.Acomba.PocoContext.Customer>(qp).ToList();

            int i = 0;
            // The maximum is the count of all customers, and progress advances for unmatched
            // customers too, so the bar always reaches its end.
            SetMax(lstCustomer.Count);

            using (Connexion connexion = new Connexion())
            {
                // The parameters are declared once on a single command and only their values
                // change per customer. The connection stays open for the whole loop.
                MySqlCommand cmd = connexion.MySqlCommande;
                cmd.Parameters.Add("@idClient", DbType.Int32);
                cmd.Parameters.Add("@idRec", DbType.Int32);
                cmd.Parameters.Add("@idTxGr", DbType.Int32);
                cmd.Parameters.Add("@idTerme", DbType.Int32);

                cmd.CommandText = @"update client_s set idrecevable = @idRec, idtaxe_groupe = @idTxGr, idterme_paiement = @idTerme where idclient = @idClient;";
                cmd.Connection.Open();

                foreach (var cus in lstCustomer)
                {
                    Client client = lstClients.Find(c => c.Numero == cus.Number);
                    if (client != null)
                    {
                        int? idGroupeTaxe = null;
                        int? idTerme = null;
                        // The client keeps its receivable when no local receivable has this
                        // number.
                        Recevable rec = lstRec.Find(r => r.Numero == cus.ARAccountingSetup.Number);
                        // Find returns null when no local group has this number, and the id then
                        // stays null; the same holds for payment terms below.
                        if (cus.TaxGroup != null) idGroupeTaxe = lstGroupeTaxe.Find(gr => gr.Numero == cus.TaxGroup.Number)?.IdGroupe;
                        if (cus.ARPaymentTerm != null) idTerme = lstTermePaiement.Find(t => t.Numero == cus.ARPaymentTerm.Number)?.IdTermePaiement;

                        cmd.Parameters["@idClient"].Value = client.IdClient;
                        // When no local receivable matches, the client's current IdRecevable is
                        // written back, so the update leaves that column unchanged.
                        cmd.Parameters["@idRec"].Value = rec != null ? rec.IdRecevable : client.IdRecevable;
                        cmd.Parameters["@idTxGr"].Value = idGroupeTaxe;
                        cmd.Parameters["@idTerme"].Value = idTerme;
                        cmd.ExecuteNonQuery();
                    }

                    i++;
                    SetProgress(i);
                    SetQuantite(i + "/" + lstCustomer.Count);
                }

                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        private void MigrerEcritureComptable()
        {
            // This default currency is used only for general ledger accounts created below whose
            // own currency cannot be resolved locally.
            int IdDeviseDefaut = new Parametre.Comptabilite().IdDeviseDefaut;

            Data.acombax.DevKey = "<ACOMBA_DEV_KEY>";
            Data.acombax.Login("supervisor", "<ACOMBA_PASSWORD>", new Parametre().SocieteAcomba);

            // All exercises are read up front so that a period's ExerciseId can be turned into the
            // exercise Number the local period lookup expects.
            var qp1 = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Exercise>();
            List<WELMEVEX.Acomba.PocoContext.Exercise> lstExercice = Data.acombax.Read<WELMEVEX.Acomba.PocoContext.Exercise>(qp1).ToList();

            var qp = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.AccountingTransaction>();
            // Deleted transactions are left out at the source. The includes bring each entry's
            // period, currency, lines and contact in the same read.
            qp.AddWhere(e => e.TransactionStatus != "010_DELETED");
            qp.AddInclude(e => e.Period);
            qp.AddInclude(e => e.Currency);
            qp.AddInclude(e => e.TransactionLines);
            qp.AddInclude(e => e.Contact);
            List<WELMEVEX.Acomba.PocoContext.AccountingTransaction> lstAccountingTransaction = Data.acombax.Read<WELMEVEX.Acomba.PocoContext.AccountingTransaction>(qp).ToList();
            int i = 0;
            SetMax(lstAccountingTransaction.Count);

            // Collects descriptions of entries that cannot be placed, either with no period or
            // with a currency unknown locally. They are shown together at the end.
            List<string> lstEcritReject = new List<string>();

            foreach (WELMEVEX.Acomba.PocoContext.AccountingTransaction entry in lstAccountingTransaction)
            {
                if (entry.Period == null) lstEcritReject.Add(entry.Description);
                else
                {
                    // Entries with zero or one line are skipped silently. They are neither
                    // rejected nor counted, so progress may stop short of the maximum.
                    if (entry.TransactionLines.Count <= 1) continue;

                    WELMEVEX.Acomba.PocoContext.Exercise exe = lstExercice.Find(ex => ex.Id == entry.Period.ExerciseId);
                    var periode = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParNumExerciseEtNumPeriode(exe.Number, entry.Period.PeriodNumber);
                    var devise = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParIsoCode(entry.Currency.Code);
                    if (devise == null)
                    {
                        lstEcritReject.Add(entry.Description);
                        continue;
                    }

                    // Unrecognised module codes fall back to comptabilite, as codes of general
                    // ledger origin do.
                    EcritureComptable.Module module;
                    switch (entry.Module)
                    {
                        case "020_AP":
                            module = EcritureComptable.Module.fournisseur;
                            break;
                        case "030_AR":
                            module = EcritureComptable.Module.client;
                            break;
                        case "010_GL":
                            module = EcritureComptable.Module.comptabilite;
                            break;
                        default:
                            module = EcritureComptable.Module.comptabilite;
                            break;
                    }

                    // Unrecognised type codes are imported as a plain ecriture.
                    EcritureComptable.TypeEcritureComptable typeECr;
                    switch (entry.Type)
                    {
                        case "040_ADJUSTMENT":
                            typeECr = EcritureComptable.TypeEcritureComptable.ajustement;
                            break;
                        case "010_CHECK":
                            typeECr = EcritureComptable.TypeEcritureComptable.cheque;
                            break;
                        case "020_DEPOSIT":
                            typeECr = EcritureComptable.TypeEcritureComptable.depot;
                            break;
                        case "030_ENTRY":
                            typeECr = EcritureComptable.TypeEcritureComptable.ecriture;
                            break;
                        case "050_OPENINGENTRY":
                            typeECr = EcritureComptable.TypeEcritureComptable.ecritureOuverture;
                            break;
                        default:
                            typeECr = EcritureComptable.TypeEcritureComptable.ecriture;
                            break;
                    }

                    // The entry number defaults to 0 when it is missing or too large for an Int32,
                    // for which the OverflowException is swallowed.
                    int number = 0;
                    if (entry.Number != null)
                    {
                        try
                        {
                            number = Convert.ToInt32(entry.Number);
                        }
                        catch (OverflowException)
                        { }
                    }

                    EcritureComptable ecriture = new EcritureComptable(0, number, periode.IdPeriode, devise.IdDevise, entry.Date, entry.Description,
                        Convert.ToDecimal(entry.ExchangeRate), module, typeECr, false, false);

                    // The cheque and detail rows below take ecriture.IdEcritureComptable after
                    // this call, so the insert has to come first.
                    ecriture.InsertPourMigration();

                    // Only cheque entries that have a contact get a cheque row. The contact is
                    // read again on its own to obtain its addresses and phones.
                    if (typeECr == EcritureComptable.TypeEcritureComptable.cheque && entry.Contact != null)
                    {
                        var qp3 = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Contact>();
                        qp3.AddWhere(q => q.Id == entry.ContactId);
                        qp3.AddInclude(q => q.Addresses);
                        qp3.AddInclude(q => q.Phones);
                        WELMEVEX.Acomba.PocoContext.Contact contactPayableA = Data.acombax.Read<WELMEVEX.Acomba.PocoContext.Contact>(qp3).First();

                        // Only the first address and the first phone are kept. Missing ones become
                        // empty strings.
                        WELMEVEX.Acomba.PocoContext.Address adresse = null;
                        if (contactPayableA.Addresses.Count > 0) adresse = contactPayableA.Addresses[0];

                        EcritureComptable.Cheque entryCheck = new EcritureComptable.Cheque(0, ecriture.IdEcritureComptable, number,
                            contactPayableA.Name, contactPayableA.FirstNameCareOf, adresse != null ? adresse.StreetAddress : string.Empty,
                            adresse != null ? adresse.City : string.Empty, 0, 0, adresse != null ? adresse.ZipCode : string.Empty,
                            contactPayableA.Phones.Count > 0 ? contactPayableA.Phones[0].Number : string.Empty, entry.CheckRemarks);

                        entryCheck.Insert();
                    }

                    foreach (var line in entry.TransactionLines)
                    {
                        // Each line costs a separate read to get the account number, because lines
                        // carry only AccountId.
                        var qp2 = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Account>();
                        qp2.AddWhere(a => a.Id == line.AccountId);
                        WELMEVEX.Acomba.PocoContext.Account acct = Data.acombax.Read<WELMEVEX.Acomba.PocoContext.Account>(qp2).First();

                        CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(acct.Number);
                        // Accounts missing locally are created on the fly, so later lines on the
                        // same account find the inserted row.
                        if (compte == null)
                        {
                            int? idDevise = null;
                            if (acct.Currency != null)
                            {
                                var dev = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParIsoCode(acct.Currency.Code);
                                if (dev != null) idDevise = dev.IdDevise;
                            }

                            // Unknown categories default to actif.
                            CompteGL.Categorie categorie;
                            switch (acct.Category)
                            {
                                case "100_ASSETS":
                                    categorie = CompteGL.Categorie.actif;
                                    break;
                                case "200_LIABILITIES":
                                    categorie = CompteGL.Categorie.passif;
                                    break;
                                case "300_CAPITAL":
                                    categorie = CompteGL.Categorie.capitaux;
                                    break;
                                case "400_INCOME":
                                    categorie = CompteGL.Categorie.revenus;
                                    break;
                                case "500_EXPENSES":
                                    categorie = CompteGL.Categorie.depenses;
                                    break;
                                default:
                                    categorie = CompteGL.Categorie.actif;
                                    break;
                            }

                            // Cheque and deposit counters default to 0 when the source has none.
                            compte = new CompteGL(0, acct.Number, acct.Description_0, categorie, acct.IsActive, idDevise.HasValue ? idDevise.Value : IdDeviseDefaut,
                                acct.IsBank, acct.ChequeNumber.HasValue ? Convert.ToInt32(acct.ChequeNumber) : 0,
                                acct.DepositNumber.HasValue ? Convert.ToInt32(acct.DepositNumber) : 0);
                            compte.Insert();
                        }

                        // The side comes from the sign of the source amount: negative is credit,
                        // otherwise debit. Zero counts as debit.
                        EcritureComptable.Detail.DebitCredit decr = EcritureComptable.Detail.DebitCredit.debit;
                        if (line.Amount < 0) decr = EcritureComptable.Detail.DebitCredit.credit;
                        // For capital, liability and income accounts the amount sign is flipped
                        // after the side is chosen. A line of -100 on an income account becomes a
                        // credit of 100, while -100 on an asset account stays a credit of -100.
                        // The flip changes line.Amount on the source object itself.
                        if (compte.CategorieDuCompte == CompteGL.Categorie.capitaux || compte.CategorieDuCompte == CompteGL.Categorie.passif
                            || compte.CategorieDuCompte == CompteGL.Categorie.revenus)
                            line.Amount = line.Amount * -1;

                        // The trailing null is passed for every detail line.
                        EcritureComptable.Detail detail = new EcritureComptable.Detail(0, ecriture.IdEcritureComptable, compte.IdCompteGL, line.Amount, decr, line.Sequence, null);
                        detail.Insert();
                    }

                    // Only entries that reach this point are counted, so rejected and skipped
                    // entries do not advance progress.
                    i++;
                    SetProgress(i);
                    SetQuantite(i + "/" + lstAccountingTransaction.Count);
                }
            }

            // Rejected descriptions are joined one per line. The message box appears only when
            // that text is not blank.
            string listeEcritReject = string.Empty;
            foreach (string str in lstEcritReject)
            {
                listeEcritReject += $"{str}\n";
            }
            if (!string.IsNullOrWhiteSpace(listeEcritReject)) MessageBox.Show(listeEcritReject);
        }
    }
}
