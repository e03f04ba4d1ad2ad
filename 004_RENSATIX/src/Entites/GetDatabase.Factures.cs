/*
 * Reads invoice records from transactions_facture and a few related tables through MySqlConnector.
 * It turns rows into Transaction.Facture and Transaction.Facture.Adresse objects, counts and cost
 * totals, and it also updates an invoice's note and contractual holdback. Every method builds its
 * own Connexion inside a using block, takes the MySqlCommand it exposes, binds parameters, opens
 * the connection, reads, then closes it, so no connection or reader state is shared between calls.
 * Methods that accept database and address pass them to the Connexion constructor, while the
 * others call Connexion(true). The invoice readers map columns by ordinal from select *, so they
 * depend on the physical column order of transactions_facture.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;
using System.Data;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        /////////////////////////////////////////////////////
        ///
        ///                 TRANSACTION
        ///                 (Facturation - Bon de Commande Client)
        /// 
        ///////////////////////////////////////////////////
        public partial class Facturation
        {
            #region Facture

            /// <summary>
            /// Returns the invoices of one transaction: those whose idtransaction matches directly,
            /// plus those reached through a multi-transaction that lists this transaction in
            /// facturation_multitransaction_detail. The result is an empty list, not null, when
            /// nothing matches.
            /// </summary>
            public List<Transaction.Facture> GetLstFacturesParTransactionIncluantMultiTransaction(int idTransac, string database = null, string address = null)
            {
                using (Connexion ConnecMonitor = new Connexion(database, address))
                {
                    MySqlCommand cmd = ConnecMonitor.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    // Both halves select the full transactions_facture row, so the ordinals read
                    // below are valid for rows from either branch. Union all keeps duplicates, so
                    // an invoice whose own idtransaction matches and whose multi-transaction also
                    // lists this transaction appears twice in the list.
                    cmd.CommandText = "select * from transactions_facture where idtransaction = @idTransac " +
                                      "union all " +
                                      "select f.* from transactions_facture as f " +
                                      "join facturation_multitransaction_detail as mt on mt.idmultitransaction = f.idmultitransaction and mt.idtransaction = @idTransac;";
                    cmd.Connection.Open();
                    MySqlDataReader MonitorReader = cmd.ExecuteReader();
                    List<Transaction.Facture> Monitorfacturaction = new List<Transaction.Facture>();

                    // Each row becomes one Facture. Ordinals 0 to 13 and then 15 follow the
                    // table's column order, so inserting or reordering a column in
                    // transactions_facture shifts every index used here. Column 14 is not read.
                    while (MonitorReader.Read())
                    {
                        string numCommandeClient = null;
                        // Columns 3, 10, 12 and 13 are the only ones checked with IsDBNull. The
                        // other columns are read with typed getters directly, so a NULL in any of
                        // them makes the getter throw instead of yielding null.
                        if (!MonitorReader.IsDBNull(3)) numCommandeClient = MonitorReader.GetString(3);

                        string template = null;
                        if (!MonitorReader.IsDBNull(10)) template = MonitorReader.GetString(10);

                        bool? estTauxFacturerManuel = null;
                        // Column 12 is read as a 16-bit integer and converted: 0 gives false, any
                        // other value such as 1 gives true, and NULL leaves the flag unset.
                        if (!MonitorReader.IsDBNull(12)) estTauxFacturerManuel = Convert.ToBoolean(MonitorReader.GetInt16(12));

                        decimal? montantManuel = null;
                        if (!MonitorReader.IsDBNull(13)) montantManuel = MonitorReader.GetDecimal(13);

                        // Column 11 is cast to TypeDeFacture without a range check, so a stored
                        // value that matches no enum member still produces a Facture carrying that
                        // raw number.
                        Monitorfacturaction.Add(new Transaction.Facture(
                            MonitorReader.GetInt32(0),
                            MonitorReader.GetInt32(1),
                            MonitorReader.GetString(2),
                            numCommandeClient,
                            MonitorReader.GetDateTime(4),
                            MonitorReader.GetDecimal(5),
                            MonitorReader.GetDecimal(6),
                            MonitorReader.GetDecimal(7),
                            MonitorReader.GetString(8),
                            MonitorReader.GetString(9),
                            template,
                            (Transaction.Facture.TypeDeFacture)MonitorReader.GetInt16(11),
                            estTauxFacturerManuel,
                            montantManuel,
                            MonitorReader.GetInt32(15)));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return Monitorfacturaction;
                }
            }
            /// <summary>
            /// Loads every invoice in the table with no filter or paging, using the same column
            /// mapping as the per-transaction lookup, and returns an empty list for an empty table.
            /// It uses Connexion(true), so the caller cannot point it at another database.
            /// </summary>
            public List<Transaction.Facture> GetLstFactures()
            {
                using (Connexion ConnecMonitor = new Connexion(true))
                {
                    MySqlCommand cmd = ConnecMonitor.MySqlCommande;
                    cmd.CommandText = "select * from transactions_facture;";
                    cmd.Connection.Open();
                    MySqlDataReader MonitorReader = cmd.ExecuteReader();
                    List<Transaction.Facture> Monitorfacturaction = new List<Transaction.Facture>();

                    while (MonitorReader.Read())
                    {
                        string numCommandeClient = null;
                        if (!MonitorReader.IsDBNull(3)) numCommandeClient = MonitorReader.GetString(3);

                        string template = null;
                        if (!MonitorReader.IsDBNull(10)) template = MonitorReader.GetString(10);

                        bool? estTauxFacturerManuel = null;
                        if (!MonitorReader.IsDBNull(12)) estTauxFacturerManuel = Convert.ToBoolean(MonitorReader.GetInt16(12));

                        decimal? montantManuel = null;
                        if (!MonitorReader.IsDBNull(13)) montantManuel = MonitorReader.GetDecimal(13);

                        Monitorfacturaction.Add(new Transaction.Facture(
                            MonitorReader.GetInt32(0),
                            MonitorReader.GetInt32(1),
                            MonitorReader.GetString(2),
                            numCommandeClient,
                            MonitorReader.GetDateTime(4),
                            MonitorReader.GetDecimal(5),
                            MonitorReader.GetDecimal(6),
                            MonitorReader.GetDecimal(7),
                            MonitorReader.GetString(8),
                            MonitorReader.GetString(9),
                            template,
                            (Transaction.Facture.TypeDeFacture)MonitorReader.GetInt16(11),
                            estTauxFacturerManuel,
                            montantManuel,
                            MonitorReader.GetInt32(15)));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return Monitorfacturaction;
                }
            }
            /// <summary>
            /// Looks up one invoice by idtransactions_facture and returns null when no row matches.
            /// Only the first row is read, using if rather than while.
            /// </summary>
            public Transaction.Facture GetFactureParId(int idFacture, string database = null, string address = null)
            {
                using (Connexion ConnecMonitor = new Connexion(database, address))
                {
                    MySqlCommand cmd = ConnecMonitor.MySqlCommande;
                    cmd.Parameters.Add("@idfact", MySqlDbType.Int32).Value = idFacture;
                    cmd.CommandText = "select * from transactions_facture where idtransactions_facture = @idFact;";
                    cmd.Connection.Open();
                    MySqlDataReader MonitorReader = cmd.ExecuteReader();
                    Transaction.Facture transaction = null;
                    if (MonitorReader.Read())
                    {
                        string numCommandeClient = null;
                        if (!MonitorReader.IsDBNull(3)) numCommandeClient = MonitorReader.GetString(3);

                        string template = null;
                        if (!MonitorReader.IsDBNull(10)) template = MonitorReader.GetString(10);

                        bool? estTauxFacturerManuel = null;
                        if (!MonitorReader.IsDBNull(12)) estTauxFacturerManuel = Convert.ToBoolean(MonitorReader.GetInt16(12));

                        decimal? montantManuel = null;
                        if (!MonitorReader.IsDBNull(13)) montantManuel = MonitorReader.GetDecimal(13);

                        transaction = new Transaction.Facture(
                            MonitorReader.GetInt32(0),
                            MonitorReader.GetInt32(1),
                            MonitorReader.GetString(2),
                            numCommandeClient,
                            MonitorReader.GetDateTime(4),
                            MonitorReader.GetDecimal(5),
                            MonitorReader.GetDecimal(6),
                            MonitorReader.GetDecimal(7),
                            MonitorReader.GetString(8),
                            MonitorReader.GetString(9),
                            template,
                            (Transaction.Facture.TypeDeFacture)MonitorReader.GetInt16(11),
                            estTauxFacturerManuel,
                            montantManuel,
                            MonitorReader.GetInt32(15));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return transaction;
                }
            }
            /// <summary>
            /// Looks up an invoice by its numero text and returns the first matching row, or null.
            /// If several rows share the same numero, only the first one the server returns is
            /// used.
            /// </summary>
            public Transaction.Facture GetFactureParNumero(string facture, string database = null, string address = null)
            {
                using (Connexion ConnecMonitor = new Connexion(database, address))
                {
                    MySqlCommand cmd = ConnecMonitor.MySqlCommande;
                    cmd.Parameters.Add("@fact", MySqlDbType.String).Value = facture;
                    cmd.CommandText = "select * from transactions_facture where numero = @fact;";
                    cmd.Connection.Open();
                    MySqlDataReader MonitorReader = cmd.ExecuteReader();
                    Transaction.Facture transaction = null;
                    if (MonitorReader.Read())
                    {
                        string numCommandeClient = null;
                        if (!MonitorReader.IsDBNull(3)) numCommandeClient = MonitorReader.GetString(3);

                        string template = null;
                        if (!MonitorReader.IsDBNull(10)) template = MonitorReader.GetString(10);

                        bool? estTauxFacturerManuel = null;
                        if (!MonitorReader.IsDBNull(12)) estTauxFacturerManuel = Convert.ToBoolean(MonitorReader.GetInt16(12));

                        decimal? montantManuel = null;
                        if (!MonitorReader.IsDBNull(13)) montantManuel = MonitorReader.GetDecimal(13);

                        transaction = new Transaction.Facture(
                            MonitorReader.GetInt32(0),
                            MonitorReader.GetInt32(1),
                            MonitorReader.GetString(2),
                            numCommandeClient,
                            MonitorReader.GetDateTime(4),
                            MonitorReader.GetDecimal(5),
                            MonitorReader.GetDecimal(6),
                            MonitorReader.GetDecimal(7),
                            MonitorReader.GetString(8),
                            MonitorReader.GetString(9),
                            template,
                            (Transaction.Facture.TypeDeFacture)MonitorReader.GetInt16(11),
                            estTauxFacturerManuel,
                            montantManuel,
                            MonitorReader.GetInt32(15));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return transaction;
                }
            }
            /// <summary>
            /// Returns one invoice of the transaction, or null when it has none. The query has no
            /// order by, so when a transaction holds several invoices the row returned is whichever
            /// the server yields first. GetDerniereFactureParIdTransaction is the variant that
            /// picks the highest id.
            /// </summary>
            public Transaction.Facture GetFactureParIdTransaction(int idTransac, string database = null, string address = null)
            {
                using (Connexion ConnecMonitor = new Connexion(database, address))
                {
                    MySqlCommand cmd = ConnecMonitor.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    cmd.CommandText = "select * from transactions_facture where idtransaction = @idTransac;";
                    cmd.Connection.Open();
                    MySqlDataReader MonitorReader = cmd.ExecuteReader();
                    Transaction.Facture transaction = null;
                    if (MonitorReader.Read())
                    {
                        string numCommandeClient = null;
                        if (!MonitorReader.IsDBNull(3)) numCommandeClient = MonitorReader.GetString(3);

                        string template = null;
                        if (!MonitorReader.IsDBNull(10)) template = MonitorReader.GetString(10);

                        bool? estTauxFacturerManuel = null;
                        if (!MonitorReader.IsDBNull(12)) estTauxFacturerManuel = Convert.ToBoolean(MonitorReader.GetInt16(12));

                        decimal? montantManuel = null;
                        if (!MonitorReader.IsDBNull(13)) montantManuel = MonitorReader.GetDecimal(13);

                        transaction = new Transaction.Facture(
                            MonitorReader.GetInt32(0),
                            MonitorReader.GetInt32(1),
                            MonitorReader.GetString(2),
                            numCommandeClient,
                            MonitorReader.GetDateTime(4),
                            MonitorReader.GetDecimal(5),
                            MonitorReader.GetDecimal(6),
                            MonitorReader.GetDecimal(7),
                            MonitorReader.GetString(8),
                            MonitorReader.GetString(9),
                            template,
                            (Transaction.Facture.TypeDeFacture)MonitorReader.GetInt16(11),
                            estTauxFacturerManuel,
                            montantManuel,
                            MonitorReader.GetInt32(15));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return transaction;
                }
            }
            public Transaction.Facture GetDerniereFactureParIdTransaction(int idTransac, string database = null, string address = null)
            {
                using (Connexion ConnecMonitor = new Connexion(database, address))
                {
                    MySqlCommand cmd = ConnecMonitor.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    // Ordering by idtransactions_facture descending with limit 1 picks the invoice
                    // with the largest id for this transaction. For ids 5, 9 and 12 the invoice
                    // with id 12 is returned, and null is returned when there is none.
                    cmd.CommandText = "select * from transactions_facture where idtransaction = @idTransac order by idtransactions_facture desc limit 1;";
                    cmd.Connection.Open();
                    MySqlDataReader MonitorReader = cmd.ExecuteReader();
                    Transaction.Facture transaction = null;
                    if (MonitorReader.Read())
                    {
                        string numCommandeClient = null;
                        if (!MonitorReader.IsDBNull(3)) numCommandeClient = MonitorReader.GetString(3);

                        string template = null;
                        if (!MonitorReader.IsDBNull(10)) template = MonitorReader.GetString(10);

                        bool? estTauxFacturerManuel = null;
                        if (!MonitorReader.IsDBNull(12)) estTauxFacturerManuel = Convert.ToBoolean(MonitorReader.GetInt16(12));

                        decimal? montantManuel = null;
                        if (!MonitorReader.IsDBNull(13)) montantManuel = MonitorReader.GetDecimal(13);

                        transaction = new Transaction.Facture(
                            MonitorReader.GetInt32(0),
                            MonitorReader.GetInt32(1),
                            MonitorReader.GetString(2),
                            numCommandeClient,
                            MonitorReader.GetDateTime(4),
                            MonitorReader.GetDecimal(5),
                            MonitorReader.GetDecimal(6),
                            MonitorReader.GetDecimal(7),
                            MonitorReader.GetString(8),
                            MonitorReader.GetString(9),
                            template,
                            (Transaction.Facture.TypeDeFacture)MonitorReader.GetInt16(11),
                            estTauxFacturerManuel,
                            montantManuel,
                            MonitorReader.GetInt32(15));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return transaction;
                }
            }
            /// <summary>
            /// Finds the invoice whose numero_acomba equals the given text and returns null when
            /// none does. Like the other single-row lookups, it reads only the first match and
            /// always uses Connexion(true).
            /// </summary>
            public Transaction.Facture GetFactureRensatixParFactureAcomba(string acomba)
            {
                using (Connexion ConnecMonitor = new Connexion(true))
                {
                    MySqlCommand cmd = ConnecMonitor.MySqlCommande;
                    cmd.Parameters.Add("@fact", MySqlDbType.String).Value = acomba;
                    cmd.CommandText = "select * from transactions_facture where numero_acomba = @fact;";
                    cmd.Connection.Open();
                    MySqlDataReader MonitorReader = cmd.ExecuteReader();
                    Transaction.Facture transaction = null;
                    if (MonitorReader.Read())
                    {
                        string numCommandeClient = null;
                        if (!MonitorReader.IsDBNull(3)) numCommandeClient = MonitorReader.GetString(3);

                        string template = null;
                        if (!MonitorReader.IsDBNull(10)) template = MonitorReader.GetString(10);

                        bool? estTauxFacturerManuel = null;
                        if (!MonitorReader.IsDBNull(12)) estTauxFacturerManuel = Convert.ToBoolean(MonitorReader.GetInt16(12));

                        decimal? montantManuel = null;
                        if (!MonitorReader.IsDBNull(13)) montantManuel = MonitorReader.GetDecimal(13);

                        transaction = new Transaction.Facture(
                            MonitorReader.GetInt32(0),
                            MonitorReader.GetInt32(1),
                            MonitorReader.GetString(2),
                            numCommandeClient,
                            MonitorReader.GetDateTime(4),
                            MonitorReader.GetDecimal(5),
                            MonitorReader.GetDecimal(6),
                            MonitorReader.GetDecimal(7),
                            MonitorReader.GetString(8),
                            MonitorReader.GetString(9),
                            template,
                            (Transaction.Facture.TypeDeFacture)MonitorReader.GetInt16(11),
                            estTauxFacturerManuel,
                            montantManuel,
                            MonitorReader.GetInt32(15));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return transaction;
                }
            }

            /// <summary>
            /// Reports whether an invoice row with this id exists. Only the key column is selected,
            /// and the answer comes from HasRows without calling Read, so no row data is mapped.
            /// </summary>
            public bool EstFacture(int idFacture)
            {
                using (Connexion ConnecMonitor = new Connexion(true))
                {
                    MySqlCommand cmd = ConnecMonitor.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idFacture;
                    cmd.CommandText = "select idtransactions_facture from transactions_facture where idtransactions_facture = @id;";
                    cmd.Connection.Open();
                    MySqlDataReader MonitorReader = cmd.ExecuteReader();
                    bool estFacture = MonitorReader.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return estFacture;
                }
            }

            /// <summary>
            /// Builds the next numbered suffix for an invoice of a transaction: it finds the
            /// highest existing dash suffix, adds one, and appends that to the facture text
            /// supplied by the caller, not to the stored prefix. With stored numbers 1234-1, 1234-2
            /// and 1234-10 and facture 1234, the result is 1234-11. With no dashed number for the
            /// transaction, it is 1234-1.
            /// </summary>
            public string GetProchainNumeroFactureProgressive(int idTransac, string facture)
            {
                using (Connexion ConnecMonitor = new Connexion(true))
                {
                    MySqlCommand cmd = ConnecMonitor.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    // The server ranks numbers by the text after the last dash, cast to a signed
                    // integer, so 10 sorts above 9 instead of below it as plain text would. Group
                    // by numero collapses repeated numbers before the limit applies.
                    cmd.CommandText = "select numero from transactions_facture where numero like '%-%' and idTransaction = @idTransac group by numero order by cast(substring_index(numero, '-', -1) as signed) desc limit 1;";
                    cmd.Connection.Open();
                    MySqlDataReader MonitorReader = cmd.ExecuteReader();
                    string resFacture = facture;
                    int nbreProgressive = 0;
                    if (MonitorReader.Read())
                    {
                        string operationFacture = MonitorReader.GetString(0);
                        // The C# side parses from after the first dash, so the stored number must
                        // contain exactly one dash followed only by digits. Anything else, such as
                        // A-1-2 or 1234-B, makes Convert.ToInt32 throw a FormatException.
                        nbreProgressive = Convert.ToInt32(operationFacture.Substring(operationFacture.IndexOf('-') + 1));
                    }

                    // When no row was found, nbreProgressive is still 0, so this increment makes
                    // the first suffix 1.
                    nbreProgressive++;
                    resFacture += $"-{nbreProgressive}";
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return resFacture;
                }
            }

            /// <summary>
            /// Returns the numero of the invoice with this id, or string.Empty rather than null
            /// when no such invoice exists, so callers test for an empty string.
            /// </summary>
            public string GetNumeroParIdFacture(int idFact, string database = null, string address = null)
            {
                using (Connexion ConnecMonitor = new Connexion(database, address))
                {
                    MySqlCommand cmd = ConnecMonitor.MySqlCommande;
                    cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFact;
                    cmd.CommandText = "select numero from transactions_facture where idtransactions_facture = @idFact;";
                    cmd.Connection.Open();
                    MySqlDataReader MonitorReader = cmd.ExecuteReader();
                    string numAcomba = string.Empty;
                    if (MonitorReader.Read()) numAcomba = MonitorReader.GetString(0);
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return numAcomba;
                }
            }

            /// <summary>
            /// Writes the note and the contractual holdback of one invoice in a single update.
            /// Nothing is returned and the affected row count is ignored, so an id that matches no
            /// invoice passes without error.
            /// </summary>
            public void UpdateNoteEtRetenue(int idFacture, string note, decimal? retenue)
            {
                // Blank or whitespace-only notes are replaced with null, and a holdback of zero or
                // less is treated as absent. For example, 0 and -5 become null, while 12.50 is
                // kept as is.
                if (string.IsNullOrWhiteSpace(note)) note = null;
                if (retenue.HasValue && retenue.Value <= 0) retenue = null;

                using (Connexion ConnecMonitor = new Connexion(true))
                {
                    MySqlCommand cmd = ConnecMonitor.MySqlCommande;
                    cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFacture;
                    cmd.Parameters.Add("@note", MySqlDbType.String).Value = note;
                    cmd.Parameters.Add("@retenue", MySqlDbType.Decimal).Value = retenue;
                    cmd.CommandText = "update transactions_facture set note = @note, retenue_contractuelle = @retenue " +
                                      "where idtransactions_facture = @idFact;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            #endregion

            #region Adresse (selon la facture)

            /// <summary>
            /// Reads the address row tied to an invoice in transactions_facture_adresse and returns
            /// null when the invoice has none. Columns 1 to 4 may each be NULL and become null
            /// strings, but column 0 is read as an integer and must not be NULL. If several rows
            /// share the invoice id, only the first is used.
            /// </summary>
            public Transaction.Facture.Adresse GetAdresseFacture(int idFact, string database = null, string address = null)
            {
                using (Connexion ConnecMonitor = new Connexion(database, address))
                {
                    MySqlCommand cmd = ConnecMonitor.MySqlCommande;
                    cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFact;
                    cmd.CommandText = "select * from transactions_facture_adresse where idtransactions_facture = @idFact;";
                    cmd.Connection.Open();
                    MySqlDataReader MonitorReader = cmd.ExecuteReader();
                    Transaction.Facture.Adresse adresse = null;
                    if (MonitorReader.Read())
                    {
                        string noCivique = null;
                        if (!MonitorReader.IsDBNull(1)) noCivique = MonitorReader.GetString(1);

                        string ruePath = null;
                        if (!MonitorReader.IsDBNull(2)) ruePath = MonitorReader.GetString(2);

                        string appartement = null;
                        if (!MonitorReader.IsDBNull(3)) appartement = MonitorReader.GetString(3);

                        string transportInfo = null;
                        if (!MonitorReader.IsDBNull(4)) transportInfo = MonitorReader.GetString(4);

                        adresse = new Transaction.Facture.Adresse(
                            MonitorReader.GetInt32(0),
                            noCivique, ruePath, appartement, transportInfo);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return adresse;
                }
            }

            /// <summary>
            /// Counts the rows of transactions_facture across the whole table. A count query yields
            /// one row even for an empty table, so the result is the count itself, and 0 when there
            /// are no invoices. No parameters are bound here, so there is nothing to clear
            /// afterwards.
            /// </summary>
            public int GetNbreFacture()
            {
                using (Connexion ConnecMonitor = new Connexion(true))
                {
                    MySqlCommand cmd = ConnecMonitor.MySqlCommande;
                    cmd.CommandText = "select count(idtransactions_facture) from transactions_facture;";
                    cmd.Connection.Open();
                    MySqlDataReader MonitorReader = cmd.ExecuteReader();
                    int numCount = 0;
                    if (MonitorReader.Read()) numCount = MonitorReader.GetInt32(0);
                    cmd.Connection.Close();
                    return numCount;
                }
            }

            /// <summary>
            /// Returns the most recent date among the transaction's invoices, or null when the
            /// transaction has no invoice. Ordering by date descending with limit 1 means that, of
            /// two invoices, the later date is the one returned.
            /// </summary>
            public DateTime? GetDerniereDateFacture(int idTransaction)
            {
                using (Connexion ConnecMonitor = new Connexion(true))
                {
                    MySqlCommand cmd = ConnecMonitor.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                    cmd.CommandText = "select date from transactions_facture where idtransaction = @idTransac order by date desc limit 1;";
                    cmd.Connection.Open();
                    MySqlDataReader MonitorReader = cmd.ExecuteReader();
                    DateTime? numCount = null;
                    if (MonitorReader.Read()) numCount = MonitorReader.GetDateTime(0);
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return numCount;
                }
            }

            /// <summary>
            /// Totals the cost of an invoice's detail lines as quantity sold times (unit cost plus
            /// transport provision), treating every NULL as 0. For lines (qty 3, cost 10, provision
            /// 2) and (qty 2, cost 5, provision NULL), this gives 3 × 12 + 2 × 5 = 46.
            /// </summary>
            public decimal GetTotalCoutParFacture(int idFact)
            {
                using (Connexion ConnecMonitor = new Connexion(true))
                {
                    MySqlCommand cmd = ConnecMonitor.MySqlCommande;
                    cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFact;

                    cmd.CommandText = "select sum(ifnull(qte_vendue, 0) * (ifnull(cout, 0) + ifnull(provision_transport, 0))) " +
                                      "from transactions_detail where idfacture = @idFact;";

                    cmd.Connection.Open();
                    MySqlDataReader MonitorReader = cmd.ExecuteReader();
                    decimal cout = 0;
                    // SUM over no rows returns NULL, so the IsDBNull check lets an invoice without
                    // detail lines yield 0 instead of making GetDecimal throw.
                    if (MonitorReader.Read() && !MonitorReader.IsDBNull(0)) cout = MonitorReader.GetDecimal(0);
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return cout;
                }
            }

            /// <summary>
            /// Sums the cout column of the rows in transactions_forfaitaire that belong to this
            /// invoice. SUM skips NULL costs, and an invoice with no such rows gets NULL from the
            /// server, which the check below turns into 0.
            /// </summary>
            public decimal GetTotalCoutParFactureForfaitaire(int idFact)
            {
                using (Connexion ConnecMonitor = new Connexion(true))
                {
                    MySqlCommand cmd = ConnecMonitor.MySqlCommande;
                    cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFact;

                    cmd.CommandText = "select sum(cout) from transactions_forfaitaire where idtransactions_facture = @idFact;";

                    cmd.Connection.Open();
                    MySqlDataReader MonitorReader = cmd.ExecuteReader();
                    decimal cout = 0;
                    if (MonitorReader.Read() && !MonitorReader.IsDBNull(0)) cout = MonitorReader.GetDecimal(0);
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return cout;
                }
            }

            public bool ContientProduitsNonRetournable(int idFacture)
            {
                using (Connexion ConnecMonitor = new Connexion(true))
                {
                    MySqlCommand cmd = ConnecMonitor.MySqlCommande;
                    cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFacture;
                    cmd.Parameters.Add("@nonRetourn", MySqlDbType.Int16).Value = 2;
                    cmd.CommandText = "select dtl.idtransactions_detail from transactions_detail as dtl " +
                                      "join produit as p on p.id = dtl.idproduit " +
                                      "join categories as c on c.idcategories = p.categorieproduit and c.retour = @nonRetourn " +
                                      "where dtl.idfacture = @idFact limit 1;";

                    cmd.Connection.Open();
                    MySqlDataReader MonitorReader = cmd.ExecuteReader();
                    bool ok = MonitorReader.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return ok;
                }
            }


            #endregion
        }
    }

}
