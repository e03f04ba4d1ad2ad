/*
 * Migrates customer receipts from the external accounting source into the local MySQL payment
 * tables. The first pass skips deposits that still have an unused balance. It turns every other
 * receipt into one pipe-delimited payment row, one row per transaction line for the GL table, and
 * one row per settlement for the detail table, all keyed by the running counter `count`. The rows
 * go to text files, which are read back in batches of 2000, bulk-loaded with LOAD DATA LOCAL
 * INFILE, and then cleaned by updates that turn placeholder zeros and empty strings into NULL. A
 * final pass creates each deposit that still has a balance as a new transaction with its payment,
 * detail and GL entry, using the entity Insert methods.
 */
using WELMEVEX.Acomba.PocoContext;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using RENSATIX.Comptabilite;
using DevExpress.XtraEditors;
using WELMEVEX.Acomba.PocoContext;
using RENSATIX.Entites;
using DevExpress.XtraEditors;
using System.Text;
using DevExpress.XtraEditors.Controls;
using Google.Apis.Storage.v1;
using WELMEVEX;
using DevExpress.XtraEditors.Repository;
using ModePaiement = RENSATIX.Comptabilite.ModePaiement;

namespace RENSATIX
{
    public partial class frmImportation2 : Form
    {

        #region "Méthodes privées"
        private void MigrerPaiementClient()
        {
            // Row buffers for the three target tables (payment, GL, detail), plus the ids of
            // settlement lines already written, so that no settlement line is emitted twice.
            List<string> lstString = new List<string>();
            List<string> lstString_gl = new List<string>();
            List<string> lstString_detail = new List<string>();
            List<Guid> LSTsettle_guid = new List<Guid>();
            // Local reference lists are loaded once and searched with Find inside the loops,
            // instead of being queried per receipt.
            var lst_clients = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLstClient();
            var lst_period = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetLstPeriode();
            var lst_rec = Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetLstRecevables(false, null, null);
            var lst_mode = Entites.Singleton.GetInstance.GetDatabase.GetModePaiement.GetLstModePaiement(false);
            var lst_cptGL = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstCompteGL();
            var lstInscrip = Entites.Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetLstInscription();

            // Used only in the deposit pass, when each deposit's GL entry is generated.
            Parametre.Comptabilite compta = new Parametre.Comptabilite(null, null);

            Data.acombax.DevKey = "DEVKEY_PLACEHOLDER";

            // The session must be open before any Read call below; every read, including the
            // per-line Account lookup, goes through Data.acombax.
            Data.acombax.Login("supervisor", "PASSWORD_PLACEHOLDER", new RENSATIX.Entites.Parametre().SocieteAcomba);

            // All settlement lines are read once, with their AR entry included, because the loop
            // filters them by entry number and entry date.
            QueryParameters<ARSettlementLine> settleparams = new QueryParameters<ARSettlementLine>();
            settleparams.AddInclude(x => x.AREntry);
            List<ARSettlementLine> lstsettlement = Data.acombax.Read<ARSettlementLine>(settleparams).ToList();

            // These includes fill Customer, TransactionLines, ARAccountingSetup and PaymentMode,
            // which the loop dereferences on every receipt.
            QueryParameters<ARReceipt> recparams = new QueryParameters<ARReceipt>();
            recparams.AddInclude(x => x.Customer);
            recparams.AddInclude(x => x.TransactionLines);
            recparams.AddInclude(x => x.ARAccountingSetup);
            recparams.AddInclude(x => x.PaymentMode);
            List<ARReceipt> lstreceipt = new List<ARReceipt>();
            try
            {
                lstreceipt = Data.acombax.Read<ARReceipt>(recparams).ToList();
            }
            catch (Exception ex)
            {
                // A failed read only shows the message and ends the migration before any file is
                // written or any table is touched.
                MessageBox.Show(ex.Message);
                return;
            }

            int count = 0;
            // Progress is counted in receipts, so even skipped receipts advance the bar.
            SetMax(lstreceipt.Count);

            foreach (var pmt in lstreceipt)
            {
                count++;
                // A deposit with UsedAmount below Amount still has a balance and is handled in the
                // deposit pass at the end; a fully used deposit is migrated here like any other
                // receipt.
                if (pmt.ReceiptType == "020_DEPOSIT" && pmt.UsedAmount < pmt.Amount)
                {
                    SetProgress(count);
                    SetQuantite($"{count}/{lstreceipt.Count}");
                    continue;
                }
                Client client = lst_clients.Find(x => x.Numero == pmt.Customer.Number);
                // The period is the one whose start and end dates enclose the receipt date, both
                // ends inclusive; with no match, idperiode is written as 0.
                Comptabilite.Exercice.Periode per = lst_period.Find(x => pmt.Date.Date >= x.Debut.Date && pmt.Date.Date <= x.Fin.Date);
                Recevable rec = lst_rec.Find(x => x.Numero == pmt.ARAccountingSetup.Number);
                // The payment mode matches when its name equals either of the receipt mode's two
                // names, ignoring case.
                ModePaiement mode = lst_mode.Find(x => x.Nom.ToUpper() == pmt.PaymentMode.Name_0.ToUpper() || x.Nom.ToUpper() == pmt.PaymentMode.Name_1.ToUpper());
                int idPer = 0;
                if (per != null) idPer = per.IdPeriode;

                // Receipt types other than the three in the switch keep this default, paiement.
                Entites.Transaction.Paiement.Type newtype = Entites.Transaction.Paiement.Type.paiement;

                switch (pmt.ReceiptType)
                {
                    case "020_DEPOSIT":
                        newtype = Transaction.Paiement.Type.paiement;
                        break;
                    case "010_RECEIVABLE":
                        newtype = Transaction.Paiement.Type.paiement;
                        break;
                    case "050_REFUND":
                        newtype = Transaction.Paiement.Type.remboursement;
                        break;
                }

                // Field order follows the column list of the payment LOAD DATA: idpaiement gets
                // `count`, numero the receipt sequence, idsuccursale and idusager 1, and annule,
                // escompte and idcheque 0. Those zeros, an empty description and a zero exchange
                // rate are turned into NULL by the updates after loading. Amounts and rates use
                // invariant formatting, so the decimal separator is always a dot.
                lstString.Add($"{count}" + "|" + $"{pmt.ARReceiptSequence}" + "|" + $"{client.IdClient}" + "|" + $"{rec.IdRecevable}" + "|" + $"{mode.IdModePaiement}" + "|" + $"{1}" + "|" + $"{0}" + "|" +   $"{pmt.Date.ToString("yyyy-MM-dd")}" + "|" + $"{pmt.Amount.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat)}" + "|" + $"{0}" + "|" + $"{0}" + "|" + $"{1}" + "|" + $"{(Int32)newtype}" + "|" + $"{idPer}" + "|" + $"{EchapperChamp(pmt.Description)}" + "|" + $"{Convert.ToDecimal(pmt.ExchangeRate).ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat)}" + "|" + $"{Convert.ToInt16(pmt.HasGLImpact)}" + "|" + $"{Convert.ToInt16(pmt.IsCommitedToGL)}");

                foreach (var line in pmt.TransactionLines)
                {
                    // Each transaction line costs a separate Read to find its account number,
                    // which is then mapped to the local GL account by number; First() throws if
                    // the id finds no account.
                    QueryParameters<Account> acctparams = new QueryParameters<Account>();
                    acctparams.AddWhere(a => a.Id == line.AccountId);
                    var acct = Data.acombax.Read<Account>(acctparams).First();
                    CompteGL gl = lst_cptGL.Find(x => x.Numero == acct.Number);
                    Comptabilite.EcritureComptable.Detail.DebitCredit debitOuCredit = Comptabilite.EcritureComptable.Detail.DebitCredit.debit;

                    // The debit/credit flag is taken from the original sign, before any flip
                    // below: a negative amount is a credit.
                    if (line.Amount < 0)
                        debitOuCredit = Comptabilite.EcritureComptable.Detail.DebitCredit.credit;

                    // For equity, liability and revenue accounts the sign is inverted, and the
                    // source line object itself is changed. Example: -100 on a revenue account
                    // gives credit with montant 100, while -100 on another category stays credit
                    // with -100.
                    if (gl.CategorieDuCompte == CompteGL.Categorie.capitaux
                        || gl.CategorieDuCompte == CompteGL.Categorie.passif
                        || gl.CategorieDuCompte == CompteGL.Categorie.revenus)
                        line.Amount *= -1;

                    decimal montant = Convert.ToDecimal(line.Amount, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);

                    // `{null}` writes an empty field for the GL row id. `count` links the row to
                    // its payment row, and idpaiement_detail is 0.
                    lstString_gl.Add($"{null}" + "|" + $"{count}" + "|" + $"{0}" + "|" + $"{gl.IdCompteGL}" + "|" + $"{line.Sequence}" + "|" + $"{montant.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat)}" + "|" + $"{(Int32)debitOuCredit}");
                }

                // Settlement lines belong to this receipt when receipt number and receipt year
                // match. For each one, every settlement line of the same AR entry (number and
                // year) is gathered, which can include lines reached from other receipts.
                foreach (var settle_pmt in lstsettlement.FindAll(x => x.Receipt.ReceiptNumber == pmt.ReceiptNumber && x.Receipt.Date.Year == pmt.Date.Year))
                {
                    foreach (var settle_entry in lstsettlement.FindAll(x => x.AREntry.Number == settle_pmt.AREntry.Number && x.AREntry.Date.Year == settle_pmt.AREntry.Date.Year))
                    {
                        // Skipping ids already written keeps each settlement line to at most one
                        // detail row across the whole run.
                        if (LSTsettle_guid.Exists(x => x == settle_entry.Id))
                        {
                            continue;
                        }

                        // The entry number is reduced to its remaining characters, and leading
                        // zeros are trimmed, so it can be compared with the enrolment number as
                        // text. The removed set includes N, C, A, F, D, É, '-' and the digit '2'.
                        // Example: "F-00145" becomes "00145", then "145".
                        string num_ap_ar = new string(settle_entry.AREntry.Number.Where(x => x != 'N' && x != 'N' && x != 'C' && x != '-' && x != 'A' && x != 'F' && x != 'D' && x != 'É' && x != '2').ToArray()).TrimStart('0');

                        Client.InscriptionClient inscrip = lstInscrip.Find(x => x.Numero.ToString() == num_ap_ar);

                        // An entry with no matching enrolment gives no detail row and is not added
                        // to the written ids.
                        if (inscrip == null)
                        {
                            continue;
                        }

                        decimal amount = Convert.ToDecimal(settle_entry.Amount, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        decimal escompte = Convert.ToDecimal(settle_entry.Discount, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        // Credit entries have their amount and discount negated, so the stored
                        // detail amounts carry the opposite sign.
                        if (settle_entry.AREntry.EntryType == "020_CREDIT")
                        {
                            amount *= -1;
                            escompte *= -1;
                        }

                        // Detail row in the column order of the detail LOAD DATA: the row id,
                        // idtransaction, idfacture, numero_acomba and used_amount are empty, and
                        // idpaiement is `count`.
                        lstString_detail.Add($"{null}" + "|" + $"{count}" + "|" + $"{null}" + "|" + $"{null}" + "|" + $"{inscrip.IdInscriptionClient}" + "|" + $"{amount.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat)}" + "|" + $"{escompte.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat)}" + "|" + null + "|" + null);

                        LSTsettle_guid.Add(settle_entry.Id);
                    }
                }

                SetProgress(count);
                SetQuantite($"{count}/{lstreceipt.Count}");
            }

            // Encoding.UTF8 writes a byte-order mark; the StreamReader below strips it when
            // reading back, and the batch files are written with UTF8Encoding(false) so that no
            // mark reaches LOAD DATA.
            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPPAIEMENTSFOURNISSEUR.txt", lstString, Encoding.UTF8);
            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPPAIEMENTSFOURNISSEURGL.txt", lstString_gl, Encoding.UTF8);
            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPPAIEMENTSFOURNISSEURDETAIL.txt", lstString_detail, Encoding.UTF8);

            // From here on the progress bar counts the lines of the current 2000-line batch.
            SetMax(2000);

            string ligne = string.Empty;
            string path = string.Empty;


            count = 0;

            List<string> returnlist = new List<string>();

            Connexion maConnexion = new Connexion(true);

            MySqlCommand maCommande = maConnexion.MySqlCommande;

            // One connection serves all three bulk loads and all eleven updates; it is closed only
            // after the last update.
            maCommande.Connection.Open();

            int ctn = 0;
            // Integer division gives the number of full batches: 4500 rows gives 2, and the
            // remaining 500 go in the load after the loop.
            int cts = lstString.Count / 2000;

            StreamReader sr = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPPAIEMENTSFOURNISSEUR.txt");

            while ((ligne = sr.ReadLine()) != null)
            {
                returnlist.Add(ligne);
                count++;
                SetProgress(count);
                SetQuantite($"{count.ToString()}");
                // At 2000 lines the batch file is overwritten with the buffer and loaded, then the
                // buffer and the counter are reset.
                if (count == 2000)
                {
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPPAIEMENTSFOURNISSEUR2.txt", returnlist, new UTF8Encoding(false));
                    path = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPPAIEMENTSFOURNISSEUR2.txt";
                    // In the C# string, \r\n are real carriage-return and line-feed characters,
                    // matching the CRLF line endings of File.WriteAllLines on Windows. The column
                    // list must match the field order built at 104.
                    maCommande.CommandText = $"LOAD DATA LOCAL INFILE \"{path}\"" + $"INTO TABLE transactions_paiement FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idpaiement,numero,idclient,idrecevable,idmode_paiement,idsuccursale,annule,date,montant,escompte,idcheque,idusager,type,idperiode,description,exchange_rate,impact_au_gl,inscrit_au_gl);";
                    // Doubling backslashes keeps the Windows path intact inside the MySQL string
                    // literal; the CR and LF characters contain no backslash, so they are
                    // unchanged.
                    maCommande.CommandText = maCommande.CommandText.Replace("\\", "\\\\");
                    maCommande.ExecuteNonQuery();
                    returnlist = new List<string>();
                    count = 0;
                    ctn++;
                    SetQuantite($"{ctn}/{cts}");
                }
            }
            sr.Close();
            // The remaining rows are always loaded, even when there are none; a count that is an
            // exact multiple of 2000 leaves an empty file here.
            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPPAIEMENTSFOURNISSEUR2.txt", returnlist, new UTF8Encoding(false));

            path = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPPAIEMENTSFOURNISSEUR2.txt";
            maCommande.CommandText = $"LOAD DATA LOCAL INFILE \"{path}\"" + $"INTO TABLE transactions_paiement FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idpaiement,numero,idclient,idrecevable,idmode_paiement,idsuccursale,annule,date,montant,escompte,idcheque,idusager,type,idperiode,description,exchange_rate,impact_au_gl,inscrit_au_gl);";
            maCommande.CommandText = maCommande.CommandText.Replace("\\", "\\\\");
            maCommande.ExecuteNonQuery();
            ctn++;
            SetQuantite($"{ctn}/{cts}");

            ligne = string.Empty;
            path = string.Empty;


            count = 0;

            returnlist = new List<string>();

            ctn = 0;
            // Same batching as for payments, now for the GL rows; the column list matches the
            // fields built at 124.
            cts = lstString_gl.Count / 2000;

            sr = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPPAIEMENTSFOURNISSEURGL.txt");

            while ((ligne = sr.ReadLine()) != null)
            {
                returnlist.Add(ligne);
                count++;
                SetProgress(count);
                SetQuantite($"{count.ToString()}");
                if (count == 2000)
                {
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPPAIEMENTSFOURNISSEURGL2.txt", returnlist, new UTF8Encoding(false));
                    path = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPPAIEMENTSFOURNISSEURGL2.txt";
                    maCommande.CommandText = $"LOAD DATA LOCAL INFILE \"{path}\"" + $"INTO TABLE transactions_paiement_gl FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idtransactions_paiement_gl,idpaiement,idpaiement_detail,idcompte,ordre,montant,debit_credit);";
                    maCommande.CommandText = maCommande.CommandText.Replace("\\", "\\\\");
                    maCommande.ExecuteNonQuery();
                    returnlist = new List<string>();
                    count = 0;
                    ctn++;
                    SetQuantite($"{ctn}/{cts}");
                }
            }
            sr.Close();
            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPPAIEMENTSFOURNISSEURGL2.txt", returnlist, new UTF8Encoding(false));

            path = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPPAIEMENTSFOURNISSEURGL2.txt";

            maCommande.CommandText = $"LOAD DATA LOCAL INFILE \"{path}\"" + $"INTO TABLE transactions_paiement_gl FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idtransactions_paiement_gl,idpaiement,idpaiement_detail,idcompte,ordre,montant,debit_credit);";
            maCommande.CommandText = maCommande.CommandText.Replace("\\", "\\\\");


            maCommande.ExecuteNonQuery();

            ctn++;
            SetQuantite($"{ctn}/{cts}");

            ctn++;
            SetQuantite($"{ctn}/{cts}");

            ligne = string.Empty;
            path = string.Empty;


            count = 0;

            returnlist = new List<string>();

            ctn = 0;
            // Same batching for the detail rows; the column list matches the fields built at 153.
            cts = lstString_detail.Count / 2000;

            sr = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPPAIEMENTSFOURNISSEURDETAIL.txt");

            while ((ligne = sr.ReadLine()) != null)
            {
                returnlist.Add(ligne);
                count++;
                SetProgress(count);
                SetQuantite($"{count.ToString()}");
                if (count == 2000)
                {
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPPAIEMENTSFOURNISSEURDETAIL2.txt", returnlist, new UTF8Encoding(false));
                    path = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPPAIEMENTSFOURNISSEURDETAIL2.txt";
                    maCommande.CommandText = $"LOAD DATA LOCAL INFILE \"{path}\"" + $"INTO TABLE transactions_paiement_detail FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idtransactions_paiement_detail,idpaiement,idtransaction,idfacture,idinscription_client,montant,escompte,numero_acomba,used_amount);";
                    maCommande.CommandText = maCommande.CommandText.Replace("\\", "\\\\");
                    maCommande.ExecuteNonQuery();
                    returnlist = new List<string>();
                    count = 0;
                    ctn++;
                    SetQuantite($"{ctn}/{cts}");
                }
            }
            sr.Close();
            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPPAIEMENTSFOURNISSEURDETAIL2.txt", returnlist, new UTF8Encoding(false));

            path = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPPAIEMENTSFOURNISSEURDETAIL2.txt";

            maCommande.CommandText = $"LOAD DATA LOCAL INFILE \"{path}\"" + $"INTO TABLE transactions_paiement_detail FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idtransactions_paiement_detail,idpaiement,idtransaction,idfacture,idinscription_client,montant,escompte,numero_acomba,used_amount);";
            maCommande.CommandText = maCommande.CommandText.Replace("\\", "\\\\");


            maCommande.ExecuteNonQuery();
            ctn++;
            SetQuantite($"{ctn}/{cts}");

            // The loaded rows use 0 or an empty string where a value is absent, and these updates
            // store NULL instead. The WHERE clauses are not limited to the rows just loaded, so
            // they act on every row of each table.
            SetMax(11);
            //null update
            maCommande.CommandText = $"update transactions_paiement set escompte = null where escompte = 0;";
            maCommande.ExecuteNonQuery();
            SetProgress(1);
            SetQuantite($"{1}/11");

            maCommande.CommandText = $"update transactions_paiement set annule = null where annule = 0;";
            maCommande.ExecuteNonQuery();
            SetProgress(2);
            SetQuantite($"{2}/11");

            maCommande.CommandText = $"update transactions_paiement set description = null where description = '';";
            maCommande.ExecuteNonQuery();
            SetProgress(3);
            SetQuantite($"{3}/11");

            maCommande.CommandText = $"update transactions_paiement set exchange_rate = null where exchange_rate = 0;";
            maCommande.ExecuteNonQuery();
            SetProgress(4);
            SetQuantite($"{4}/11");

            maCommande.CommandText = $"update transactions_paiement set idcheque = null where idcheque = 0;";
            maCommande.ExecuteNonQuery();
            SetProgress(5);
            SetQuantite($"{5}/11");

            maCommande.CommandText = $"update transactions_paiement_detail set escompte = null where escompte = 0;";
            maCommande.ExecuteNonQuery();
            SetProgress(6);
            SetQuantite($"{6}/11");

            maCommande.CommandText = $"update transactions_paiement_detail set idtransaction = null where idtransaction = 0;";
            maCommande.ExecuteNonQuery();
            SetProgress(7);
            SetQuantite($"{7}/11");

            maCommande.CommandText = $"update transactions_paiement_detail set idfacture = null where idfacture = 0;";
            maCommande.ExecuteNonQuery();
            SetProgress(8);
            SetQuantite($"{8}/11");

            maCommande.CommandText = $"update transactions_paiement_detail set idinscription_client = null where idinscription_client = 0;";
            maCommande.ExecuteNonQuery();
            SetProgress(9);
            SetQuantite($"{9}/11");

            maCommande.CommandText = $"update transactions_paiement_detail set numero_acomba = null where numero_acomba = '';";
            maCommande.ExecuteNonQuery();
            SetProgress(10);
            SetQuantite($"{10}/11");

            maCommande.CommandText = $"update transactions_paiement_detail set used_amount = null where used_amount = 0;";
            maCommande.ExecuteNonQuery();
            SetProgress(11);
            SetQuantite($"{11}/11");

            maCommande.Connection.Close();

            // Partly used deposits are recomputed from the same receipt list, using the same
            // condition as the skip in the first loop.
            var depots = lstreceipt.FindAll(x => x.ReceiptType == "020_DEPOSIT" && x.UsedAmount < x.Amount);

            count = 0;
            SetMax(depots.Count);

            foreach (var depot in depots)
            {
                count++;

                // The lookups repeat those of the first pass; a null client, receivable or mode
                // would throw on the next dereference.
                Client client = lst_clients.Find(x => x.Numero == depot.Customer.Number);
                Comptabilite.Exercice.Periode per = lst_period.Find(x => depot.Date.Date >= x.Debut.Date && depot.Date.Date <= x.Fin.Date);
                Recevable rec = lst_rec.Find(x => x.Numero == depot.ARAccountingSetup.Number);
                ModePaiement mode = lst_mode.Find(x => x.Nom.ToUpper() == depot.PaymentMode.Name_0.ToUpper() || x.Nom.ToUpper() == depot.PaymentMode.Name_1.ToUpper());
                int idPer = 0;
                if (per != null) idPer = per.IdPeriode;

                //entree depot
                Transaction trans = new Transaction(0, Parametre.GetProchainTransactionEtIncrementer(), Singleton.GetInstance.SuccursaleActive.numero, Auth.Usager.Id, client.IdClient, Transaction.TypeDeTransaction.bonDeVente, depot.Date);
                // These two ship-to lines mark the transaction as an open deposit that came from
                // the migration.
                trans.ExpedieA1 = "DÉPÔT EN COURS";
                trans.ExpedieA2 = "PROVIENT DE LA MIGRATION";
                trans.IdRecevable = rec.IdRecevable;
                trans.IdTaxeGroupe = rec.IdGroupeTaxeDefaut;
                // The payment and detail below are built from trans.IdTransaction, which is read
                // after this Insert.
                trans.Insert();

                // Only the unused balance is carried, typed as depot. Example: a 500 deposit with
                // 120 used gives a 380 payment.
                Transaction.Paiement paiement = new Transaction.Paiement(0, 0, client.IdClient, rec.IdRecevable, trans.IdTransaction, null, mode.IdModePaiement, Auth.IdSuccursale, false, depot.Date, depot.Amount - depot.UsedAmount, null, 0, null, 0, Auth.Usager.Id, Transaction.Paiement.Type.depot, idPer, string.Empty, null, depot.HasGLImpact, depot.IsCommitedToGL, 0);
                paiement.Insert();

                // The detail ties the payment to the new transaction for the same remaining amount
                // and keeps the deposit number as its reference.
                Entites.Transaction.Paiement.Detail detail = new Entites.Transaction.Paiement.Detail(0, paiement.IdPaiement, trans.IdTransaction, null, null, depot.Amount - depot.UsedAmount, null, depot.Number, null);
                detail.Insert();

                // The GL account comes from the receivable's setting for this payment mode; the
                // entry is then generated from the inserted payment and the settings object built
                // at the start.
                var modePaiement = Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetModePaiementParIdMPEtIdRec(paiement.IdModePaiement, paiement.IdRecevable);
                var cpt = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(modePaiement.IdCompteGL);
                MethodesComptabilite.GenererInscriptionPaiementClient(paiement, compta, cpt, null);

                SetProgress(count);
                SetQuantite($"{count}/{lstreceipt.Count}");
            }
        }
        #endregion
    }
}
