/*
 * Copies accounting entries from the Acomba source, read through Data.acombax, into the local
 * MySQL database. For each exercise and period it reads the non-deleted transactions with their
 * period, currency, lines and contact, and maps each one to an entry row, an optional cheque row
 * and one detail row per transaction line. It creates missing GL accounts along the way. The rows
 * go into three '|' separated lists that share the running counter cntr as the entry id, so cheque
 * and detail rows point at their entry. The lists are saved under params, reread in batches of
 * 2000 lines and bulk loaded with LOAD DATA LOCAL INFILE, and UPDATE statements then turn
 * placeholder values into NULL.
 */
using WELMEVEX;
using WELMEVEX.Acomba.PocoContext;
using Qios.DevSuite.UserInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Devise = RENSATIX.Comptabilite.Devise;
using MySqlConnector;

namespace RENSATIX
{
    public partial class frmImportation : Form
    {
        // Prepares a text value for a '|' separated LOAD DATA line: backslashes and pipes are
        // escaped, and line breaks become spaces.
        private static string EchapperChamp(string valeur)
        {
            // A null value stays null, and string.Format prints a null argument as an empty field.
            if (valeur == null) return null;
            // Backslashes are doubled before pipes are escaped; otherwise the backslash added in
            // front of a pipe would be doubled too. For example, a|b\c becomes a\|b\\c. "\r\n" is
            // replaced before "\r" and "\n" so that it becomes one space, not two. No break may
            // stay in a value, because the loaders split rows on "\r\n".
            return valeur.Replace("\\", "\\\\").Replace("|", "\\|").Replace("\r\n", " ").Replace("\r", " ").Replace("\n", " ");
        }

