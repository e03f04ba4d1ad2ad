/*
 * Rebuilds the transaction tables of the target schema from the older source tables in one long
 * run. Each stage reads source rows into lists and resolves foreign ids in memory with linear
 * searches. It then writes pipe-separated records to a text file under params and bulk-loads that
 * file into the target table in batches of 2000 lines. After each load, zero and empty values are
 * turned into NULL. The stages depend on each other's output, so they must run in order: invoices
 * first, then transactions, detail and flat-rate lines, groups, priorities, order and transfer
 * requests, and payments.
 */
namespace RENSATIX
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using RENSATIX.Entites;
    using System.Data;
    using System.Linq;
    using RENSATIX.Comptabilite;
    using static RENSATIX.Entites.TaxeFacture;
    using System.Globalization;
    using static RENSATIX.Entites.Transaction;
    using static RENSATIX.Entites.Transaction.DemandeCommande;
    using System.Text;
    using ControlesRensatix;
    using Fournisseur = RENSATIX.Comptabilite.Fournisseur;
    using Paiement = RENSATIX.Entites.Paiement;

    public partial class frmImportation : Form
    {
        /// <summary>
        /// Runs every stage in sequence on the calling thread and returns nothing. The section
        /// label and the final "Terminé" are posted to the form through BeginInvoke. No transaction
        /// wraps the stages, so if a step throws, the earlier steps stay applied. A new run starts
        /// again from the truncate below.
        /// </summary>
        private void MigrationNouveauBV()
        {
            // The connection opened below is shared by all the SQL text written in this method.
            // The using block disposes it after the explicit Close at the end.
            using (Connexion cnx = new Connexion(true))
            {
                // All the SQL text in this method goes through this one command object. Each step
                // overwrites CommandText before executing. Parameters added in the Groupe section
                // must be cleared before plain statements run again on it.
                var dbCommand = cnx.MySqlCommande;
                // Every target table is emptied before anything is read, so the migration always
                // rebuilds from scratch and can be run again. The later steps rely on this: the
                // bulk loads keep the source ids, and the lookups read back from these same
                // tables, expecting only what this run wrote.
                dbCommand.CommandText = "truncate transactions;" +
                                        "truncate transactions_detail;" +
                                        "truncate transactions_groupe;" +
                                        "truncate transactions_facture;" +
                                        "truncate transactions_priorite;" +
                                        "truncate transactions_commande;" +
                                        "truncate transactions_commande_detail;" +
                                        "truncate transactions_forfaitaire;" +
                                        "truncate transactions_paiement;" +
                                        "truncate transactions_transfert;" +
                                        " truncate transactions_transfert_detail;";
                // The connection stays open until the Close at the end. Each reader below is
                // closed before the next command runs, because a MySQL connection allows only one
                // open reader at a time.
                dbCommand.Connection.Open();
                // The eleven truncates run in a single call as one multi-statement batch. They
                // include transactions_priorite and the request tables, which later stages fill
                // through other calls.
                dbCommand.ExecuteNonQuery();

#region FACTURE
                #region Récupération de la relation entre les factures de Rensatix et les factures ACOMBA
                // BeginInvoke posts the label change to the UI thread and returns without waiting,
                // so the label can update after the work has started.
                BeginInvoke(new Action(() =>
                {
                    lblModule.Text = "Factures";
                    Refresh();
                }));
                // The distinct applies to all four columns together. A number whose other columns
                // differ between lines therefore yields more than one row, and more than one
                // invoice record.
                dbCommand.CommandText = "select" +
                                            " distinct(nofacture)," +
                                            " factureacomba," +
                                            " idtransaction," +
                                            " datefacturerensatix" +
                                            " from detail_transaction where nofacture <> '';";
                // Rows arrive in server order, and the list keeps that order. It is also the order
                // of the records in the invoice file.
                var reader = dbCommand.ExecuteReader();

                // Each row becomes one StructFacture with a trailing 0 argument. GetString,
                // GetInt32 and GetDateTime throw on a NULL column, so all four selected columns
                // must hold values for the read to finish.
                List<StructFacture> lstFactTemp = new List<StructFacture>();
                while (reader.Read())
                    lstFactTemp.Add(new StructFacture(reader.GetString(0), reader.GetString(1), reader.GetInt32(2), reader.GetDateTime(3), 0));
                reader.Close();
                #endregion

                #region Récupération des factures "totaux" dans rensatix (directe)
                // Only the subtotal, the two tax amounts, the two tax labels and the number are
                // read. The loop below copies just those amounts and labels, and it uses the
                // number for the match.
                dbCommand.CommandText = "select" +
                                            " sous_total," +
                                            " taxe1," +
                                            " taxe2," +
                                            " libelle_taxe1," +
                                            " libelle_taxe2," +
                                            " facture" +
                                            " from facture;";
                reader = dbCommand.ExecuteReader();

                List<Entites.Facture> lstTotalFacture = new List<Entites.Facture>();
                // Column 5, the number, is the first constructor argument. The other arguments are
                // DateTime.Now, zeros and an empty string, none of which this migration writes
                // out. The lookup compares this raw number with the raw number from
                // detail_transaction, before any leading zeros are stripped.
                while (reader.Read())
                    lstTotalFacture.Add(new Entites.Facture(reader.GetString(5), DateTime.Now, reader.GetDecimal(0), reader.GetDecimal(1), reader.GetDecimal(2), 0, 0, reader.GetString(3), reader.GetString(4), string.Empty, DateTime.Now));
                reader.Close();
                #endregion

                #region Récupération du type de transaction dans TaxeFacture
                // Each invoice needs only its note, type, reverse flag and number from this table.
                // Matching is on the raw number, as with facture.
                dbCommand.CommandText = "select" +
                                            " note," +
                                            " type," +
                                            " renverser," +
                                            " nofacture" +
                                            " from taxefacture";
                reader = dbCommand.ExecuteReader();
                 
                List<TaxeFacture> lstTaxeFacture = new List<TaxeFacture>();
                while (reader.Read())
                {
                    // The type is read as a 16-bit integer and cast to TaxeFacture.Type. A stored
                    // value with no matching member still casts without error, and it passes
                    // through the type check in the loop unchanged.
                    TaxeFacture tax = new TaxeFacture(0, reader.GetString(3), (TaxeFacture.Type)reader.GetInt16(1), DateTime.Now);
                    tax.Note = reader.GetString(0);
                    // The reverse flag is stored as a small integer. Convert.ToBoolean gives true
                    // for any non-zero value, so 2 counts the same as 1.
                    tax.Renverser = Convert.ToBoolean(reader.GetInt16(2));
                    lstTaxeFacture.Add(tax);
                }
                reader.Close();
                #endregion

                #region Importation des factures dans transactions_facture --> Fonctionne pour les factures directs ET globales.
                // The progress maximum is the number of invoice rows, with one step for each
                // record built.
                SetMax(lstFactTemp.Count);

                // compteur is the loop counter for every section below. It is reset before each
                // use, and it also drives the progress display.
                int compteur = 0;
                // The whole invoice file is built in memory and then written in one call after the
                // loop.
                List<string> lignesFacture = new List<string>();
                foreach (var structFact in lstFactTemp)
                {
                    compteur++;

                    // Find returns the first match, or null when the number is absent from facture
                    // or taxefacture. A missing total leaves zero amounts and empty labels.
                    var facture = lstTotalFacture.Find(f => f.NoFacture == structFact.facturerensatix);
                    // Like the total lookup, this takes the first taxefacture row with the same
                    // raw number. A later duplicate is ignored.
                    var taxeFacture = lstTaxeFacture.Find(tf => tf.Facture == structFact.facturerensatix);

                    // The second number is copied as read. An empty value becomes NULL in the
                    // update that follows the load.
                    string factAcomba = structFact.factureacomba;
                    string notefacture = string.Empty;
                    // The default is globale. A stored type of 0 or directe also ends up as
                    // globale; any other type is kept.
                    TaxeFacture.Type typeTransaction = TaxeFacture.Type.globale;
                    // The flag defaults to 0, which the update after the load turns into NULL. A
                    // set flag in taxefacture gives 1, so only reversed invoices end up with a
                    // value.
                    int renverser = 0;
                    if (taxeFacture != null)
                    {
                        if (!string.IsNullOrWhiteSpace(taxeFacture.Note))
                            notefacture = taxeFacture.Note;
                        if (taxeFacture.TypeDeFacture != 0 && taxeFacture.TypeDeFacture != TaxeFacture.Type.directe)
                            typeTransaction = taxeFacture.TypeDeFacture;
                        if (taxeFacture.Renverser)
                            renverser = 1;
                    }

                    // Amounts and labels keep zero and empty values when the invoice number has no
                    // row in facture. The record is still written with those values.
                    decimal st = 0, t1 = 0, t2 = 0;
                    string lt1 = string.Empty, lt2 = string.Empty;
                    if (facture != null)
                    {
                        st = facture.SousTotal;
                        t1 = facture.Taxe1;
                        t2 = facture.Taxe2;
                        lt1 = facture.LibelleTaxe1;
                        lt2 = facture.LibelleTaxe2;
                    }
                    // This is one pipe-separated record per invoice. The field order must match
                    // the column list of the LOAD DATA below, and a '|' inside a label or note
                    // would shift every later field. Leading zeros are stripped from the number
                    // ("000123" becomes "123"). The detail and payment steps strip them the same
                    // way before matching. Amounts use the invariant culture so the decimal
                    // separator is always a dot.
                    lignesFacture.Add($"{structFact.idtransaction}|{structFact.facturerensatix.TrimStart('0')}|{factAcomba}|{structFact.date.ToString("yyyy-MM-dd")}|{st.ToString(CultureInfo.InvariantCulture.NumberFormat)}|{t1.ToString(CultureInfo.InvariantCulture.NumberFormat)}|{t2.ToString(CultureInfo.InvariantCulture.NumberFormat)}|{lt1}|{lt2}|{notefacture}|{(int)typeTransaction}|{renverser.ToString()}");

                    // Progress advances once per record. The quantity text shows, for example,
                    // "150/600" as records are built.
                    SetProgress(compteur);
                    SetQuantite($"{compteur}/{lstFactTemp.Count}");
                }
                // WriteAllLines ends each line with Environment.NewLine, which is CR LF on
                // Windows. That matches the LINES TERMINATED BY clause of the loads.
                File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPFACTURE.txt", lignesFacture, Encoding.UTF8);

                // The progress bar tracks the position within the current batch of 2000, not the
                // whole file, so it restarts on each batch.
                SetMax(2000);
                // The file just written is read back and split into batches. Encoding.UTF8 wrote a
                // byte order mark at its start, which StreamReader detects and drops, so the first
                // record reaches the batch without it. The batch files are then written with
                // UTF8Encoding(false), which adds no mark, so LOAD DATA sees only data.
                StreamReader SR = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPFACTURE.txt");
                // fileName holds the batch file path that is placed inside the LOAD DATA text.
                string initText = string.Empty, fileName = string.Empty;
                compteur = 0;
                // lines buffers one batch and is replaced after each load.
                List<string> lines = new List<string>();
                while ((initText = SR.ReadLine()) != null)
                {
                    lines.Add(initText);
                    compteur++;
                    SetProgress(compteur);
                    SetQuantite($"{compteur}");
                    // A full batch of 2000 lines is written to the second file and loaded, then
                    // the buffer restarts. For example, 4500 lines load as 2000, 2000, and then
                    // 500 after the loop.
                    if (compteur == 2000)
                    {
                        // The same batch file is overwritten for every batch. Each load finishes
                        // before the next batch replaces the file.
                        File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPFACTURE2.txt", lines, new UTF8Encoding(false));
                        fileName = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPFACTURE2.txt";
                        // LOCAL makes the client read the file and send it to the server, so the
                        // path refers to the application folder on this machine. The column list
                        // assigns the pipe fields to columns in order, so a change on either side
                        // must be made on both.
                        dbCommand.CommandText = $"LOAD DATA LOCAL INFILE \"{fileName}\"INTO TABLE transactions_facture FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n' (idtransaction, numero, numero_acomba, date, sous_total, taxe1, taxe2, libelle_taxe1, libelle_taxe2, note, type, renverse);";
                        // MySQL treats a backslash inside a quoted literal as an escape, so each
                        // backslash in the Windows path is doubled. For example, C:\app\params
                        // becomes C:\\app\\params. The '\r\n' in the interpolated string is
                        // already real CR and LF characters, so only the path is touched.
                        dbCommand.CommandText = dbCommand.CommandText.Replace(@"\", @"\\");
                        // The load runs synchronously. The next batch is only collected after it
                        // returns.
                        dbCommand.ExecuteNonQuery();
                        // A fresh list and a zero counter start the next batch. The counter
                        // doubles as the progress value, so the bar restarts as well.
                        lines = new List<string>();
                        compteur = 0;
                    }
                }
                // Closing the reader releases the source file before the remaining lines are
                // written to the batch file.
                SR.Close();
                // This loads whatever is left after the last full batch. If the count is an exact
                // multiple of 2000, the file is empty and nothing is added.
                File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPFACTURE2.txt", lines, new UTF8Encoding(false));

                // The last partial batch gets the same path, backslash doubling and load as a full
                // batch. For 4500 records, this load carries the final 500.
                fileName = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPFACTURE2.txt";
                dbCommand.CommandText = $"LOAD DATA LOCAL INFILE \"{fileName}\"INTO TABLE transactions_facture FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idtransaction, numero, numero_acomba, date, sous_total, taxe1, taxe2, libelle_taxe1, libelle_taxe2, note, type, renverse);";
                dbCommand.CommandText = dbCommand.CommandText.Replace(@"\", @"\\");
                dbCommand.ExecuteNonQuery();

                // LOAD DATA stores an empty field as '' and a zero as 0. These updates turn those
                // placeholders back into NULL after the load.
                SetMax(3);
                // The updates in this block run only after every batch has loaded, so they cover
                // all invoice rows at once.
                dbCommand.CommandText = "update transactions_facture set numero_acomba = null where numero_acomba = '';";
                dbCommand.ExecuteNonQuery();
                SetProgress(1);
                SetQuantite($"{1}/3");
                dbCommand.CommandText = "update transactions_facture set note = null where note = '';";
                dbCommand.ExecuteNonQuery();
                SetProgress(2);
                SetQuantite($"{2}/3");
                // Only reversed invoices keep a value. A value of 0 becomes NULL.
                dbCommand.CommandText = "update transactions_facture set renverse = null where renverse = 0;";
                dbCommand.ExecuteNonQuery();
                SetProgress(3);
                SetQuantite($"{3}/3");
                #endregion
#endregion

#region Transactions
                BeginInvoke(new Action(() =>
                {
                    lblModule.Text = "Transactions";
                    Refresh();
                }));
                // select * is read by position below, so the constructor arguments depend on the
                // column order of the transaction table. Adding or moving a column there shifts
                // every index, including column 30 for the printed flag.
                dbCommand.CommandText = "select * from transaction;";
                reader = dbCommand.ExecuteReader();

                List<Entites.Transactionsss> lstTransactionsXml = new List<Entites.Transactionsss>();
                while (reader.Read())
                {
                    // Columns 17 and 18 go through Methodes.SafeGetDateTime. The other columns use
                    // the typed getters, which throw if the column is NULL.
                    Entites.Transactionsss T = new Entites.Transactionsss(reader.GetInt32(0), reader.GetInt32(1), 
                        reader.GetInt32(2), reader.GetInt32(3), reader.GetInt32(4), reader.GetInt32(5), reader.GetInt32(6), reader.GetString(7),
                        reader.GetString(8), reader.GetString(9), reader.GetDateTime(10), reader.GetInt32(11), reader.GetInt32(12), reader.GetString(13), 
                        reader.GetString(14), reader.GetString(15), reader.GetString(16), Methodes.SafeGetDateTime(reader ,17), 
                        Methodes.SafeGetDateTime(reader, 18), reader.GetDecimal(19), reader.GetDecimal(20), reader.GetDecimal(21), reader.GetDecimal(22), 
                        reader.GetDecimal(23), reader.GetString(24));
                    // This flag comes from column 30, which the constructor does not read, so it
                    // is set separately.
                    T.bCueilletteImprime = Convert.ToBoolean(reader.GetInt16(30));
                    lstTransactionsXml.Add(T);
                }
                reader.Close();

                // Clients are loaded once and matched in memory inside the loop. Each Find scans
                // the whole list, so the work grows with the number of clients times the number of
                // transactions.
                dbCommand.CommandText = "select idclient, numero from client_s;";
                reader = dbCommand.ExecuteReader();

                List<Client> lstClientsCompta = new List<Client>();
                while (reader.Read())
                {
                    Client c = new Client(reader.GetInt32(0), reader.GetString(1));
                    lstClientsCompta.Add(c);
                }
                reader.Close();

                // transition_facturation is read by position, as a transaction id then an invoice
                // number. In the loop, this mapping overrides the invoice loaded earlier.
                dbCommand.CommandText = "select * from transition_facturation;";
                reader = dbCommand.ExecuteReader();

                List<TransitionFacturation> lstTransitionFacturation = new List<TransitionFacturation>();
                while (reader.Read())
                {
                    lstTransitionFacturation.Add(new TransitionFacturation(reader.GetInt32(0), reader.GetString(1)));
                }
                reader.Close();

                // This reads the invoices loaded just above, so the invoice section must run
                // before this one.
                dbCommand.CommandText = "select idtransaction, numero from transactions_facture;";
                reader = dbCommand.ExecuteReader();

                List<Transaction.Facture> lstFactBase = new List<Transaction.Facture>();
                while (reader.Read())
                {
                    // Only the transaction id and the number are kept. The invoice id slot is 0
                    // because this list is searched by transaction id. The number already has its
                    // leading zeros stripped, since the invoice load stored it that way.
                    lstFactBase.Add(new Transaction.Facture(0, reader.GetInt32(0), reader.GetString(1), 0));
                }
                reader.Close();

                // lignes holds one record per source transaction, in source order.
                List<string> lignes = new List<string>();
                SetMax(lstTransactionsXml.Count);
                compteur = 0;

                foreach (var transaction in lstTransactionsXml)
                {
                    compteur++;

                    int idclient = 0;
                    // Client numbers are compared without regard to case. An unknown client gives
                    // 0.
                    var client = lstClientsCompta.Find(c => c.Numero.ToUpper() == transaction.NoClient.ToUpper());
                    if (client != null)
                        idclient = client.IdClient;

                    // Any source type other than sales document, invoice or submission is stored
                    // as annule.
                    TypeDeTransaction type = TypeDeTransaction.annule;
                    switch (transaction.typeTransaction)
                    {
                        case Notification.TypeTransaction.bonDeVente:
                            type = TypeDeTransaction.bonDeVente;
                            break;
                        case Notification.TypeTransaction.facture:
                            type = TypeDeTransaction.facture;
                            break;
                        case Notification.TypeTransaction.soumission:
                            type = TypeDeTransaction.soumission;
                            break;
                    }

                    // A submission never gets an invoice number. For other types, the transition
                    // table has priority. Otherwise the loaded invoice is used, keeping only the
                    // part before the first '-' ("1234-2" becomes "1234").
                    string numeroFacture = string.Empty;
                    if (transaction.typeTransaction != Notification.TypeTransaction.soumission)
                    {
                        // Find takes the first transition row for the transaction id, and a later
                        // duplicate is ignored. The mapped number is used as stored, then stripped
                        // of leading zeros when the record is built.
                        var existe = lstTransitionFacturation.Find(tr => tr.IdTransaction == transaction.Id);
                        if (existe != null)
                            numeroFacture = existe.NoFacture;
                        else
                        {
                            // A transaction can own several invoice rows. Find takes the first in
                            // load order, so the header keeps just one invoice number.
                            var fact = lstFactBase.Find(tr => tr.IdTransaction == transaction.Id);
                            if (fact != null)
                            {
                                // Cutting at the first dash handles several dashes too, so
                                // "12-3-4" gives "12". A number that starts with a dash, such as
                                // "-5", gives an empty string, which becomes NULL after the load.
                                if (!(fact.Numero.Contains('-')))
                                    numeroFacture = fact.Numero;
                                else
                                    numeroFacture = fact.Numero.Remove(fact.Numero.IndexOf('-'));
                            }
                        }
                    }

                    // The fields follow the column list of the transactions load: id, reference,
                    // branch, seller, IdTypeBatiment into idtype_vente, client, type, the two
                    // dates, invoice, four ship-to lines, shipped-by, client order and the printed
                    // flag as 0 or 1. DateRequise.Value needs the required date to be set. A
                    // minimum date prints as 0001-01-01, which the update after the load clears.
                    lignes.Add($"{transaction.Id}" +
                               $"|{transaction.Reference}" +
                               $"|{transaction.IdSuccursale}" +
                               $"|{transaction.IdUsagerVendeur}" +
                               $"|{transaction.IdTypeBatiment}" +
                               $"|{idclient}" +
                               $"|{(int)type}" +
                               $"|{transaction.DateTransaction.ToString("yyyy-MM-dd")}" +
                               $"|{transaction.DateRequise.Value.ToString("yyyy-MM-dd")}" +
                               $"|{numeroFacture.TrimStart('0')}" +
                               $"|{transaction.ExpedieA1}" +
                               $"|{transaction.ExpedieA2}" +
                               $"|{transaction.ExpedieA3}" +
                               $"|{transaction.ExpedieA4}" +
                               $"|{transaction.ExpediePar}" +
                               $"|{transaction.CommandeClient}" +
                               $"|{Convert.ToInt32(transaction.bCueilletteImprime)}");

                    SetProgress(compteur);
                    SetQuantite($"{compteur}/{lstTransactionsXml.Count}");
                }
                // The header file follows the same path as the invoices: one UTF-8 file with a
                // byte order mark, re-read and loaded in batches of 2000.
                File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPENTETE.txt", lignes, Encoding.UTF8);

                SetMax(2000);
                SR = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPENTETE.txt");
                initText = string.Empty;
                fileName = string.Empty;
                compteur = 0;
                lines = new List<string>();
                while ((initText = SR.ReadLine()) != null)
                {
                    lines.Add(initText);
                    compteur++;
                    SetProgress(compteur);
                    SetQuantite($"{compteur}");
                    if (compteur == 2000)
                    {
                        File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPENTETE2.txt", lines, new UTF8Encoding(false));
                        fileName = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPENTETE2.txt";
                        // The source transaction id is loaded into idtransactions. The detail
                        // lines carry that same source id as idtransaction, so they point to the
                        // right header without a lookup.
                        dbCommand.CommandText = $"LOAD DATA LOCAL INFILE \"{fileName}\"INTO TABLE transactions FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n' (idtransactions,reference,idsuccursale,idusager_vendeur,idtype_vente,idclient,type_transaction,date_transaction,date_requise,facture,expedie_a1,expedie_a2,expedie_a3,expedie_a4,expedie_par,commande_client,cueillette_imprime);";
                        dbCommand.CommandText = dbCommand.CommandText.Replace(@"\", @"\\");
                        dbCommand.ExecuteNonQuery();
                        lines = new List<string>();
                        compteur = 0;
                    }
                }
                SR.Close();
                // If there are no transactions, an empty file is still written and loaded, and it
                // adds no rows.
                File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPENTETE2.txt", lines, new UTF8Encoding(false));

                fileName = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPENTETE2.txt";
                dbCommand.CommandText = $"LOAD DATA LOCAL INFILE \"{fileName}\"INTO TABLE transactions FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idtransactions,reference,idsuccursale,idusager_vendeur,idtype_vente,idclient,type_transaction,date_transaction,date_requise,facture,expedie_a1,expedie_a2,expedie_a3,expedie_a4,expedie_par,commande_client,cueillette_imprime);";
                dbCommand.CommandText = dbCommand.CommandText.Replace(@"\", @"\\");
                dbCommand.ExecuteNonQuery();

                SetMax(10);
                // idtype_vente holds the value from IdTypeBatiment, and a 0 becomes NULL.
                dbCommand.CommandText = "update transactions set idtype_vente = null where idtype_vente = 0;";
                dbCommand.ExecuteNonQuery();
                SetProgress(1);
                SetQuantite($"{1}/10");
                // Both forms of an empty date, the .NET minimum and the MySQL zero date, are
                // turned into NULL.
                dbCommand.CommandText = "update transactions set date_requise = null where date_requise = '0001-01-01' or date_requise = '0000-00-00';";
                dbCommand.ExecuteNonQuery();
                SetProgress(2);
                SetQuantite($"{2}/10");
                // An empty invoice field becomes NULL. This comes from a submission, from a
                // transaction with no mapping or invoice, or from a number made only of zeros,
                // which TrimStart empties.
                dbCommand.CommandText = "update transactions set facture = null where facture = '';";
                dbCommand.ExecuteNonQuery();
                SetProgress(3);
                SetQuantite($"{3}/10");
                dbCommand.CommandText = "update transactions set expedie_a1 = null where expedie_a1 = '';";
                dbCommand.ExecuteNonQuery();
                SetProgress(4);
                SetQuantite($"{4}/10");
                dbCommand.CommandText = "update transactions set expedie_a2 = null where expedie_a2 = '';";
                dbCommand.ExecuteNonQuery();
                SetProgress(5);
                SetQuantite($"{5}/10");
                dbCommand.CommandText = "update transactions set expedie_a3 = null where expedie_a3 = '';";
                dbCommand.ExecuteNonQuery();
                SetProgress(6);
                SetQuantite($"{6}/10");
                dbCommand.CommandText = "update transactions set expedie_a4 = null where expedie_a4 = '';";
                dbCommand.ExecuteNonQuery();
                SetProgress(7);
                SetQuantite($"{7}/10");
                dbCommand.CommandText = "update transactions set expedie_par = null where expedie_par = '';";
                dbCommand.ExecuteNonQuery();
                SetProgress(8);
                SetQuantite($"{8}/10");
                dbCommand.CommandText = "update transactions set commande_client = null where commande_client = '';";
                dbCommand.ExecuteNonQuery();
                SetProgress(9);
                SetQuantite($"{9}/10");
                // Printed transactions keep 1, and unprinted ones become NULL, like the other
                // flags.
                dbCommand.CommandText = "update transactions set cueillette_imprime = null where cueillette_imprime = 0;";
                dbCommand.ExecuteNonQuery();
                SetProgress(10);
                SetQuantite($"{10}/10");
#endregion

#region Transactions détail / Factures forfaitaires
                #region Transactions détail
                BeginInvoke(new Action(() =>
                {
                    lblModule.Text = "Transactions Détail";
                    Refresh();
                }));
                // Lines with status 20 are left out here. They are the flat-rate lines migrated in
                // the next region.
                dbCommand.CommandText = "select * from detail_transaction where statut <> 20;";
                // A line whose statut is NULL matches neither this filter nor the "= 20" filter
                // below, because comparisons with NULL are never true in SQL. Such a line is
                // migrated in neither section.
                reader = dbCommand.ExecuteReader();

                List<Entites.DetailTransaction> lstDetailTransac = new List<Entites.DetailTransaction>();
                while (reader.Read())
                {
                    // The 28 columns are read by position into the same constructor that the
                    // flat-rate section uses. Both reads therefore depend on one column layout of
                    // detail_transaction.
                    lstDetailTransac.Add(new Entites.DetailTransaction(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetInt32(3),
                        reader.GetInt32(4), reader.GetInt32(5), reader.GetString(6), reader.GetString(7), reader.GetDouble(8), reader.GetDouble(9),
                        reader.GetDouble(10), reader.GetInt32(11), reader.GetDecimal(12), reader.GetDecimal(13), reader.GetDecimal(14), reader.GetString(15),
                        reader.GetString(16), reader.GetDecimal(17), reader.GetInt32(18), reader.GetDateTime(19), reader.GetDateTime(20), reader.GetString(21),
                        reader.GetInt32(22), reader.GetInt32(23), reader.GetDecimal(24), reader.GetString(25), reader.GetBoolean(26), reader.GetInt32(27)));
                }
                reader.Close();

                // Suppliers are matched on the exact number, including case. Client numbers, by
                // contrast, are upper-cased before comparing.
                dbCommand.CommandText = "select idfournisseur, numero from fournisseur;";
                reader = dbCommand.ExecuteReader();

                List<Fournisseur> lstFournisseurs = new List<Fournisseur>();
                while (reader.Read())
                {
                    lstFournisseurs.Add(new Fournisseur(reader.GetInt32(0), reader.GetString(1)));
                }
                reader.Close();

                // This reads back the ids the database gave each invoice, with their stripped
                // numbers, so a detail line can store idfacture.
                dbCommand.CommandText = "select idtransactions_facture, numero from transactions_facture;";
                reader = dbCommand.ExecuteReader();

                List<Transaction.Facture> lstFactures = new List<Transaction.Facture>();
                while (reader.Read())
                {
                    // Here the first slot is the invoice id and the transaction id is 0. That is
                    // the reverse of the list used for the transaction headers.
                    lstFactures.Add(new Transaction.Facture(reader.GetInt32(0), 0, reader.GetString(1), 0));
                }
                reader.Close();

                List<string> lignesDetail = new List<string>();
                SetMax(lstDetailTransac.Count);
                compteur = 0;

                foreach (var dtlTransac in lstDetailTransac)
                {
                    compteur++;

                    int idFourn = 0;
                    // A blank supplier number skips the lookup. Blank and unmatched numbers both
                    // leave 0, which becomes NULL after the load.
                    if (!string.IsNullOrWhiteSpace(dtlTransac.NoFournisseur))
                    {
                        var fourn = lstFournisseurs.Find(f => f.Numero == dtlTransac.NoFournisseur);
                        if (fourn != null)
                            idFourn = fourn.IdFournisseur;
                    }

                    int idFacture = 0;
                    if (!string.IsNullOrWhiteSpace(dtlTransac.NoFacture))
                    {
                        // The invoice number is trimmed of leading zeros to match the trimmed
                        // numero stored in transactions_facture.
                        var fact = lstFactures.Find(f => f.Numero == dtlTransac.NoFacture.TrimStart('0'));
                        if (fact != null)
                            idFacture = fact.IdFacture;
                    }

                    // Converting to decimal before formatting means a double source value prints
                    // with at most 15 significant digits, so 0.1 prints as "0.1". The invariant
                    // format then keeps a dot as the separator in the file.
                    decimal qteVendue = Convert.ToDecimal(dtlTransac.QteCommande, CultureInfo.InvariantCulture.NumberFormat);
                    decimal qteExpedie = Convert.ToDecimal(dtlTransac.QteExpedie, CultureInfo.InvariantCulture.NumberFormat);
                    decimal qteReste = Convert.ToDecimal(dtlTransac.QteASuivre, CultureInfo.InvariantCulture.NumberFormat);
                    decimal cout = Convert.ToDecimal(dtlTransac.Cout, CultureInfo.InvariantCulture.NumberFormat);
                    decimal prix = Convert.ToDecimal(dtlTransac.Prix, CultureInfo.InvariantCulture.NumberFormat);
                    decimal escompte = Convert.ToDecimal(dtlTransac.EscomptePourcentage, CultureInfo.InvariantCulture.NumberFormat);
                    decimal fraisTransport = Convert.ToDecimal(dtlTransac.FraisTransport, CultureInfo.InvariantCulture.NumberFormat);

                    // The old line id is reused as idtransactions_detail. The Groupe, Priorité and
                    // request steps rely on that, because they join detail_transaction ids to
                    // transactions_detail.
                    lignesDetail.Add($"{dtlTransac.IdLigneTransaction}" +
                        $"|{ dtlTransac.IdTransaction}" +
                        $"|{idFacture}" +
                        $"|{ dtlTransac.IdProduit}" +
                        $"|{dtlTransac.IdStock}" +
                        $"|{idFourn}" +
                        $"|{dtlTransac.IdUniteMesure}" +
                        $"|null" +
                        $"|{dtlTransac.Sequence}" +
                        $"|{qteVendue.ToString(CultureInfo.InvariantCulture.NumberFormat)}" +
                        $"|{ qteExpedie.ToString(CultureInfo.InvariantCulture.NumberFormat)}" +
                        $"|{cout.ToString(CultureInfo.InvariantCulture.NumberFormat)}" +
                        $"|{prix.ToString(CultureInfo.InvariantCulture.NumberFormat)}" +
                        $"|{escompte.ToString(CultureInfo.InvariantCulture.NumberFormat)}" +
                        $"|{dtlTransac.Description.Replace("\r\n", " ")}" +
                        $"|{dtlTransac.Piece.Replace("\r\n", " ")}" +
                        $"|{dtlTransac.Note.Replace("\r\n", " ")}" +
                        $"|{fraisTransport.ToString(CultureInfo.InvariantCulture.NumberFormat)}");

                    // Progress counts detail records as they are built, against the total number
                    // of non-flat-rate lines.
                    SetProgress(compteur);
                    SetQuantite($"{compteur}/{lstDetailTransac.Count}");
                }
                // The TEMPDETAIL files are reused by the flat-rate section, which overwrites them
                // after this load has finished.
                File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPDETAIL.txt", lignesDetail, Encoding.UTF8);

                SetMax(2000);
                initText = string.Empty;
                fileName = string.Empty;
                compteur = 0;
                lines = new List<string>();
                SR = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPDETAIL.txt");
                while ((initText = SR.ReadLine()) != null)
                {
                    lines.Add(initText);
                    compteur++;
                    SetProgress(compteur);
                    SetQuantite($"{compteur}");
                    if (compteur == 2000)
                    {
                        File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPDETAIL2.txt", lines, new UTF8Encoding(false));
                        fileName = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPDETAIL2.txt";
                        // The group column receives the literal null field here. It is set only
                        // later, by the Groupe section's updates keyed on idtransactions_detail.
                        dbCommand.CommandText = $"LOAD DATA LOCAL INFILE \"{fileName}\"INTO TABLE transactions_detail FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idtransactions_detail,idtransaction,idfacture,idproduit,idstock,idfournisseur,idunite_mesure,idgroupe,ligne,qte_vendue,qte_expedie,cout,prix,escompte,description,piece,note,provision_transport);";
                        dbCommand.CommandText = dbCommand.CommandText.Replace(@"\", @"\\");
                        dbCommand.ExecuteNonQuery();
                        lines = new List<string>();
                        compteur = 0;
                    }
                }
                SR.Close();
                File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPDETAIL2.txt", lines, new UTF8Encoding(false));

                fileName = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPDETAIL2.txt";
                dbCommand.CommandText = $"LOAD DATA LOCAL INFILE \"{fileName}\"INTO TABLE transactions_detail FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idtransactions_detail,idtransaction,idfacture,idproduit,idstock,idfournisseur,idunite_mesure,idgroupe,ligne,qte_vendue,qte_expedie,cout,prix,escompte,description,piece,note,provision_transport);";
                dbCommand.CommandText = dbCommand.CommandText.Replace(@"\", @"\\");
                dbCommand.ExecuteNonQuery();

                SetMax(15);
                // Each zero id becomes NULL. Unmatched invoices and suppliers, and lines with no
                // product, stock or unit, therefore end up NULL rather than 0.
                dbCommand.CommandText = "update transactions_detail set idfacture = null where idfacture = 0;";
                dbCommand.ExecuteNonQuery();
                SetProgress(1);
                SetQuantite($"{1}/15");
                dbCommand.CommandText = "update transactions_detail set idproduit = null where idproduit = 0;";
                dbCommand.ExecuteNonQuery();
                SetProgress(2);
                SetQuantite($"{2}/15");
                dbCommand.CommandText = "update transactions_detail set idstock = null where idstock = 0;";
                dbCommand.ExecuteNonQuery();
                SetProgress(3);
                SetQuantite($"{3}/15");
                dbCommand.CommandText = "update transactions_detail set idfournisseur = null where idfournisseur = 0;";
                dbCommand.ExecuteNonQuery();
                SetProgress(4);
                SetQuantite($"{4}/15");
                dbCommand.CommandText = "update transactions_detail set idunite_mesure = null where idunite_mesure = 0;";
                dbCommand.ExecuteNonQuery();
                SetProgress(5);
                SetQuantite($"{5}/15");
                // Zero quantities, cost, price, discount and transport are cleared as well. A NULL
                // in these columns therefore stands for zero, not for an unknown value.
                dbCommand.CommandText = "update transactions_detail set qte_vendue = null where qte_vendue = 0;";
                dbCommand.ExecuteNonQuery();
                SetProgress(6);
                SetQuantite($"{6}/15");
                dbCommand.CommandText = "update transactions_detail set qte_expedie = null where qte_expedie = 0;";
                dbCommand.ExecuteNonQuery();
                SetProgress(7);
                SetQuantite($"{7}/15");
                dbCommand.CommandText = "update transactions_detail set cout = null where cout = 0;";
                dbCommand.ExecuteNonQuery();
                SetProgress(8);
                SetQuantite($"{8}/15");
                dbCommand.CommandText = "update transactions_detail set prix = null where prix = 0;";
                dbCommand.ExecuteNonQuery();
                SetProgress(9);
                SetQuantite($"{9}/15");
                dbCommand.CommandText = "update transactions_detail set escompte = null where escompte = 0;";
                dbCommand.ExecuteNonQuery();
                SetProgress(10);
                SetQuantite($"{10}/15");
                // Empty text fields become NULL. A description that held only a line break has
                // become a single space and is kept.
                dbCommand.CommandText = "update transactions_detail set description = null where description = '';";
                dbCommand.ExecuteNonQuery();
                SetProgress(11);
                SetQuantite($"{11}/15");
                dbCommand.CommandText = "update transactions_detail set piece = null where piece = '';";
                dbCommand.ExecuteNonQuery();
                SetProgress(12);
                SetQuantite($"{12}/15");
                dbCommand.CommandText = "update transactions_detail set note = null where note = '';";
                dbCommand.ExecuteNonQuery();
                SetProgress(13);
                SetQuantite($"{13}/15");
                dbCommand.CommandText = "update transactions_detail set provision_transport = null where provision_transport = 0;";
                dbCommand.ExecuteNonQuery();
                SetProgress(14);
                SetQuantite($"{14}/15");
                // Step 15 does no update; it only completes the bar.
                SetProgress(15);
                SetQuantite($"{15}/15");
                #endregion

                #region Détail forfaitaire
                BeginInvoke(new Action(() =>
                {
                    lblModule.Text = "Transactions Détail Forfaitaire";
                    Refresh();
                }));
                // The flat-rate lines are read with the same columns and constructor as the
                // regular lines. Only the status filter differs.
                dbCommand.CommandText = "select * from detail_transaction where statut = 20;";
                reader = dbCommand.ExecuteReader();

                lstDetailTransac = new List<Entites.DetailTransaction>();
                while (reader.Read())
                {
                    lstDetailTransac.Add(new Entites.DetailTransaction(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetInt32(3),
                        reader.GetInt32(4), reader.GetInt32(5), reader.GetString(6), reader.GetString(7), reader.GetDouble(8), reader.GetDouble(9),
                        reader.GetDouble(10), reader.GetInt32(11), reader.GetDecimal(12), reader.GetDecimal(13), reader.GetDecimal(14), reader.GetString(15),
                        reader.GetString(16), reader.GetDecimal(17), reader.GetInt32(18), reader.GetDateTime(19), reader.GetDateTime(20), reader.GetString(21),
                        reader.GetInt32(22), reader.GetInt32(23), reader.GetDecimal(24), reader.GetString(25), reader.GetBoolean(26), reader.GetInt32(27)));
                }
                reader.Close();

                // The invoice list is read again. transactions_facture has not changed since the
                // detail section, so it returns the same rows.
                dbCommand.CommandText = "select idtransactions_facture, numero from transactions_facture;";
                reader = dbCommand.ExecuteReader();

                lstFactures = new List<Transaction.Facture>();
                while (reader.Read())
                {
                    lstFactures.Add(new Transaction.Facture(reader.GetInt32(0), 0, reader.GetString(1), 0));
                }
                reader.Close();

                SetMax(lstDetailTransac.Count);
                compteur = 0;

                lignesDetail = new List<string>();
                foreach (var dtlTransac in lstDetailTransac)
                {
                    compteur++;

                    int idFacture = 0;
                    if (!string.IsNullOrWhiteSpace(dtlTransac.NoFacture))
                    {
                        var fact = lstFactures.Find(f => f.Numero == dtlTransac.NoFacture.TrimStart('0'));
                        if (fact != null)
                            idFacture = fact.IdFacture;
                    }

                    // From a flat-rate line, only the invoice number, cost, price, description,
                    // note and sequence are used. Its transaction, product and quantities are not
                    // written.
                    decimal cout = Convert.ToDecimal(dtlTransac.Cout, CultureInfo.InvariantCulture.NumberFormat);
                    decimal prix = Convert.ToDecimal(dtlTransac.Prix, CultureInfo.InvariantCulture.NumberFormat);
                    Transaction.Forfaitaire.Type typeForfait = Transaction.Forfaitaire.Type.materiaux;

                    // Sequence 2 marks the installation part; every other sequence is treated as
                    // materials.
                    if (dtlTransac.Sequence == 2)
                        typeForfait = Transaction.Forfaitaire.Type.installation;

                    // The first field is NULL so the database assigns the flat-rate line id.
                    lignesDetail.Add($"null" +
                                     $"|{idFacture}" +
                                     $"|{dtlTransac.Description.Replace("\r\n", " ")}" +
                                     $"|{dtlTransac.Note.Replace("\r\n", " ")}" +
                                     $"|{cout.ToString(CultureInfo.InvariantCulture.NumberFormat)}" +
                                     $"|{prix.ToString(CultureInfo.InvariantCulture.NumberFormat)}" +
                                     $"|{(int)typeForfait}");

                    // Progress counts flat-rate records against the total number of status 20
                    // lines.
                    SetProgress(compteur);
                    SetQuantite($"{compteur}/{lstDetailTransac.Count}");
                }
                // This overwrites TEMPDETAIL.txt from the detail section, whose contents were
                // loaded before this point.
                File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPDETAIL.txt", lignesDetail, Encoding.UTF8);

                SetMax(2000);
                initText = string.Empty;
                fileName = string.Empty;
                compteur = 0;
                lines = new List<string>();
                SR = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPDETAIL.txt");
                while ((initText = SR.ReadLine()) != null)
                {
                    lines.Add(initText);
                    compteur++;
                    SetProgress(compteur);
                    SetQuantite($"{compteur}");
                    if (compteur == 2000)
                    {
                        File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPDETAIL2.txt", lines, new UTF8Encoding(false));
                        fileName = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPDETAIL2.txt";
                        // The flat-rate table links to an invoice only, through
                        // idtransactions_facture. The load has no transaction column.
                        dbCommand.CommandText = $"LOAD DATA LOCAL INFILE \"{fileName}\"INTO TABLE transactions_forfaitaire FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idtransactions_forfaitaire, idtransactions_facture, description, note, cout, prix, type);";
                        dbCommand.CommandText = dbCommand.CommandText.Replace(@"\", @"\\");
                        dbCommand.ExecuteNonQuery();
                        lines = new List<string>();
                        compteur = 0;
                    }
                }
                SR.Close();
                File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPDETAIL2.txt", lines, new UTF8Encoding(false));

                fileName = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPDETAIL2.txt";
                dbCommand.CommandText = $"LOAD DATA LOCAL INFILE \"{fileName}\"INTO TABLE transactions_forfaitaire FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idtransactions_forfaitaire, idtransactions_facture, description, note, cout, prix, type);";
                dbCommand.CommandText = dbCommand.CommandText.Replace(@"\", @"\\");
                dbCommand.ExecuteNonQuery();

                // Only the note is cleared after this load. The other flat-rate columns keep the
                // values written to the file.
                SetMax(1);
                dbCommand.CommandText = "update transactions_forfaitaire set note = null where note = '';";
                dbCommand.ExecuteNonQuery();
                SetProgress(1);
                SetQuantite($"{1}/1");
                #endregion
#endregion

#region Groupe
                    BeginInvoke(new Action(() =>
                    {
                        lblModule.Text = "Groupe";
                        Refresh();
                    }));
                // Only groups that have at least one line in the same transaction with the same
                // order are migrated.
                dbCommand.CommandText = "select g.* from groupetransaction as g where (select count(dtl.idlignetransaction) from detail_transaction as dtl where dtl.idtransaction = g.idtransaction and dtl.groupe = g.ordre) > 0;";
                reader = dbCommand.ExecuteReader();

                List<GroupeTransaction> lstGroupeTransac = new List<GroupeTransaction>();
                while (reader.Read())
                {
                    // The constructor takes four positional columns. Only the transaction id,
                    // order and name are used below, and the new group gets its id from the
                    // insert.
                    lstGroupeTransac.Add(new GroupeTransaction(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetString(3)));
                }
                reader.Close();

                SetMax(lstGroupeTransac.Count);
                // The same command is reused for the insert, the select and the update, so all
                // parameters are declared once. They are cleared after the loop so they don't
                // reach the later plain commands.
                dbCommand.Parameters.Add("@idTransac", System.Data.DbType.Int32);
                // The order parameter is Int16 and is matched against the groupe column of
                // detail_transaction in the select below.
                dbCommand.Parameters.Add("@ordre", System.Data.DbType.Int16);
                dbCommand.Parameters.Add("@nom", System.Data.DbType.String);
                dbCommand.Parameters.Add("@idLigneTransac", System.Data.DbType.Int32);
                dbCommand.Parameters.Add("@idGroupe", System.Data.DbType.Int32);
                compteur = 0;
                foreach (var groupe in lstGroupeTransac)
                {
                    compteur++;

                    dbCommand.Parameters["@idTransac"].Value = groupe.IdTransaction;
                    dbCommand.Parameters["@ordre"].Value = groupe.Ordre;
                    dbCommand.Parameters["@nom"].Value = groupe.Nom;   
                    // values(null, ...) depends on the column order of transactions_groupe: the id
                    // first, then the transaction, the order and the name.
                    dbCommand.CommandText = "insert into transactions_groupe values(null, @idTransac, @ordre, @nom);";
                    dbCommand.ExecuteNonQuery();
                    // LastInsertedId belongs to the insert that just ran. It has to be captured
                    // before the command executes anything else.
                    dbCommand.Parameters["@idGroupe"].Value = (int)dbCommand.LastInsertedId;

                    // A line is tied to its group by transaction and order. The old line id equals
                    // the new detail id, so the update below can use it directly.
                    dbCommand.CommandText = "select idlignetransaction from detail_transaction where idtransaction = @idTransac and groupe = @ordre;";
                    // The reader opens on the shared command while no other reader is open. It is
                    // closed before the update loop reuses the command.
                    reader = dbCommand.ExecuteReader();
                    List<int> idsLigne = new List<int>();
                    while (reader.Read())
                        idsLigne.Add(reader.GetInt32(0));
                    reader.Close();

                    // Each line is updated with its own statement. A group with 3 lines costs one
                    // insert, one select and 3 updates.
                    dbCommand.CommandText = "update transactions_detail set idgroupe = @idGroupe where idtransactions_detail = @idLigneTransac;";
                    foreach (var id in idsLigne)
                    {
                        dbCommand.Parameters["@idLigneTransac"].Value = id;
                        dbCommand.ExecuteNonQuery();
                    }

                    SetProgress(compteur);
                    SetQuantite($"{compteur}/{lstGroupeTransac.Count}");
                }
                // Clearing the parameters here keeps the plain text commands below from carrying
                // the group parameters.
                dbCommand.Parameters.Clear();
#endregion

#region Priorité
                BeginInvoke(new Action(() =>
                {
                    lblModule.Text = "Priorité";
                    Refresh();
                }));
                // Only lines of transactions with typetransaction 2 that still have quantity to
                // follow are selected. A product with no row counts as not ignoring the reserve.
                dbCommand.CommandText = "select" +
                                        " dtl.idlignetransaction," +
                                        " dtl.idsuccursale," +
                                        " dtl.qteasuivre," +
                                        " dtl.idstock," +
                                        " ifnull(p.ignorer_reserve, 0)" +
                                        " from detail_transaction as dtl" +
                                        " join transaction as t" +
                                        " on t.id = dtl.idtransaction" +
                                        " and t.typetransaction = 2" +
                                        " left join produit as p" +
                                        " on p.id = dtl.idproduit where dtl.qteasuivre > 0;";
                // The reserve flag is read as a 16-bit integer. ifnull also makes it 0 when the
                // product row exists but the flag itself is NULL.
                reader = dbCommand.ExecuteReader();

                lstDetailTransac = new List<Entites.DetailTransaction>();
                while (reader.Read())
                {
                    // Products flagged to ignore the reserve are skipped, so no priority is
                    // recorded for them.
                    if (Convert.ToBoolean(reader.GetInt16(4)))
                        continue;

                    // Only the four fields passed to EnregistrerPriorite are set on an empty
                    // DetailTransaction. The list from the flat-rate section is replaced here.
                    Entites.DetailTransaction dtlTransac = new Entites.DetailTransaction();
                    dtlTransac.IdLigneTransaction = reader.GetInt32(0);
                    dtlTransac.IdSuccursale = reader.GetInt32(1);
                    dtlTransac.QteASuivre = reader.GetDouble(2);
                    dtlTransac.IdStock = reader.GetInt32(3);
                    lstDetailTransac.Add(dtlTransac);
                }
                reader.Close();

                SetMax(lstDetailTransac.Count);
                compteur = 0;
                // Each line goes through its own call, with the remaining quantity converted from
                // double to decimal.
                foreach (var dtlTransac in lstDetailTransac)
                {
                    compteur++;

                    // This must complete before the next two sections. Both read
                    // transactions_priorite.
                    EnregistrerPriorite(dtlTransac.IdLigneTransaction, Convert.ToDecimal(dtlTransac.QteASuivre), dtlTransac.IdStock, dtlTransac.IdSuccursale);

                    SetProgress(compteur);
                    SetQuantite($"{compteur}/{lstDetailTransac.Count}");
                }
#endregion

#region Transactions - Commandes
                BeginInvoke(new Action(() =>
                {
                    lblModule.Text = "Demandes de commande à l'appro";
                    Refresh();
                }));
                // The requested quantity is the quantity sold minus what is already reserved in
                // transactions_priorite. For example, 10 sold with 4 reserved gives 6. A line with
                // no reservation keeps its full quantity.
                dbCommand.CommandText = "select n.date, n.date_requise, n.commentaire_global, t.idtransactions, n.idlignetransaction, " +
                                        "ifnull(dtl.qte_vendue, 0) - ifnull((select sum(p.quantite) from transactions_priorite as p where p.idtransactions_detail = dtl.idtransactions_detail), 0), n.commentaire " +
                                        "from notification as n " +
                                        "join transactions as t " +
                                        "on t.reference = n.numeroreference " +
                                        "join transactions_detail as dtl " +
                                        "on dtl.idtransactions_detail = n.idlignetransaction where n.traite = 0 and n.type = 1;";

                // Notifications are joined to migrated headers by reference, and to detail lines
                // by the old line id, which equals the new detail id. A notification whose
                // reference or line was not migrated is left out of the requests.
                reader = dbCommand.ExecuteReader();

                List<DemandeALAppro> lstNotifs = new List<DemandeALAppro>();
                while (reader.Read())
                {
                    DemandeALAppro app = default(DemandeALAppro);
                    app.Date = reader.GetDateTime(0);
                    app.DateRequise = reader.GetDateTime(1);
                    app.CommentaireGlobal = reader.GetString(2);
                    app.IdTransaction = reader.GetInt32(3);
                    app.IdLigneTransaction = reader.GetInt32(4);
                    // The quantity is not floored. If reservations reach or pass the quantity
                    // sold, it is zero or negative; for example, 5 sold with 7 reserved gives -2.
                    app.Quantite = reader.GetDecimal(5);
                    app.Commentaire = reader.GetString(6);

                    lstNotifs.Add(app);
                }
                reader.Close();

                // One request is created per transaction and required date. Its date and global
                // comment come from the first notification of the group.
                var groupes = lstNotifs.GroupBy(d => new { d.IdTransaction, d.DateRequise });

                // groupes is a deferred query over the list it was built from. Reassigning
                // lstNotifs in the loop does not change it, but each Count() call, here and inside
                // the loop, groups that original list again.
                SetMax(groupes.Count());
                compteur = 0;

                foreach (var groupe in groupes)
                {
                    compteur++;
                    lstNotifs = groupe.ToList();

                    // The request is built with id 0 and modification state na. After Insert, its
                    // details take DC.IdDemande as their parent id.
                    RENSATIX.Entites.Transaction.DemandeCommande DC = new RENSATIX.Entites.Transaction.DemandeCommande(0, lstNotifs[0].Date, lstNotifs[0].DateRequise, lstNotifs[0].CommentaireGlobal, lstNotifs[0].IdTransaction, RENSATIX.Entites.Transaction.DemandeCommande.DemandeModification.na);
                    DC.Insert();

                    foreach (var notif in lstNotifs)
                    {
                        // When the comment holds a '|', only the second non-empty piece is kept
                        // ("a|b" gives "b"). Otherwise the whole comment is kept, including a case
                        // like "|b", which splits into a single piece.
                        string[] tabTemp = notif.Commentaire.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                        string nouveauCommentaire = notif.Commentaire;
                        if (tabTemp.Length > 1)
                            nouveauCommentaire = tabTemp[1];
                        // Each detail carries the line's computed quantity and the status
                        // aCommander, with false for its boolean argument.
                        RENSATIX.Entites.Transaction.DemandeCommande.Detail det = new RENSATIX.Entites.Transaction.DemandeCommande.Detail(DC.IdDemande, notif.IdLigneTransaction, notif.Quantite, nouveauCommentaire, false, Transaction.Detail.Statut.aCommander);
                        det.Insert();
                    }

                    SetProgress(compteur);
                    SetQuantite($"{compteur}/{groupes.Count()}");
                }
                // Every pending type 1 notification is marked processed, including those the join
                // above did not match.
                dbCommand.CommandText = "update notification set traite = 1 where type = 1 and traite = 0;";
                dbCommand.ExecuteNonQuery();
#endregion

#region Transactions - Transferts
                BeginInvoke(new Action(() =>
                {
                    lblModule.Text = "Demandes de transfert";
                    Refresh();
                }));
                // Transfers start from reservations rather than from lines. Each notification
                // pairs with every transactions_priorite row of its line whose reserve_sur is not
                // 2, so one notification can give several transfer details.
                dbCommand.CommandText = "select" +
                                        " dtl.idtransaction," +
                                        " p.idtransactions_priorite," +
                                        " n.date," +
                                        " n.date_requise," +
                                        " p.quantite," +
                                        " n.idsuccursale_cible" +
                                        " from notification as n" +
                                        " join transactions_priorite as p" +
                                        " on p.idtransactions_detail = n.idlignetransaction and p.reserve_sur <> 2" +
                                        " join transactions_detail as dtl" +
                                        " on dtl.idtransactions_detail = p.idtransactions_detail" +
                                        " where n.traite = 0 and n.type = 12;"; //RENSATIX Notification.TypeNotification.ProduitATransferer

                reader = dbCommand.ExecuteReader();

                var lstNotifs2 = new List<DemandeALAppro>();
                while (reader.Read())
                {
                    // Only the fields used for grouping and for the transfer rows are set. The
                    // comments keep their default values.
                    DemandeALAppro app = new DemandeALAppro();
                    app.IdTransaction = reader.GetInt32(0);
                    app.IdPriorite = reader.GetInt32(1);
                    app.Date = reader.GetDateTime(2);
                    app.DateRequise = reader.GetDateTime(3);
                    app.Quantite = reader.GetDecimal(4);
                    app.IdSuccursaleCible = reader.GetInt32(5);
                    lstNotifs2.Add(app);
                }
                reader.Close();

                // Grouping uses the same key as the order requests: transaction and required date.
                // Count() re-enumerates this deferred query in the same way.
                var groupes2 = lstNotifs2.GroupBy(d => new { d.IdTransaction, d.DateRequise });

                SetMax(groupes2.Count());
                compteur = 0;

                foreach (var groupe in groupes2)
                {
                    compteur++;
                    lstNotifs2 = groupe.ToList();

                    // The target branch, date and required date come from the first notification
                    // of the group.
                    RENSATIX.Entites.Transaction.ProduitATransferer PAT = new RENSATIX.Entites.Transaction.ProduitATransferer(0, lstNotifs2[0].IdTransaction, lstNotifs2[0].IdSuccursaleCible, lstNotifs2[0].Date, lstNotifs2[0].DateRequise, null);
                    PAT.Insert();

                    foreach (var notif in lstNotifs2)
                    {
                        // Each detail points to the reservation id and carries the reserved
                        // quantity from transactions_priorite, not a quantity from the
                        // notification.
                        RENSATIX.Entites.Transaction.ProduitATransferer.Detail det = new RENSATIX.Entites.Transaction.ProduitATransferer.Detail(0, PAT.IdDemande, notif.IdPriorite, notif.Quantite, null, false);
                        det.Insert();
                    }

                    SetProgress(compteur);
                    SetQuantite($"{compteur}/{groupes2.Count()}");
                }
                // As with type 1, all pending type 12 notifications are marked processed, whether
                // or not they matched.
                dbCommand.CommandText = "update notification set traite = 1 where type = 12 and traite = 0;";
                dbCommand.ExecuteNonQuery();
#endregion

#region Transactions - Paiements
                BeginInvoke(new Action(() =>
                {
                    lblModule.Text = "Paiements";
                    Refresh();
                }));
                // Payment rows are read by position into a 19-argument constructor, so this
                // depends on the column order of encaissement.
                dbCommand.CommandText = "select * from encaissement;";
                reader = dbCommand.ExecuteReader();

                List<Paiement> lstPaiements = new List<Paiement>();
                while (reader.Read())
                    lstPaiements.Add(new Paiement(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), reader.GetString(3), reader.GetInt32(4), reader.GetDecimal(5),
                                    reader.GetInt32(6), reader.GetInt32(7), reader.GetInt32(8), reader.GetString(9), reader.GetDecimal(10), reader.GetDecimal(11), reader.GetString(12),
                                    reader.GetInt32(13), reader.GetDateTime(14), reader.GetString(15), reader.GetDecimal(16), reader.GetInt32(17), reader.GetInt32(18)));
                reader.Close();

                // The invoices are read a third time, for the payment lookup on stripped numbers.
                dbCommand.CommandText = "select idtransactions_facture, numero from transactions_facture;";
                reader = dbCommand.ExecuteReader();

                lstFactures = new List<Transaction.Facture>();
                while (reader.Read())
                {
                    lstFactures.Add(new Transaction.Facture(reader.GetInt32(0), 0, reader.GetString(1), 0));
                }
                reader.Close();

                // Transactions are read back from the migrated table, so references are matched
                // against what was actually loaded. The other constructor arguments are fixed
                // values that are not written out.
                dbCommand.CommandText = "select idtransactions, reference from transactions;";
                reader = dbCommand.ExecuteReader();

                List<Transaction> lstTransactions = new List<Transaction>();
                while (reader.Read())
                    lstTransactions.Add(new Entites.Transaction(reader.GetInt32(0), reader.GetInt32(1), 0, 0, 0, TypeDeTransaction.bonDeVente, new DateTime(0001, 01, 01)));
                reader.Close();

                SetMax(lstPaiements.Count);
                compteur = 0;
                List<string> lignesPmt = new List<string>();
                foreach (var paiement in lstPaiements)
                {
                    compteur++;

                    int idFacture = 0;
                    if (!string.IsNullOrWhiteSpace(paiement.Facture))
                    {
                        // The invoice is matched on the number without leading zeros. No match
                        // leaves 0, which is turned into NULL later.
                        var fact = lstFactures.Find(f => f.Numero == paiement.Facture.TrimStart('0'));
                        if (fact != null)
                            idFacture = fact.IdFacture;
                    }

                    int idTransac = 0;
                    // Payments are tied to a transaction by reference. An unknown reference gives
                    // 0.
                    var transac = lstTransactions.Find(t => t.Reference == paiement.Reference);
                    if (transac != null)
                        idTransac = transac.IdTransaction;

                    int idMode = 0;
                    // The mode id is kept only when it exists in the loaded list of payment modes;
                    // otherwise it is 0.
                    var mode = Singleton.GetInstance.LstModesPaiement.Find(m => m.IdModePaiement == paiement.ModePaiement);
                    if (mode != null)
                        idMode = mode.IdModePaiement;

                    // Amounts are written with the invariant dot separator, as in the other files.
                    decimal montant = Convert.ToDecimal(paiement.Montant, CultureInfo.InvariantCulture.NumberFormat);
                    decimal usedAmmount = Convert.ToDecimal(paiement.UsedAmount, CultureInfo.InvariantCulture.NumberFormat);
                    decimal escompte = Convert.ToDecimal(paiement.Escompte, CultureInfo.InvariantCulture.NumberFormat);

                    // A transferred, non-cancelled payment with no number gets "N/A", so it isn't
                    // cleared to NULL with the empty ones below.
                    if (paiement.Transfere == 1 && paiement.Annule == 0 && string.IsNullOrWhiteSpace(paiement.FactureAcomba))
                        paiement.FactureAcomba = "N/A";

                    // The field order must match the column list of the transactions_paiement
                    // load.
                    lignesPmt.Add($"{paiement.Id}|{idTransac}|{idFacture}|{idMode}|{paiement.IdSuccursale}|{paiement.Annule}|{paiement.DatePMT.ToString("yyyy-MM-dd")}|" +
                                  $"{montant.ToString(CultureInfo.InvariantCulture.NumberFormat)}|" +
                                  $"{usedAmmount.ToString(CultureInfo.InvariantCulture.NumberFormat)}|" +
                                  $"{escompte.ToString(CultureInfo.InvariantCulture.NumberFormat)}|" +
                                  $"{paiement.FactureAcomba}|{paiement.IdCheque}|{paiement.Usager}");

                    SetProgress(compteur);
                    SetQuantite($"{compteur}/{lstPaiements.Count}");
                }
                // Payments keep their source id as idpaiement. The file follows the same
                // byte-order-mark and batch path as the other sections.
                File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPPMT.txt", lignesPmt, Encoding.UTF8);

                SetMax(2000);
                initText = string.Empty;
                fileName = string.Empty;
                compteur = 0;
                lines = new List<string>();
                SR = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPPMT.txt");
                while ((initText = SR.ReadLine()) != null)
                {
                    lines.Add(initText);
                    compteur++;
                    SetProgress(compteur);
                    SetQuantite($"{compteur}");
                    if (compteur == 2000)
                    {
                        File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPPMT2.txt", lines, new UTF8Encoding(false));
                        fileName = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPPMT2.txt";
                        // The thirteen columns follow the field order of each payment record, from
                        // idpaiement to idusager.
                        dbCommand.CommandText = $"LOAD DATA LOCAL INFILE \"{fileName}\"INTO TABLE transactions_paiement FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idpaiement,idtransaction,idfacture,idmode_paiement,idsuccursale,annule,date,montant,used_amount,escompte,numero_acomba,idcheque,idusager);";
                        dbCommand.CommandText = dbCommand.CommandText.Replace(@"\", @"\\");
                        dbCommand.ExecuteNonQuery();
                        lines = new List<string>();
                        compteur = 0;
                    }
                }
                SR.Close();
                File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPPMT2.txt", lines, new UTF8Encoding(false));

                fileName = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPPMT2.txt";
                dbCommand.CommandText = $"LOAD DATA LOCAL INFILE \"{fileName}\"INTO TABLE transactions_paiement FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idpaiement,idtransaction,idfacture,idmode_paiement,idsuccursale,annule,date,montant,used_amount,escompte,numero_acomba,idcheque,idusager);";
                dbCommand.CommandText = dbCommand.CommandText.Replace(@"\", @"\\");
                dbCommand.ExecuteNonQuery();

                SetMax(6);
                // An unmatched invoice becomes NULL here. idtransaction and idmode_paiement have
                // no update in this block, so an unmatched transaction or mode stays 0.
                dbCommand.CommandText = "update transactions_paiement set idfacture = null where idfacture = 0;";
                dbCommand.ExecuteNonQuery();
                SetProgress(1);
                SetQuantite($"{1}/6");
                // Only cancelled payments keep a value. A value of 0 becomes NULL.
                dbCommand.CommandText = "update transactions_paiement set annule = null where annule = 0;";
                dbCommand.ExecuteNonQuery();
                SetProgress(2);
                SetQuantite($"{2}/6");
                dbCommand.CommandText = "update transactions_paiement set used_amount = null where used_amount = 0;";
                dbCommand.ExecuteNonQuery();
                SetProgress(3);
                SetQuantite($"{3}/6");
                dbCommand.CommandText = "update transactions_paiement set escompte = null where escompte = 0;";
                dbCommand.ExecuteNonQuery();
                SetProgress(4);
                SetQuantite($"{4}/6");
                dbCommand.CommandText = "update transactions_paiement set numero_acomba = null where numero_acomba = '';";
                dbCommand.ExecuteNonQuery();
                SetProgress(5);
                SetQuantite($"{5}/6");
                dbCommand.CommandText = "update transactions_paiement set idcheque = null where idcheque = 0;";
                dbCommand.ExecuteNonQuery();
                SetProgress(6);
                SetQuantite($"{6}/6");
#endregion

                // The connection is closed explicitly, and the using block then disposes it.
                dbCommand.Connection.Close();
            }

            // The final label is posted after the using block. It is reached only when every stage
            // has completed without an exception.
            BeginInvoke(new Action(() =>
            {
                lblModule.Text = "Terminé";
                Refresh();
            }));
        }
    }
}
