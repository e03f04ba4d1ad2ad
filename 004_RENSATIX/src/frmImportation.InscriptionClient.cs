/*
 * Migrates customer receivable entries from the Data.acombax source into the local MySQL tables
 * inscription_client and inscription_client_detail, then adds payment details for amounts the
 * source shows as paid. MigrerInscriptionClient reads the source entries, optionally only those
 * from a chosen date on. It resolves each entry's customer, period, receivable, invoice, payment
 * term and GL accounts against lists loaded once from the local database. It writes pipe-delimited
 * header and detail rows to text files under params, bulk-loads them in 2000-line batches with
 * LOAD DATA LOCAL INFILE, then turns placeholder zeros and empty strings into NULL.
 * MigrerPaiementInscriptionClientManquant works on rows from GetLstInscriptionPourMigration and
 * matches them to source entries through the digits-only number the import stores in numero.
 */
using WELMEVEX;
using Google.Cloud.Storage.V1;
using Ionic.Zip;
using ClosedXML.Excel;
using MySqlConnector;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Exercice;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;
using static RENSATIX.Comptabilite.EcritureComptable.Detail;

namespace RENSATIX
{
	public partial class frmImportation : Form
	{
        private void MigrerInscriptionClient()
        {
            DateTime? date;
            // An empty or blank answer leaves date null and imports every entry.
            string debut = Microsoft.VisualBasic.Interaction.InputBox("Toutes les factures avant cette date ne seront pas importées. Aucune date == toutes les factures.", "", "");
            date = null;
            if (!string.IsNullOrWhiteSpace(debut))
            {
                try
                {
                    // If the text cannot be parsed, only the message is shown and date stays null,
                    // so the import still runs over all entries.
                    date = Convert.ToDateTime(debut);
                }
                catch(FormatException ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            List<string> lstFichier = new List<string>();
            List<string> lstFichierDtl = new List<string>();
            // These lookup lists are read once and searched in memory for every entry, so rows
            // added to the database during the run are not seen.
            List<Comptabilite.Client> lstClient = Singleton.GetInstance.GetDatabase.GetClient.GetLstClient();
            List<Comptabilite.Exercice.Periode> lstPeriode = Singleton.GetInstance.GetDatabase.GetExercice.GetLstPeriode();
            List<Comptabilite.Recevable> lstRecevable = Singleton.GetInstance.GetDatabase.GetRecevable.GetLstRecevables();
            List<Entites.Transaction.Facture> lstFacture = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstFactures();
            List<TermePaiement> lstTermePaiement = Singleton.GetInstance.GetDatabase.GetTermePaiement.GetLstTermePaiement();
            List<CompteGL> lstCompteGl = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstCompteGL();

            Data.acombax.DevKey = "YOUR_ACOMBA_DEV_KEY";
            Data.acombax.Login("supervisor", "YOUR_ACOMBA_PASSWORD", new Entites.Parametre().SocieteAcomba);
            QueryParameters<WELMEVEX.Acomba.PocoContext.AREntry> parm = new QueryParameters<WELMEVEX.Acomba.PocoContext.AREntry>();
            parm.AddInclude(q => q.Customer);
            parm.AddInclude(q => q.BillToCustomer);
            parm.AddInclude(q => q.ARAccountingSetup);
            if (date.HasValue)
                parm.AddWhere(q => q.Date >= date.Value);

            List<WELMEVEX.Acomba.PocoContext.AREntry> entries = new List<WELMEVEX.Acomba.PocoContext.AREntry>();
            try
            {
                // If the read fails, the message is shown and entries stays empty; the rest of the
                // method still runs and loads empty files.
                entries = Data.acombax.Read<WELMEVEX.Acomba.PocoContext.AREntry>(parm).ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            int cpt = 0;
            SetMax(entries.Count());
            foreach (WELMEVEX.Acomba.PocoContext.AREntry entry in entries)
            {
                cpt++;
                // Customers are matched by their number, not by id. A null BillToCustomer or
                // ARAccountingSetup makes the lambda return false, so the entry is dropped by the
                // check below.
                Comptabilite.Client client = lstClient.Find(c => c.Numero == entry.Customer.Number);
                Comptabilite.Client clientFacture = lstClient.Find(c => entry.BillToCustomer != null && c.Numero == entry.BillToCustomer.Number);
                Periode periode = lstPeriode.Find(p => entry.Date.Date >= p.Debut.Date && entry.Date.Date <= p.Fin.Date);
                Comptabilite.Recevable recevable = lstRecevable.Find(r => entry.ARAccountingSetup != null && r.Numero == entry.ARAccountingSetup.Number);

                // An entry whose customer, bill-to customer or receivable setup is unknown locally
                // is dropped together with its ledger lines.
                if (client == null || clientFacture == null || recevable == null)
                    continue;

                int noPeriode = 0;
                // An entry dated outside every known period gets period 0.
                if (periode != null)
                    noPeriode = periode.IdPeriode;

                int? factureAssociee = null;
                if (!string.IsNullOrWhiteSpace(entry.Reference))
                {
                    // Leading zeros are stripped before comparing, so reference "000451" matches
                    // local invoice "451".
                    Entites.Transaction.Facture facture = lstFacture.Find(f => f.Numero == entry.Reference.TrimStart(new char[] { '0' }));
                    if (facture != null)
                        factureAssociee = facture.IdFacture;
                }

                int? termePaiement = null;
                if (!string.IsNullOrWhiteSpace(entry.PaymentTermNumber))
                {
                    TermePaiement terme = lstTermePaiement.Find(t => t.Numero == entry.PaymentTermNumber);
                    if (terme != null)
                        termePaiement = terme.IdTermePaiement;
                }

                Comptabilite.Client.InscriptionClient.Type type;
                // Unknown entry types fall back to an adjustment, just like "040_ADJUSTMENT".
                switch (entry.EntryType)
                {
                    case "040_ADJUSTMENT":
                        type = Comptabilite.Client.InscriptionClient.Type.ajustement;
                        break;
                    case "020_CREDIT":
                        type = Comptabilite.Client.InscriptionClient.Type.credit;
                        break;
                    case "030_INTERESTCHARGE":
                        type = Comptabilite.Client.InscriptionClient.Type.chargeInteret;
                        break;
                    case "010_INVOICE":
                        type = Comptabilite.Client.InscriptionClient.Type.facture;
                        break;
                    default:
                        type = Comptabilite.Client.InscriptionClient.Type.ajustement;
                        break;
                }

                long noAssignement = 0;
                try
                {
                    // Only the digits are kept, so "INV-00123" gives 123. A number with no digits,
                    // or one too large for a long, throws inside the try and leaves 0.
                    noAssignement = Convert.ToInt64(new string(entry.Number.Where(c => Char.IsDigit(c)).ToArray()));
                }
                catch(Exception)
                {
                }
                
                decimal exRate = Convert.ToDecimal(entry.ExchangeRate, CultureInfo.InvariantCulture.NumberFormat);
                // Fields follow the LOAD DATA column list: cpt becomes idinscription_client, and
                // the literals 0 and 1 fill renverser and idsuccursale. A null factureAssociee or
                // termePaiement formats as an empty field, and the closing updates reset 0 in
                // those columns to NULL. In the description, backslashes are escaped first so the
                // later escapes are not doubled. Pipes are escaped because they separate fields,
                // and CR/LF because they end rows. MySQL's default backslash escaping restores
                // them on load.
                lstFichier.Add(string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|{9}|{10}|{11}|{12}|{13}|0|1|{14}",
                    cpt, noAssignement, client.IdClient, factureAssociee, noPeriode, termePaiement,
                    clientFacture.IdClient, recevable.IdRecevable, entry.Date.ToString("yyyy-MM-dd"), entry.Description?.Replace(@"\", @"\\").Replace("|", @"\|").Replace("\r", @"\r").Replace("\n", @"\n"), Convert.ToInt16(entry.HasGLImpact),
                    Convert.ToInt16(entry.IsCommitedToGL), exRate.ToString(CultureInfo.InvariantCulture.NumberFormat), (int)type, entry.Number));

                // Each entry triggers its own query for its ledger lines.
                QueryParameters<WELMEVEX.Acomba.PocoContext.TransactionLine> q = new QueryParameters<WELMEVEX.Acomba.PocoContext.TransactionLine>();
                q.AddWhere(t => t.AREntryId == entry.Id);
                List<WELMEVEX.Acomba.PocoContext.TransactionLine> details = Data.acombax.Read<WELMEVEX.Acomba.PocoContext.TransactionLine>(q).ToList();
                foreach (WELMEVEX.Acomba.PocoContext.TransactionLine line in details)
                {
                    QueryParameters<WELMEVEX.Acomba.PocoContext.Account> acct = new QueryParameters<WELMEVEX.Acomba.PocoContext.Account>();
                    acct.AddWhere(a => a.Id == line.AccountId);
                    // Each line makes one more query to find its account number.
                    WELMEVEX.Acomba.PocoContext.Account account = Data.acombax.Read<WELMEVEX.Acomba.PocoContext.Account>(acct).First();

                    CompteGL acc = lstCompteGl.Find(c => c.Numero == account.Number);
                    // Lines whose account number is not in the local chart are dropped, while the
                    // header row is still kept.
                    if (acc == null)
                        continue;

                    // The debit/credit flag comes from the sign of the source amount before any
                    // negation below.
                    DebitCredit db = DebitCredit.debit;
                    if (line.Amount < 0)
                        db = DebitCredit.credit;

                    // For equity, liability and revenue accounts the sign is flipped. A revenue
                    // line of -100 is stored as a credit of 100, and an asset line of -50 as a
                    // credit of -50.
                    if (acc.CategorieDuCompte == CompteGL.Categorie.capitaux || acc.CategorieDuCompte == CompteGL.Categorie.passif || acc.CategorieDuCompte == CompteGL.Categorie.revenus)
                        line.Amount *= -1;

                    decimal montant = Convert.ToDecimal(line.Amount, CultureInfo.InvariantCulture.NumberFormat);
                    // The null id formats as an empty first field. The second field reuses cpt,
                    // the same id given to the header row, which links each detail to its entry.
                    lstFichierDtl.Add(string.Format("{0}|{1}|{2}|{3}|{4}|{5}", null, cpt, acc.IdCompteGL, line.Sequence, montant.ToString(CultureInfo.InvariantCulture.NumberFormat), (int)db));
                }
                SetProgress(cpt);
                SetQuantite(cpt.ToString() + "/" + entries.Count.ToString());
            }

            // Both files are finished before any loading starts, so a mapping failure inside the
            // loop leaves the database untouched.
            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPINSCLIENT.txt", lstFichier, Encoding.UTF8);
            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPINSCLIENTDTL.txt", lstFichierDtl, Encoding.UTF8);

            // The progress bar now measures lines within the current 2000-line batch.
            SetMax(2000);
            string line2 = string.Empty;
            string cheminFichier = string.Empty;
            cpt = 0;
            List<string> lstFichier2 = new List<string>();
            MySqlConnection cnn = GetMySqlConnection();
            MySqlCommand cmd = GetMySqlCommand();
            cmd.Connection = cnn;
            cmd.Connection.Open();
            int cpt2 = 0;
            // Integer division, so 4500 header rows give 2.
            int cpt3 = (int)(lstFichier.Count / 2000);
            // StreamReader detects and strips the BOM that Encoding.UTF8 wrote, so the first row's
            // id is read clean.
            System.IO.StreamReader file = new System.IO.StreamReader(System.AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPINSCLIENT.txt");
            while ((line2 = file.ReadLine()) != null)
            {
                lstFichier2.Add(line2);
                cpt++;
                SetProgress(cpt);
                SetQuantite(cpt.ToString());
                if (cpt == 2000)
                {
                    // The batch file is written without a BOM, so no stray bytes reach the first
                    // field of the first row.
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPINSCLIENT2.txt", lstFichier2, new UTF8Encoding(false));
                    cheminFichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPINSCLIENT2.txt";

                    cmd.CommandText = @"LOAD DATA LOCAL INFILE """ + cheminFichier + "\"INTO TABLE inscription_client FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idinscription_client,numero,idclient,idfacture,idperiode,idterme_paiement,idfacture_a,idrecevable,date,description,impact_au_gl,inscrit_au_gl,exchange_rate,type,renverser,idsuccursale,commande_client);";
                    // The path sits inside a MySQL string literal, where a backslash is an escape
                    // character, so each one is doubled. The CR/LF in LINES TERMINATED BY are real
                    // characters here, not backslashes, and are left unchanged.
                    cmd.CommandText = cmd.CommandText.Replace(@"\", @"\\");
                    // Rows are split by the \r\n that File.WriteAllLines writes on Windows,
                    // matching the LINES TERMINATED BY clause.
                    cmd.ExecuteNonQuery();
                    lstFichier2 = new List<string>();
                    cpt = 0;
                    cpt2++;
                    SetQuantite(cpt2.ToString() + "/" + cpt3.ToString());
                }
            }
            file.Close();

            // This loads the rows left after the last full batch. When the count is zero or an
            // exact multiple of 2000, the file is empty and no rows are added.
            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPINSCLIENT2.txt", lstFichier2, new UTF8Encoding(false));
            cheminFichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPINSCLIENT2.txt";

            cmd.CommandText = @"LOAD DATA LOCAL INFILE """ + cheminFichier + "\"INTO TABLE inscription_client FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idinscription_client,numero,idclient,idfacture,idperiode,idterme_paiement,idfacture_a,idrecevable,date,description,impact_au_gl,inscrit_au_gl,exchange_rate,type,renverser,idsuccursale,commande_client);";
            cmd.CommandText = cmd.CommandText.Replace(@"\", @"\\");
            cmd.ExecuteNonQuery();
            cpt2++;
            SetQuantite(cpt2.ToString() + "/" + cpt3.ToString());

            line2 = string.Empty;
            cheminFichier = string.Empty;
            cpt = 0;
            lstFichier2 = new List<string>();
            cpt2 = 0;
            cpt3 = (int)(lstFichierDtl.Count / 2000);
            // The detail file goes through the same batching as the headers, reusing the same
            // command and connection.
            file = new System.IO.StreamReader(System.AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPINSCLIENTDTL.txt");
            while ((line2 = file.ReadLine()) != null)
            {
                lstFichier2.Add(line2);
                cpt++;
                SetProgress(cpt);
                SetQuantite(cpt.ToString());
                if (cpt == 2000)
                {
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPINSCLIENTDTL2.txt", lstFichier2, new UTF8Encoding(false));
                    cheminFichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPINSCLIENTDTL2.txt";

                    // The empty first field is loaded into idinscription_client_detail.
                    cmd.CommandText = @"LOAD DATA LOCAL INFILE """ + cheminFichier + "\"INTO TABLE inscription_client_detail FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idinscription_client_detail, idinscription_client,idcompte,ordre,montant,debit_credit);";
                    cmd.CommandText = cmd.CommandText.Replace(@"\", @"\\");
                    cmd.ExecuteNonQuery();
                    lstFichier2 = new List<string>();
                    cpt = 0;
                    cpt2++;
                    SetQuantite(cpt2.ToString() + "/" + cpt3.ToString());
                }
            }
            file.Close();

            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPINSCLIENTDTL2.txt", lstFichier2, new UTF8Encoding(false));
            cheminFichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPINSCLIENTDTL2.txt";

            cmd.CommandText = @"LOAD DATA LOCAL INFILE """ + cheminFichier + "\"INTO TABLE inscription_client_detail FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idinscription_client_detail, idinscription_client,idcompte,ordre,montant,debit_credit);";
            cmd.CommandText = cmd.CommandText.Replace(@"\", @"\\");
            cmd.ExecuteNonQuery();
            cpt2++;
            SetQuantite(cpt2.ToString() + "/" + cpt3.ToString());

            SetMax(4);
            // These cleanups run after both loads, because the text files can only carry 0 or
            // empty values where NULL is meant.
            cmd.CommandText = @"update inscription_client set idfacture = null where idfacture = 0;";
            cmd.ExecuteNonQuery();
            SetProgress(1);
            SetQuantite("1" + "/4");
            cmd.CommandText = @"update inscription_client set idterme_paiement = null where idterme_paiement = 0;";
            cmd.ExecuteNonQuery();
            SetProgress(2);
            SetQuantite("2" + "/4");
            cmd.CommandText = @"update inscription_client set description = null where description = '';";
            cmd.ExecuteNonQuery();
            SetProgress(3);
            SetQuantite("3" + "/4");
            cmd.CommandText = @"update inscription_client set exchange_rate = null where exchange_rate = 0;";
            cmd.ExecuteNonQuery();
            SetProgress(4);
            SetQuantite("4" + "/4");
            // The connection opened before the first batch stays open until here.
            cmd.Connection.Close();
        }

        private void MigrerPaiementInscriptionClientManquant()
        {
            Data.acombax.DevKey = "YOUR_ACOMBA_DEV_KEY";
            Data.acombax.Login("supervisor", "YOUR_ACOMBA_PASSWORD", new Entites.Parametre().SocieteAcomba);
            QueryParameters<WELMEVEX.Acomba.PocoContext.AREntry> parm = new QueryParameters<WELMEVEX.Acomba.PocoContext.AREntry>();
            parm.AddInclude(q => q.Customer);
            // All entries are read at once, with their customers, and searched in memory for each
            // local row.
            List<WELMEVEX.Acomba.PocoContext.AREntry> entries = Data.acombax.Read<WELMEVEX.Acomba.PocoContext.AREntry>(parm).ToList();

            List<Comptabilite.Client> lstClient = Singleton.GetInstance.GetDatabase.GetClient.GetLstClient();
            List<Comptabilite.Client.InscriptionClient> lstInscriptionClient = Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetLstInscriptionPourMigration();
            int cpt = 0;
            SetMax(lstInscriptionClient.Count);

            // A single placeholder payment, described as "Paiement fictif", is inserted before the
            // loop. Every detail created below points at its IdPaiement.
            Entites.Transaction.Paiement paiement = new Entites.Transaction.Paiement(0, 0, 0, 1, 0, null, 0,
                1, false, DateTime.Now, 0, null, 0, null, 0, Auth.Usager.Id,
                Entites.Transaction.Paiement.Type.paiement, 0, "Paiement fictif", null, false, true, 0);
            paiement.Insert();

            foreach (Comptabilite.Client.InscriptionClient ins in lstInscriptionClient)
            {
                // Rows with numero 0 are skipped, as a 0 number has nothing to match against a
                // source number.
                if (ins.Numero != 0)
                {
                    Comptabilite.Client client = lstClient.Find(c => c.IdClient == ins.IdClient);
                    if (client == null)
                        continue;

                    // Matching uses only the digits of the source number without leading zeros,
                    // which is the same form the import stored as a number. Matching also requires the same
                    // customer, because entry numbers can repeat across customers.
                    WELMEVEX.Acomba.PocoContext.AREntry entry = entries.Find(d => new string(d.Number.Where(c => Char.IsDigit(c)).ToArray()).TrimStart(new char[] { '0' }) == ins.Numero.ToString() && d.Customer != null && d.Customer.Number == client.Numero);
                    if (entry == null)
                        continue;

                    // For a positive amount, the detail is the source paid amount minus what is
                    // already paid locally. With PaidAmount 300 and Paye 100, a detail of 200 is
                    // added. No detail is added when nothing more is owed or when Montant is 0.
                    if (ins.Montant > 0 && entry.PaidAmount - ins.Paye > 0)
                    {
                        decimal paye = entry.PaidAmount - ins.Paye;
                        Entites.Transaction.Paiement.Detail paiementDetail = new Entites.Transaction.Paiement.Detail(0, paiement.IdPaiement, null, null, ins.IdInscriptionClient, paye, null, null, null);
                        paiementDetail.Insert();
                    }
                    else if (ins.Montant < 0 && entry.PaidAmount - Math.Abs(ins.Paye) > 0)
                    {
                        decimal paye = entry.PaidAmount - Math.Abs(ins.Paye);
                        Entites.Transaction.Paiement.Detail paiementDetail = new Entites.Transaction.Paiement.Detail(0, paiement.IdPaiement, null, null, ins.IdInscriptionClient, paye * -1, null, null, null);
                        paiementDetail.Insert();
                    }

                    // Only rows that found both a customer and a source entry advance the counter.
                    cpt++;
                    SetProgress(cpt);
                    SetQuantite(cpt.ToString() + "/" + lstInscriptionClient.Count.ToString());
                }
            }
        }
    }
}