        /// <summary>
        /// Needs the local periods (by exercise and period number) and currencies (by ISO code) to
        /// exist already, since entries are mapped onto their ids. The entry ids written are 1, 2,
        /// 3 and so on in the order the entries are kept.
        /// </summary>
        private void MigrerEcritureComptableParExercice()
        {
            // Rows for ecriture_comptable, ecriture_comptable_detail and
            // ecriture_comptable_cheque, in that order.
            List<string> lst = new List<string>();
            List<string> lstdtl = new List<string>();
            List<string> lstcheque = new List<string>();

            // Goes up only for entries actually written, so it is the id of the last entry row and
            // the link used by its cheque and detail rows.
            int cntr = 0;

            // Currency given to a created GL account when the Acomba account has no currency, or
            // one not known locally.
            int iddevisedefaut = new Entites.Parametre.Comptabilite().IdDeviseDefaut;

            Data.acombax.DevKey = "YOUR_ACOMBA_DEV_KEY";

            // Every Read below needs this login to the company named in the local parameters.
            Data.acombax.Login("supervisor", "supervisor", new Entites.Parametre().SocieteAcomba);

            QueryParameters<Exercise> paramExer = new QueryParameters<Exercise>();
            // Read once. Later it is also searched to find each entry's exercise from its period.
            List<Exercise> lstExer = Data.acombax.Read(paramExer).ToList();

            foreach (Exercise exer_acom in lstExer)
            {
                QueryParameters<Period> paramPeriod = new QueryParameters<Period>();
                // Only the periods of the current exercise, so the entries are walked exercise by
                // exercise and period by period.
                paramPeriod.AddWhere(p => p.ExerciseId == exer_acom.Id);
                List<Period> lstPeriod = Data.acombax.Read(paramPeriod).ToList();

                foreach (Period per_acom in lstPeriod)
                {
                    QueryParameters<AccountingTransaction> paramEntries = new QueryParameters<AccountingTransaction>();
                    // The includes fill entry.Period, Currency, TransactionLines and Contact in
                    // the same read, and the code below uses all of them.
                    paramEntries.AddWhere(e => e.TransactionStatus != "010_DELETED" && e.PeriodId == per_acom.Id);
                    paramEntries.AddInclude(e => e.Period);
                    paramEntries.AddInclude(e => e.Currency);
                    paramEntries.AddInclude(e => e.TransactionLines);
                    paramEntries.AddInclude(e => e.Contact);

                    List<AccountingTransaction> lstEntries = null;

                    lstEntries = Data.acombax.Read(paramEntries).ToList();

                    // Counts the entries written in this period, for the progress bar. Entries
                    // that are skipped or set aside do not move it.
                    int cntr2 = 0;
                    /* Ecritures */
                    SetMax(lstEntries.Count);
                    // Gathers the descriptions of entries set aside: those with no period, or with
                    // a currency unknown locally.
                    List<string> l = new List<string>();
                    foreach (AccountingTransaction entry in lstEntries)
                    {
                        if (entry.Period == null) l.Add(entry.Description);
                        else
                        {
                            // An entry with zero or one line is skipped without a record in l, and
                            // it takes no id.
                            if (entry.TransactionLines.Count <= 1) continue;
                            Exercise exer = lstExer.Find(ex => ex.Id == entry.Period.ExerciseId);
                            // The local period is found from the exercise number and the period
                            // number inside that exercise.
                            Comptabilite.Exercice.Periode per = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParNumExerciseEtNumPeriode(exer.Number, entry.Period.PeriodNumber);
                            Devise devise = Entites.Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParIsoCode(entry.Currency.Code);
                            // An entry whose currency is unknown locally is set aside like one
                            // without a period.
                            if (devise == null)
                            {
                                l.Add(entry.Description);
                                continue;
                            }

                            Comptabilite.EcritureComptable.Module module;
                            // Any module code not listed here is treated as general ledger.
                            switch (entry.Module)
                            {
                                case "020_AP":
                                    module = Comptabilite.EcritureComptable.Module.fournisseur;
                                    break;
                                case "030_AR":
                                    module = Comptabilite.EcritureComptable.Module.client;
                                    break;
                                case "010_GL":
                                    module = Comptabilite.EcritureComptable.Module.comptabilite;
                                    break;
                                default:
                                    module = Comptabilite.EcritureComptable.Module.comptabilite;
                                    break;
                            }
                            Comptabilite.EcritureComptable.TypeEcritureComptable type;
                            // Any type code not listed here becomes a plain entry.
                            switch (entry.Type)
                            {
                                case "040_ADJUSTMENT":
                                    type = Comptabilite.EcritureComptable.TypeEcritureComptable.ajustement;
                                    break;
                                case "010_CHECK":
                                    type = Comptabilite.EcritureComptable.TypeEcritureComptable.cheque;
                                    break;
                                case "020_DEPOSIT":
                                    type = Comptabilite.EcritureComptable.TypeEcritureComptable.depot;
                                    break;
                                case "030_ENTRY":
                                    type = Comptabilite.EcritureComptable.TypeEcritureComptable.ecriture;
                                    break;
                                case "050_OPENINGENTRY":
                                    type = Comptabilite.EcritureComptable.TypeEcritureComptable.ecritureOuverture;
                                    break;
                                default:
                                    type = Comptabilite.EcritureComptable.TypeEcritureComptable.ecriture;
                                    break;
                            }
                            int numero = 0;
                            // A missing number, or one too large for int, leaves numero at 0.
                            if (entry.Number != null)
                            {
                                try { numero = Convert.ToInt32(entry.Number); }
                                catch (OverflowException) { }
                            }
                            // The invariant format means the rate is read with a '.' decimal
                            // point, whatever the machine culture is.
                            decimal exchangeRate = Convert.ToDecimal(entry.ExchangeRate, CultureInfo.InvariantCulture.NumberFormat);

                            //Migration des écritures comptable

                            string description = string.Empty;
                            if (entry.Description != null) description = EchapperChamp(entry.Description);

                            cntr++;
                            // The eleven fields follow the column list of the entry load. The last
                            // two zeros fill annule and renverser. The rate is written with the
                            // invariant format, so 1.25 stays "1.25" and never becomes "1,25".
                            lst.Add(String.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|0|0",
                                cntr,
                                numero,
                                per.IdPeriode,
                                devise.IdDevise,
                                entry.Date.ToString("yyyy-MM-dd"),
                                description,
                                exchangeRate.ToString(CultureInfo.InvariantCulture.NumberFormat),
                                (int)module,
                                (int)type));

                            //Migration des chèques
                            if (type == Comptabilite.EcritureComptable.TypeEcritureComptable.cheque && entry.Contact != null)
                            {
                                // The contact from the include has no addresses or phones, so it
                                // is read again with those two collections. First throws if no
                                // contact matches.
                                QueryParameters<Contact> paramContact = new QueryParameters<Contact>();
                                paramContact.AddWhere(q => q.Id == entry.ContactId);
                                paramContact.AddInclude(q => q.Addresses);
                                paramContact.AddInclude(q => q.Phones);
                                Contact contact = Data.acombax.Read(paramContact).First();
                                Address add = null;
                                // Only the first address and the first phone go into the cheque
                                // row.
                                if (contact.Addresses.Count > 0) add = contact.Addresses[0];

                                // The null first argument leaves the cheque id field empty. cntr
                                // links the row to its entry, and the two zeros fill idpays and
                                // idprovince.
                                lstcheque.Add(string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|{9}|{10}|{11}",
                                    null,
                                    cntr,
                                    numero,
                                    EchapperChamp(contact.Name),
                                    EchapperChamp(contact.FirstNameCareOf),
                                    add != null ? EchapperChamp(add.StreetAddress) : string.Empty,
                                    add != null ? EchapperChamp(add.City) : string.Empty,
                                    0,
                                    0,
                                    add != null ? EchapperChamp(add.ZipCode) : string.Empty,
                                    contact.Phones.Count > 0 ? EchapperChamp(contact.Phones[0].Number) : string.Empty,
                                    EchapperChamp(entry.CheckRemarks)));
                            }
                            //Migration des écritures-détail (ligne-transaction)
                            foreach (TransactionLine line in entry.TransactionLines)
                            {
                                // One read per line to get the account number, because the local
                                // account is looked up by number, not by Acomba id.
                                QueryParameters<Account> paramLine = new QueryParameters<Account>();
                                paramLine.AddWhere(a => a.Id == line.AccountId);
                                Account account = Data.acombax.Read(paramLine).First();

                                Comptabilite.CompteGL cpt = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(account.Number);
                                // The account is created locally from the Acomba account when its
                                // number is not found.
                                if (cpt == null)
                                {
                                    /* Si le compte n'existe pas, on l'insert */
                                    int? idDevise = null;
                                    // idDevise stays null when the account has no currency or its
                                    // code is unknown locally, and then iddevisedefaut is used.
                                    if (account.Currency != null)
                                    {
                                        Comptabilite.Devise deviseCompte = Entites.Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParIsoCode(account.Currency.Code);
                                        if (deviseCompte != null) idDevise = deviseCompte.IdDevise;
                                    }

                                    Comptabilite.CompteGL.Categorie categorie = Comptabilite.CompteGL.Categorie.actif;
                                    // Any category code not listed here is stored as an asset.
                                    switch (account.Category)
                                    {
                                        case "100_ASSETS":
                                            categorie = Comptabilite.CompteGL.Categorie.actif;
                                            break;
                                        case "200_LIABILITIES":
                                            categorie = Comptabilite.CompteGL.Categorie.passif;
                                            break;
                                        case "300_CAPITAL":
                                            categorie = Comptabilite.CompteGL.Categorie.capitaux;
                                            break;
                                        case "400_INCOME":
                                            categorie = Comptabilite.CompteGL.Categorie.revenus;
                                            break;
                                        case "500_EXPENSES":
                                            categorie = Comptabilite.CompteGL.Categorie.depenses;
                                            break;
                                        default:
                                            categorie = Comptabilite.CompteGL.Categorie.actif;
                                            break;
                                    }

                                    // Id 0 is passed for the new account. A null cheque or deposit
                                    // number becomes 0.
                                    cpt = new Comptabilite.CompteGL(0, account.Number, account.Description_0, categorie, account.IsActive, idDevise == null ? iddevisedefaut : (int)idDevise, account.IsBank, account.ChequeNumber == null ? 0 : Convert.ToInt32(account.ChequeNumber), account.DepositNumber == null ? 0 : Convert.ToInt32(account.DepositNumber));

                                    // Inserted here, before the detail row below refers to the
                                    // account.
                                    cpt.Insert();
                                }

                                Comptabilite.EcritureComptable.Detail.DebitCredit debitcredit = Comptabilite.EcritureComptable.Detail.DebitCredit.debit;
                                // The side comes from the sign before any flip: a negative amount
                                // is a credit, and zero or positive is a debit.
                                if (line.Amount < 0) debitcredit = Comptabilite.EcritureComptable.Detail.DebitCredit.credit;
                                // On capital, liability and income accounts the sign is flipped
                                // after the side is chosen. For example, -100 on an income account
                                // gives credit with 100, and 250 gives debit with -250. On an
                                // asset or expense account, -80 stays credit with -80.
                                if (cpt.CategorieDuCompte == Comptabilite.CompteGL.Categorie.capitaux || cpt.CategorieDuCompte == Comptabilite.CompteGL.Categorie.passif || cpt.CategorieDuCompte == Comptabilite.CompteGL.Categorie.revenus) line.Amount = line.Amount * -1;
                                
                                decimal montant = Convert.ToDecimal(line.Amount, CultureInfo.InvariantCulture.NumberFormat);

                                // Both null arguments give empty fields, for the detail id and
                                // montant_etranger. cntr ties the line to its entry, and
                                // line.Sequence keeps the line order.
                                lstdtl.Add(string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}",
                                    null,
                                    cntr,
                                    cpt.IdCompteGL,
                                    montant.ToString(CultureInfo.InvariantCulture.NumberFormat),
                                    (int)debitcredit,
                                    line.Sequence,
                                    null));
                            }

                            cntr2++;
                            SetProgress(cntr2);
                            // Shows the count done out of the period's entries, with the period
                            // and exercise names.
                            SetQuantite(cntr2 + "/" + lstEntries.Count + " " + per_acom.Description_0 + " " + exer_acom.Name_0);
                        }
                    }
                }
            }

            // The files are written with Encoding.UTF8, which adds a byte order mark. The
            // StreamReader below drops it when it reads them back.
            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPENTRY.txt", lst, Encoding.UTF8);
            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPENTRYDTL.txt", lstdtl, Encoding.UTF8);
            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPCHECK.txt", lstcheque, Encoding.UTF8);

            //Inscription des données avec le FileName
            SetMax(2000);
            string read = string.Empty;
            string filename = string.Empty;
            int count = 0;
            List<string> lst2 = new List<string>();

            // MySqlConnector sends a file for LOAD DATA LOCAL only if the connection string allows
            // local infile.
            MySqlConnection conn = GetMySqlConnection();

            MySqlCommand cmd = GetMySqlCommand();

            cmd.Connection = conn;
            cmd.Connection.Open();
            int count2 = 0;
            // Integer division, so the label can show fewer batches than are run. For example,
            // 4500 rows give total 2, but three loads run (2000, 2000 and 500 rows), so the label
            // ends at 3/2.
            int total = lst.Count / 2000;

            StreamReader sr = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPENTRY.txt");

            //Ecritures comptables
            while ((read = sr.ReadLine()) != null)
            {
                lst2.Add(read);
                count++;
                SetProgress(count);
                SetQuantite(count.ToString());

                // Each full batch of 2000 lines is loaded on its own, and the rest is loaded after
                // the loop.
                if (count == 2000)
                {
                    // Every batch overwrites the same file. UTF8Encoding(false) writes no byte
                    // order mark, so the first id in the file is not preceded by stray bytes.
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPENTRY2.txt", lst2, new UTF8Encoding(false));
                    filename = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPENTRY2.txt";
                    // The path is wrapped in double quotes. The "\r\n" here is in a normal C#
                    // string, so the command holds real CR and LF characters. These match the line
                    // ends written by WriteAllLines on Windows.
                    cmd.CommandText = @"LOAD DATA LOCAL INFILE """ + filename + @"""" + "INTO TABLE ecriture_comptable FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idecriture_comptable,numero,idperiode,iddevise,date,description,exchange_rate,module,type,annule,renverser);";
                    // MySQL treats a backslash in a string literal as an escape, so C:\app\params
                    // has to be sent as C:\\app\\params. The line terminator has no backslash, so
                    // only the path is changed.
                    cmd.CommandText = cmd.CommandText.Replace(@"\", @"\\");
                    cmd.ExecuteNonQuery();
                    // A new list and a count back at 0 start the next batch.
                    lst2 = new List<string>();
                    count = 0;

                    count2++;
                    SetQuantite(count2 + "/" + total);
                }
            }
            sr.Close();
            // Loads the last, partial batch. When the row count is an exact multiple of 2000, this
            // file is empty and the load adds nothing.
            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPENTRY2.txt", lst2, new UTF8Encoding(false));
            filename = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPENTRY2.txt";
            cmd.CommandText = @"LOAD DATA LOCAL INFILE """ + filename + @"""" + "INTO TABLE ecriture_comptable FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idecriture_comptable,numero,idperiode,iddevise,date,description,exchange_rate,module,type,annule,renverser);";
            cmd.CommandText = cmd.CommandText.Replace(@"\", @"\\");
            cmd.ExecuteNonQuery();

            count2++;
            SetQuantite(count2 + "/" + total);

            //Insert les détails d'écritures
            read = string.Empty;
            filename = string.Empty;
            count = 0;
            lst2 = new List<string>();

            count2 = 0;
            // Detail rows carry entry ids, so they are loaded after all the entries they point to.
            total = lstdtl.Count / 2000;

            sr = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPENTRYDTL.txt");

            while ((read = sr.ReadLine()) != null)
            {
                lst2.Add(read);
                count++;
                SetProgress(count);
                SetQuantite(count.ToString());

                if (count == 2000)
                {
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPENTRYDTL2.txt", lst2, new UTF8Encoding(false));
                    filename = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPENTRYDTL2.txt";
                    // The first and last fields are empty, for the detail id and montant_etranger.
                    cmd.CommandText = @"LOAD DATA LOCAL INFILE """ + filename + @"""" + "INTO TABLE ecriture_comptable_detail FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idecriture_comptable_detail,idecriture,idcompte,montant,debit_credit,ordre,montant_etranger);";
                    cmd.CommandText = cmd.CommandText.Replace(@"\", @"\\");
                    cmd.ExecuteNonQuery();

                    lst2 = new List<string>();
                    count = 0;

                    count2++;
                    SetQuantite(count2 + "/" + total);
                }
            }

            sr.Close();
            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPENTRYDTL2.txt", lst2, new UTF8Encoding(false));
            filename = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPENTRYDTL2.txt";
            cmd.CommandText = @"LOAD DATA LOCAL INFILE """ + filename + @"""" + "INTO TABLE ecriture_comptable_detail FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idecriture_comptable_detail,idecriture,idcompte,montant,debit_credit,ordre,montant_etranger);";
            cmd.CommandText = cmd.CommandText.Replace(@"\", @"\\");
            cmd.ExecuteNonQuery();

            count2++;
            SetQuantite(count2 + "/" + total);

            //Insert les chèque
            read = string.Empty;
            filename = string.Empty;
            count = 0;
            lst2 = new List<string>();

            count2 = 0;
            // Cheques are loaded last, with the same 2000-line batches as the two tables above.
            total = lstcheque.Count / 2000;

            sr = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPCHECK.txt");

            while ((read = sr.ReadLine()) != null)
            {
                lst2.Add(read);
                count++;
                SetProgress(count);
                SetQuantite(count.ToString());

                if (count == 2000)
                {
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPCHECK2.txt", lst2, new UTF8Encoding(false));
                    filename = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPCHECK2.txt";
                    // idpays and idprovince are loaded as the 0 written for every cheque.
                    cmd.CommandText = @"LOAD DATA LOCAL INFILE """ + filename + @"""" + "INTO TABLE ecriture_comptable_cheque FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idecriture_comptable_cheque,idecriture_comptable,numero_cheque,nom,pers_ress,adresse,ville,idpays,idprovince,code_postal,telephone,commentaire);";
                    cmd.CommandText = cmd.CommandText.Replace(@"\", @"\\");
                    cmd.ExecuteNonQuery();
                    lst2 = new List<string>();
                    count = 0;

                    count2++;
                    SetQuantite(count2 + "/" + total);
                }
            }

            sr.Close();
            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPCHECK2.txt", lst2, new UTF8Encoding(false));
            filename = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPCHECK2.txt";
            cmd.CommandText = @"LOAD DATA LOCAL INFILE """ + filename + @"""" + "INTO TABLE ecriture_comptable_cheque FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idecriture_comptable_cheque,idecriture_comptable,numero_cheque,nom,pers_ress,adresse,ville,idpays,idprovince,code_postal,telephone,commentaire);";
            cmd.CommandText = cmd.CommandText.Replace(@"\", @"\\");
            cmd.ExecuteNonQuery();

            count2++;
            SetQuantite(count2 + "/" + total);

            // The number of cleanup updates below, used for the progress label.
            int max = 10;

            //Ecritures comptables
            cmd.CommandText = "update ecriture_comptable set description = null where description = '';";
            // An entry without a description was written as an empty field, and it becomes NULL
            // here.
            cmd.ExecuteNonQuery();
            SetProgress(1);
            SetQuantite((1) + "/" + max);

            // A rate of 1 is stored as NULL, so only entries with a real conversion keep a rate.
            cmd.CommandText = "update ecriture_comptable set exchange_rate = null where exchange_rate = 1;";
            cmd.ExecuteNonQuery();
            SetProgress(2);
            SetQuantite((2) + "/" + max);

            //Chèque
            cmd.CommandText = "update ecriture_comptable_cheque set nom = null where nom = '';";
            // This and the following cheque updates turn each empty text field, where the contact
            // or address had no value, into NULL.
            cmd.ExecuteNonQuery();
            SetProgress(3);
            SetQuantite((3) + "/" + max);

            cmd.CommandText = "update ecriture_comptable_cheque set pers_ress = null where pers_ress = '';";
            cmd.ExecuteNonQuery();
            SetProgress(4);
            SetQuantite((4) + "/" + max);

            cmd.CommandText = "update ecriture_comptable_cheque set adresse = null where adresse = '';";
            cmd.ExecuteNonQuery();
            SetProgress(5);
            SetQuantite((5) + "/" + max);

            cmd.CommandText = "update ecriture_comptable_cheque set ville = null where ville = '';";
            cmd.ExecuteNonQuery();
            SetProgress(6);
            SetQuantite((6) + "/" + max);

            cmd.CommandText = "update ecriture_comptable_cheque set code_postal = null where code_postal = '';";
            cmd.ExecuteNonQuery();
            SetProgress(7);
            SetQuantite((7) + "/" + max);

            cmd.CommandText = "update ecriture_comptable_cheque set telephone = null where telephone = '';";
            cmd.ExecuteNonQuery();
            SetProgress(8);
            SetQuantite((8) + "/" + max);

            cmd.CommandText = "update ecriture_comptable_cheque set commentaire = null where commentaire = '';";
            cmd.ExecuteNonQuery();
            SetProgress(9);
            SetQuantite((9) + "/" + max);

            // montant_etranger was written as an empty field for every line. Rows where it was
            // stored as 0 become NULL.
            cmd.CommandText = "update ecriture_comptable_detail set montant_etranger = null where montant_etranger = 0;";
            cmd.ExecuteNonQuery();
            SetProgress(10);
            SetQuantite((10) + "/" + max);
        }
    }
}
