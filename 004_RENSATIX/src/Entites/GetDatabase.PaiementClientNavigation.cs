/*
 * Reads customer payments from MySQL and turns the rows into Transaction.Paiement objects, for
 * moving through payments by number, getting a customer's latest payment, searching with optional
 * filters and summing the amounts still to transfer. Every method opens a Connexion in a using
 * block and takes its MySqlCommand. It then adds any parameters, builds the SQL text, opens the
 * connection, reads, closes the connection and clears the parameters before returning. The four
 * navigation methods share one select list and one column-by-ordinal mapping and differ only in
 * their where and order by clauses, so a change to that column list has to be made in all four,
 * together with the reader indexes. Payments with no detail row are never returned by the queries
 * that inner join transactions_paiement_detail.
 */
using System;
using System.Data;
using System.Collections.Generic;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        /// <summary>
        /// Méthodes permettant de lire les paiements clients dans la BD "transactions_paiement"
        /// </summary>
        public partial class PaiementClient
        {
            /// <summary>
            /// Récupérer le premier paiement créé en fonction de numéro
            /// </summary>
            /// <returns>Instance de type Paiement</returns>
            public Transaction.Paiement GetPremierPaiement()
            {
                // The Connexion is disposed when the using block ends, also when a read throws;
                // the explicit Close further down runs only on the normal path.
                using (Connexion cnn = new Connexion(true))
                {
                    // Parameters and CommandText are set on the command taken from the Connexion,
                    // and that command's Connection is opened and closed by this method.
                    MySqlCommand sqlCmd = cnn.MySqlCommande;
                    // Detail rows are grouped per payment. Montant and escompte are summed over
                    // all detail lines, so a payment split 60 + 40 across two invoices comes back
                    // with an amount of 100. The unsummed detail columns (transaction, invoice,
                    // used amount, Acomba number, detail id) are not aggregated, so they reflect a
                    // single detail line of the group. Ascending order with limit 1 gives the
                    // lowest payment number.
                    sqlCmd.CommandText = "select p.idpaiement, p.numero, p.idclient, p.idrecevable, dtl.idtransaction, dtl.idfacture, " +
                                         "p.idmode_paiement, p.idsuccursale, p.annule, p.date, sum(dtl.montant), dtl.used_amount, sum(dtl.escompte), dtl.numero_acomba, " +
                                         "p.idcheque, p.idusager, p.type, p.idperiode, p.description, p.exchange_rate, p.impact_au_gl, p.inscrit_au_gl, dtl.idtransactions_paiement_detail, " +
                                         "p.renverser, p.numero_cheque " +
                                         "from transactions_paiement as p join transactions_paiement_detail as dtl on dtl.idpaiement = p.idpaiement " +
                                         "group by p.idpaiement order by numero limit 1;";

                    // The connection has to be open before ExecuteReader, which runs the query on
                    // it.
                    sqlCmd.Connection.Open();

                    // Limit 1 returns at most one row, so a single Read decides the result.
                    MySqlDataReader reader = sqlCmd.ExecuteReader();
                    // Stays null when no payment matches, for example when no payment has a detail
                    // line; callers then receive null rather than an exception.
                    Transaction.Paiement pmt = null;
                    if (reader.Read())
                    {
                        // Nullable columns are read into locals with defaults first, because typed
                        // getters such as GetInt32 throw on a database null; 0 stands for no
                        // transaction or invoice.
                        int idOrder = 0;
                        if (reader.IsDBNull(4) == false)
                            idOrder = reader.GetInt32(4);

                        int idInvoice = 0;
                        if (reader.IsDBNull(5) == false)
                            idInvoice = reader.GetInt32(5);

                        // Annule is stored as a small integer; any nonzero value becomes true, and
                        // null counts as not cancelled.
                        bool cancelled = false;
                        if (reader.IsDBNull(8) == false)
                            cancelled = Convert.ToBoolean(reader.GetInt16(8));

                        decimal usedAmount = 0;
                        if (reader.IsDBNull(11) == false)
                            usedAmount = reader.GetDecimal(11);

                        decimal discount = 0;
                        if (reader.IsDBNull(12) == false)
                            discount = reader.GetDecimal(12);

                        // A missing Acomba number becomes an empty string, while a missing
                        // description below stays null.
                        string acombaNumber = string.Empty;
                        if (reader.IsDBNull(13) == false)
                            acombaNumber = reader.GetString(13);

                        int chequeId = 0;
                        if (reader.IsDBNull(14) == false)
                            chequeId = reader.GetInt32(14);

                        string description = null;
                        if (reader.IsDBNull(18) == false)
                            description = reader.GetString(18);

                        // The exchange rate stays null when absent instead of defaulting to 0, so
                        // no rate and a zero rate remain distinct.
                        decimal? rate = null;
                        if (reader.IsDBNull(19) == false)
                            rate = reader.GetDecimal(19);

                        // Arguments are positional and follow the select list by ordinal: 0 id, 1
                        // numero, 2 client, 3 receivable, 6 payment mode, 7 branch, 9 date, 10
                        // summed amount, 15 user, 16 type, 17 period, 20 and 21 the two GL flags,
                        // 22 detail id. The type column is cast directly to Paiement.Type, so its
                        // stored integer is taken as the enum value without a check.
                        pmt = new Transaction.Paiement(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2),
                                                       reader.GetInt32(3), idOrder, idInvoice, reader.GetInt32(6), reader.GetInt32(7), cancelled,
                                                       reader.GetDateTime(9), reader.GetDecimal(10), usedAmount, discount, acombaNumber,
                                                       chequeId, reader.GetInt32(15), (Transaction.Paiement.Type)reader.GetInt16(16),
                                                       reader.GetInt32(17), description, rate, Convert.ToBoolean(reader.GetInt16(20)),
                                                       Convert.ToBoolean(reader.GetInt16(21)), reader.GetInt32(22));

                        // Renverser and the cheque number are not in the constructor's argument
                        // list and are assigned after it; the cheque number is left unset when the
                        // column is null.
                        pmt.Renverser = Convert.ToBoolean(reader.GetInt16(23));
                        if (reader.IsDBNull(24) == false)
                            pmt.NumeroCheque = reader.GetInt32(24);
                    }

                    // The row has already been copied into pmt, so nothing after this point
                    // depends on the reader.
                    sqlCmd.Connection.Close();
                    // This query adds no parameters, so the clear has nothing to remove here; it
                    // follows the same closing sequence as the other methods.
                    sqlCmd.Parameters.Clear();

                    return pmt;
                }
            }

            /// <summary>
            /// Récupérer le dernier paiement créé en fonction de numéro
            /// </summary>
            /// <returns>Instance de type Paiement</returns>
            public Transaction.Paiement GetDernierPaiement()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand sqlCmd = cnn.MySqlCommande;
                    // Same select list and mapping as GetPremierPaiement, with the order reversed
                    // so that limit 1 returns the highest numero: with payments numbered 10, 12
                    // and 15 it returns 15.
                    sqlCmd.CommandText = "select p.idpaiement, p.numero, p.idclient, p.idrecevable, dtl.idtransaction, dtl.idfacture, " +
                                         "p.idmode_paiement, p.idsuccursale, p.annule, p.date, sum(dtl.montant), dtl.used_amount, sum(dtl.escompte), dtl.numero_acomba, " +
                                         "p.idcheque, p.idusager, p.type, p.idperiode, p.description, p.exchange_rate, p.impact_au_gl, p.inscrit_au_gl, dtl.idtransactions_paiement_detail, " +
                                         "p.renverser, p.numero_cheque " +
                                         "from transactions_paiement as p join transactions_paiement_detail as dtl on dtl.idpaiement = p.idpaiement " +
                                         "group by p.idpaiement order by numero desc limit 1;";

                    sqlCmd.Connection.Open();

                    MySqlDataReader reader = sqlCmd.ExecuteReader();
                    // Null only when no payment has a detail line.
                    Transaction.Paiement pmt = null;
                    if (reader.Read())
                    {
                        int idOrder = 0;
                        if (reader.IsDBNull(4) == false)
                            idOrder = reader.GetInt32(4);

                        int idInvoice = 0;
                        if (reader.IsDBNull(5) == false)
                            idInvoice = reader.GetInt32(5);

                        bool cancelled = false;
                        if (reader.IsDBNull(8) == false)
                            cancelled = Convert.ToBoolean(reader.GetInt16(8));

                        decimal usedAmount = 0;
                        if (reader.IsDBNull(11) == false)
                            usedAmount = reader.GetDecimal(11);

                        decimal discount = 0;
                        if (reader.IsDBNull(12) == false)
                            discount = reader.GetDecimal(12);

                        string acombaNumber = string.Empty;
                        if (reader.IsDBNull(13) == false)
                            acombaNumber = reader.GetString(13);

                        int chequeId = 0;
                        if (reader.IsDBNull(14) == false)
                            chequeId = reader.GetInt32(14);

                        string description = null;
                        if (reader.IsDBNull(18) == false)
                            description = reader.GetString(18);

                        decimal? rate = null;
                        if (reader.IsDBNull(19) == false)
                            rate = reader.GetDecimal(19);

                        pmt = new Transaction.Paiement(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2),
                                                       reader.GetInt32(3), idOrder, idInvoice, reader.GetInt32(6), reader.GetInt32(7), cancelled,
                                                       reader.GetDateTime(9), reader.GetDecimal(10), usedAmount, discount, acombaNumber,
                                                       chequeId, reader.GetInt32(15), (Transaction.Paiement.Type)reader.GetInt16(16),
                                                       reader.GetInt32(17), description, rate, Convert.ToBoolean(reader.GetInt16(20)),
                                                       Convert.ToBoolean(reader.GetInt16(21)), reader.GetInt32(22));

                        pmt.Renverser = Convert.ToBoolean(reader.GetInt16(23));
                        if (reader.IsDBNull(24) == false)
                            pmt.NumeroCheque = reader.GetInt32(24);
                    }

                    sqlCmd.Connection.Close();
                    sqlCmd.Parameters.Clear();

                    return pmt;
                }
            }

            /// <summary>
            /// Récupérer le paiement précédent
            /// </summary>
            /// <param name="paiementEnCours">Numéro du paiement courant</param>
            /// <returns>Paiement précédent</returns>
            public Transaction.Paiement GetPrecedentPaiement(int paiementEnCours)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand sqlCmd = cnn.MySqlCommande;
                    // The current number is bound as a parameter rather than concatenated into the
                    // SQL.
                    sqlCmd.Parameters.Add("@encours", MySqlDbType.Int32).Value = paiementEnCours;
                    // Numero < @encours with descending order and limit 1 picks the closest lower
                    // number. With 10, 12 and 15 and a current number of 12 it returns 10; with a
                    // current number of 10 nothing matches and the method returns null. The
                    // current number does not have to exist in the table.
                    sqlCmd.CommandText = "select p.idpaiement, p.numero, p.idclient, p.idrecevable, dtl.idtransaction, dtl.idfacture, " +
                                         "p.idmode_paiement, p.idsuccursale, p.annule, p.date, sum(dtl.montant), dtl.used_amount, sum(dtl.escompte), dtl.numero_acomba, " +
                                         "p.idcheque, p.idusager, p.type, p.idperiode, p.description, p.exchange_rate, p.impact_au_gl, p.inscrit_au_gl, dtl.idtransactions_paiement_detail, " +
                                         "p.renverser, p.numero_cheque " +
                                         "from transactions_paiement as p join transactions_paiement_detail as dtl on dtl.idpaiement = p.idpaiement " +
                                         "where numero < @encours group by p.idpaiement order by numero desc limit 1;";

                    sqlCmd.Connection.Open();

                    MySqlDataReader reader = sqlCmd.ExecuteReader();
                    // Null marks the start of navigation: no earlier payment with a detail line
                    // exists.
                    Transaction.Paiement pmt = null;
                    if (reader.Read())
                    {
                        int idOrder = 0;
                        if (reader.IsDBNull(4) == false)
                            idOrder = reader.GetInt32(4);

                        int idInvoice = 0;
                        if (reader.IsDBNull(5) == false)
                            idInvoice = reader.GetInt32(5);

                        bool cancelled = false;
                        if (reader.IsDBNull(8) == false)
                            cancelled = Convert.ToBoolean(reader.GetInt16(8));

                        decimal usedAmount = 0;
                        if (reader.IsDBNull(11) == false)
                            usedAmount = reader.GetDecimal(11);

                        decimal discount = 0;
                        if (reader.IsDBNull(12) == false)
                            discount = reader.GetDecimal(12);

                        string acombaNumber = string.Empty;
                        if (reader.IsDBNull(13) == false)
                            acombaNumber = reader.GetString(13);

                        int chequeId = 0;
                        if (reader.IsDBNull(14) == false)
                            chequeId = reader.GetInt32(14);

                        string description = null;
                        if (reader.IsDBNull(18) == false)
                            description = reader.GetString(18);

                        decimal? rate = null;
                        if (reader.IsDBNull(19) == false)
                            rate = reader.GetDecimal(19);

                        pmt = new Transaction.Paiement(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2),
                                                       reader.GetInt32(3), idOrder, idInvoice, reader.GetInt32(6), reader.GetInt32(7), cancelled,
                                                       reader.GetDateTime(9), reader.GetDecimal(10), usedAmount, discount, acombaNumber,
                                                       chequeId, reader.GetInt32(15), (Transaction.Paiement.Type)reader.GetInt16(16),
                                                       reader.GetInt32(17), description, rate, Convert.ToBoolean(reader.GetInt16(20)),
                                                       Convert.ToBoolean(reader.GetInt16(21)), reader.GetInt32(22));

                        pmt.Renverser = Convert.ToBoolean(reader.GetInt16(23));
                        if (reader.IsDBNull(24) == false)
                            pmt.NumeroCheque = reader.GetInt32(24);
                    }

                    sqlCmd.Connection.Close();
                    // Removes @encours so the parameter is not left on the command.
                    sqlCmd.Parameters.Clear();

                    return pmt;
                }
            }

            /// <summary>
            /// Récupérer le paiement suivant
            /// </summary>
            /// <param name="paiementEnCours">Numéro du paiement courant</param>
            /// <returns>Paiement suivant</returns>
            public Transaction.Paiement GetSuivantPaiement(int paiementEnCours)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand sqlCmd = cnn.MySqlCommande;
                    sqlCmd.Parameters.Add("@encours", MySqlDbType.Int32).Value = paiementEnCours;
                    // Mirror of GetPrecedentPaiement: numero > @encours in ascending order gives
                    // the closest higher number, 15 for a current number of 12, and no row when
                    // the current payment is the last one.
                    sqlCmd.CommandText = "select p.idpaiement, p.numero, p.idclient, p.idrecevable, dtl.idtransaction, dtl.idfacture, " +
                                         "p.idmode_paiement, p.idsuccursale, p.annule, p.date, sum(dtl.montant), dtl.used_amount, sum(dtl.escompte), dtl.numero_acomba, " +
                                         "p.idcheque, p.idusager, p.type, p.idperiode, p.description, p.exchange_rate, p.impact_au_gl, p.inscrit_au_gl, dtl.idtransactions_paiement_detail, " +
                                         "p.renverser, p.numero_cheque " +
                                         "from transactions_paiement as p join transactions_paiement_detail as dtl on dtl.idpaiement = p.idpaiement " +
                                         "where numero > @encours group by p.idpaiement order by numero limit 1;";

                    sqlCmd.Connection.Open();

                    MySqlDataReader reader = sqlCmd.ExecuteReader();
                    // Null marks the end of navigation: no later payment with a detail line
                    // exists.
                    Transaction.Paiement pmt = null;
                    if (reader.Read())
                    {
                        int idOrder = 0;
                        if (reader.IsDBNull(4) == false)
                            idOrder = reader.GetInt32(4);

                        int idInvoice = 0;
                        if (reader.IsDBNull(5) == false)
                            idInvoice = reader.GetInt32(5);

                        bool cancelled = false;
                        if (reader.IsDBNull(8) == false)
                            cancelled = Convert.ToBoolean(reader.GetInt16(8));

                        decimal usedAmount = 0;
                        if (reader.IsDBNull(11) == false)
                            usedAmount = reader.GetDecimal(11);

                        decimal discount = 0;
                        if (reader.IsDBNull(12) == false)
                            discount = reader.GetDecimal(12);

                        string acombaNumber = string.Empty;
                        if (reader.IsDBNull(13) == false)
                            acombaNumber = reader.GetString(13);

                        int chequeId = 0;
                        if (reader.IsDBNull(14) == false)
                            chequeId = reader.GetInt32(14);

                        string description = null;
                        if (reader.IsDBNull(18) == false)
                            description = reader.GetString(18);

                        decimal? rate = null;
                        if (reader.IsDBNull(19) == false)
                            rate = reader.GetDecimal(19);

                        pmt = new Transaction.Paiement(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2),
                                                       reader.GetInt32(3), idOrder, idInvoice, reader.GetInt32(6), reader.GetInt32(7), cancelled,
                                                       reader.GetDateTime(9), reader.GetDecimal(10), usedAmount, discount, acombaNumber,
                                                       chequeId, reader.GetInt32(15), (Transaction.Paiement.Type)reader.GetInt16(16),
                                                       reader.GetInt32(17), description, rate, Convert.ToBoolean(reader.GetInt16(20)),
                                                       Convert.ToBoolean(reader.GetInt16(21)), reader.GetInt32(22));

                        pmt.Renverser = Convert.ToBoolean(reader.GetInt16(23));
                        if (reader.IsDBNull(24) == false)
                            pmt.NumeroCheque = reader.GetInt32(24);
                    }

                    sqlCmd.Connection.Close();
                    sqlCmd.Parameters.Clear();

                    return pmt;
                }
            }

            /// <summary>
            /// Récupérer le dernier paiement créé en fonction d'un client
            /// </summary>
            /// <param name="idClient">Id Client</param>
            /// <returns>Instance de type Paiement</returns>
            public Transaction.Paiement GetDernierPaiement(int idClient)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand sqlCmd = cnn.MySqlCommande;
                    sqlCmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idClient;
                    // Unlike the navigation queries, this one reads the payment table alone with
                    // select *, so no detail rows are joined and the amount comes from the
                    // payment's own montant column. Payments with annule null or 0 are kept, and
                    // the most recent by date wins, not the highest number.
                    sqlCmd.CommandText = "select * from transactions_paiement as pmt where pmt.idclient = @id and (pmt.annule is null or pmt.annule = 0) " +
                                         "order by pmt.date desc limit 1;";

                    sqlCmd.Connection.Open();

                    // Because of select *, the ordinals below follow the column order of
                    // transactions_paiement; adding or reordering a column in that table shifts
                    // every index.
                    MySqlDataReader reader = sqlCmd.ExecuteReader();
                    Transaction.Paiement pmt = null;
                    if (reader.Read())
                    {
                        // Column 6 is read as a three-state flag: null stays null, 0 becomes false
                        // and any other value becomes true.
                        bool? isRecevable = null;
                        if (reader.IsDBNull(6) == false)
                            isRecevable = Convert.ToBoolean(reader.GetInt16(6));

                        int idInvoice = Convert.ToInt32(reader.GetInt32(5));

                        // This constructor takes columns 0, 2 and 3, the invoice from column 5,
                        // the flag from column 6 and the flags from columns 16 and 17; the
                        // remaining fields are assigned one by one afterwards.
                        pmt = new Transaction.Paiement(reader.GetInt32(0), reader.GetInt32(2), reader.GetInt32(3),
                                                              idInvoice, isRecevable, Convert.ToBoolean(reader.GetInt16(16)),
                                                                                  Convert.ToBoolean(reader.GetInt16(17)));

                        pmt.Numero = reader.GetInt32(1);
                        pmt.IdModePaiement = reader.GetInt32(4);
                        pmt.Date = reader.GetDateTime(7);
                        pmt.Montant = reader.GetDecimal(8);
                        // Escompte, IdCheque, Description and ExchangeRate are assigned only when
                        // the column is not null; otherwise they keep whatever the constructor
                        // gave them.
                        if (reader.IsDBNull(9) == false)
                            pmt.Escompte = reader.GetDecimal(9);
                        if (reader.IsDBNull(10) == false)
                            pmt.IdCheque = reader.GetInt32(10);
                        pmt.IdUsager = reader.GetInt32(11);
                        pmt.TypeDePaiement = (Transaction.Paiement.Type)reader.GetInt16(12);
                        pmt.IdPeriode = reader.GetInt32(13);
                        if (reader.IsDBNull(14) == false)
                            pmt.Description = reader.GetString(14);
                        if (reader.IsDBNull(15) == false)
                            pmt.ExchangeRate = reader.GetDecimal(15);
                        // Column 18 is read as a 32-bit integer, unlike the other flags, which are
                        // read as 16-bit; any nonzero value gives true.
                        pmt.ShopifyPayment = Convert.ToBoolean(reader.GetInt32(18));

                        pmt.Renverser = Convert.ToBoolean(reader.GetInt16(19));
                        if (reader.IsDBNull(20) == false)
                            pmt.NumeroCheque = reader.GetInt32(20);
                    }

                    sqlCmd.Connection.Close();
                    sqlCmd.Parameters.Clear();

                    return pmt;
                }
            }

            /// <summary>
            /// Récupérer la liste des paiements en fonction de paramètre entré
            /// </summary>
            /// <param name="client">Client</param>
            /// <param name="numero">Numéro du paiement</param>
            /// <param name="date">Date du paiement</param>
            /// <param name="description">Description</param>
            /// <param name="reference">Référence associée</param>
            /// <param name="facture">Facture associée</param>
            /// <param name="montant">Montant</param>
            /// <param name="type">Type de paiement</param>
            /// <returns></returns>
            public List<Transaction.Paiement> GetLstPaiementPourRecherche(string client, string numero, string date, string description, string reference,
                                                                          string facture, decimal montant, int type)
            {
                // Date parts stay 0 unless parsed below, and 0 means that part adds no condition.
                int year = 0;
                int month = 0;
                int day = 0;
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand sqlCmd = cnn.MySqlCommande;
                    // Each filter adds its parameter here and its SQL fragment further down under
                    // the same test, so the two stay paired. A type of -1 or less turns off the
                    // type filter.
                    if (type > -1)
                        sqlCmd.Parameters.Add("@type", MySqlDbType.Int32).Value = type;
                    // Reference, invoice and payment number match by prefix: a reference of "AB"
                    // becomes "AB%".
                    if (string.IsNullOrWhiteSpace(reference) == false)
                        sqlCmd.Parameters.Add("@ref", MySqlDbType.String).Value = string.Format("{0}%", reference);
                    if (string.IsNullOrWhiteSpace(facture) == false)
                        sqlCmd.Parameters.Add("@fact", MySqlDbType.String).Value = string.Format("{0}%", facture);
                    // A montant of 0 means no amount filter.
                    if (montant != 0)
                        sqlCmd.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = montant;
                    if (string.IsNullOrWhiteSpace(numero) == false)
                        sqlCmd.Parameters.Add("@num", MySqlDbType.String).Value = string.Format("{0}%", numero);
                    // The client text is matched as a prefix of the client number and as a
                    // substring of the names: "ab" gives "ab%" and "%ab%".
                    if (string.IsNullOrWhiteSpace(client) == false)
                    {
                        sqlCmd.Parameters.Add("@numClient", MySqlDbType.String).Value = string.Format("{0}%", client);
                        sqlCmd.Parameters.Add("@client", MySqlDbType.String).Value = string.Format("%{0}%", client);
                    }
                    // Only the lengths 8, 6 and 4 are recognised. A length of 5 or 7 passes this
                    // test but leaves year, month and day at 0, so no date filter is applied.
                    if (string.IsNullOrWhiteSpace(date) == false && date.Length >= 4)
                    {
                        // A FormatException stops parsing where it occurs and keeps the parts
                        // already read: "2024ab" sets year 2024, fails on the month and filters on
                        // the year only, while "20x4" sets nothing.
                        try
                        {
                            // "20240315" gives year 2024, month 3 and day 15.
                            if (date.Length == 8) // yyyyMMdd
                            {
                                year = Convert.ToInt32(date.Substring(0, 4));
                                month = Convert.ToInt32(date.Substring(4, 2));
                                day = Convert.ToInt32(date.Substring(6, 2));
                            }
                            else if (date.Length == 6) // yyyyMM
                            {
                                year = Convert.ToInt32(date.Substring(0, 4));
                                month = Convert.ToInt32(date.Substring(4, 2));
                            }
                            else if (date.Length == 4) // yyyy
                                year = Convert.ToInt32(date);
                        }
                        catch (FormatException) { }
                        // A parameter is added only for a part above 0, matching the conditions
                        // appended later.
                        if (year > 0)
                            sqlCmd.Parameters.Add("@year", MySqlDbType.Int32).Value = year;
                        if (month > 0)
                            sqlCmd.Parameters.Add("@month", MySqlDbType.Int32).Value = month;
                        if (day > 0)
                            sqlCmd.Parameters.Add("@day", MySqlDbType.Int32).Value = day;
                    }

                    // The client name is nom alone when type_client is 1, otherwise prenom and nom
                    // joined by a space, with nulls as empty strings. The ifnull wrappers keep the
                    // string columns from being null so GetString can read them.
                    sqlCmd.CommandText = "select p.idpaiement, if (c.type_client = 1, c.nom, concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), p.numero, p.date, ifnull(p.description, ''), ifnull(t.reference, ''), " +
                                         "ifnull(f.numero, ''), sum(dtl.montant), p.type " +
                                         "from transactions_paiement as p join transactions_paiement_detail as dtl on dtl.idpaiement = p.idpaiement " +
                                         "join client_s as c on c.idclient = p.idclient ";
                    // The client filter is appended to the on clause of the inner join with
                    // client_s, so it removes payments whose client does not match, just as a
                    // where clause would.
                    if (string.IsNullOrWhiteSpace(client) == false)
                        sqlCmd.CommandText += "and (c.numero like @numClient or c.nom like @client or c.prenom like @client or concat(c.prenom, ' ', c.nom) like @client or concat(c.nom, ' ', c.prenom) like @client) ";
                    // With a reference filter the transactions join is inner and drops payments
                    // without a matching transaction. Without the filter it is a left join, so
                    // payments with no transaction still appear, with an empty reference.
                    if (string.IsNullOrWhiteSpace(reference) == false)
                        sqlCmd.CommandText += "join transactions as t on t.idtransactions = dtl.idtransaction and t.reference like @ref ";
                    else
                        sqlCmd.CommandText += "left join transactions as t on t.idtransactions = dtl.idtransaction ";
                    // Invoices follow the same rule: an inner join with the prefix filter, a left
                    // join otherwise.
                    if (string.IsNullOrWhiteSpace(facture) == false)
                        sqlCmd.CommandText += "join transactions_facture as f on f.idtransactions_facture = dtl.idfacture and f.numero like @fact ";
                    else
                        sqlCmd.CommandText += "left join transactions_facture as f on f.idtransactions_facture = dtl.idfacture ";
                    // A condition that is always true lets every later filter begin with "and".
                    sqlCmd.CommandText += "where 1 = 1 ";
                    if (string.IsNullOrWhiteSpace(numero) == false)
                        sqlCmd.CommandText += "and p.numero like @num ";
                    if (year > 0)
                        sqlCmd.CommandText += "and year(p.date) = @year ";
                    if (month > 0)
                        sqlCmd.CommandText += "and month(p.date) = @month ";
                    if (day > 0)
                        sqlCmd.CommandText += "and day(p.date) = @day ";
                    if (montant != 0)
                        sqlCmd.CommandText += "and p.montant = @mtn ";
                    if (type > -1)
                        sqlCmd.CommandText += "and p.type = @type ";
                    if (string.IsNullOrWhiteSpace(description) == false)
                    {
                        // Each space-separated word must appear somewhere in the description, in
                        // any order: "frais port" adds @desc0 = "%frais%" and @desc1 = "%port%",
                        // and both must match. Repeated spaces produce no empty word.
                        string[] lstDescription = description.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < lstDescription.Length; i++)
                        {
                            sqlCmd.Parameters.Add("@desc" + i, MySqlDbType.String).Value = "%" + lstDescription[i] + "%";
                            sqlCmd.CommandText += "and p.description like @desc" + i + " ";
                        }
                    }
                    // Results are capped at the 500 highest payment numbers, and the amount
                    // returned is the sum of the detail lines per payment.
                    sqlCmd.CommandText += "group by p.idpaiement order by numero desc limit 500;";

                    sqlCmd.Connection.Open();

                    MySqlDataReader reader = sqlCmd.ExecuteReader();
                    List<Transaction.Paiement> lst = new List<Transaction.Paiement>();
                    while (reader.Read())
                    {
                        // Each row fills the search constructor with id, client name, numero,
                        // date, description, reference, invoice number, summed amount and type.
                        // Reference and invoice come from a single detail line of the group.
                        lst.Add(new Transaction.Paiement(reader.GetInt32(0), reader.GetString(1), reader.GetInt32(2), reader.GetDateTime(3),
                                                         reader.GetString(4), reader.GetString(5), reader.GetString(6), reader.GetDecimal(7),
                                                         (Transaction.Paiement.Type)reader.GetInt16(8)));
                    }
                    sqlCmd.Connection.Close();

                    sqlCmd.Parameters.Clear();

                    return lst;
                }
            }

            /// <summary>
            /// Récupérer le total à transférer
            /// </summary>
            /// <param name="date">Date de fin</param>
            /// <param name="idSucc">Id Succursale</param>
            /// <returns>Total</returns>
            public decimal[] GetTotalRecevableATransferer(DateTime date, int idSucc)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand sqlCmd = cnn.MySqlCommande;
                    // Only calendar dates are compared, through date() on both sides, so a payment
                    // at any time on the given day is included.
                    sqlCmd.Parameters.Add("@date", MySqlDbType.Date).Value = date;
                    // An idSucc of 0 or less leaves out the branch filter and totals all branches.
                    if (idSucc > 0)
                        sqlCmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;

                    // Each row is one payment with two subtotals over its detail lines that have
                    // no Acomba number yet: the first for lines tied to an invoice id above 0, the
                    // second for lines with no invoice. Each line counts montant plus escompte,
                    // with a null escompte as 0, cast to decimal(9,2). A line with idfacture equal
                    // to 0 falls in neither subtotal. Payments must have annule null, a date on or
                    // before @date and a client id above 0.
                    sqlCmd.CommandText = "SELECT (select sum(cast(dtl.montant + ifnull(dtl.escompte, 0) as decimal(9,2))) from transactions_paiement_detail as dtl where " +
                                         "dtl.idpaiement = e.idpaiement and dtl.numero_acomba is null and dtl.idfacture is not null and dtl.idfacture > 0), " +
                                         "(select sum(cast(dtl.montant + ifnull(dtl.escompte, 0) as decimal(9, 2))) from transactions_paiement_detail " +
                                         "as dtl where dtl.idpaiement = e.idpaiement and dtl.numero_acomba is null and dtl.idfacture is null) from " +
                                         "transactions_paiement as e where e.Annule is null and date(e.date) <= date(@date) and e.idclient > 0 ";
                    if (idSucc > 0)
                        sqlCmd.CommandText += "and e.idsuccursale = @idSucc";

                    sqlCmd.Connection.Open();

                    MySqlDataReader reader = sqlCmd.ExecuteReader();
                    // Index 0 collects the invoiced total and index 1 the unassigned total across
                    // all payments; both start at 0.
                    decimal[] total = new decimal[2];
                    while (reader.Read())
                    {
                        // A subquery sum is null when the payment has no qualifying line, so it is
                        // skipped. A payment with one invoiced line of 100 and escompte 5, and no
                        // unassigned line, adds 105 to total[0] and nothing to total[1].
                        if (reader.IsDBNull(0) == false)
                            total[0] += reader.GetDecimal(0);
                        if (reader.IsDBNull(1) == false)
                            total[1] += reader.GetDecimal(1);
                    }

                    sqlCmd.Connection.Close();

                    sqlCmd.Parameters.Clear();

                    // An empty result gives {0, 0}.
                    return total;
                }
            }
        }
    }
}
